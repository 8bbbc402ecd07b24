/*
 * Hosts a tab strip (UCTabPage), a content panel (skinPanel1) and a floating link button
 * (ucPluginLink) for plugins. After construction, InitTabControl must run to subscribe to the
 * strip's events and build it. Selecting a plugin tab looks the plugin up in PluginManager and
 * embeds its form in the panel. It then shows the floating button and positions it from the
 * plugin's FloatingButton settings, or hides it. Selecting the home tab embeds the home page form
 * and hides the button. Every form switch goes through ShowForm, which runs on the UI thread and
 * replaces whatever the panel held before.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.Client.Core.Plugins.Deployer;

namespace IMPP.Client.Core.Plugins.Manager
{
    public partial class UCPluginTabControl : UserControl
    {
        /// <summary>
        /// Any exception while opening the form or placing the button is logged through
        /// PluginLog.OpenPluginFormError and is not rethrown. A bad plugin therefore leaves the
        /// panel as it was and does not crash the host.
        /// </summary>
        private void ucTabPage_TabPageSelected(object sender, PluginEventArgs e)
        {
            try
            {
                //根据插件ID，在本地数据库中查询，解析pluginxml文件，获得插件的实际地址。
                //然后使用反射动态加载该dll文件，并显示其容器中的主form。
                //成功加载后，将插件窗口添加到UCContainer
                this.ShowPluginForm(e.PluginID);

                // A second lookup, this time by exact ID, that reads the plugin's floating-button
                // settings after its form has been shown.
                IMPlugin IMPlugin = PluginManager.GetInstance().GetPluginList().Find(p => p.PluginID == e.PluginID);
                //如果Tab的FloatingButton为可见状态，则显示
                if (IMPlugin.FloatingBtn.Visable)
                {
                    FloatingButton button = IMPlugin.FloatingBtn;
                    // Resets the anchor before each branch adds exactly one horizontal and one
                    // vertical edge. Without the reset, edges left over from the previous plugin's
                    // button would build up.
                    this.ucPluginLink.Anchor = AnchorStyles.None;
                    int left = 0;
                    int top = 0;
                    //获取距离左边的距离
                    if (button.Left > 0)
                    {
                        this.ucPluginLink.Anchor |= AnchorStyles.Left;
                        left = button.Left;
                    }
                    else
                    {
                        // With no positive Left, the button is placed from the right edge. For
                        // example, Width 605, Right 20 and a 40 px image give left = 605 - 20 - 40
                        // = 545. The Right anchor keeps that gap when the control resizes.
                        this.ucPluginLink.Anchor |= AnchorStyles.Right;
                        left = (this.Width - button.Right) - button.ImgNormal.Width;
                    }
                    //获取距离上边、下边的距离
                    if (button.Bottom > 0)
                    {
                        // A positive Bottom places the button from the bottom edge. For example,
                        // Height 396, Bottom 30 and a 40 px image give top = 396 - 30 - 40 = 326.
                        this.ucPluginLink.Anchor |= AnchorStyles.Bottom;
                        top = (this.Height - button.Bottom) - button.ImgNormal.Height;
                    }
                    else
                    {
                        this.ucPluginLink.Anchor |= AnchorStyles.Top;
                        // Top is measured from the content area, so the tab strip's height is
                        // added to move the button below the strip.
                        top = button.Top + ucTabPage.Height;
                    }
                    this.ucPluginLink.Location = new Point(left, top);
                    // The link is sized to the button's normal image, which is also the size used
                    // in the position arithmetic above.
                    this.ucPluginLink.Size = new Size(button.ImgNormal.Width, button.ImgNormal.Height);
                    this.ucPluginLink.FloatingBtn = button;
                    this.ucPluginLink.Visible = true;
                    this.ucPluginLink.PluginID = e.PluginID;
                    // Init runs only after FloatingBtn and PluginID are assigned, so it sees this
                    // plugin's settings.
                    this.ucPluginLink.Init();
                }
                else
                {
                    this.ucPluginLink.Visible = false;
                }
            }
            catch (Exception ex)
            {
                PluginLog.OpenPluginFormError(e.PluginID, ex);
            }
            
        }

        private void ucTabPage_HomePageSelected(object sender, EventArgs e)
        {
            // The home page form goes through the same ShowForm path as plugin forms. The floating
            // button belongs only to plugin tabs, so it is hidden here.
            this.ShowForm(PluginManager.GetInstance().GetHomePage());
            this.ucPluginLink.Visible = false;
        }

        public UCPluginTabControl()
        {
            InitializeComponent();

            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.OptimizedDoubleBuffer, true);//加载icon时防止闪烁
                 
            this.UpdateStyles();
            // Turns off automatic scaling after InitializeComponent set it to Font, so the
            // designed pixel sizes that the button arithmetic relies on stay fixed.
            this.AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// Call once, after the control's handle exists, because UCTabPage.InitTabPage uses Invoke.
        /// A second call would subscribe both handlers again, and each selection would then be
        /// handled twice.
        /// </summary>
        public void InitTabControl()
        {
            this.ucTabPage.TabPageSelected += new PluginEventHandler(ucTabPage_TabPageSelected);
            this.ucTabPage.HomePageSelected += new EventHandler(this.ucTabPage_HomePageSelected);
            this.ucTabPage.InitTabPage();
        }

        /// <summary>
        /// 动态显示插件界面
        /// </summary>
        private void ShowPluginForm(string pluginID)
        {
            /* 根据插件ID 获取 插件名称实际地址*/
            List<IMPlugin> pluginList = PluginManager.GetInstance().GetPluginList();
            // Matches the ID without regard to case. FirstOrDefault gives null when no plugin
            // matches, which the next check handles.
            var IMPlugin = pluginList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            // Each of the three guards logs a reason and returns without touching the panel, so
            // the previously shown form stays visible.
            if (IMPlugin == null)
            {
                PluginLog.OpenPluginFormFail(pluginID, "没有找到可以打开的插件");
                return;
            }
            /* 获取插件窗体对象*/
            if (!IMPlugin.Started)
            {
                PluginLog.OpenPluginFormFail(pluginID, "插件不是启动状态");
                return;
            }
            
            if (IMPlugin.PluginFrm == null)
            {
                PluginLog.OpenPluginFormFail(pluginID, "插件的窗体对象为null");
                return;
            }
            CCSkinMain frm_plugin = IMPlugin.PluginFrm;
            ShowForm(frm_plugin);
        }

        /// <summary>
        /// 在主窗体上容器显示插件窗体
        /// </summary>
        /// <param name="frm">插件窗体</param>
        private void ShowForm(CCSkinMain frm)
        {
            // Invoke runs the body synchronously on the thread that owns the control. This lets
            // the method be called from any thread, but the control's handle must exist.
            this.Invoke(new System.Action(()=> {
                //修改插件窗体的属性设置
                frm.CanResize = false;
                frm.Mobile = MobileStyle.None;
                frm.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
                frm.ShowDrawIcon = false;
                frm.ShowBorder = false;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.ControlBox = false;
                // A Form must stop being top level before it can be parented inside another
                // control.
                frm.TopLevel = false;
                frm.Parent = skinPanel1;
                frm.Dock = DockStyle.Fill;
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Show();

                // Setting Parent already added the form to the panel. Clear then removes every
                // child, including the previous form, and Add puts only this form back, so the
                // panel holds one form at a time.
                skinPanel1.Controls.Clear();
                skinPanel1.Controls.Add(frm);
                this.Refresh();
            }));
        }
    }
}
