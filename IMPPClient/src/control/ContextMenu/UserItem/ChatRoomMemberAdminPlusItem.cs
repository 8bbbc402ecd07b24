/*
 * Promotes a room member to administrator. The click handler runs checks on the UI thread: an
 * admin-count limit over the room's member list, and a rule about users from other organizations.
 * It then asks for confirmation and hands the affiliation change to a new thread. That thread
 * updates the cached occupant and refreshes both the room member view and the multi-party
 * audio/video member list.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack.muc;
using System.Collections.Generic;
using IMPP.Client.Business.WorkGroupManage;
using System.Threading;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.RosterManager;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class ChatRoomMemberAdminPlusItem : ToolStripMenuItem {
		private List<GroupMemberInfo> groupMemberInfo;
		private UserInfo mUserInfo;
		private ChatRoom mChatRoom;
		private Thread star;
		private ThreadStart threadPlusAdmin;
		private string _rosterRemarksText = string.Empty;
		public ChatRoomMemberAdminPlusItem(ChatRoom pChatRoom, UserInfo pUserInfo) {
			mChatRoom = pChatRoom;
			mUserInfo = pUserInfo;
			this.Text = "设置为管理员";
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			groupMemberInfo = GroupMemberManager.SearchMember(mChatRoom, null);
			int managerNum = 0;
			foreach (GroupMemberInfo info in groupMemberInfo) {
				if (info.Affiliation == "admin") {
					managerNum += 1;
				}
			}
			// Only members whose Affiliation is exactly "admin" are counted. With managerNum at 5
			// or more the promotion is refused; at 4 it continues.
			if (managerNum >= 5) {
				MessageBoxEx.Show("设置失败，工作组管理员已达上限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A user whose CompanyID differs from the configured organization is refused, unless
			// the room is an interconnect group.
			if (mUserInfo.CompanyID != IMPP.Client.Config.OrganizeID && !mChatRoom.IsInterconnectGroup) {
				MessageBoxEx.Show("无法设置互联互通企业的用户为管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			_rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(mUserInfo.Jid, "");
			if (MessageBoxEx.Show("确定要设置“" + _rosterRemarksText + "”为管理员吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
				return;
			}
			threadPlusAdmin = new ThreadStart(() => {
				PlusAdmin(mUserInfo.Jid);
			});
			star = new Thread(threadPlusAdmin);
			star.Start();
		}

		private void PlusAdmin(string jid) {
			bool succ;
			lock (mUserInfo) {
				succ = mChatRoom.SetOccupantAffiliation(jid, "admin");
			}
            if (succ)
            {
                Occupant occupant = (Occupant)mChatRoom.Occupants[jid];
                if (occupant != null)
                {
                    occupant.Affiliation = "admin";
                }
                mChatRoom.RefreshRoomMembe(occupant);
            }
			// This call sits outside the success check, so the audio/video member list is
			// refreshed whether or not the affiliation change succeeded.
			MultiplayerAVRoomUpdater.RefreshMemberList(mChatRoom);
		}

	}
}
