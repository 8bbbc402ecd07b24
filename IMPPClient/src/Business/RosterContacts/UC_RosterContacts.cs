/*
 * Lets the user pick people or groups from a contact-list tab, an organisation-tree tab and a
 * paged people search, and reports each pick through SelectedEvent, SelectedAllEvent or
 * SelectedGroupEvent. Callers set options such as SetContactAddIco before Init, because Init reads
 * _oldRosterTransfor to choose which search-result control it creates, and the later loading
 * branches read it too. Init starts two background workers that marshal their loading back to the
 * UI thread. It also wires the search box, whose execute, scroll-to-bottom and close events drive
 * backSearchData through the shared fields _searchContent, _deptid, searchPage and
 * _searchFinished. Hovering list rows arms a 150 ms timer that opens a tip window.
 */
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.ServiceBase;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using SELTEVIK.IMPP.DAL;
using IMPP.Model.ChatRecord;
using Utilities.Lib.Base.NLog;
using com.vision.smack.status;

namespace IMPP.Client.Business.RosterContacts
{
    public partial class UC_RosterContacts : UserControl
    {
        /// <summary>
        /// Company ID the search runs in. Init sets it to Config.OrganizeID and a drop-down pick
        /// replaces it. backSearchData starts nothing while it is blank.
        /// </summary>
        private string _deptid = string.Empty;
        /// <summary>
        /// 最后搜索过滤条件
        /// </summary>
        private string _searchContent = string.Empty;
        /// <summary>
        /// Set by Init. When it is false the search drop-down is hidden, but its events are still
        /// wired.
        /// </summary>
        private bool _isShowSearchCtrl = true;

        /// <summary>
        /// Raised for one chosen contact. This control always passes null as the forwarding type,
        /// and passes a last argument that is true only when Init got no work-group room.
        /// </summary>
        public delegate void SelectedHandler(RosterContactsArgs e, FileForwardingCtrlType? ctrlType = null,bool isFilterCurChatMemb=true);

        /// <summary>
        /// Raised with several chosen entries at once: a group's members, a work group, or several
        /// checked tree nodes.
        /// </summary>
        public delegate void SelectedAllHandler(List<RosterContactsArgs> e, bool isFilterCurChatMemb=true);
        /// <summary>
        /// 最后搜索的页数
        /// </summary>
        private int searchPage;
        /// <summary>
        /// 是否复选框状态
        /// </summary>
        public bool CheckBoxes { get; set; }
        //联系人，传此变量的标志在“发起内容”选择联系人时
        private bool _isMultiOrganization = true;
        /// <summary>
        /// 不必每次回调都要加载所有时从搜索库中拿信息
        /// </summary>
        private bool _searchFinished;
        /// <summary>
        /// Rebuilt on each group-row or group-button click, and holds the list last sent through
        /// SelectedAllEvent or SelectedGroupEvent.
        /// </summary>
        private List<RosterContactsArgs> _argsAll;
        /// <summary>
        /// 用于异步搜索人员
        /// </summary>
        private BackgroundWorker backSearchWorker = new BackgroundWorker();
        /// <summary>
        /// Runs backInitWorker_DoWork, which fills the company drop-down and the contact tab on the
        /// UI thread. Its Disposed event is where the child controls and roster subscriptions are
        /// released.
        /// </summary>
        private BackgroundWorker backInitWorker = new BackgroundWorker();
        //默认显示转组织构
        private BackgroundWorker backOrganizationWorker = new BackgroundWorker();

        /// <summary>
        /// Rosters read by LoadMyContacts. Disposal walks this list to detach the NickChanged
        /// handlers attached while loading.
        /// </summary>
        private List<MyRoster> _myRosterList;

        /// <summary>
        /// Rosters whose NickChanged handler was attached in LoadRecentContacts, kept so disposal
        /// can detach them.
        /// </summary>
        private List<MyRoster> _myRosterRecent;

        /// <summary>
        /// Signed-in user, read in Init. It is used to recognise the user's own device row and is
        /// passed to RosterContactsManager.GetContactsArgs.
        /// </summary>
        private UserInfo _myUserInfo;
        /// <summary>
        /// When false, Init removes the organisation tab and the organisation worker skips building
        /// the tree.
        /// </summary>
        private bool _isOrganization;
        /// <summary>
        /// When false, Init removes the contact tab and backInitWorker fills only the drop-down.
        /// </summary>
        private bool _isRosterContacts;
        /// <summary>
        /// 是否显示群
        /// </summary>
        private bool _isShowGroup;
        /// <summary>
        /// Decides whether the user's own device row appears among recent contacts. It is also
        /// passed to GetContactsArgs.
        /// </summary>
        private bool _isShowMyDevice;
        /// <summary>
        /// When true, the recent and my-contacts groups are not built and group members are not
        /// loaded, so only work-group headers remain.
        /// </summary>
        private bool _isAddGroup;
        /// <summary>
        /// 显示互联互通
        /// </summary>
        private bool _isInterconnect;
        /// <summary>
        /// Read in CreateContactsGroupsItems: an interconnect room hides its add-group button
        /// unless this is true.
        /// </summary>
        private bool _isGroupCard;
        /// <summary>
        /// Result list used when _oldRosterTransfor is false. Init creates it, so the search
        /// handlers that touch it need Init to have run.
        /// </summary>
        private UC_RosterContacts_SearchResult searchResultControl;
        /// <summary>
        /// Result list used when _oldRosterTransfor is true. Init creates exactly one of the two
        /// result controls.
        /// </summary>
        private UC_SearchResult newSearchResultControl;
        /// <summary>
        /// Set only by SetContactAddIco. When true, the control uses the newer result control, one
        /// header per room with its members, and avatars taken from cached presence.
        /// </summary>
        private bool _oldRosterTransfor;
        /// <summary>
        /// Row currently under the mouse. It is compared with _oldChatListSubItem so that moving
        /// within the same row does not restart the tip timer.
        /// </summary>
        private ChatListSubItem _chatListSubItem;
        /// <summary>
        /// Row the tip was last armed for. The leave handlers reset it, so the same row can arm a
        /// tip again after the mouse leaves.
        /// </summary>
        private ChatListSubItem _oldChatListSubItem;
        /// <summary>
        /// Font used when group names are shortened by UtilsText.CaptureString; it matches the list
        /// font set in the designer.
        /// </summary>
        private Font _font = new Font("微软雅黑", 9);
        /// <summary>
        /// Delays hover tips. The enter handlers enable it, its first tick disables it and shows
        /// the tip, and the leave handlers disable it before it fires.
        /// </summary>
        private System.Windows.Forms.Timer _timerShowTip;
        /// <summary>
        /// Text shown by the next tip. The leave handlers reset it to empty.
        /// </summary>
        private string _toolTipText = string.Empty;

        /// <summary>
        /// At most one tip window is tracked: hiddenTipFrm hides and disposes it before showTipFrm
        /// creates the next one.
        /// </summary>
        private FrmShowTipCommon _frmShowTipCommon;
        /// <summary>
        /// Win32 ShowWindow from user32, called by showTipFrm to display the tip window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Header-row counterpart of _oldChatListSubItem, used by the header enter and leave
        /// handlers.
        /// </summary>
        private ChatListItem _oldChatListItem;
        private ChatListItem _chatListItem;
        /// <summary>
        /// Work-group room passed to Init. When it is set, the recent and my-contacts groups are
        /// skipped, only this room's members are listed without the user, and selections are raised
        /// with the filter flag false.
        /// </summary>
        private ChatRoom _multiAVChatRoom;
        /// <summary>
        /// JIDs passed to Init that LoadGroupChatItem leaves out of room member lists. Null means
        /// nothing is filtered.
        /// </summary>
        private List<string> _fileterJids;
        //虚拟群
        private ChatRoom _virtualChatRoom;

        private ScrollBarHelper _ScrollBarHelper;

