/*
 * Keeps the recent-chat list in step with events raised by the messaging, roster, avatar,
 * work-group and file-forwarding services, plus its own mouse and key events. Most handlers find a
 * row by matching its OnlyGuid against a bare JID and then change that row's name, head image,
 * time or preview text. File-forward results do not touch rows directly: they are queued as
 * messages in _queue under its SyncRoot lock, and _event is signalled so the queue's consumer
 * picks them up. The read-burn handlers always write to the first row of thisChatItems. Disposal
 * unsubscribes from the shared services' events.
 */
namespace IMPP.Client.control
{
    using SELTEVIK.IMPP.DAL;
    using IMPP.Client;
    using IMPP.Client.Business;
    using IMPP.Client.Business.CustomEffigy;
    using IMPP.Client.Business.MessageFetchBack;
    using IMPP.Client.Business.MsgReadBurnManage.Classes;
    using IMPP.Client.Business.RosterContacts;
    using IMPP.Client.Business.WorkGroupManage;
    using IMPP.Client.Core;
    using IMPP.Client.Core.FileTransferEngine;
    using IMPP.Client.Framework.DataBase.ChatRecord;
    using IMPP.Client.Framework.Utils;
    using IMPP.Common;
    using IMPP.Helper.Utils;
    using IMPP.Model;
    using IMPP.Model.ChatRecord;
    using IMPP.UI.SkinControl;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using com.vision.smack;
    using com.vision.smack.muc;
    using com.vision.smack.packet;
    using System.Collections.Generic;
    using Utilities.Lib.Base.NLog;

    public partial class UCRecentChat : ChatListBox
    {
        /// <summary>
        /// 处理UCRecentChat中的文本框的回车事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only Enter is handled here, and it calls OpenForm with a null argument; other keys
            // get no handling in this override.
            if (e.KeyCode == Keys.Enter)
            {
                this.OpenForm(null);
            }
        }

        /// <summary>
        /// When a roster entry is removed, this reloads the display name of each matching row from
        /// UserInfoManager and attaches the nick-change handler. A row whose user info comes back
        /// null keeps its old name.
        /// </summary>
        private void UCRecentChat_RosterRemoved(MyRoster p_myRoster)
        {
            // Until thisChatItems exists there are no rows to match, so the handler does nothing.
            if (thisChatItems == null)
            {
                return;
            }
            for (int index = 0; index < thisChatItems.SubItems.Count; index++)
            {
                // Rows are matched by comparing OnlyGuid with the bare JID as a string, so a full
                // JID with a resource part would not match.
                if (thisChatItems.SubItems[index].OnlyGuid == p_myRoster.Jid.getBareJid())
                {
                    // The second argument of true is passed on each lookup. The name is taken from
                    // the returned object's Name.
                    UserInfo userInfo = UserInfoManager.getUserInfo(p_myRoster.Jid.getBareJid(), true);
                    if (userInfo != null)
                    {
                        thisChatItems.SubItems[index].DisplayName = userInfo.Name;
                        p_myRoster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                    }
                }
            }
        }


        /// <summary>
        /// Leaving a row's hover area resets all tooltip state, but only if a hovered row is being
        /// tracked; otherwise there is nothing to undo.
        /// </summary>
        private void UCRecentChat_MouseLeaveSubItemContains(object sender, ChatListSubItemEventArgs e)
        {
            if (this._chatListSubItem == null)
            {
                return;
            }
            this._chatListSubItem = null;
            this._oldChatListSubItem = null;
            this.showMsgBackup = string.Empty;
            // The tip timer is disabled before the tip form is hidden, so timerTip_Tick cannot
            // fire during or after the reset.
            this._timerShowTip.Enabled = false;
            this.hiddenTipFrm();
        }

        //==========阅后即焚 start

        #region 事件处理器

        #region 事件处理器清理

