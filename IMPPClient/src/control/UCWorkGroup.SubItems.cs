/*
 * Handles the work-group list's room entries: Enter, double-click and right-click on a room entry
 * open its chat window or context menu, and entries are built and deduplicated by the room's bare
 * JID. At startup the rooms in chatRoomList are joined, loaded and sent the current presence, and
 * then LoadMemberCompleted is raised. Invitations arrive through
 * IMucInviteListener.proccessInvite, which branches on the room JID's prefix. A "reserved" room is
 * a work group that also loads extension info, notifies GroupMessageManager and queries parent
 * groups on a background worker. Any other room is a discussion group whose occupant table is
 * seeded with the user and the inviter before joining. Changes to list entries and head images are
 * marshalled to the control's thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Utilities.Lib.Base;
using NLog = Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Common;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.SystemMessage;

namespace IMPP.Client.control
{
    /// <summary>
    /// 工作组
    /// </summary>
    public partial class UCWorkGroup : ChatListBox, IMucInviteListener
    {
        /// <summary>
        /// Enter opens a chat window only when both a group and a sub-item are selected; the
        /// sub-item's Tag is cast to the ChatRoom stored there by AddSubItem.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && SelectItem != null && SelectSubItem != null)
            {
                UtilsForm.ShowChatFrmLevel((ChatRoom)SelectSubItem.Tag, false);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ChatListSubItem temp = this.SelectSubItem;
            if (temp == null) return;
            // Ignores the click if its X is left of the sub-item's X or greater than the
            // sub-item's Width value, or if its Y is below the sub-item's bottom edge; no check is
            // made against the top edge.
            if (e.X < temp.Bounds.X || e.X > temp.Bounds.Width || e.Y > temp.Bounds.Y + temp.Bounds.Height) return;
            ChatRoom chatRoom = (ChatRoom)temp.Tag;
            ChatRoom group = null;
            // Looks up the RESERVED room object that MucManager holds for this bare JID. Any
            // exception is swallowed and leaves group null, and then the window is opened for the
            // ChatRoom taken from the Tag.
            try
            {
                if (chatRoom != null && !String.IsNullOrEmpty(chatRoom.ChatRoomJid.getBareJid()))
                {
                    group = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, chatRoom.ChatRoomJid.getBareJid(), null, "RESERVED");
                }
            }
            catch { }
            if (group != null)
            {
                UtilsForm.ShowChatFrmLevel(group, false).BringToFront();
            }
            else
            {
                UtilsForm.ShowChatFrmLevel(chatRoom, false).BringToFront();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Right)
            {
                ChatListSubItem temp = this.SelectSubItem;
                if (temp == null) return;
                if (e.X < temp.Bounds.X || e.X > temp.Bounds.Width || e.Y > temp.Bounds.Y + temp.Bounds.Height) return;
                ChatRoom chatRoom = (ChatRoom)temp.Tag;
                // A right-click builds the Reserved-type context menu with the "WORK" argument for
                // the entry's room and shows it at the click point, relative to this control. It
                // uses the same bounds test as a double-click.
                ChatRoomContextMenuFactory.BuildContextMenu(ChatRoomContextMenuFactory.ContextMenuType.Reserved, chatRoom, "WORK").Show(this, e.X, e.Y);
            }
        }

        private void InitMUCService()
        {
            try
            {
                // The local work-group extension config is read before any room is joined.
                WorkGroupExtendManager.GetInstance().ReadLocalConfig();
                // The same last-activity seconds value is passed to every join, whereas
                // proccessInvite passes 0.
                long lastActivitySenconds = IMPPManager.Instance.LastActivitySenconds;
                // Iterates over a ToList snapshot, so changes to chatRoomList during joining do
                // not invalidate the enumeration.
                foreach (var item in chatRoomList.ToList())
                {
                    item.join(IMPPManager.Instance.Connection.Jid.getChatRoomNick(), lastActivitySenconds);
                    item.Load();
                    var statusTable = Presence.getStatusTable();
                    var loginState = IMPPManager.Instance.Connection.LoginState;
                    // The presence mode string is looked up in Presence's status table, keyed by
                    // the connection's current login state.
                    var mode = (string)statusTable[loginState];
                    item.sendPresence(mode, loginState);
                    // Rooms not flagged as parent groups are marked as the user's own.
                    if (!item.IsParentGroup)
                    {
                        item.IsMyOwnGroup = true;//自己创建的工作组
                    }
                }
                // Raised once, after every room has been processed. An exception in any room ends
                // the loop, skips this event and is only logged.
                if (LoadMemberCompleted != null)
                {
                    LoadMemberCompleted();
                }
            }
            catch (NullReferenceException exp)
            {
                NLog.Loger.Error(exp);
            }
            catch (Exception exp)
            {
                NLog.Loger.Error(exp);
            }
        }

        /// <summary>
        /// Builds a list entry for the room, keyed by its bare JID in OnlyGuid, and adds it to the
        /// given group only if no entry with that OnlyGuid exists; the group is then re-sorted.
        /// </summary>
        private void AddSubItem(ChatListItem chatGroupItem, ChatRoom chatRoom)
        {
            ChatListSubItem _newSubItem = new ChatListSubItem();
            _newSubItem.Bounds = new Rectangle(0, 27, 200, 53);
            _newSubItem.DisplayName = chatRoom.Name;
            // RESERVED rooms start with the chat_Group image; GetCustomHeadImage below may replace
            // it later from a background task.
            _newSubItem.HeadImage = chatRoom.Type == "RESERVED" ? ResManager<Image>.Resource("chat_Group") : ResManager<Image>.Resource("chat_Discuss");
            _newSubItem.HeadRect = new Rectangle(5, 33, 40, 40);
            _newSubItem.ID = 0;
            _newSubItem.IpAddress = null;
            _newSubItem.IsTwinkle = false;
            _newSubItem.IsTwinkleHide = false;
            _newSubItem.IsVip = false;
            _newSubItem.Status = ChatListSubItem.UserStatus.OffLine;
            _newSubItem.IsShowNicName = false;
            _newSubItem.NicName = chatRoom.ChatRoomJid.getBareJid();
            _newSubItem.OnlyGuid = chatRoom.ChatRoomJid.getBareJid();
            _newSubItem.PersonalMsg = "";
            _newSubItem.OwnerListItem = chatGroupItem;
            _newSubItem.PlatformTypes = PlatformType.None;
            _newSubItem.Status = ChatListSubItem.UserStatus.OffLine;
            _newSubItem.Tag = chatRoom;
            _newSubItem.TcpPort = 0;
            _newSubItem.UpdPort = 0;
            _newSubItem.IsInterconnect = chatRoom.IsInterconnectGroup;//是否互联群
            if (chatRoom.Type == "RESERVED")
            {
                GetCustomHeadImage(_newSubItem, chatRoom);
            }
            else
            {
                _newSubItem.HeadImage = ResManager<Image>.Resource("chat_Discuss");
            }
            // This first duplicate scan runs on the calling thread. The scan is repeated on the UI
            // thread before adding, which covers an entry added between the two checks.
            bool isSameData = false;
            foreach (var subItem in chatGroupItem.SubItems)
            {
                if (subItem.OnlyGuid == _newSubItem.OnlyGuid)
                {
                    isSameData = true;
                    break;
                }
            }
            if (!isSameData)
            {
                if (this.InvokeRequired)
                {
                    // Invoke is synchronous, so AddSubItem returns only after the entry has been
                    // added and sorted.
                    this.Invoke(new Action(() =>
                    {
                        if (chatGroupItem.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == _newSubItem.OnlyGuid) == null)
                        {
                            chatGroupItem.SubItems.AddAccordingToStatus(_newSubItem);
                        }
                        // Sort runs even when the entry turned out to be present already.
                        chatGroupItem.SubItems.Sort();
                    }));
                }
                else
                {
                    if (chatGroupItem.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == _newSubItem.OnlyGuid) == null)
                    {
                        chatGroupItem.SubItems.AddAccordingToStatus(_newSubItem);
                    }
                    chatGroupItem.SubItems.Sort();
                }
            }
        }

        /// <summary>
        /// Starts a task that builds a UserInfo for the room and loads its Online_85 custom effigy.
        /// If an image is found, it is assigned to the entry on the control's thread; otherwise the
        /// default head image stays.
        /// </summary>
        private void GetCustomHeadImage(ChatListSubItem subItem, ChatRoom chatRoom)
        {
            Task.Factory.StartNew((object tup) =>
            {
                // The entry and the room travel as the task's state object; the as-cast yields
                // null for any other state, and then nothing is done.
                Tuple<ChatListSubItem, ChatRoom> parm = tup as Tuple<ChatListSubItem, ChatRoom>;
                if (parm != null)
                {
                    UserInfo info = WorkGroupExtendManager.GetInstance().CreateUserInfo(parm.Item2);
                    var customEffigy = new CustomEffigyManager(info, CustomEffigyType.Online_85);
                    if (customEffigy.CustomEffigyImage != null)
                    {
                        this.Invoke((Action)(() =>
                        {
                            parm.Item1.HeadImage = customEffigy.CustomEffigyImage;
                        }));
                    }
                }
            }, new Tuple<ChatListSubItem, ChatRoom>(subItem, chatRoom));

        }

        void IMucInviteListener.proccessInvite(string p_chatroom_jid, string p_from_jid, string p_subject)
        {
            try
            {
                ChatRoom chatRoom = null;
                // Pauses of 100 ms before and between steps block the calling thread.
                Thread.Sleep(100);
                var mucManager = IMPPManager.Instance.MucManager;
                var connection = IMPPManager.Instance.Connection;
                // A JID starting with "reserved" takes the work-group path as a RESERVED room;
                // every other JID is handled as an INSTANT discussion group.
                if (p_chatroom_jid.StartsWith("reserved"))
                {//工作组
                    // The room's display name is the name of the first identity in its disco info.
                    var callName = IMPPManager.Instance.DiscoManager.getDiscoInfo(p_chatroom_jid).Identity1.Name;
                    chatRoom = (ChatRoom)mucManager.GetChat(connection, p_chatroom_jid, callName, "RESERVED");
                    // Joins with 0 as the last-activity seconds, unlike InitMUCService.
                    chatRoom.join(connection.Jid.getChatRoomNick(), 0);
                    Thread.Sleep(100);
                    var statusTable = Presence.getStatusTable();
                    var loginState = IMPPManager.Instance.Connection.LoginState;
                    var mode = (string)statusTable[loginState];
                    Thread.Sleep(100);
                    try
                    {
                        // Subscribes to OccupantLoaded only when the room is not yet marked as the
                        // user's own and has no such listener yet, which avoids a double
                        // subscription. Any error is ignored. The subscription is made before
                        // Load.
                        if (chatRoom.IsMyOwnGroup == false && chatRoom.IsListenedOccupantLoadedEvent() == false)
                        {
                            chatRoom.OccupantLoaded += chatRoom_OccupantLoaded;
                        }
                    }
                    catch { }
                    chatRoom.Load();
                    chatRoom.sendPresence(mode, loginState);
                    #region 工作组扩展信息        
                    // Extension info is loaded for this room alone, and GroupMessageManager is
                    // then told who sent the invitation.
                    WorkGroupExtendManager.GetInstance().LoadSingleWorkGroupExtendInfo(p_chatroom_jid);
                    GroupMessageManager.GetInstance().InvitedToWorkGroup(chatRoom, p_from_jid);
                    chatRoom.IsMyOwnGroup = true;//被拉进群的群主一律为自己
                    QueryParentGroups(chatRoom);
                    #endregion
                    if (chatRoom != null)
                    {
                        // Tells the parent group to refresh with a Create status, then sets
                        // IsParentGroup to false.
                        chatRoom.PublishChildGroupStatusChanged(ChildGroupStatusType.Create);//指令父群刷新状态
                        chatRoom.IsParentGroup = false;//新建工作组，子类父类都默认为false
                    }
                }
                else
                {//讨论组
                    // The name comes from the room's disco info, as for a work group above.
                    var callName = IMPPManager.Instance.DiscoManager.getDiscoInfo(p_chatroom_jid).Identity1.Name;
                    chatRoom = (ChatRoom)mucManager.GetChat(connection, p_chatroom_jid, callName, "INSTANT");
                    // The user and the inviter are each added to Occupants by bare JID unless
                    // already present, so both are in the table before the join.
                    if (!chatRoom.Occupants.ContainsKey(connection.Jid.getBareJid()))
                    {
                        Occupant occ = new Occupant(connection.Jid.getBareJid(), connection.Jid.Name, "", "");
                        chatRoom.Occupants.Add(connection.Jid.getBareJid(), occ);
                    }
                    chatRoom.CompanyID = IMPPManager.Instance.UserInfo.CompanyID;
                    // The inviter's occupant takes its name from the Name of the parsed sender
                    // JID.
                    var arr = new Jid(p_from_jid);
                    var inviteOccupant = new Occupant(arr.getBareJid(), arr.Name, "", "");
                    if (!chatRoom.Occupants.ContainsKey(arr.getBareJid()))
                    {
                        chatRoom.Occupants.Add(arr.getBareJid(), inviteOccupant);
                    }
                    chatRoom.join(connection.Jid.getChatRoomNick(), 0);
                    Thread.Sleep(100);
                    var statusTable = Presence.getStatusTable();
                    var loginState = connection.LoginState;
                    var mode = (string)statusTable[loginState];
                    // The member lists name the owner, and OccupantLoaded puts the room in the list.
                    chatRoom.Load();
                    chatRoom.sendPresence(mode, loginState);
                }
            }
            catch (Exception exp)
            {
                // Any failure in either path is logged, and the invitation is not processed
                // further.
                NLog.Loger.Error(exp);
            }
        }
        /// <summary>
        /// 收到入组邀请时，还原多方
        /// </summary>
        /// <param name="_frm"></param>
        private void ChangeNormalMode(Form _frm)
        {
            // Only a multiplayer AV form whose video panel is in full screen is toggled back to
            // normal; other forms are left as they are.
            if (_frm is IMultiplayerAVUI)
            {
                IMultiplayerAVUI multiFrm = _frm as IMultiplayerAVUI;
                if (multiFrm.MultiVideoPanel != null && multiFrm.MultiVideoPanel.FullScreen)
                {
                    multiFrm.MultiVideoPanel.ChangeFullScreenMode();
                }
            }
        }

        /// <summary>
        /// 关闭线圈或者多方界面
        /// </summary>
        ///<para>多方视频：关闭多方界面</para> 
        ///<para>多方语音：线圈界面中关闭多方语音</para> 
        /// <param name="chatRoomJID"></param>
        private void CloseFrmMultiAVChatTips(string chatRoomJID)
        {
            // Pairs every open FrmMultiAVChatTips with every AV room in AVRoomManager. It keeps
            // the pairs whose room belongs to the given chat-room JID and whose form's RoomJID
            // equals that room's ID. The first matching form is closed, and nothing happens if
            // none matches.
            var frmAVChatTips = Application.OpenForms.OfType<FrmMultiAVChatTips>().SelectMany(c => AVRoomManager.Instance.RoomDictionary.Values, (c, m) => new { c, m })
                 .Where(a => a.m.ChatRoomJID == chatRoomJID).Where(a => a.c.RoomJID == a.m.RoomID)
                 .Select(a => a.c).FirstOrDefault();
            if (frmAVChatTips != null)
            {//关闭之前的会话，可能是自己创建的会话或者对方创建的会话，无论哪种变为接受方
                frmAVChatTips.Close();
            }
        }
        /// <summary>
        /// 显示工作组分类
        /// </summary>
        private void ShowWorkGroupClass()
        {
            // When called off the UI thread, the method re-invokes itself there and returns, so
            // the body always runs on the control's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    ShowWorkGroupClass();
                }));
                return;
            }
            myCreateChatListItem = new ChatListItem();
            // Each header is created expanded, not hidden by twinkling, with a twinkle count of
            // zero, and owned by this list box.
            myCreateChatListItem.Bounds = new Rectangle(0, 1, 200, 133);
            myCreateChatListItem.IsOpen = true;
            myCreateChatListItem.IsTwinkleHide = false;
            myCreateChatListItem.OwnerChatListBox = this;
            myCreateChatListItem.TwinkleSubItemNumber = 0;
            myCreateChatListItem.Text = "我创建的组";
            myCreateChatListItem.ItemGroupType = ChatListItem.GroupType.MyOwner;
            myJoinChatListItem = new ChatListItem();
            myJoinChatListItem.Bounds = new Rectangle(0, 1, 200, 133);
            myJoinChatListItem.IsOpen = true;
            myJoinChatListItem.IsTwinkleHide = false;
            myJoinChatListItem.OwnerChatListBox = this;
            myJoinChatListItem.TwinkleSubItemNumber = 0;
            myJoinChatListItem.Text = "我加入的组";
            myJoinChatListItem.ItemGroupType = ChatListItem.GroupType.MyJoin;
            discussChatListItem = new ChatListItem();
            discussChatListItem.Bounds = new Rectangle(0, 1, 200, 133);
            discussChatListItem.IsOpen = true;
            discussChatListItem.IsTwinkleHide = false;
            discussChatListItem.OwnerChatListBox = this;
            discussChatListItem.TwinkleSubItemNumber = 0;
            discussChatListItem.Text = "我创建的组";
            discussChatListItem.ItemGroupType = ChatListItem.GroupType.MyOwner;
            otherDiscussChatListItem = new ChatListItem();
            otherDiscussChatListItem.Bounds = new Rectangle(0, 1, 200, 133);
            otherDiscussChatListItem.IsOpen = true;
            otherDiscussChatListItem.IsTwinkleHide = false;
            otherDiscussChatListItem.OwnerChatListBox = this;
            otherDiscussChatListItem.TwinkleSubItemNumber = 0;
            otherDiscussChatListItem.Text = "我加入的组";
            otherDiscussChatListItem.ItemGroupType = ChatListItem.GroupType.MyJoin;
            // The created and joined headers are added as the top-level groups of the list.
            this.Items.AddRange(
                new ChatListItem[]
                {
                    myCreateChatListItem,
                    myJoinChatListItem,
                });

        }

        /// <summary>
        /// 子群状态发生改变后，需要获取数据库的群数据，对比比较后刷新群状态
        /// </summary>
        /// <param name="chatRoom"></param>
        private void QueryParentGroups(ChatRoom chatRoom)
        {
            // Marks the room as the user's own and clears its parent flag. It then runs
            // QueryParentGoups_DoWork on a BackgroundWorker with the bare JID as argument and
            // returns without waiting; a null room does nothing.
            if (chatRoom == null) return;
            chatRoom.IsMyOwnGroup = true;//被拉进群的群主一律为自己
            if (chatRoom.IsParentGroup)
            {
                chatRoom.IsParentGroup = false;
            }
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += QueryParentGoups_DoWork;
            worker.RunWorkerAsync(chatRoom.ChatRoomJid.getBareJid());

        }
    }
}
