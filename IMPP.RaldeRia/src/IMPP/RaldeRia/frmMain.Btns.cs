/*
 * Actions behind the floating ball's buttons: a single reusable report window, a screenshot, a
 * screen recorder launched from beside the executable, and FindIMPP on a separate thread. The
 * first three are dispatched on the UI thread from _btnClickWorker_RunWorkerCompleted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IMPP.RaldeRia.Controls.ContextMenu;
using IMPP.RaldeRia.ButtonManage;
using Microsoft.Win32;
using System.Threading;

using Utilities.Lib.Base.NLog;
using IMPP.RaldeRia.Utils;
using IMPP.UI;
using System.IO;
using Microsoft.CSharp.RuntimeBinder;

using IMPP.Common.Json;
using System.Drawing.Drawing2D;
using IMPP.RaldeRia.Properties;

namespace IMPP.RaldeRia
{
    public partial class frmMain
    {
        /// <summary>
        /// 一键提报点击处理
        /// </summary>
        /// <param name="url">提报页面地址</param>
        /// <param name="title">窗体标题</param>
        public void OneKeyReportClick(string url, string title)
        {
            // Only one report window exists at a time; _frmOneKeyReport_FormClosed nulls the field
            // so the next click builds a fresh one.
            if (frmOneKeyReport == null)
            {
                // Keeps the part before the first '@', e.g. "user01@host" becomes "user01".
                string jid =  _curAccountJid.Contains("@") ? _curAccountJid.Split('@')[0] : _curAccountJid;
                frmOneKeyReport = new frmGeneral();
                frmOneKeyReport.FormClosed += _frmOneKeyReport_FormClosed;
                frmOneKeyReport.Text = !string.IsNullOrEmpty(title) ? title : "一键提报";
                // "jid=" is appended directly, so url must already end with the query separator.
                frmOneKeyReport.Url = _assistantUrl + url + "jid=" + jid;
                frmOneKeyReport.BackColor = SkinColor;
            }

            // An existing window is reused, brought to the front and restored if minimized.
            frmOneKeyReport.Activate();
            frmOneKeyReport.Show();
            frmOneKeyReport.BringToFront();
            frmOneKeyReport.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// 一键截图
        /// </summary>
        public void OneKeyScreenShotClick()
        {
            ScreenShotManage.StartScreenShot();
        }

        /// <summary>
        /// 一键录屏
        /// </summary>
        public void ScreenRecordingClick()
        {
            // TrimEnd avoids a doubled backslash when StartupPath already ends with one.
            string screenRecordingPath = Application.StartupPath.TrimEnd('\\') + "\\" + _screenRecordingName;
            if (File.Exists(screenRecordingPath))
            {
                System.Diagnostics.ProcessStartInfo myStartInfo = new System.Diagnostics.ProcessStartInfo();
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myStartInfo.FileName = screenRecordingPath;
                myProcess.StartInfo = myStartInfo;
                myProcess.Start();
            }
            else
            {

                MessageBoxEx.Show("未检测到录屏工具！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 业务咨询按钮
        /// </summary>
        public void BusinessConsultingClick()
        {
            // FindIMPP runs off the UI thread so the form stays responsive while it works.
            Thread oThreadWork = new Thread(() =>
            {
                FindIMPP(true);
            });
            oThreadWork.Start();
        }
    }
}
