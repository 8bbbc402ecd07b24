/*
 * Demotes a room member from administrator to member. On click it fetches the member's remark name
 * for a confirmation dialog. It then runs the affiliation change on a new thread, so the click
 * handler returns without waiting for SetOccupantAffiliation. On success it updates the cached
 * occupant and refreshes the room's member view.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack.muc;
using System.Threading;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class ChatRoomMemberAdminMinusItem : ToolStripMenuItem {
		private UserInfo mUserInfo;
		private ChatRoom mChatRoom;
		private Thread star;
		private ThreadStart threadCancelAdmin;
		private string _rosterRemarksText = string.Empty;

		public ChatRoomMemberAdminMinusItem(ChatRoom pChatRoom, UserInfo pUserInfo) {
			mChatRoom = pChatRoom;
			mUserInfo = pUserInfo;
			this.Text = "取消管理员";
		}

		protected override void OnClick(EventArgs e) {
            _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(mUserInfo.Jid, "");
			base.OnClick(e);
			if (MessageBoxEx.Show("确定要取消“" + _rosterRemarksText + "”管理员权限吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
				return;
			}
			threadCancelAdmin = new ThreadStart(() => {
				CancelAdmin(mUserInfo.Jid);
			});
			star = new Thread(threadCancelAdmin);
			star.Start();
		}

		private void CancelAdmin(string jid) {
			bool succ;
			// The lock is taken on the UserInfo object, so affiliation changes that lock the same
			// UserInfo instance run one at a time.
			lock (mUserInfo) {
				succ = mChatRoom.SetOccupantAffiliation(jid, "member");
			}
			if (succ) {
				// The occupant may be missing from the cache; its Affiliation is then left alone,
				// and RefreshRoomMembe still receives null.
				Occupant occupant = (Occupant)mChatRoom.Occupants[jid];
				if (occupant != null) {
					occupant.Affiliation = "member";
				}
				mChatRoom.RefreshRoomMembe(occupant);
			}
		}
	}
}
