/*
 * Context-menu entry that opens the chat window for a room and starts its send-files flow. Instant
 * rooms go through ShowChatFrm. Other rooms are first looked up in the multi-user chat manager by
 * bare JID, and a reserved room that the lookup does not find shows a warning instead.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Forms;
using com.vision.smack;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem {
	public class ChatRoomSendFileItem : ToolStripMenuItem {
		private ChatRoom mChatRoom;

		public ChatRoomSendFileItem(ChatRoom pChatRoom) {
			mChatRoom = pChatRoom;
			this.Text = "发送文件";
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			XMPPConnection conn = IMPPManager.Instance.Connection;
			if (mChatRoom.Type == "INSTANT") {
				UtilsForm.ShowChatFrm(mChatRoom, null, false, "").SendFiles();
			} else {
				ChatRoom muc = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(mChatRoom.ChatRoomJid.getBareJid());
				// Only reserved rooms are stopped by a failed lookup; a missing room of any other
				// type still goes on to the second GetChat call with the connection.
				if (muc == null && mChatRoom.Type == "RESERVED") {
					UI.MessageBoxEx.Show("您已经退出工作组或工作组已被解散！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else {
					String jid = mChatRoom.ChatRoomJid + "";
					Business.ChatManager.WorkGroup.frmReserveChatRoom frm2 = (Business.ChatManager.WorkGroup.frmReserveChatRoom)UtilsForm.ShowChatFrmLevel((ChatRoom)IMPPManager.Instance.MucManager.GetChat(conn, jid, mChatRoom.Name, null), false);
					frm2.SendFiles();
				}
			}
		}
	}
}
