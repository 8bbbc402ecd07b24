/*
 * Context-menu entry that opens the message-record manager for one-to-one messages with this user.
 */
using System;
using System.Windows.Forms;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Common;
using IMPP.Model.ChatRecord;
using com.vision.smack;

namespace IMPP.Client.control.ContextMenu.UserItem
{
    public class UserMessageRecordItem : ToolStripMenuItem
    {
        private UserInfo mUserInfo;

        public UserMessageRecordItem(UserInfo pUserInfo)
        {
            mUserInfo = pUserInfo;
            this.Text = "查看消息记录";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Jid jid = new Jid(mUserInfo.Jid);
            // Only the Name and Domain parts of the parsed JID are joined with "@" to form the
            // record key.
            Operation.OpenMsgManageForm(MsgType.Instant, jid.Name + "@" + jid.Domain);
        }

    }
}
