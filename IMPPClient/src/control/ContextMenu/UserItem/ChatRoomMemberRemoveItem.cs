/*
 * Context-menu entry that asks for confirmation with the member's remark name, then removes the
 * member from the work group through GroupMemberManager and from the room's multi-party
 * audio/video member list.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.MultiAVManage.Classes;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class ChatRoomMemberRemoveItem : ToolStripMenuItem {
		private UserInfo mUserInfo;
		private ChatRoom mChatRoom;
		private string _rosterRemarksText = string.Empty;
		public ChatRoomMemberRemoveItem(ChatRoom pChatRoom, UserInfo pUserInfo) {
			mChatRoom = pChatRoom;
			mUserInfo = pUserInfo;
			this.Text = "删除成员";
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			_rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(mUserInfo.Jid, "");
			if (MessageBoxEx.Show("确定要删除成员“" + _rosterRemarksText + "”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
				return;
			}
			// Both removals run on the UI thread in this order, keyed by the user's JID; the
			// audio/video list is addressed by the room's bare JID.
			GroupMemberManager.RemoveMeber(mChatRoom, mUserInfo.Jid);
			MultiplayerAVRoomUpdater.RemoveMemeber(mChatRoom.ChatRoomJid.getBareJid(), mUserInfo.Jid);
		}
	}
}
