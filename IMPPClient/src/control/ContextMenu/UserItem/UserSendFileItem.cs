/*
 * Context-menu entry that gets the one-to-one chat form for the selected user from
 * UtilsForm.ShowChatFrmLevel, shows it, and then starts its file-sending flow.
 */
using System;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Common;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Framework.Utils;


namespace IMPP.Client.control.ContextMenu.UserItem
{
    public class UserSendFileItem : ToolStripMenuItem
    {
        private UserInfo _selectUserInfo;
        public UserSendFileItem(UserInfo selectUserInfo)
        {
            _selectUserInfo = selectUserInfo;
            this.Text = "发送文件";
        }

        protected override void OnClick(EventArgs e)
        {
            // base.OnClick is not called here, so Click handlers attached to this item are not
            // raised.
            Forms.frmChatBase childForm = UtilsForm.ShowChatFrmLevel(_selectUserInfo,false);
            childForm.Show();
            childForm.SendFiles();
        }
    }
}
