/*
 * Manages the members of one work-group chat room in a grid, with a role icon, a speech-permission
 * icon, name, duties and department for each member, and a bottom bar of clickable labels that
 * grant or revoke speech, add or remove members, toggle admin and hand over ownership. GetInstance
 * keeps a single window alive, and the room's member events trigger a grid rebuild until the
 * Disposed handler unsubscribes them. Every rebuild goes through SerchGroupMember: it asks the
 * work-group HTTP service, keyed by the parent room, which Jids may speak, overwrites each
 * occupant's HasSpeechAuth, refills the rows and then calls SerchGroupMemberCallBack to lay out
 * the bar. Speech changes and the post-removal cleanup are sent as POSTs on BackgroundWorker
 * threads. Affiliation changes go through the chat room and are copied into the local Occupants at
 * once. GroupInIt, the callback and PitchOn all finish in OnlyShowAuthCtrl, so the bar settles on
 * one speech label at (460, 6).
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Data;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterManager;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.VirtualGroup;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.utils;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Framework;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Util;
using Utilities.Lib.Base.NLog;
using Microsoft.CSharp;

namespace IMPP.Client.Business.VirtualGroup
{
    public partial class frmSpeechManage : CCSkinMain
    {
        /// <summary>
        /// The one live form. GetInstance sets it, and FrmSpeechManage_Disposed clears it so the
        /// next GetInstance builds a fresh window without closing anything.
        /// </summary>
        private static frmSpeechManage _instance;

        #region 字段、属性

        /// <summary>
        /// Result of the most recent GroupMemberManager.SearchMember call. The grid rows carry
        /// these same objects in their Tag.
        /// </summary>
        private List<GroupMemberInfo> groupMemberInfo;
        /// <summary>
        /// Always returns a new form. An existing one is closed first, so at most one manage window
        /// refers to this static slot.
        /// </summary>
        public static frmSpeechManage GetInstance(ChatRoom chatRoom, ChatRoom parentChatRoom)
        {
            if (_instance == null)
            {
                _instance = new frmSpeechManage(chatRoom, parentChatRoom);
            }
            else
            {
                // Close comes before the new form is assigned. When Close disposes the old form,
                // its Disposed handler nulls _instance, and in the reverse order that would wipe
                // out the reference to the new form.
                _instance.Close();
                _instance = new frmSpeechManage(chatRoom, parentChatRoom);
            }
            return _instance;
        }

        /// <summary>
        /// The room whose members are listed and changed. _parentChatRoom supplies the
        /// parent-membership check and the parentGroupJid sent in every speech-permission request.
        /// </summary>
        private ChatRoom _chatRoom;
        private ChatRoom _parentChatRoom;
        private bool _isShowAcctNo;
        #endregion

        private frmSpeechManage(ChatRoom chatRoom, ChatRoom parentChatRoom)
        {
            // InitializeComponent must run first, because the handlers and GroupInIt below act on
            // the controls it creates.
            InitializeComponent();
            _chatRoom = chatRoom;
            _parentChatRoom = parentChatRoom;
            // The room name is put in front of the form's own caption. A null or empty name leaves
            // the caption unchanged.
            this.Text = (!string.IsNullOrEmpty(_chatRoom.Name) ? _chatRoom.Name : string.Empty) + this.Text;

            // The grid has no scroll bars of its own and sits inside an AutoScroll flow panel.
            // Scrolling moves the panel, and these two handlers repaint it while it moves.
            skinFlPnlQuery.MouseWheel += new MouseEventHandler(OnskinFlPnlQuery_MouseWeheel);
            skinFlPnlQuery.Scroll += new ScrollEventHandler(skinFlPnlQuery_Scroll);
            // Runs before Load, so the speech label is chosen from the HasSpeechAuth value the
            // occupant already carries, not yet from a fresh service query.
            GroupInIt();

            // These three subscriptions are removed one for one in FrmSpeechManage_Disposed, so
            // any subscription added here needs a matching removal there.
            _chatRoom.NewMembersAdded += new ChatRoom.NewMembersAddedHandler(_chatRoom_NewMembersAdded);
            _chatRoom.RevokeMembers += new ChatRoom.RevokeMembersHandler(_chatRoom_RevokeMembers);
            _chatRoom.OccupantStatusChanged += new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
            Disposed += new EventHandler(FrmSpeechManage_Disposed);
        }

        #region Event

        /// <summary>
        /// Needs a selected row, whose Tag is the GroupMemberInfo placed there by SerchGroupMember.
        /// Members of the parent room are turned away before the confirmation, and the worker
        /// receives the whole GroupMemberInfo because the request needs both Jid and Name.
        /// </summary>
        private void AuthrizedSpeak_Click(object sender, EventArgs e)
        {
            if (dgvGroupInfo.RowCount > 0)
            {
                if (dgvGroupInfo.SelectedRows.Count <= 0)
                {
                    return;
                }
                var user = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
                // Occupants is looked up by the member's Jid, so a member counts as a parent-room
                // member only if that exact Jid is a key in the parent room's occupants.
                if (_parentChatRoom.Occupants.Contains(user.Jid))
                {
                    MessageBoxEx.Show("选中成员为父群成员，父群成员始终拥有发言权限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBoxEx.Show("确定允许“" + user.Name + "”发言吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // The worker is created on the UI thread, so RunWorkerCompleted, which touches the
                // grid, runs back on the UI thread.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += AuthSpeechWorker_DoWork;
                worker.RunWorkerCompleted += AuthSpeechWorker_RunWorkerCompleted;
                worker.RunWorkerAsync(user);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It builds a form-encoded POST body and reports true only on a
        /// "success" result, leaving e.Result null if anything throws.
        /// </summary>
        private void AuthSpeechWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var user = (GroupMemberInfo)e.Argument;
                string configRest = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/{1}", configRest, "ifim/muc/groupRelation/authSpeech");

                var parentGroupJid = _parentChatRoom.ChatRoomJid.getBareJid();
                var parentGroupName = _parentChatRoom.Name;
                var childGroupJid = _chatRoom.ChatRoomJid.getBareJid();
                var childGroupName = _chatRoom.Name;
                // childMembers is a one-element JSON array built by hand, so the member's Jid and
                // Name are escaped before they go into it.
                var childMembers = "[{\"childMemberJid\":\"" + JSON.Escape(user.Jid) + "\",\"childMemberName\":\"" + JSON.Escape(user.Name) + "\"}]";
                // The operator is sent as a full Jid with this connection's resource, for example
                // "u@host/res".
                var operatorJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                var operatorName = IMPPManager.Instance.UserInfo.Name;
                // Room names and the JSON array are percent-encoded; a group named "A B" goes out
                // as "A%20B". A null name becomes an empty value.
                var param = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroupJid={2}&childGroupName={3}&childMembers={4}&operatorJid={5}&operatorName={6}",
                    parentGroupJid, Uri.EscapeDataString(parentGroupName ?? string.Empty), childGroupJid, Uri.EscapeDataString(childGroupName ?? string.Empty), Uri.EscapeDataString(childMembers), operatorJid, operatorName);

                HttpItem httpItem = ServiceManager.GetHttpItem(url, "POST", param);
                HttpHelper httpHelper = new HttpHelper();
                HttpResult httpResult = httpHelper.GetHtml(httpItem);
                dynamic dynamicParse = Json.DynamicParse(httpResult.Html);

                // A reply without a data object makes the dynamic member access throw. The catch
                // below then leaves e.Result null, which the completion handler reports as a
                // failure.
                if (dynamicParse != null && dynamicParse.data.result == "success")
                {
                    e.Result = true;
                    // Marks the first occupant with a matching Jid. The reload that follows
                    // completion queries the service again and overwrites every flag anyway.
                    foreach (Occupant item in _chatRoom.Occupants.Values)
                    {
                        if (item.Jid == user.Jid)
                        {
                            item.HasSpeechAuth = true;
                            break;
                        }
                    }
                }
                else
                {
                    Loger.Info("允许发言接口访问失败：" + httpResult.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("AuthSpeechWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// Any result other than a boxed true counts as failure, including the null left by an
        /// exception. Rows are cleared before reloading because SerchGroupMember only appends rows.
        /// </summary>
        private void AuthSpeechWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!(e.Result is bool && (bool)e.Result))
            {
                MessageBoxEx.Show("允许发言失败！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            dgvGroupInfo.Rows.Clear();
            SerchGroupMember(null, SerchGroupMemberCallBack);
        }

        /// <summary>
        /// Same checks as AuthrizedSpeak_Click. The worker gets only the Jid, because the revoke
        /// request does not send the member's name.
        /// </summary>
        private void CancelSpeak_Click(object sender, EventArgs e)
        {
            if (dgvGroupInfo.RowCount > 0)
            {
                if (dgvGroupInfo.SelectedRows.Count <= 0)
                {
                    return;
                }
                var user = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
                if (_parentChatRoom.Occupants.Contains(user.Jid))
                {
                    MessageBoxEx.Show("选中成员为父群成员，父群成员始终拥有发言权限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBoxEx.Show("确定取消“" + user.Name + "”发言吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += CancelSpeechWorker_DoWork;
                worker.RunWorkerCompleted += CancelSpeechWorker_RunWorkerCompleted;
                worker.RunWorkerAsync(user.Jid);
            }
        }

        /// <summary>
        /// Sends a revoke request for one member. childMemberJids carries a single Jid, and the
        /// acting user goes as childAdminJid with their connection resource.
        /// </summary>
        private void CancelSpeechWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string configRest = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/{1}", configRest, "ifim/muc/groupRelation/revokeSpeech");

                var parentGroupJid = _parentChatRoom.ChatRoomJid.getBareJid();
                var parentGroupName = _parentChatRoom.Name;
                var childGroupJid = _chatRoom.ChatRoomJid.getBareJid();
                var memberJid = (string)e.Argument;
                var adminJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                var adminName = IMPPManager.Instance.UserInfo.Name;
                var param = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroupJid={2}&childMemberJids={3}&childAdminJid={4}&childAdminName={5}",
                    parentGroupJid, Uri.EscapeDataString(parentGroupName ?? string.Empty), childGroupJid, memberJid, adminJid, adminName);

                HttpItem httpItem = ServiceManager.GetHttpItem(url, "POST", param);
                HttpHelper httpHelper = new HttpHelper();
                HttpResult httpResult = httpHelper.GetHtml(httpItem);
                dynamic dynamicParse = Json.DynamicParse(httpResult.Html);

                // Same success rule as the grant request. A match clears the local flag on the
                // first occupant with that Jid.
                if (dynamicParse != null && dynamicParse.data.result == "success")
                {
                    e.Result = true;
                    foreach (Occupant item in _chatRoom.Occupants.Values)
                    {
                        if (item.Jid == memberJid)
                        {
                            item.HasSpeechAuth = false;
                            break;
                        }
                    }
                }
                else
                {
                    Loger.Info("取消发言接口访问失败：" + httpResult.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("CancelSpeechWorker_DoWork", ex);
            }
        }

        private void CancelSpeechWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!(e.Result is bool && (bool)e.Result))
            {
                MessageBoxEx.Show("取消发言失败！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            dgvGroupInfo.Rows.Clear();
            SerchGroupMember(null, SerchGroupMemberCallBack);
        }

        /// <summary>
        /// Opens the contact picker, capped by the room's MemberLimit. The grid is not rebuilt
        /// here; the NewMembersAdded subscription rebuilds it when the room raises that event.
        /// </summary>
        private void AddMember_Click(object sender, EventArgs e)
        {
            FrmSelectContacts frmSelect = new FrmSelectContacts(_chatRoom.Extend.MemberLimit, true, true, true, false, null, _chatRoom, false, null, true, false, false, false, false, true, null);
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                List<UserInfo> selectUsers = frmSelect.SelectUserInfoList;
                GroupMemberManager.AddMemberMode(_chatRoom, selectUsers);
            }
        }

        private void RemoveMember_Click(object sender, EventArgs e)
        {
            RemoveGroupMember();
        }

        /// <summary>
        /// Toggles admin for the selected row. An admin is demoted to member after confirmation. A
        /// member must pass three checks before promotion. Rows with any other affiliation, such as
        /// the owner, change nothing but still trigger the reload.
        /// </summary>
        private void AdministratorSet_Click(object sender, EventArgs e)
        {
            if (dgvGroupInfo.RowCount > 0)
            {
                if (dgvGroupInfo.SelectedRows.Count <= 0)
                {
                    return;
                }
                var user = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
                if (user.Affiliation == "admin")
                {
                    if (MessageBoxEx.Show("确定要取消“" + user.Name + "”管理员权限吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                    SetOccupantAffiliation(user.Jid, "member");
                }
                else if (user.Affiliation == "member")
                {
                    // The member's profile must be found so that its company can be compared. A
                    // null lookup stops the promotion.
                    UserInfo userInfo = MemoryCacheHelper.GetUserInfo(user.Jid, true);
                    if (userInfo == null)
                    {
                        MessageBoxEx.Show("获取用户信息失败，无法设置为管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Only users whose CompanyID equals this client's Config.OrganizeID can become
                    // admins.
                    if (userInfo.CompanyID != Config.OrganizeID)
                    {
                        MessageBoxEx.Show("无法设置互联互通企业的用户为管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // GetAdmin counts "admin" rows currently in the grid. With 4 admins listed a
                    // fifth is allowed; with 5 the promotion is refused.
                    if (GetAdmin() >= 5)
                    {
                        MessageBoxEx.Show("设置失败，工作组管理员已达上限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (MessageBoxEx.Show("确定要设置“" + user.Name + "”为管理员吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                    SetOccupantAffiliation(user.Jid, "admin");
                }
                // The reload rebuilds the icons from the affiliation that SetOccupantAffiliation
                // has just copied into Occupants.
                dgvGroupInfo.Rows.Clear();
                SerchGroupMember(null, SerchGroupMemberCallBack);
            }
        }

        /// <summary>
        /// Hands ownership from the room's current owner to the selected member. Nothing happens if
        /// no occupant has the "owner" affiliation.
        /// </summary>
        private void TransferAuthority_Click(object sender, EventArgs e)
        {
            if (dgvGroupInfo.RowCount > 0)
            {
                if (dgvGroupInfo.SelectedRows.Count <= 0)
                {
                    return;
                }
                string ownerJid = string.Empty;
                // Takes the first occupant marked "owner" and keeps only the bare Jid (user@host,
                // no resource) to pass to the demotion call.
                foreach (Occupant item in _chatRoom.Occupants.Values)
                {
                    if (item.Affiliation == "owner")
                    {
                        ownerJid = new Jid(item.Jid).getBareJid();
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(ownerJid))
                {
                    var user = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
                    if (MessageBoxEx.Show("确定要移交所有者权限给“" + user.Name + "”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                    // The target's own work-group quota is checked after the confirmation. A
                    // failed or full check stops the transfer, and CheckGroupLimit has already
                    // shown a message.
                    if (!CheckGroupLimit(user.Jid))
                    {
                        return;
                    }
                    // The target is promoted before the old owner is demoted, so across these two
                    // calls the room always has an owner.
                    SetOccupantAffiliation(user.Jid, "owner");
                    SetOccupantAffiliation(ownerJid, "member");
                    dgvGroupInfo.Rows.Clear();
                    SerchGroupMember(null, SerchGroupMemberCallBack);
                    // Lays the bar out again for the current user, who is now a member according
                    // to the locally updated Occupants.
                    GroupInIt();
                }
            }
        }

        /// <summary>
        /// Delegates compare equal by target and method, so the new delegate instances remove the
        /// ones added in the constructor. Clearing _instance lets GetInstance start fresh.
        /// </summary>
        private void FrmSpeechManage_Disposed(object sender, EventArgs e)
        {
            _chatRoom.NewMembersAdded -= new ChatRoom.NewMembersAddedHandler(_chatRoom_NewMembersAdded);
            _chatRoom.RevokeMembers -= new ChatRoom.RevokeMembersHandler(_chatRoom_RevokeMembers);
            _chatRoom.OccupantStatusChanged -= new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
            _instance = null;
        }

        /// <summary>
        /// Rebuilds the grid only when the occupant is not already a row. A null occupant never
        /// matches, so it also causes a rebuild.
        /// </summary>
        private void _chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occupant)
        {
            //在群成员列表里查询有没有该成员
            bool isExist = false;
            foreach (DataGridViewRow row in dgvGroupInfo.Rows)
            {
                if (row.Tag != null && row.Tag is GroupMemberInfo)
                {
                    if (occupant != null && ((GroupMemberInfo)row.Tag).Jid == occupant.Jid)
                    {
                        isExist = true;
                    }
                }
            }

            //不存在则刷新列表
            if (!isExist)
            {
                List<Occupant> occupants = new List<Occupant>();
                occupants.Add(occupant);
                _chatRoom_NewMembersAdded(occupants);
            }
        }

        /// <summary>
        /// The list passed in is not read; the whole grid is rebuilt from the room.
        /// </summary>
        void _chatRoom_RevokeMembers(IList<Occupant> p_newMembers)
        {
            dgvGroupInfo.Rows.Clear();
            SerchGroupMember(null, SerchGroupMemberCallBack);
        }

        /// <summary>
        /// Same full rebuild as for revocations. It is also reached from
        /// _chatRoom_OccupantStatusChanged with a one-element list.
        /// </summary>
        void _chatRoom_NewMembersAdded(IList<Occupant> p_newMembers)
        {
            dgvGroupInfo.Rows.Clear();
            SerchGroupMember(null, SerchGroupMemberCallBack);
        }

        /// <summary>
        /// Redraws the flow panel while it scrolls, because the grid inside has no scroll bars of
        /// its own.
        /// </summary>
        private void skinFlPnlQuery_Scroll(object sender, ScrollEventArgs e)
        {
            skinFlPnlQuery.Invalidate();
        }

        private void OnskinFlPnlQuery_MouseWeheel(object sender, MouseEventArgs e)
        {
            skinFlPnlQuery.Invalidate();
        }

        /// <summary>
        /// Only left clicks re-lay the bar for the clicked row. Right clicks leave the layout as it
        /// was.
        /// </summary>
        private void dgvGroupInfo_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PitchOn();
            }
        }
        /// <summary>
        /// RowIndex &gt;= 0 ignores double-clicks on the header. The one-to-one chat opens for the
        /// Jid stored in the row's Tag.
        /// </summary>
        private void dgvGroupInfo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgvGroupInfo.RowCount > 0)
            {
                if (dgvGroupInfo.SelectedRows.Count <= 0)
                {
                    MessageBoxEx.Show("请选择一个联系人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var user = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
                var jid = Convert.ToString(dgvGroupInfo.SelectedRows[0].Cells[0].Value);

                var conn = IMPPManager.Instance.Connection;
                UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(conn, user.Jid), false);
            }
        }

        /// <summary>
        /// Arrow keys move the selection before KeyUp fires, so PitchOn reads the newly selected
        /// row.
        /// </summary>
        private void dgvGroupInfo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                PitchOn();
            }
        }

        /// <summary>
        /// Queues the list load on the UI thread, so it runs after the load handler returns and
        /// the grid is only touched from the UI thread. The callback marshals its work back to the
        /// UI through Invoke.
        /// </summary>
        private void frmSpeechManage_Load(object sender, EventArgs e)
        {
            BeginInvoke(new Action(() => SerchGroupMember(null, SerchGroupMemberCallBack)));
        }

        #endregion

        #region Method

        /// <summary>
        /// Lays out the bar from the current user's own affiliation and speech flag, and stores
        /// that affiliation in _nowAffiliation. As owner or admin, AddMember goes to 477 and the
        /// speech label to 477 - 80 = 397. A user whose Jid is not in Occupants gets a null
        /// affiliation, so none of the three branches runs.
        /// </summary>
        private void GroupInIt()
        {
            string aff = GetUserAffiliation(IMPPManager.Instance.UserInfo.Jid);
            _nowAffiliation = aff;

            // The user's own occupant is found by exact Jid. If it is missing, or it has no speech
            // flag, AuthrizedSpeak is chosen.
            Occupant occupant =
                _chatRoom.Occupants.Values.Cast<Occupant>().FirstOrDefault(p => p.Jid == IMPPManager.Instance.UserInfo.Jid);
            SkinLabel authCtrl = occupant != null && occupant.HasSpeechAuth ? CancelSpeak : AuthrizedSpeak;

            if (aff == "owner")
            {
                AddMember.Location = _ctrlStartPos;
                RemoveMember.Visible = false;
                AdministratorSet.Visible = false;
                TransferAuthority.Visible = false;
                authCtrl.Location = new Point(_ctrlStartPos.X - _ctrlOffsetX, _ctrlStartPos.Y);
            }
            if (aff == "admin")
            {
                AdministratorSet.Visible = false;
                TransferAuthority.Visible = false;
                AddMember.Location = _ctrlStartPos;
                authCtrl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                RemoveMember.Visible = false;
            }
            if (aff == "member")
            {
                AdministratorSet.Visible = false;
                TransferAuthority.Visible = false;
                AddMember.Visible = false;
                RemoveMember.Visible = false;
                AuthrizedSpeak.Visible = false;
                CancelSpeak.Visible = false;
            }
            // Runs last, so whatever visibility the branches set, only authCtrl stays visible, at
            // (460, 6).
            OnlyShowAuthCtrl(authCtrl);
        }

        /// <summary>
        /// Rebuilds the grid rows from the room and then calls sendMessage. The caller must clear
        /// the rows first, because this method only appends. Exceptions are logged and swallowed,
        /// which can leave a partly filled grid.
        /// </summary>
        private void SerchGroupMember(string key, Action sendMessage)
        {
            try
            {
                //先获取一次授权的发言人，然后设置每个occupant的HasAuthSpeech参数
                QueryHasSpeechAuthMembers();
                //列表样式设定
                this.dgvGroupInfo.Columns[0].Width = 33;
                // Column 2, which holds the account name, is hidden, and the widths of the visible
                // columns are reset on every rebuild.
                this.dgvGroupInfo.Columns[1].Width = 33;
                this.dgvGroupInfo.Columns[2].Visible = false;
                this.dgvGroupInfo.Columns[3].Width = 109;
                this.dgvGroupInfo.Columns[4].Width = 130;
                this.dgvGroupInfo.Columns[5].Width = 271;
                // A null result returns before the rows are built and before sendMessage, so the
                // bar keeps its previous layout.
                groupMemberInfo = GroupMemberManager.SearchMember(_chatRoom, key);
                if (groupMemberInfo == null)
                {
                    return;
                }
                // Each rebuild makes one copy of each icon, shared by every row that shows it.
                Image ownerImage = new Bitmap(ResManager<Image>.Resource("chatroom_member_owner"));
                Image adminImage = new Bitmap(ResManager<Image>.Resource("chatroom_member_admin"));
                Image memberImage = new Bitmap(ResManager<Image>.Resource("chatroom_member_member"));
                Image authImage = new Bitmap(ResManager<Image>.Resource("speech"));
                foreach (GroupMemberInfo item in groupMemberInfo)
                {
                    // Jids starting with "reserved_" (case-sensitive) are never added, so GetAdmin
                    // and the layout code never see them.
                    if (item.Jid.StartsWith("RESERVED".ToLower() + "_"))
                    {
                        continue;
                    }
                    // The row is added before the null test, so a null item clears the whole grid
                    // and stops the rebuild.
                    var rowidx = this.dgvGroupInfo.Rows.Add();
                    if (item != null)
                    {
                        if (item.Affiliation == "owner")
                        {
                            dgvGroupInfo.Rows[rowidx].Cells[0].Value = ownerImage;
                        }
                        else if (item.Affiliation == "admin")
                        {
                            dgvGroupInfo.Rows[rowidx].Cells[0].Value = adminImage;
                        }
                        else if (item.Affiliation == "member")
                        {
                            dgvGroupInfo.Rows[rowidx].Cells[0].Value = memberImage;
                        }
                        else
                        {
                            // Any affiliation other than owner or admin shows the member icon.
                            dgvGroupInfo.Rows[rowidx].Cells[0].Value = memberImage;
                        }

                        if (item.HasSpeechAuth)
                        {
                            dgvGroupInfo.Rows[rowidx].Cells[1].Value = authImage;
                        }
                        else
                        {
                            // Members without speech permission show the member icon in the speech
                            // column.
                            dgvGroupInfo.Rows[rowidx].Cells[1].Value = memberImage;
                        }

                        Jid jid = new Jid(item.Jid);
                        // The hidden column receives the local part of the Jid; "alice@host" gives
                        // "alice".
                        dgvGroupInfo.Rows[rowidx].Cells[2].Value = jid.Name;
                        dgvGroupInfo.Rows[rowidx].Cells[3].Value = item.Name;
                        dgvGroupInfo.Rows[rowidx].Cells[4].Value = item.Duties;
                        dgvGroupInfo.Rows[rowidx].Cells[5].Value = item.Department;
                        // Every click handler casts this Tag back to GroupMemberInfo.
                        dgvGroupInfo.Rows[rowidx].Tag = item;
                    }
                    else
                    {
                        dgvGroupInfo.Rows.Clear();
                        return;
                    }

                }

                if (dgvGroupInfo.Rows.Count == 0)
                {
                    // With no rows, the grid fills the panel height minus 2, keeping its white
                    // background.
                    this.dgvGroupInfo.Height = skinFlPnlQuery.Height - 2;
                    return;
                }
                // Height equals header plus rows: 5 rows give 31 + 5 × 30 = 181.
                int dgvGroupInfoHeight = dgvGroupInfo.ColumnHeadersHeight + dgvGroupInfo.Rows.Count * dgvGroupInfo.Rows[0].Height;
                if (dgvGroupInfo.Rows.Count <= 20)
                {
                    // Up to 20 rows, the panel scrolls back to the top and the grid takes its
                    // exact height, so it can also shrink.
                    skinFlPnlQuery.VerticalScroll.Value = 0;
                    this.dgvGroupInfo.Height = dgvGroupInfoHeight;
                }
                // Above 20 rows the grid only grows. At 25 rows the height is 31 + 750 = 781, and
                // the panel's AutoScroll takes over.
                if (dgvGroupInfoHeight > dgvGroupInfo.Height)
                {
                    this.dgvGroupInfo.Height = dgvGroupInfoHeight;
                }
                //发送消息
                sendMessage();
                // A call from a non-UI thread redraws through Invoke; on the UI thread the redraw
                // runs directly.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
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
            catch (NullReferenceException ex)
            {
                // NullReferenceException is logged on its own and anything else under the method
                // name. Both are swallowed.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error("SerchGroupMember", ex);
            }
        }

        /// <summary>
        /// Invoke runs the layout on the UI thread and blocks the caller until it finishes. The
        /// reference member is row 0 after a rebuild, not the current selection.
        /// </summary>
        private void SerchGroupMemberCallBack()
        {
            Invoke(new Action(() =>
            {
                if (dgvGroupInfo.Rows.Count == 0)
                {
                    return;
                }
                var memberInfo = (GroupMemberInfo)dgvGroupInfo.Rows[0].Tag;
                // The admin label reads "cancel admin" for an admin row and "set admin" for owner
                // and member rows.
                if (memberInfo.Affiliation == "owner")
                {
                    AdministratorSet.Text = "设为管理员";
                }
                if (memberInfo.Affiliation == "admin")
                {
                    AdministratorSet.Text = "取消管理员";
                }
                if (memberInfo.Affiliation == "member")
                {
                    AdministratorSet.Text = "设为管理员";
                }

                AuthrizedSpeak.Visible = CancelSpeak.Visible = false;
                // The speech label is cancel when the row's member may speak, otherwise allow.
                var speakSetControl = memberInfo.HasSpeechAuth ? CancelSpeak : AuthrizedSpeak;
                speakSetControl.Visible = true;
                //选中的成员是自己
                if (IMPPManager.Instance.UserInfo.Jid == memberInfo.Jid)
                {
                    if (memberInfo.Affiliation == "owner")
                    {
                        // Own owner row: AddMember goes to 477 and the speech label to 477 - 80 =
                        // 397.
                        AddMember.Location = _ctrlStartPos;
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);

                        RemoveMember.Visible = false;
                        AdministratorSet.Visible = false;
                        TransferAuthority.Visible = false;
                    }
                    if (memberInfo.Affiliation == "admin")
                    {
                        AddMember.Location = _ctrlStartPos;
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        RemoveMember.Visible = false;
                    }
                }
                //选中的成员不是自己
                else if (IMPPManager.Instance.UserInfo.Jid != memberInfo.Jid)
                {
                    // The current user's affiliation is read again from Occupants, so changes
                    // copied in by SetOccupantAffiliation take effect here.
                    string aff = GetUserAffiliation(IMPPManager.Instance.UserInfo.Jid);
                    if (aff == "admin")
                    {
                        AuthrizedSpeak.Visible = CancelSpeak.Visible = false;
                        speakSetControl.Visible = true;
                        if (memberInfo.Affiliation == "owner")
                        {
                            AddMember.Location = _ctrlStartPos;
                            speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            RemoveMember.Visible = false;
                        }
                        if (memberInfo.Affiliation == "member")
                        {
                            // Admin looking at a member: RemoveMember goes to 477, AddMember to
                            // 397 and the speech label to 317.
                            RemoveMember.Location = _ctrlStartPos;
                            AddMember.Location = new Point(RemoveMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            RemoveMember.Visible = true;
                        }
                    }
                    if (aff == "owner")
                    {
                        AuthrizedSpeak.Visible = CancelSpeak.Visible = false;
                        speakSetControl.Visible = true;
                        if (memberInfo.Affiliation == "admin")
                        {
                            TransferAuthority.Location = _transferAuthorityPos;
                            // Owner looking at an admin: TransferAuthority 442, AdministratorSet
                            // 442 - 80 - 10 = 352, RemoveMember 272, AddMember 192, speech label
                            // 112, the same positions the labels are created with.
                            AdministratorSet.Location = new Point(_transferAuthorityPos.X - _ctrlOffsetX - _setAdminOffsetX, _ctrlStartPos.Y);
                            RemoveMember.Location = new Point(AdministratorSet.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            AddMember.Location = new Point(RemoveMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            RemoveMember.Visible = true;
                            AdministratorSet.Visible = true;
                            TransferAuthority.Visible = true;
                        }
                        if (memberInfo.Affiliation == "member")
                        {
                            // Owner looking at a member: AdministratorSet 477 - 10 = 467,
                            // RemoveMember 387, AddMember 307, speech label 227.
                            AdministratorSet.Location = new Point(_ctrlStartPos.X - _setAdminOffsetX, _ctrlStartPos.Y);
                            RemoveMember.Location = new Point(AdministratorSet.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            AddMember.Location = new Point(RemoveMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                            RemoveMember.Visible = true;
                            AdministratorSet.Visible = true;
                            TransferAuthority.Visible = false;
                        }
                    }
                }

                // The labels hidden here keep the Location values computed above.
                OnlyShowAuthCtrl(speakSetControl);
            }));
        }

        /// <summary>
        /// Looks the occupant up by the exact key given. A missing occupant gives null, which
        /// matches none of the "owner", "admin" or "member" comparisons.
        /// </summary>
        private string GetUserAffiliation(string jid)
        {
            Occupant occupant = (Occupant)_chatRoom.Occupants[jid];
            if (occupant != null)
            {
                return occupant.Affiliation;
            }
            return null;
        }

        //删除群成员
        private void RemoveGroupMember()
        {
            // Removes the selected member after confirmation. The room and the audio/video room
            // are updated on the UI thread, and the service cleanup then runs on a worker.
            if (dgvGroupInfo.RowCount > 0)
            {
                if (dgvGroupInfo.SelectedRows.Count <= 0)
                {
                    return;
                }
                var user = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
                var drpMsg = MessageBoxEx.Show("确定要删除成员“" + user.Name + "”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (drpMsg != DialogResult.OK)
                {
                    return;
                }
                GroupMemberManager.RemoveMeber(_chatRoom, user.Jid);
                MultiplayerAVRoomUpdater.RemoveMemeber(_chatRoom.ChatRoomJid.getBareJid(), user.Jid);

                // No completion handler is attached: a failed cleanup is only logged, and the grid
                // is rebuilt when the room raises RevokeMembers.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += ExitWorker_DoWork;
                worker.RunWorkerAsync(user.Jid);
            }
        }

        /// <summary>
        /// Posts the group's bare Jid and the removed member to deleteLeftMemberAuth. Any failure
        /// or exception is only logged.
        /// </summary>
        private void ExitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string configRest = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/{1}", configRest, "ifim/muc/groupRelation/deleteLeftMemberAuth");

                var groupJid = _chatRoom.ChatRoomJid.getBareJid();

                var deleteMemberJid = (string)e.Argument;
                // memberJid is the removed member's Jid followed by "/" and this client's own
                // connection resource, such as "bob@host/res".
                var param = string.Format("groupJid={0}&memberJid={1}",
                    groupJid, deleteMemberJid + "/" + IMPPManager.Instance.Connection.Resource);

                HttpItem httpItem = ServiceManager.GetHttpItem(url, "POST", param);
                HttpHelper httpHelper = new HttpHelper();
                HttpResult httpResult = httpHelper.GetHtml(httpItem);
                dynamic dynamicParse = JSON.DynamicParse(httpResult.Html);

                // Unlike the speech requests, this test also accepts a missing data object, so the
                // failure branch logs it.
                if (!(dynamicParse != null && dynamicParse.data != null && dynamicParse.data.result == "success"))
                {
                    Loger.Info("删除成员所在父群授权接口访问失败：" + httpResult.Html);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("ExitWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// The local occupant is updated too, so GetUserAffiliation and GroupInIt see the new role
        /// before any reply from the server. A Jid missing from Occupants only gets the room call.
        /// </summary>
        private void SetOccupantAffiliation(string jid, string affiliation)
        {
            _chatRoom.SetOccupantAffiliation(jid, affiliation);
            Occupant occupant = (Occupant)_chatRoom.Occupants[jid];
            if (occupant != null)
            {
                occupant.Affiliation = affiliation;
            }
        }

        /// <summary>
        /// Counts rows whose Tag is an admin. Only rows in the grid count, so skipped "reserved_"
        /// members are excluded.
        /// </summary>
        private int GetAdmin()
        {
            int Num = 0;

            int Bigthan = dgvGroupInfo.RowCount;

            for (int i = 0; i < Bigthan; i++)
            {
                GroupMemberInfo memberInfo = (GroupMemberInfo)dgvGroupInfo.Rows[i].Tag;

                if (memberInfo.Affiliation == "admin")
                {
                    Num++;
                }
            }
            return Num;
        }

        /// <summary>
        /// Same layout rules as SerchGroupMemberCallBack, but for the selected row. It does nothing
        /// when no row is selected.
        /// </summary>
        private void PitchOn()
        {
            if (dgvGroupInfo.SelectedRows.Count <= 0)
            {
                return;
            }
            // The selected row's Tag drives the same role and speech choices that
            // SerchGroupMemberCallBack makes for row 0.
            var memberInfo = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
            if (memberInfo.Affiliation == "owner")
            {
                AdministratorSet.Text = "设为管理员";
            }
            if (memberInfo.Affiliation == "admin")
            {
                AdministratorSet.Text = "取消管理员";
            }
            if (memberInfo.Affiliation == "member")
            {
                AdministratorSet.Text = "设为管理员";
            }

            AuthrizedSpeak.Visible = CancelSpeak.Visible = false;
            // Both speech labels are hidden first, so later branches show only the chosen one.
            var speakSetControl = memberInfo.HasSpeechAuth ? CancelSpeak : AuthrizedSpeak;
            //选中的成员是自己
            if (IMPPManager.Instance.UserInfo.Jid == memberInfo.Jid)
            {
                if (memberInfo.Affiliation == "owner")
                {
                    AddMember.Location = _ctrlStartPos;
                    speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);

                    RemoveMember.Visible = false;
                    AdministratorSet.Visible = false;
                    TransferAuthority.Visible = false;
                    AuthrizedSpeak.Visible = CancelSpeak.Visible = false;
                    speakSetControl.Visible = true;
                }
                if (memberInfo.Affiliation == "admin")
                {
                    AddMember.Location = _ctrlStartPos;
                    speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                    speakSetControl.Visible = true;
                    RemoveMember.Visible = false;
                }
            }
            //选中的成员不是自己
            if (IMPPManager.Instance.UserInfo.Jid != memberInfo.Jid)
            {
                // The acting user's role decides which controls a non-self row gets. A null role,
                // when the user is not in Occupants, changes nothing here.
                string aff = GetUserAffiliation(IMPPManager.Instance.UserInfo.Jid);
                if (aff == "admin")
                {
                    if (memberInfo.Affiliation == "owner")
                    {
                        AddMember.Location = _ctrlStartPos;
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        speakSetControl.Visible = true;
                        RemoveMember.Visible = false;
                    }
                    if (memberInfo.Affiliation == "member")
                    {
                        RemoveMember.Location = _ctrlStartPos;
                        AddMember.Location = new Point(RemoveMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        speakSetControl.Visible = true;
                        RemoveMember.Visible = true;
                    }
                    if (memberInfo.Affiliation == "admin")
                    {
                        AddMember.Location = _ctrlStartPos;
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        speakSetControl.Visible = true;
                        RemoveMember.Visible = false;
                    }
                }
                if (aff == "owner")
                {
                    // The owner gets the remove, admin and transfer labels before the per-role
                    // positioning; a member row then hides transfer again.
                    RemoveMember.Visible = true;
                    AdministratorSet.Visible = true;
                    TransferAuthority.Visible = true;
                    AuthrizedSpeak.Visible = CancelSpeak.Visible = false;
                    speakSetControl.Visible = true;
                    if (memberInfo.Affiliation == "admin")
                    {
                        // Same admin-row positions as in SerchGroupMemberCallBack: 442, 352, 272,
                        // 192, 112.
                        TransferAuthority.Location = _transferAuthorityPos;
                        AdministratorSet.Location = new Point(_transferAuthorityPos.X - _ctrlOffsetX - _setAdminOffsetX, _ctrlStartPos.Y);
                        RemoveMember.Location = new Point(AdministratorSet.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        AddMember.Location = new Point(RemoveMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        TransferAuthority.Visible = true;
                    }
                    if (memberInfo.Affiliation == "member")
                    {
                        AdministratorSet.Location = new Point(_ctrlStartPos.X - _setAdminOffsetX, _ctrlStartPos.Y);
                        RemoveMember.Location = new Point(AdministratorSet.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        AddMember.Location = new Point(RemoveMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        speakSetControl.Location = new Point(AddMember.Location.X - _ctrlOffsetX, _ctrlStartPos.Y);
                        TransferAuthority.Visible = false;
                    }
                }
            }
            // Reached only when a row is selected. Only the speech label stays visible.
            OnlyShowAuthCtrl(speakSetControl);
            return;
        }

        /// <summary>
        /// Returns true unless the quota service reports a failed lookup or a reached limit, or
        /// throws. Each false case shows its own message.
        /// </summary>
        private bool CheckGroupLimit(string cn)
        {
            try
            {
                CheckLimit limit = new WorkGroupManageHttp().CheckOwnWorkGroupLimit(cn);

                if (limit == CheckLimit.状态获取失败)
                {
                    MessageBoxEx.Show("获取对方工作组上限失败，无法移交！", "提示");
                    return false;
                }
                if (limit == CheckLimit.已到上限)
                {
                    MessageBoxEx.Show("对方拥有的工作组已经到达上限，无法移交！", "提示");
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                MessageBoxEx.Show("获取对方工作组上限失败，无法移交！", "提示");
                return false;
            }
        }

        //通过查询父群的有发言权限的成员列表，给所有的成员的有无发言权限一个初始状态
        private void QueryHasSpeechAuthMembers()
        {
            // Makes a synchronous HTTP call on the calling thread, which is the UI thread when
            // called from Load or from a worker's completion.
            try
            {
                string configRest = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/{1}", configRest, "ifim/muc/groupRelation/queryGroupSpeechMembers");

                var groupJid = _parentChatRoom.ChatRoomJid.getBareJid();

                var param = string.Format("parentGroupJid={0}",
                    groupJid);

                HttpItem httpItem = ServiceManager.GetHttpItem(url, "POST", param);
                HttpHelper httpHelper = new HttpHelper();
                HttpResult httpResult = httpHelper.GetHtml(httpItem);
                dynamic dynamicParse = Json.DynamicParse(httpResult.Html);

                //先重置为无权发言
                foreach (Occupant item in _chatRoom.Occupants.Values)
                {
                    // Every flag is cleared before the reply is read. A failed or unparsable reply
                    // therefore leaves no one marked as able to speak, while an exception before
                    // this point keeps the old flags.
                    item.HasSpeechAuth = false;
                }
                
                if (dynamicParse != null && dynamicParse.data.result == "success")
                {
                    if (dynamicParse.data.authMemberJids != null)
                    {
                        // Each returned Jid is matched exactly against the occupants. Jids that
                        // are not in this room are ignored.
                        foreach (var jid in dynamicParse.data.authMemberJids)
                        {
                            var occupant = _chatRoom.Occupants.Values.Cast<Occupant>().FirstOrDefault(p => p.Jid == jid);
                            
                            if (occupant != null)
                            {
                                occupant.HasSpeechAuth = true;
                            }
                        }
                    }
                }
                else
                {
                    Loger.Info("查询有发言权限的成员列表接口访问失败：" + httpResult.Html);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("QueryHasSpeechAuthMembers", ex);
            }
        }
        
        /// <summary>
        /// Hides all six bar labels, then shows only the given one at the fixed point (460, 6),
        /// replacing any Location the caller had set for it.
        /// </summary>
        private void OnlyShowAuthCtrl(Control authCtrl)
        {
            AdministratorSet.Visible = false;
            TransferAuthority.Visible = false;
            AddMember.Visible = false;
            RemoveMember.Visible = false;
            AuthrizedSpeak.Visible = false;
            CancelSpeak.Visible = false;
            authCtrl.Location = new Point(460, 6);
            authCtrl.Visible = true;
        }


        #endregion

    }
}