        /// <summary>
        /// Raised through TriggerEvent, which does nothing when there is no subscriber.
        /// </summary>
        public event SelectedHandler SelectedEvent;
        /// <summary>
        /// Raised directly by the group-row button and by multi-node tree selection, so a
        /// subscriber must exist before either can happen.
        /// </summary>
        public event SelectedAllHandler SelectedAllEvent;
        /// <summary>
        /// Raised with a one-element list for a room header when its group button is clicked. Like
        /// SelectedAllEvent, it needs a subscriber first.
        /// </summary>
        public event SelectedAllHandler SelectedGroupEvent;

        /// <summary>
        /// Builds the designer layout, widens the tree, hooks the disposal cleanup and prepares the
        /// hover timer. No data loads until Init runs.
        /// </summary>
        public UC_RosterContacts()
        {
            InitializeComponent();
            ucDepartment.Width = tabControl.Width + 7;
            // The child controls are released when backInitWorker is disposed.
            // UC_RosterContacts_Disposed triggers that disposal after asking the worker to cancel.
            backInitWorker.Disposed += backInitWorker_Disposed;
            this.Disposed += UC_RosterContacts_Disposed;

            _timerShowTip = new System.Windows.Forms.Timer();
            // Hover delay: a tip appears about 150 ms after the mouse settles on a row.
            _timerShowTip.Interval = 150;
            _timerShowTip.Tick += timerTip_Tick;

            _ScrollBarHelper=new ScrollBarHelper(ucDepartment.Handle);
        }

        /// <summary>
        /// 联系人,部门视图状态设置（复选框配置）
        /// </summary>
        /// <param name="bulletion"></param>
        public void UpdateControlSetting(bool bulletion)
        {
            // Only the CheckBoxes property decides the tree's check-box mode, so set CheckBoxes
            // before calling this.
            ucDepartment.UseCheckBoxesConfig(this.CheckBoxes);
        }

        /// <summary>
        /// Hooked only when CheckBoxes is true. An empty selection is ignored, one node goes out
        /// through TriggerEvent as a single pick, and two or more go out together through
        /// SelectedAllEvent with the default filter flag true.
        /// </summary>
        private void ucDepartment_SelectNodeEvent(List<RosterContactsArgs> roster)
        {
            if (roster.Count == 0)
            {
                return;
            }
            if (roster.Count > 1)
            {
                SelectedAllEvent(roster);
            }
            else
            {
                TriggerEvent(roster[0]);
            }
        }

        private void ddlSearch_SearchCloseEvent()
        {
            // Clearing the text marks a page that is still being fetched as stale. It also makes
            // the completion handler's follow-up call and any later scroll request do nothing,
            // because backSearchData needs non-blank text.
            this._searchContent = string.Empty;
            // Only the result control that Init created is hidden; the other one is null.
            if (_oldRosterTransfor)
            {
                newSearchResultControl.Visible = false;
                return;
            }
            searchResultControl.Visible = false;

        }

        private void ddlSearch_SearchExecuteEvent(string searchContent)
        {
            // Starts a fresh search. The page counter goes back to 0 so the worker asks for page
            // 1, old rows are cleared, and _searchFinished is reset so backSearchData may run.
            // Example: if page 1 of "a" is still loading when "ab" is executed, backSearchData
            // does nothing now. The running worker then sees that the text changed, reports its
            // page as stale, and its completion handler starts "ab".
            this._searchContent = searchContent;
            this.searchPage = 0;
            if (_oldRosterTransfor)
            {
                newSearchResultControl.ClearItems();
            }
            else
            {
                searchResultControl.ClearItems();
            }
            this._searchFinished = false;
            backSearchData();
        }

        /// <summary>
        /// dropDownSelect
        /// </summary>
        /// <param name="selectedItem">dropDownSelect为选择按钮选择选项</param>
        private void ddlSearch_DropDownSelectEvent(SkinDropDownItem selectedItem)
        {
            // Only the company for the next fetch changes; rows already shown stay. A null pick
            // keeps the previous company.
            if (selectedItem != null)
            {
                this._deptid = selectedItem.Value;
            }

        }
        /// <summary>
        /// 移动搜索结果列表滚动条至底部
        /// 搜索列表原来还有一个滚动触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchResult_MoveToBottom(object sender, EventArgs e)
        {
            // Asks for the next page. backSearchData ignores the request while a fetch is running
            // or after the last page was reached.
            this.backSearchData();

        }

        /// <summary>
        /// 移动搜索结果列表滚动条至底部
        /// 搜索列表原来还有一个滚动触发事件
        /// </summary>
        private void newSearchResultControl_MoveToBottom()
        {
            // Same next-page request, coming from the newer result control.
            this.backSearchData();

        }

        /// <summary>
        /// 搜索结果-单机触发回调
        /// </summary>
        /// <param name="userInfo"></param>
        private void searchResult_SelectedEvent(UserInfo userInfo)
        {
            // Both result controls share this handler. The chosen user becomes a single pick
            // through TriggerEvent.
            if (userInfo != null)
                this.TriggerEvent(userInfo);
        }

        private void chatContacts_MouseClick(object sender, MouseEventArgs e)
        {
            // Subscribed in InitContacts. Only a left click inside the currently selected member
            // row raises a pick.
            if (chatContacts.SelectItem == null)
                return;
            if (e.Button == MouseButtons.Left)
            {
                // The mouse position is relative to the view and the row bounds are relative to
                // the scrolled content, so the scroll offset is added. Example: a click at Y=40
                // with the scroll bar at 200 is tested as Y=240.
                Point newPoint = new Point(e.Location.X, e.Location.Y + chatContacts.chatVScroll.Value);
                // No pick is raised while the scroll bar is being dragged.
                if (chatContacts.SelectSubItem != null && !chatContacts.chatVScroll.IsMouseDown)
                    if (chatContacts.SelectSubItem.Bounds.Contains(newPoint))
                    {
                        this.TriggerEvent(chatContacts.SelectSubItem.Tag);
                    }
            }
        }

        /// <summary>
        /// 组织-单机触发回调
        /// </summary>
        /// <param name="selectNodeUserInfo"></param>
        private void ucDepartment_MouseClickSelectEvent(UserInfo selectNodeUserInfo)
        {
            // A person clicked in the tree becomes a single pick. Null clicks are ignored.
            if (selectNodeUserInfo != null)
                this.TriggerEvent(selectNodeUserInfo);
        }


        private void chatContacts_ChatListItemButtonClick(object sender, MouseEventArgs e)
        {
            // Handles a group row's button: every member row of the selected group is converted
            // and all of them are sent together through SelectedAllEvent.
            ChatListItem chatListItem = chatContacts.SelectItem;
            ChatListItem.ChatListSubItemCollection subItems = null;
            try
            {
                // When no group is selected, reading SubItems throws, and the handler logs the
                // exception and returns.
                subItems = chatListItem.SubItems;
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
                return;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return;
            }


            // A group with no members raises nothing.
            if (chatListItem.SubItems.Count > 0)
            {
                _argsAll = new List<RosterContactsArgs>();
                for (int i = 0; i < chatListItem.SubItems.Count; i++)
                {
                    // Rows carry different Tag objects depending on which loader built them (a
                    // roster, a user record or a room), and GetContactsArgs receives each as
                    // object.
                    RosterContactsArgs arg = RosterContactsManager.GetContactsArgs(
                        subItems[i].Tag, _myUserInfo, _isShowMyDevice, false);
                    _argsAll.Add(arg);
                }
                // The filter flag is true only when Init got no work-group room.
                this.SelectedAllEvent(_argsAll, _multiAVChatRoom == null);
            }
        }

        /// <summary>
        /// Runs when a subscribed roster's nickname changes. The row is found by bare JID and its
        /// name is reread from the remarks store.
        /// </summary>
        private void roster_NickChanged(MyRoster roster)
        {
            if (roster != null)
            {
                ChatListSubItem[] sub = chatContacts.GetSubItemsByOnlyGuid(roster.Jid.getBareJid());
                if (sub != null && sub.Length > 0)
                {
                    // Only the first row returned for that JID is renamed.
                    sub[0].DisplayName = RosterRemarksManager.GetRosterRemarksByJid(roster.Jid.getBareJid());
                }
            }
        }

