/*
 * Shows the occupants of one chat room in a ChatListBox under a single "成员" (members) group and
 * keeps that list in step with the room's events. Load binds a ChatRoom, subscribes to its join,
 * leave, revoke, status and occupant-loaded events, and starts a BackgroundWorker. The worker adds
 * members found in the user cache first, then fetches the rest through RosterContactsManager and
 * makes a placeholder UserInfo for any JID still unresolved. Every add goes through AddSubItem,
 * which reuses items registered per room name in UCMultiAVChatRoomMemberHelper, marshals list
 * changes to the UI thread, and applies role, status and head image. Hover timers open tip bubbles
 * and visiting cards, clicks open a P2P chat or a context menu, and the Disposed handler unhooks
 * what Load hooked and cancels the worker.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.status;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.control;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Controls.Classes;
using IMPP.Client.Framework.Configuration;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterManager;
using IMPP.Client.Business.MultiAVManage;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    /// <summary>
    /// 会议中聊天室成员列表
    /// 该控件暂时只适应会议聊天中
    /// </summary>
    public class UCChatRoomMember : ChatListBox, IChatRoomJoinOrLeaveListener
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of this control; it serialises the
        /// clear-and-rebuild in SearchGroupMember, while _thisLock below guards the removals in
        /// _chatRoom_RevokeMembers.
        /// </summary>
        private static object lockObj = new object();
        private static object _thisLock = new object();

        /// <summary>
        /// Win32 ShowWindow, called here only by showTipFrm to display the tip bubble window.
        /// </summary>
        [DllImport("user32.dll")]  //引入命名空间:using System.Runtime.InteropServices;
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);//设置窗体显示 
        /// <summary>
        /// _oldChatListSubItem remembers the last sub-item a hover tip was evaluated for, so moving
        /// within the same item does not restart the tip timer; MouseLeaveContains clears both
        /// references.
        /// </summary>
        private ChatListSubItem _oldChatListSubItem;  //鼠标滑过单个成员
        private ChatListSubItem _chatListSubItem;   //鼠标单个成员
        /// <summary>
        /// One-shot 150 ms timer created in the constructor; each hover handler enables it and
        /// timerTip_Tick disables it before showing showMsgBackup.
        /// </summary>
        private Timer _timerShowTip;                //显示注释定时器
        private FrmShowTipCommon _frmShowTipCommon;
        /// <summary>
        /// Text for the next tip bubble, written by the hover handlers and reset when the mouse
        /// leaves the item.
        /// </summary>
        private string showMsgBackup = string.Empty;
        private Color _backColor = Color.FromArgb(238, 238, 238);
        /// <summary>
        /// Set for the duration of SearchGroupMember and read by outside code through
        /// IsSearchLoading.
        /// </summary>
        private bool isSearchLoading = false;
        /// <summary>
        /// Created in Load with a 1000 ms interval and enabled by MouseEnterHead, so a visiting
        /// card appears about a second after the mouse rests on a head image.
        /// </summary>
        private Timer _showVisitingCardTimer;
        /// <summary>
        /// timer_Tick opens a card only when the selected item differs from the one already shown,
        /// so one steady hover yields one card instead of a new card every second.
        /// </summary>
        private ChatListSubItem _selectVisitingCardItem;  //选中的名片item
        private ChatListSubItem _showVisitingCardItem;    //正在显示的名片item
        private frmUserInfoShow _userInfoShow;
        /// <summary>
        /// Set when OccupantLoaded arrives while the worker is still running; RunWorkerCompleted
        /// then starts the worker exactly once more, however many loads were queued.
        /// </summary>
        bool isWaitExecute = false;  //对多次加载workLoadOccupants_DoWork方法使用
        /// <summary>
        /// The single group every member sits under; AddSubItem creates it on first use, and
        /// SearchGroupMember sets it to null so the next add creates it again.
        /// </summary>
        private ChatListItem chatGroupItem;
        /// <summary>
        /// Runs workLoadOccupants_DoWork; handlers and cancellation support are attached in Load,
        /// and Disposed calls CancelAsync.
        /// </summary>
        private BackgroundWorker workLoadOccupants = new BackgroundWorker();

        /// <summary>
        /// The setter pushes the colour to the control, to group items and to sub-items, then
        /// repaints at once.
        /// </summary>
        public Color ControlBackColor
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                this.BackColor = this._backColor;
                base.ItemColor = this._backColor;
                base.SubItemColor = this._backColor;
                this.Refresh();
            }
        }
        #region 成员列表显示的信息包含成员个数
      
        private string _groupTitle = string.Empty;
        private ChatRoom _chatRoom;

        /// <summary>
        /// While no load is running the title is refetched from the helper by room name; during a
        /// load (_isInit true) the cached _groupTitle is returned, which DoWork sets to "正在加载成员"
        /// (loading members). Requires Load to have set _chatRoom.
        /// </summary>
        public string OnLineMemeberString
        {
            get
            {
                if (!_isInit)
                {
                    _groupTitle = UCMultiAVChatRoomMemberHelper.OnLineMemeberString(this._chatRoom.ChatRoomJid.Name);
                }
                return _groupTitle;
            }
        }
        public bool IsSearchLoading
        {
            get { return isSearchLoading; }
            set
            {
                this.isSearchLoading = value;
            }
        }

        public event MemberChangeHandler MemberChangeEvent;

        /// <summary>
        /// Copies the delegate to a local so an unsubscribe between the null check and the call
        /// cannot null it; handlers run on the calling thread (the worker thread when called from
        /// DoWork), and any exception they throw is logged and swallowed.
        /// </summary>
        private void OnRaiseMemberChangeEvent()
        {
            MemberChangeHandler handler = MemberChangeEvent;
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
        #endregion

        #region 成员变为更改也在这个控件进行处理
        public event RosterRemarksChangeHandler RosterRemarksChangeEvent;
        #endregion

        /// <summary>
        /// Raised by AddSubItem for each newly built sub-item, carrying the member's JID and roster
        /// remark; items reused from the helper cache do not raise it.
        /// </summary>
        public event MemberAddHandler MemberAdded;

        /// <summary>
        /// Does nothing if no item is being hovered; otherwise clears both hover references so
        /// re-entering the same item is treated as new, stops a pending tip and closes any shown
        /// one.
        /// </summary>
        private void UCChatRoomMember_MouseLeaveContains(object sender, ChatListSubItemEventArgs e)
        {
            if (_chatListSubItem == null)
                return;

            this._oldChatListSubItem = null;
            this._chatListSubItem = null;

            this._timerShowTip.Enabled = false;
            this.showMsgBackup = string.Empty;
            hiddenTipFrm();
        }

        /// <summary>
        /// Subscribed to the static CustomEffigyPublicChanged in the constructor, so it fires for
        /// any user's avatar change; sender must be a UserInfo. FindItemAll returns the user's
        /// items across rooms, but the occupant is looked up in this control's room, and nothing
        /// changes if the user is not an occupant here.
        /// </summary>
        private void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
        {
            if (sender == null)
                return;

            UserInfo userInfo = sender as UserInfo;
            if (userInfo == null)
                return;

            var itemList = UCMultiAVChatRoomMemberHelper.FindItemAll(userInfo.Jid);
            if (itemList == null || itemList.Count == 0)
                return;
            if (this._chatRoom == null || this._chatRoom.Occupants == null)
                return;
            // A null result means the JID is not an occupant of this room.
            Occupant occupant = (Occupant)this._chatRoom.Occupants[userInfo.Jid];
            if (occupant == null)
                return;
            // The image is built on the raising thread; only the assignments below are marshalled
            // to the UI thread.
            Image image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, GetCustomEffigyType(occupant));
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    foreach (var item in itemList)
                        item.Value.HeadImage = image;
                }));
                return;
            }
            foreach (var item in itemList)
                item.Value.HeadImage = image;
        }


        #region 加载群成员
        //后台线程加载组内成员
        private void workLoadOccupants_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; any exception is logged and DoWork returns normally, so
            // RunWorkerCompleted still clears _isInit and raises the change event.
            try
            {
                if (this == null || this.IsDisposed || !this.Parent.IsHandleCreated)
                    return;
                // Honours a CancelAsync issued before the run reached this point; e.Cancel makes
                // RunWorkerCompleted skip any queued rerun.
                if (workLoadOccupants.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // While true, AddSubItem and UpdateStatus skip their per-member change events and
                // OnLineMemeberString returns the loading title; RunWorkerCompleted resets it.
                _isInit = true;
                // Copies the occupant values into an array so the loop below walks a snapshot
                // taken here rather than the room's live collection.
                object[] objs = new object[_chatRoom.Occupants.Values.Count];
                _chatRoom.Occupants.Values.CopyTo(objs, 0);
                Loger.Debug("UCChatRoomMember"+_chatRoom.ChatRoomJid.Name+"--- smack返回的数量:" + objs.Length.ToString());
                // Raised once up front so subscribers can show the loading title before any member
                // is added.
                if (MemberChangeEvent != null)
                {
                    _groupTitle = "正在加载成员";  //还没请求后台获取昵称所有先显示无昵称
                    OnRaiseMemberChangeEvent();
                }
                //先把缓存中的数据写进UI，写不进的添加到gets集合里
                List<Occupant> gets = AddIsCacheMember(objs, e);

                // Example: 10 occupants with 7 in the cache gives 7 added by AddIsCacheMember and
                // 3 in gets; if the lookup returns 2 of them, 1 gets a placeholder below and
                // AddNoCacheMember adds all 3.
                if (gets.Count > 0)//需要从接口获取缓存中没有的
                {
                    // One batch lookup for every occupant the cache could not resolve.
                    Dictionary<Occupant, UserInfo> dicGetList = RosterContactsManager.GetRoomMemberList(gets);
                    
                    // Occupants the lookup returned no entry for.
                    List<Occupant> newGets = gets.Except(dicGetList.Keys).ToList();
                    
                    if(newGets.Any())
                    {
                        foreach(var obj in newGets)
                        {
                            // 若jid不在好友列表（花名册）中，创build一个UserInfo进行显示
                            UserInfo ui = new UserInfo(obj.Jid, obj.Jid, "男");
                            // The placeholder uses the JID for both name fields and is cached, so
                            // later getUserInfo calls for this JID find it instead of missing
                            // again.
                            UserInfoCache.GetInstance().AddCache(obj.Jid, ui);
                            dicGetList.Add(obj, ui);  
                        }
                    }

                    if (dicGetList.Count > 0)
                    {
                        AddNoCacheMember(dicGetList, e);
                    }
                    // Logged count includes the placeholders added above.
                    Loger.Debug("UCChatRoomMember"+_chatRoom.ChatRoomJid.Name+"--- 调用接口获取后数量:" + dicGetList.Count.ToString());
                }             
            }
            catch (Exception ex)
            {
                Loger.Error(this._chatRoom.Name, ex);
            }
        }

        /// <summary>
        /// Clears _isInit and raises one change event so the title reflects every member added
        /// during the run.
        /// </summary>
        private void workLoadOccupants_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _isInit = false;
            OnRaiseMemberChangeEvent();
            //进入时不加载，当再次进入是会触发该方法。不会继续触发，导致已进入的成员没有加载。
            if (isWaitExecute && !e.Cancelled)
            {
                isWaitExecute = false;
                workLoadOccupants.RunWorkerAsync();
            }
        }

        //等获取到组成员的时候，开线程后台执行所有组成员显示
        private void _chatRoom_OccupantLoaded(ChatRoom chatRoom)
        {
            // RunWorkerAsync throws when the worker is busy, so a load that arrives mid-run is
            // queued through isWaitExecute and picked up in RunWorkerCompleted.
            if (this.workLoadOccupants.IsBusy)
            {
                isWaitExecute = true;
                return;
            }
            this.workLoadOccupants.RunWorkerAsync();
        }
        #endregion

        /// <summary>
        /// Places the card right of the control with an 8 px gap at the mouse's height; 240 is
        /// taken as the card's horizontal extent. Example: control at screen X 800 and width 220
        /// gives X 1028; with a working area 1200 wide only 172 px remain, less than 240, so the
        /// card moves left to 800 − 240 − 4 = 556.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (_selectVisitingCardItem != null && _selectVisitingCardItem != _showVisitingCardItem)
            {

                _showVisitingCardItem = _selectVisitingCardItem;
                //显示名片窗体高
                int userInfoFrmHeight = 240;
                //头像离窗体的距离
                int headDestance = 8;
                int userInfoDestance = 4;
                Point clientPoint = PointToScreen(Location);

                //设置名片窗体前置宽
                Point userInfoPoint = new Point(clientPoint.X + this.Width + headDestance, Control.MousePosition.Y);
                if (SystemInformation.WorkingArea.Width - userInfoPoint.X < userInfoFrmHeight)
                {
                    userInfoPoint.X = clientPoint.X - userInfoFrmHeight - userInfoDestance;
                }
                // The previous card is hidden and disposed before a new one is built, so at most
                // one card exists at a time.
                if (_userInfoShow != null)
                {
                    _userInfoShow.Hide();
                    _userInfoShow.Dispose();
                }
                _userInfoShow = new frmUserInfoShow(_selectVisitingCardItem, userInfoPoint, ChatType.P2PChat);

                _userInfoShow.Show();
            }
        }

        /// <summary>
        /// Clearing the selection makes the next tick do nothing and lets a re-entry on the same
        /// head count as new; if the cursor is not over the card, the timer stops and the card is
        /// told through PointLeave that the pointer has left.
        /// </summary>
        private void UCChatRoomMember_MouseLeaveHead(object sender, ChatListSubItemEventArgs e)
        {
            if (_selectVisitingCardItem != null)
            {
                _selectVisitingCardItem = null;
                _showVisitingCardItem = null;
            }

            if (_userInfoShow != null)
            {
                if (!_userInfoShow.Bounds.Contains(Cursor.Position))
                {
                    this._showVisitingCardTimer.Enabled = false;
                    _userInfoShow.PointLeave();
                }
            }
        }

        /// <summary>
        /// Only records the item and starts the timer; the card itself opens on the next tick.
        /// </summary>
        private void UCChatRoomMember_MouseEnterHead(object sender, ChatListSubItemEventArgs e)
        {
            this._selectVisitingCardItem = e.MouseOnSubItem;
            this._showVisitingCardTimer.Enabled = true;
        }

        /// <summary>
        /// Subscribed per member roster in AddSubItem. FindItemAll keys items by room name, so each
        /// room's chat is looked up by that name plus this room's domain, to use that room's
        /// DisplayType, falling back to this room's when the chat is not found. Names are cut to 9
        /// bytes with "...".
        /// </summary>
        private void myRoster_NickChanged(MyRoster roster)
        {
            if (roster == null) return;
            UserInfo userInfo = UserInfoManager.getUserInfo(roster.Jid.getBareJid(),true);
            if (userInfo == null) return;
            var items = UCMultiAVChatRoomMemberHelper.FindItemAll(userInfo.Jid);
            if (items != null && items.Count > 0)
            {
                foreach (var kv in items)
                {
                    var groupChatItem = IMPPManager.Instance.MucManager.GetChat(kv.Key + "@" + this._chatRoom.ChatRoomJid.Domain);
                    var displayName = GroupMemberDisplayHander.GetInstance().GetDisplayName(new Jid(userInfo.Jid), groupChatItem != null ? ((ChatRoom)groupChatItem).DisplayType : this._chatRoom.DisplayType);
                    kv.Value.DisplayName = RegValue.CutByteString(displayName, 9, "...");
                }
            }
        }

        /// <summary>
        /// Removes every sub-item whose OnlyGuid matches the occupant's bare JID from chatGroupItem
        /// under _thisLock; errors are logged, and the change event is raised whether or not
        /// removal succeeded.
        /// </summary>
        private void _chatRoom_RevokeMembers(IList<Occupant> occupantList)
        {
            try
            {
                lock (_thisLock)
                {
                    foreach (var occupant in occupantList)
                    {
                        var Jid = new Jid(occupant.Jid).getBareJid();
                        foreach (var ci in base.GetSubItemsByOnlyGuid(Jid))
                        {
                            chatGroupItem.SubItems.Remove(ci);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Loger.Error("_chatRoom_RevokeMembers", e);
            }

            OnRaiseMemberChangeEvent();
        }

        private void _chatRoom_RevokeOtherFromChatRoom(ChatRoom chatroom, Jid jid)
        {
            // Acts only when the event's room matches this control's room by bare JID.
            if (chatroom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid())
            {
                string userJid = jid.getBareJid();
                RemoveListBoxUI(userJid);
            } 
        }

        private void ProcessLeave(ChatRoom chatRoom, string jid)
        {
            // GroupMessageManager is a singleton, so its leave and join events are filtered by
            // bare room JID before touching this list.
            if (chatRoom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid())
            {
                RemoveListBoxUI(jid);
            }
        }

        private void ProcessJoin(ChatRoom chatRoom, string jid)
        {
            if (chatRoom.ChatRoomJid.getBareJid() == this._chatRoom.ChatRoomJid.getBareJid())
            {
                AddListBoxUI(jid);
            }
        }

        //成员切换成在线
        private void _chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occupant)
        {
            // Refreshes role, head image and status of the occupant's item; see UpdateStatus.
            UpdateStatus(occupant.Jid);
        }

        /// <summary>
        /// Mirrors the subscriptions made in the constructor, in Load and in AddSubItem; since
        /// AddSubItem hooks NickChanged on each member's roster, every roster in the list is
        /// unhooked here.
        /// </summary>
        private void UCChatRoomMember_Disposed(object sender, EventArgs e)
        {
            GroupMessageManager.GetInstance().LeaveWorkGroupEvent -= new LeaveOrJoinWorkGroupHandler(this.ProcessLeave);
            GroupMessageManager.GetInstance().JoinWorkGroupEvent -= new LeaveOrJoinWorkGroupHandler(this.ProcessJoin);
            _chatRoom.removeChatRoomJoinOrLeaveListener(this);
            _chatRoom.RevokeMembers -= new ChatRoom.RevokeMembersHandler(_chatRoom_RevokeMembers);
            _chatRoom.RevokeOtherFromChatRoom -= new ChatRoom.RevokeOtherFromChatRoomHandler(_chatRoom_RevokeOtherFromChatRoom);
            _chatRoom.OccupantStatusChanged -= new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
            _chatRoom.OccupantLoaded -= new ChatRoom.OccupantLoadedHandler(_chatRoom_OccupantLoaded);
            this._showVisitingCardTimer.Tick -= new EventHandler(timer_Tick);
            base.MouseEnterHead -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterHead);
            base.MouseLeaveHead -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveHead);
            base.MouseEnterSubItemText -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterDisplayName);
            base.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
            base.MouseLeaveSubItemContains -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveContains);
            this._timerShowTip.Tick -= new EventHandler(this.timerTip_Tick);
            CustomEffigyManager.CustomEffigyPublicChanged -= new CustomEffigyChangedHandler(this.CustomEffigyManager_CustomEffigyChanged);
            //清除成员状态改变事件关联的方法
            foreach (MyRoster roster in IMPPManager.Instance.RosterManager.RosterList)
            {
                roster.NickChanged -= new NickChangeHandler(myRoster_NickChanged);
            }
            // Only requests a stop; DoWork and its helpers check CancellationPending between
            // members.
            workLoadOccupants.CancelAsync();
        }

        //显示昵称气泡
        private void UCChatRoomMember_MouseEnterDisplayName(object sender, ChatListSubItemEventArgs e)
        {
            // The tip text is the member's roster remark; an empty remark shows no tip, and the
            // timer starts only when the hovered item differs from the last one evaluated.
            try
            {
                _chatListSubItem = e.MouseOnSubItem;
                if (this._chatListSubItem == null)
                    return;
                if (this._chatListSubItem != _oldChatListSubItem)
                {
                    this._oldChatListSubItem = this._chatListSubItem;
                        this.showMsgBackup = RosterRemarksManager.GetRosterRemarksByJid(this._chatListSubItem.OnlyGuid, "");
                        if (this.showMsgBackup != string.Empty)
                        {
                            this._timerShowTip.Enabled = true;
                        }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserName", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserName", ex);
            }
        }

        //显示用户身份信息气泡
        private void UCChatRoomMember_MouseEnterUserAffi(object sender, ChatListSubItemEventArgs e)
        {
            // Maps the lowercased name of the item's role enum to a label, "管理员" (administrator)
            // for "admin" and "创建者" (creator) for "owner"; any other name leaves the text empty
            // and shows no tip.
            try
            {
                string strShowUserAfil = string.Empty;
                _chatListSubItem = e.MouseOnSubItem;
                if (this._chatListSubItem == null)
                    return;
                if (this._chatListSubItem != _oldChatListSubItem)
                {
                    this._oldChatListSubItem = this._chatListSubItem;
                    ChatListSubItem.UserAfflication ChatListSubUserAfil = this._chatListSubItem.Afflication;
                    //管理员文本
                    switch (ChatListSubUserAfil.ToString().ToLower())
                    {
                        case "admin":
                            strShowUserAfil = "管理员";
                            break;
                        case "owner":
                            strShowUserAfil = "创建者";
                            break;
                        default:
                            strShowUserAfil = string.Empty;
                            break;

                    }
                    if (!string.IsNullOrEmpty(strShowUserAfil))
                    {
                        showMsgBackup = string.Empty;
                        this.showMsgBackup = strShowUserAfil;
                        this._timerShowTip.Enabled = true;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserAffi", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserAffi", ex);
            }

        }

        //显示用户语音视频提示
        private void UCChatRoomMember_MouseEnterMultiAVStatus(object sender, ChatListSubItemEventArgs e)
        {
            // Attached to MouseEnterUserAffi only by RemoveMouseEnterUserAffi; maps the lowercased
            // audio status name to a label, and unknown names show no tip.
            try
            {
                string strAVStatus = string.Empty;
                _chatListSubItem = e.MouseOnSubItem;
                if (this._chatListSubItem == null)
                    return;
                if (this._chatListSubItem != _oldChatListSubItem)
                {
                    this._oldChatListSubItem = this._chatListSubItem;
                    ChatListSubItem.UserAudioStatus listAVStatus = this._chatListSubItem.AudioStatus;
                    switch (listAVStatus.ToString().ToLower())
                    {
                        case "mic_silent":
                            strAVStatus = "音频聊天中";
                            break;
                        case "joining":
                            strAVStatus = "待加入";
                            break;
                        case "mic_voicing":
                            strAVStatus = "视频聊天中";
                            break;
                        default:
                            strAVStatus = string.Empty;
                            break;

                    }
                    if (!string.IsNullOrEmpty(strAVStatus))
                    {
                        showMsgBackup = string.Empty;
                        this.showMsgBackup = strAVStatus;
                        this._timerShowTip.Enabled = true;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserAffi", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("UCChatRoomMember_MouseEnterUserAffi", ex);
            }
        }

        /// <summary>
        /// Disables itself first so each hover yields a single tip, and closes any open tip before
        /// showing the new one so only one bubble is on screen.
        /// </summary>
        private void timerTip_Tick(object sender, EventArgs e)
        {
            if (_timerShowTip.Enabled)
            {
                this._timerShowTip.Enabled = false;
                hiddenTipFrm();
                showTipFrm(showMsgBackup);
            }
        }


        #region 公共方法

        /// <summary>
        /// True only while the worker is loading; see DoWork and RunWorkerCompleted.
        /// </summary>
        private bool _isInit = false;
        /// <summary>
        /// Counts sub-items built by AddSubItem; every 50th add pumps the message loop.
        /// </summary>
        private int _addCount = 0;

        /// <summary>
        /// Only the avatar subscription and tip timer are set up here; the room, mouse and worker
        /// wiring, the badge lists and the card timer come from Load.
        /// </summary>
        public UCChatRoomMember()
        {
            CustomEffigyManager.CustomEffigyPublicChanged += new CustomEffigyChangedHandler(this.CustomEffigyManager_CustomEffigyChanged);
            _timerShowTip = new Timer();
            _timerShowTip.Interval = 150;
            _timerShowTip.Tick += new EventHandler(this.timerTip_Tick);
        }

        /// <summary>
        /// 在类中关联命名空间中的事件，在加载或初始化使用。（在调用set_chatRoom时进行关联到类中的方法）
        /// </summary>
        public void Load(ChatRoom chatRoom)
        {
            // Call once per control after construction; every handler, including the worker's, is
            // attached before RunWorkerAsync starts the initial load, so events arriving early
            // reach this control.
            this._chatRoom = chatRoom;
            this._chatRoom.addChatRoomJoinOrLeaveListener(this);
            this._chatRoom.RevokeMembers += new ChatRoom.RevokeMembersHandler(_chatRoom_RevokeMembers);
            this._chatRoom.RevokeOtherFromChatRoom += new ChatRoom.RevokeOtherFromChatRoomHandler(_chatRoom_RevokeOtherFromChatRoom);
            this._chatRoom.OccupantStatusChanged += new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);
            this._chatRoom.OccupantLoaded += new ChatRoom.OccupantLoadedHandler(_chatRoom_OccupantLoaded);
            this.Disposed += new EventHandler(UCChatRoomMember_Disposed);
            base.MouseEnterHead += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterHead);
            base.MouseLeaveHead += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveHead);
            base.MouseEnterSubItemText += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterDisplayName);
            base.MouseEnterUserAffi += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
            base.MouseLeaveSubItemContains += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseLeaveContains);
            GroupMessageManager.GetInstance().LeaveWorkGroupEvent += new LeaveOrJoinWorkGroupHandler(this.ProcessLeave);
            GroupMessageManager.GetInstance().JoinWorkGroupEvent += new LeaveOrJoinWorkGroupHandler(this.ProcessJoin);

            workLoadOccupants.DoWork += new DoWorkEventHandler(workLoadOccupants_DoWork);
            workLoadOccupants.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workLoadOccupants_RunWorkerCompleted);
            workLoadOccupants.WorkerSupportsCancellation = true;
            workLoadOccupants.RunWorkerAsync();

            // The base class draws role badges from this list, owner image first and admin image
            // second.
            ImageList imageListAdmin = new ImageList();
            imageListAdmin.ImageSize = new Size(17, 17);
            imageListAdmin.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            imageListAdmin.Images.Add(ResManager<Image>.Resource("chatroom_member_owner"));
            imageListAdmin.Images.Add(ResManager<Image>.Resource("chatroom_member_admin"));
            base.DrawMemeberDuty = imageListAdmin;

            // Badge images for the audio/video states, in the order video, sound, sound-hover and
            // waiting-to-join.
            ImageList imageListAVChatStatus = new ImageList();
            imageListAVChatStatus.ImageSize = new Size(17, 17);
            imageListAVChatStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            imageListAVChatStatus.Images.Add(ResManager<Image>.Resource("multiav_video"));
            imageListAVChatStatus.Images.Add(ResManager<Image>.Resource("multiav_sound"));
            imageListAVChatStatus.Images.Add(ResManager<Image>.Resource("audiochat_sound_hover"));  //不播放声音时，显示alpha效果
            imageListAVChatStatus.Images.Add(ResManager<Image>.Resource("multiav_wait_for_join"));
            base.DrawMemeberAudioStatus = imageListAVChatStatus;
            base.ArrowColor = Color.FromArgb(34, 140, 136);
            base.VipFontColor = Color.FromArgb(73, 73, 73);
            this.ForeColor = Color.FromArgb(34, 140, 136);
            this.BackColor = IMPPManager.SessionColor;
            base.ItemColor = IMPPManager.SessionColor;
            base.SubItemColor = IMPPManager.SessionColor;
            this.ResumeLayout(false);

            // The visiting-card timer exists only after Load, and is created after the
            // MouseEnterHead subscription above.
            _showVisitingCardTimer = new Timer();
            _showVisitingCardTimer.Interval = 1000;
            _showVisitingCardTimer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// 添加鼠标悬浮身份
        /// </summary>
        public void AddMouseEnterUserAffi()
        {
            // Remove-then-add keeps exactly one role-tip handler; the AV-status handler is
            // detached, so the role icon shows role tips. RemoveMouseEnterUserAffi does the
            // reverse swap.
            base.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
            base.MouseEnterUserAffi += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
            base.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterMultiAVStatus);
        }
        /// <summary>
        /// 移除鼠标悬浮身份
        /// </summary>
        public void RemoveMouseEnterUserAffi()
        {
            // Switches the same icon hover to AV-status tips, again removing first so repeated
            // calls never double-subscribe.
            base.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterUserAffi);
            base.MouseEnterUserAffi -= new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterMultiAVStatus);
            base.MouseEnterUserAffi += new ChatListBox.ChatListSubItemEventHandler(UCChatRoomMember_MouseEnterMultiAVStatus);
        }

        /// <summary>
        /// 搜索查询（视频会议不能使用增量的方式去查询这叫。去不在列表成员）
        /// </summary>
        /// <param name="chatRoom">房间</param>
        /// <param name="key">搜索关键字</param>
        public void SearchGroupMember(ChatRoom chatRoom, string key)
        {
            // Clears every item and the group under lockObj, then adds each search match not yet
            // listed; a match that is not an occupant reaches SetChatListSubItemStatus with null
            // and keeps its default status. Exceptions are caught, so isSearchLoading is always
            // reset.
            isSearchLoading = true;
            try
            {
                //线程做锁，在关键代码加锁（组的时候的加载成员）
                lock (lockObj)
                {
                    chatGroupItem = null;
                    base.Items.Clear();
                    foreach (GroupMemberInfo groupMemberInfo in GroupMemberManager.SearchMember(chatRoom, key))
                    {
                        if (groupMemberInfo == null) continue;
                        var items = GetSubItemsByOnlyGuid(groupMemberInfo.Jid);

                        if (items == null || items.Length == 0)
                            AddMember((Occupant)chatRoom.Occupants[groupMemberInfo.Jid], UserInfoManager.GetUserInfoCache(groupMemberInfo.Jid));
                    }
                    OnRaiseMemberChangeEvent();
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(_chatRoom.Name, ex);
            }
            catch (Exception ex)
            {
                Loger.Error(_chatRoom.Name, ex);
            }
            isSearchLoading = false;
        }

        /// <summary>
        /// 双击打开P2P聊天窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // Opens a P2P chat only for a selected item whose Tag is a UserInfo with a non-blank
            // CompanyID and chatAble other than "0"; clicks outside any item leave the selection
            // null and do nothing.
            base.OnDoubleClick(e);

            try
            {
                ChatListSubItem selectItem = base.SelectSubItem;
                //选中外的区域双击判断释放报错
                if (selectItem == null) return;
                UserInfo userInfo = (UserInfo)selectItem.Tag;
                if (userInfo == null
                    || string.IsNullOrWhiteSpace(userInfo.CompanyID)
                    || userInfo.chatAble == "0")
                    return;
                UtilsForm.ShowChatFrmLevel((P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, userInfo.Jid, null, null), false);
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("OnDoubleClick", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("OnDoubleClick", ex);
            }

        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // A right click on an item with a CompanyID shows the member context menu built for
            // this room at the click point.
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    ChatListSubItem selectItem = base.SelectSubItem;
                    if (selectItem == null || _chatRoom == null) return;
                    UserInfo userInfo = (UserInfo)selectItem.Tag;
                    if (userInfo == null || string.IsNullOrWhiteSpace(userInfo.CompanyID))
                        return;
                    ChatRoomContextMenuFactory.BuildChatRoomMemberContextMenu(_chatRoom, userInfo, false).Show(this, e.X, e.Y);
                }
                catch (NullReferenceException ex)
                {
                    Loger.Error("OnDoubleClick", ex);
                }
                catch (Exception ex)
                {
                    Loger.Error("OnDoubleClick", ex);
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Adds every occupant the cache resolves and returns the rest; a cancellation breaks the
        /// loop, so the returned list holds only the misses found so far.
        /// </summary>
        private List<Occupant> AddIsCacheMember(object[] _objs, DoWorkEventArgs e)
        {
            var gets = new List<Occupant>();
            int cacheNumber = 0;
            foreach (Occupant occupant in _objs)
            {
                // 是否取消线程
                if (workLoadOccupants.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                UserInfo userInfo = UserInfoManager.getUserInfo(occupant.Jid, true);
                //存在于缓存中
                if (userInfo != null)
                {
                    cacheNumber++;
                    AddMember(occupant, userInfo);
                }
                else
                {
                    //不存在于缓存中
                    gets.Add(occupant);
                }
            }
            Loger.Debug("UCChatRoomMember",_chatRoom.ChatRoomJid.Name + "--- 缓存中存在的数量:" + cacheNumber.ToString()+"\r\n");
            Loger.Debug("UCChatRoomMember",_chatRoom.ChatRoomJid.Name+"--- 不在缓存的数量:" + gets.Count.ToString() + "\r\n");
            return gets;
        }

        /// <summary>
        /// Stops at the first member after cancellation is requested; members already added stay in
        /// the list.
        /// </summary>
        private void AddNoCacheMember(Dictionary<Occupant, UserInfo> dicList, DoWorkEventArgs e)
        {
            foreach (KeyValuePair<Occupant, UserInfo> kv in dicList)
            {
                // 是否取消线程
                if (workLoadOccupants.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                AddMember(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// A null UserInfo is skipped, which is how unresolved search results are dropped.
        /// </summary>
        private void AddMember(Occupant occupant, UserInfo userInfo)
        {
            if (userInfo == null) return;
            AddSubItem(occupant, userInfo);
        }

        #region 实现和成员进入离开通知

        void IChatRoomJoinOrLeaveListener.proccessJoin(PresenceMucResponse presence)
        {
            // AddSubItem marshals through Invoke, which needs a window handle, so joins before the
            // handle exists are ignored.
            if (presence.item != null && this.IsHandleCreated)
                AddListBoxUI(presence.item.jid);
        }

        void IChatRoomJoinOrLeaveListener.proccessLeave(PresenceMucResponse presence)
        {
            // In rooms of type "INSTANT" a leaving member is removed; in other rooms the member
            // stays and only status and image are refreshed.
            if (this._chatRoom.Type == "INSTANT")
                RemoveListBoxUI(presence.item.jid);
            else
                UpdateStatus(presence.item.jid);
        }
        #endregion

        /// <summary>
        /// 添加子项
        /// </summary>
        private ChatListSubItem AddSubItem(Occupant occupant, UserInfo userInfo)
        {
            //创建第一个组
            if (chatGroupItem == null)
            {
                // First add creates the group, with its sub-items expanded, and attaches it to
                // Items on the UI thread unless the control is already disposed.
                base.IconSizeMode = ChatListItemIcon.IconIsloadPicture;
                chatGroupItem = new ChatListItem();
                chatGroupItem.Bounds = new Rectangle(0, 1, 200, 133);
                chatGroupItem.IsOpen = true;//打开子项
                chatGroupItem.IsTwinkleHide = false;
                chatGroupItem.OwnerChatListBox = this;
                chatGroupItem.TwinkleSubItemNumber = 0;
                chatGroupItem.Text = "成员";
                //正常执行
                if (base.InvokeRequired) { base.Invoke(new Action(() => { if (!this.IsDisposed) { base.Items.Add(chatGroupItem, true); } })); } else { if (!this.IsDisposed) { base.Items.Add(chatGroupItem, true); } }
            }
            //是否直接返回缓存内的值
            var sub = AddInCache(userInfo.Jid);
            // An item already registered for this room in the helper is reattached and returned;
            // it is not counted in _addCount and does not raise MemberAdded.
            if (sub != null) return sub;

            //已经添加存在则直接返回
            if (GetSubItemsByOnlyGuid(userInfo.Jid).Length != 0)
                return null;

            // A fresh item starts as Invisible with an offline head image;
            // SetChatListSubItemStatus below replaces both with the occupant's real state.
            ChatListSubItem fSubItem = new ChatListSubItem();
            fSubItem.Bounds = new Rectangle(0, 27, 200, 53);

            if (userInfo != null)
            {
                // Hooks the roster's nickname change so the display name here follows renames;
                // Disposed unhooks it.
                IMPPManager.Instance.RosterManager.GetRosterByJid(userInfo.Jid).NickChanged += new NickChangeHandler(myRoster_NickChanged);
                var displayName = GroupMemberDisplayHander.GetInstance().GetDisplayName(new Jid(userInfo.Jid), this._chatRoom.DisplayType);
                fSubItem.DisplayName = RegValue.CutByteString(displayName, 9, "...");
            }
            else
            {
                fSubItem.DisplayName = userInfo.Name;
            }

            //自定义头像
            CustomEffigyManager customEffigy = new CustomEffigyManager(userInfo, CustomEffigyType.Offline_56);

            fSubItem.HeadImage = customEffigy.CustomEffigyImage;

            fSubItem.HeadRect = new Rectangle(5, 33, 40, 40);
            fSubItem.ID = 0;
            fSubItem.IpAddress = null;
            fSubItem.IsTwinkle = false;
            fSubItem.IsTwinkleHide = false;
            fSubItem.IsVip = true;
            fSubItem.NicName = userInfo.Mobile;
            fSubItem.OnlyGuid = userInfo.Jid;
            fSubItem.OwnerListItem = chatGroupItem;
            fSubItem.Parent = this;
            fSubItem.PersonalMsg = "";
            fSubItem.PlatformTypes = PlatformType.Gul;
            fSubItem.Status = ChatListSubItem.UserStatus.Invisible;
            fSubItem.Tag = userInfo;
            fSubItem.TcpPort = 0;
            fSubItem.UpdPort = 0;

            bool isIncluded = false;

            // Scans a clone of the group so the check does not walk a collection the UI thread may
            // be editing; the add itself runs on the UI thread below.
            foreach (var subItem in chatGroupItem.Clone().SubItems)
            {
                if (subItem.OnlyGuid == fSubItem.OnlyGuid)
                {
                    isIncluded = true;
                    break;
                }
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    if (chatGroupItem.SubItems.Count == 0 || !isIncluded)
                        chatGroupItem.SubItems.Add(fSubItem);
                }));
            }
            else
            {
                if (chatGroupItem.SubItems.Count == 0 || !isIncluded)
                    chatGroupItem.SubItems.Add(fSubItem);
            }

            // 添加可使用的头像的新状态
            SetChatListSubItemStatus(occupant, userInfo, fSubItem);

            // Registers the item under the room name, which is how FindItem, FindItemAll and
            // AddInCache find it later.
            UCMultiAVChatRoomMemberHelper.AddItem(this._chatRoom.ChatRoomJid.Name, fSubItem);
            _addCount++;
            if (MemberAdded != null)
            {
                UCMultiAVChatRoomMember.EventMemberArgs args = new UCMultiAVChatRoomMember.EventMemberArgs();
                args.Jid = userInfo.Jid;
                args.Name = RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid, "");
                this.MemberAdded(this, args);
            }
            // During a worker load one event is raised at the end instead of one per member.
            if (!_isInit)
            {
                OnRaiseMemberChangeEvent();
            }
            // Keeps the UI responsive during long loads; e.g. 120 adds pump messages at the 50th
            // and 100th.
            if (_addCount % 50 == 0)
                Application.DoEvents();
            return fSubItem;
        }

        /// <summary>
        /// Looks the JID up in the helper's registry for this room; on a hit the item is added only
        /// if the group lacks it, the group is re-sorted, and Parent is repointed at this control.
        /// </summary>
        private ChatListSubItem AddInCache(string jid)
        {
            ChatListSubItem cacheItem = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, jid);
            if (cacheItem != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                        {
                            if (GetSubItemsByOnlyGuid(jid).Length == 0)
                                chatGroupItem.SubItems.Add(cacheItem);
                            chatGroupItem.SubItems.Sort();
                        }));
                }
                else
                {
                    if (GetSubItemsByOnlyGuid(jid).Length == 0)
                        chatGroupItem.SubItems.Add(cacheItem);
                    chatGroupItem.SubItems.Sort();
                }
                cacheItem.Parent = this;
                // Status is refreshed on a pool thread; SetChatListSubItemStatus marshals the item
                // updates back to the UI thread.
                Task.Factory.StartNew(() =>
                {
                    var occupant = (Occupant)_chatRoom.Occupants[jid];
                    UserInfo userInfo = (UserInfo)(cacheItem.Tag);
                    SetChatListSubItemStatus(occupant, userInfo, cacheItem);
                });
                return cacheItem;
            }
            return null;
        }

        private void FStatus_StatusChanged(StatusEntity status)
        {
            // Re-enters itself on the UI thread so everything below runs there.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { FStatus_StatusChanged(status); }));
                return;
            }
            var occupant = (Occupant)this._chatRoom.Occupants[status.Jid];
            ChatListSubItem item = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, status.Jid);
            if (item != null && item.Tag is UserInfo)
            {
                UserInfo uifo = (UserInfo)(item.Tag);
                SetChatListSubItemStatus(occupant, uifo, item);
                // The change event is raised on the control that owns the item, through its
                // Parent.
                if (item.Parent != null && item.Parent is UCChatRoomMember)
                {
                    (item.Parent as UCChatRoomMember).OnRaiseMemberChangeEvent();
                }
            }
        }

        /// <summary>
        /// 增加成员
        /// </summary>
        private void AddListBoxUI(string jid)
        {
            try
            {
                // Occupants are keyed by bare JID, so any resource part is stripped first; nothing
                // is added if the occupant is missing or no UserInfo with a JID is returned.
                var pureJid = new Jid(jid).getBareJid();
                var occupant = (Occupant)this._chatRoom.Occupants[pureJid];
                if (occupant != null)
                {
                    UserInfo userInfo = UserInfoManager.getUserInfo(occupant.Jid, true);
                    if (userInfo == null || userInfo.Jid == null || String.IsNullOrEmpty(userInfo.Jid))
                        return;
                    AddSubItem(occupant, userInfo);
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("AddListBoxUI", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("AddListBoxUI", ex);
            }

        }

        /// <summary>
        /// 删除成员
        /// </summary>
        private void RemoveListBoxUI(string jid)
        {
            // Blank JIDs are ignored; the item is found by bare JID and removed from both the
            // group and the helper's registry on the UI thread, and the change event is raised
            // even if no item was found.
            if (string.IsNullOrWhiteSpace(jid)) return;
            ChatListSubItem item = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, new Jid(jid).getBareJid());
            if (item != null)
            {
                if (this.InvokeRequired) { this.Invoke(new Action(() => { chatGroupItem.SubItems.Remove(item); UCMultiAVChatRoomMemberHelper.RemoveItem(this._chatRoom.ChatRoomJid.Name, item); })); } else { chatGroupItem.SubItems.Remove(item); UCMultiAVChatRoomMemberHelper.RemoveItem(this._chatRoom.ChatRoomJid.Name, item); }
            }
            OnRaiseMemberChangeEvent();
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        private void UpdateStatus(string jid)
        {
            // Blank JIDs are ignored; the occupant is found by bare JID, and outside a worker load
            // a change event follows so counts stay current.
            if (string.IsNullOrWhiteSpace(jid)) return;
            var pureJid = new Jid(jid).getBareJid();
            ChatListSubItem item = UCMultiAVChatRoomMemberHelper.FindItem(this._chatRoom.ChatRoomJid.Name, jid);
            var occupant = (Occupant)this._chatRoom.Occupants[pureJid];
            if (item != null)
            {
                UserInfo uifo = (UserInfo)(item.Tag);
                SetChatListSubItemStatus(occupant, uifo, item);
            }
            if (!_isInit)
            {
                OnRaiseMemberChangeEvent();
            }
        }

        #region 公共

        /// <summary>
        /// 如果对方是（管理员）设置（管理员）样式
        /// 设置（用户状态）和（昵称）
        /// </summary>
        private void SetChatListSubItemStatus(Occupant occupant, UserInfo userInfo, ChatListSubItem chatListSubItem)
        {
            // With no occupant the item keeps its current role, status and image.
            if(null == occupant)
            {
                return;
            }
           
            // Affiliation strings "admin" and "owner" map to Administrator and Owner; any other
            // value, including null, gives Normal.
            var chatListSubUserAfil = ChatListSubItem.UserAfflication.Normal;
            //管理员文本
            switch (occupant.Affiliation)
            {
                case "admin":
                    chatListSubUserAfil = ChatListSubItem.UserAfflication.Administrator;
                    break;
                case "owner":
                    chatListSubUserAfil = ChatListSubItem.UserAfflication.Owner;
                    break;
                default:
                    chatListSubUserAfil = ChatListSubItem.UserAfflication.Normal;
                    break;

            }
            //获得状态
            CustomEffigyType type = GetCustomEffigyType(occupant);
            ChatListSubItem.UserStatus userStatus = GetUserStatus(occupant);
            // The image is built on the calling thread; only the three assignments are marshalled.
            Image image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, type);
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    chatListSubItem.HeadImage = image;
                    chatListSubItem.Afflication = chatListSubUserAfil;  //管理员
                    chatListSubItem.Status = userStatus;   //状态
                }));
                return;
            }
                chatListSubItem.HeadImage = image;
            chatListSubItem.Afflication = chatListSubUserAfil;  //管理员
            chatListSubItem.Status = userStatus;   //状态
        }

        /// <summary>
        /// 仿IMMPManager.Instace.GetCustomEffgyType
        /// 获得头像状态（为了多人视频）区分IMMPManager
        /// 返回自定义的头像类型
        /// </summary>
        /// <returns></returns>
        private CustomEffigyType GetCustomEffigyType(Occupant occupant)
        {
            // Reads the cached presence for the occupant's JID: "chat" gives the online image,
            // "xa" the away image, and every other value the offline image.
            CustomEffigyType type = CustomEffigyType.Offline_56;
            switch (StatusCachePool.GetInstance().GetStatus(occupant.Jid).Status)
            {
                case "chat":          //在线
                    type = CustomEffigyType.Online_56;
                    break;
                case "xa":
                    type = CustomEffigyType.Leave_56;
                    break;
                default:
                    type = CustomEffigyType.Offline_56;
                    break;
            }
            return type;
        }

        /// <summary>
        /// 仿IMMPManager.Instace.GetCustomEffgyType
        /// 获得头像状态（为了多人视频）区分IMMPManager
        /// </summary>
        /// <returns></returns>
        private ChatListSubItem.UserStatus GetUserStatus(Occupant occupant)
        {
            // Same mapping as GetCustomEffigyType but to list status: "chat" is Online, "xa" is
            // Absent, everything else Invisible.
            ChatListSubItem.UserStatus userStatus = ChatListSubItem.UserStatus.Invisible;
            switch (StatusCachePool.GetInstance().GetStatus(occupant.Jid).Status)
            {
                case "chat":          //在线
                    userStatus = ChatListSubItem.UserStatus.Online;
                    break;
                case "xa":
                    userStatus = ChatListSubItem.UserStatus.Absent;
                    break;
                default:
                    userStatus = ChatListSubItem.UserStatus.Invisible;
                    break;
            }
            return userStatus;
        }


        #region 气泡显示
        /// <summary>
        /// Hides, disposes and forgets the bubble so a later showTipFrm builds a new one.
        /// </summary>
        private void hiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }
        /// <summary>
        /// The bubble is placed at the mouse position captured on entry; blank text shows nothing
        /// and leaves _frmShowTipCommon null.
        /// </summary>
        private void showTipFrm(string showTip)
        {
            Point mousePoint = Control.MousePosition;
            if (String.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip)) return;
            _frmShowTipCommon = new FrmShowTipCommon(showTip, mousePoint);
            _frmShowTipCommon.TopMost = true;
            // Shows the bubble through Win32 with nCmdShow 4 (SW_SHOWNOACTIVATE), so it appears
            // topmost without taking focus from the chat window.
            ShowWindow(_frmShowTipCommon.Handle, 4);
        }
        #endregion




        #endregion

        #endregion


        /// <summary>
        /// Carries an added member's display name and JID.
        /// </summary>
        public class EventMemberArgs : EventArgs
        {
            public string Name { get; set; }
            public string Jid { get; set; }
        }
    }
}
