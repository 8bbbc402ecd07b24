/*
 * Removes a member from a discussion group after confirmation. It deletes the member through a new
 * GroupHandle, removes them from the room's audio/video member list, and writes a server log entry
 * naming the Name part of their JID.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using com.vision.smack;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ServerLog;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class DiscussRoomMemberRemoveItem : ToolStripMenuItem {
		private UserInfo mUserInfo;
		private ChatRoom mChatRoom;
		private string _rosterRemarksText = string.Empty;
		public DiscussRoomMemberRemoveItem(ChatRoom pChatRoom, UserInfo pUserInfo) {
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
			GroupHandle groupHandle = new GroupHandle();
			// No result is checked here, so the log line is written whenever the dialog was
			// confirmed and no exception was thrown by the two removal calls.
			groupHandle.DeleteMember(mChatRoom.ChatRoomJid.getBareJid(), mUserInfo.Jid);
			MultiplayerAVRoomUpdater.RemoveMemeber(mChatRoom.ChatRoomJid.getBareJid(), mUserInfo.Jid);
			ServerLog.InsertLog(String.Format("删除讨论组成员成功（{0}）", new Jid(mUserInfo.Jid).Name), "1", "info", "DELETE", "", "0");
		}
	}
}
