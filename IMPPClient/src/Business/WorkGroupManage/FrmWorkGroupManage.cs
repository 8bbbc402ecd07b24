/*
 * A partial WinForms settings window for one chat room treated as a work group. It shows the
 * group's details, radio choices for message prompts and join policy, checkboxes for document and
 * member-change notices, and a member grid with admin, ownership-transfer, add, remove and
 * private-chat actions. Radio and checkbox handlers pass string codes to setter methods defined in
 * other parts of the class. Grid rows carry a GroupMemberInfo in Tag; member actions read the
 * first selected row, then clear the grid and refill it through SerchGroupMember with
 * SerchGroupMemberCallBack. Closing disposes the form, and Disposed detaches the chat room, tab
 * control and CustomEffigyManager handlers and clears the static _instance.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.QuickMark;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.control;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Model;
using IMPP.UI;
using IMPP.UI.SkinControl;
using ThoughtWorks.QRCode.Codec;
using IMPP.Helper.Utils;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.util;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.RosterManager;

#endregion

namespace IMPP.Client.Business.WorkGroupManage
{
	public partial class FrmWorkGroupManage : CCSkinMain
	{
		/// <summary>
		/// Holds the open window; FrmWorkGroupManage_Disposed sets it back to null.
		/// </summary>
		private static FrmWorkGroupManage _instance;
		/// <summary>
		/// The room being managed; event handlers, permission changes and member lookups all go
		/// through it.
		/// </summary>
		private ChatRoom _chatRoom;

		/// <summary>
		/// Back-reference whose workGroupSet is set to null when this form closes.
		/// </summary>
		private frmReserveChatRoom _frmReserveChatRoom;
		private MucInfoDTO GroupInformation;

		private bool _updateInformationMsgSet;
		private bool _updateMsgOrompt;
		private bool _isShowAcctNo;

		private List<GroupMemberInfo> groupMemberInfo; // 一共的人员列表

		/// <summary>
		/// 自定义头像关联窗口
		/// </summary>
		public FrmCustomEffigy customEffigy;

		private IContainer components;
		private SkinTabControl WorkGrouptabControl;
		private TabPage tabPage_Home;
		private TabPage tabPage2;
		private SkinPanel skinPanel1;
		private SkinButton btnClose;
		private SkinButton btnSave;
		private SkinLabel labMessage;
		private TabPage tabPage3;
		private SkinLabel labCustomIcon;
		private SkinLabel skinLabel1;
		private UCTextBox skinWtbOwner;
		private UCTextBox skinWtbGroupDescription;
		private SkinLabel skinLabel4;
		private UCTextBox skinWtbGroupName;
		private SkinLabel skinLabel3;
		private UCTextBox skinWtbGroupNum;
		private SkinLabel skinLabel2;
		private SkinLabel skinLabel5;
		private UCTextBox skinWtbCreateTime;
		private SkinPanel skinPanel2;
		private SkinWaterTextBox txtSearchName;
		private SkinButton btnSearch;
		private SkinPanel skinPnlQuery;
		private SkinFlowLayoutPanel skinFlPnlQuery;
		private SkinDataGridView dgvGroupInfo;
		private SkinLabel skinlblJoinMethod;
		private SkinLabel skinlblWorkGroupPrompt;
		private SkinPanel skinPnlMemberShip;
		private SkinLabel AddMember;
		private SkinLabel TransferAuthority;
		private SkinLabel AdministratorSet;
		private SkinLabel RemoveMember;
		private SkinPanel skinPanel3;
		private SkinPanel skinPanel4;
		private SkinRadioButton skinRbtAutomaticPop;
		private SkinRadioButton skinRbtReceiveAndPrompt;
		private SkinRadioButton skinRbtReceiveNoPrompt;
		private SkinRadioButton skinRbtAllowAll;
		private SkinRadioButton skinRbtConfirmation;
		private SkinRadioButton skinRbtNotAllow;
		private SkinPanel skinPanel5;
		private DataGridViewImageColumn Column7;
		private DataGridViewTextBoxColumn Column8;
		private DataGridViewTextBoxColumn Column9;
		private DataGridViewTextBoxColumn Column10;
		private DataGridViewTextBoxColumn Column11;
		private SkinLabel btnQuickMark;
		private SkinLabel skinLabel6;
		private SkinLabel skinLabel7;
		private SkinPanel skinPanel6;
		private SkinLabel skinLabel8;
		private SkinCheckBox PersonnelChangesBtn;
		private SkinCheckBox AutomaticReceiveBtn;
		private SkinCheckBox StopMessageBtn;
		private SkinPanel skinPanel7;
		private SkinPanel pnlUPhoto;
		private SkinPanel skinPanel9;
		private TabPage tbp_AddIn;
		private SkinLabel skinLabel9;
		private SkinRadioButton btn_Job;
		private SkinRadioButton btn_Role;
		private SkinLabel skinLabel10;
		private UCAppListView ucAppListView1;
		private SkinRadioButton btn_None;

		public event EventHandler WorkGroupSettingChanged;

		/// <summary>
		/// Runs when any custom avatar changes, so it first checks that the change is for this
		/// room. It compares the Jid of the UserInfo built from _chatRoom with the sender's Jid.
		/// The sender must be a UserInfo because it is cast directly. The panel image is set
		/// through Invoke when the event arrives on a non-UI thread.
		/// </summary>
		private void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
		{
			UserInfo userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(_chatRoom);
			UserInfo us = (UserInfo) sender;
			if (userInfo.Jid == us.Jid)
			{
				if (this.InvokeRequired)
				{
					Invoke(new Action(() => { pnlUPhoto.BackgroundImage = args; }));
				}
				else
				{
					pnlUPhoto.BackgroundImage = args;
				}
			}
		}

		#region 窗体事件

		/// <summary>
		/// Unhooks the room, tab control and avatar events so they no longer call into a disposed
		/// form.
		/// </summary>
		private void FrmWorkGroupManage_Disposed(object sender, EventArgs e)
		{
			_chatRoom.NewMembersAdded -= _chatRoom_NewMembersAdded;
			_chatRoom.RevokeMembers -= _chatRoom_RevokeMembers;
			_chatRoom.OccupantStatusChanged -= _chatRoom_OccupantStatusChanged;
			WorkGrouptabControl.SelectedIndexChanged -= WorkGrouptabControl_SelectedIndexChanged;

			CustomEffigyManager.CustomEffigyPublicChanged -= CustomEffigyManager_CustomEffigyChanged;
			_instance = null;
		}

		/// <summary>
		/// Keeps a single avatar window: while customEffigy is non-null, a click brings the
		/// existing window forward instead of opening another.
		/// </summary>
		private void labCustomIcon_Click(object sender, EventArgs e)
		{
			if (customEffigy == null)
			{
				customEffigy = new FrmCustomEffigy(_chatRoom, this, true);
				customEffigy.Show();
			}
			else
				customEffigy.Activate();
		}

		/// <summary>
		/// The save runs on a worker thread with GroupSetCallBack. The button is disabled right
		/// away so a second click cannot start a second save while the first is still running.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			labMessage.Visible = false;
			new Thread(delegate() { UpdateUserGroupSet(GroupSetCallBack);}).Start();
			
			btnSave.Enabled = false;
		}

		/// <summary>
		/// Clears the reserve form's link to this window first, then disposes, which raises
		/// FrmWorkGroupManage_Disposed.
		/// </summary>
		private void WorkGroupManage_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_frmReserveChatRoom != null)
			{
				_frmReserveChatRoom.workGroupSet = null;
			}
			Dispose();
		}

		#endregion

		#region 第一个标签

		#region 群聊设置

		#region 消息提示

		/// <summary>
		/// The prompt codes are "0" for automatic pop-up, "1" for receive and prompt, and "2" for
		/// receive without prompt; 0 + "" gives the string "0".
		/// </summary>
		private void skinRbtAutomaticPop_Click(object sender, EventArgs e)
		{
			MsgPromptNumberSet(0 + "");
		}

		private void skinRbtReceiveAndPrompt_Click(object sender, EventArgs e)
		{
			MsgPromptNumberSet(1 + "");
		}

		private void skinRbtReceiveNoPrompt_Click(object sender, EventArgs e)
		{
			MsgPromptNumberSet(2 + "");
		}

		#endregion

		#region 申请进群

		/// <summary>
		/// The join-policy codes are "0" for allow all, "1" for confirmation required, and "2" for
		/// not allowed.
		/// </summary>
		private void skinRbtAllowAll_Click(object sender, EventArgs e)
		{
			MsgJoinNumberSet(0 + "");
		}

		private void skinRbtConfirmation_Click(object sender, EventArgs e)
		{
			MsgJoinNumberSet(1 + "");
		}

		private void skinRbtNotAllow_Click(object sender, EventArgs e)
		{
			MsgJoinNumberSet(2 + "");
		}

		#endregion

		#endregion

		#region 群成员管理

		#region 群人员数据表

		/// <summary>
		/// RowIndex is -1 for the header row, so only a double-click on a data row opens a chat for
		/// the selected member.
		/// </summary>
		private void dgvGroupInfo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				btnP2PChat_Click(null, null);
			}
		}

		/// <summary>
		/// Only left clicks update the selection handling; right clicks fall through.
		/// </summary>
		private void dgvGroupInfo_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				PitchOn();
			}
		}

		#endregion

		#region 右键菜单

		private void AddMember_Click(object sender, EventArgs e)
		{
			AddMember2Group();
		}

		private void RemoveMember_Click(object sender, EventArgs e)
		{
			RemoveGroupMember();
		}

		/// <summary>
		/// Toggles admin rights for the first selected member. An admin is demoted to "member"
		/// after confirmation. A member is promoted only if their user info loads, their CompanyID
		/// equals Config.OrganizeID, and GetAdmin() is below 5: with 4 admins the promotion goes
		/// ahead, with 5 it is refused. Any other affiliation, such as owner, skips both branches
		/// but still refreshes the grid. Cancelling returns without a refresh.
		/// </summary>
		private void AdministratorSet_Click(object sender, EventArgs e)
		{
			if (dgvGroupInfo.RowCount > 0)
			{
				if (dgvGroupInfo.SelectedRows.Count <= 0)
				{
					return;
				}

				GroupMemberInfo model = (GroupMemberInfo) dgvGroupInfo.SelectedRows[0].Tag;
				if (model.Affiliation == "admin")
				{
					if (MessageBoxEx.Show("确定要取消“" + model.Name + "”管理员权限吗？", "信息提示",
					                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
					{
						SetOccupantAffiliation(model.Jid, "member");
						_chatRoom.PublishAuthStatusChanged(model.Jid, AuthStatusType.CANCELADMIN_OK);
					}
					else return;
				}
				else if (model.Affiliation == "member")
				{
					UserInfo currUser = MemoryCacheHelper.GetUserInfo(model.Jid, true);
					if (currUser == null)
					{
						MessageBoxEx.Show("获取用户信息失败，无法设置为管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					if (currUser.CompanyID != Config.OrganizeID)
					{
						MessageBoxEx.Show("无法设置互联互通企业的用户为管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					if (GetAdmin() >= 5)
					{
						MessageBoxEx.Show("设置失败，工作组管理员已达上限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					if (MessageBoxEx.Show("确定要设置“" + model.Name + "”为管理员吗？", "信息提示",
					                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
					{
						SetOccupantAffiliation(model.Jid, "admin");
						_chatRoom.PublishAuthStatusChanged(model.Jid, AuthStatusType.SETADMIN_OK);
					}
					else return;

				}
				// Rows are cleared before the refill so the callback does not add duplicates. Here
				// the search runs on the UI thread, unlike btnSearch_Click.
				dgvGroupInfo.Rows.Clear();
				SerchGroupMember(null, SerchGroupMemberCallBack);
			}
		}

		/// <summary>
		/// Handled on KeyUp, so the grid has already moved its selection when PitchOn runs.
		/// </summary>
		private void dgvGroupInfo_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up ||
			    e.KeyCode == Keys.Down)
			{
				PitchOn();
			}
		}

		#endregion

		#endregion

		#endregion

		#region 第二个标签

		#region 团服设置

		/// <summary>
		/// Shows the pressed image while the button is held; MouseUp restores the default image.
		/// </summary>
		private void btnQuickMark_MouseDown(object sender, MouseEventArgs e)
		{
			btnQuickMark.Image = ResManager<Image>.Resource("quickmark_down");
		}

		private void btnQuickMark_MouseUp(object sender, MouseEventArgs e)
		{
			btnQuickMark.Image = ResManager<Image>.Resource("quickmark_default");
		}

		private void btnQuickMark_Click(object sender, EventArgs e)
		{
			FrmQuickMark.OpenFrmQuickMarkGroupWindow(_chatRoom);
		}

		#endregion

		#region 群文档通知

		/// <summary>
		/// Passes the checkbox state as "True" or "False", the output of bool.ToString.
		/// </summary>
		private void StopMessageBtn_Click(object sender, EventArgs e)
		{
			MsgDocumentRemind(StopMessageBtn.Checked.ToString());
		}
		private void AutomaticReceiveBtn_Click(object sender, EventArgs e)
		{
			AutomaticReceiveMsgDocument(AutomaticReceiveBtn.Checked.ToString());
		}

		#endregion

		#region 成员变更消息设置

		private void PersonnelChangesBtn_Click(object sender, EventArgs e)
		{
			PersonnelChangesMsgSet(PersonnelChangesBtn.Checked.ToString());
		}

		#endregion

		#endregion

		#region 人员查找模块

		/// <summary>
		/// The grid is cleared and the trimmed search key is captured on the UI thread before the
		/// worker starts, so the worker never reads the text box.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			dgvGroupInfo.Rows.Clear();
			string key = txtSearchName.Text.Trim();
			new Thread(delegate() { SerchGroupMember(key, SerchGroupMemberCallBack); }).Start();
		}

		#endregion

		#region 窗体底部按钮区

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// A Jid starting with "reserved_" ("RESERVED".ToLower() plus "_") is treated as a room and
		/// opened through MucManager. If that lookup returns null or something other than a
		/// ChatRoom, nothing opens. Every other Jid opens a one-to-one chat.
		/// </summary>
		private void btnP2PChat_Click(object sender, EventArgs e)
		{
			if (dgvGroupInfo.RowCount > 0)
			{
				if (dgvGroupInfo.SelectedRows.Count <= 0)
				{
					MessageBoxEx.Show("请选择一个联系人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				GroupMemberInfo model = (GroupMemberInfo) dgvGroupInfo.SelectedRows[0].Tag;
				XMPPConnection connection = IMPPManager.Instance.Connection;
				if (!model.Jid.StartsWith("RESERVED".ToLower() + "_"))
				{
					UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(connection, model.Jid, null, null), false);
				}
				else
				{
					Chat chat = IMPPManager.Instance.MucManager.GetChat(model.Jid);
					if (chat != null && chat is ChatRoom)
					{
						UtilsForm.ShowChatFrmLevel(chat as ChatRoom, false);
					}
				}
			}
		}

		/// <summary>
		/// Transfers ownership to the selected member. The current owner's bare Jid is taken from
		/// the first occupant whose affiliation is "owner"; if none is found, nothing happens. In
		/// interconnect groups the target must have the same CompanyID as Config.OrganizeID, and a
		/// target whose user info cannot be loaded is refused as well.
		/// </summary>
		private void TransferAuthority_Click(object sender, EventArgs e)
		{
			if (dgvGroupInfo.RowCount > 0)
			{
				if (dgvGroupInfo.SelectedRows.Count <= 0)
				{
					return;
				}
				string jid = string.Empty;
				foreach (Occupant occ in _chatRoom.Occupants.Values)
				{
					if (occ.Affiliation == "owner")
					{
						jid = new Jid(occ.Jid).getBareJid();
						break;
					}
				}

				if (!string.IsNullOrEmpty(jid))
				{
					GroupMemberInfo model = (GroupMemberInfo) dgvGroupInfo.SelectedRows[0].Tag;

					//判断是否是互联企业的用户
					if (_chatRoom != null && _chatRoom.IsInterconnectGroup)	
					{
						UserInfo userInfo = UserInfoManager.getUserInfo(model.Jid, true);
						if (userInfo != null)
						{
							if (userInfo.CompanyID != Config.OrganizeID)
							{
								MessageBoxEx.Show("所有者权限不能移交给互联企业人员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return;
							}
						}
						else
						{
							MessageBoxEx.Show("所有者权限不能移交给互联企业人员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
					
					if (
						MessageBoxEx.Show("确定要移交所有者权限给“" + model.Name + "”吗？", "信息提示",
						                  MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
					{
						if (!CheckGroupLimit(model.Jid))
						{
							return;
						}
						// The new owner is assigned before the old owner is demoted, so the room
						// always has an owner between the two calls. The grid and group details
						// are then reloaded.
						SetOccupantAffiliation(model.Jid, "owner");
						SetOccupantAffiliation(jid, "member");
						dgvGroupInfo.Rows.Clear();
						SerchGroupMember(null, SerchGroupMemberCallBack);
						GroupInIt();
					}
				}
			}
		}

		//检查将移动到对方的工作组上限
		private bool CheckGroupLimit(string cn)
		{
			try
			{
				CheckLimit checkGroupLimit = new WorkGroupManageHttp().CheckOwnWorkGroupLimit(cn);
				if (checkGroupLimit == CheckLimit.状态获取失败)
				{
					MessageBoxEx.Show("获取对方工作组上限失败，无法移交！", "提示");
				}
				else if (checkGroupLimit == CheckLimit.工作组上限)
				{
					MessageBoxEx.Show("对方拥有的工作组已经到达上限，无法移交！", "提示");
				}
				else
				{
					return true;
				}
			}
			catch (Exception)
			{
				MessageBoxEx.Show("获取对方工作组上限失败，无法移交！", "提示");
			}
			return false;
		}
		#endregion

		#region 快捷标签

		/// <summary>
		/// Repaints the quick-label panel on scroll and on the mouse wheel so that drawn content is
		/// not left stale.
		/// </summary>
		private void skinFlPnlQuery_Scroll(object sender, ScrollEventArgs e)
		{
			skinFlPnlQuery.Invalidate();
		}

		private void OnskinFlPnlQuery_MouseWeheel(object sender, MouseEventArgs e)
		{
			skinFlPnlQuery.Invalidate();
		}

		#endregion

		/// <summary>
		/// Scans every grid row for a GroupMemberInfo with the occupant's Jid. If no row matches,
		/// the occupant is handled as a newly added member in a one-item list. A null occupant
		/// matches no row, so it is passed on in that list.
		/// </summary>
		private void _chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occupant)
		{
			bool isContain = false;
			foreach (DataGridViewRow row in dgvGroupInfo.Rows)
			{
				if (row.Tag != null && row.Tag is GroupMemberInfo && occupant != null &&
				    ((GroupMemberInfo) row.Tag).Jid == occupant.Jid)
				{
					isContain = true;
				}
			}
			if (!isContain)
			{
				_chatRoom_NewMembersAdded(new List<Occupant>() {occupant});
			}
		}
	}
}
