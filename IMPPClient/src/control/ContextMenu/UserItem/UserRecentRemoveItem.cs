/*
 * Context-menu entry that removes this user from the recent-sessions list through the recent
 * manager, with no confirmation dialog, unlike the chat-room counterpart.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;

namespace IMPP.Client.control.ContextMenu.UserItem
{
    public class UserRecentRemoveItem : ToolStripMenuItem
    {
        private UserInfo mUserInfo;

        public UserRecentRemoveItem(UserInfo pUserInfo)
        {
            mUserInfo = pUserInfo;
            this.Text = "删除最近会话";
        }

        protected override void OnClick(EventArgs e)
        {
            IMPPManager.Instance.GetRecentManager().UserRecentRemoved(mUserInfo);

        }

    }
}
