/*
 * A contact picker dialog: people, organization nodes (companies and departments) and work groups
 * are chosen in the embedded roster tree on the left and shown as removable cards in the scrolling
 * panelFlow on the right. Each pick arrives as an event from uc_RosterContacts. It passes a cap
 * check that compares _selectNum plus GetAddRosterNumber with _selectMaxNum, goes into
 * _selectRosterList or _selectedGroupList, and then refreshes the count label, the OK button and
 * the cards. Person cards are drawn in batches of _drawCount as the panel scrolls. A work-group
 * pick is first checked over HTTP on a BackgroundWorker. On OK, department entries are moved into
 * SelectDepartmentList and both lists are deduplicated into the public result lists.
 */
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.VirtualGroup;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Core;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.RosterContacts
{
    public partial class FrmSelectContacts : CCSkinMain
    {
        // 成员列表
        private UserInfo _myUserInfo;
        /// <summary>
        /// Users pre-selected by the caller. Their cards are drawn without a delete option and with
        /// CtrlType None, and "clear list" keeps their entries; when this is null, clearing removes
        /// everything.
        /// </summary>
        private List<UserInfo> _defaultSelectUserList;
        /// <summary>
        /// Filled only by SelectRosterFilter during btnOK_Click, so it stays empty until the user
        /// confirms.
        /// </summary>
        public List<UserInfo> SelectUserInfoList { get; private set; }
        /// <summary>
        /// Working list of selected people and organization nodes. An entry is identified by bare
        /// JID plus the same Tag object, so one person reached through two different Tags is stored
        /// twice until SelectRosterFilter merges them. List order is the order in which cards are
        /// drawn.
        /// </summary>
        private List<RosterContactsArgs> _selectRosterList;
        /// <summary>
        /// Set only when a room is passed with a non-zero cap. While set, its occupants are left
        /// out of counting and adding, and its JID is the parent in the work-group relation check.
        /// </summary>
        private ChatRoom _chatRoom;
        /// <summary>
        /// Number of occupants read at construction; it is subtracted from the cap.
        /// </summary>
        private int _chatRoomCurrentNum;
        /// <summary>
        /// Filled at OK time from _selectedGroupList by resolving each group JID to a ChatRoom.
        /// </summary>
        public List<ChatRoom> SelectedGroupList { get; private set; }

        // 是否使用复选框(如不使用只能单选)
        private bool _checkBoxes;
        // 选择人数
        private int _selectMaxNum = 10;
        /// <summary>
        /// Number of people selected so far, not number of entries. A department adds its
        /// countUser, a company adds its UserCount and a user adds 1. It is compared with
        /// _selectMaxNum before every addition.
        /// </summary>
        private int _selectNum;
        /// <summary>
        /// Filled by GetServerConfigInfo in the constructor and passed to every card.
        /// </summary>
        private bool _showAccNum;
        // 成员组织架构列表
        public List<Department> SelectDepartmentList { get; private set; }
        // 工作组列表
        private List<RosterContactsArgs> _selectedGroupList = new List<RosterContactsArgs>();

        /// <summary>
        /// Overwritten by the server config in the constructor before any card is drawn.
        /// </summary>
        private bool _showDepartment = true;
        /// <summary>
        /// Batch size: each call to AddPeronControls draws at most this many new person cards.
        /// </summary>
        private int _drawCount = 20;
        /// <summary>
        /// Pixels moved per mouse-wheel event, whatever the wheel delta.
        /// </summary>
        private int _scrollNum = 42;
        private Color _foreColorFalse = Color.Gray;
        private Color _foreColorTrue = Color.Black;
        /// <summary>
        /// When true, AddRosterListItems skips the occupant check and the worker skips the HTTP
        /// relation check.
        /// </summary>
        private bool _isGroupCard;
        private bool _isAddGroup;

        /// <summary>
        /// selectMaxNum defaults to 500. A negative cap turns off every limit check and makes the
        /// label show the count alone. When a room is passed with a non-zero cap, the room's
        /// current occupants are subtracted from it.
        /// </summary>
        public FrmSelectContacts(int selectMaxNum = 500, bool isRosterContacts = true, bool isOrganization = true, bool isShowGroup = false, bool isShowMyDevice = false, 
            List<UserInfo> defaultSelectUserList = null, ChatRoom chatRoom = null, bool isUseCheckBoxes = false, 
            ChatRoom workGroupChatRoom = null, bool isMultiOrganization = true, bool isShowGroupBtn = false, bool isGroupCard = false,
            bool isAddGroup = false, bool isInterconnect = false, bool isShowSearchCtrl = true, List<string> fileterJids = null)
        {
            InitializeComponent();

            // 复选框
            _checkBoxes = isUseCheckBoxes;
            // Checkbox mode also decides later whether tagged entries are treated as organization
            // nodes with a people count, or as single people.
            uc_RosterContacts.CheckBoxes = _checkBoxes;
            uc_RosterContacts.UpdateControlSetting(_checkBoxes);

            uc_RosterContacts.SetContactAddIco(isAddGroup);

            uc_RosterContacts.SetGroupBtnVisible(isShowGroupBtn, chatRoom);//添加按钮

            // The title changes only when the group button is shown and the dialog is not in
            // interconnect mode.
            if (isShowGroupBtn && !isInterconnect)
            {
                this.Text = "选择联系人或工作组";
            }

            _isGroupCard = isGroupCard;

            SelectedGroupList = new List<ChatRoom>();
            // SelectDepartmentList is created only in checkbox mode; btnOK_Click and
            // lbFreeContacts_Click touch it only under the same condition, so in single-select
            // mode it stays null.
            if (_checkBoxes)
            {
                SelectDepartmentList = new List<Department>();
            }
            // The wheel and scroll handlers load more person cards when the view nears the bottom.
            panelFlow.MouseWheel += new MouseEventHandler(panelFlow_MouseWheel);
            panelFlow.Scroll += new ScrollEventHandler(panelFlow_Scroll);

            // 最大可选人数
            if (chatRoom != null && selectMaxNum != 0)
            {
                // 固定群
                _chatRoom = chatRoom;

                // 固定群现有人数
                if (chatRoom.Type == "RESERVED")
                {
                    // Both branches compute remaining slots as cap minus current occupants, e.g. a
                    // cap of 500 with 30 occupants leaves 470 selectable.
                    _chatRoomCurrentNum = _chatRoom.Occupants.Count;
                    _selectMaxNum = selectMaxNum - _chatRoomCurrentNum;
                }
                else
                {
                    _chatRoomCurrentNum = _chatRoom.Occupants.Count;
                    _selectMaxNum = selectMaxNum - _chatRoomCurrentNum;
                }
            }
            else
            {
                // Without a room the cap is used as given. With 0, any pick that adds at least one
                // person fails, because 0 + n > 0.
                _selectMaxNum = selectMaxNum;
            }

            // 默认已选人员列表
            _defaultSelectUserList = defaultSelectUserList;
            // Widening panelFlow past panelBorder puts its right edge outside the visible area of
            // the parent panels.
            panelFlow.Width = panelBorder.Width + 5;
            // The current user is used to skip selecting oneself and to build contact args for
            // default users.
            _myUserInfo = IMPPManager.Instance.UserInfo;

            // 已选人员列表
            _selectRosterList = new List<RosterContactsArgs>();
            SelectUserInfoList = new List<UserInfo>();

            uc_RosterContacts.SelectedEvent += new UC_RosterContacts.SelectedHandler(uC_RosterContacts_SelectedEvent);
            uc_RosterContacts.SelectedAllEvent += new UC_RosterContacts.SelectedAllHandler(uC_RosterContacts_SelectedAllEvent);
            uc_RosterContacts.SelectedGroupEvent += new UC_RosterContacts.SelectedAllHandler(Uc_RosterContacts_SelectedGroupEvent);
            // Init receives all display options and the JIDs to filter. The three event handlers
            // attached above are detached again in FrmSelectContacts_FormClosing.
            uc_RosterContacts.Init(isRosterContacts, isOrganization, isShowGroup, isShowMyDevice, workGroupChatRoom, isMultiOrganization, isAddGroup, isInterconnect, _isGroupCard, isShowSearchCtrl, fileterJids);

            DisplayCountFormat();
            btnOK.Enabled = false;
            btnOK.ForeColor = _foreColorFalse;
            // Read before the default users are bound below, because drawing their cards uses
            // _showAccNum and _showDepartment.
            RosterContactsManager.GetServerConfigInfo(out _showAccNum, out _showDepartment);

            // 绑定已经选择的
            if (defaultSelectUserList != null)
            {
                // Each default user goes through the normal selection handler with ctrlType None,
                // so it counts toward _selectNum, is checked against the cap, and is skipped if it
                // is the current user or already in the room.
                foreach (UserInfo item in defaultSelectUserList)
                {
                    RosterContactsArgs roster = RosterContactsManager.GetContactsArgs(item, _myUserInfo, false, false);
                    uC_RosterContacts_SelectedEvent(roster, FileForwardingCtrlType.None );
                }
            }

            this.FormClosing += new FormClosingEventHandler(FrmSelectContacts_FormClosing);

            // Registers this dialog as the main window's current modal form;
            // FrmSelectContacts_FormClosing resets it to null.
            IMPPManager.Instance.frmMain.CurrentModalForm = this;
        }

        /// <summary>
        /// 窗体关闭时需要释放的资源
        /// </summary>
        private void FrmSelectContacts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleanup runs in this order: card handlers are detached and cards disposed while
            // panelFlow still exists, because PersonControlsDipose does nothing once panelFlow is
            // null.
            IMPPManager.Instance.frmMain.CurrentModalForm = null;

            panelFlow.MouseWheel -= new MouseEventHandler(panelFlow_MouseWheel);
            panelFlow.Scroll -= new ScrollEventHandler(panelFlow_Scroll);

            PersonControlsDipose();
            panelFlow = null;

            // uc_RosterContacts is null-checked so that a second close does not dispose it twice.
            if (uc_RosterContacts != null)
            {
                uc_RosterContacts.SelectedEvent -= new UC_RosterContacts.SelectedHandler(uC_RosterContacts_SelectedEvent);
                uc_RosterContacts.SelectedAllEvent -= new UC_RosterContacts.SelectedAllHandler(uC_RosterContacts_SelectedAllEvent);
                uc_RosterContacts.SelectedGroupEvent -= new UC_RosterContacts.SelectedAllHandler(Uc_RosterContacts_SelectedGroupEvent);

                uc_RosterContacts.Dispose();
                uc_RosterContacts = null;
            }
        }

        // 取消
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 删除已选择的成员
        /// </summary>
        private void fileRetran_FileRetransmssionDeleteEvent(UC_Person sender, RosterContactsArgs e)
        {
            // Raised by a person card's delete action. The entry is removed from _selectRosterList
            // first; if no entry matches, the card is left in place and the count is unchanged.
            if (sender == null)
            {
                return;
            }

            if (!DeleteRosterListItems(e))
            {
                return;
            }

            // In checkbox mode, a tagged entry subtracts its people count, e.g. a department with
            // countUser 8 takes 8 off _selectNum, and ModifyNodeState unchecks the matching node
            // in the tree. Without checkbox mode, or without a Tag, one person is subtracted.
            if (e.Tag != null && _checkBoxes)
            {
                // 组织架构需要同时取消左侧的选中状态
                if (e.Tag is ConfigRootModel)
                {
                    int personCount = GetConfigRoolModelPersonNum(e);
                    _selectNum -= personCount;
                    uc_RosterContacts.ModifyNodeState(e.Tag);
                }
                else if (e.Tag is DepartmentDTO)
                {
                    _selectNum -= Convert.ToInt32(((DepartmentDTO)e.Tag).countUser);
                    uc_RosterContacts.ModifyNodeState(e.Tag);
                }
                else if (e.Tag is UserInfo)
                {
                    _selectNum--;
                    uc_RosterContacts.ModifyNodeState(e.Tag);
                }
            }
            else
            {
                _selectNum--;
            }

            sender.FileRetransmssionDeleteEvent -= new UC_Person.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
            sender.SetFocusDelegateEvent -= new UC_Person.SetFocusDelegate(fileRetran_SetFocusDelegateEvent);
            panelFlow.Controls.Remove(sender);

            // Removing a card may leave room in the current batch, so up to _drawCount entries not
            // yet drawn are added.
            AddPeronControls(_drawCount);
            DisplayCountFormat();
            // OK is disabled only by the people list becoming empty; this handler does not look at
            // selected groups.
            if (_selectRosterList.Count == 0)
            {
                btnOK.Enabled = false;
                btnOK.ForeColor = _foreColorFalse;
            }
        }

        // 确定
        private void btnOK_Click(object sender, EventArgs e)
        {
            // In checkbox mode, company and department entries become Department records with id
            // and name and are taken out of _selectRosterList, so SelectUserInfoList ends up
            // holding people only.
            if (_checkBoxes)
            {
                // 把组织架构部门从已选成员中分离出来
                List<RosterContactsArgs> departmentRosters = new List<RosterContactsArgs>();
                foreach (RosterContactsArgs roster in _selectRosterList)
                {
                    Department department = new Department();
                    if (roster.Tag is ConfigRootModel)
                    {
                        department.ID = ((ConfigRootModel)roster.Tag).deptid;
                        department.Name = ((ConfigRootModel)roster.Tag).deptname;
                        SelectDepartmentList.Add(department);
                        departmentRosters.Add(roster);
                    }
                    else if (roster.Tag is DepartmentDTO)
                    {
                        department.ID = ((DepartmentDTO)roster.Tag).deptId;
                        department.Name = ((DepartmentDTO)roster.Tag).deptDisplay;
                        SelectDepartmentList.Add(department);
                        departmentRosters.Add(roster);
                    }
                }

                // Removal happens in a second loop because removing from _selectRosterList while
                // it is being enumerated would throw.
                foreach (RosterContactsArgs item in departmentRosters)
                {
                    _selectRosterList.RemoveAll(p => ReferenceEquals(p, item));
                }
            }

            // Deduplication must run before the cards are disposed and DialogResult is set,
            // because the caller reads the public lists once the dialog returns.
            SelectRosterFilter();
            PersonControlsDipose();
            // Setting DialogResult on a form shown with ShowDialog closes it, which also triggers
            // FrmSelectContacts_FormClosing.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 选择联系人或组织架构
        /// </summary>
        private void uC_RosterContacts_SelectedEvent(RosterContactsArgs e, FileForwardingCtrlType? ctrlType = null, bool isFilterCurChatMemb = true)
        {
            // Handles a single pick or un-pick from the tree, and is also used by the constructor
            // for default users.
            if (e == null)
            {
                return;
            }

            // GetAddRosterNumber returns how many people this entry would add. For example, with 5
            // selected and a cap of 15, a department of 12 gives 5 + 12 = 17 > 15 and is rejected.
            // An entry already in the list counts 0, so unchecking a node that is already selected
            // is never blocked.
            if (_selectMaxNum >= 0)
            {
                int addRosterCount = 0;
                List<RosterContactsArgs> existRoster = new List<RosterContactsArgs>();
                existRoster.Add(e);
                addRosterCount = GetAddRosterNumber(existRoster, isFilterCurChatMemb);

                #region 判断是否超出最大可选择数
                bool flag = _selectNum + addRosterCount > _selectMaxNum;
                if (flag && _selectMaxNum >= 0)
                {
                    MessageBoxEx.Show(this.Owner, "已达到最大人数，添加失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion
            }

            // 如果是组织架构
            if (e.Tag != null && _checkBoxes)
            {
                OrganizationProcess(e, ctrlType);
                return;
            }

            // The self filter applies only when ctrlType is null or None; other control types
            // reach AddRosterListItems even for the current user.
            if (ctrlType == null || ctrlType == FileForwardingCtrlType.None)
            {
                if (isFilterCurChatMemb && e.RosterJid.getBareJid() == _myUserInfo.Jid)
                {
                    return;
                }
            }

            // Duplicates (same bare JID and same Tag) and current room occupants are rejected
            // here; only occupants produce a message.
            if (!AddRosterListItems(e, isFilterCurChatMemb))
            {
                return;
            }

            // 如果已选中
            if (_selectRosterList.Count > 0 && !btnOK.Enabled)
            {
                btnOK.Enabled = true;
                btnOK.ForeColor = _foreColorTrue;
            }
            // A plain person always adds exactly one to the count.
            _selectNum++;
            DisplayCountFormat();
            IsDrawPersonControls();
        }

        #region 组织架构处理
        /// <summary>
        /// e.State true means the node was checked. The entry is added and the count grows by the
        /// node's people count: company UserCount, department countUser, or 1 for a user. When
        /// unchecked, the entry is removed and the same amount is subtracted.
        /// </summary>
        private void OrganizationProcess(RosterContactsArgs e, FileForwardingCtrlType? ctrlType = null)
        {
            if (e.State)
            {
                // 如果是选中
                if (!AddRosterListItems(e, true))
                {
                    return;
                }

                if (e.Tag is ConfigRootModel)
                {
                    int personCount = GetConfigRoolModelPersonNum(e);
                    _selectNum += personCount;
                }
                else if (e.Tag is DepartmentDTO)
                {
                    _selectNum += Convert.ToInt32(((DepartmentDTO)e.Tag).countUser);
                }
                else if (e.Tag is UserInfo)
                {
                    _selectNum++;
                }
            }
            else
            {
                // 如果是取消选择
                if (!DeleteRosterListItems(e))
                {
                    return;
                }

                if (e.Tag is ConfigRootModel)
                {
                    int personCount = GetConfigRoolModelPersonNum(e);
                    _selectNum -= personCount;
                }
                else if (e.Tag is DepartmentDTO)
                {
                    _selectNum -= Convert.ToInt32(((DepartmentDTO)e.Tag).countUser);
                }
                else if (e.Tag is UserInfo)
                {
                    _selectNum--;
                }

                // A copy of Controls is enumerated so matching controls can be removed in one
                // pass.
                foreach (Control ctrl in panelFlow.Controls.Cast<Control>().ToList())
                {
                    UC_Person item = ctrl as UC_Person;
                    if (item != null && e.Tag == item.Tag)
                    {
                        item.FileRetransmssionDeleteEvent -= new UC_Person.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
                        item.SetFocusDelegateEvent -= new UC_Person.SetFocusDelegate(fileRetran_SetFocusDelegateEvent);
                        panelFlow.Controls.Remove(item);
                        item.Dispose();
                    }
                }
            }

            DisplayCountFormat();
            // OK is enabled here when entries exist, but is not disabled when the last entry is
            // unchecked.
            if (_selectRosterList.Count > 0 && !btnOK.Enabled)
            {
                btnOK.Enabled = true;
                btnOK.ForeColor = _foreColorTrue;
            }
            IsDrawPersonControls();
        }
        #endregion
        /// <summary>
        /// 选择全部联系人或组织架构
        /// </summary>
        private void uC_RosterContacts_SelectedAllEvent(List<RosterContactsArgs> e, bool isFilterCurChatMemb = true)
        {
            // Handles a batch pick such as "select all". The cap check covers the whole batch at
            // once, so one entry over the limit rejects every entry in it.
            if (e == null)
            {
                return;
            }

            if (_selectMaxNum >= 0)
            {
                int addRosterCount = GetAddRosterNumber(e, isFilterCurChatMemb);

                bool flag = _selectNum + addRosterCount > _selectMaxNum;
                if (flag && _selectMaxNum >= 0)
                {
                    MessageBoxEx.Show(this.Owner, "将超出人数上限，添加失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // 如果是组织架构
            if (OrganizationBatchProc(e))
            {
                return;
            }

            foreach (RosterContactsArgs roster in e)
            {
                // Each plain person is checked for self and duplicates separately. Only successful
                // additions raise the count, so the total can be lower than the number of entries.
                if (!(isFilterCurChatMemb && roster.RosterJid.getBareJid() == _myUserInfo.Jid))
                {
                    if (AddRosterListItems(roster, isFilterCurChatMemb))
                    {
                        _selectNum++;
                    }
                }
            }

            DisplayCountFormat();
            if (_selectRosterList.Count > 0 && !btnOK.Enabled)
            {
                btnOK.Enabled = true;
                btnOK.ForeColor = _foreColorTrue;
            }
            IsDrawPersonControls();
        }

        #region 组织架构全选时批量处理
        /// <summary>
        /// Returns false as soon as any entry lacks a Tag, leaving the batch to the caller's person
        /// path. An empty list passes this test and returns true after only refreshing the display.
        /// </summary>
        private bool OrganizationBatchProc(List<RosterContactsArgs> e)
        {
            int deleteCount = 0;

            // 判断列表 里面两种情况 第一种是人员成员。另外一种是组织架构部门成员。
            // 只要有成员没有 Tag 就不是组织架构
            foreach (RosterContactsArgs target in e)
            {
                if (target.Tag == null)
                {
                    return false;
                }
            }

            foreach (RosterContactsArgs item in e)
            {
                // Unlike OrganizationProcess, this path runs whether or not checkbox mode is on,
                // and it applies the same per-type count changes.
                if (item.State)
                {
                    // 如果是选中
                    if (AddRosterListItems(item, true))
                    {
                        if (item.Tag is ConfigRootModel)
                        {
                            int personCount = GetConfigRoolModelPersonNum(item);
                            _selectNum += personCount;
                        }
                        else if (item.Tag is DepartmentDTO)
                        {
                            _selectNum += Convert.ToInt32(((DepartmentDTO)item.Tag).countUser);
                        }
                        else if (item.Tag is UserInfo)
                        {
                            _selectNum++;
                        }
                    }
                }
                else
                {
                    // 如果是取消选择
                    if (DeleteRosterListItems(item))
                    {
                        if (item.Tag is ConfigRootModel)
                        {
                            int personCount = GetConfigRoolModelPersonNum(item);
                            _selectNum -= personCount;
                        }
                        else if (item.Tag is DepartmentDTO)
                        {
                            _selectNum -= Convert.ToInt32(((DepartmentDTO)item.Tag).countUser);
                        }
                        else if (item.Tag is UserInfo)
                        {
                            _selectNum--;
                        }

                        deleteCount++;
                    }
                }
            }

            // After any removal, every card is disposed and the list is redrawn from its start
            // instead of removing single cards.
            if (deleteCount > 0)
            {
                PersonControlsDipose();
            }

            DisplayCountFormat();
            if (_selectRosterList.Count > 0 && !btnOK.Enabled)
            {
                btnOK.Enabled = true;
                btnOK.ForeColor = _foreColorTrue;
            }
            // Person cards are drawn first and group cards appended after them, because
            // PersonControlsDipose also removed the group cards.
            IsDrawPersonControls();
            AddGroupControls();
            return true;
        }
        #endregion

        // 清空列表
        private void lbFreeContacts_Click(object sender, EventArgs e)
        {
            // Without default users, all lists and the panel are cleared and the count goes back
            // to 0. The "recover!" string is passed to ModifyNodeState in place of a node object.
            if (_defaultSelectUserList == null)
            {
                _selectRosterList.Clear();
                _selectedGroupList.Clear();
                SelectUserInfoList.Clear();
                SelectedGroupList.Clear();
                panelFlow.Controls.Clear();

                // 清除所有选择器的选择状态
                if (_checkBoxes)
                {
                    SelectDepartmentList.Clear();
                    uc_RosterContacts.ModifyNodeState("recover!");
                }

                _selectNum = 0;
                DisplayCountFormat();
                if (_selectRosterList.Count == 0)
                {
                    btnOK.Enabled = false;
                    btnOK.ForeColor = _foreColorFalse;
                }
            }
            else
            {
                #region 删除除默认外的选择
                // With default users, only entries whose bare JID matches a default user stay.
                // Entries to drop are collected first so that _selectRosterList is not changed
                // while it is being enumerated.
                List<RosterContactsArgs> removeRoster = new List<RosterContactsArgs>();
                foreach (RosterContactsArgs x in _selectRosterList)
                {
                    if (!_defaultSelectUserList.Exists(p => p.Jid == x.RosterJid.getBareJid()))
                    {
                        removeRoster.Add(x);
                    }
                }
                if (removeRoster.Count > 0)
                {
                    foreach (RosterContactsArgs item in removeRoster)
                    {
                        _selectRosterList.Remove(item);
                    }
                }

                // Every group card is removed and disposed. Person cards are removed only when
                // CtrlType is not None; default cards were set to None in AddPeronControls, so
                // they remain.
                List<UC_Person> removeUC_Person = new List<UC_Person>();
                foreach (Control ctrl in panelFlow.Controls.Cast<Control>().ToList())
                {
                    if (ctrl is UC_Group)
                    {
                        UC_Group ucGroup = (UC_Group)ctrl;
                        ucGroup.GroupDeletedEvent -= new GroupDeletedHandler(ucGroup_GroupDeletedEvent);
                        ucGroup.SetFocusEvent -= new Action(ucGroup_SetFocusEvent);
                        panelFlow.Controls.Remove(ucGroup);
                        ucGroup.Dispose();
                        continue;
                    }
                    UC_Person uc_person = ctrl as UC_Person;
                    if (uc_person != null && uc_person.CtrlType != FileForwardingCtrlType.None)
                    {
                        removeUC_Person.Add(uc_person);
                    }
                }
                _selectedGroupList.Clear();
                SelectedGroupList.Clear();
                if (removeUC_Person.Count > 0)
                {
                    foreach (UC_Person rpUcp in removeUC_Person)
                    {
                        rpUcp.FileRetransmssionDeleteEvent -= new UC_Person.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
                        rpUcp.SetFocusDelegateEvent -= new UC_Person.SetFocusDelegate(fileRetran_SetFocusDelegateEvent);
                        rpUcp.Dispose();
                        panelFlow.Controls.Remove(rpUcp);
                    }
                }

                // 清除所有选择器的选择状态
                if (_checkBoxes)
                {
                    SelectDepartmentList.Clear();
                    uc_RosterContacts.ModifyNodeState("recover!");
                }

                // The count becomes the number of remaining cards, e.g. three default cards left
                // gives 3.
                _selectNum = panelFlow.Controls.Count;
                DisplayCountFormat();
                if (panelFlow.Controls.Count == 0)
                {
                    btnOK.Enabled = false;
                    btnOK.ForeColor = _foreColorFalse;
                }
                #endregion
            }
        }

        // 滚动条
        private void panelFlow_Scroll(object sender, ScrollEventArgs e)
        {
            // Focus goes back to the panel so later wheel events reach panelFlow_MouseWheel. A
            // batch loads once the bottom edge of the view reaches Maximum, e.g. NewValue 700 +
            // LargeChange 312 = 1012 ≥ 1000.
            panelFlow.Focus();
            if ((e.NewValue + panelFlow.VerticalScroll.LargeChange) >= panelFlow.VerticalScroll.Maximum)
            {
                AddPeronControls(_drawCount);
            }
        }

        // 鼠标滚轮
        private void panelFlow_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta scrolls down by _scrollNum. With Maximum 1000 and LargeChange 312,
            // moving from 684 to 726 gives 726 + 312 = 1038 ≥ 1000, which loads the next batch.
            // Moves are clamped to Maximum going down and to 0 going up.
            if (e.Delta < 0)
            {
                if (panelFlow.VerticalScroll.Maximum > (panelFlow.VerticalScroll.Value + _scrollNum))
                {
                    panelFlow.VerticalScroll.Value += _scrollNum;
                    if ((panelFlow.VerticalScroll.Value + panelFlow.VerticalScroll.LargeChange) >= panelFlow.VerticalScroll.Maximum)
                    {
                        AddPeronControls(_drawCount);
                    }
                }
                else
                {
                    panelFlow.VerticalScroll.Value = panelFlow.VerticalScroll.Maximum;
                }
            }
            else
            {
                if (panelFlow.VerticalScroll.Value > _scrollNum)
                {
                    panelFlow.VerticalScroll.Value -= _scrollNum;
                }
                else
                {
                    panelFlow.VerticalScroll.Value = 0;
                }
            }
        }

        // 要获取焦点
        void fileRetran_SetFocusDelegateEvent()
        {
            // Cards request focus for the panel so it keeps receiving mouse-wheel events.
            panelFlow.Focus();
        }

        /// <summary>
        /// 选择工作组
        /// </summary>
        private void Uc_RosterContacts_SelectedGroupEvent(List<RosterContactsArgs> e, bool isFilterCurChatMemb = true)
        {
            // Only the first entry of the list is used. It is packed with the filter flag as
            // [roster, flag] for the worker. Groups are not checked against the cap and do not
            // change _selectNum.
            try
            {
                if (e != null && e.Count > 0)
                {
                    List<object> objs = new List<object>() { e[0], isFilterCurChatMemb };

                    // RunWorkerCompleted is raised on the UI thread when the worker is started
                    // from it, so the completion handler may touch controls.
                    BackgroundWorker VerifyRelationWorker = new BackgroundWorker();
                    VerifyRelationWorker.DoWork += new DoWorkEventHandler(VerifyRelationWorker_DoWork);
                    VerifyRelationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(VerifyRelationWorker_RunWorkerCompleted);
                    VerifyRelationWorker.RunWorkerAsync(objs);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("Uc_RosterContacts_SelectedGroupEvent:", ex);
            }
        }

        private void VerifyRelationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker appends a third element: true means the group must not be added.
                List<object> objs = new List<object>();
                foreach (object obj in (List<object>)e.Argument)
                {
                    objs.Add(obj);
                }

                // The server is asked whether the picked group may become a child of _chatRoom.
                // Only a response whose data.result is "success" appends false; any other reply
                // appends true. If _chatRoom is null, the exception is logged and e.Result stays
                // unset.
                if (!_isGroupCard)
                {
                    RosterContactsArgs groupRoster = (RosterContactsArgs)objs[0];

                    string address = WorkGroupManageHttp.Address;
                    string url = string.Format("{0}/ifim/muc/groupRelation/checkGroupRelaiton", address);  // url
                    string ps = string.Format("parentGroupJid={0}&childGroupJids={1}", _chatRoom.ChatRoomJid.getBareJid(), groupRoster.RosterJid.getBareJid());
                    HttpItem item2 = ServiceManager.GetHttpItem(url, "POST", ps);
                    HttpResult html2 = new HttpHelper().GetHtml(item2);

                    dynamic dyResult = Json.DynamicParse(html2.Html);
                    if ((dyResult != null) && (dyResult.data != null) && dyResult.data.result == "success")
                    {
                        objs.Add(false);
                    }
                    else
                    {
                        Utilities.Lib.Base.NLog.Loger.Info("校验父子关系接口访问失败：" + html2.Html);
                        objs.Add(true);
                    }
                }
                else
                {
                    objs.Add(false);
                }

                e.Result = objs;
            }
            catch (Exception ex)
            {
                Loger.Error("VerifyRelationWorker_DoWork", ex);
            }
        }

        private void VerifyRelationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A missing result (an exception in DoWork) shows the error message. A true flag
                // names the group and stops; otherwise the group is added and its card drawn.
                if (e.Result != null && e.Result is List<object>)
                {
                    List<object> objs = (List<object>)e.Result;

                    RosterContactsArgs groupRoster = (RosterContactsArgs)objs[0];

                    bool isFilterCurChatMemb = (bool)objs[1];

                    if ((bool)objs[2])
                    {
                        string msg = string.Format("群组 “{0}” 与当前群组存在父子群关系，不可添加为子群！", groupRoster.DisplayName);
                        MessageBoxEx.Show(this.Owner, msg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // A group already in the list with the same bare JID and Tag is skipped
                    // without a message.
                    AddGroupListItems(groupRoster, isFilterCurChatMemb);

                    // 如果已选中
                    if (_selectedGroupList.Count > 0 && !btnOK.Enabled)
                    {
                        btnOK.Enabled = true;
                        btnOK.ForeColor = _foreColorTrue;
                    }
                    AddGroupControls();
                }
                else
                {
                    MessageBoxEx.Show(this.Owner, "校验父子关系接口访问异常", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("VerifyRelationWorker_RunWorkerCompleted", ex);
            }
        }

        void ucGroup_SetFocusEvent()
        {
            panelFlow.Focus();
        }

        /// <summary>
        /// Raised by a group card's delete action. The group is removed by bare JID, the card's
        /// handlers are detached, and the card is taken out of the panel.
        /// </summary>
        void ucGroup_GroupDeletedEvent(UC_Group sender, RosterContactsArgs rosterArgs)
        {
            try
            {
                if (sender != null)
                {
                    if (!DeleteGroupListItems(rosterArgs))
                    {
                        return;
                    }

                    sender.GroupDeletedEvent -= new GroupDeletedHandler(ucGroup_GroupDeletedEvent);
                    sender.SetFocusEvent -= new Action(ucGroup_SetFocusEvent);

                    panelFlow.Controls.Remove(sender);
                    AddGroupControls();

                    // The OK state here depends only on _selectedGroupList; selected people are
                    // not consulted.
                    if (_selectedGroupList.Count == 0)
                    {
                        btnOK.Enabled = false;
                        btnOK.ForeColor = _foreColorFalse;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("ucGroup_GroupDeletedEvent:", ex);
            }
        }

        /// <summary>
        /// 计算本次将新增的成员数(不含当前群成员和已选成员)
        /// </summary>
        private int GetAddRosterNumber(List<RosterContactsArgs> rosterList, bool isFilterCurChatMemb = true)
        {
            // 当前群成员
            List<string> occupantJids = null;
            // Occupant keys of the room are collected as strings and compared with each roster's
            // user JID.
            if (_chatRoom != null)
            {
                occupantJids = new List<string>();
                foreach (DictionaryEntry entry in _chatRoom.Occupants)
                {
                    occupantJids.Add(entry.Key.ToString());
                }
            }

            int addCount = 0;
            foreach (RosterContactsArgs roster in rosterList)
            {
                if (isFilterCurChatMemb && _chatRoom != null)
                {
                    UserInfo userInfo = roster.RosterUserInfo;
                    if (occupantJids.Exists(p => p == userInfo.Jid))
                    {
                        continue;
                    }
                }

                // Entries already selected count 0. In checkbox mode companies and departments
                // count their people; everything else counts 1. For example, a new user, a
                // department with countUser "8" and an already selected user give 1 + 8 + 0 = 9.
                // Convert.ToInt32 turns a null countUser into 0.
                if (!_selectRosterList.Exists(p => p.RosterJid.getBareJid() == roster.RosterJid.getBareJid() && p.Tag == roster.Tag))
                {
                    if (_checkBoxes && roster.Tag is ConfigRootModel)
                    {
                        addCount += GetConfigRoolModelPersonNum(roster);
                    }
                    else if (_checkBoxes && roster.Tag is DepartmentDTO)
                    {
                        addCount += Convert.ToInt32(((DepartmentDTO)roster.Tag).countUser);
                    }
                    else
                    {
                        addCount++;
                    }
                }
            }
            return addCount;
        }

        /// <summary>
        /// 添加到已选成员列表
        /// </summary>
        private bool AddRosterListItems(RosterContactsArgs roster, bool isFilterCurChatMemb = true)
        {
            // In group-card mode the occupant check is skipped. Otherwise an occupant is refused
            // with a message naming the member, unless filtering is switched off.
            if (_chatRoom != null && !_isGroupCard)
            {
                List<string> occupantJids = new List<string>();
                foreach (DictionaryEntry entry in _chatRoom.Occupants)
                {
                    occupantJids.Add(entry.Key.ToString());
                }

                UserInfo userInfo = roster.RosterUserInfo;
                if (isFilterCurChatMemb && occupantJids.Exists(p => p == userInfo.Jid))
                {
                    MessageBoxEx.Show(string.Format("成员 “{0}” 已经存在！", userInfo.Name), "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // The duplicate test needs both the same bare JID and the same Tag reference, so
            // returning false here means "already present", not failure.
            if (_selectRosterList.Exists(p => p.RosterJid.getBareJid() == roster.RosterJid.getBareJid() && p.Tag == roster.Tag))
            {
                return false;
            }

            _selectRosterList.Add(roster);
            return true;
        }

        /// <summary>
        /// 从已选成员列表删除
        /// </summary>
        private bool DeleteRosterListItems(RosterContactsArgs roster)
        {
            // Finds the first entry matching by bare JID and Tag, then removes every reference to
            // that exact object.
            RosterContactsArgs args = _selectRosterList.Find(p => p.RosterJid.getBareJid() == roster.RosterJid.getBareJid() && p.Tag == roster.Tag);
            if (args == null)
            {
                return false;
            }

            _selectRosterList.RemoveAll(p => ReferenceEquals(p, args));
            return true;
        }

        /// <summary>
        /// 获取公司的人数
        /// </summary>
        private int GetConfigRoolModelPersonNum(RosterContactsArgs rosterContactsArgs)
        {
            // The Tag is matched by reference against Config.Companys; a company not found there
            // counts 0 people.
            foreach (Company company in Config.Companys)
            {
                if (ReferenceEquals(company, rosterContactsArgs.Tag))
                {
                    return Convert.ToInt32(company.UserCount);
                }
            }
            return 0;
        }

        // 显示已选择数
        private void DisplayCountFormat()
        {
            // A negative cap shows only the count; otherwise the label shows count over cap, e.g.
            // 3 of 10.
            if (_selectMaxNum < 0)
            {
                lblUserCount.Text = "已选择数(" + _selectNum + ")";
            }
            else
            {
                lblUserCount.Text = "已选择数(" + _selectNum + "/" + _selectMaxNum + ")";
            }
        }

        private void IsDrawPersonControls()
        {
            AddPeronControls(_drawCount);
        }

        /// <summary>
        /// 分批绘制已选成员
        /// </summary>
        private void AddPeronControls(int count)
        {
            // drawNum is the smaller of the list size and count. On an empty panel the first
            // drawNum entries are drawn in list order. Otherwise up to drawNum entries whose
            // object is not yet on a card are appended; e.g. with 45 selected and 20 drawn, the
            // next call draws entries 21–40 and the one after draws 41–45.
            int drawNum = _selectRosterList.Count < count ? _selectRosterList.Count : count;

            if (panelFlow.Controls.Count == 0)
            {
                for (int i = 0; i < drawNum; i++)
                {
                    RosterContactsArgs roster = _selectRosterList[i];
                    // A default user is recognised by JID. Its card is built with the last
                    // argument false and marked CtrlType None, which lbFreeContacts_Click relies
                    // on to keep it.
                    bool isDefault = _defaultSelectUserList != null && _defaultSelectUserList.Exists(p => p.Jid == roster.RosterUserInfo.Jid);

                    UC_Person person = new UC_Person(panelFlow.Width, panelFlow.Height, roster, _showAccNum, _showDepartment, !isDefault);
                    if (isDefault)
                    {
                        person.CtrlType = FileForwardingCtrlType.None;
                    }
                    if (roster.Tag != null)
                    {
                        // The Tag is copied so OrganizationProcess can find this card when the
                        // node is unchecked.
                        person.Tag = roster.Tag;
                    }
                    // The Roster reference is what later calls compare to tell which entries
                    // already have a card.
                    person.Roster = roster;
                    person.FileRetransmssionDeleteEvent += new UC_Person.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
                    person.SetFocusDelegateEvent += new UC_Person.SetFocusDelegate(fileRetran_SetFocusDelegateEvent);
                    panelFlow.Controls.Add(person);
                }
                return;
            }

            // 已绘制的成员
            List<RosterContactsArgs> drawnRosters = new List<RosterContactsArgs>();
            foreach (Control ctrl in panelFlow.Controls)
            {
                if (ctrl is UC_Person)
                {
                    // Only person cards are collected here; group cards are ignored.
                    drawnRosters.Add(((UC_Person)ctrl).Roster);
                }
            }

            int addedNum = 0;
            foreach (RosterContactsArgs item in _selectRosterList)
            {
                if (addedNum == drawNum)
                {
                    return;
                }

                if (drawnRosters.Exists(p => ReferenceEquals(p, item)))
                {
                    continue;
                }

                bool isDefault = _defaultSelectUserList != null && _defaultSelectUserList.Exists(p => p.Jid == item.RosterUserInfo.Jid);

                UC_Person person = new UC_Person(panelFlow.Width, panelFlow.Height, item, _showAccNum, _showDepartment, !isDefault);
                if (isDefault)
                {
                    person.CtrlType = FileForwardingCtrlType.None;
                }
                if (item.Tag != null)
                {
                    person.Tag = item.Tag;
                }
                person.Roster = item;
                person.FileRetransmssionDeleteEvent += new UC_Person.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
                person.SetFocusDelegateEvent += new UC_Person.SetFocusDelegate(fileRetran_SetFocusDelegateEvent);
                panelFlow.Controls.Add(person);
                addedNum++;
            }
        }

        /// <summary>
        /// 释放已选成员和工作组控件
        /// </summary>
        private void PersonControlsDipose()
        {
            // The null check covers calls after FrmSelectContacts_FormClosing has cleared
            // panelFlow. The count check makes the second call from closing after btnOK_Click do
            // nothing.
            if (panelFlow != null && panelFlow.Controls.Count > 0)
            {
                // 释放控件会把它从容器中移除，因此先复制一份
                foreach (Control ctrl in panelFlow.Controls.Cast<Control>().ToList())
                {
                    if (ctrl is UC_Person)
                    {
                        UC_Person person = (UC_Person)ctrl;
                        person.FileRetransmssionDeleteEvent -= new UC_Person.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
                        person.SetFocusDelegateEvent -= new UC_Person.SetFocusDelegate(fileRetran_SetFocusDelegateEvent);
                        person.Dispose();
                    }
                    else if (ctrl is UC_Group)
                    {
                        UC_Group ucGroup = (UC_Group)ctrl;
                        ucGroup.GroupDeletedEvent -= new GroupDeletedHandler(ucGroup_GroupDeletedEvent);
                        ucGroup.SetFocusEvent -= new Action(ucGroup_SetFocusEvent);
                        ucGroup.Dispose();
                    }
                }
                // Clear removes whatever is still in the panel after the copied list has been
                // processed.
                panelFlow.Controls.Clear();
            }
        }

        /// <summary>
        /// 去重后生成选择结果
        /// </summary>
        private void SelectRosterFilter()
        {
            // 成员去重
            List<RosterContactsArgs> rosterList = new List<RosterContactsArgs>();
            // Entries are merged by bare JID alone, keeping the first occurrence, so a person
            // picked both directly and under a node appears once.
            foreach (RosterContactsArgs item in _selectRosterList)
            {
                if (!rosterList.Exists(p => p.RosterJid.getBareJid() == item.RosterJid.getBareJid()))
                {
                    rosterList.Add(item);
                }
            }
            _selectRosterList.Clear();
            _selectRosterList = rosterList;

            foreach (RosterContactsArgs item in _selectRosterList)
            {
                // A user is added to SelectUserInfoList only if that exact UserInfo object is not
                // already there.
                if (!SelectUserInfoList.Exists(p => ReferenceEquals(p, item.RosterUserInfo)))
                {
                    SelectUserInfoList.Add(item.RosterUserInfo);
                }
            }

            // 工作组去重
            List<RosterContactsArgs> groupList = new List<RosterContactsArgs>();
            foreach (RosterContactsArgs group in _selectedGroupList)
            {
                if (!groupList.Exists(p => p.RosterJid.getBareJid() == group.RosterJid.getBareJid()))
                {
                    groupList.Add(group);
                }
            }
            _selectedGroupList.Clear();
            _selectedGroupList = groupList;

            foreach (RosterContactsArgs group in _selectedGroupList)
            {
                // Each group JID is resolved through MucManager.GetGroup; groups it returns null
                // for are left out of SelectedGroupList.
                ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, group.RosterJid.getBareJid(), null, "RESERVED");
                if (chatRoom != null && !SelectedGroupList.Exists(p => ReferenceEquals(p.ChatRoomJid, chatRoom.ChatRoomJid)))
                {
                    SelectedGroupList.Add(chatRoom);
                }
            }
        }

        /// <summary>
        /// 添加到已选工作组列表
        /// </summary>
        private void AddGroupListItems(RosterContactsArgs roster, bool isFilterCurChatMemb = true)
        {
            // Matching uses bare JID and Tag, while DeleteGroupListItems matches by bare JID only.
            if (_selectedGroupList.Exists(p => p.RosterJid.getBareJid() == roster.RosterJid.getBareJid() && p.Tag == roster.Tag))
            {
                return;
            }

            _selectedGroupList.Add(roster);
        }

        /// <summary>
        /// 从已选工作组列表删除
        /// </summary>
        private bool DeleteGroupListItems(RosterContactsArgs roster)
        {
            RosterContactsArgs args = _selectedGroupList.Find(p => p.RosterJid.getBareJid() == roster.RosterJid.getBareJid());
            if (args == null)
            {
                return false;
            }

            _selectedGroupList.RemoveAll(p => ReferenceEquals(p, args));
            return true;
        }

        /// <summary>
        /// 绘制已选工作组
        /// </summary>
        private void AddGroupControls()
        {
            // Every group not yet on a card is drawn at once, without the batching used for person
            // cards, and the new cards are appended after any existing ones.
            List<RosterContactsArgs> drawnGroups = new List<RosterContactsArgs>();
            foreach (Control ctrl in panelFlow.Controls)
            {
                if (ctrl is UC_Group)
                {
                    drawnGroups.Add(((UC_Group)ctrl).Roster);
                }
            }

            foreach (RosterContactsArgs item in _selectedGroupList)
            {
                if (drawnGroups.Exists(p => ReferenceEquals(p, item)))
                {
                    continue;
                }

                UC_Group ucGroup = new UC_Group(panelFlow.Width, panelFlow.Height, item, _showAccNum, _showDepartment, true);
                if (item.Tag != null)
                {
                    ucGroup.Tag = item.Tag;
                }
                ucGroup.Roster = item;
                ucGroup.GroupDeletedEvent += new GroupDeletedHandler(ucGroup_GroupDeletedEvent);
                ucGroup.SetFocusEvent += new Action(ucGroup_SetFocusEvent);
                panelFlow.Controls.Add(ucGroup);
            }
        }
    }
}
