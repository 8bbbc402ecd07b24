using System;
using System.Windows.Forms;
using IMPP.RaldeRia.ButtonManage;
using Utilities.Lib.Base.NLog;

namespace IMPP.RaldeRia.Controls.ContextMenu
{
    /// <summary>
    /// 悬浮球和通知栏右键菜单项的基类：文本取自服务端按钮名称，点击时执行 DoClick，异常记日志
    /// </summary>
    public abstract class RaldeRiaMenuItem : ToolStripMenuItem
    {
        protected readonly frmMain Main;

        protected RaldeRiaMenuItem(frmMain main, string defaultText, string btnId = null)
        {
            Main = main;
            ButtonInfo btn = btnId == null ? null : main.BtnList.Find(p => p.BtnID == btnId);
            Text = btn != null && !string.IsNullOrEmpty(btn.BtnName) ? btn.BtnName : defaultText;
        }

        protected abstract void DoClick();

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            try
            {
                DoClick();
            }
            catch (Exception ex)
            {
                Loger.Error(GetType().Name, ex);
            }
        }
    }

    /// <summary>
    /// 一键提报
    /// </summary>
    public class OneKeyReportItem : RaldeRiaMenuItem
    {
        public OneKeyReportItem(frmMain main) : base(main, "一键提报", frmMain.OneKeyReport) { }

        protected override void DoClick()
        {
            ButtonInfo btn = Main.BtnList.Find(p => p.BtnID == frmMain.OneKeyReport);
            Main.OneKeyReportClick(btn == null ? string.Empty : btn.NavigationUrl, Text);
        }
    }

    /// <summary>
    /// 一键截图
    /// </summary>
    public class OneKeyScreenShotItem : RaldeRiaMenuItem
    {
        public OneKeyScreenShotItem(frmMain main) : base(main, "一键截图", frmMain.OneKeyScreenShot) { }

        protected override void DoClick()
        {
            Main.OneKeyScreenShotClick();
        }
    }

    /// <summary>
    /// 一键录屏
    /// </summary>
    public class ScreenRecordingItem : RaldeRiaMenuItem
    {
        public ScreenRecordingItem(frmMain main) : base(main, "一键录屏", frmMain.ScreenRecording) { }

        protected override void DoClick()
        {
            Main.ScreenRecordingClick();
        }
    }

    /// <summary>
    /// 业务咨询
    /// </summary>
    public class BusinessConsultingItem : RaldeRiaMenuItem
    {
        public BusinessConsultingItem(frmMain main) : base(main, "业务咨询", frmMain.BusinessConsulting) { }

        protected override void DoClick()
        {
            Main.BusinessConsultingClick();
        }
    }

    /// <summary>
    /// 开机自启动（勾选状态保存在当前用户的 Run 项）
    /// </summary>
    public class AutoRunItem : RaldeRiaMenuItem
    {
        public AutoRunItem(frmMain main) : base(main, "开机自启动")
        {
            Checked = ButtonManage.ButtonManage.IsAutoRun();
        }

        protected override void DoClick()
        {
            ButtonManage.ButtonManage.SetAutoRun(!Checked);
            Checked = ButtonManage.ButtonManage.IsAutoRun();
        }
    }

    /// <summary>
    /// 总在最前
    /// </summary>
    public class AlwaysTopMostItem : RaldeRiaMenuItem
    {
        public AlwaysTopMostItem(frmMain main) : base(main, "总在最前")
        {
            Checked = main.TopMost;
        }

        protected override void DoClick()
        {
            Main.TopMost = !Main.TopMost;
            Checked = Main.TopMost;
        }
    }

    /// <summary>
    /// 本次关闭：退出悬浮球，客户端下次登录时仍会启动
    /// </summary>
    public class ShutdownRaldeRia : RaldeRiaMenuItem
    {
        public ShutdownRaldeRia(frmMain main) : base(main, "本次关闭") { }

        protected override void DoClick()
        {
            Main.GetNotifyIcon().Visible = false;
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }

    /// <summary>
    /// 永久关闭：记下永久关闭后退出，客户端登录时不再自动启动悬浮球
    /// </summary>
    public class CloseRaldeRia : RaldeRiaMenuItem
    {
        public CloseRaldeRia(frmMain main) : base(main, "永久关闭") { }

        protected override void DoClick()
        {
            ButtonManage.ButtonManage.SetRaldeRiaReportRegistry("true");
            Main.GetNotifyIcon().Visible = false;
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
