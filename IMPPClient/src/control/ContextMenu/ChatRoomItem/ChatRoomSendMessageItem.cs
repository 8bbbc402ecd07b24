/*
 * Context-menu entry that opens a chat window for its room without starting a file transfer.
 * Instant rooms open through ShowChatFrm. For other rooms the room is looked up by bare JID, and a
 * reserved room that the lookup does not find produces a warning instead.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Forms;
using com.vision.smack;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem {
	public class ChatRoomSendMessageItem : ToolStripMenuItem {
		private ChatRoom mChatRoom;

		public ChatRoomSendMessageItem(ChatRoom pChatRoom) {
			mChatRoom = pChatRoom;
			this.Text = "发送消息";
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			XMPPConnection conn = IMPPManager.Instance.Connection;
			if (mChatRoom.Type == "INSTANT") {
				UtilsForm.ShowChatFrm(mChatRoom, null, false, "");
			} else {
				ChatRoom muc = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(mChatRoom.ChatRoomJid.getBareJid());
				// Only reserved rooms are blocked when the lookup returns null.
				if (muc == null && mChatRoom.Type == "RESERVED") {
					UI.MessageBoxEx.Show("您已经退出工作组或工作组已被解散！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else {
					String jid = mChatRoom.ChatRoomJid + "";
					UtilsForm.ShowChatFrmLevel((ChatRoom)IMPPManager.Instance.MucManager.GetChat(conn, jid, mChatRoom.Name, null), false);
				}
			}
		}
	}
}
