/*
 * Wraps a FrmTabPageContent form, embedded borderless inside this control, and re-raises its
 * plugin tab and home selection events as this control's own TabPageSelected and HomePageSelected.
 * InitTabPage must be called once after the handle exists. It creates the form on the UI thread,
 * embeds it, subscribes to its events and then starts the form's own tab setup.
 */
using System;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.Client.Core.Plugins;
using IMPP.Client.Core.Plugins.Deployer;

namespace  IMPP.Client.Core.Plugins.Manager
{
    public partial class UCTabPage : UserControl
    {
        public event PluginEventHandler TabPageSelected;
        public event EventHandler HomePageSelected;

        private void frm_HomePageSelected(object sender, EventArgs e)
        {
            if (HomePageSelected != null)
            {
                EventArgs homePageEvent = new EventArgs();
                this.HomePageSelected(this, homePageEvent);
            }
        }

        /// <summary>
        /// Forwards the event with a fresh PluginEventArgs that copies only PluginID, so
        /// subscribers see this control as the sender. With no subscribers, the selection is
        /// dropped.
        /// </summary>
        private void frm_TabPageSelected(object sender, PluginEventArgs e)
        {
            if (TabPageSelected != null)
            {
                PluginEventArgs pluginEvent = new PluginEventArgs();
                pluginEvent.PluginID = e.PluginID;
                this.TabPageSelected(this, pluginEvent);
            }
        }

        public UCTabPage()
        {
            InitializeComponent();
        }

        public void InitTabPage()
        {
            // Invoke needs a created handle and runs this block synchronously. Each call builds
            // and adds another content form.
            this.Invoke(new Action(()=> {
                FrmTabPageContent frm = new FrmTabPageContent();
                //修改插件窗体的属性设置
                frm.CanResize = false;
                frm.Mobile = MobileStyle.None;
                frm.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
                frm.ShowDrawIcon = false;
                frm.ShowBorder = false;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.ControlBox = false;
                frm.TopLevel = false;
                frm.Parent = this;
                // The width is matched once, when the form is created. After that, the four-edge
                // anchor stretches the form as this control resizes.
                frm.Width = this.Width;
                frm.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);

                frm.Show();
                this.Controls.Add(frm);

                // The handlers are subscribed before frm.InitTabPage runs, so any selection the
                // form raises during its setup is still forwarded.
                frm.TabPageSelected += new PluginEventHandler(frm_TabPageSelected);
                frm.HomePageSelected += new EventHandler(frm_HomePageSelected);
                frm.InitTabPage();
            }));
        }
    }
}