        /// <summary>
        /// Runs when the control is disposed. It unhooks and disposes the search box, then asks
        /// each worker to cancel and disposes it. Cancelling only raises CancellationPending, so a
        /// UI-thread step already running finishes. Disposing backInitWorker fires
        /// backInitWorker_Disposed, which releases the rest.
        /// </summary>
        private void UC_RosterContacts_Disposed(object sender, EventArgs e)
        {
            if (ddlSearch != null)
            {
                ddlSearch.SearchExecuteEvent -= ddlSearch_SearchExecuteEvent;
                ddlSearch.SearchCloseEvent -= ddlSearch_SearchCloseEvent;
                ddlSearch.DropDownSelectEvent -= ddlSearch_DropDownSelectEvent;
                ddlSearch.Dispose();
                ddlSearch = null;
            }
            if (backSearchWorker.IsBusy)
            {
                backSearchWorker.CancelAsync();
            }
            backSearchWorker.Dispose();
            if (backInitWorker.IsBusy)
            {
                backInitWorker.CancelAsync();
            }
            backInitWorker.Dispose();
            if (backOrganizationWorker.IsBusy)
            {
                backOrganizationWorker.CancelAsync();
            }
            backOrganizationWorker.Dispose();

        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void backInitWorker_Disposed(object sender, EventArgs e)
        {
            if (ucDepartment != null)
            {
                ucDepartment.MouseClickSelectEvent -= new MouseClickSelectHandler(ucDepartment_MouseClickSelectEvent);
                if (CheckBoxes)
                {
                    // Removed only under CheckBoxes, matching InitOrganization, which subscribes
                    // only then.
                    ucDepartment.SelectNodeEvent -= new SelectNodeHander(ucDepartment_SelectNodeEvent);
                }
                ucDepartment.Dispose();
                ucDepartment = null;
            }
            if (chatContacts != null)
            {
                chatContacts.MouseClick -= new MouseEventHandler(chatContacts_MouseClick);
                chatContacts.Dispose();
                chatContacts = null;
            }
            if (newSearchResultControl != null)
            {
                if (newSearchResultControl.Controls.Count > 0)
                {
                    newSearchResultControl.Controls.Clear();
                }
                newSearchResultControl.SelectedEvent -= new UC_SearchResult.SelectedHandler(searchResult_SelectedEvent);
                newSearchResultControl.MoveToBottom -= new UC_SearchResult.MoveToBottomHandler(newSearchResultControl_MoveToBottom);
                newSearchResultControl.Dispose();
                newSearchResultControl = null;
            }
            if (searchResultControl != null)
            {
                if (searchResultControl.Controls.Count > 0)
                {
                    searchResultControl.Controls.Clear();
                }
                searchResultControl.SelectedEvent -= new UC_RosterContacts_SearchResult.SelectedHandler(searchResult_SelectedEvent);
                searchResultControl.MoveToBottom -= new EventHandler(searchResult_MoveToBottom);
                searchResultControl.Dispose();
                searchResultControl = null;
            }
            if (_timerShowTip != null)
            {
                _timerShowTip.Tick -= timerTip_Tick;
                _timerShowTip.Dispose();
                _timerShowTip = null;
            }
            // The rosters come from the shared RosterManager. Their NickChanged handlers are
            // removed so those rosters no longer call into this control.
            if (_myRosterList != null)
            {
                foreach (MyRoster roster in _myRosterList)
                {
                    roster.NickChanged -= roster_NickChanged;
                }
            }

            if (_myRosterRecent != null)
            {
                foreach (MyRoster roster in _myRosterRecent)
                {
                    roster.NickChanged -= roster_NickChanged;
                }
            }
        }

        private void chatContacts_MouseEnterDisplayName(object sender, ChatListSubItemEventArgs e)
        {
            // Arms the tip when the mouse reaches a member's name. Moving within the same row does
            // nothing until a leave handler resets _oldChatListSubItem.
            _chatListSubItem = e.MouseOnSubItem;
            if (_chatListSubItem == null)
            {
                return;
            }

            if (_chatListSubItem != null && _chatListSubItem != _oldChatListSubItem)
            {
                _oldChatListSubItem = _chatListSubItem;

                // Rows tagged with a P2PChat use the remark stored for their JID. Other rows use
                // their display name.
                if (_chatListSubItem.Tag is P2PChat)
                {
                    _toolTipText = RosterRemarksManager.GetRosterRemarksByJid(_chatListSubItem.OnlyGuid);
                }
                else
                {
                    _toolTipText = _chatListSubItem.DisplayName;
                }

                // When no remark is stored, the display name is used instead.
                if (_toolTipText == string.Empty)
                {
                    _toolTipText = _toolTipText = _chatListSubItem.DisplayName;
                }
                // A null text leaves the timer off, so no tip appears.
                if (_toolTipText != null)
                {
                    _timerShowTip.Enabled = true;
                }
            }
        }

        private void timerTip_Tick(object sender, EventArgs e)
        {
            // Fires once per arming: it switches itself off, closes any open tip and opens one for
            // the current text. Example: entering a row at t=0 shows its tip at about 150 ms,
            // unless a leave handler disabled the timer first.
            if (_timerShowTip.Enabled)
            {
                _timerShowTip.Enabled = false;

                this.hiddenTipFrm();
                this.showTipFrm(_toolTipText);
            }
        }

        private void chatContacts_MouseLeaveContains(object sender, ChatListSubItemEventArgs e)
        {
            // Leaving a member row resets all hover state, stops a pending tip and closes a tip
            // that is shown. The next entry, even into the same row, arms the timer again.
            if (e.MouseOnSubItem == null)
            {
                return;
            }

            _chatListItem = null;
            _oldChatListItem = null;

            _chatListSubItem = null;
            _oldChatListSubItem = null;

            _timerShowTip.Enabled = false;
            _toolTipText = string.Empty;

            this.hiddenTipFrm();
        }

        private void chatContacts_MouseEnterItemRectEvent(object sender, ChatListItemEventArgs e)
        {
            // Arms a tip for a group header. Room headers show the room name taken from the Tag;
            // other headers show their text.
            _chatListItem = e.MouseOnItem;
            if (_chatListItem == null)
            {
                return;
            }

            if (_chatListItem != _oldChatListItem)
            {
                _oldChatListItem = _chatListItem;

                if (_chatListItem.Text != null)
                {
                    if (_chatListItem.Tag != null)
                    {
                        // Any non-null header Tag is treated as a ChatRoom. Of the two header
                        // builders, only CreateContactsGroupsItems sets a Tag, and it always
                        // stores a room.
                        _toolTipText = ((ChatRoom)(_chatListItem.Tag)).Name;
                    }
                    else
                    {
                        _toolTipText = _chatListItem.Text;
                    }


                    _timerShowTip.Enabled = true;
                }
            }
        }

        private void chatContacts_MouseEnterIAddRectEvent(object sender, ChatListItemEventArgs e)
        {
            // Hovering the add button on a header arms a fixed tip about adding the whole group.
            _chatListItem = e.MouseOnItem;
            if (_chatListItem == null)
            {
                return;
            }

            if (_chatListItem.Text != null && _oldChatListItem != _chatListItem)
            {
                _oldChatListItem = _chatListItem;
                _toolTipText = "添加全组人员";
                _timerShowTip.Enabled = true;

            }
        }

        private void chatContacts_MouseLeaveItemContains(object sender, ChatListItemEventArgs e)
        {
            // Same reset as for member rows, applied when the mouse leaves a header row.
            if (e.MouseOnItem == null)
            {
                return;
            }

            _chatListSubItem = null;
            _oldChatListSubItem = null;
            _chatListItem = null;
            _oldChatListItem = null;

            _timerShowTip.Enabled = false;
            _toolTipText = string.Empty;

            this.hiddenTipFrm();
        }
        private void chatContacts_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the whole list resets hover state in every case, while the row handlers
            // return early when no row is given.
            _chatListItem = null;
            _oldChatListItem = null;

            _chatListSubItem = null;
            _oldChatListSubItem = null;

            _timerShowTip.Enabled = false;
            _toolTipText = string.Empty;

            this.hiddenTipFrm();
        }

