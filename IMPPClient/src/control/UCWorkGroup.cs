/*
 * Keeps the work-group and discussion-group list in step with the messaging layer. Each room is
 * shown as a sub-item under one of four category items, chosen from the room type and the current
 * user's affiliation. Event handlers react to arriving and consumed messages by flashing or
 * clearing items. Room events (created, occupants loaded, destroyed, revoked, bookmark removed)
 * add or remove items, while avatar, extension and name events restyle them. Most lookups first
 * try GetSubItemsByGuid and, if that throws, fall back to GetSubItemsByOnlyGuid. Occupant
 * affiliations seen so far are kept in dicAffiliation under a lock, because status events can
 * arrive from several threads.
 */
using System;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Controls.Classes;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Config;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.RosterManager;
using IMPP.Common;
using SELTEVIK.IMPP.DAL;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    using com.vision.smack;
    using com.vision.smack.muc;
    using com.vision.smack.packet;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary> 工作组 列表</summary>
    public partial class UCWorkGroup : ChatListBox, IMucInviteListener
    {
        /// <summary>
        /// Category item for reserved work groups owned by the current user; ShowGroupItem adds
        /// RESERVED rooms here when the user's affiliation is owner, and removal paths take
        /// non-INSTANT owned rooms out of it.
        /// </summary>
        private ChatListItem myCreateChatListItem;
        /// <summary>
        /// Category item for reserved work groups the current user belongs to without being owner.
        /// </summary>
        private ChatListItem myJoinChatListItem;
        /// <summary>
        /// Category item for non-reserved rooms (discussion groups) owned by the current user;
        /// removal paths use it for INSTANT rooms with owner affiliation.
        /// </summary>
        private ChatListItem discussChatListItem;
        /// <summary>
        /// Category item for non-reserved rooms the current user joined but does not own.
        /// </summary>
        private ChatListItem otherDiscussChatListItem;
        public event LoadMemberCompleteDelegate LoadMemberCompleted;
        #region 构造函数、停止函数
        /// <summary>
        /// Detaches every handler this control put on the singleton managers, the connection and
        /// the message center, and removes it as an invite listener. Without this, those long-lived
        /// objects would keep the disposed control reachable and keep calling handlers that use
        /// Invoke on it.
        /// </summary>
        private void UCWorkGroup_Disposed(object sender, EventArgs e)
        {
            IMPPManager.Instance.RosterManager.RosterAdded -= new RosterAddedHandler(this.RosterManager_RosterAdded);
            IMPPManager.Instance.MucManager.ChatCreated -= new ChatManager.ChatCreatedHandler(this.ChatCreated);
            IMPPManager.Instance.MucManager.NewChatRoomCreated -= new MucManager.NewChatRoomCreatedHandler(UCWorkGroup_NewChatRoomCreated);
            IMPPManager.Instance.MucManager.GroupNameChanged -= new MucManager.GroupNameChangedHandler(MucManager_GroupNameChanged);
            IMPPManager.Instance.Connection.OnReConnectOk -= new XMPPConnection.OnReConnectOkHandler(this.OnReConnectOk);
            IMPPManager.Instance.Connection.OnConnectError -= new XMPPConnection.OnConnectErrorHandler(this.OnConnectError);
            IMPPManager.Instance.MucManager.removeMucInviteListener(this);
            IMPPManager.Instance.GetMessageCenter().OnMessageArrived -= new MessageCenter.MessageArrivedHandler(UCWorkGroup_OnMessageArrived);
            IMPPManager.Instance.GetMessageCenter().OnMessageConsumed -= new MessageCenter.MessageConsumedHandler(UCWorkGroup_OnMessageConsumed);
            CustomEffigyManager.CustomEffigyPublicChanged -= new CustomEffigyChangedHandler(this.CustomEffigyManager_CustomEffigyChanged);
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted -= new WorkGroupExtendManager.LoadExtendCompleteDelegate(UCWorkGroup_LoadExtendCompleted);
        }

        /// <summary>
        /// Runs when a room's extended information has loaded. INSTANT rooms are ignored. For other
        /// rooms the room's avatar is rebuilt from the user info made for it, and then member
        /// display names are refreshed.
        /// </summary>
        private void UCWorkGroup_LoadExtendCompleted(ChatRoom chatRoom)
        {
            if (chatRoom.Type == "INSTANT")
                return;

            var userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom);
            ChatListSubItem[] subItems;
            try
            {
                // GetSubItemsByGuid is tried first; any exception from it switches to
                // GetSubItemsByOnlyGuid with the same bare JID. The same pattern appears in every
                // handler below.
                subItems = GetSubItemsByGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            catch (Exception)
            {
                subItems = GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
            }

            //头像更改
            if (subItems != null && subItems.Length > 0)
            {
                // The image is fetched on the calling thread, so only the assignment is marshalled
                // to the UI thread. Only the first matching item gets the new avatar.
                Image img = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_56);
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        subItems[0].HeadImage = img;
                    }));
                }
                else
                {
                    subItems[0].HeadImage = img;
                }
            }

            LoadGroupMemberUserDefineName(chatRoom);
        }

        /// <summary>
        /// Applies the room's member display rule, such as a custom role or a discussion-group
        /// name, to every member item of the room. It returns at once when the computed type equals
        /// chatRoom.DisplayType. Because the new type is stored before the loop, a second call with
        /// nothing changed does no work.
        /// </summary>
        private void LoadGroupMemberUserDefineName(ChatRoom chatRoom)
        {
            var type = GroupRoleDisplayHandler.GetInstance().GetDisplayType(chatRoom, null);
            if (chatRoom.DisplayType == type)
                return;
            chatRoom.DisplayType = type;

            //更改显示为 自定义角色 讨论组定义名称
            var allItem = UCMultiAVChatRoomMemberHelper.GetRoomAllItem(chatRoom.ChatRoomJid.Name);
            foreach (var subItem in allItem)
            {
                // Items whose Tag is not a UserInfo keep their current name.
                var info = subItem.Tag as UserInfo;
                if (info != null)
                {
                    var displayName = GroupMemberDisplayHander.GetInstance().GetDisplayName(new Jid(info.Jid), type);
                    // The name for the new display type is passed through RegValue.CutByteString
                    // with limit 9 before it is shown.
                    subItem.DisplayName = RegValue.CutByteString(displayName, 9);
                }
            }
        }

        /// <summary>
        /// The sender is the UserInfo whose avatar changed, and a null sender is ignored. Only the
        /// first item found for that JID gets the new image, on the UI thread when called from
        /// another thread.
        /// </summary>
        private void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
        {
            if (sender == null)
                return;

            var info = (UserInfo)sender;
            ChatListSubItem[] subItems;

            try
            {
                subItems = GetSubItemsByGuid(info.Jid);
            }
            catch (Exception)
            {
                subItems = GetSubItemsByOnlyGuid(info.Jid);
            }

            if (subItems != null && subItems.Length > 0)
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() => subItems[0].HeadImage = args));
                    return;
                }

                subItems[0].HeadImage = args;
            }
        }

        /// <summary>
        /// Handles removal of a room bookmark. If the room is still known, its open window is
        /// restored to normal mode and closed, the room is exited and dropped from the manager, and
        /// its pending messages are consumed. Its list items are then removed, and the
        /// group-message, multi-AV member and AV tip views are told that the user left.
        /// </summary>
        private void UCWorkGroup_BookMarkRemoved(BookMarkConfenerce p_b)
        {
            ChatRoom room = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(new Jid(p_b.Jid).getBareJid());
            if (null != room)
            {
                Form frm = UtilsForm.GetChatOpenForm(room);
                if (frm != null)
                {
                    ChangeNormalMode(frm);
                    frm.Close();
                }
                room.Exit();
                IMPPManager.Instance.MucManager.RemoveJidChat(room);
                IMPPManager.Instance.GetMessageCenter().MessageConsume(room);

                ChatListSubItem[] items;
                try
                {
                    items = GetSubItemsByGuid(new Jid(p_b.Jid).getBareJid());
                }
                catch (Exception)
                {
                    items = GetSubItemsByOnlyGuid(new Jid(p_b.Jid).getBareJid());
                }

                // The affiliation picks the category list to remove from: INSTANT rooms leave the
                // discussion lists, other rooms leave the work-group lists, and owner selects the
                // "created" list in each pair.
                ChatRoomAffiliation myAffiliation = WorkGroupManage.GetUserInTheWrokGroupAffiliation(room, IMPPManager.Instance.Connection.Jid.getBareJid());
                foreach (ChatListSubItem chatListSubItem in items)
                {
                    if ("INSTANT" == room.Type)
                    {
                        if (ChatRoomAffiliation.owner == myAffiliation)
                        {
                            discussChatListItem.SubItems.Remove(chatListSubItem);
                        }
                        else
                        {
                            otherDiscussChatListItem.SubItems.Remove(chatListSubItem);
                        }
                    }
                    else
                    {
                        if (ChatRoomAffiliation.owner == myAffiliation)
                        {
                            myCreateChatListItem.SubItems.Remove(chatListSubItem);
                        }
                        else
                        {
                            myJoinChatListItem.SubItems.Remove(chatListSubItem);
                        }
                    }
                }

                GroupMessageManager.GetInstance().ExitFromGroup(room);
                MultiplayerAVRoomUpdater.RemoveMemeber(room.ChatRoomJid.getBareJid(), IMPPManager.Instance.UserInfo.Jid);
                CloseFrmMultiAVChatTips(room.ChatRoomJid.getBareJid());
            }
        }
        #endregion

        #region 监听发送接收消息
        /// <summary>
        /// Flashes a room's list items when a room message arrives. Private chats are ignored. The
        /// group name is updated first, so even suppressed messages can rename the item.
        /// </summary>
        private void UCWorkGroup_OnMessageArrived(Chat pChat, XmppMessage pMessage)
        {
            if (pChat is ChatRoom)
            {
                ChatRoom room = (ChatRoom)pChat;
                UpdateGroupName(pChat, pMessage);
                #region 阻止群消息闪烁
                if (room != null && room.Extend != null)
                {
                    // && binds tighter than ||, so this reads as CancelTheNews OR (offline-file
                    // message AND StopDocInfoSet). For example, an offline-file message in a room
                    // with normal prompts but StopDocInfoSet true returns here and no item
                    // flashes.
                    if (room.Extend.MessagePromptSet == GroupMessagePrompt.CancelTheNews || pMessage.body.text.StartsWith("OFFLINE_FILE_TRANSFER") && room.Extend.StopDocInfoSet)
                        return;
                }
                #endregion

                var discuss = frmDiscussManage.GetDiscussModelByChatRoom(pChat as ChatRoom);
                // A discussion group set to ReceiveNoPrompt also gets no flashing.
                if (discuss != null && discuss.Type == frmDiscussManage.ReceiveNoPrompt)
                    return;

                try
                {
                    // Every matching item is flagged here, not just the first, and the flag is set
                    // without Invoke.
                    foreach (ChatListSubItem item in GetSubItemsByGuid(((ChatRoom)pChat).ChatRoomJid.getBareJid()))
                    {
                        item.IsTwinkle = true;
                    }
                }
                catch (Exception)
                {
                    foreach (ChatListSubItem item in GetSubItemsByOnlyGuid(((ChatRoom)pChat).ChatRoomJid.getBareJid()))
                    {
                        item.IsTwinkle = true;
                    }
                }
            }

        }

        /// <summary>
        /// Clears the flashing on every item of the room whose messages were read, then repaints
        /// the control so the change shows at once.
        /// </summary>
        private void UCWorkGroup_OnMessageConsumed(Chat pChat)
        {
            if (pChat is ChatRoom)
            {
                try
                {
                    foreach (ChatListSubItem item in GetSubItemsByGuid(((ChatRoom)pChat).ChatRoomJid.getBareJid()))
                    {
                        item.IsTwinkle = false;
                    }
                }
                catch (Exception)
                {
                    foreach (ChatListSubItem item in GetSubItemsByOnlyGuid(((ChatRoom)pChat).ChatRoomJid.getBareJid()))
                    {
                        item.IsTwinkle = false;
                    }
                }
                this.Invalidate();
            }
        }
        #endregion

        #region 工作组事件

        /// <summary> 当会话创建时注册工作组事件</summary>
        private void ChatCreated(Chat chat)
        {
            // The cast assumes the MUC manager only raises ChatCreated with ChatRoom instances;
            // any other Chat would throw here.
            ChatRoom chatRoom = (ChatRoom)chat;
            chatRoom.OccupantStatusChanged += new ChatRoom.OccupantStatusChangedHander(chatRoom_OccupantStatusChanged);
            chatRoom.RevokeMeFromChatRoom += new ChatRoom.RevokeMeFromChatRoomHandler(RevokeMeFromChatRoom);
            chatRoom.ChatRoomDestroyed += new ChatRoom.ChatRoomDestroyedHandler(ChatRoomDestroyed);
            chatRoom.OccupantLoaded += new ChatRoom.OccupantLoadedHandler(chatRoom_OccupantLoaded);
        }

        /// <summary> 当状态改变时检查是否管理员状态减少</summary>
        private void chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occ)
        {
            // dicAffiliation holds the last seen occupant for each occupant and room bare JID
            // pair. A known occupant's entry is replaced with the new one. A new occupant is just
            // added.
            try
            {
                var roomJid = chatRoom.ChatRoomJid.getBareJid();
                var occTmp = occ.Clone();
                List<KeyValuePair<Occupant, string>> tmp;
                lock (_occupantStatusChangedLocker)
                {
                    tmp =
                        dicAffiliation.Where(p => p.Key.Jid == occTmp.Jid && p.Value == roomJid)
                            .ToList();
                }

                if (tmp.Count > 0)
                {
                    var kv = tmp[0];
                    lock (_occupantStatusChangedLocker)
                    {
                        dicAffiliation.Remove(kv.Key);
                        dicAffiliation.Add(occTmp, roomJid);
                    }
                    // Only a change in the current user's own affiliation refreshes the room item.
                    // For example, a stored owner entry followed by a member update calls
                    // EditGroupSubItem so the room can move category.
                    if (IMPPManager.Instance.Connection.Jid.getBareJid() == occTmp.Jid)
                    {
                        if (kv.Key.Affiliation != occTmp.Affiliation)
                        {
                            this.EditGroupSubItem(chatRoom);
                        }
                    }
                }
                else
                {
                    lock (_occupantStatusChangedLocker)
                    {
                        dicAffiliation.Add(occTmp, roomJid);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {

                Loger.Error(ex);
            }
        }
        #endregion

        /// <summary> 创建工作组时</summary>
        private void UCWorkGroup_NewChatRoomCreated(ChatRoom chatRoom, bool showGroupWindow = true)
        {
            IMPPDAL.Instance.SaveGroupInfomation(chatRoom.ChatRoomJid, chatRoom.Type, false);
            Hashtable statusTable = Presence.getStatusTable();
            String loginState = IMPPManager.Instance.Connection.LoginState;
            string localizedState = (string)statusTable[loginState];
            chatRoom.sendPresence(localizedState, loginState);
            chatRoom.OccupantStatusChanged += new ChatRoom.OccupantStatusChangedHander(chatRoom_OccupantStatusChanged);
            // OwnerJid has to be set before chatRoom_OccupantLoaded runs, because
            // CheckCanLoadWorkgroup rejects a room with a blank OwnerJid.
            chatRoom.OwnerJid = IMPPManager.Instance.UserInfo.Jid;
            this.chatRoom_OccupantLoaded(chatRoom);
            if (showGroupWindow)
            {
                if (InvokeRequired)
                {
                    // The chat window is created and activated on the UI thread when this handler
                    // runs on another thread.
                    Invoke(new Action(() => UtilsForm.ShowChatFrmLevel(chatRoom, false).Activate()));
                }
                else
                {
                    UtilsForm.ShowChatFrmLevel(chatRoom, false).Activate();
                }
            }

            // Extended information comes from a web-service call, so it is loaded on a separate
            // thread and the creating caller is not blocked.
            new Thread(() => SaveGroupExtendInfo(chatRoom)).Start();
        }

        /// <summary> 当内部成员加载完成</summary>
        private void chatRoom_OccupantLoaded(ChatRoom chatRoom)
        {
            ShowGroupItem(chatRoom);
        }

        /// <summary>
        /// Adds the room's item under one category. A RESERVED room goes to myCreate when the user
        /// is owner and to myJoin otherwise. Any other type goes to discuss when the user is owner
        /// and to otherDiscuss otherwise. Rooms rejected by CheckCanLoadWorkgroup get no item, and
        /// exceptions are only logged.
        /// </summary>
        private void ShowGroupItem(ChatRoom chatRoom)
        {
            try
            {
                if (!CheckCanLoadWorkgroup(chatRoom))
                {
                    return;
                }

                //添加会话组织
                if ("RESERVED" == chatRoom.Type)
                {
                    if (WorkGroupManage.GetUserInTheWrokGroupAffiliation(chatRoom, IMPPManager.Instance.Connection.Jid.getBareJid()) == ChatRoomAffiliation.owner)
                    {
                        AddSubItem(myCreateChatListItem, chatRoom);
                    }
                    else
                    {
                        AddSubItem(myJoinChatListItem, chatRoom);
                    }
                }
                else
                {
                    if (WorkGroupManage.GetUserInTheWrokGroupAffiliation(chatRoom, IMPPManager.Instance.Connection.Jid.getBareJid()) == ChatRoomAffiliation.owner)
                    {
                        AddSubItem(discussChatListItem, chatRoom);
                    }
                    else
                    {
                        AddSubItem(otherDiscussChatListItem, chatRoom);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 检查是否可以加载会话组
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <returns></returns>
        private bool CheckCanLoadWorkgroup(ChatRoom chatRoom)
        {
            // A room is shown only when its owner is known, cached and belongs to a configured
            // company with chatAble "1". CompanyID is copied onto the room before that test, so a
            // room rejected for chatAble "0" still gets its owner's company set.
            if (string.IsNullOrWhiteSpace(chatRoom.OwnerJid))
            {
                return false;
            }

            var userInfo = MemoryCacheHelper.GetUserInfo(chatRoom.OwnerJid, true);
            if (userInfo == null)
            {
                return false;
            }

            chatRoom.CompanyID = userInfo.CompanyID;

            if (Config.Companys.Any(n => n.ID == userInfo.CompanyID) && userInfo.chatAble == "1")
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 是否显示工作组，“黑名单”的成员将不显示
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <returns></returns>
        private bool ChekcWorkgroupUsers(ChatRoom chatRoom)
        {
            // Occupant JIDs are grouped by user name, so each name is looked up once together with
            // all its JIDs.
            var groupUsers = chatRoom.Occupants.Keys.Cast<string>().GroupBy(n => n.GetUserNameFormJid());

            foreach (var user in groupUsers)
            {
                var name = user.Key;
                var occList = user.ToList();
                var userinfos = new List<UserInfo>();

                try
                {
                    // If the lookup throws, userinfos stays empty, so every occupant with that
                    // name is removed below.
                    userinfos = UserInfoManager.GetUserInfoList(name, occList);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }

                userinfos = userinfos.Where(n => n.chatAble == "1").ToList();

                // An occupant stays only if its JID matches a returned user with chatAble "1". For
                // example, from JIDs a and b where only a's info has chatAble "1", b is removed.
                // The method then returns true in every case.
                List<string> removeList = occList.Where(u => userinfos.All(n => n.Jid != u)).ToList();

                foreach (var u in removeList)
                {
                    chatRoom.Occupants.Remove(u);
                }

            }
            return true;
        }

        /// <summary> 当工作组被解散时</summary>
        /// <param name="pChatroom"></param>
        private void ChatRoomDestroyed(ChatRoom pChatroom)
        {
            // The list items are removed on the UI thread first, through this control's Invoke, so
            // this handler is expected off the UI thread.
            Invoke(new ChatRoomRemovedHandler(ChatRoomRemoved), new object[] { pChatroom });

            // RESERVED rooms are called "工作组" in the notice and every other type "讨论组".
            var type = pChatroom.Type == "RESERVED" ? "工作组" : "讨论组";
            var me = IMPPManager.Instance.UserInfo;
            var showMsg = string.Empty;
            var occupants = pChatroom.Occupants.Values;
            // Only the current user's occupant entry chooses the notice: an owner is told they
            // dissolved the group, anyone else that the creator did. If the user is not among the
            // occupants, no notice is shown.
            foreach (Occupant occupant in occupants)
            {
                if (occupant.Jid == me.Jid)
                {
                    if (occupant.Affiliation == "owner")
                    {
                        showMsg = "您已成功解散“" + pChatroom.Name + "”" + type + "。";
                    }
                    else
                    {
                        showMsg = "“" + pChatroom.Name + "”" + type + "已被创建者解散。";
                    }
                    IMPPManager.Instance.frmMain.Invoke(new Action(() =>
                    {
                        FrmSysNotify frm = new FrmSysNotify(showMsg, true);
                        frm.Show();
                    }));
                    break;
                }
            }

            Invoke(new Action(() => GroupMessageManager.GetInstance().ProcessDestroyed(pChatroom)));
        }

        /// <summary>当工作组被移除时</summary>
        private void ChatRoomRemoved(ChatRoom chatRoom)
        {
            ChatListSubItem[] items;
            ChatRoomAffiliation myAffiliation = WorkGroupManage.GetUserInTheWrokGroupAffiliation(chatRoom, IMPPManager.Instance.Connection.Jid.getBareJid());
            try
            {
                items = GetSubItemsByGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            catch (Exception)
            {
                items = GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            foreach (ChatListSubItem chatListSubItem in items)
            {
                if (chatListSubItem.IsTwinkle)
                {
                    chatListSubItem.IsTwinkle = false;
                }
                if ("INSTANT" == chatRoom.Type)
                {
                    if (ChatRoomAffiliation.owner == myAffiliation)
                    {
                        discussChatListItem.SubItems.Remove(chatListSubItem);
                    }
                    else
                    {
                        otherDiscussChatListItem.SubItems.Remove(chatListSubItem);
                    }
                }
                else
                {
                    if (ChatRoomAffiliation.owner == myAffiliation)
                    {
                        myCreateChatListItem.SubItems.Remove(chatListSubItem);
                    }
                    else
                    {
                        myJoinChatListItem.SubItems.Remove(chatListSubItem);
                    }
                }
            }

            IMPPManager.Instance.MucManager.RemoveJidChat(chatRoom);
            var openDialog = UtilsForm.GetChatOpenForm(chatRoom);
            if (openDialog != null)
            {
                ChangeNormalMode(openDialog);
                openDialog.Close();
            }
            IMPPManager.Instance.GetMessageCenter().MessageConsume(chatRoom);
        }

        /// <summary> 当工作组被移除时</summary>
        private void VirtualRemoveMember(ChatRoom chatRoom)
        {
            ChatListSubItem[] items;
            ChatRoomAffiliation myAffiliation = WorkGroupManage.GetUserInTheWrokGroupAffiliation(chatRoom, IMPPManager.Instance.Connection.Jid.getBareJid());
            try
            {
                items = GetSubItemsByGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            catch (Exception)
            {
                items = GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            foreach (ChatListSubItem chatListSubItem in items)
            {
                if (chatListSubItem.IsTwinkle)
                {
                    chatListSubItem.IsTwinkle = false;
                }
                if ("INSTANT" == chatRoom.Type)
                {
                    if (ChatRoomAffiliation.owner == myAffiliation)
                    {
                        discussChatListItem.SubItems.Remove(chatListSubItem);
                    }
                    else
                    {
                        otherDiscussChatListItem.SubItems.Remove(chatListSubItem);
                    }
                }
                else
                {
                    if (ChatRoomAffiliation.owner == myAffiliation)
                    {
                        myCreateChatListItem.SubItems.Remove(chatListSubItem);
                    }
                    else
                    {
                        myJoinChatListItem.SubItems.Remove(chatListSubItem);
                    }
                }
            }
            if (chatRoom.Occupants.Values.Cast<Occupant>().FirstOrDefault(p => p.Jid == IMPPManager.Instance.UserInfo.Jid) != null)
                GroupMessageManager.GetInstance().PublishVirtualGroupLeaveEvent(chatRoom, IMPPManager.Instance.UserInfo.Jid);

            IMPPManager.Instance.GetMessageCenter().MessageConsume(chatRoom);
        }

        /// <summary> 当自己被工作组移除时</summary>
        private void RevokeMeFromChatRoom(ChatRoom p_chatroom, Jid p_jid)
        {
            // Revocation is marshalled to the UI thread, and nothing happens once the control is
            // disposed, since Invoke needs a live handle.
            if (!IsDisposed)
                Invoke(new RevokedMeFromChatRoomDelegate(RevokedMeFromChatRoomUI), p_chatroom, p_jid);
        }

        /// <summary> 当自己被工作组移除时 更新UI</summary>
        private void RevokedMeFromChatRoomUI(ChatRoom pChatRoom, Jid p_Jid)
        {
            try
            {
                // isUnRemoveUser becomes true when the revoked JID is still an occupant of any
                // child group of this room. The room is then kept because the user still belongs
                // below it.
                bool isUnRemoveUser = false;
                foreach (ChildGroup childGroup in pChatRoom.Groups.Values)
                {
                    var chatroom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(childGroup.Jid);
                    //这里不能用toUserNameBare,如果工作组内有与发人员相同的用户名则会引用到其它组中去
                    if (chatroom != null && chatroom.Occupants.ContainsKey(p_Jid.getBareJid()))
                    {
                        isUnRemoveUser = true;
                        break;
                    }
                }

                // The child-group status change is published before either branch runs, so it
                // happens whether the room is kept or removed.
                pChatRoom.PublishChildGroupStatusChanged(ChildGroupStatusType.DeleteParentGroupUser);

                if (isUnRemoveUser)
                {
                    // When kept, the room's items leave the list, the revoked JID is dropped from
                    // the room's occupants, and an open reserved-room window refreshes its member
                    // permissions.
                    VirtualRemoveMember(pChatRoom);
                    if (pChatRoom.Occupants.Values.Cast<Occupant>().FirstOrDefault(p => p.Jid == p_Jid.getBareJid()) != null)
                    {
                        pChatRoom.Occupants.Remove(p_Jid.getBareJid());
                        frmChatBase openDialog = UtilsForm.GetChatOpenForm(pChatRoom);
                        if (openDialog != null && openDialog is IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom)
                        {
                            (openDialog as IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom).SetMemberAuth();
                        }
                    }
                }
                else
                {
                    // With no child group still holding the user, the room is removed completely.
                    ChatRoomRemoved(pChatRoom);
                }
                GroupMessageManager.GetInstance().RevokeMeFromChatRoom(pChatRoom);
                CloseFrmMultiAVChatTips(pChatRoom.ChatRoomJid.getBareJid());
            }
            catch (Exception ex)
            {

                Loger.Error(ex);
            }
        }

        /// <summary> 保存工作组扩展信息到本地</summary>
        private void SaveGroupExtendInfo(ChatRoom ChatRoom)
        {
            // Runs on the background thread started by UCWorkGroup_NewChatRoomCreated. It fetches
            // the room's record by bare JID, converts it, and saves it with no member extension;
            // failures are only logged.
            try
            {
                MucInforDTO mucInfoDTO = ServiceManager.MUCWService.queryMucInforByJID(ChatRoom.ChatRoomJid.getBareJid());

                MucInfoDTO extend = WorkGroupExtendManager.GetInstance().ConvertOldType(mucInfoDTO);

                MemberExpansionDTO meExtend = null;

                WorkGroupExtendManager.GetInstance().SaveGroupExtendInfo(ChatRoom, extend, meExtend, true);
            }
            catch (Exception ex)
            {

                Loger.Error(ex);
            }
        }

        private void OnConnectError(int p_error_code)
        {
            // Error code 1 leaves the rooms as they are; any other code marks all rooms offline on
            // the UI thread.
            if (1 != p_error_code)
            {
                Invoke(new SetChatRoomOffLineDelegateHandler(this.SetChatRoomOffLineUI), null);
            }
        }

        /// <summary>
        /// Every cached room is marked not joined, and each of its occupants gets Show "away" and
        /// status "离线". The cast assumes JidChats holds only ChatRoom objects.
        /// </summary>
        private void SetChatRoomOffLineUI()
        {
            foreach (var chat in IMPPManager.Instance.MucManager.JidChats.Values)
            {
                var room = (ChatRoom)chat;
                room.Joined = false;

                foreach (Occupant occupant in room.Occupants.Values)
                {
                    occupant.Show = "away";
                    occupant.Status = "离线";
                }
            }
        }
        /// <summary> 当重连成功时</summary>
        private void OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            // The seconds from the reconnect are stored before the rejoin thread starts, because
            // ReJoinChatRoom reads them from IMPPManager.
            IMPPManager.Instance.LastActivitySenconds = pSeconds;
            new Thread(this.ReJoinChatRoom) { Name = "FrmMain---重新加载多人会话线程" }.Start();
        }
        /// <summary>
        /// Refreshes chatRoomList for the login, then rejoins each cached room with the user's room
        /// nick and last-activity seconds and resends presence. The rooms are copied into an array
        /// first, so the loop walks a fixed snapshot and rooms added later are not rejoined here.
        /// </summary>
        private void ReJoinChatRoom()
        {
            Loger.Debug("FrmMain_02.ReJoinChatRoom", "开始重新加入工作组......");

            bool loadAll;
            chatRoomList = UtilsChat.GetLoginChatRoomList(out loadAll);

            var chatArr = new Object[IMPPManager.Instance.MucManager.JidChats.Count];
            IMPPManager.Instance.MucManager.JidChats.Values.CopyTo(chatArr, 0);

            long lastActSenconds = IMPPManager.Instance.LastActivitySenconds;

            foreach (ChatRoom chatRoom in chatArr)
            {
                Loger.Debug("FrmMain_02.ReJoinChatRoom---重新加入--" + chatRoom.Name + "--工作组");
                chatRoom.join(IMPPManager.Instance.Connection.Jid.getChatRoomNick(), lastActSenconds);
                String loginState = IMPPManager.Instance.Connection.LoginState;
                chatRoom.sendPresence((string)Presence.getStatusTable()[loginState], loginState);
            }
        }
        /// <summary> 当联系人被添加</summary>
        private void RosterManager_RosterAdded(MyRoster p_myRoster)
        {
            foreach (var chat in IMPPManager.Instance.MucManager.JidChats.Values)
            {
                if (chat is ChatRoom)
                {
                    var openDialog = UtilsForm.GetChatOpenForm((ChatRoom)chat);
                    // Each open reserved-room window is told about the new contact. Other room
                    // windows are skipped.
                    if (openDialog != null && openDialog is IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom)
                    {
                        ((IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom)openDialog).AddRostAddedListener(p_myRoster);
                    }
                }
            }
        }

        /// <summary> 当工作组名称修改时</summary>
        private void MucManager_GroupNameChanged(ChatRoom chatRoom, GroupNameChangedMessage message)
        {
            // Every item found for the room gets the new name, not just the first, and no Invoke
            // is used.
            ChatListSubItem[] items;
            try
            {
                items = GetSubItemsByGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            catch (Exception)
            {
                items = GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
            }
            for (var i = 0; i < items.Length; i++)
            {
                items[i].DisplayName = message.GroupName;
            }
        }

    }
}
