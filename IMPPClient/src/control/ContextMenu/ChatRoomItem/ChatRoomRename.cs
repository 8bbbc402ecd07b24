/*
 * Opens the work-group management window for its room and wires it to a reserved-room chat window
 * for the same room, if one is open.
 */
using System;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage;
using com.vision.smack;

namespace IMPP.Client.control.ContextMenu.ChatRoomItem {
	public class ChatRoomRename : ToolStripMenuItem {
		private ChatRoom mChatRoom;
		private XMPPConnection _xMPPConnection;

		public ChatRoomRename(ChatRoom pChatRoom) {
			mChatRoom = pChatRoom;
			this.Text = "工作组管理";
			_xMPPConnection = IMPPManager.Instance.Connection;
		}
		protected override void OnClick(EventArgs e) {
			FrmWorkGroupManage frm = FrmWorkGroupManage.GetInstance(mChatRoom);
			Business.ChatManager.WorkGroup.frmReserveChatRoom frm2 = Framework.Utils.UtilsForm.GetChatOpenForm(mChatRoom) as Business.ChatManager.WorkGroup.frmReserveChatRoom;
			// The as-cast gives null when no chat form is open for this room or the open form is
			// of another type; then only the management window is shown.
			if (frm2 != null) {
				frm.WorkGroupSettingChanged += frm2.Frm_WorkGroupSettingChanged;
			}
			frm.Show();
		}
		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);
		}
	}
}
