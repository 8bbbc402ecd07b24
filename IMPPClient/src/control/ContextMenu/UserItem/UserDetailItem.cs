/*
 * Context-menu entry that shows the contact-details form held on IMPPManager. The form is created
 * and shown on first use, then pointed at this user's JID. Editing is enabled only when that JID
 * equals the signed-in user's own JID.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control.ContextMenu.UserItem
{
    public class UserDetailItem : ToolStripMenuItem
    {
        private UserInfo mUserInfo;

        public UserDetailItem(UserInfo pUserInfo)
        {
            mUserInfo = pUserInfo;
            this.Text = "查看联系人资料";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            try
            {
                // A form is created only when none exists; an existing one is reused, re-targeted
                // and activated.
                if (IMPPManager.Instance.frmLinkmainInfo == null)
                {
                    IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();
                    IMPPManager.Instance.frmLinkmainInfo.Show();
                }
                IMPPManager.Instance.frmLinkmainInfo.UserJid = mUserInfo.Jid;
                if (mUserInfo.Jid == IMPPManager.Instance.UserInfo.Jid)
                {
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
                }
                else
                {
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = false;
                }
                IMPPManager.Instance.frmLinkmainInfo.Activate();

            }
            catch (NullReferenceException ex)
            {
                // Both catch blocks do the same thing: log the exception and show the same failure
                // message.
                Loger.Error(ex);
                UI.MessageBoxEx.Show("查看联系人信息失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UI.MessageBoxEx.Show("查看联系人信息失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
    }
}