        private void chatContacts_GroupBtnClick(object sender, MouseEventArgs e)
        {
            // Handles the header group button that SetGroupBtnVisible turns on. Only headers
            // tagged with a ChatRoom produce a one-element list for SelectedGroupEvent, and the
            // button flag is passed on to GetContactsArgs.
            ChatListItem chatListItem = chatContacts.SelectItem;
            ChatListItem.ChatListSubItemCollection subItems = null;
            try
            {
                subItems = chatListItem.SubItems;
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
                return;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return;
            }


            if (chatListItem != null && chatListItem.Tag != null && chatListItem.Tag is ChatRoom)
            {
                _argsAll = new List<RosterContactsArgs>();
                RosterContactsArgs arg = RosterContactsManager.GetContactsArgs(
                    chatListItem.Tag, _myUserInfo, _isShowMyDevice, chatContacts.IsShowGroupBtn);
                _argsAll.Add(arg);

                this.SelectedGroupEvent(_argsAll, _multiAVChatRoom == null);

            }
        }

        private void chatContacts_MouseEnterGroupRect(object sender, ChatListItemEventArgs e)
        {
            // Arms a fixed tip about adding a sub-group when the mouse is over that area of a
            // header.
            _chatListItem = e.MouseOnItem;
            if (_chatListItem == null)
            {
                return;
            }

            if (_chatListItem.Text != null && _oldChatListItem != _chatListItem)
            {
                _oldChatListItem = _chatListItem;
                _toolTipText = "添加子群";
                _timerShowTip.Enabled = true;
            }
        }

        /// <summary>
        /// 更新组织架构节点的勾选状态
        /// </summary>
        /// <param name="tag"></param>
        public void ModifyNodeState(object tag)
        {
            // Passes the tag to the tree so the owner can change the matching node's check mark.
            ucDepartment.UpdateTreeViewCheckState(tag);
        }

        /// <summary>
        /// 加号按钮隐藏
        /// </summary>
        public void SetContactAddIco(bool isAddGroup = false)
        {
            // Call this before Init: it turns on _oldRosterTransfor, which selects the newer
            // result control and room-based loading. With isAddGroup false, header buttons are
            // turned on. Init's own isAddGroup argument later overwrites _isAddGroup.
            _isAddGroup = isAddGroup;
            if (!isAddGroup)
            {
                this.chatContacts.ItemIsShowButton = true;
            }
            _oldRosterTransfor = true;
        }

        public void SetGroupBtnVisible(bool isShow, ChatRoom chatRoom)
        {
            // Turns the header group button on or off and records the room whose own header must
            // not offer adding a group. CreateContactsGroupsItems reads both values when it
            // creates headers.
            this.chatContacts.IsShowGroupBtn = isShow;
            this._virtualChatRoom = chatRoom;
        }

        /// <summary>
        /// 开始异步搜索相关数据
        /// </summary>
        private void backSearchData()
        {
            // Fetches the next page unless a fetch is running, the last page was reached, or the
            // company or the text is blank. The text is trimmed and passed through
            // ReplaceIllegalChat, and a fetch starts only if that leaves it unchanged; otherwise
            // the panel is shown with nothing new. Example: text with a leading space changes when
            // trimmed, so no page is requested.
            if (!_searchFinished && !backSearchWorker.IsBusy)
            {
                string searchContent = RegValue.ReplaceIllegalChat(_searchContent.Trim());
                if (!string.IsNullOrWhiteSpace(_deptid) && !string.IsNullOrWhiteSpace(_searchContent))
                {
                    if (searchContent == _searchContent)
                    {
                        if (_oldRosterTransfor)
                        {
                            newSearchResultControl.Visible = true;
                        }
                        else
                        {
                            searchResultControl.Visible = true;
                        }
                        // The raw text is the worker argument. DoWork compares it with
                        // _searchContent to tell whether a newer search replaced it.
                        backSearchWorker.RunWorkerAsync(_searchContent);
                    }
                    else
                    {
                        if (_oldRosterTransfor)
                        {
                            newSearchResultControl.Visible = true;
                        }
                        else
                        {
                            searchResultControl.Visible = true;
                        }
                    }
                }
            }
        }

