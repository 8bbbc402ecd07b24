/*
 * Context-menu entry that opens the one-to-one chat window for the selected user through
 * UtilsForm.ShowChatFrmLevel; the returned form is not used further.
 */
using System;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager;
using IMPP.Common;
using IMPP.Client.Framework.Utils;

namespace IMPP.Client.control.ContextMenu.UserItem
{
    public class UserSendMessageItem : ToolStripMenuItem
    {
        private UserInfo _selectUserInfo;

        public UserSendMessageItem(UserInfo selectUserInfo)
        {
            _selectUserInfo = selectUserInfo;
            this.Text = "发送消息";
        }

        protected override void OnClick(EventArgs e)
        {
            UtilsForm.ShowChatFrmLevel(_selectUserInfo,false);
        }
    }
}