        /// <summary>
        /// 事件处理器清理
        /// </summary>
        private void UCRecentChat_Disposed(object sender, System.EventArgs e)
        {
            // The services below live on outside this control, so any handler left attached would
            // keep the disposed control reachable and keep receiving callbacks. Each subscription
            // is removed here.
            IMPPManager.Instance.RosterManager.RosterAdded -= new RosterAddedHandler(UCRecentChat_RosterAdded);
            IMPPManager.Instance.GetMessageCenter().OnRecentlyMessageArrived -= UCRecentChat_OnRecentlyMessageArrived;
            IMPPManager.Instance.GetMessageCenter().OnMessageSended -= UCRecentChat_OnMessageSended;
            IMPPManager.Instance.GetMessageCenter().OnMessageConsumed -= UCRecentChat_OnMessageConsumed;
            IMPPManager.Instance.GetMessageCenter().OnMessageArrived -= UCRecentChat_OnMessageArrived;
            IMPPManager.Instance.GetRecentManager().OnUserRecentRemoved -= UCRecentChat_OnUserRecentRemoved;
            IMPPManager.Instance.GetRecentManager().OnChatRoomRecentRemoved -= UCRecentChat_OnChatRoomRecentRemoved;
            IMPPManager.Instance.MucManager.GroupNameChanged -= MucManager_GroupNameChanged;
            FetchBackProcessor.GetInstance().FetchBackEvent -= UCRecentChat_FetchBackEvent;
            frmFileSendForwarding.FileForwardCompleted -= frmFileSendForwarding_FileForwardCompleted;
            this.MouseClick -= new MouseEventHandler(UCRecentChat_MouseClick);
            this.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(UCRecentChat_MouseDoubleClick);
            // The handler also detaches itself from Disposed, which leaves the control with no
            // handler it added still attached to its own events.
            this.Disposed -= new EventHandler(UCRecentChat_Disposed);
            ChatRecordDbHelper.DeleteMessageRecord -= new ChatRecordDbHelper.DeleteMessageRecordHandler(ChatRecordDbHelper_DeleteMessageRecord);
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted -= new WorkGroupExtendManager.LoadExtendCompleteDelegate(UCRecentChat_LoadExtendCompleted);
            this.MouseEnterSubItemText -= new ChatListSubItemEventHandler(UCRecentChat_MouseEnterSubItemText);
            this.MouseEnterSignature -= new ChatListSubItemEventHandler(UCChatRecent_MouseEnterSignature);
            this.MouseLeaveSubItemContains -= new ChatListSubItemEventHandler(UCRecentChat_MouseLeaveSubItemContains);
            this._timerShowTip.Tick -= new EventHandler(this.timerTip_Tick);
        }
        #endregion

        /// <summary>
        /// 当花名册添加时事件处理
        /// </summary>
        /// <param name="p_myRoster"></param>
        private void UCRecentChat_RosterAdded(MyRoster p_myRoster)
        {
            // Unlike the removal handler, this only attaches the nick-change handler for rows
            // already showing the added JID. It does not refresh the displayed name.
            if (this.thisChatItems != null)
            {
                foreach (ChatListSubItem chatListSubItem in this.thisChatItems.SubItems)
                {
                    if (chatListSubItem.OnlyGuid == p_myRoster.Jid.getBareJid())
                    {
                        p_myRoster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                    }
                }
            }
        }

