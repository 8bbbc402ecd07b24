using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.status;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Controls.Classes;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Framework.Configuration;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.VirtualGroup;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Controls;
using IMPP.Client.Forms;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.Business.RosterManager;
using UserAudioStatus = IMPP.UI.SkinControl.ChatListSubItem.UserAudioStatus;
using IMPP.Common;
using IMPP.UI.SkinControl;
using MediaSlider;
using Microsoft.DirectX.DirectSound;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Services;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.MultiAVManage.Classes;

namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    /// Load must be called after construction: the constructor takes no room, and nearly every
    /// handler below dereferences _chatRoom. The IChatRoomJoinOrLeaveListener interface lets the
    /// room call proccessJoin and proccessLeave directly once Load has registered this control with
    /// addChatRoomJoinOrLeaveListener.
    /// </summary>
    public class UCMultiAVChatRoomMember : ChatListBox, IChatRoomJoinOrLeaveListener
    {
        #region << 成 员 定 义 >>

        /// <summary>
        /// The row the current tooltip was last armed for. Hover handlers compare the hovered row
        /// against it so that moving within the same row does not restart the tip timer; the
        /// mouse-leave handler clears it so re-entering the same row can show the tip again.
        /// </summary>
        private ChatListSubItem _oldChatListSubItem;
        /// <summary>
        /// The row currently under the mouse, set by every hover handler. The left-click branch of
        /// OnMouseClick also reads it to decide whether a click landed in that row's
        /// GroupTipRectangle.
        /// </summary>
        private ChatListSubItem _chatListSubItem;

        /// <summary>
        /// Delays tooltips by 150 ms (set in the constructor). Enabling it arms a tip;
        /// timerTip_Tick disables it again, so each arming shows at most one tip.
        /// </summary>
        private Timer _timerShowTip;
        /// <summary>
        /// The tooltip form on screen, or null. hiddenTipFrm disposes it and sets it to null, so
        /// showTipFrm creates a fresh form for each tip.
        /// </summary>
        private FrmShowTipCommon _frmShowTipCommon;
        /// <summary>
        /// One-second timer started by MouseEnterHead; on each tick timer_Tick shows a user card
        /// only when the hovered row differs from the one whose card is already shown.
        /// </summary>
        private Timer _showVisitingCardTimer;
        /// <summary>
        /// Row whose head the mouse is over; set on MouseEnterHead and cleared on MouseLeaveHead.
        /// </summary>
        private ChatListSubItem _selectVisitingCardItem;
        /// <summary>
        /// Row whose card is currently shown; timer_Tick compares it with _selectVisitingCardItem
        /// to avoid recreating the card for the same row on every tick.
        /// </summary>
        private ChatListSubItem _showVisitingCardItem;
        private frmUserInfoShow _userInfoShow;
        /// <summary>
        /// Set when OccupantLoaded (or the parent's HandleCreated) arrives while the worker is
        /// still busy; RunWorkerCompleted then starts one more run, so several requests during one
        /// load collapse into a single reload.
        /// </summary>
        private bool _isWaitExecute;
        private ChatRoom _chatRoom;
        /// <summary>
        /// Text for the next tooltip; hover handlers write it and timerTip_Tick passes it to
        /// showTipFrm.
        /// </summary>
        private string _showMsgBackup = string.Empty;
        private Color _backColor = Color.FromArgb(238, 238, 238);
        /// <summary>
        /// Title text read through OnLineMemeberString. While a load is running it holds the
        /// loading text set in DoWork; otherwise the getter overwrites it with the helper's
        /// online-count string.
        /// </summary>
        private string _groupTitle = string.Empty;
        private bool _isSearchLoading = true;
        /// <summary>
        /// Loads the member list off the UI thread. WorkerSupportsCancellation is enabled in Load,
        /// and the disposal handler calls CancelAsync, which the loading loops poll through
        /// CancellationPending.
        /// </summary>
        private System.ComponentModel.BackgroundWorker workLoadOccupants = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// The one group node that holds every member and child-group row. It is created lazily by
        /// AddSubItem or AddGroupSubItem and set back to null by SearchGroupMember, which then
        /// rebuilds it.
        /// </summary>
        private ChatListItem _chatGroupItem;
        /// <summary>
        /// True while DoWork is loading. It suppresses the per-row MemberChangeEvent in AddSubItem,
        /// UpdateStatus and NewMembersAdded, and keeps OnLineMemeberString returning the loading
        /// text; RunWorkerCompleted clears it and raises the event once.
        /// </summary>
        private bool _isInit;
        /// <summary>
        /// Counts AddSubItem calls across the control's lifetime; every 50th call pumps the message
        /// queue with Application.DoEvents.
        /// </summary>
        private int _addCount = 0;
        /// <summary>
        /// Passed to the member context menu builder on right-click, except when the current user
        /// hosts the joined video room for this chat, where true is passed instead.
        /// </summary>
        private bool _isMultiAVStatus = false;

        /// <summary>
        /// Used by showTipFrm with nCmdShow 4, the Win32 SW_SHOWNOACTIVATE command, so the tooltip
        /// form appears without taking focus away from the list.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion

        #region 属 性 定 义        

        /// <summary>
        /// 获取或者设置成员列表的背景颜色
        /// </summary>
        public Color ControlBackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                // The same colour goes to the control, the group rows and the member rows, and
                // Refresh repaints at once so the change is visible without waiting for another
                // invalidation.
                this._backColor = value;
                this.BackColor = this._backColor;
                this.ItemColor = this._backColor;
                this.SubItemColor = this._backColor;

                this.Refresh();
            }
        }

        /// <summary>
        /// 群成员在线人数
        /// </summary>
        public string OnLineMemeberString
        {
            get
            {
                // Outside a load the title is recomputed from the helper's rows for this room name
                // on every read. During a load the cached _groupTitle, the loading text, is
                // returned instead, so listeners reading it from MemberChangeEvent see that text.
                if (!this._isInit)
                {
                    this._groupTitle = UCMultiAVChatRoomMemberHelper.OnLineMemeberString(this._chatRoom.ChatRoomJid.Name);
                }

                return this._groupTitle;
            }
        }

        /// <summary>
        /// 是否正在加载搜索成员列表
        /// </summary>
        public bool IsSearchLoading
        {
            get
            {
                return this._isSearchLoading;
            }
            set
            {
                this._isSearchLoading = value;
            }
        }

        #endregion

        #region 事 件 定 义

        /// <summary>
        /// 群成员状态发生变更事件处理程序
        /// </summary>
        public event MemberChangeHandler MemberChangeEvent;

        /// <summary>
        /// 群成员备注姓名发生更改事件处理程序
        /// </summary>
        public event RosterRemarksChangeHandler RosterRemarksChangeEvent;

        /// <summary>
        /// Payload of MemberAdded: Jid is the member's Jid, and Name is the roster remark for that
        /// Jid, or an empty string when RosterRemarksManager has none.
        /// </summary>
        public class EventMemberArgs : EventArgs
        {
            public string Name { get; set; }
            public string Jid { get; set; }
        }

        /// <summary>
        /// Raised by AddSubItem only when a brand-new row is built; rows reused from the helper
        /// cache do not raise it.
        /// </summary>
        public event MemberAddHandler MemberAdded;
        /// <summary>
        /// 群成员控件加载成员列表结束，仅用于虚拟群工作组，兼容xmpp过慢导致空白问题
        /// </summary>
        public event EventHandler MemberListLoaded;
        /// <summary>
        /// 引发群成员状态发生变更时间
        /// </summary>
        private void OnRaiseMemberChangeEvent()
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null call. Exceptions from
            // listeners are logged and swallowed so the caller's update continues.
            MemberChangeHandler handler = this.MemberChangeEvent;
            if (handler != null)
            {
                try
                {
                    handler();
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }

            }
        }

        /// <summary>
        /// 鼠标离开成员类别时,显示类别描述文字事件         
        /// </summary>
        private void UCChatRoomMember_MouseLeaveContains(object sender, ChatListSubItemEventArgs e)
        {
            // Only resets when a hovered row was recorded, so leaving an area for which no hover
            // handler ran does not touch the timer or the tip form.
            if (this._chatListSubItem == null)
            {
                return;
            }

            this._oldChatListSubItem = null;
            this._chatListSubItem = null;

            // Disabling the timer cancels a tip that has not appeared yet; hiddenTipFrm removes
            // one already on screen. Clearing _showMsgBackup keeps a late tick from showing stale
            // text.
            this._timerShowTip.Enabled = false;
            this._showMsgBackup = string.Empty;
            this.hiddenTipFrm();
        }

        /// <summary>
        /// 群成员头像更改时，群成员列表对应的信息也需要更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
        {
            if (sender != null)
            {
                // The sender is cast straight to UserInfo, so a sender of any other type throws
                // here. FindItemAll returns this user's rows from every room registered in the
                // helper, keyed by room name, so one avatar change updates the user's rows in all
                // open member lists.
                UserInfo userInfo = (UserInfo)sender;

                if (userInfo != null)
                {
                    Dictionary<string, ChatListSubItem> itemList = UCMultiAVChatRoomMemberHelper.FindItemAll(userInfo.Jid);

                    if (itemList == null || itemList.Count == 0)
                    {
                        return;
                    }

                    // The head-image type follows the user's presence when they are an occupant of
                    // this room (chat gives Online_56, xa gives Leave_56, anything else
                    // Offline_56); for a non-occupant the online image is used.
                    var occupant = (Occupant)this._chatRoom.Occupants[userInfo.Jid];

                    Image headImage = null;
                    if (occupant != null)
                    {
                        headImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, this.GetCustomEffigyType(occupant));
                    }
                    else
                    {
                        headImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_56);
                    }

                    // The avatar event can arrive on a non-UI thread, so the row images are
                    // assigned inside Invoke in that case.
                    if (base.InvokeRequired)
                    {
                        base.Invoke(new Action(() =>
                        {
                            foreach (var item in itemList)
                            {
                                item.Value.HeadImage = headImage;
                            }
                        }));
                    }
                    else
                    {
                        foreach (var item in itemList)
                        {
                            item.Value.HeadImage = headImage;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 鼠标移到成员类型图标时，显示成员类型描述
        /// </summary>
        private void UCChatRoomMember_MouseEnterUserAffi(object sender, ChatListSubItemEventArgs e)
        {
            // Maps the row's affiliation, compared as lowercase text, to a tooltip: admin and
            // owner get a text, every other affiliation gets none and leaves the timer off. For
            // example a row with Afflication owner stores the creator text and arms the 150 ms
            // timer.
            try
            {
                string tip = string.Empty;
                this._chatListSubItem = e.MouseOnSubItem;

                if (this._chatListSubItem == null)
                {
                    return;
                }
                // Re-entering the row already recorded does nothing, which stops the tip
                // flickering while the mouse moves over the same icon.
                if (this._chatListSubItem != this._oldChatListSubItem)
                {
                    this._oldChatListSubItem = this._chatListSubItem;

                    switch (this._chatListSubItem.Afflication.ToString().ToLower())
                    {
                        case "admin":
                            tip = "管理员";
                            break;
                        case "owner":
                            tip = "创建者";
                            break;
                        default:
                            tip = string.Empty;
                            break;
                    }

                    if (!string.IsNullOrEmpty(tip))
                    {
                        this._showMsgBackup = tip;
                        this._timerShowTip.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserAffi", ex);
            }
        }

        /// <summary>
        /// 鼠标移到音频状态图标时，显示音频状态描述
        /// </summary>
        private void UCChatRoomMember_MouseEnterMultiAVStatus(object sender, ChatListSubItemEventArgs e)
        {
            // Same flow as the affiliation tip, but keyed on the row's AudioStatus: talking,
            // closed, opened, disable and joining each have a text; any other status, such as
            // None, shows nothing. The error log reuses the affiliation handler's name.
            try
            {
                string tip = string.Empty;
                this._chatListSubItem = e.MouseOnSubItem;

                if (this._chatListSubItem == null)
                {
                    return;
                }
                if (this._chatListSubItem != this._oldChatListSubItem)
                {
                    this._oldChatListSubItem = this._chatListSubItem;

                    switch (this._chatListSubItem.AudioStatus.ToString().ToLower())
                    {
                        case "talking":
                            tip = "正在聊天";
                            break;
                        case "closed":
                            tip = "禁言";
                            break;
                        case "opened":
                            tip = "音频设备开启";
                            break;
                        case "disable":
                            tip = "未检测到设备";
                            break;
                        case "joining":
                            tip = "待加入";
                            break;
                        default:
                            tip = string.Empty;
                            break;
                    }

                    if (!string.IsNullOrEmpty(tip))
                    {
                        this._showMsgBackup = tip;
                        this._timerShowTip.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserAffi", ex);
            }
        }

        /// <summary>
        /// 延时显示提示框
        /// </summary>
        private void timerTip_Tick(object sender, EventArgs e)
        {
            // The tick disables the timer first so the tip is shown once per arming, and hides any
            // previous tip form before creating the new one.
            if (this._timerShowTip.Enabled)
            {
                this._timerShowTip.Enabled = false;
                this.hiddenTipFrm();
                this.showTipFrm(this._showMsgBackup);
            }
        }

        /// <summary>
        /// 鼠标移到子群授权按钮时显示提示
        /// </summary>
        private void UCMultiAVChatRoomMember_MouseEnterChildGroupAuth(object sender, ChatListSubItemEventArgs e)
        {
            // The speech-management tip is shown only for child-group rows whose HasGroupAuth is
            // HasAuth; rows without authority get no tip.
            try
            {
                this._chatListSubItem = e.MouseOnSubItem;

                if (this._chatListSubItem == null)
                {
                    return;
                }
                if (this._chatListSubItem != this._oldChatListSubItem && this._chatListSubItem.HasGroupAuth == ChatListSubItem.UserHasGroupAuth.HasAuth)
                {
                    this._oldChatListSubItem = this._chatListSubItem;
                    this._showMsgBackup = "发言管理";
                    this._timerShowTip.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UCMultiAVChatRoomMember_MouseEnterChildGroupAuth", ex);
            }
        }

        /// <summary>
        /// 鼠标移到子群会话按钮时显示提示
        /// </summary>
        private void UCMultiAVChatRoomMember_MouseEnterChildGroupChat(object sender, ChatListSubItemEventArgs e)
        {
            // The child-chat tip is shown for any child-group row except those marked UnChat, that
            // is when the current user may still open that child group.
            try
            {
                this._chatListSubItem = e.MouseOnSubItem;

                if (this._chatListSubItem == null)
                {
                    return;
                }
                if (this._chatListSubItem != this._oldChatListSubItem && this._chatListSubItem.HasGroupAuth != ChatListSubItem.UserHasGroupAuth.UnChat)
                {
                    this._oldChatListSubItem = this._chatListSubItem;
                    this._showMsgBackup = "子群会话";
                    this._timerShowTip.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UCMultiAVChatRoomMember_MouseEnterChildGroupChat", ex);
            }
        }

        /// <summary>
        /// 虚拟群刷新成员列表
        /// </summary>
        private void MucManager_VirtualGroupRefreshMembers()
        {
            // RefreshMembers marshals itself to the UI thread, so this handler can be raised from
            // any thread.
            this.RefreshMembers();
        }

        /// <summary>
        /// 群中新增子群
        /// </summary>
        private void _chatRoom_AddChildGroupEvent(IList<ChildGroup> obj)
        {
            // AddGroupSubItem returns early for a child group that already has a row, so repeated
            // notifications for the same group do not duplicate it.
            foreach (var group in obj)
            {
                this.AddGroupSubItem(group);
            }
        }

        /// <summary>
        /// 子群状态改变时，更新子群节点的授权状态
        /// </summary>
        private void ChatRoom_ChildGroupStatusChanged(string childGroupJid, ChildGroupStatusType type)
        {
            // The row is found by OnlyGuid equal to the child-group Jid. Join and Unauthorized map
            // to UnAuth, Leave maps to UnChat, Authorized maps to HasAuth; a status not listed
            // changes nothing. If no row matches, the event is ignored. Any exception, including
            // one raised while the group node does not exist yet, is logged.
            try
            {
                var item = this._chatGroupItem.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == childGroupJid);
                if (item == null)
                {
                    return;
                }

                switch (type)
                {
                    case ChildGroupStatusType.Join:
                        item.HasGroupAuth = ChatListSubItem.UserHasGroupAuth.UnAuth;
                        break;
                    case ChildGroupStatusType.Leave:
                        item.HasGroupAuth = ChatListSubItem.UserHasGroupAuth.UnChat;
                        // On Leave the current account may have left its last child group, so
                        // CurAccountRemovedFromChildGroup decides whether this room and its chat
                        // window should close.
                        this.CurAccountRemovedFromChildGroup((ChatRoom)IMPPManager.Instance.MucManager.GetChat(childGroupJid));
                        break;
                    case ChildGroupStatusType.Authorized:
                        item.HasGroupAuth = ChatListSubItem.UserHasGroupAuth.HasAuth;
                        break;
                    case ChildGroupStatusType.Unauthorized:
                        item.HasGroupAuth = ChatListSubItem.UserHasGroupAuth.UnAuth;
                        try
                        {
                            // Losing authority closes the speech-management window tied to this
                            // child room and the parent room. Errors are swallowed so the row's
                            // new state is still kept and the list is still repainted.
                            var childRoom = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, childGroupJid, null, "RESERVED");
                            if (childRoom != null)
                            {
                                var speechManage = frmSpeechManage.GetInstance(childRoom, this._chatRoom);
                                if (speechManage != null)
                                {
                                    speechManage.Close();
                                }
                            }
                        }
                        catch
                        {
                        }
                        break;
                }

                // HasGroupAuth is only a property, so Invalidate is needed for the new button
                // state to be drawn.
                this.Invalidate();
            }
            catch (Exception ex)
            {
                Loger.Error("ChatRoom_ChildGroupStatusChanged", ex);
            }
        }

        /// <summary>
        /// 成员权限改变时，更新成员类型
        /// </summary>
        private void _chatRoom_AuthStatusChanged(string jid, AuthStatusType type)
        {
            // Admin maps to admin, Owner to owner, and any other type clears the affiliation to
            // None. Nothing happens when the Jid has no row in the group node.
            var item = this._chatGroupItem.SubItems.OfType<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == jid);

            ChatListSubItem.UserAfflication affiliation = ChatListSubItem.UserAfflication.None;
            if (type == AuthStatusType.Admin)
            {
                affiliation = ChatListSubItem.UserAfflication.admin;
            }
            else if (type == AuthStatusType.Owner)
            {
                affiliation = ChatListSubItem.UserAfflication.owner;
            }

            if (item != null)
            {
                item.Afflication = affiliation;
            }
        }

        /// <summary>
        /// 成员在线状态改变
        /// </summary>
        private void UCMultiAVChatRoomMember_StatusChangeNotify(StatusEntity status)
        {
            // The pool reports presence for every contact, not only members, and may give a full
            // Jid with a resource, so it is reduced to the bare Jid first. UpdateStatus then
            // refreshes the row if there is one, and refreshes the AV member list in either case.
            // Exceptions are swallowed.
            try
            {
                var bareJid = new Jid(status.Jid).getBareJid();
                this.UpdateStatus(bareJid);
            }
            catch
            {
            }
        }

        #endregion

        #region  << 树 加 载 控 制 >>


        /// <summary>
        /// 加载群成员列表
        /// </summary>
        private void workLoadOccupants_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread. Loading is skipped until the parent has a window handle,
            // because row additions are marshalled with Invoke; Load hooks the parent's
            // HandleCreated to run the load again in that case.
            try
            {
                if (this == null || this.IsDisposed || !this.Parent.IsHandleCreated)
                {
                    return;
                }

                if (this.workLoadOccupants.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Set only after the early returns, and cleared in RunWorkerCompleted.
                this._isInit = true;
                
                // The occupant values are copied into an array first, so the loops below walk a
                // snapshot and are not affected by occupants added or removed while loading.
                object[] occupants = new Object[this._chatRoom.Occupants.Values.Count];
                this._chatRoom.Occupants.Values.CopyTo(occupants, 0);
                Loger.Debug("UCChatRoomMember" + this._chatRoom.ChatRoomJid.Name + "--- smack返回的数量:" + occupants.Length);

                // The loading title is set and announced only when someone listens; a listener
                // reading OnLineMemeberString during the load gets this text because _isInit is
                // now true.
                if (this.MemberChangeEvent != null)
                {
                    this._groupTitle = "正在加载成员";
                    this.OnRaiseMemberChangeEvent();
                }



                // Adds the members UserInfoManager already knows and returns the ones it does not.
                // For example, with 30 occupants of whom 25 are known, 25 rows are added here and
                // a list of 5 occupants comes back.
                var dicIsCacheMembers = AddIsCacheMember(occupants, e);
               
                if (dicIsCacheMembers.Count > 0)
                {
                    // The remaining occupants are fetched in one call, which may return fewer than
                    // asked. Every occupant missing from the result gets a placeholder UserInfo
                    // built from its Jid and is cached, so it still gets a row: asking for 5 and
                    // receiving 3 yields 2 placeholders and 5 entries in total.
                    Dictionary<Occupant, UserInfo> dicMemberList = RosterContactsManager.GetRoomMemberList(dicIsCacheMembers);
                    //如果1次获得详细信息人数少于做大一次获取人数，需要在添加一次其他人信息
                    var notHaveMembers = dicIsCacheMembers.Except(dicMemberList.Keys);
                    foreach (var occupant in notHaveMembers)
                    {
                        var vcard = new UserInfo(occupant.Jid, occupant.Jid, "男");
                        UserInfoCache.GetInstance().AddCache(occupant.Jid, vcard);
                        dicMemberList.Add(occupant, vcard);

                    }

                    if (dicMemberList.Count > 0)
                    {
                        // Skipped when the dictionary is empty; AddNoCacheMember stops at the
                        // first cancellation it sees.
                        AddNoCacheMember(dicMemberList, e);               
                    }
                    Loger.Debug("UCChatRoomMember" + this._chatRoom.ChatRoomJid.Name + "--- 调用接口获取后数量:" + dicMemberList.Count);
                }


                // Child groups are appended after the members; AddGroupSubItem skips groups that
                // already have a row.
                if (this._chatRoom.Groups != null && this._chatRoom.Groups.Count > 0)
                {
                    foreach (ChildGroup group in this._chatRoom.Groups.Values)
                    {
                        this.AddGroupSubItem(group);
                    }
                }

            }
            catch (System.Exception ex)
            {
                Loger.Error(this._chatRoom.Name, ex);
            }
        }

        /// <summary>
        /// Despite its name, returns the occupants not found by UserInfoManager, while the found
        /// ones are added at once. A cancellation sets e.Cancel and stops the loop, returning only
        /// the occupants collected so far.
        /// </summary>
        private List<Occupant> AddIsCacheMember(object[] _objs, DoWorkEventArgs e)
        {
            List<Occupant> lNoCacheOccupants = new List<Occupant>();
            int nCacheCount = 0;
            foreach (Occupant occupant in _objs)
            {
                if (this.workLoadOccupants.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                // A non-null result means the user's details are available, so the row can be
                // built immediately; a null result leaves the occupant for the batch fetch.
                UserInfo userInfo = UserInfoManager.getUserInfo(occupant.Jid, true);
                if (userInfo != null)
                {
                    nCacheCount++;
                    AddChatRoomMember(occupant, userInfo, e);
                }
                else
                {
                    lNoCacheOccupants.Add(occupant);
                }
            }
            Loger.Debug("UCChatRoomMember", this._chatRoom.ChatRoomJid.Name + "--- 缓存中存在的数量:" + nCacheCount + "\r\n");
            Loger.Debug("UCChatRoomMember", this._chatRoom.ChatRoomJid.Name + "--- 不在缓存的数量:" + lNoCacheOccupants.Count + "\r\n");
            return lNoCacheOccupants;
        }

        /// <summary>
        /// e.Argument is the isMultiAVStatus flag passed by Load to RunWorkerAsync. Runs restarted
        /// from OccupantLoaded or RunWorkerCompleted pass no argument, so Argument is null there
        /// and members are added without audio state.
        /// </summary>
        public void AddChatRoomMember(Occupant occupant, UserInfo userInfo, DoWorkEventArgs e)
        {
            bool isMultiAVStatus = false;
            if (e.Argument is bool)
            {
                isMultiAVStatus = (bool)e.Argument;
            }

            if (isMultiAVStatus)
            {
                // Starts as Joining and is replaced only for a member already Joined in the AV
                // room for this chat. Joined and banned gives Closed. Joined with Mic -1 gives
                // Disable, 0 gives Closed and 1 gives Opened; any other Mic value keeps Joining. A
                // member absent from the room stays Joining.
                var audioStatus = UserAudioStatus.Joining;

                // The AV room is matched by comparing its ChatRoomJID with this room's bare Jid;
                // the first match is used.
                var room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == this._chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (room != null && room.MemberDictionary.ContainsKey(userInfo.Jid))
                {
                    var member = room.MemberDictionary[userInfo.Jid];
                    if (member != null)
                    {
                        if (member.MemberState == MemberStateEnum.Joined && member.BannedSpeak)
                        {
                            audioStatus = UserAudioStatus.Closed;
                        }
                        else if (member.MemberState == MemberStateEnum.Joined)
                        {
                            switch (member.Mic)
                            {
                                case -1:
                                    audioStatus = UserAudioStatus.Disable;
                                    break;
                                case 0:
                                    audioStatus = UserAudioStatus.Closed;
                                    break;
                                case 1:
                                    audioStatus = UserAudioStatus.Opened;
                                    break;
                            }
                        }
                    }
                }

                this.AddMember(occupant, userInfo, audioStatus);
            }
            else
            {
                // Without the flag AddMember uses UserAudioStatus.None, which leaves the row's
                // audio state untouched.
                this.AddMember(occupant, userInfo);
            }
        }

        /// <summary>
        /// Adds the batch-fetched members one by one. A cancellation returns immediately with
        /// e.Cancel set, so the child groups are still appended afterwards by DoWork.
        /// </summary>
        private void AddNoCacheMember(Dictionary<Occupant, UserInfo> dicList, DoWorkEventArgs e)
        {
            foreach (KeyValuePair<Occupant, UserInfo> item in dicList)
            {
                if (this.workLoadOccupants.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                AddChatRoomMember(item.Key, item.Value, e);
            }



        }
        /// <summary>
        /// 对加载出来的节点进行分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void workLoadOccupants_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Clearing _isInit first makes OnLineMemeberString recompute the real title when
            // listeners read it in response to the change event. MemberListLoaded is raised with a
            // null sender.
            this._isInit = false;
            this.OnRaiseMemberChangeEvent();
            if (MemberListLoaded != null)
            {
                MemberListLoaded(null, new EventArgs());
            }
            // A reload requested during this run starts only if the run was not cancelled and the
            // worker is idle; it is started without an argument, so members come back without
            // audio state.
            if (this._isWaitExecute && !e.Cancelled && !this.workLoadOccupants.IsBusy)
            {
                this._isWaitExecute = false;
                this.workLoadOccupants.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 加载完成时初始化当前账户在所有子群是否有管理权限
        /// </summary>
        /// <param name="chatRoom"></param>
        private void _chatRoom_OccupantLoaded(com.vision.smack.muc.ChatRoom chatRoom)
        {
            // Calling RunWorkerAsync on a busy worker throws InvalidOperationException, so a
            // request during a load only sets the flag, and RunWorkerCompleted performs the
            // reload.
            if (workLoadOccupants.IsBusy)
            {
                _isWaitExecute = true;
            }
            else
            {
                this.workLoadOccupants.RunWorkerAsync();
            }

            try
            {
                // Child-group rows are those whose OnlyGuid starts with the lower-cased RESERVED
                // prefix. For each one whose room is known: not IsMyOwnGroup gives UnChat;
                // otherwise owner or admin for the current user gives HasAuth, anything else
                // UnAuth. Only rows already in the list are updated here; rows added by the new
                // load compute the same value in AddGroupSubItem.
                var groups = this._chatGroupItem.SubItems.OfType<ChatListSubItem>().Where(c => c.OnlyGuid.StartsWith("RESERVED".ToLower())).ToList();
                if (groups != null)
                {
                    foreach (var group in groups)
                    {
                        try
                        {
                            var subRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(group.OnlyGuid);

                            if (subRoom != null)
                            {
                                group.HasGroupAuth = subRoom.IsMyOwnGroup ? (HasChatRoomAdminAuth(subRoom) ? ChatListSubItem.UserHasGroupAuth.HasAuth : ChatListSubItem.UserHasGroupAuth.UnAuth) : ChatListSubItem.UserHasGroupAuth.UnChat;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion]

        #region << 群 成 员 控 制 >>

        /// <summary>
        /// 定时器来判断当前是否鼠标停留在成员头像处
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Acts only when the hovered row changed since the last card, so the one-second timer
            // can keep ticking without recreating the card for the same row.
            if (_selectVisitingCardItem != null && _selectVisitingCardItem != _showVisitingCardItem)
            {
                _showVisitingCardItem = _selectVisitingCardItem;

                // The card is 240 px wide and placed 8 px to the right of the list at the mouse's
                // height; if fewer than 240 px of working area remain, it moves to the left side
                // with a 4 px gap. For example, with controlPoint.X 1500, Width 300 and a 1920 px
                // working area, X would be 1808, leaving 112 px, so X becomes 1500 - 240 - 4 =
                // 1256.
                int width = 240;    //控件页面整体宽度
                int moveSpace = 8;
                int jianju = 4;

                //控件左上角在页面中的位置
                Point controlPoint = this.PointToScreen(this.Location);

                Point showPoint = new Point(controlPoint.X + this.Width + moveSpace, Control.MousePosition.Y);
                if ((SystemInformation.WorkingArea.Width - showPoint.X) < width)
                {
                    showPoint.X = controlPoint.X - width - jianju;
                }
                // Only one card exists at a time; the previous one is hidden and disposed before a
                // new one may be created.
                if (_userInfoShow != null)
                {
                    _userInfoShow.Hide();
                    _userInfoShow.Dispose();
                }
                // Child-group rows, whose OnlyGuid starts with the lower-cased RESERVED prefix
                // plus an underscore, get no user card; the old card is still closed for them.
                if (!string.IsNullOrEmpty(_selectVisitingCardItem.OnlyGuid) && !_selectVisitingCardItem.OnlyGuid.StartsWith("RESERVED".ToLower() + "_"))
                {
                    _userInfoShow = new frmUserInfoShow(_selectVisitingCardItem, showPoint, ChatType.P2PChat);
                    _userInfoShow.Show();
                }
            }
        }
        /// <summary>
        /// 鼠标移出群成员，定时器停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCChatRoomMember_MouseLeaveHead(object sender, ChatListSubItemEventArgs e)
        {
            // Clearing both fields lets the next entry into the same row show its card again.
            if (_selectVisitingCardItem != null)
            {
                _selectVisitingCardItem = null;
                _showVisitingCardItem = null;
            }
            if (_userInfoShow != null)
            {
                // While the cursor is over the card itself the timer keeps running and the card
                // stays; otherwise the timer stops and the card is told the pointer has left.
                if (!_userInfoShow.Bounds.Contains(Cursor.Position))
                {
                    _showVisitingCardTimer.Enabled = false;
                    _userInfoShow.PointLeave();
                }
            }
        }
        /// <summary>
        /// 鼠标移入群成员，定时器滴答滴答...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCChatRoomMember_MouseEnterHead(object sender, ChatListSubItemEventArgs e)
        {
            // Only records the row and starts the timer; the card appears on the next tick, about
            // one second later.
            _selectVisitingCardItem = e.MouseOnSubItem;
            _showVisitingCardTimer.Enabled = true;

        }

        /// <summary>
        /// 群成员备注姓名更改时，群成员列表对应的信息也需要更改
        /// </summary>
        /// <param name="roster"></param>
        private void myRoster_NickChanged(MyRoster roster)
        {
            // A null roster, or a user UserInfoManager cannot resolve, changes nothing.
            if (roster == null)
            {
                return;
            }

            var vcard = UserInfoManager.getUserInfo(roster.Jid.getBareJid(), true);   //#1704： 原为false，但是只能在好友列表联系人备注更改后才能刷新，toKen是true可以

            if (vcard == null)
            {
                return;
            }

            // FindItemAll returns the user's rows from every room, keyed by room name. Each row's
            // name is rebuilt with the display type of the room named by its key under this room's
            // domain, falling back to this room's display type when that room is not open.
            Dictionary<string, ChatListSubItem> itemList = UCMultiAVChatRoomMemberHelper.FindItemAll(vcard.Jid);
            if (itemList != null && itemList.Count > 0)
            {
                foreach (var item in itemList)
                {
                    var tmpChatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(item.Key + "@" + this._chatRoom.ChatRoomJid.Domain);
                    var remarks = GroupMemberDisplayHander.GetInstance().GetDisplayName(new Jid(vcard.Jid), tmpChatRoom != null ? tmpChatRoom.DisplayType : this._chatRoom.DisplayType);
                    // The name is shortened by RegValue.CutByteString with a limit of 9 and an
                    // ellipsis, matching the width used when rows are first built in AddSubItem.
                    item.Value.DisplayName = RegValue.CutByteString(remarks, 9, "...");    //#1751： 原为6个字符，与昵称框大小有冲突
                }

                // Raised only when at least one row was renamed.
                if (RosterRemarksChangeEvent != null)
                {
                    RosterRemarksChangeEvent();
                }
            }
        }
        /// <summary>
        /// 并发会出现新的人员需要添加,可能是从群成员事件中触发
        /// </summary>
        /// <param name="room"></param>
        /// <param name="occupantList"></param>
        private void NewMembersAdded(IList<Occupant> occupantList)
        {
            // Adds each occupant through AddListBoxUI, then raises a single change event, or none
            // while a load is running.
            foreach (var occupant in occupantList)
            {
                this.AddListBoxUI(occupant.Jid);
            }

            if (!this._isInit)
            {
                this.OnRaiseMemberChangeEvent();
            }
        }

        /// <summary>
        /// 被踢出群的Occupant集合
        /// </summary>
        /// <param name="occupantList"></param>
        private void _chatRoom_RevokeMembers(IList<Occupant> occupantList)
        {
            try
            {
                // The lock is static, so it is shared by every instance of this control. Only the
                // row is removed from the group node; its helper registration remains, so
                // AddInCache can reuse the same row if the member returns.
                lock (UCMultiAVChatRoomMember._thisLock)
                {
                    foreach (var occupant in occupantList)
                    {
                        var tagItem = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, new Jid(occupant.Jid).getBareJid());
                        if (tagItem != null)
                        {
                            this._chatGroupItem.SubItems.Remove(tagItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("_chatRoom_RevokeMembers", ex);
            }

            // Raised after the lock is released and also when the removal failed, so listeners
            // recount anyway.
            this.OnRaiseMemberChangeEvent();
        }

        /// <summary>
        /// 剔除对方出群触发
        /// </summary>
        /// <param name="chatroom"></param>
        /// <param name="jid"></param>
        private void _chatRoom_RevokeOtherFromChatRoom(ChatRoom chatroom, Jid jid)
        {
            // Events for other rooms are ignored by comparing bare Jids; the removed Jid is
            // reduced to its bare form too.
            if (chatroom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid())
            {
                this.RemoveListBoxUI(jid.getBareJid());
            }
        }

        /// <summary>
        /// 好友离开群组事件
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="jid"></param>
        private void ProcessLeave(ChatRoom chatRoom, string jid)
        {
            // Shared group-message events carry any room, so only events for this room remove a
            // row.
            if (chatRoom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid())
            {
                this.RemoveListBoxUI(jid);
            }
        }

        /// <summary>
        /// 好友生活群组事件
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="jid"></param>
        private void ProcessJoin(ChatRoom chatRoom, string jid)
        {
            if (chatRoom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid())
            {
                // A Jid with the lower-cased RESERVED prefix plus an underscore is a child group
                // and is looked up in the room's Groups; any other Jid is added as a member.
                if (jid.StartsWith("RESERVED".ToLower() + "_"))
                {
                    this.AddGroupSubItem((ChildGroup)chatRoom.Groups[jid]);
                }
                else
                {
                    this.AddListBoxUI(jid);
                }
            }
        }

        /// <summary>
        /// 群成员状态改变呢
        /// </summary>
        private void _chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occupant)
        {
            // The occupant's Jid is passed unchanged; UpdateStatus uses it as given for the helper
            // lookup and its bare form for the occupant lookup.
            this.UpdateStatus(occupant.Jid);
        }

        /// <summary>
        /// 释放控件资源
        /// </summary>
        private void UCChatRoomMember_Disposed(object sender, EventArgs e)
        {
            try
            {
                // 释放群成员退出或加入事件
                GroupMessageManager.GetInstance().LeaveWorkGroupEvent -= this.ProcessLeave;
                GroupMessageManager.GetInstance().JoinWorkGroupEvent -= this.ProcessJoin;

                this._chatRoom.removeChatRoomJoinOrLeaveListener(this);
                this._chatRoom.RevokeMembers -= new ChatRoom.RevokeMembersHandler(_chatRoom_RevokeMembers);
                this._chatRoom.RevokeOtherFromChatRoom -= new ChatRoom.RevokeOtherFromChatRoomHandler(_chatRoom_RevokeOtherFromChatRoom);
                this._chatRoom.OccupantStatusChanged -= new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
                this._chatRoom.OccupantLoaded -= new ChatRoom.OccupantLoadedHandler(_chatRoom_OccupantLoaded);
                this._chatRoom.AuthStatusChanged -= new ChatRoom.AuthStatusChangedHandler(_chatRoom_AuthStatusChanged);
                _showVisitingCardTimer.Tick -= new EventHandler(timer_Tick);
                this.MouseEnterHead -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterHead);
                this.MouseLeaveHead -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveHead);
                this.MouseEnterSubItemText -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterDisplayName);
                this.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
                this.MouseLeaveSubItemContains -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveContains);

                // 注销虚拟群刷新成员列表的时间
                IMPPManager.Instance.MucManager.VirtualGroupRefreshMembers -= MucManager_VirtualGroupRefreshMembers;
                _timerShowTip.Tick -= new EventHandler(this.timerTip_Tick);
                CustomEffigyManager.CustomEffigyPublicChanged -= CustomEffigyManager_CustomEffigyChanged;

                //释放状态改变事件
                StatusCachePool.GetInstance().StatusChangeNotify -= UCMultiAVChatRoomMember_StatusChangeNotify;
                var mngr = IMPPManager.Instance.RosterManager;

                //中止异步线程加载
                this.workLoadOccupants.CancelAsync();

                // Rows stay registered in the helper after this control is gone, and AddInCache
                // hands them to the next member list for the same room, so their links to this
                // control and its group node are cleared here.
                foreach (var item in this._chatGroupItem.SubItems)
                {
                    item.Parent = null;
                    item.OwnerListItem = null;
                }
                // NickChanged was subscribed per member row, so it is removed from every roster
                // the roster manager holds.
                foreach (var roster in mngr.RosterList)
                {
                    roster.NickChanged -= new NickChangeHandler(this.myRoster_NickChanged);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UUCMultiAVChatRoomMember_Disposed", ex);
            }
        }

        /// <summary>
        /// 群成员
        /// </summary>
        private void UCChatRoomMember_MouseEnterDisplayName(object sender, ChatListSubItemEventArgs e)
        {
            try
            {
                this._chatListSubItem = e.MouseOnSubItem;

                if (this._chatListSubItem == null)
                {
                    return;
                }
                if (this._chatListSubItem != this._oldChatListSubItem)
                {
                    this._oldChatListSubItem = this._chatListSubItem;

                    // For a child-group row the tip is the group's name, used only when the Tag is
                    // a ChildGroup with the same Jid and a non-empty name; otherwise there is no
                    // tip.
                    if (this._chatListSubItem.OnlyGuid.StartsWith("RESERVED".ToLower()))
                    {
                        if (_chatListSubItem.Tag is ChildGroup && (_chatListSubItem.Tag as ChildGroup).Jid == _chatListSubItem.OnlyGuid && !string.IsNullOrEmpty((_chatListSubItem.Tag as ChildGroup).Name))
                        {
                            _showMsgBackup = (_chatListSubItem.Tag as ChildGroup).Name;
                        }
                        else
                        {
                            _showMsgBackup = string.Empty;
                        }
                    }
                    else
                    {
                        // For a member the tip shows the name without the roster remark, using
                        // this room's display type.
                        _showMsgBackup = GroupMemberDisplayHander.GetInstance().GetDisplayNameWithOutRemark(new Jid(this._chatListSubItem.OnlyGuid), this._chatRoom.DisplayType);

                    }

                    if (_showMsgBackup != string.Empty)
                    {
                        this._timerShowTip.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserName", ex);
            }
        }

        /// <summary>
        /// 为成员类型头像添加事件
        /// </summary>
        public void AddMouseEnterUserAffi()
        {
            // Removing before adding keeps the affiliation handler subscribed exactly once; the
            // audio-status handler is dropped, so the icon hover shows member roles.
            this.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(this.UCChatRoomMember_MouseEnterUserAffi);
            this.MouseEnterUserAffi += new ChatListBox.ChatListSubItemEventHandler(this.UCChatRoomMember_MouseEnterUserAffi);
            this.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(this.UCChatRoomMember_MouseEnterMultiAVStatus);
        }

        /// <summary>
        /// 去掉成员类型头像事件添加
        /// </summary>
        public void RemoveMouseEnterUserAffi()
        {
            // The reverse switch: the icon hover shows audio-status descriptions instead of roles.
            this.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(this.UCChatRoomMember_MouseEnterUserAffi);
            this.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(this.UCChatRoomMember_MouseEnterMultiAVStatus);
            this.MouseEnterUserAffi += new ChatListBox.ChatListSubItemEventHandler(this.UCChatRoomMember_MouseEnterMultiAVStatus);
        }

        /// <summary>
        /// 群成员初始化中
        /// </summary>
        /// <returns></returns>
        public bool IsInitMember()
        {
            return this._isInit;
        }

        /// <summary>
        /// 搜索群成员
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="key"></param>
        public void SearchGroupMember(ChatRoom chatRoom, string key)
        {
            // Clears the list and drops the group node under the static _lockObj, so AddSubItem
            // rebuilds the node. Rows registered in the helper are reused through AddInCache. Each
            // match is added only if no row has its Jid, with no audio state; a match that is not
            // an occupant keeps the default offline status because SetChatListSubItemStatus
            // returns on a null occupant.
            this._isSearchLoading = true;

            try
            {
                lock (_lockObj)
                {
                    _chatGroupItem = null;
                    this.Items.Clear();

                    var list = GroupMemberManager.SearchMember(chatRoom, key);

                    foreach (var member in list)
                    {
                        if (member != null)
                        {
                            var items = this.GetSubItemsByOnlyGuid(member.Jid);
                            if (items == null || items.Length == 0)
                            {
                                this.AddMember((Occupant)chatRoom.Occupants[member.Jid], UserInfoManager.GetUserInfoCache(member.Jid), UserAudioStatus.None);
                            }
                        }
                    }

                    this.OnRaiseMemberChangeEvent();

                    // With a key, only child groups whose Name contains it (case-sensitive) are
                    // added; with an empty key all child groups are shown.
                    if (chatRoom.Groups != null && chatRoom.Groups.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            foreach (ChildGroup group in chatRoom.Groups.Values)
                            {
                                if (group.Name.Contains(key))
                                {
                                    this.AddGroupSubItem(group);
                                }
                            }
                        }
                        else
                        {
                            foreach (ChildGroup group in chatRoom.Groups.Values)
                            {
                                AddGroupSubItem(group);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(this._chatRoom.Name, ex);
            }

            // Reset after the catch, so the flag clears even when the search failed.
            this._isSearchLoading = false;
        }
        #endregion
        #region <<for Roster>>
        public void AddRosterAddedListener(MyRoster p_myRoster)
        {

            // Subscribes nickname changes for the roster entry with this bare Jid, if the roster
            // manager has one.
            var mngr = IMPPManager.Instance.RosterManager;
            var roster = mngr.GetRosterByJid(p_myRoster.Jid.getBareJid());

            if (roster != null)
            {
                roster.NickChanged += new NickChangeHandler(this.myRoster_NickChanged);
            }
        }

        #endregion

        #region <<刷新群聊聊成员数据,主要用于临时会话添加成员后刷新成员列表>>

        /// <summary>
        /// 刷新群聊聊成员数据,主要用于临时会话添加成员后刷新成员列表
        /// </summary>
        public void RefreshMembers()
        {
            try
            {
                // Re-invokes itself on the UI thread, so all the work below runs there.
                if (base.InvokeRequired)
                {
                    base.Invoke(new Action(() =>
                    {
                        this.RefreshMembers();
                    }));
                }
                else
                {
                    // Same two-phase loading as DoWork, but synchronous and without cancellation:
                    // known users first, then one batch fetch with placeholders for anyone the
                    // fetch misses. Existing rows are not duplicated because AddSubItem reuses or
                    // skips rows for Jids already present.
                    var occupants = new Object[this._chatRoom.Occupants.Values.Count];
                    this._chatRoom.Occupants.Values.CopyTo(occupants, 0);

                    List<Occupant> occusNo = new List<Occupant>();
                    int cacheCount = 0;
                    foreach (Occupant occupant in occupants)
                    {
                        UserInfo userInfo = UserInfoManager.getUserInfo(occupant.Jid, true);
                        if (userInfo != null)
                        {
                            cacheCount++;
                            // Audio state is left as it is for both known and fetched users here.
                            this.AddMember(occupant, userInfo, UserAudioStatus.None);
                        }
                        else
                        {
                            occusNo.Add(occupant);
                        }
                    }

                    if (occusNo.Count > 0)
                    {
                        Dictionary<Occupant, UserInfo> dicList = RosterContactsManager.GetRoomMemberList(occusNo);

                        //如果1次获得详细信息人数少于做大一次获取人数，需要在添加一次其他人信息
                        var notHaveMembers = occusNo.Except(dicList.Keys);
                        foreach (var occupant in notHaveMembers)
                        {
                            var vcard = new UserInfo(occupant.Jid, occupant.Jid, "男");
                            UserInfoCache.GetInstance().AddCache(occupant.Jid, vcard);
                            dicList.Add(occupant, vcard);
                        }

                        if (dicList.Count > 0)
                        {
                            foreach (KeyValuePair<Occupant, UserInfo> item in dicList)
                            {
                                this.AddMember(item.Key, item.Value);
                            }

                        }
                    }

                    if (this._chatRoom.Groups != null && this._chatRoom.Groups.Count > 0)
                    {
                        foreach (ChildGroup group in this._chatRoom.Groups.Values)
                        {
                            this.AddGroupSubItem(group);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("RefreshMembers", ex);
            }
        }
        #endregion

        #region << 鼠 标 事 件 >>

        /// <summary>
        /// 双击成员或子群打开会话窗口
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            try
            {
                // Interconnect groups do not open any chat from the member list.
                if (this._chatRoom != null && this._chatRoom.IsInterconnectGroup)      //#1909: 互联单位群,不走单聊的通道
                {
                    return;
                }

                ChatListSubItem chatListSubItem = base.SelectSubItem;
                if (chatListSubItem == null)
                {
                    return;
                }

                // A child-group row opens that child room's chat window, if the MUC manager
                // returns a ChatRoom for its Jid.
                if (chatListSubItem.Tag is ChildGroup)
                {
                    var childChat = IMPPManager.Instance.MucManager.GetChat((chatListSubItem.Tag as ChildGroup).Jid);
                    if (childChat != null && childChat is ChatRoom)
                    {
                        UtilsForm.ShowChatFrmLevel(childChat, false);
                    }
                    return;
                }

                UserInfo userInfo = chatListSubItem.Tag as UserInfo;
                // A member opens a one-to-one chat only when it has a non-blank CompanyID and
                // chatAble is not "0"; other users, including placeholders, do nothing.
                if (userInfo == null || string.IsNullOrWhiteSpace(userInfo.CompanyID) || userInfo.chatAble == "0")
                {
                    return;
                }

                // A member Jid with the child-group prefix is opened as a group chat instead of a
                // one-to-one chat.
                if (!userInfo.Jid.StartsWith("RESERVED".ToLower() + "_"))
                {
                    UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, userInfo.Jid, null, null), false);
                }
                else
                {
                    var chatRoom = IMPPManager.Instance.MucManager.GetChat(userInfo.Jid);
                    if (chatRoom != null && chatRoom is ChatRoom)
                    {
                        UtilsForm.ShowChatFrmLevel(chatRoom, false);    //#1749
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("OnDoubleClick", ex);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    ChatListSubItem chatListSubItem = base.SelectSubItem;
                    if (chatListSubItem == null)
                    {
                        return;
                    }

                    if (chatListSubItem.Tag is UserInfo)
                    {
                        UserInfo userInfo = (UserInfo)chatListSubItem.Tag;
                        if (userInfo == null || string.IsNullOrWhiteSpace(userInfo.CompanyID))
                        {
                            return;
                        }

                        // The member menu gets true for its third argument only when this chat's
                        // AV room is a video room, it is the room the user joined, and the current
                        // user is its host; otherwise it gets _isMultiAVStatus.
                        var avroom = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == this._chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                        if (avroom != null && avroom.Pattern == PatternEnum.Video && avroom.RoomID == AVRoomManager.Instance.JoinRoomID && IMPPManager.Instance.UserInfo.Jid == avroom.CompereJID)
                        {
                            ChatRoomContextMenuFactory.BuildChatRoomMemberContextMenu(this._chatRoom, userInfo, true).Show(this, e.X, e.Y);
                        }
                        else
                        {
                            ChatRoomContextMenuFactory.BuildChatRoomMemberContextMenu(this._chatRoom, userInfo, this._isMultiAVStatus).Show(this, e.X, e.Y);
                        }
                    }
                    else if (chatListSubItem.Tag is ChildGroup)
                    {
                        string jid = (chatListSubItem.Tag as ChildGroup).Jid;
                        var room = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, jid, null, "RESERVED");
                        //如果属性为空则重新查询
                        if (room != null && string.IsNullOrEmpty(room.Name))
                        {
                            var backWorker = new System.ComponentModel.BackgroundWorker();
                            backWorker.DoWork += QueryGroupName_DoWork;
                            backWorker.RunWorkerAsync(room);
                        }
                        ChatRoomContextMenuFactory.BuildChildGroupContextMenu(this._chatRoom, room, chatListSubItem.HasGroupAuth).Show(this, e.X, e.Y);
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error("OnDoubleClick", ex);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (_chatListSubItem != null)
                {
                    // A left click on the group-tip area of the hovered row toggles a member's
                    // speaking ban, but only when the user has joined an AV room.
                    if (_chatListSubItem.GroupTipRectangle.Contains(e.X, e.Y) && !string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))         //主持禁言/开启
                    {
                        var joinedRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                        var occupant = this.SelectSubItem.Tag as UserInfo;
                        // Only the host may toggle, and only for members in Joined state; the
                        // member is taken from the selected row's UserInfo.
                        if (joinedRoom.CompereJID == IMPPManager.Instance.UserInfo.Jid && occupant != null && joinedRoom.MemberDictionary.ContainsKey(occupant.Jid) && joinedRoom.MemberDictionary[occupant.Jid].MemberState == MemberStateEnum.Joined)
                        {
                            var member = joinedRoom.MemberDictionary[occupant.Jid];
                            // The ban is flipped locally and the row updated before the request is
                            // sent. Banned shows Closed; unbanned shows the microphone state: 0
                            // Closed, 1 Opened, anything else Disable. A member with Mic 1 goes
                            // Opened, then Closed on one click, then Opened again on the next.
                            var banned = !member.BannedSpeak;
                            member.BannedSpeak = banned;

                            this._chatListSubItem.AudioStatus = UserAudioStatus.Closed;
                            if (!member.BannedSpeak)
                            {
                                switch (member.Mic)
                                {
                                    case 0:
                                        this._chatListSubItem.AudioStatus = UserAudioStatus.Closed;
                                        break;
                                    case 1:
                                        this._chatListSubItem.AudioStatus = UserAudioStatus.Opened;
                                        break;
                                    default:
                                        this._chatListSubItem.AudioStatus = UserAudioStatus.Disable;
                                        break;
                                }
                            }
                            else
                            {
                                this._chatListSubItem.AudioStatus = UserAudioStatus.Closed;
                            }

                            AVRoomManager.Instance.SetBannedSpeakRequest(joinedRoom.RoomID, joinedRoom.ChatRoomJID, member.JID, banned);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查询群详细信息，主要是更新当前节点上的群描述信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryGroupName_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Runs on its own worker thread. The name is written only if the room still has
                // none, so a name set meanwhile by another path is kept.
                var room = (ChatRoom)e.Argument;
                string mucJid = room.ChatRoomJid.getBareJid();
                MucInforDTO mucDetailInfo = ServiceManager.MUCWService.queryMucInforByJID(mucJid);
                var newMucInfoDto = WorkGroupExtendManager.GetInstance().ConvertOldType(mucDetailInfo);
                if (newMucInfoDto != null && !string.IsNullOrEmpty(newMucInfoDto.naturalname) && string.IsNullOrEmpty(room.Name))
                {
                    room.Name = newMucInfoDto.naturalname;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("QueryGroupName_DoWork", ex);
            }
        }
        #endregion

        #region << 方 法 区 >>
        /// <summary>
        /// 给群节点加上子节点-群用户
        /// </summary>
        /// <param name="occupant">群成员信息</param>
        /// <param name="userInfo">User账户信息</param>
        /// <param name="userAudioStatus">音频状态</param>
        private void AddMember(Occupant occupant, UserInfo userInfo, UserAudioStatus userAudioStatus = UserAudioStatus.None)
        {
            // A missing UserInfo adds nothing. The audio status is applied, with IsJoinedAudioChat
            // set, only when it compares greater than None and AddSubItem returned a row; a null
            // return means a row for that Jid already existed outside the helper cache.
            if (userInfo == null)
            {
                return;
            }

            ChatListSubItem item = this.AddSubItem(occupant, userInfo);
            if (item != null && userAudioStatus > UserAudioStatus.None)
            {
                item.AudioStatus = userAudioStatus;
                item.IsJoinedAudioChat = true;
            }
        }
        #endregion
        #region <<for IChatRoomJoinOrLeaveListener >>

        /// <summary>
        /// 加入成员的情况下触发
        /// </summary>
        public void proccessJoin(PresenceMucResponse presence)
        {
            //new监听群成员变化事件
            if (presence.item != null && this.IsHandleCreated)
            {
                this.AddListBoxUI(presence.item.jid);
            }
        }

        /// <summary>
        /// 成员离开群的情况下触发
        /// </summary>
        public void proccessLeave(PresenceMucResponse presence)
        {
            try
            {
                // A leave only recomputes the row's status from the room's current occupants; rows
                // are removed through ProcessLeave, RevokeMembers or RevokeOtherFromChatRoom.
                // Exceptions, such as a presence without an item, are swallowed.
                var bareJid = new Jid(presence.item.jid).getBareJid();
                //刷新用户列表
                this.UpdateStatus(bareJid);
            }
            catch
            {
            }
        }

        #endregion

        #region << Private method >>

        /// <summary>
        /// 为群节点添加子节点：群成员
        /// </summary>
        /// <param name="occupant">群成员信息</param>
        /// <param name="userInfo">User账户信息</param>
        /// <param name="isMultiAVStatus">是否为待加入音视频的成员</param>
        /// <returns></returns>
        private ChatListSubItem AddSubItem(Occupant occupant, UserInfo userInfo, bool isMultiAVStatus = false)
        {
            // Every 50th call pumps pending messages, so long loads such as RefreshMembers on the
            // UI thread keep repainting; for example 120 adds pump at the 50th and 100th.
            this._addCount++;
            if (this._addCount % 50 == 0)
            {
                Application.DoEvents();
            }

            if (this._chatGroupItem == null)
            {
                // The group node is created once and added to Items on the UI thread; it is
                // assigned before the add, so the code below has a node even if the control was
                // disposed and the add was skipped.
                this.IconSizeMode = ChatListItemIcon.Image16 | ChatListItemIcon.Image32;
                this._chatGroupItem = new ChatListItem();
                this._chatGroupItem.Bounds = new System.Drawing.Rectangle(0, 1, 200, 133);
                this._chatGroupItem.IsOpen = true;
                this._chatGroupItem.IsTwinkleHide = false;
                this._chatGroupItem.OwnerChatListBox = this;
                this._chatGroupItem.TwinkleSubItemNumber = 0;
                this._chatGroupItem.Text = "成员";

                if (base.InvokeRequired)
                {
                    base.Invoke(new Action(() =>
                    {
                        if (!this.IsDisposed)
                        {
                            base.Items.Add(this._chatGroupItem, true);//添加节点
                        }
                    }));
                }
                else
                {
                    if (!this.IsDisposed)
                    {
                        base.Items.Add(this._chatGroupItem, true);//添加节点
                    }
                }
            }

            // A row already registered in the helper for this room is reused: re-added to the
            // node, re-parented and its status refreshed. It returns early, so MemberAdded and the
            // change event are not raised for it.
            var cacheItem = this.AddInCache(userInfo.Jid);
            if (cacheItem != null)
            {
                if (userInfo != null)
                {
                    var cacheRoster = IMPPManager.Instance.RosterManager.GetRosterByJid(userInfo.Jid);
                    if (cacheRoster != null)
                    {
                        cacheRoster.NickChanged += new NickChangeHandler(this.myRoster_NickChanged);
                    }
                }

                return cacheItem;
            }

            // A row present in the list but not in the helper means the member is already shown,
            // so null is returned and no second row is built.
            if (this.GetSubItemsByOnlyGuid(userInfo.Jid).Length != 0)
            {
                return null;
            }

            ChatListSubItem item = new ChatListSubItem();
            item.Bounds = new System.Drawing.Rectangle(0, 27, 200, 53);

            if (userInfo != null)
            {
                var roster = IMPPManager.Instance.RosterManager.GetRosterByJid(userInfo.Jid);
                if (roster != null)
                {
                    roster.NickChanged += new NickChangeHandler(this.myRoster_NickChanged);
                }

                // The display name follows the room's display type and is cut with the same limit
                // of 9 as in myRoster_NickChanged.
                var displayName = GroupMemberDisplayHander.GetInstance().GetDisplayName(new Jid(userInfo.Jid), this._chatRoom.DisplayType);
                item.DisplayName = RegValue.CutByteString(displayName, 9, "...");
            }
            else
            {
                item.DisplayName = occupant.Nick;
            }

            // Starts with the offline head image; SetChatListSubItemStatus replaces it with the
            // presence-based one after the row is added.
            var effigyManager = new CustomEffigyManager(userInfo, CustomEffigyType.Offline_56);
            item.HeadImage = effigyManager.CustomEffigyImage;
            item.HeadRect = new System.Drawing.Rectangle(5, 33, 40, 40);
            item.ID = 0U;
            item.IpAddress = null;
            item.IsTwinkle = false;
            item.IsTwinkleHide = false;
            item.IsVip = true;
            item.NicName = userInfo.Mobile;
            // OnlyGuid holds the Jid and is the key every lookup in this control uses.
            item.OnlyGuid = userInfo.Jid;
            item.OwnerListItem = this._chatGroupItem;
            item.Parent = this;
            item.PersonalMsg = "";
            item.PlatformTypes = PlatformType.None;
            item.Status = ChatListSubItem.UserStatus.Offline;
            item.Tag = userInfo;
            item.TcpPort = 0;
            item.UpdPort = 0;

            // The flag comes from AddListBoxUI when the AV room did not yet list this member, so
            // the row shows Joining.
            if (isMultiAVStatus)
            {
                item.IsJoinedAudioChat = true;
                item.AudioStatus = UserAudioStatus.Joining;
            }

            // The row must be in the list before its status is set, and the status needs the
            // occupant for affiliation and presence.
            LockAddSubItem(item);
            SetChatListSubItemStatus(occupant, userInfo, item);

            // Registering under the room name lets later status, leave and nickname events find
            // the row through the helper.
            UCMultiAVChatRoomMemberHelper.AddItem(this._chatRoom.ChatRoomJid.Name, item);

            if (MemberAdded != null)
            {
                var args = new EventMemberArgs();
                args.Jid = userInfo.Jid;
                args.Name = RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid, "");
                MemberAdded(this, args);
            }

            // During a load the change event is held back; RunWorkerCompleted raises it once at
            // the end.
            if (!this._isInit)
            {
                this.OnRaiseMemberChangeEvent();
            }

            UCMultiAVChatRoomMemberHelper.AddItem(this._chatRoom.ChatRoomJid.Name, item);
            return item;
        }

        /// <summary>
        /// 查找缓存中此人员
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        private ChatListSubItem AddInCache(string jid)
        {
            // The lookup is by room name and Jid. Status is refreshed on a thread-pool task with
            // the current occupant; SetChatListSubItemStatus marshals the row updates to the UI
            // thread itself.
            var cacheItem = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, jid);

            if (cacheItem != null) //再控件缓存中找到该项，直接添加到列表
            {
                LockAddSubItem(cacheItem);

                cacheItem.Parent = this;//设置父控件
                Task.Factory.StartNew(() =>
                {
                    var tmpOccupant = (Occupant)_chatRoom.Occupants[jid];
                    var tmpUserInfo = (UserInfo)cacheItem.Tag;

                    SetChatListSubItemStatus(tmpOccupant, tmpUserInfo, cacheItem);
                });

                return cacheItem;
            }

            return null;
        }

        /// <summary>
        /// 结合UI显示
        /// </summary>
        /// <param name="jid"></param>
        private void AddListBoxUI(string jid)
        {
            try
            {
                // Works on the bare Jid. Nothing is added unless the Jid is an occupant and
                // UserInfoManager returns a UserInfo with a non-empty Jid.
                var bareJid = new Jid(jid).getBareJid();
                var occupant = (Occupant)this._chatRoom.Occupants[bareJid];
                if (occupant != null)
                {
                    UserInfo userInfo = UserInfoManager.getUserInfo(occupant.Jid, true);
                    //不在好友中，没有细节信息
                    if (userInfo == null || userInfo.Jid == null || userInfo.Jid == "")
                    {
                        return;
                    }
                    bool isInMultiAv = false;
                    // When this chat's AV room already has members but not this one, ChangeMember
                    // is called for the Jid and the row is flagged to show Joining.
                    var room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == this._chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                    if (room != null && room.MemberDictionary.Count > 0 && !room.MemberDictionary.ContainsKey(userInfo.Jid))
                    {
                        room.ChangeMember(userInfo.Jid);
                        isInMultiAv = true;
                    }
                    this.AddSubItem(occupant, userInfo, isInMultiAv);

                    // For a temporary voice room, the open temporary chat window's AV member list
                    // also gets the member as Joining if that list has no row for it yet.
                    if (room != null && room.ChatRoomType == ChatRoomTypeEnum.Temp && room.Pattern == PatternEnum.Voice)
                    {
                        var tempForm = Application.OpenForms.OfType<frmTempChatRoom>().Where(c => c._chatRoom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                        if (tempForm != null && tempForm.MultiAudioChatPanel.MemberListControl.GetSubItemsByOnlyGuid(userInfo.Jid).Count() < 1)
                        {
                            tempForm.SetMultiAVMemberStatus(tempForm.MultiAudioChatPanel.MemberListControl, userInfo.Jid, UserAudioStatus.Joining);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("AddListBoxUI", ex);
            }
        }

        /// <summary>
        /// 界面移除账户
        /// </summary>
        /// <param name="item"></param>
        private void RemoveListBoxUI(string jid)
        {
            if (string.IsNullOrWhiteSpace(jid))
            {
                return;
            }

            // The row is looked up in the helper by bare Jid; nothing is removed unless it is
            // registered there, but the change event is raised in any case.
            ChatListSubItem item = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, new Jid(jid).getBareJid());
            if (item != null)
            {
                //子群
                if (jid.StartsWith("RESERVED".ToLower()))
                {
                    try
                    {
                        // A child-group row is located again in the group node by the Jid as
                        // given, removed with its helper entry on the UI thread, and the child
                        // room's status handler added in AddGroupSubItem is detached.
                        var tagItem = this._chatGroupItem.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == jid);
                        if (base.InvokeRequired)
                        {
                            base.Invoke(new Action(() =>
                            {
                                this._chatGroupItem.SubItems.Remove((tagItem));

                                //虚拟群移除成员列表中子群时，缓存中需要同时清出子群
                                UCMultiAVChatRoomMemberHelper.RemoveItem(this._chatRoom.ChatRoomJid.Name, item);
                            }));
                        }
                        else
                        {
                            this._chatGroupItem.SubItems.Remove(tagItem);
                            UCMultiAVChatRoomMemberHelper.RemoveItem(this._chatRoom.ChatRoomJid.Name, item);
                        }

                        //将子群取消授权事件同步到父群用户列表
                        var chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(jid);
                        if (chatRoom != null)
                        {
                            chatRoom.ChildGroupStatusChanged -= new ChatRoom.ChildGroupStatusChangedHandler(ChatRoom_ChildGroupStatusChanged);
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("虚拟群移除成员列表中子群异常", ex);
                    }
                }
                else
                {
                    //将成员在会话管理成员列表中移除
                    if (base.InvokeRequired)
                    {
                        // Member rows are removed from the node and unregistered from the helper,
                        // so a returning member gets a new row rather than the old one.
                        base.Invoke(new Action(() =>
                        {
                            this._chatGroupItem.SubItems.Remove(item);

                            //退群后不再保留缓存
                            UCMultiAVChatRoomMemberHelper.RemoveItem(this._chatRoom.ChatRoomJid.Name, item);
                        }));
                    }
                    else
                    {
                        this._chatGroupItem.SubItems.Remove(item);
                        UCMultiAVChatRoomMemberHelper.RemoveItem(this._chatRoom.ChatRoomJid.Name, item);
                    }
                }
            }

            this.OnRaiseMemberChangeEvent();

        }

        /// <summary>
        /// 界面更新状态
        /// </summary>
        /// <param name="item"></param>
        private void UpdateStatus(string jid)
        {
            if (string.IsNullOrWhiteSpace(jid))
            {
                return;
            }

            var bareJid = new Jid(jid).getBareJid();
            // The row is looked up with the Jid exactly as passed, the occupant with its bare
            // form; the status and leave handlers strip the resource before calling.
            ChatListSubItem item = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, jid);
            Occupant tempOccupant = (Occupant)this._chatRoom.Occupants[bareJid];
            if (item != null)
            {
                UserInfo tempUserInfo = (UserInfo)item.Tag;

                SetChatListSubItemStatus(tempOccupant, tempUserInfo, item);
            }

            // The AV member list for this room is refreshed even when this control has no row for
            // the Jid.
            MultiplayerAVRoomUpdater.RefreshMemberList(this._chatRoom);

            if (!this._isInit)
            {
                this.OnRaiseMemberChangeEvent();
            }
        }

        private void SetChatListSubItemStatus(Occupant occupant, UserInfo userInfo, ChatListSubItem chatListSubItem)
        {
            // Without an occupant the row keeps whatever state it has.
            if (occupant == null)
            {
                return;
            }

            ChatListSubItem.UserAfflication affiliation = ChatListSubItem.UserAfflication.None;
            // Affiliation strings are matched exactly in lowercase; anything else maps to None.
            switch (occupant.Affiliation)
            {
                case "admin":
                    affiliation = ChatListSubItem.UserAfflication.admin;
                    break;
                case "owner":
                    affiliation = ChatListSubItem.UserAfflication.owner;
                    break;
                default:
                    affiliation = ChatListSubItem.UserAfflication.None;
                    break;
            }
            // Presence is read from the status pool once and used for both the status and the head
            // image: chat gives Online and Online_56, xa gives Leave and Leave_56, any other value
            // Offline and Offline_56. For example, owner with xa shows the owner icon, Leave and
            // the Leave_56 image.
            var onlineStatus = StatusCachePool.GetInstance().GetStatus(occupant.Jid).Status;
            ChatListSubItem.UserStatus status = this.GetUserStatus(onlineStatus);

            CustomEffigyType customEffigyType = this.GetCustomEffigyType(occupant, onlineStatus);
            Image headImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, customEffigyType);

            // The image is resolved on the calling thread and only the three assignments run on
            // the UI thread.
            if (base.InvokeRequired)
            {
                base.Invoke(new Action(() =>
                {
                    chatListSubItem.HeadImage = headImage;
                    chatListSubItem.Afflication = affiliation;
                    chatListSubItem.Status = status;
                }));
            }
            else
            {
                chatListSubItem.HeadImage = headImage;
                chatListSubItem.Afflication = affiliation;
                chatListSubItem.Status = status;
            }
        }

        /// <summary>
        /// Same exact-string mapping as in SetChatListSubItemStatus, returned instead of applied.
        /// </summary>
        private ChatListSubItem.UserAfflication GetUserAfflication(Occupant occupant)
        {
            ChatListSubItem.UserAfflication affiliation = ChatListSubItem.UserAfflication.None;
            switch (occupant.Affiliation)
            {
                case "admin":
                    affiliation = ChatListSubItem.UserAfflication.admin;
                    break;
                case "owner":
                    affiliation = ChatListSubItem.UserAfflication.owner;
                    break;
                default:
                    affiliation = ChatListSubItem.UserAfflication.None;
                    break;
            }
            return affiliation;
        }

        /// <summary>
        /// When no status is given, or an empty one, it is read from the status pool; chat gives
        /// Online_56, xa gives Leave_56, and any other value gives Offline_56.
        /// </summary>
        private CustomEffigyType GetCustomEffigyType(Occupant occupant, string status = null)
        {
            CustomEffigyType customEffigyType = CustomEffigyType.Offline_56;
            if (string.IsNullOrEmpty(status))
            {
                status = StatusCachePool.GetInstance().GetStatus(occupant.Jid).Status;
            }
            switch (status)
            {
                case "chat":
                    customEffigyType = CustomEffigyType.Online_56;
                    break;
                case "xa":
                    customEffigyType = CustomEffigyType.Leave_56;
                    break;
                default:
                    customEffigyType = CustomEffigyType.Offline_56;
                    break;
            }

            return customEffigyType;
        }

        /// <summary>
        /// chat maps to Online, xa to Leave, and any other value, including null, to Offline.
        /// </summary>
        private ChatListSubItem.UserStatus GetUserStatus(string onlineStatus)
        {
            ChatListSubItem.UserStatus status = ChatListSubItem.UserStatus.Offline;
            switch (onlineStatus)
            {
                case "chat":
                    status = ChatListSubItem.UserStatus.Online;
                    break;
                case "xa":
                    status = ChatListSubItem.UserStatus.Leave;
                    break;
                default:
                    status = ChatListSubItem.UserStatus.Offline;
                    break;
            }

            return status;
        }

        /// <summary>
        /// 隐藏提示框
        /// </summary>
        private void hiddenTipFrm()
        {
            // Disposing and nulling the form means showTipFrm builds a new one for every tip.
            if (this._frmShowTipCommon != null)
            {
                this._frmShowTipCommon.Hide();
                this._frmShowTipCommon.Dispose();
                this._frmShowTipCommon = null;
            }
        }

        /// <summary>
        /// 显示提示框
        /// </summary>
        private void showTipFrm(string showTip)
        {
            // The mouse position is taken before the text check so the tip appears where the
            // cursor was when the timer fired; blank text shows nothing.
            Point p = Control.MousePosition;

            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }

            this._frmShowTipCommon = new FrmShowTipCommon(showTip, p);
            this._frmShowTipCommon.TopMost = true;
            ShowWindow(this._frmShowTipCommon.Handle, 4);
        }

        /// <summary>
        /// Static, so shared by every instance; in this control only RevokeMembers takes it.
        /// </summary>
        private static Object _thisLock = new Object();
        /// <summary>
        /// Per-instance lock around the duplicate check and insert, since rows can be added from
        /// the worker, tasks and the UI thread.
        /// </summary>
        private object _addItemLock = new object();
        /// <summary>
        /// 加同步锁
        /// </summary>
        /// <param name="item"></param>
        private void LockAddSubItem(ChatListSubItem item)
        {
            // Only rows tagged with UserInfo or ChildGroup are accepted; any other row is logged
            // and dropped.
            if (item.Tag == null || !(item.Tag is UserInfo) && !(item.Tag is ChildGroup))
            {
                Loger.Error("UCMultiAVChatRoomMember", "要添加到用户列表的子项的Tag中用户信息缺失！");
                return;
            }

            // Re-invokes itself on the UI thread, so the duplicate check and insert below run
            // there.
            if (base.InvokeRequired)
            {
                base.Invoke(new Action(() =>
                {
                    this.LockAddSubItem(item);
                }));
                return;
            }
            if (base.IsDisposed)
            {//此时异步线程可能还未退出，避免死锁 
                return;
            }

            lock (_addItemLock)
            {
                string jid = "";
                if (item.Tag is UserInfo)
                {
                    jid = (item.Tag as UserInfo).Jid;
                }
                else if (item.Tag is ChildGroup)
                {
                    jid = (item.Tag as ChildGroup).Jid;
                }
                // The Jid is compared only with member rows; a row is added, and the list
                // re-sorted, when no member row has it. Child-group duplicates are filtered
                // earlier in AddGroupSubItem.
                if (this._chatGroupItem.SubItems.OfType<ChatListSubItem>().Where(c => c.Tag is UserInfo).Where(c => (c.Tag as UserInfo).Jid == jid).Count() == 0)
                {
                    this._chatGroupItem.SubItems.Add(item);//添加成员
                    this._chatGroupItem.SubItems.Sort();
                }

            }
        }

        /// <summary>
        ///为群节点添加子节点：子群
        /// </summary>
        private bool AddGroupSubItem(ChildGroup group)
        {
            var addSucceed = false;
            try
            {
                // The same lazy node creation as in AddSubItem, so child groups can be shown even
                // before any member.
                if (this._chatGroupItem == null)
                {//增加 与主界面的统一效果 
                    this.IconSizeMode = ChatListItemIcon.Image16 | ChatListItemIcon.Image32;
                    this._chatGroupItem = new ChatListItem();
                    this._chatGroupItem.Bounds = new System.Drawing.Rectangle(0, 1, 200, 133);
                    this._chatGroupItem.IsOpen = true;
                    this._chatGroupItem.IsTwinkleHide = false;
                    this._chatGroupItem.OwnerChatListBox = this;
                    this._chatGroupItem.TwinkleSubItemNumber = 0;
                    this._chatGroupItem.Text = "成员";

                    if (base.InvokeRequired)
                    {
                        base.Invoke(new Action(() =>
                        {
                            if (!this.IsDisposed)
                            {
                                base.Items.Add(this._chatGroupItem, true);//添加节点
                            }
                        }));
                    }
                    else
                    {
                        if (!this.IsDisposed)
                        {
                            base.Items.Add(this._chatGroupItem, true);//添加节点
                        }
                    }
                }

                // A missing group or Jid returns false; a group that already has a row returns
                // true without adding one.
                if (group == null || string.IsNullOrEmpty(group.Jid))
                {
                    return addSucceed;
                }

                string groupJid = group.Jid;
                if (this._chatGroupItem.SubItems.OfType<ChatListSubItem>().Where(c => c.OnlyGuid == groupJid).ToList().Count > 0)      //已经有此子群，不重复添加
                {
                    return true;
                }

                ChatListSubItem item = new ChatListSubItem();
                item.Bounds = new System.Drawing.Rectangle(0, 27, 200, 53);
                item.DisplayName = RegValue.CutByteString(group.Name, 15, "...");

                var chat = IMPPManager.Instance.MucManager.GetChat(group.Jid);
                MucInfoDTO mucInfo = new MucInfoDTO();
                string oldImageUrl = string.Empty;
                // When no chat is open for the child group, cached room info is read and the last
                // IMAGE expansion becomes the fallback avatar URL.
                if (chat == null)
                {
                    mucInfo = MemoryCacheHelper.GetMucInfo(group.Jid, true);
                    if (mucInfo != null)
                    {
                        foreach (OfMucRoomExpansion tmpEntity in mucInfo.mucexpansion)
                        {
                            if (tmpEntity.type == "IMAGE")
                            {
                                oldImageUrl = tmpEntity.expansion;
                            }
                        }
                    }
                }

                var childRoom = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, group.Jid, null, null);
                // No row is created when the child room cannot be obtained, and false is returned.
                if (childRoom != null)
                {
                    if (!string.IsNullOrEmpty(oldImageUrl) && string.IsNullOrEmpty(childRoom.Extend.Portrait))      //原来的头像Jid不再后台发送，开始只有Url存储在OfRoomExpansion中; 后台统一发送头像Jid
                    {
                        childRoom.Extend.Portrait = oldImageUrl;
                    }

                    var tmpUserInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(childRoom);
                    var customEffigyImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(tmpUserInfo, CustomEffigyType.Online_56);

                    item.HeadImage = customEffigyImage;
                    item.HeadRect = new System.Drawing.Rectangle(5, 33, 40, 40);
                    item.ID = 0U;
                    item.IpAddress = null;
                    item.IsTwinkle = false;
                    item.IsTwinkleHide = false;
                    item.IsVip = true;
                    // The subtitle is the group description cut with a limit of 6: taken from the
                    // cached room info when no chat is open, otherwise from the child room, and
                    // empty when there is none.
                    item.NicName = chat == null ? (mucInfo != null && !string.IsNullOrEmpty(mucInfo.description) ? RegValue.CutByteString(mucInfo.description, 6, "...") : "") : (!string.IsNullOrEmpty(childRoom.description) ? RegValue.CutByteString(childRoom.description, 6, "...") : "");
                    item.OnlyGuid = group.Jid;
                    item.OwnerListItem = this._chatGroupItem;
                    item.Parent = this;
                    item.PersonalMsg = "";
                    item.PlatformTypes = PlatformType.None;
                    item.Status = ChatListSubItem.UserStatus.Online;
                    item.Tag = group;
                    item.TcpPort = 0;
                    item.UpdPort = 0;
                    item.IsChildGroup = true;

                    // Not the user's own group gives UnChat; own group with owner or admin gives
                    // HasAuth; otherwise UnAuth.
                    item.HasGroupAuth = childRoom.IsMyOwnGroup ? (HasChatRoomAdminAuth(childRoom) ? ChatListSubItem.UserHasGroupAuth.HasAuth : ChatListSubItem.UserHasGroupAuth.UnAuth) : ChatListSubItem.UserHasGroupAuth.UnChat; //子群拥有

                    LockAddSubItem(item);

                    UCMultiAVChatRoomMemberHelper.AddItem(this._chatRoom.ChatRoomJid.Name, item);
                    addSucceed = true;

                    // Subscribed once per added row; RemoveListBoxUI detaches it when the child
                    // group leaves the list.
                    childRoom.ChildGroupStatusChanged += new ChatRoom.ChildGroupStatusChangedHandler(ChatRoom_ChildGroupStatusChanged);



                }
            }
            catch (Exception ex)
            {
                Loger.Error("AddGroupSubItem", ex);
            }
            return addSucceed;

        }

        /// <summary>
        ///判断该用户是否对该房间是Owner或者Admin
        /// </summary>
        private bool HasChatRoomAdminAuth(ChatRoom chatRoom)
        {
            // Scans a snapshot of the occupants for the current user's bare Jid with owner or
            // admin affiliation; a null room or one with no occupants gives false.
            bool hasAuth = false;
            if (chatRoom != null && chatRoom.Occupants.Count > 0)
            {
                object[] objs = new Object[chatRoom.Occupants.Count];
                chatRoom.Occupants.Values.CopyTo(objs, 0);

                foreach (Occupant occupant in objs)
                {
                    if ((new Jid(occupant.Jid).getBareJid() == IMPPManager.Instance.UserInfo.Jid))
                    {
                        if ("owner" == occupant.Affiliation || "admin" == occupant.Affiliation)
                        {
                            hasAuth = true;
                            break;
                        }
                    }
                }
            }
            return hasAuth;
        }

        private void ChangeNormalMode(Form _frm)
        {
            // A full-screen video panel is switched back to normal mode before its window is
            // closed.
            if (_frm is IMultiplayerAVUI)
            {
                var avUI = _frm as IMultiplayerAVUI;
                if (avUI.MultiVideoPanel != null && avUI.MultiVideoPanel.FullScreen)
                {
                    avUI.MultiVideoPanel.ChangeFullScreenMode();
                }
            }
        }

        /// <summary>
        /// 刚把当前账户从子群中移除时调用，用于关闭视频会话界面
        /// </summary>
        /// <param name="chatRoom"></param>
        private void CurAccountRemovedFromChildGroup(ChatRoom chatRoom)
        {
            // Does nothing while the current user is still an occupant of this room, or when the
            // child group has no row here.
            try
            {
                if (chatRoom == null)
                {
                    return;
                }

                if (this._chatRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))     //虚拟群对应的视频会话正在进行中，忽略。
                {
                    return;
                }

                var item = this._chatGroupItem.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == chatRoom.ChatRoomJid.getBareJid());
                if (item == null)        //当前账户不在虚拟群对应的子群中，忽略
                {
                    return;
                }

                // Every other child group is checked, skipping the one just left; finding the user
                // in any of them stops the search.
                var existInOtherChildGroup = false;
                foreach (ChildGroup childGroup in this._chatRoom.Groups.Values)    //判断当前账户是否还在其他子群中
                {
                    if (childGroup.Jid == chatRoom.ChatRoomJid.getBareJid())    //跳过刚刚剥离的子群
                    {
                        continue;
                    }

                    var childRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(childGroup.Jid);
                    if (childRoom != null && childRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))        //还在其他子群中，则无需后续处理
                    {
                        existInOtherChildGroup = true;
                        break;
                    }
                }

                if (!existInOtherChildGroup)      //已经剥离了所有子群，则关闭视频会话和chatRoom
                {
                    // With no child group left, this room is removed from the MUC manager and its
                    // open chat window closed.
                    IMPPManager.Instance.MucManager.RemoveJidChat(_chatRoom);

                    var form = UtilsForm.GetChatOpenForm(_chatRoom);
                    if (form != null)
                    {
                        ChangeNormalMode(form);            //#1653: polycom全屏情况下，先退群再退出视频时CefSharp报错

                        form.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("CurAccountRemovedFromChildGroup", ex);
            }
        }
        #endregion

        /// <summary>
        /// Static, so a search in one member list waits for a search in any other.
        /// </summary>
        static object _lockObj = new object();
        /// <summary>
        /// Registers only the global avatar, virtual-group and status subscriptions plus the tip
        /// timer; room-specific wiring happens in Load.
        /// </summary>
        public UCMultiAVChatRoomMember()
        {
            CustomEffigyManager.CustomEffigyPublicChanged += CustomEffigyManager_CustomEffigyChanged;

            this._timerShowTip = new System.Windows.Forms.Timer();
            this._timerShowTip.Interval = 150;
            this._timerShowTip.Tick += new EventHandler(this.timerTip_Tick);

            // 注册虚拟群刷新成员列表的时间
            IMPPManager.Instance.MucManager.VirtualGroupRefreshMembers += MucManager_VirtualGroupRefreshMembers;

            // 状态改变事件
            StatusCachePool.GetInstance().StatusChangeNotify += new StatusNotifyHandler(UCMultiAVChatRoomMember_StatusChangeNotify);
        }
        public void Load(ChatRoom chatRoom, bool isMultiAVStatus = false)
        {
            // Calling Load a second time while the worker is busy throws, because RunWorkerAsync
            // rejects a busy worker.
            this._chatRoom = chatRoom;
            this._isMultiAVStatus = isMultiAVStatus;
            this._chatRoom.addChatRoomJoinOrLeaveListener(this);
            this._chatRoom.RevokeMembers += new ChatRoom.RevokeMembersHandler(_chatRoom_RevokeMembers);
            this._chatRoom.RevokeOtherFromChatRoom += new ChatRoom.RevokeOtherFromChatRoomHandler(_chatRoom_RevokeOtherFromChatRoom);
            this._chatRoom.OccupantStatusChanged += new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
            this._chatRoom.OccupantLoaded += new ChatRoom.OccupantLoadedHandler(_chatRoom_OccupantLoaded);
            this._chatRoom.AddChildGroupEvent += new Action<IList<ChildGroup>>(_chatRoom_AddChildGroupEvent);
            this._chatRoom.AuthStatusChanged += new ChatRoom.AuthStatusChangedHandler(_chatRoom_AuthStatusChanged);

            this.Disposed += new EventHandler(UCChatRoomMember_Disposed);
            this.MouseEnterHead += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterHead);
            this.MouseLeaveHead += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveHead);
            this.MouseEnterSubItemText += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterDisplayName);
            this.MouseEnterUserAffi += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
            this.MouseLeaveSubItemContains += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveContains);
            this.MouseEnterChildGroupAuth += new ChatListBox.ChatListSubItemEventHandler(UCMultiAVChatRoomMember_MouseEnterChildGroupAuth);
            this.MouseEnterChildGroupChat += new ChatListBox.ChatListSubItemEventHandler(UCMultiAVChatRoomMember_MouseEnterChildGroupChat);
            GroupMessageManager.GetInstance().LeaveWorkGroupEvent += this.ProcessLeave;
            GroupMessageManager.GetInstance().JoinWorkGroupEvent += this.ProcessJoin;

            this.workLoadOccupants.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workLoadOccupants_DoWork);
            this.workLoadOccupants.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workLoadOccupants_RunWorkerCompleted);
            this.workLoadOccupants.WorkerSupportsCancellation = true;
            // The flag travels as e.Argument into DoWork, where it selects the audio-aware member
            // add.
            this.workLoadOccupants.RunWorkerAsync(isMultiAVStatus);
            // That load is skipped while the tab page has no handle (a window's constructor calls Load): run it once it has one.
            if (this.Parent != null && !this.Parent.IsHandleCreated)
            {
                // If the first run is still busy when the handle appears, only _isWaitExecute is
                // set, and RunWorkerCompleted then reloads without the flag.
                this.Parent.HandleCreated += (s, a) => { if (workLoadOccupants.IsBusy) _isWaitExecute = true; else workLoadOccupants.RunWorkerAsync(isMultiAVStatus); };
            }
            // Role icons are 17 by 17: owner first, then admin.
            var memberDuty = new ImageList();
            memberDuty.ImageSize = new Size(17, 17);
            memberDuty.ColorDepth = ColorDepth.Depth24Bit;
            memberDuty.Images.Add(ResManager<Image>.Resource("chatroom_member_owner"));
            memberDuty.Images.Add(ResManager<Image>.Resource("chatroom_member_admin"));
            this.DrawMemeberDuty = memberDuty;

            // Audio-status icons, also 17 by 17: talking, closed, opened and disable.
            var memberAudioStatus = new ImageList();
            memberAudioStatus.ImageSize = new Size(17, 17);
            memberAudioStatus.ColorDepth = ColorDepth.Depth24Bit;
            memberAudioStatus.Images.Add(ResManager<Image>.Resource("multivideo_voice_talking_normal"));
            memberAudioStatus.Images.Add(ResManager<Image>.Resource("multivideo_voice_closed"));
            memberAudioStatus.Images.Add(ResManager<Image>.Resource("multivideo_voice_opened_normal"));
            memberAudioStatus.Images.Add(ResManager<Image>.Resource("multivideo_voice_disable"));
            this.DrawMemeberAudioStatus = memberAudioStatus;

            // Child-group buttons are 26 by 16, each with normal, hover and pressed images.
            var childGroupAuth = new ImageList();
            childGroupAuth.ImageSize = new Size(26, 16);
            childGroupAuth.ColorDepth = ColorDepth.Depth24Bit;
            childGroupAuth.Images.Add(ResManager<Image>.Resource("childgroup_auth_normal"));
            childGroupAuth.Images.Add(ResManager<Image>.Resource("childgroup_auth_hover"));
            childGroupAuth.Images.Add(ResManager<Image>.Resource("childgroup_auth_down"));
            this.DrawChildGroupAuth = childGroupAuth;
            var childGroupChat = new ImageList();
            childGroupChat.ImageSize = new Size(26, 16);
            childGroupChat.ColorDepth = ColorDepth.Depth24Bit;
            childGroupChat.Images.Add(ResManager<Image>.Resource("childgroup_chat_normal"));
            childGroupChat.Images.Add(ResManager<Image>.Resource("childgroup_chat_hover"));
            childGroupChat.Images.Add(ResManager<Image>.Resource("childgroup_chat_down"));
            this.DrawChildGroupChat = childGroupChat;
            this.ArrowColor = System.Drawing.Color.FromArgb(34, 140, 136);
            this.VipFontColor = System.Drawing.Color.FromArgb(73, 73, 73);
            this.ForeColor = System.Drawing.Color.FromArgb(34, 140, 136);
            this.BackColor = IMPPManager.SessionColor;
            this.ItemColor = IMPPManager.SessionColor;
            this.SubItemColor = IMPPManager.SessionColor;
            this.ResumeLayout(false);

            // The card timer is only configured here; it starts when the mouse enters a member's
            // head.
            _showVisitingCardTimer = new System.Windows.Forms.Timer();
            _showVisitingCardTimer.Interval = 1000;
            _showVisitingCardTimer.Tick += new EventHandler(timer_Tick);
        }
    }
}
