/*
 * Context-menu entry that first asks the user to confirm in a dialog naming the room, then has the
 * recent-session manager drop this chat room from the recent list.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.UI;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem {
	public class ChatRoomRecentRemoveItem : ToolStripMenuItem {
		private ChatRoom mChatRoom;

		public ChatRoomRecentRemoveItem(ChatRoom pChatRoom) {
			mChatRoom = pChatRoom;
			this.Text = "删除最近会话";
		}
		protected override void OnClick(EventArgs e) {
			if (MessageBoxEx.Show("确定要删除最近会话“" + mChatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
				return;
			}
			IMPPManager.Instance.GetRecentManager().ChatRoomRecentRemoved(mChatRoom);
		}
	}
}