        private void UCRecentChat_LoadExtendCompleted(ChatRoom chatRoom)
        {
            // Rooms of type "INSTANT" keep their current image. Every other room gets an Online_56
            // avatar built from a UserInfo that WorkGroupExtendManager creates for the room.
            if (chatRoom.Type == "INSTANT")
            {
                return;
            }
            UserInfo userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom);
            Image image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_56);
            ChatListSubItem[] subItems = this.GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
            if (subItems != null && subItems.Length > 0)
            {
                // Only the first row matching the room's bare JID is updated, through Invoke.
                // Invoke runs the assignment on the control's UI thread.
                this.Invoke(new Action(() => { subItems[0].HeadImage = image; }));
            }
        }

        #region 其它事件

        private void UCRecentChat_OnMessageConsumed(Chat pChat)
        {
            // Invalidate only queues a repaint of the list, so rows redraw with the state left by
            // the consumed message.
            this.Invalidate();
        }

        void frmFileSendForwarding_FileForwardCompleted(List<RosterContactsArgs> argsList, string fileName)
        {
            // A null or empty list of recipients does nothing. Otherwise each recipient gets its
            // own synthetic message with a fresh GUID id.
            if (argsList != null && argsList.Count > 0)
            {
                foreach (RosterContactsArgs args in argsList)
                {
                    var jid = args.RosterJid.getBareJid();
                    var chat = UtilsChat.GetChat(jid, args.ChatType);

                    var m_type = "chat";
                    // Chat-room recipients get message type "groupchat" and everyone else gets
                    // "chat". For example, a ChatRoom argument produces a message of type
                    // "groupchat" from the user's own bare JID to the room's bare JID.
                    if (args.ChatType == UtilsEnum.ChatType.ChatRoom)
                    {
                        m_type = "groupchat";
                    }
                    XmppMessage message = new XmppMessage(Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(), jid, m_type);
                    message.body = new XmppMessage.Body("成功发送文件：“" + fileName + "”");

                    RecentMessageModel model = new RecentMessageModel(chat, message, "成功发送文件：“");
                    // The queue is locked through SyncRoot because this handler and the queue's
                    // consumer may run on different threads. Each model is signalled right after
                    // it is enqueued.
                    lock (_queue.SyncRoot)
                    {
                        _queue.Enqueue(model);
                    }
                    _event.Set();
                }
            }
        }

        /// <summary>
        /// 当自定义头像改变时，刷新最近会话列表中的头像
        /// </summary>
        private void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
        {
            // A null sender is ignored. Any non-null sender is cast to UserInfo, and the cast
            // throws if it is of another type.
            if (sender != null)
            {
                UserInfo userInfo = (UserInfo)sender;
                ChatListSubItem[] subItems = this.GetSubItemsByOnlyGuid(userInfo.Jid);
                if (subItems != null && subItems.Length > 0)
                {
                    // A JID containing "@conference." is treated as a group. Groups use the image
                    // passed in with the event as it is, while users get an image reloaded to
                    // match their presence.
                    if (userInfo.Jid.Contains("@conference."))
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => { subItems[0].HeadImage = args; }));
                        }
                        else
                        {
                            subItems[0].HeadImage = args;
                        }
                    }
                    else
                    {
                        var roster = IMPPManager.Instance.RosterManager.GetRosterByJid(userInfo.Jid);
                        // A user with no roster entry gets no image update.
                        if (roster == null)
                        {
                            return;
                        }
                        CustomEffigyType type;
                        // Show "chat" maps to Online_56 and "xa" maps to Leave_56. Any other
                        // value, including null, "away" or "dnd", falls to Offline_56; for
                        // example, a contact whose Show is "away" gets the offline avatar.
                        switch (roster.Show)
                        {
                            case "chat":
                                type = CustomEffigyType.Online_56;
                                break;
                            case "xa":
                                type = CustomEffigyType.Leave_56;
                                break;
                            default:
                                type = CustomEffigyType.Offline_56;
                                break;
                        }
                        Image image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, type);
                        // InvokeRequired is checked so the head image is set directly on the UI
                        // thread and through Invoke from any other thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => { subItems[0].HeadImage = image; }));
                        }
                        else
                        {
                            subItems[0].HeadImage = image;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 历史记录删除
        /// </summary>
        /// <param name="msgType">消息类型</param>
        private void ChatRecordDbHelper_DeleteMessageRecord(MsgType msgType, string userJid)
        {
            switch (msgType)
            {
                case MsgType.Friend:
                    {
                        break;
                    }
                case MsgType.ChatRoom:
                    {
                        break;
                    }
                case MsgType.Broadcast:
                    {
                        break;
                    }
            }
        }

        private void UCRecentChat_OnMsgReadBurnArrive(Chat pChat, XmppMessage pMessage)
        {
            // DateTime.Parse throws FormatException when the message time cannot be parsed. The
            // other read-burn handlers use TryParse instead.
            DateTime time = DateTime.Parse(pMessage.Time);

            // The first row carries the read-burn summary: its time shows hours and minutes, and
            // its preview shows the unread read-burn notice.
            this.thisChatItems.SubItems[0].LastMessageDate = UtilsDateTime.GetHourAndMin(time);
            this.thisChatItems.SubItems[0].PersonalMsg = "您有未读的阅后即焚消息";
        }

        private void UCRecentChat_MsgReadBurnReach()
        {
            GetMessageCount(READ_BURNED_JID);

            // The time is the last message time that the data layer holds for the current user's
            // own JID, not for the message's sender.
            string time = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetLastMessageTime(IMPPManager.Instance.UserInfo.Jid);
            DateTime result;
            // If parsing fails, the time is blanked and the raw value is logged, and the notice
            // text is still set below.
            if (DateTime.TryParse(time, out result))
            {
                this.thisChatItems.SubItems[0].LastMessageDate = UtilsDateTime.GetHourAndMin(result);
            }
            else
            {
                this.thisChatItems.SubItems[0].LastMessageDate = string.Empty;
                Utilities.Lib.Base.NLog.Loger.Error("阅后即焚LastMessageTime：(" + time + ")格式不正确");
            }

            this.thisChatItems.SubItems[0].PersonalMsg = "您有未读的阅后即焚消息";
        }

        private void UCRecentChat_OnMsgReadBurnConsumed()
        {
            // The handler pauses 100 ms on the calling thread before reading the remaining
            // read-burn count.
            Thread.Sleep(100);
            // With no read-burn messages left, the first row's time and preview are both cleared
            // and the notice is not shown.
            if (MessageReadBurnManage.GetInstance().GetReadBurnMessageCount() == 0)
            {
                this.thisChatItems.SubItems[0].LastMessageDate = string.Empty;
                this.thisChatItems.SubItems[0].PersonalMsg = string.Empty;
                return;
            }

            // The rest of this handler repeats the time lookup and notice update done in
            // UCRecentChat_MsgReadBurnReach.
            string time = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetLastMessageTime(IMPPManager.Instance.UserInfo.Jid);
            DateTime result;
            if (DateTime.TryParse(time, out result))
            {
                this.thisChatItems.SubItems[0].LastMessageDate = UtilsDateTime.GetHourAndMin(result);
            }
            else
            {
                this.thisChatItems.SubItems[0].LastMessageDate = string.Empty;
                Utilities.Lib.Base.NLog.Loger.Error("阅后即焚LastMessageTime：(" + time + ")格式不正确");
            }

            this.thisChatItems.SubItems[0].PersonalMsg = "您有未读的阅后即焚消息";
        }

        private void UCRecentChat_SetItem(string otherJid)
        {
            // This is the same flow as the consumed handler, except that the count comes from
            // GetMsgReadBurnNum for the current user, which applies extra filters.
            Thread.Sleep(100);
            if (GetMsgReadBurnNum(IMPPManager.Instance.UserInfo.Jid) == 0)
            {
                this.thisChatItems.SubItems[0].LastMessageDate = string.Empty;
                this.thisChatItems.SubItems[0].PersonalMsg = string.Empty;
                return;
            }

            string time = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetLastMessageTime(IMPPManager.Instance.UserInfo.Jid);
            DateTime result;
            if (DateTime.TryParse(time, out result))
            {
                this.thisChatItems.SubItems[0].LastMessageDate = UtilsDateTime.GetHourAndMin(result);
            }
            else
            {
                this.thisChatItems.SubItems[0].LastMessageDate = string.Empty;
                Utilities.Lib.Base.NLog.Loger.Error("阅后即焚LastMessageTime：(" + time + ")格式不正确");
            }

            this.thisChatItems.SubItems[0].PersonalMsg = "您有未读的阅后即焚消息";
        }

        /// <summary>
        /// Counts the unburned read-burn records for the JID that pass every filter. A null list
        /// from the data layer gives 0.
        /// </summary>
        private int GetMsgReadBurnNum(string jid)
        {
            List<IMPP.Model.ChatRecord.MsgReadBurn> List = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetUnBurnedList(jid);
            List<IMPP.Model.ChatRecord.MsgReadBurn> List2 = new List<IMPP.Model.ChatRecord.MsgReadBurn>();
            if (List == null)
            {
                return 0;
            }

            // User info for every distinct sender and receiver id is requested in one batch before
            // the per-record cache lookups. The return value is not used.
            UserInfoManager.GetUserInfoList(List.Select(n => n.SendPersonId).Concat(List.Select(n => n.RecvPersonId)).Distinct().ToList());

            foreach (var ele in List)
            {
                UserInfo sender = MemoryCacheHelper.GetUserInfo(ele.SendPersonId, true);
                UserInfo reciver = MemoryCacheHelper.GetUserInfo(ele.RecvPersonId, true);
                // A record is dropped when either party cannot be resolved from the cache.
                if (sender == null || reciver == null)
                {
                    continue;
                }

                // Both parties must have chatAble equal to "1". Any other value, including null,
                // drops the record.
                if (sender.chatAble != "1" || reciver.chatAble != "1")
                {
                    continue;
                }

                // Both the sender's and the receiver's CompanyID must appear among
                // Config.Companys. For example, of three records, one with receiver chatAble "0"
                // and one whose sender's company is not configured, only one is counted.
                if (!Config.Companys.Any(n => n.ID == sender.CompanyID))
                {
                    continue;
                }

                if (!Config.Companys.Any(n => n.ID == reciver.CompanyID))
                {
                    continue;
                }

                List2.Add(ele);
            }

            // List2 only collects the records that pass, and the method returns its size.
            return List2.Count;
        }
        #endregion

        #endregion

        //==========阅后即焚 end
    }
}