        private void backSearchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. It fetches the next page for the current company and hands
            // non-empty results to the active result control on the UI thread. Its Result is true
            // only when the text changed during the fetch, and that makes the completion handler
            // start the newer search.
            try
            {
                if (ServiceManager.webService != null)
                {
                    // searchPage is shared with the UI thread, which resets it to 0 for a new
                    // search, so the first fetch asks for page 1.
                    searchPage++;
                    // Set by the call through ref. When it comes back true for current text, no
                    // further pages are requested.
                    bool complate = false;
                    UserInfoDTO_[] userInfoList = UtilsPweb.GetUserInfoListBySearch(this._deptid, e.Argument.ToString(), searchPage, ref complate);
                    // A page for text that a newer search has replaced is dropped; the newer
                    // search is started when this worker completes.
                    bool stale = e.Argument.ToString() != _searchContent;
                    e.Result = stale;
                    if (complate && !stale)
                        this._searchFinished = true;
                    // A page is also dropped once cancellation has been requested.
                    if (!backSearchWorker.CancellationPending && !stale)
                    {
                        if (userInfoList != null && userInfoList.Length > 0)
                        {
                            // ShowResult changes controls, so it goes through Invoke, which blocks
                            // this worker until the UI thread has shown the page.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new Action(() =>
                                {
                                    if (_oldRosterTransfor)
                                    {
                                        newSearchResultControl.ShowResult(userInfoList);
                                    }
                                    else
                                    {
                                        searchResultControl.ShowResult(userInfoList);
                                    }
                                }));
                            }
                            else
                            {
                                if (_oldRosterTransfor)
                                {
                                    newSearchResultControl.ShowResult(userInfoList);
                                }
                                else
                                {
                                    searchResultControl.ShowResult(userInfoList);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //如果发生错误要求再次搜索
                _searchFinished = false;
                // After a failure _searchFinished is reset so a later scroll or search tries
                // again. Result stays unset, so the completion handler starts nothing. The company
                // and the text are appended to the logged exception's source.
                backSearchWorker.CancelAsync();
                ex.Source = ex.Source + "\r\ndepeit:" + this._deptid + "   参数：" + e.Argument.ToString();
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="isOrganization">第一层，选择人员<包括组织和联系人></param>
        /// <param name="isOrganization">第二层联系人</param>
        /// <param name="isOrganization">第二层组织架构</param>
        /// <param name="isMyDevice"></param>
        /// <param name="workGroupChatRoom"></param>
        /// <param name="isMultiOrganization"></param>
        /// <param name="isAddGroup">邀请人员</param>
        /// <param name="activityRoom"></param>
        /// <param name="isInterconnect">互联界面需要判断是否是互联群</param>
        /// <param name="isGroupCard">是否从名片提出群名片</param>
        /// <param name="fileterJids">需要过滤的jid</param>
        public void Init(bool isRosterContacts = true, bool isOrganization = true, bool isShowGroup = true, bool isShowMyDevice = false, ChatRoom workGroupChatRoom = null, bool isMultiOrganization = true, bool isAddGroup = false, bool isInterconnect = false, bool isGroupCard = false, bool isShowSearchCtrl = true, List<string> fileterJids = null)
        {
            // Stores the options, removes the unwanted tabs, creates the result control that
            // _oldRosterTransfor selects, wires the search events and starts both loading workers.
            // Handlers are added on every call, so the control is initialised once.
            if (workGroupChatRoom != null)
            {
                this._multiAVChatRoom = workGroupChatRoom;
            }
            this._isRosterContacts = isRosterContacts;
            this._isOrganization = isOrganization;
            this._isShowGroup = isShowGroup;
            this._isShowMyDevice = isShowMyDevice;
            this._isMultiOrganization = isMultiOrganization;
            this._isAddGroup = isAddGroup;
            this._isInterconnect = isInterconnect;
            // With both tabs removed, only the search box is left usable.
            if (!_isRosterContacts)
            {
                tabControl.TabPages.Remove(tabPage1);
            }
            if (!_isOrganization)
            {
                tabControl.TabPages.Remove(tabPage2);
            }
            this._isGroupCard = isGroupCard;

            //是否显示搜索列表
            this._isShowSearchCtrl = isShowSearchCtrl;
            if (!_isShowSearchCtrl)
            {
                this.ddlSearch.Visible = false;
            }
            //过滤掉的人员
            this._fileterJids = fileterJids;
            // From here on isInterconnect decides organisation scope: other companies appear in
            // the drop-down, recent contacts, my contacts, room members and the tree only in an
            // interconnect view.
            _isMultiOrganization = _isInterconnect;
            _myUserInfo = IMPPManager.Instance.UserInfo;
            // The search scope starts as the user's own company until a drop-down pick changes it.
            _deptid = Config.OrganizeID;
            backSearchWorker.DoWork += new DoWorkEventHandler(backSearchWorker_DoWork);
            backSearchWorker.RunWorkerCompleted += backSearchWorker_RunWorkerCompleted;
            backSearchWorker.WorkerSupportsCancellation = true;
            //搜索列表
            if (_oldRosterTransfor)
            {
                newSearchResultControl = new UC_SearchResult();
                newSearchResultControl.Visible = false;
                // The result control covers the tab area from 3 pixels above the bottom of the
                // search box. With the designer sizes (box at Y=10 and 27 high, panels 277 and 46
                // high) it starts at Y=34 and is 207 by 289.
                newSearchResultControl.Location = new Point(0, this.ddlSearch.Location.Y + this.ddlSearch.Height - 3);
                newSearchResultControl.Size = new Size(this.panelFill.Width, this.panelFill.Height + this.panelTop.Height - newSearchResultControl.Location.Y);
                //搜索列表-单机触发回调
                newSearchResultControl.SelectedEvent += new UC_SearchResult.SelectedHandler(searchResult_SelectedEvent);
                //搜索结果列滚动条滚动到底部触发回调
                newSearchResultControl.MoveToBottom += new UC_SearchResult.MoveToBottomHandler(newSearchResultControl_MoveToBottom);

            }
            else
            {
                searchResultControl = new UC_RosterContacts_SearchResult();
                searchResultControl.Visible = false;
                searchResultControl.Location = new Point(0, this.ddlSearch.Location.Y + this.ddlSearch.Height - 3);
                searchResultControl.Size = new Size(this.panelFill.Width, this.panelFill.Height + this.panelTop.Height - searchResultControl.Location.Y);
                //搜索列表-单机触发回调
                searchResultControl.SelectedEvent += new UC_RosterContacts_SearchResult.SelectedHandler(searchResult_SelectedEvent);
                //搜索结果列滚动条滚动到底部触发回调
                searchResultControl.MoveToBottom += new EventHandler(searchResult_MoveToBottom);
            }
            ddlSearch.SearchExecuteEvent += ddlSearch_SearchExecuteEvent;
            ddlSearch.SearchCloseEvent += ddlSearch_SearchCloseEvent;
            ddlSearch.DropDownSelectEvent += ddlSearch_DropDownSelectEvent;

            if (_oldRosterTransfor)
            {
                ddlSearch.ShowResultPanel = newSearchResultControl;
                Controls.Add(newSearchResultControl);
                // Child index 0 puts the result control in front of the tab panel, so it draws on
                // top of the tabs.
                Controls.SetChildIndex(newSearchResultControl, 0);
            }
            else
            {
                ddlSearch.ShowResultControl = searchResultControl;
                Controls.Add(searchResultControl);
                Controls.SetChildIndex(searchResultControl, 0);
            }

            backInitWorker.DoWork += new DoWorkEventHandler(backInitWorker_DoWork);
            backInitWorker.WorkerSupportsCancellation = true;
            // The two workers each hand their loading to the UI thread: one fills the company list
            // and the contact tab, the other loads the organisation tree. Each checks CancellationPending only between
            // steps, so disposal cannot stop a step already in progress.
            backInitWorker.RunWorkerAsync();

            backOrganizationWorker.DoWork += BackOrganizationWorker_DoWork;
            backOrganizationWorker.WorkerSupportsCancellation = true;
            backOrganizationWorker.RunWorkerAsync();

            // Every switch to the tree tab collapses and then re-expands the whole tree.
            tabControl.SelectedIndexChanged += new EventHandler((object s, EventArgs e) =>
            {
                // Index 1 is the tree tab only while the contact tab is present. When only the
                // tree tab remains it sits at index 0, and this branch does not run.
                if (tabControl.SelectedIndex == 1)
                {
                    ucDepartment.CollapseAll();
                    ucDepartment.ExpandAll();
                }
            });
        }

        #region 组织架构线程

        private void BackOrganizationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // InitOrganization builds the tree on the UI thread; the worker thread only waits for
            // Invoke to return.
            if (this._isOrganization)
                RunOnUiThread(InitOrganization);
        }

        /// <summary>
        /// From a worker thread the action runs through ucDepartment's handle, and the call waits
        /// until it finishes. When the tree has already been released, or the caller is already on
        /// the UI thread, the action runs directly on the calling thread.
        /// </summary>
        private void RunOnUiThread(Action action)
        {
            // ucDepartment's handle is created in the constructor, so it can marshal to the UI thread.
            if (ucDepartment != null && ucDepartment.InvokeRequired)
            {
                ucDepartment.Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void backSearchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. A true Result means the fetched page belonged to replaced
            // text, so the newer search is started now. A current page or a caught failure ends
            // here.
            if (!this.IsDisposed && e.Error == null && e.Result is bool && (bool)e.Result)
            {
                backSearchData();
            }
        }

        #endregion

        private void backInitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Fills the company drop-down, then the contact tab when it is enabled, all within one
            // call on the UI thread.
            RunOnUiThread(() =>
            {
                this.InitDropList();
                if (this._isRosterContacts)
                {
                    InitContacts();
                }
            });
        }

        #region 写下拉列表

        private void InitDropList()
        {
            // Adds one entry per company in Config.Companys, or only the user's own company unless
            // _isMultiOrganization is set. Entries whose Propery equals Local, ignoring case,
            // start selected.
            if (Config.Companys != null)
                foreach (Company company in Config.Companys)
                {
                    if (this._isMultiOrganization || company.ID == Config.OrganizeID)
                    {
                        SkinDropDownItem skinDropDownItem = new SkinDropDownItem();
                        skinDropDownItem.Text = company.Name;
                        skinDropDownItem.Value = company.ID;
                        if (company.Propery.ToUpper() == "Local".ToUpper())
                        {
                            skinDropDownItem.Selected = true;
                        }
                        this.ddlSearch.Items.Add(skinDropDownItem);
                    }
                }


        }

        #endregion

        #region 初始化联系人

        private void InitContacts()
        {
            // Sets up the list and builds its groups. Without a work-group room, the recent and
            // my-contacts headers are created first so they keep that order. My contacts are
            // filled next, then work groups are added, and recent contacts go last into the header
            // that already exists. Group members load afterwards unless groups are hidden or
            // isAddGroup is set.
            chatContacts.IsDrop = false;
            chatContacts.AllowDrop = false;
            chatContacts.SelectItemSmallHead = true;
            chatContacts.ChatListBoxEnum = ChatListBoxEnum.Single;
            chatContacts.SubItemSelectColor = Color.FromArgb(229, 243, 244);
            chatContacts.IconSizeMode = ChatListItemIcon.Size30;
            // Subscribed here rather than in the designer; backInitWorker_Disposed removes it.
            chatContacts.MouseClick += new MouseEventHandler(chatContacts_MouseClick);
            if (_multiAVChatRoom == null)
            {
                if (!this._isAddGroup)
                {
                    if (!backInitWorker.CancellationPending)
                        CreateContactsGroups("最近联系人", ChatListItem.GroupType.NormlGroup, false);
                    if (!backInitWorker.CancellationPending)
                    {
                        CreateContactsGroups("我的联系人", ChatListItem.GroupType.MyContactsGroup, false);
                    }
                    LoadMyContacts();
                }
                //显示群
                if (this._isShowGroup)
                {
                    if (this._oldRosterTransfor)
                    {
                        var user = IMPPManager.Instance.UserInfo;
                        var chatRoomList = UtilsChat.GetChatRoomList();

                        //过滤掉群主或管理员
                        if (chatRoomList != null && chatRoomList.Count > 0)
                        {
                            // Parent groups and unnamed rooms are dropped. Rooms whose owner JID
                            // contains the user's ID come first, and each part is reversed.
                            // Example: A (owned), B, C (owned), D become C, A, D, B. Rooms without
                            // an owner JID are left out whenever at least one room has one.
                            chatRoomList = chatRoomList.FindAll(p => !p.IsParentGroup && !string.IsNullOrEmpty(p.Name));
                            var chatRoomIdOwnerList = chatRoomList.FindAll(c => c.OwnerJid != null && (c.OwnerJid.Contains(user.Id)));
                            var chatRoomIdList = chatRoomList.FindAll(c => c.OwnerJid != null && (!c.OwnerJid.Contains(user.Id)));
                            List<ChatRoom> tempList = new List<ChatRoom>();
                            if (chatRoomIdOwnerList.Count() > 0)
                            {
                                chatRoomIdOwnerList.Reverse();
                                tempList.AddRange(chatRoomIdOwnerList);
                            }
                            if (chatRoomIdList.Count() > 0)
                            {
                                chatRoomIdList.Reverse();
                                tempList.AddRange(chatRoomIdList);
                            }
                            // If no room has an owner JID, the filtered list is kept in its
                            // original order.
                            if (tempList.Count > 0)
                            {
                                chatRoomList = tempList;
                            }
                        }
                        foreach (ChatRoom item in chatRoomList)
                        {
                            if (!backInitWorker.CancellationPending)
                                CreateContactsGroupsItems(item, ChatListItem.GroupType.WorkGroup, false);
                        }
                    }
                    else if (!backInitWorker.CancellationPending)
                        CreateContactsGroups("工作组", ChatListItem.GroupType.WorkGroup, false);
                }
                if (!backInitWorker.CancellationPending && !_isAddGroup)
                {
                    LoadRecentContacts();
                }
            }


            // Also runs when a work-group room was given; the room loaders then show only that
            // room.
            if (_isShowGroup && !_isAddGroup)
            {
                if (this._oldRosterTransfor)
                {
                    this.LoadGroupMember();
                }
                else if (!backInitWorker.CancellationPending)
                {
                    // When the shared header was created above, LoadGroup finds it by name, so it
                    // keeps the type it was first created with.
                    this.LoadGroup();
                }
            }
        }

        /// <summary>
        /// Fills the recent header from the 50 latest local records, newest first. It skips
        /// customer-service accounts, repeated JIDs, unknown users, users of other companies unless
        /// multi-organisation is on, and the user's own device unless that is allowed.
        /// </summary>
        private void LoadRecentContacts()
        {
            MyRoster roster = null;
            ChatListItem item = CreateContactsGroups("最近联系人", ChatListItem.GroupType.NormlGroup, true);
            _myRosterRecent = new List<MyRoster>();
            // At most 50 records are read. Repeated JIDs are removed later, so fewer rows may
            // remain.
            List<tblRecent> listRoster = IMPPDAL.Instance.GetRecent(50);
            if (listRoster != null && listRoster.Count > 0)
            {
                try
                {
                    // Sorted newest first because the dedup below keeps the first occurrence. A
                    // person with a later and an earlier record is listed once, at the later
                    // record's position.
                    listRoster = listRoster.OrderByDescending(p => p.ActionTime).ToList();
                    var addedJid = new List<string>();

                    foreach (tblRecent recent in listRoster)
                    {
                        // A failure while checking the suffix is swallowed, and the record is then
                        // handled as an ordinary contact.
                        try
                        {
                            if (Config.BaseConfig != null)
                            {
                                var suffix = Config.BaseConfig.CustomerServiceSuffix();
                                if (!string.IsNullOrEmpty(suffix))
                                {
                                    if (recent != null && !string.IsNullOrEmpty(recent.PersonId))
                                    {
                                        var jid = new Jid(recent.PersonId);
                                        if (jid != null)
                                        {
                                            if (!string.IsNullOrEmpty(jid.Name))
                                            {
                                                if (jid.Name.EndsWith(suffix))
                                                {
                                                    //客服号
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }

                        // The JID is recorded before the user lookup, so later records for the
                        // same JID are skipped even when this lookup finds no user.
                        if (!addedJid.Exists(p => p == recent.PersonId))//去重
                        {
                            addedJid.Add(recent.PersonId);

                            UserInfo user = UserInfoManager.getUserInfo(recent.PersonId);
                            if (user == null)
                            {
                                Loger.Error("“选择联系人”窗体——“最近联系人”列表：未能获取到 JID 为：" + recent.PersonId + " 的用户信息。");
                            }
                            else
                            {
                                if (this._isMultiOrganization || (Config.OrganizeID == user.CompanyID))
                                {
                                    ChatListSubItem csi = new ChatListSubItem();
                                    csi.ID = 0;
                                    csi.OnlyGuid = recent.PersonId;
                                    csi.Bounds = new Rectangle(0, 27, 200, 53);
                                    csi.HeadRect = new Rectangle(5, 33, 40, 40);
                                    csi.PersonalMsg = string.Empty;
                                    csi.NicName = string.Empty;
                                    csi.IpAddress = null;
                                    csi.IsTwinkle = false;
                                    csi.IsTwinkleHide = false;
                                    csi.IsVip = false;
                                    csi.OwnerListItem = item;
                                    csi.PlatformTypes = PlatformType.None;
                                    csi.Tag = user;
                                    // With client devices on, the user's own entry becomes a
                                    // device row with a fixed name and image, or is skipped when
                                    // _isShowMyDevice is false.
                                    if (user.Jid == _myUserInfo.Jid && RosterContactsManager.IsClientDevices)
                                    {
                                        if (!_isShowMyDevice)
                                        {
                                            continue;
                                        }

                                        csi.DisplayName = "我的手机";
                                        csi.Status = ChatListSubItem.UserStatus.Default;
                                        csi.HeadImage = ResManager<Image>.Resource("head_Info_device_online_56");
                                    }
                                    else
                                    {
                                        roster = RosterRemarksManager.GetRosterByJid(user.Jid);
                                        if (roster != null)
                                        {
                                            csi.DisplayName = RosterRemarksManager.GetRosterRemarksByJid(user.Jid);
                                            // Rows backed by a roster follow nickname changes;
                                            // rows without one keep the user's name.
                                            roster.NickChanged += new com.vision.smack.NickChangeHandler(roster_NickChanged);
                                            _myRosterRecent.Add(roster);
                                        }
                                        else
                                        {
                                            csi.DisplayName = user.Name;
                                        }

                                        CustomEffigyType efType = CustomEffigyType.Offline_56;
                                        if (_oldRosterTransfor)
                                        {
                                            // In newer mode the avatar follows cached presence:
                                            // "away" shows offline and any other value shows
                                            // online. The older mode always shows online.
                                            StatusEntity statusEntity = StatusCachePool.GetInstance().GetStatus(user.Jid);
                                            if ("away".Equals(statusEntity.Status))
                                            {
                                                efType = CustomEffigyType.Offline_56;
                                            }
                                            else
                                            {
                                                efType = CustomEffigyType.Online_56;
                                            }
                                        }
                                        else
                                        {
                                            efType = CustomEffigyType.Online_56;
                                        }

                                        Image img = CustomEffigyManager.GetInstance().GetCustomEffigyImage(user, efType);
                                        csi.HeadImage = img;
                                    }

                                    // Rows are added in recency order, and unlike the my-contacts
                                    // rows they are not sorted afterwards.
                                    item.SubItems.Add(csi);
                                }
                            }
                        }
                    }
                }
                catch (NullReferenceException ex)
                {
                    // Any failure ends the loop, and the rows already added are kept.
                    Loger.Error(ex);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }
        }
        /// <summary>
        /// 加载我的联系人
        /// </summary>
        private void LoadMyContacts()
        {
            // Drops customer-service accounts, sorts the rosters by nick, and adds each enabled,
            // in-scope user under a header named after the roster's first group, creating headers
            // as needed. Rosters without a group go under the default my-contacts header. The
            // device group and the stranger group are skipped.
            com.vision.smack.RosterManager rosterManager = IMPPManager.Instance.RosterManager;
            _myRosterList = rosterManager.RosterList.ToArray().Cast<MyRoster>().ToList();
            try
            {
                if (Config.BaseConfig != null)
                {
                    var suffix = Config.BaseConfig.CustomerServiceSuffix();
                    if (!string.IsNullOrEmpty(suffix))
                    {
                        _myRosterList = _myRosterList.Where(p => !p.Jid.Name.EndsWith(suffix)).ToList();
                    }
                }
            }
            catch { }

            // If filtering by suffix failed, the unfiltered list is used.
            if (_myRosterList != null && _myRosterList.Count > 0)
            {
                // Headers are created as members are reached, so new headers appear in the nick
                // order of their first member.
                _myRosterList = _myRosterList.OrderBy(p => p.Nick).ToList();

                foreach (MyRoster roster in _myRosterList)
                {
                    if (!backInitWorker.CancellationPending)
                    {
                        UserInfo user = null;
                        if (roster.UserInfo != null)
                        {
                             user = (UserInfo)roster.UserInfo;
                        }
                        else
                        {
                            user = UserInfoManager.getUserInfo(roster.Jid.getBareJid());
                        }
                       
                        // Unknown users and users whose Enable is "0" are left out. The shared
                        // user object's Id is set to the JID's local part.
                        if (user != null && user.Enable != "0")
                        {
                            user.Id = roster.Jid.Name;
                            if (this._isMultiOrganization || (Config.OrganizeID == user.CompanyID))
                            {
                                roster.NickChanged += new com.vision.smack.NickChangeHandler(roster_NickChanged);
                                string g;
                                if (roster.Groups != null && roster.Groups.Count > 0)
                                {
                                    g = roster.Groups[0];
                                }
                                else
                                {
                                    g = "我的联系人";
                                }
                                if (g != "我的设备" && g != "pc_stranger_group")
                                {
                                    ChatListItem item = CreateContactsGroups(g, ChatListItem.GroupType.CustomGroup, false);
                                    ChatListSubItem csi = new ChatListSubItem();
                                    csi.ID = 0;
                                    csi.OnlyGuid = user.Jid;
                                    csi.Bounds = new Rectangle(0, 27, 200, 53);
                                    csi.HeadRect = new Rectangle(5, 33, 40, 40);
                                    csi.DisplayName = RosterRemarksManager.GetRosterRemarksByJid(user.Jid);
                                    csi.PersonalMsg = string.Empty;
                                    csi.NicName = string.Empty;
                                    csi.IpAddress = null;
                                    csi.IsTwinkle = false;
                                    csi.IsTwinkleHide = false;
                                    csi.IsVip = false;
                                    csi.OwnerListItem = item;
                                    csi.PlatformTypes = PlatformType.None;
                                    // The Tag here is the roster, unlike recent rows, which are
                                    // tagged with the user record.
                                    csi.Tag = roster;
                                    CustomEffigyType efType = CustomEffigyType.Offline_56;
                                    if (_oldRosterTransfor)
                                    {
                                        // An "away" entry in the presence cache gives a hidden
                                        // status and an offline avatar. Any other value, and the
                                        // whole older mode, gives default status and an online
                                        // avatar.
                                        StatusEntity statusEntity= StatusCachePool.GetInstance().GetStatus(user.Jid);
                                        if ("away".Equals(statusEntity.Status))
                                        {
                                            csi.Status = ChatListSubItem.UserStatus.Hidden;
                                            efType = CustomEffigyType.Offline_56;
                                        }
                                        else
                                        {
                                            csi.Status = ChatListSubItem.UserStatus.Default;
                                            efType = CustomEffigyType.Online_56;
                                        }
                                    }
                                    else
                                    {
                                        csi.Status = ChatListSubItem.UserStatus.Default;
                                        efType = CustomEffigyType.Online_56;
                                    }
                                  
                                    Image img = CustomEffigyManager.GetInstance().GetCustomEffigyImage(user, efType);
                                    csi.HeadImage = img;

                                    item.SubItems.Add(csi);
                                    // The header is sorted again after every insert, so it stays
                                    // ordered while rows are added.
                                    item.SubItems.Sort();
                                }
                            }
                        }
                    }
                }
            }
        }
        private void LoadGroup()
        {
            // Older mode: rooms are listed as rows under one header. These are every named
            // non-parent room, or only the room given to Init.
            ChatListItem item = CreateContactsGroups("工作组", ChatListItem.GroupType.CustomGroup, false);
            List<ChatRoom> chatRootList = UtilsChat.GetChatRoomList();
            chatRootList = chatRootList.FindAll(p => !p.IsParentGroup && !string.IsNullOrEmpty(p.Name));
            if (chatRootList != null)
            {
                if (this._multiAVChatRoom == null)
                {
                    foreach (var chatRoom in chatRootList)
                    {
                        LoadGroupChatMemb(chatRoom, item);
                    }
                }
                else
                {
                    LoadGroupChatMemb(this._multiAVChatRoom, item);
                }
            }
        }

        private void LoadGroupChatMemb(ChatRoom chatRoom, ChatListItem groupChatItem)
        {
            // Builds a row for a room, tagged with the room. Its avatar comes from a user record
            // made for the room, and when no such record can be made no row is added.
            ChatListSubItem csi = new ChatListSubItem();
            csi.Bounds = new Rectangle(0, 27, 200, 53);
            csi.DisplayName = chatRoom.Name;
            csi.HeadImage = ResManager<Image>.Resource("chat_Group");
            UserInfo userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom);
            if (userInfo != null)
            {
                Image workGroupImageogoPath = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_56);

                csi.HeadImage = workGroupImageogoPath;
                csi.HeadRect = new Rectangle(5, 33, 40, 40);
                csi.ID = 0;
                csi.IpAddress = null;
                csi.IsTwinkle = false;
                csi.IsTwinkleHide = false;
                csi.IsVip = false;
                csi.Status = ChatListSubItem.UserStatus.Default;
                csi.IsShowNicName = false;
                csi.NicName = chatRoom.ChatRoomJid.getBareJid();
                csi.OnlyGuid = chatRoom.ChatRoomJid.getBareJid();
                csi.PersonalMsg = string.Empty;
                csi.OwnerListItem = groupChatItem;
                csi.PlatformTypes = PlatformType.None;
                csi.Status = ChatListSubItem.UserStatus.Default;
                csi.Tag = chatRoom;
                csi.TcpPort = 0;
                csi.UpdPort = 0;
                groupChatItem.SubItems.AddAccordingToStatus(csi);
            }
        }

        /// <summary>
        /// 加载工作组成员
        /// </summary>
        private void LoadGroupMember()
        {

            // Newer mode: one header per room with its members as rows. These are every named
            // non-parent room, or only the room given to Init.
            List<ChatRoom> chatRootList = UtilsChat.GetChatRoomList();
            chatRootList = chatRootList.FindAll(p => !p.IsParentGroup && !string.IsNullOrEmpty(p.Name));
            if (this._multiAVChatRoom == null)
            {
                foreach (var chatRoom in chatRootList)
                {
                    LoadGroupChatItem(chatRoom);
                }
            }
            else
            {
                LoadGroupChatItem(this._multiAVChatRoom);
            }

        }

        private void LoadGroupChatItem(ChatRoom chatRoom)
        {
            // Finds or creates the room's header and adds a row for each member that is not
            // filtered out. When Init got a room, the list switches to Multi mode, the header
            // starts open and the user is excluded.
            if (!backInitWorker.CancellationPending)
            {
                bool isOpen = false;
                chatContacts.ChatListBoxEnum = ChatListBoxEnum.Single;
                if (this._multiAVChatRoom != null)
                {
                    chatContacts.ChatListBoxEnum = ChatListBoxEnum.Multi;
                    isOpen = true;
                }
                ChatListItem item = CreateContactsGroupsItems(chatRoom, ChatListItem.GroupType.WorkGroup, isOpen);
                // When the header cannot be created, the room is skipped.
                if (item == null)
                {
                    return;
                }
                object[] muList;
                // The occupants are copied into an array first, so the loop works on a snapshot of
                // the room's members.
                muList = new object[chatRoom.Occupants.Values.Count];
                chatRoom.Occupants.Values.CopyTo(muList, 0);

                List<Occupant> muListNew = new List<Occupant>();
                foreach (Occupant mu in muList)
                {
                    //过滤
                    if (this._fileterJids != null && this._fileterJids.Contains(mu.Jid))
                    {
                        continue;
                    }
                    if (this._multiAVChatRoom != null && mu.Jid == IMPPManager.Instance.UserInfo.Jid)
                    {
                        continue;
                    }
                    muListNew.Add(mu);
                }

                // Each occupant is paired with a user record; the occupant's Show value drives the
                // status set below.
                foreach (var kvp in RosterContactsManager.GetRoomMemberList(muListNew))
                {
                    if (this._isMultiOrganization || (Config.OrganizeID == kvp.Value.CompanyID))
                    {
                        ChatListSubItem csi = new ChatListSubItem();
                        csi.ID = 0;
                        csi.OnlyGuid = kvp.Key.Jid;
                        csi.Bounds = new Rectangle(0, 27, 200, 53);
                        csi.HeadRect = new Rectangle(5, 33, 40, 40);
                        csi.DisplayName = kvp.Value.Name;
                        csi.PersonalMsg = string.Empty;
                        csi.NicName = string.Empty;
                        csi.IpAddress = null;
                        csi.IsTwinkle = false;
                        csi.IsTwinkleHide = false;
                        csi.IsVip = false;
                        csi.OwnerListItem = item;
                        csi.PlatformTypes = PlatformType.None;
                        csi.Tag = kvp.Value;

                        if (_oldRosterTransfor)
                        {
                            // Example: Show "chat" gives online, "xa" gives leave, and any other
                            // value, null included, gives offline. The older mode shows every
                            // member offline.
                            if (kvp.Key.Show == "chat")
                            {
                                csi.Status = ChatListSubItem.UserStatus.Default;
                                csi.HeadImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(kvp.Value, CustomEffigyType.Online_56);
                            }
                            else if (kvp.Key.Show == "xa")
                            {
                                csi.Status = ChatListSubItem.UserStatus.Leave;
                                csi.HeadImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(kvp.Value, CustomEffigyType.Leave_56);
                            }
                            else
                            {
                                csi.Status = ChatListSubItem.UserStatus.Hidden;
                                csi.HeadImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(kvp.Value, CustomEffigyType.Offline_56);
                            }
                        }
                        else
                        {
                            csi.Status = ChatListSubItem.UserStatus.Hidden;
                            csi.HeadImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(kvp.Value, CustomEffigyType.Offline_56);
                        }
                        item.SubItems.Add(csi);
                    }
                }
            }
        }

        #endregion

        #region 初始化组织机构

        private void InitOrganization()
        {
            // Subscribes the tree's click event, plus its check-box event when CheckBoxes is set,
            // then loads the tree with _isMultiOrganization passed through.
            if (this.ucDepartment == null)
                return;
            ucDepartment.MouseClickSelectEvent += new MouseClickSelectHandler(ucDepartment_MouseClickSelectEvent);
            if (CheckBoxes)
            {
                ucDepartment.SelectNodeEvent += new SelectNodeHander(ucDepartment_SelectNodeEvent);
            }
            ucDepartment.LoadTree(false, _isMultiOrganization);
        }

        #endregion

        private ChatListItem CreateContactsGroups(string groupName, ChatListItem.GroupType groupType, bool isOpen)
        {
            // Returns the header whose text matches the possibly shortened name, appending a new
            // one if none matches. Because lookup is by text, later calls with the same name reuse
            // the header and ignore their type and isOpen arguments.
            try
            {
                if (!string.IsNullOrEmpty(groupName))
                {
                    string name = UtilsText.CaptureString(groupName, 130, 1, _font);
                    // If the shortened text is empty or unchanged, or measuring throws, the full
                    // name is kept.
                    if (name.Length > 0 && name != groupName)
                    {
                        groupName = name;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            ChatListItem chatListItem = chatContacts.GetChatListItemByText(groupName);
            if (chatListItem == null)
            {
                chatListItem = new ChatListItem();
                chatListItem.Bounds = new Rectangle(0, 1, 200, 133);
                chatListItem.IsOpen = isOpen;
                chatListItem.IsTwinkleHide = false;
                chatListItem.OwnerChatListBox = chatContacts;
                chatListItem.TwinkleSubItemNumber = 0;
                chatListItem.Text = groupName;
                chatListItem.ItemGroupType = groupType;
                chatListItem.IsGroupChildMove = false;
                chatListItem.IsHideAddGroupBtn = true;
                chatContacts.Items.Add(chatListItem, true);
            }
            return chatListItem;
        }

        private ChatListItem CreateContactsGroupsItems(ChatRoom chatRoom, ChatListItem.GroupType groupType, bool isOpen)
        {
            // Works like CreateContactsGroups but finds the header by its room Tag, so rooms with
            // equal names get separate headers. Any exception makes it return null, and callers
            // skip that room.
            try
            {
                string groupName = chatRoom.Name;
                string name = UtilsText.CaptureString(groupName, 130, 1, _font);
                if (name.Length > 0 && name != groupName)
                {
                    groupName = name;
                }

                ChatListItem chatListItem = chatContacts.GetChatListItemByTag(chatRoom);
                if (chatListItem == null)
                {
                    chatListItem = new ChatListItem();
                    chatListItem.Bounds = new Rectangle(0, 1, 200, 133);
                    chatListItem.IsOpen = isOpen;
                    chatListItem.IsTwinkleHide = false;
                    chatListItem.OwnerChatListBox = chatContacts;
                    chatListItem.TwinkleSubItemNumber = 0;
                    chatListItem.Tag = chatRoom;
                    chatListItem.Text = groupName;
                    chatListItem.ItemGroupType = groupType;
                    chatListItem.IsGroupChildMove = false;
                    // Only while the group button is shown and a room was set through
                    // SetGroupBtnVisible, the add-group button is hidden for these headers:
                    // instant rooms, that same room, interconnect rooms outside group-card mode,
                    // and every room in an interconnect view.
                    if (chatContacts.IsShowGroupBtn && _virtualChatRoom != null)
                    {
                        if (chatRoom.Type == "INSTANT" || _virtualChatRoom.ChatRoomJid == chatRoom.ChatRoomJid
                            || (chatRoom.IsInterconnectGroup && !_isGroupCard) || _isInterconnect)
                        {
                            chatListItem.IsHideAddGroupBtn = true;
                        }
                    }
                    chatContacts.Items.Add(chatListItem, false);
                }
                return chatListItem;
            }
            catch (NullReferenceException ex)
            {
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        private void TriggerEvent(object selectItem)
        {
            // Turns a picked object into RosterContactsArgs, passing existing args through
            // unchanged, and raises SelectedEvent. Nothing happens without a subscriber or when
            // the conversion yields null.
            if (selectItem != null && SelectedEvent != null)
            {
                RosterContactsArgs arg = new RosterContactsArgs();
                if (selectItem is RosterContactsArgs)
                {
                    arg = (RosterContactsArgs)selectItem;
                }
                else
                {
                    arg = RosterContactsManager.GetContactsArgs(selectItem, _myUserInfo, _isShowMyDevice, false);
                }

                if (arg != null)
                {
                    this.SelectedEvent(arg, null, this._multiAVChatRoom == null);
                }
            }
        }

        private void hiddenTipFrm()
        {
            // Hides and disposes the current tip window, if there is one, and forgets it.
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        private void showTipFrm(string showTip)
        {
            Point mousePos = Control.MousePosition;
            // This drops the reference to any earlier window, so callers close it with
            // hiddenTipFrm first, as timerTip_Tick does.
            _frmShowTipCommon = null;
            // Blank text leaves no window open.
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }

            _frmShowTipCommon = new FrmShowTipCommon(showTip, mousePos);
            // 4 is the Win32 SW_SHOWNOACTIVATE value, so the tip appears without taking focus from
            // the list.
            ShowWindow(_frmShowTipCommon.Handle, 4);
        }
    }
}
