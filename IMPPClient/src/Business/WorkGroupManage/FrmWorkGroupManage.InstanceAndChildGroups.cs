/*
 * A management window for one chat room that the current user opens to view members, edit group
 * settings and manage child groups. The constructor shows or hides controls by the current user's
 * affiliation, then loads members and group info on separate threads and listens for room changes.
 * Tab switches and member-row selection then show, hide and reposition the action buttons from
 * that affiliation and the selected member's affiliation. Child groups are added or removed by
 * BackgroundWorker handlers that post form-encoded JSON to an HTTP endpoint and store a bool
 * result. The matching completed handlers read that result and warn the user on failure.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.CustomEffigy;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using com.vision.smack.muc;
using System.ComponentModel;
using System.Text;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Client.control;
using IMPP.Client.utils;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.RosterManager;

#endregion

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 多人聊天室管理窗口
    /// </summary>
    public partial class FrmWorkGroupManage : CCSkinMain
    {
        /// <summary>
        /// Keeps at most one window in _instance: the first call creates it, and each later call
        /// closes the existing window and builds a fresh one for the given room, even if it is the
        /// same room.
        /// </summary>
        public static FrmWorkGroupManage GetInstance(ChatRoom chatRoom)
        {
            if (_instance == null)
            {
                _instance = new FrmWorkGroupManage(chatRoom);
            }
            else
            {
                // The old window is closed before the reference is replaced, so the previous form
                // goes through its Close path.
                _instance.Close();
                _instance = new FrmWorkGroupManage(chatRoom);
            }

            return _instance;
        }

        MemberExpansionDTO MemberMessagePrompt = new MemberExpansionDTO();

        MemberExpansionVO[] _messageInfo = new MemberExpansionVO[4];

        /// <summary>
        /// Holds the current user's affiliation string ("owner", "admin" or "member"), set by
        /// GroupInIt and read when the tab changes; it stays empty until GroupInIt runs.
        /// </summary>
        string _nowAffiliation = string.Empty;

        public FrmWorkGroupManage(ChatRoom chatRoom)
        {
            this.InitializeComponent();

            CustomEffigyManager.CustomEffigyPublicChanged += CustomEffigyManager_CustomEffigyChanged;
            skinFlPnlQuery.MouseWheel += OnskinFlPnlQuery_MouseWeheel;
            _chatRoom = chatRoom;
            // _chatRoom is assigned just above because the steps that follow depend on it,
            // including GetGroupInfo, which is passed it directly.
            GroupInIt();//初始化窗体控件
            this.labMessage.Visible = false;
            this.btnSave.Enabled = false;
            GetGroupOwner();
            // Member search and group-info loading each run on their own thread, so the
            // constructor returns without waiting for them.
            new System.Threading.Thread(delegate () { SerchGroupMember(null, SerchGroupMemberCallBack); }).Start();
            new System.Threading.Thread(delegate () { GetGroupInfo(_chatRoom); }).Start();

            // Room events are wired after the initial loads start, so changes to members or
            // occupant status keep the window updated while it is open.
            this._chatRoom.NewMembersAdded += _chatRoom_NewMembersAdded;
            this._chatRoom.RevokeMembers += _chatRoom_RevokeMembers;
            this._chatRoom.OccupantStatusChanged += _chatRoom_OccupantStatusChanged;
            this.Disposed += this.FrmWorkGroupManage_Disposed;
            this.WorkGrouptabControl.SelectedIndexChanged += this.WorkGrouptabControl_SelectedIndexChanged;
        }

        private void WorkGrouptabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes are positions in the current TabPages collection, which GroupInIt shortens
            // for admins and members by removing tbp_AddIn. Indexes 0 and 1 show Save only to
            // owners and admins, index 2 always shows it, and any other index leaves its
            // visibility as it was.
            switch (WorkGrouptabControl.SelectedIndex)
            {
                case 0:
                    if (_nowAffiliation == "owner" || _nowAffiliation == "admin")
                    {
                        btnSave.Visible = true;
                    }
                    else
                    {
                        btnSave.Visible = false;
                    }
                    break;
                case 1:
                    if (_nowAffiliation == "owner" || _nowAffiliation == "admin")
                    {
                        btnSave.Visible = true;
                    }
                    else
                    {
                        btnSave.Visible = false;
                    }
                    break;
                case 2:
                    btnSave.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// 窗口控件初始化
        /// </summary>
        private void GroupInIt()
        {
            // The affiliation is looked up once by the current user's Jid and cached in
            // _nowAffiliation for the tab handler.
            string nowuserAuthority = this.GetUserAffiliation(IMPPManager.Instance.UserInfo.Jid);
            _nowAffiliation = nowuserAuthority;
            // Owners and admins start with RemoveMember, AdministratorSet and TransferAuthority
            // hidden; PitchOn shows them again once a manageable member row is selected.
            if (nowuserAuthority == "owner")
            {
                this.AddMember.Location = new System.Drawing.Point(427, 7);
                this.RemoveMember.Visible = false;
                this.AdministratorSet.Visible = false;
                this.TransferAuthority.Visible = false;
            }
            // Admins also lose the tbp_AddIn tab, and AddMember sits further right (460) than for
            // owners (427).
            if (nowuserAuthority == "admin")
            {
                this.AdministratorSet.Visible = false;
                this.TransferAuthority.Visible = false;
                this.AddMember.Location = new System.Drawing.Point(460, 7);
                this.RemoveMember.Visible = false;
                this.WorkGrouptabControl.TabPages.Remove(this.tbp_AddIn);
            }
            // Members get a read-only view: name and description are locked, the three join-policy
            // radio buttons are disabled and every member-management button is hidden. An
            // affiliation outside these three values leaves the designer layout unchanged.
            if (nowuserAuthority == "member")
            {
                this.btnSave.Visible = false;
                this.skinWtbGroupDescription.ReadOnly = true;
                this.skinWtbGroupName.ReadOnly = true;
                this.labCustomIcon.Visible = false;
                this.AdministratorSet.Visible = false;
                this.TransferAuthority.Visible = false;
                this.AddMember.Visible = false;
                this.RemoveMember.Visible = false;
                this.skinRbtAllowAll.Enabled = false;
                this.skinRbtConfirmation.Enabled = false;
                this.skinRbtNotAllow.Enabled = false;
                this.WorkGrouptabControl.TabPages.Remove(this.tbp_AddIn);
            }
        }

        #region 子群操作
        /// <summary>
        /// 增加子群
        /// </summary>
        private void AddChildrenGroupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // e.Argument must be a List<ChatRoom> of child rooms; any other type makes the
                // cast throw, which is caught and logged.
                List<ChatRoom> memberList = (List<ChatRoom>)e.Argument;
                string address = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/ifim/muc/groupRelation/addChildGroups", address);
                string parentGroupJid = _chatRoom.ChatRoomJid.getBareJid();
                string parentGroupName = _chatRoom.Name;
                StringBuilder stbChilds = new StringBuilder();
                // The child array is built by hand. With two children the text becomes
                // [{"childGroupJid": "...","childGroupName": "..."},{...}] once the trailing comma
                // is removed.
                stbChilds.Append("[");
                foreach (ChatRoom child in memberList)
                {
                    // The group JID and name are escaped as JSON string content. Each entry ends
                    // with a comma that the step after the loop strips.
                    string childInfo = "{\"childGroupJid\": \"" + JSON.Escape(child.ChatRoomJid.getBareJid()) + "\",\"childGroupName\": \"" + JSON.Escape(child.Name) + "\"},";
                    stbChilds.Append(childInfo);
                }
                stbChilds.Remove(stbChilds.Length - 1, 1);
                stbChilds.Append("]");
                string operatorJid = IMPPManager.Instance.UserInfo.Jid;
                string operateType = "addChild";
                // The values are URL-encoded, so an '&' or '=' in a group name or in the JSON
                // array stays inside its own form field.
                string paraString = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroups={2}&operatorJid={3}&operateType={4}",
                    FormEncode(parentGroupJid), FormEncode(parentGroupName), FormEncode(stbChilds.ToString()), FormEncode(operatorJid), FormEncode(operateType));
                var item = ServiceManager.GetHttpItem(url, "POST", paraString);
                var result = new HttpHelper().GetHtml(item);
                // A call counts as successful only when the body parses and its data.result equals
                // "success". Any other body is logged in full and reported as false.
                dynamic jsonObj = IMPP.Client.utils.JSON.DynamicParse(result.Html);
                if (jsonObj != null && jsonObj.data.result == "success")
                {
                    e.Result = true;
                }
                else
                {
                    Loger.Info("添加子群接口访问失败：" + result.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                // On an exception e.Result is never set, so the completed handler sees null and
                // treats the call as failed.
                Loger.Error("AddChildrenGroupWorker_DoWork", ex);
            }
        }

        private void AddChildrenGroupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Anything other than a boxed bool, such as the null left after a caught exception,
            // counts as failure. A successful call shows nothing.
            bool ret = e.Result is bool ? (bool)e.Result : false;
            if (!ret)
            {
                MessageBoxEx.Show("添加子群失败！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 移除子群
        /// </summary>
        private void RemoveChildGroupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string address = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/ifim/muc/groupRelation/deleteChildGroups", address);
                string parentGroupJid = _chatRoom.ChatRoomJid.getBareJid();
                string parentGroupName = _chatRoom.Name;
                // Here e.Argument is one GroupMemberInfo that stands for the child group, and only
                // its Jid and Name are sent.
                GroupMemberInfo childGroup = (GroupMemberInfo)e.Argument;
                // The array holds exactly one child, built from the selected row's Jid and Name
                // with the same JSON escaping used when adding.
                string childInfo = "[{\"childGroupJid\":\"" + JSON.Escape(childGroup.Jid) + "\",\"childGroupName\":\"" + JSON.Escape(childGroup.Name) + "\"}]";
                string operatorJid = IMPPManager.Instance.UserInfo.Jid;
                // The request takes the same fields as the add call, but operateType is the
                // literal "remove" written into the template, so it is not passed through
                // FormEncode.
                string paraString = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroups={2}&operatorJid={3}&operateType=remove",
                    FormEncode(parentGroupJid), FormEncode(parentGroupName), FormEncode(childInfo), FormEncode(operatorJid));
                var item = ServiceManager.GetHttpItem(url, "POST", paraString);
                var result = new HttpHelper().GetHtml(item);
                dynamic jsonObj = IMPP.Common.Json.Json.DynamicParse(result.Html);
                if (jsonObj != null && jsonObj.data.result == "success")
                {
                    e.Result = true;
                }
                else
                {
                    Loger.Info("移除子群接口访问失败：" + result.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("RemoveChildGroupWorker_DoWork", ex);
            }
        }

        private void RemoveChildGroupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool ret = e.Result is bool ? (bool)e.Result : false;
            if (!ret)
            {
                MessageBoxEx.Show("移除子群失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Null becomes an empty field. Other values are percent-encoded by Uri.EscapeDataString,
        /// so "a&amp;b c" becomes "a%26b%20c".
        /// </summary>
        private static string FormEncode(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }
        #endregion

        /// <summary>
        /// 选中以后的状态判断
        /// </summary>
        private void PitchOn()
        {
            // Does nothing when no row is selected. The row's Tag must be a GroupMemberInfo.
            if (dgvGroupInfo.SelectedRows.Count <= 0)
            {
                return;
            }
            GroupMemberInfo temp = (GroupMemberInfo)dgvGroupInfo.SelectedRows[0].Tag;
            // The button caption toggles: admins offer removal of the role, owners and members
            // offer granting it, and any other affiliation keeps the previous caption.
            if (temp.Affiliation == "owner")
            {
                this.AdministratorSet.Text = "设为管理员";
            }
            else if (temp.Affiliation == "admin")
            {
                this.AdministratorSet.Text = "取消管理员";
            }
            else if (temp.Affiliation == "member")
            {
                this.AdministratorSet.Text = "设为管理员";
            }

            // When the user selects their own row, owners hide every management button and admins
            // hide only RemoveMember. Control then reaches the check below, which is false for
            // this row.
            if (IMPPManager.Instance.UserInfo.Jid == temp.Jid)
            {
                if (temp.Affiliation == "owner")
                {
                    this.AddMember.Location = new System.Drawing.Point(460, 7);
                    this.RemoveMember.Visible = false;
                    this.AdministratorSet.Visible = false;
                    this.TransferAuthority.Visible = false;
                }
                else if (temp.Affiliation == "admin")
                {
                    this.AddMember.Location = new System.Drawing.Point(460, 7);
                    this.RemoveMember.Visible = false;
                }
            }

            if (IMPPManager.Instance.UserInfo.Jid != temp.Jid)
            {
                // The current user's affiliation is looked up again here rather than read from
                // _nowAffiliation. Members match neither branch below, so selecting another row
                // changes nothing for them.
                string nowUserAuthority = this.GetUserAffiliation(IMPPManager.Instance.UserInfo.Jid);

                if (nowUserAuthority == "admin")
                {
                    // An admin may remove only plain members. Owner and admin rows keep
                    // RemoveMember hidden, with AddMember alone at 460.
                    if (temp.Affiliation == "owner")
                    {
                        this.AddMember.Location = new System.Drawing.Point(460, 7);
                        this.RemoveMember.Visible = false;
                        return;
                    }
                    if (temp.Affiliation == "member")
                    {
                        this.AddMember.Location = new System.Drawing.Point(362, 7);
                        this.RemoveMember.Location = new System.Drawing.Point(460, 7);
                        this.RemoveMember.Visible = true;
                        return;
                    }
                    if (temp.Affiliation == "admin")
                    {
                        this.AddMember.Location = new System.Drawing.Point(460, 7);
                        this.RemoveMember.Visible = false;
                        return;
                    }
                }

                if (nowUserAuthority == "owner")
                {
                    // For an owner, all four buttons are shown first with a default layout. This
                    // layout stays in place when the selected member's affiliation matches none of
                    // the cases below.
                    this.AddMember.Location = new System.Drawing.Point(122, 7);
                    this.RemoveMember.Location = new System.Drawing.Point(220, 7);
                    this.RemoveMember.Visible = true;
                    this.AdministratorSet.Visible = true;
                    this.TransferAuthority.Visible = true;
                    if (temp.Affiliation == "admin")
                    {
                        // Selecting an admin keeps TransferAuthority visible and shifts the other
                        // three buttons to 135, 233 and 331.
                        this.AddMember.Location = new System.Drawing.Point(135, 7);
                        this.RemoveMember.Location = new System.Drawing.Point(233, 7);
                        this.AdministratorSet.Location = new System.Drawing.Point(331, 7);
                        this.TransferAuthority.Visible = true;
                        return;
                    }
                    if (temp.Affiliation == "member")
                    {
                        // Selecting a plain member hides TransferAuthority and packs the remaining
                        // three buttons to the right, at 268, 366 and 464.
                        this.AddMember.Location = new System.Drawing.Point(268, 7);
                        this.RemoveMember.Location = new System.Drawing.Point(366, 7);
                        this.AdministratorSet.Location = new System.Drawing.Point(464, 7);
                        this.TransferAuthority.Visible = false;
                        return;
                    }
                    if (temp.Affiliation == "")
                    {
                        // A row with an empty affiliation can only be added or removed, so
                        // AdministratorSet and TransferAuthority are hidden.
                        this.AddMember.Location = new System.Drawing.Point(362, 7);
                        this.RemoveMember.Location = new System.Drawing.Point(460, 7);
                        this.AdministratorSet.Visible = false;
                        this.TransferAuthority.Visible = false;
                        return;
                    }
                }
            }
        }
    }
}
