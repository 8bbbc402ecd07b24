/*
 * Lists a chat room's members in a grid and arranges the member-management buttons around that
 * list. SerchGroupMember clears and refills the grid under one lock. The fill draws a role icon
 * and the account, name, duty and department of each member, sizes the grid, then calls a callback
 * that sets the buttons from the first row's member and the logged-in user's role. The room's
 * added and revoked events rerun the same fill. Removing a row either deletes a member, with an
 * HTTP call on a background worker, or removes a child group.
 */
using com.vision.smack;
using com.vision.smack.muc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.RosterManager;

namespace IMPP.Client.Business.WorkGroupManage
{
	public partial class FrmWorkGroupManage : CCSkinMain
	{
		/// <summary>
		///     查询群成员并填充成员列表
		/// </summary>
		/// <param name="key">查询关键字</param>
		/// <param name="sendMessage">填充完成后的回调</param>
		private void SerchGroupMember(string key, SerchCallBack sendMessage)
		{
			// The constructor's thread and the room's events (a member's status, members added or
			// revoked) fill the grid at the same time: one fill at a time, each from an empty grid,
			// or a member shows twice.
			lock (_memberFillLock)
			{
				dgvGroupInfo.Rows.Clear();
				FillGroupMember(key, sendMessage);
			}
		}

		/// <summary>
		/// Shared by every SerchGroupMember call, so each clear and its refill run together under
		/// this one lock.
		/// </summary>
		private readonly object _memberFillLock = new object();

		private void FillGroupMember(string key, SerchCallBack sendMessage)
		{
			try
			{
				// The setting is read again on each fill; when it is false the account column is
				// hidden and the other widths are fixed to fit.
				_isShowAcctNo = Config.BaseConfig.IsShowUserTrait();
				if (!_isShowAcctNo)
				{
					dgvGroupInfo.Columns[0].Width = 30;
					dgvGroupInfo.Columns[1].Visible = false;
					dgvGroupInfo.Columns[2].Width = 63;
					dgvGroupInfo.Columns[3].Width = 144;
					dgvGroupInfo.Columns[4].Width = 300;
				}
				// On a null result the method returns before the callback, so the grid stays as
				// the caller cleared it and the buttons keep their last state.
				groupMemberInfo = GroupMemberManager.SearchMember(_chatRoom, key);
				if (groupMemberInfo == null)
				{
					return;
				}
				// These three bitmaps are built once per fill and shared by every row of the same
				// role; any other affiliation, including null or empty, gets the member icon.
				var owner = new Bitmap(ResourceManage.ResManager<Image>.Resource("chatroom_member_owner"));
				var adminer = new Bitmap(ResourceManage.ResManager<Image>.Resource("chatroom_member_admin"));
				var member = new Bitmap(ResourceManage.ResManager<Image>.Resource("chatroom_member_member"));
				foreach (var user in groupMemberInfo)
				{
					// A null entry is skipped before a row is added, so it takes no row and the
					// other members are still shown.
					if (user == null)
					{
						continue;
					}
					var iIndex = dgvGroupInfo.Rows.Add();
					if (user.Affiliation == "owner")
					{
						dgvGroupInfo.Rows[iIndex].Cells[0].Value = owner;
					}
					else if (user.Affiliation == "admin")
					{
						dgvGroupInfo.Rows[iIndex].Cells[0].Value = adminer;
					}
					else if (user.Affiliation == "member")
					{
						dgvGroupInfo.Rows[iIndex].Cells[0].Value = member;
					}
					else
					{
						dgvGroupInfo.Rows[iIndex].Cells[0].Value = member;
					}
					// When the Jid's Name starts with "reserved_", the account cell is left blank
					// while the name columns are still filled.
					var jid = new Jid(user.Jid);
					dgvGroupInfo.Rows[iIndex].Cells[1].Value = jid.Name.StartsWith("RESERVED".ToLower() + "_") ? "" : jid.Name;
					dgvGroupInfo.Rows[iIndex].Cells[2].Value = user.Name;
					dgvGroupInfo.Rows[iIndex].Cells[3].Value = user.Duties;
					dgvGroupInfo.Rows[iIndex].Cells[4].Value = user.Department;
					// The row keeps its GroupMemberInfo in Tag; SerchGroupMemberCallBack and
					// RemoveGroupMember cast it back from there.
					dgvGroupInfo.Rows[iIndex].Tag = user;
				}
				// An empty grid fills the panel less 2 pixels and returns without calling
				// sendMessage.
				if (dgvGroupInfo.Rows.Count == 0)
				{
					dgvGroupInfo.Height = skinFlPnlQuery.Height - 2;
					return;
				}
				// Header height plus rows times the first row's height: a 30-pixel header and 10
				// rows of 25 give 280. With 20 rows or fewer the grid takes exactly this height
				// and the panel scrolls to the top; above 20 the height only grows.
				var UserHeight = dgvGroupInfo.ColumnHeadersHeight + dgvGroupInfo.Rows.Count * dgvGroupInfo.Rows[0].Height; //用户显示区域高度
				if (dgvGroupInfo.Rows.Count <= 20)
				{
					skinFlPnlQuery.VerticalScroll.Value = 0;
					dgvGroupInfo.Height = UserHeight;
				}
				if (UserHeight > dgvGroupInfo.Height)
				{
					dgvGroupInfo.Height = UserHeight;
				}
				// The callback runs on the filling thread; SerchGroupMemberCallBack moves its own
				// work onto the UI thread with Invoke.
				sendMessage();
				if (InvokeRequired)
				{
					Invoke(new Action(() =>
					{
						dgvGroupInfo.Refresh();
						dgvGroupInfo.Update();
					}));
				}
				else
				{
					dgvGroupInfo.Refresh();
					dgvGroupInfo.Update();
				}
			}
			catch (NullReferenceException nullEx)
			{
				Loger.Error(nullEx);
			}
			catch (Exception ex)
			{
				Loger.Error(nameof (SerchGroupMember), ex);
			}
		}

