/*
 * Context-menu item that passes the user set through SetUserInfo and Command to the plugin's user
 * action. It then shows the returned form, or brings an open form of the same type for that user
 * to the front.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Interface;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class UserContextMenuItem : ToolStripMenuItem
    {
        public AbsPlugin MainPluginObject;
        private UserInfo UserInfo;
        public string Command { get; set; }

        public void SetUserInfo(UserInfo pUserInfo)
        {
            UserInfo = pUserInfo;
        }

        protected override void OnClick(EventArgs e)
        {
            // A null result from the plugin means no form is shown.
            var tCCSkin = MainPluginObject.DoUserAction(Command, UserInfo);
            if (tCCSkin != null)
            {
                var tCCSkinForm = CommMethod.GetOpenFormByP2P(tCCSkin.GetType().FullName, UserInfo);
                if (tCCSkinForm == null)
                {
                    tCCSkin.ToUserInfo = UserInfo;
                    tCCSkin.Show();
                }
                else
                {
                    tCCSkinForm.BringToFront();
                }
            }
        }
    }
}