		/// <summary>
		/// Reads the member in the first row and sets the admin button text to "cancel admin" for
		/// an admin, or to "set as admin" for an owner or member. The buttons then depend on
		/// whether that member is the logged-in user and on the user's role. For example, an owner
		/// looking at a member gets Add, Remove and Admin at x 268, 366 and 464, with Transfer
		/// hidden. Cases not matched leave the buttons as they were.
		/// </summary>
		private void SerchGroupMemberCallBack()
		{
			try
			{
				Invoke(new Action(() =>
				{
					if (dgvGroupInfo.Rows.Count == 0)
					{
						return;
					}
					var info = (GroupMemberInfo) dgvGroupInfo.Rows[0].Tag;
					if (info.Affiliation == "owner")
					{
						AdministratorSet.Text = "设为管理员";
					}
					if (info.Affiliation == "admin")
					{
						AdministratorSet.Text = "取消管理员";
					}
					if (info.Affiliation == "member")
					{
						AdministratorSet.Text = "设为管理员";
					}
					if (IMPPManager.Instance.UserInfo.Jid == info.Jid)
					{
						if (info.Affiliation == "owner")
						{
							AddMember.Location = new Point(460, 7);
							RemoveMember.Visible = false;
							AdministratorSet.Visible = false;
							TransferAuthority.Visible = false;
						}
						if (info.Affiliation == "admin")
						{
							AddMember.Location = new Point(460, 7);
							RemoveMember.Visible = false;
						}
					}
					if (IMPPManager.Instance.UserInfo.Jid != info.Jid)
					{
						var userAffiliation = GetUserAffiliation(IMPPManager.Instance.UserInfo.Jid); //当前登录用户角色类型
						if (userAffiliation == "admin")
						{
							if (info.Affiliation == "owner")
							{
								AddMember.Location = new Point(460, 7);
								RemoveMember.Visible = false; //展示添加成员按钮，移除删除成员按钮
							}
							if (info.Affiliation == "member")
							{
								AddMember.Location = new Point(362, 7);
								RemoveMember.Location = new Point(460, 7);
								RemoveMember.Visible = true; //展示添加成员按钮和删除成员按钮，添加成员按钮位置左移至删除按钮位置
							}
						}
						if (userAffiliation == "owner")
						{
							if (info.Affiliation == "admin")
							{
								AddMember.Location = new Point(135, 7);
								RemoveMember.Location = new Point(233, 7);
								AdministratorSet.Location = new Point(331, 7);
								TransferAuthority.Visible = true; //展示全部按钮，从左到右依次是（添加成员，移除成员，设置管理员，转让群主）
								RemoveMember.Visible = true;
								AdministratorSet.Visible = true;
								TransferAuthority.Visible = true;
							}
							if (info.Affiliation == "member")
							{
								AddMember.Location = new Point(268, 7);
								RemoveMember.Location = new Point(366, 7);
								AdministratorSet.Location = new Point(464, 7);
								RemoveMember.Visible = true;
								AdministratorSet.Visible = true;
								TransferAuthority.Visible = false; //展示除转让群主外按钮，从左到右依次是（添加成员，移除成员，设置管理员）
							}
						}
					}
				}));
			}
			catch
			{
			}
		}

		private void AddMember2Group()
		{
			// The picker is capped at the room's member limit.
			var frmSelectMembers = new FrmSelectContacts(_chatRoom.Extend.MemberLimit, true, true, true, false, null, _chatRoom, false, null, true, true, false, false, false, true, null);
			if (frmSelectMembers.ShowDialog() == DialogResult.OK)
			{
				var userInfoList = frmSelectMembers.SelectUserInfoList;
				// Picked users are added to the room right away; picked groups are added as child
				// groups on a background worker.
				GroupMemberManager.AddMemberMode(_chatRoom, userInfoList);
				if (frmSelectMembers.SelectedGroupList != null && frmSelectMembers.SelectedGroupList.Count > 0)
				{
					var worker = new System.ComponentModel.BackgroundWorker();
					worker.DoWork += AddChildrenGroupWorker_DoWork;
					worker.RunWorkerCompleted += AddChildrenGroupWorker_RunWorkerCompleted;
					worker.RunWorkerAsync(frmSelectMembers.SelectedGroupList);
				}
			}
		}

		private void _chatRoom_NewMembersAdded(IList<Occupant> p_newMembers)
		{
			dgvGroupInfo.Rows.Clear();
			// Refills with a null key and the same button callback the form uses.
			SerchGroupMember(null, SerchGroupMemberCallBack);
		}

		/// <summary>
		///     删除群成员
		/// </summary>
		private void RemoveGroupMember()
		{
			if (dgvGroupInfo.RowCount > 0)
			{
				// Only the first selected row is acted on, and nothing happens without a
				// selection.
				if (dgvGroupInfo.SelectedRows.Count <= 0)
				{
					return;
				}
				var info = (GroupMemberInfo) dgvGroupInfo.SelectedRows[0].Tag;

				// A row with an affiliation and a Jid not starting with "reserved_" is a person;
				// any other row is handled as a child group.
				if (!string.IsNullOrEmpty(info.Affiliation) && !info.Jid.StartsWith("RESERVED".ToLower() + "_")) //移除成员
				{
					if (MessageBoxEx.Show("确定要删除成员“" + info.Name + "”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
						return;
					// Order: the member leaves the room, then the room's multi-person audio/video
					// list, then its child-group access is revoked on a worker that has no
					// completion handler.
					GroupMemberManager.RemoveMeber(_chatRoom, info.Jid);

					//更新相关群的多人音视频成员列表
					MultiAVManage.Classes.MultiplayerAVRoomUpdater.RemoveMemeber(_chatRoom.ChatRoomJid.getBareJid(), info.Jid);

					var worker1 = new System.ComponentModel.BackgroundWorker();
					worker1.DoWork += ExitWorker_DoWork;
					worker1.RunWorkerAsync(info.Jid);
				}
				else //移除子群
				{
					if (MessageBoxEx.Show("确定要移除子群“" + info.Name + "”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
						return;
					var worker = new System.ComponentModel.BackgroundWorker();
					worker.DoWork += RemoveChildGroupWorker_DoWork;
					worker.RunWorkerCompleted += RemoveChildGroupWorker_RunWorkerCompleted;
					worker.RunWorkerAsync(info);
				}
			}
		}

		private void ExitWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				#region 删除父群成员同时授权子群删除访问和查看权限

				string baseAddress = WorkGroupManageHttp.Address;
				string url = string.Format("{0}/ifim/muc/groupRelation/deleteLeftMemberAuth", baseAddress);
				string groupJid = _chatRoom.ChatRoomJid.getBareJid(); //父群组空间
				string memberJid = (string) e.Argument; //被删除的成员
				// Example: room "g1@conf", member "u1@host", resource "pc" give
				// "groupJid=g1@conf&memberJid=u1@host/pc".
				string postData = string.Format("groupJid={0}&memberJid={1}", groupJid, memberJid + "/" + IMPPManager.Instance.Connection.Resource);

				HttpItem item = ServiceManager.GetHttpItem(url, "POST", postData);
				HttpResult result = new HttpHelper().GetHtml(item);
				dynamic ret = JSON.DynamicParse(result.Html);
				// Only data.result equal to "success" counts; any other reply is logged at Info
				// with its raw body, and the call is not retried.
				if (!(ret != null && ret.data != null && ret.data.result == "success"))
				{
					Loger.Info("删除成员所在父群授权接口访问失败：" + result.Html);
				}

				#endregion
			}
			catch (Exception ex)
			{
				Loger.Error(nameof (ExitWorker_DoWork), ex);
			}
		}

		private void _chatRoom_RevokeMembers(IList<Occupant> p_newMembers)
		{
			dgvGroupInfo.Rows.Clear();
			// A revoke refills the whole list the same way an add does.
			SerchGroupMember(null, SerchGroupMemberCallBack);
		}

		/// <summary>
		///     获取群所有者姓名
		/// </summary>
		private void GetGroupOwner()
		{
			var userInfo = new UserInfo();
			// Shows the first occupant whose affiliation is "owner", using the looked-up user name
			// or, when that lookup returns null, the room nickname; with no owner the text stays
			// unchanged.
			foreach (Occupant item in _chatRoom.Occupants.Values)
			{
				if (item.Affiliation == "owner")
				{
					userInfo = UserInfoManager.getUserInfo(item.Jid, true);
					if (userInfo == null)
					{
						skinWtbOwner.Text = item.Nick;
						return;
					}
					skinWtbOwner.Text = userInfo.Name;
					break;
				}
			}
		}

		private void SetOccupantAffiliation(string jid, string affiliation)
		{
			// The role is set through the room, then copied onto the local Occupant so later reads
			// of Occupants, such as GetGroupOwner, see it.
			_chatRoom.SetOccupantAffiliation(jid, affiliation);
			var oc = (Occupant) _chatRoom.Occupants[jid];
			if (oc != null)
			{
				oc.Affiliation = affiliation;
			}
		}

		protected virtual void OnWorkGroupSettingChanged()
		{
			// Raised with empty arguments, and only when a handler is attached.
			if (WorkGroupSettingChanged != null)
			{
				WorkGroupSettingChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		///     清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
