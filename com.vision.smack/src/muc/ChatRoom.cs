/*
 * Models one multi-user chat room on an XMPP connection. It keeps a synchronized table of
 * occupants keyed by bare JID and a table of child groups, and raises events when presence,
 * membership or affiliation changes. Incoming presence arrives through OnOccupantStatusChanged,
 * ProcessJoinOrLeave and RevokedMemberFromChatRoom, which update Occupants and StatusCachePool
 * before firing events. Outgoing actions such as granting, revoking, inviting, joining and
 * messaging build a stanza and send it on Connection. Only SetOccupantAffiliation and the member,
 * admin and owner queries wait for a reply through a PacketCollector. Load fills Occupants from
 * those queries plus an HTTP child-group lookup, then raises OccupantLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Utilities.Lib.Base.NLog;
using com.vision.smack.filter;
using com.vision.smack.filetransfer;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using com.vision.smack.util;
using System.Threading;
using System.Linq;
using com.vision.smack.status;
using IMPP.Common;

namespace com.vision.smack.muc
{
    /// <summary>
    /// Builds on Chat, which supplies the Connection used for every send, the SendMessage used by
    /// the message methods, and the Exit called after this class's own leave steps.
    /// </summary>
    public class ChatRoom : Chat
    {
        /// <summary>
        /// 工作组群类型：暂时使用
        /// </summary>
        public const string CHATROOM_INSTANT = "INSTANT";
        /// <summary>
        /// 讨论群类型；暂时不使用
        /// </summary>
        public const string CHATROOM_RESERVED = "RESERVED";

        /// <summary>
        /// Backing field for Extend. It stays null until the first read of Extend, or until a value
        /// is set.
        /// </summary>
        private ChatRoomExtendInfo _extend;

        public const string GROUP_TYPE_INTERCONN = "INTERCONN";           //群的类型,这里的分类是按新联系人的同步要求,而不群类型来区分的
        /// <summary>
        /// Keys are bare JID strings and values are Occupant objects. The constructor replaces the
        /// table with a synchronized wrapper, which serializes single Add and Remove calls. The
        /// check-then-add sequences in addNewMembers and the Load methods also lock SyncRoot,
        /// because Hashtable.Add throws on a duplicate key.
        /// </summary>
        public Hashtable Occupants { get; set; }
        //群成员里的单位,目前按群权限添加一个单位成员公共权限.
        public Hashtable Groups { get; set; }
        //群的成员是否加入了自己单位,如果加入了自己单位,那么群成员里的单位的展开方式需要自动展开
        public bool IsMyOwnGroup { get; set; }
        /// <summary>
        /// Handlers for the events below. Each event is invoked directly, so handlers run on
        /// whatever thread delivered the packet or made the call.
        /// </summary>
        public delegate void NewMembersAddedHandler(IList<Occupant> p_newMembers);
        public delegate void RevokeMembersHandler(IList<Occupant> p_newMembers);
        public delegate void OccupantAffiliationChanged(ChatRoom chatRoom, Occupant pOccupant, string pFromAffiliation, string pToAffiliation);
        public delegate void RevokeOtherFromChatRoomHandler(ChatRoom chatRoom, Jid jid);
        public delegate void RevokeMeFromChatRoomHandler(ChatRoom chatRoom, Jid jid);
        public delegate void OccupantStatusChangedHander(ChatRoom chatRoom, Occupant occupant);
        public delegate void ChatRoomDestroyedHandler(ChatRoom chatRoom);
        public delegate void OccupantLoadedHandler(ChatRoom chatRoom);
        public delegate void ChildGroupStatusChangedHandler(string childGroupJid, ChildGroupStatusType type);
        public delegate void AuthStatusChangedHandler(string jid, AuthStatusType type);

        /// <summary>
        /// NewMembersAdded and RevokeMembers receive the caller's whole list, including entries
        /// that were already present or were never in Occupants.
        /// </summary>
        public event NewMembersAddedHandler NewMembersAdded;
        public event RevokeMembersHandler RevokeMembers;
        public event RevokeOtherFromChatRoomHandler RevokeOtherFromChatRoom;
        public event RevokeMeFromChatRoomHandler RevokeMeFromChatRoom;
        public event OccupantStatusChangedHander OccupantStatusChanged;
        public event ChatRoomDestroyedHandler ChatRoomDestroyed;
        public event OccupantLoadedHandler OccupantLoaded;
        public event Action<IList<ChildGroup>> AddChildGroupEvent;
        public event ChildGroupStatusChangedHandler ChildGroupStatusChanged;
        public event AuthStatusChangedHandler AuthStatusChanged;

        /// <summary>
        /// 销毁聊天室
        /// </summary>
        public void Destroyed()
        {
            // Only raises ChatRoomDestroyed. It sends nothing and leaves Occupants as they are.
            // Destroy is the method that sends the destroy request to the server.
            if (ChatRoomDestroyed != null)
            {
                ChatRoomDestroyed(this);
            }
        }
        public void OnOccupantStatusChanged(PresenceMucStatus p_status)
        {
            // The occupant's address comes from item.jid. When that is blank, it falls back to the
            // resource part of from, which in a room address is the nick. Both cases are reduced
            // to a bare JID so they match the keys in Occupants.
            String jidStr = p_status.item.jid;
            if (String.IsNullOrWhiteSpace(jidStr))
            {
                jidStr = new Jid(p_status.from).Resource;
            }

            String o_positiveJid = new Jid(jidStr).getBareJid();
            if (Occupants.ContainsKey(o_positiveJid))
            {
                Occupant occupant = (Occupant)Occupants[o_positiveJid];
                if (occupant != null)
                {
                    // An unavailable presence keeps the occupant in the table but marks them away,
                    // using the status text that Presence.GetShowTable holds for "away".
                    if ("unavailable" == p_status.type)
                    {
                        occupant.Show = "away";
                        occupant.Status = (String)Presence.GetShowTable()["away"];
                    }
                    else
                    {
                        occupant.Show = p_status.show;
                        occupant.Status = p_status.status;
                    }
                    if (p_status.item != null)
                    {
                        // A null or empty affiliation or role leaves the stored value untouched. A
                        // presence carrying only show and status therefore does not wipe the
                        // occupant's rights.
                        if (null != p_status.item.affiliation && "" != p_status.item.affiliation)
                        {
                            //如果是自己,并且外面变化了就发出子群状态变化消息给应用层
                            if (new Jid(jidStr).getBareJid() == Connection.Jid.getBareJid())
                            {
                                if (occupant.Affiliation == "owner" || occupant.Affiliation == "admin")
                                {
                                    if (p_status.item.affiliation == "member")
                                    {
                                        PublishChildGroupStatusChanged(ChildGroupStatusType.Member);
                                    }
                                }
                                else if (occupant.Affiliation == "member")
                                {
                                    if (p_status.item.affiliation == "owner" || p_status.item.affiliation == "admin")
                                    {
                                        PublishChildGroupStatusChanged(ChildGroupStatusType.Admin);
                                    }
                                }
                            }
                            // This must stay after the comparison above, which reads the previous
                            // affiliation held in occupant.
                            occupant.Affiliation = p_status.item.affiliation;
                        }
                        if (null != p_status.item.role && "" != p_status.item.role)
                        {
                            occupant.Role = p_status.item.role;
                        }
                    }
                    // OwnerJid is only updated inside this check. An owner presence that arrives
                    // while OccupantStatusChanged has no subscriber leaves OwnerJid unchanged.
                    if (OccupantStatusChanged != null)
                    {
                        if (occupant.Affiliation == "owner" && occupant.Jid != this.OwnerJid)
                        {
                            this.OwnerJid = occupant.Jid;
                        }
                        OccupantStatusChanged(this, occupant);
                    }
                }
            }
            else
            {
                // An unknown sender is added with no nick, taking affiliation and role from the
                // presence item. Unlike ProcessJoinOrLeave, it is not registered in
                // StatusCachePool here.
                Occupant occupant = new Occupant(o_positiveJid, null, p_status.item.affiliation, p_status.item.role);
                occupant.Show = p_status.show;
                occupant.Status = p_status.status;
                Occupants.Add(o_positiveJid, occupant);
                if (OccupantStatusChanged != null)
                {
                    OccupantStatusChanged(this, occupant);
                }
            }
        }
        public void OnOccupantStatusChanged(Presence p)
        {
            // Error presences are ignored entirely, so they neither create nor change an occupant.
            if (p.type == "error")
            {
                return;
            }
            Jid fromJid = new Jid(p.from);
            //是否是全网通的
            Jid o_Jid = null;
            // A resource with exactly one '@', such as "bob@other", is used as a full address. A
            // plain nick such as "bob" splits into one part and is combined with the current
            // user's own domain and resource. "a@b@c" splits into three parts and also takes the
            // nick path.
            if (fromJid.Resource.Split('@').Length == 2)
            {
                o_Jid = new Jid(fromJid.Resource);
            }
            else
            {
                o_Jid = new Jid(fromJid.Resource, Connection.Jid.Domain, Connection.Jid.Resource);
            }
            String o_positiveJid = o_Jid.getBareJid();
            // Unlike the PresenceMucStatus overload, this path never touches affiliation, role or
            // OwnerJid. Occupants it creates have null nick, affiliation and role.
            if (Occupants.ContainsKey(o_positiveJid))
            {
                Occupant occupant = (Occupant)Occupants[o_positiveJid];
                if (occupant != null)
                {
                    if ("unavailable" == p.type)
                    {
                        occupant.Show = "away";
                        occupant.Status = (String)Presence.GetShowTable()["away"];
                    }
                    else
                    {
                        occupant.Show = p.show;
                        occupant.Status = p.status;
                    }
                    if (OccupantStatusChanged != null)
                    {
                        OccupantStatusChanged(this, occupant);
                    }
                }
            }
            else
            {
                Occupant occupant = new Occupant(o_positiveJid, null, null, null);
                occupant.Show = p.show;
                occupant.Status = p.status;
                Occupants.Add(o_positiveJid, occupant);
                if (OccupantStatusChanged != null)
                {
                    OccupantStatusChanged(this, occupant);
                }
            }
        }
        /// <summary>
        /// 群扩展属性
        /// </summary>
        public ChatRoomExtendInfo Extend
        {
            get
            {
                // Created on first read with the member limit MucManager reports at that moment.
                // Because the limit is an int, a later change to the manager's default does not
                // reach an instance that already exists.
                if (this._extend == null)
                {
                    //默认人数上限
                    int memberLimit = SmarkManager.SmarkManagerInstance.MucManager.DefaultMemberLimit;
                    this._extend = new ChatRoomExtendInfo(memberLimit);
                }
                return this._extend;
            }
            // Setting null makes the next read build a fresh instance with the current default
            // member limit.
            set
            {
                this._extend = value;
            }
        }
        /// <summary>
        /// 是否最外层的群，解决最外层群和子群的头像显示不一致的问题
        /// </summary>
        public bool IsParentGroup
        {
            get;
            set;
        }
        /// <summary>
        /// 是否是互联网群
        /// </summary>
        public bool IsInterconnectGroup { get; set; }
        /// <summary>
        /// 是否有子群发言权限
        /// </summary>
        public string HasSpeechAuthJid { get; set; }
        /// <summary>
        /// Paired with HasSpeechAuthJid as the display name for that address. This class only
        /// stores it.
        /// </summary>
        public string HasSpeechAuthName { get; set; }

        /// <summary>
        /// 显示类型(0：未知，1：不在群通讯录显示，2：在群通讯录显示)
        /// </summary>
        public GroupDisplayType DisplayType { get; set; }

        /// <summary>
        /// join sets this to true as soon as the join presence is sent, without waiting for the
        /// room to answer. SetChatRoomOffLine sets it back to false.
        /// </summary>
        public bool Joined { get; set; }

        /// <summary>
        /// The resource part changes over time. The constructor sets it to the user's full JID and
        /// join replaces it with the nickname. Stanzas aimed at the room itself use getBareJid,
        /// while presence stanzas and Exit use ToString, which includes the resource.
        /// </summary>
        public Jid ChatRoomJid { get; set; }
        public String Name { get; set; }
        public String Type { get; set; }
        public String Subject { get; set; }
        /// <summary>
        /// Written by LoadOwnerList (the last owner listed wins), by LoadChildGroupList only while
        /// still empty, and by the PresenceMucStatus overload of OnOccupantStatusChanged.
        /// </summary>
        public String OwnerJid { get; set; }
        public String CompanyID { get; set; }
        /// <summary>
        /// True only when the last answered member query returned a non-empty list. A timeout
        /// returns early and keeps the previous value. LoadAdminSuccess follows the same rule for
        /// the admin query.
        /// </summary>
        private Boolean LoadMemberSuccess { get; set; }
        private Boolean LoadAdminSuccess { get; set; }
        public int OccupantCount { get; set; }

        /// <summary>
        /// 群扩展信息是否准备好
        /// </summary>
        public bool ExtendReady { get; set; }
        /// <summary>
        /// A synchronized list of join/leave listeners. ProcessJoinOrLeave locks its SyncRoot while
        /// walking it. Exit and a self-revocation that leaves the room both clear it.
        /// </summary>
        private ArrayList _chatRoomJoinOrLeaveListeners = ArrayList.Synchronized(new ArrayList());
        public ChatRoom(XMPPConnection pconnection, string p_jid, string p_name, string p_type)
            : base(pconnection)
        {
            // The room address starts with the user's full JID as its resource until join sets a
            // nick. Occupants is created as a synchronized table, while Groups is a plain
            // Hashtable.
            ChatRoomJid = new Jid(p_jid);
            ChatRoomJid.Resource = pconnection.Jid.ToString();
            Name = p_name;
            Type = p_type;
            Occupants = new Hashtable();
            Occupants = Hashtable.Synchronized(new Hashtable());
            Groups = new Hashtable();
            Joined = false;
        }

        public bool addNewMembers(IList<Occupant> p_list)
        {
            GrantMemberRequest p;
            Guid _guid = Guid.NewGuid();
            // A single request carries every new member. It is sent even when every listed
            // occupant is already known, in which case it has no items. Nothing waits for the
            // server's answer, and the method always returns true. Example: with [a, b] and a
            // already present, the request lists b only, Occupants gains b, and NewMembersAdded
            // receives [a, b].
            p = new GrantMemberRequest(_guid.ToString(), Connection.Jid.ToString(), ChatRoomJid.ToString());
            foreach (Occupant occ in p_list)
            {
                if (!Occupants.ContainsKey(new Jid(occ.Jid).getBareJid()))
                {
                    GrantMemberRequest.Item item = new GrantMemberRequest.Item(occ.Jid, occ.Nick);
                    p.addItem(item);
                }
            }
            Connection.send(p.toXML());
            foreach (Occupant o in p_list)
            {
                // The lock makes the recheck and the Add one step. Each newly added member is also
                // registered in StatusCachePool under this room, so presence for that user is
                // tracked for the room.
                lock (Occupants.SyncRoot)
                {
                    if (!Occupants.ContainsKey(new Jid(o.Jid).getBareJid()))
                    {
                        Occupants.Add(new Jid(o.Jid).getBareJid(), o);
                        StatusCachePool.GetInstance().AddStatusFromGroup(new Jid(o.Jid), ChatRoomJid);
                    }
                }
            }
            if (NewMembersAdded != null)
            {
                NewMembersAdded(p_list);
            }
            return true;
        }

        /// <summary>
        /// 添加子群
        /// </summary>
        public bool addNewGroups(IList<ChildGroup> p_list)
        {
            // Only child group JIDs not yet in Groups are added. Nothing is sent to the server,
            // AddChildGroupEvent gets the whole list, and the method returns true.
            foreach (ChildGroup group in p_list)
            {
                lock (Groups.SyncRoot)
                {
                    if (!Groups.ContainsKey(group.Jid))
                    {
                        Groups.Add(group.Jid, group);
                    }
                }
            }
            if (AddChildGroupEvent != null)
            {
                AddChildGroupEvent(p_list);
            }
            return true;
        }

        /// <summary>
        /// 撤销成员
        /// </summary>
        public bool revokeMembers(IList<Occupant> p_list)
        {
            RevokeMemberRequest req;
            Guid _guid = Guid.NewGuid();
            // Every listed occupant goes into the request, whether known or not. Each bare JID is
            // then removed locally, and Hashtable.Remove ignores absent keys. Unlike
            // RevokedMemberFromChatRoom, entries are not removed from StatusCachePool here.
            req = new RevokeMemberRequest(_guid.ToString(), Connection.Jid.ToString(), ChatRoomJid.ToString());
            foreach (Occupant occ in p_list)
            {
                RevokeMemberRequest.Item item = new RevokeMemberRequest.Item(occ.Jid);
                req.addItem(item);
            }
            Connection.send(req.toXML());
            foreach (Occupant occ in p_list)
            {
                String jid = new Jid(occ.Jid).getBareJid();
                Occupants.Remove(jid);
            }
            if (RevokeMembers != null)
            {
                RevokeMembers(p_list);
            }

            return true;
        }

        /// <summary>
        /// 撤销成员状态通知
        /// </summary>
        public void RevokedMemberFromChatRoom(RevokeMemberShipPresence p)
        {
            Jid jid = new Jid(p.Item.jid);
            // When the revoked address is the current user, each child group room held by
            // MucManager is checked. If the user is still an occupant of any of them, the room
            // channel stays open with its listeners kept. Otherwise listeners are cleared and
            // base.Exit is called directly, skipping the unavailable presence that this class's
            // Exit sends. RevokeMeFromChatRoom is raised in both cases.
            if (Connection.Jid.getBareJid().Equals(jid.getBareJid()))
            {
                //自己注销了，并且子群当中也没有自己，则退出群通道
                bool isInChildChat = false;
                foreach (ChildGroup child in Groups.Values)
                {
                    ChatRoom chat = (ChatRoom)SmarkManager.SmarkManagerInstance.MucManager.GetChat(child.Jid); ;
                    if (null != chat)
                    {
                        if (chat.Occupants.ContainsKey(jid.getBareJid()))
                        {
                            isInChildChat = true;
                            break;
                        }
                    }
                }
                if (!isInChildChat)
                {
                    _chatRoomJoinOrLeaveListeners.Clear();
                    base.Exit();
                }
                RevokeMeFromChatRoom(this, jid);
            }
            else
            {
                // For another user, the entry is removed from Occupants and StatusCachePool only
                // if present. RevokeOtherFromChatRoom is raised even when the user was not in the
                // table.
                if (Occupants.ContainsKey(jid.getBareJid()))
                {
                    Occupants.Remove(jid.getBareJid());
                    StatusCachePool.GetInstance().Remove(jid.getBareJid(), ChatRoomJid);
                }
                if (RevokeOtherFromChatRoom != null)
                {
                    RevokeOtherFromChatRoom(this, jid);
                }
            }
        }

        public Boolean SetOccupantAffiliation(string pJid, string pAffiliation)
        {
            // The reply is matched by packet id. Unlike addNewMembers, the request is sent from
            // the room address (with resource) to the bare room address. The three-argument Item
            // takes the affiliation first.
            string id = Guid.NewGuid().ToString();
            IPacketFilter filter = new PacketIDFilter(id);    //返回结果过滤
            GrantMemberRequest req = new GrantMemberRequest(id, ChatRoomJid.ToString(), ChatRoomJid.getBareJid());
            req.addItem(new GrantMemberRequest.Item(pAffiliation, pJid, null));
            // listening before sending: a quick answer is not missed
            PacketCollector packetCollector = new PacketCollector(Connection, filter, 5000);
            Connection.send(req.toXML());

            // Waits up to the collector's 5000 timeout. Any reply with the matching id counts as
            // success, including an error-type reply. Only a timeout returns false. Occupants is
            // not changed here; a new affiliation reaches the table through presence.
            Packet response = packetCollector.nextResult();
            // Cancelling after the wait detaches the collector from the connection so it stops
            // gathering packets.
            packetCollector.cancel();

            if (null != response)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 加载成员列表
        /// </summary>
        public void Load()
        {
            try
            {
                // The steps run synchronously in this order and can block for up to 8000 + 4000 +
                // 4000 plus the HTTP call. A JID found in several lists has its nick, affiliation
                // and role overwritten by each later list, so owner wins over admin, and admin
                // over member. The HTTP step only adds absent JIDs. An exception skips the
                // remaining steps and OccupantLoaded, but timeouts just return from a step.
                LoadMemberList();       //加载成员列表
                LoadAdminList();        //加载管理员列表
                LoadOwnerList();        //加载群主列表
                LoadChildGroupList();   //加载子群列表

                if (OccupantLoaded != null)
                {
                    OccupantLoaded(this);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 是否监听过Occupant加载完成事件
        /// </summary>
        public Boolean IsListenedOccupantLoadedEvent()
        {
            // True when at least one handler is attached to OccupantLoaded.
            if (null != OccupantLoaded)
            {
                return true;
            }
            return false;
        }

        public void Invite(String p_jid)
        {
            // A mediated invitation: a message to the bare room with a muc#user invite element,
            // which the room forwards to the invitee. The reason text is fixed.
            StringBuilder sb = new StringBuilder();
            sb.Append("<message    from='" + Connection.Jid.ToString() + "' to='" + ChatRoomJid.getBareJid() + "'>");
            sb.Append("<x xmlns='http://jabber.org/protocol/muc#user'> ");
            sb.Append("<invite to='" + p_jid + "'> ");
            sb.Append("<reason>invite u join chat</reason>");
            sb.Append("</invite>");
            sb.Append("</x>");
            sb.Append("</message>");
            Connection.send(sb.ToString());
        }

        public void InviteOccupants(IList<Occupant> p_list)
        {
            // Sends one invitation message per occupant whose bare JID is not already in
            // Occupants. Known occupants are skipped without notice.
            foreach (Occupant occ in p_list)
            {
                if (!Occupants.ContainsKey(new Jid(occ.Jid).getBareJid()))
                {
                    Invite(occ.Jid);
                }
            }
        }

        public override void Exit()
        {
            // The unavailable presence goes to the full room address, room/nick after join. It is
            // sent before listeners are cleared and before the base class tears down the chat.
            com.vision.smack.packet.Presence p = new Presence(null, Connection.Jid.ToString(), ChatRoomJid.ToString(),
                "unavailable");
            Connection.send(p.toXML());
            _chatRoomJoinOrLeaveListeners.Clear();
            base.Exit();
        }

        public override void sendMessage(String p_message)
        {
            // A groupchat message to the bare room address with a fresh GUID id. Sending is left
            // to the base SendMessage.
            XmppMessage xmpp = new XmppMessage(Guid.NewGuid().ToString(), Connection.Jid.ToString(), ChatRoomJid.getBareJid(),
                "groupchat");
            xmpp.body = new XmppMessage.Body(p_message);
            SendMessage(xmpp);
        }
        public XmppMessage CreateXmppMessage(string p_subject, string p_message, bool p_isReceipt = false, string guid = null, XmppMessage.ralderia ralderia = null)
        {
            // Builds the groupchat message without sending it. The caller passes the result to a
            // send path. The id is a new GUID each time.
            XmppMessage xmpp = new XmppMessage(Guid.NewGuid().ToString(), Connection.Jid.ToString(), ChatRoomJid.getBareJid(),
                "groupchat")
            {
                body = new XmppMessage.Body(p_message),
                subject = p_subject,
                IsReceipt = p_isReceipt,
                Ralderia = ralderia
            };
            return xmpp;
        }
        /// <summary>
        /// A caller-supplied guid lets a resent message keep its id. The body is passed through
        /// as given, like sendMessage(string) and CreateXmppMessage: XmppMessage.Body.toXML
        /// escapes it once.
        /// </summary>
        public override XmppMessage sendMessage(String p_subject, String p_message, bool p_isReceipt = false, string guid = null)
        {
            // Returns the sent message so the caller holds its id, whether it was generated here
            // or passed in.
            if (guid == null)
            {
                guid = Guid.NewGuid().ToString();
            }
            XmppMessage xmpp = new XmppMessage(guid, Connection.Jid.ToString(), ChatRoomJid.getBareJid(),
                "groupchat");

            string msg = p_message;
            xmpp.body = new XmppMessage.Body(msg);
            xmpp.subject = p_subject;
            xmpp.IsReceipt = p_isReceipt;

            SendMessage(xmpp);
            return xmpp;
        }

        public override XmppMessage sendFileMessage(String p_message, FileTransferType p_type, string guid = null, bool p_isReceipt = false, XmppMessageType messageType = XmppMessageType.None)
        {
            // guid is used as given, and no id is generated when it is null. The time stamp from
            // GetOpenfireTime is set before sending.
            XmppMessage xmpp = new XmppMessage(guid, Connection.Jid.ToString(), ChatRoomJid.getBareJid(),
                "groupchat");

            string msg = p_message;
            xmpp.body = new XmppMessage.Body(msg);
            xmpp.FileType = p_type;
            xmpp.MessageType = messageType;

            //发送文件时,同时也就发送当前时间
            xmpp.Time = IMPP.Helper.Utils.UtilsDateTime.GetOpenfireTime();

            SendMessage(xmpp);
            return xmpp;
        }

        /// <summary>
        /// join 聊天室
        /// </summary>
        /// <param name="p_nickName">昵称</param>
        /// <param name="p_lastSeconds"></param>
        public void join(string p_nickName, long p_lastSeconds)
        {
            // Replacing the resource with the nickname means every later ChatRoomJid.ToString() —
            // in Exit, sendPresence and sendPresenceWithHistory — addresses room/nick.
            // p_lastSeconds is passed into the join request. Joined becomes true before any reply.
            ChatRoomJid.Resource = p_nickName;
            com.vision.smack.muc.packet.PresenceMucRequest p = new PresenceMucRequest(null, Connection.Jid.ToString(), ChatRoomJid.ToString(), null, p_lastSeconds);
            Connection.send(p.toXML());
            Joined = true;
        }
        /// <summary>
        /// 删除工作组
        /// </summary>
        public void Destroy()
        {
            // Sends the destroy IQ only. Occupants, Joined and ChatRoomDestroyed are left alone;
            // the event is raised through Destroyed.
            ChatRoomDestroy iq = new ChatRoomDestroy(null, ChatRoomJid.getBareJid(), "set");
            Connection.send(iq.toXML());
        }

        public void sendPresence(String p_show, String p_status)
        {
            // The presence goes to room/nick with a fresh GUID id and carries the given show and
            // status.
            com.vision.smack.muc.packet.PresenceMucStatus p = new PresenceMucStatus(Guid.NewGuid().ToString(), Connection.Jid.ToString(), ChatRoomJid.ToString(), null, p_show, p_status, null);
            Connection.send(p.toXML());
        }
        /// <summary>
        /// 发送状态同步空消息，带上传输时间
        /// </summary>
        /// <param name="p_show"></param>
        /// <param name="p_status"></param>
        /// <param name="seconds"></param>
        public void sendPresenceWithHistory(String p_show, String p_status, long seconds)
        {
            com.vision.smack.muc.packet.PresenceMucHistory p = new PresenceMucHistory(Guid.NewGuid().ToString(), Connection.Jid.ToString(), ChatRoomJid.ToString(), null, p_show, p_status, null);
            // Seconds is assigned after construction and before toXML, so it is included in the
            // serialized stanza.
            p.Seconds = seconds;
            Connection.send(p.toXML());
        }

        public void SetChatRoomOffLine()
        {
            // Marks every occupant away and raises OccupantStatusChanged once per occupant, then
            // sets Joined to false. No presence is sent to the server.
            foreach (Occupant occ in Occupants.Values)
            {
                occ.Show = "away";
                occ.Status = (String)Presence.GetShowTable()["away"];
                if (OccupantStatusChanged != null)
                {
                    OccupantStatusChanged(this, occ);
                }
            }
            Joined = false;
        }

        public void ProcessJoinOrLeave(PresenceMucResponse p_p)
        {
            Jid jid = new Jid(p_p.item.jid);
            String resource = new Jid(p_p.from).Resource;
            // item.jid is preferred. When it is empty, the resource of from (the nick) is parsed
            // as the address. Per XMPP, a presence with no type means available, and that case is
            // handled first.
            if (string.IsNullOrEmpty(p_p.item.jid))
            {
                jid = new Jid(resource);
            }
            String positiveJid = jid.getBareJid();
            ArrayList listenersList = getChatRoomJoinOrLeaveListeners();
            if (p_p.type == null)
            {
                // In INSTANT rooms only unknown occupants are added and announced. A known
                // occupant's show and status are not refreshed here and no event fires. Other room
                // types overwrite show, status, nick, affiliation and role of a known occupant, or
                // add an unknown one, and raise the event either way.
                if (CHATROOM_INSTANT.Equals(Type))            //暂时讨论组不作撤销操作
                {
                    if (!Occupants.ContainsKey(positiveJid))
                    {
                        Occupant occupant = new Occupant(positiveJid, resource, p_p.item.affiliation, p_p.item.role);
                        occupant.Show = p_p.show;
                        occupant.Status = p_p.status;
                        Occupants.Add(positiveJid, occupant);
                        StatusCachePool.GetInstance().AddStatusFromGroup(jid, ChatRoomJid);
                        if (OccupantStatusChanged != null)
                        {
                            OccupantStatusChanged(this, occupant);
                        }
                    }
                }
                else
                {
                    if (Occupants.ContainsKey(positiveJid))
                    {
                        Occupant occupant = (Occupant)Occupants[positiveJid];
                        occupant.Show = p_p.show;
                        occupant.Status = p_p.status;
                        occupant.Nick = resource;
                        occupant.Affiliation = p_p.item.affiliation;
                        occupant.Role = p_p.item.role;
                        StatusCachePool.GetInstance().AddStatusFromGroup(jid, ChatRoomJid);
                        if (OccupantStatusChanged != null)
                        {
                            OccupantStatusChanged(this, occupant);
                        }
                    }
                    else
                    {
                        Occupant occupant = new Occupant(positiveJid, resource, p_p.item.affiliation, p_p.item.role);
                        occupant.Show = p_p.show;
                        occupant.Status = p_p.status;
                        StatusCachePool.GetInstance().AddStatusFromGroup(jid, ChatRoomJid);
                        if (!Occupants.ContainsKey(positiveJid))
                        {
                            Occupants.Add(positiveJid, occupant);
                        }
                        if (OccupantStatusChanged != null)
                        {
                            OccupantStatusChanged(this, occupant);
                        }
                    }
                }
                // Each join listener runs processJoin on its own new thread. Join listeners
                // therefore run concurrently with each other and may finish after this method
                // returns.
                lock (listenersList.SyncRoot)
                {
                    foreach (Object listener in listenersList)
                    {
                        ThreadJoinOrLeave tjl = new ThreadJoinOrLeave((IChatRoomJoinOrLeaveListener)listener, p_p);
                        Thread t_join = new Thread(new ThreadStart(tjl.processJoin));
                        t_join.Start();
                    }
                }
            }
            else if ("unavailable".Equals(p_p.type))
            {
                // Only INSTANT rooms with affiliation "none" drop the occupant. In every other
                // case the entry stays and is not marked away here.
                if (CHATROOM_INSTANT.Equals(Type))            //暂时讨论组不作撤销操作
                {
                    if (p_p.item.affiliation == "none") //离开群
                    {
                        Occupants.Remove(positiveJid);
                        StatusCachePool.GetInstance().Remove(positiveJid, ChatRoomJid);
                    }
                }
                lock (listenersList.SyncRoot)
                {
                    // Leave listeners are called synchronously on this thread while the list's
                    // lock is held.
                    foreach (Object listener in listenersList)
                    {
                        ((IChatRoomJoinOrLeaveListener)listener).proccessLeave(p_p);
                    }
                }
            }
        }

        public override Boolean IsAcceptRecvMessage(XmppMessage p_message)
        {
            if (p_message.x != null && "100".Equals(p_message.x.status))    //是自己发的消息
            {
                return false;
            }
            // A from without a resource is the bare room address, so the message comes from the
            // room itself and not from an occupant. It is rejected along with status "100"
            // messages.
            Jid from = new Jid(p_message.from);
            if (from.Resource == null || "".Equals(from.Resource))
            {
                return false;
            }
            return true;

        }

        public void addChatRoomJoinOrLeaveListener(IChatRoomJoinOrLeaveListener p_listener)
        {
            // Duplicates are ignored, so each listener is held at most once. Removal below is a
            // no-op for an unknown listener.
            if (!_chatRoomJoinOrLeaveListeners.Contains(p_listener))
            {
                _chatRoomJoinOrLeaveListeners.Add(p_listener);
            }
        }

        public void removeChatRoomJoinOrLeaveListener(IChatRoomJoinOrLeaveListener p_listener)

        {
            if (_chatRoomJoinOrLeaveListeners.Contains(p_listener))
            {
                _chatRoomJoinOrLeaveListeners.Remove(p_listener);
            }
        }

        public ArrayList getChatRoomJoinOrLeaveListeners()
        {
            // Returns the live list, not a copy. Callers that iterate it should lock SyncRoot as
            // ProcessJoinOrLeave does.
            return _chatRoomJoinOrLeaveListeners;
        }


        public override void addFileRecv(FileRecv _f)
        {
            // File transfer is not handled by a room. All three file overrides throw a plain
            // Exception.
            throw new Exception("addFileRecv");
        }

        public override FileRecv getFileRecv(FileTransferRequest p_request)
        {
            throw new Exception("getFileRecv");
        }

        public override void removeFileRecv(FileTransferRequest p_request)
        {
            throw new Exception("getFileRecv");
        }

        public override bool Equals(object obj)
        {
            if (obj is ChatRoom)
            {
                // Two rooms are equal when their bare JIDs match. Instances for the same room with
                // different nick resources therefore compare equal.
                var thisJid = ChatRoomJid.getBareJid();
                var otherJid = ((ChatRoom)(obj)).ChatRoomJid.getBareJid();
                if (thisJid.Equals(otherJid))
                {
                    return true;
                }
            }
            return false;
        }

        public void RefreshRoomMembe(Occupant _o)
        {
            // Re-raises OccupantStatusChanged for the given occupant without changing Occupants.
            if (OccupantStatusChanged != null)
            {
                OccupantStatusChanged(this, _o);
            }
        }

        public void PublishChildGroupStatusChanged(ChildGroupStatusType type)
        {
            // When this instance has no subscriber, the room registered in MucManager.GroupChats
            // with the same bare JID is found, and the event is raised through its private
            // ChildGroupStatusChangedEvent. If that room is this same instance, nothing happens.
            if (ChildGroupStatusChanged != null)
            {
                ChildGroupStatusChanged(this.ChatRoomJid.getBareJid(), type);
            }
            else
            {
                //如果这个时候事件丢失，则直接从管理器里重新拿会话
                var chat = SmarkManager.SmarkManagerInstance.MucManager.GroupChats.Values.Cast<ChatRoom>().FirstOrDefault(p => p.ChatRoomJid.getBareJid() == this.ChatRoomJid.getBareJid());
                if (chat != null)
                {
                    chat.ChildGroupStatusChangedEvent(type);
                }
            }
        }
        /// <summary>
        /// 发布授权状态发生变化事件
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="type"></param>
        public void PublishAuthStatusChanged(string jid, AuthStatusType type)
        {
            try
            {
                // Any exception from a handler is swallowed. Because a multicast delegate stops at
                // the first throwing handler, later subscribers are then skipped silently.
                if (AuthStatusChanged != null)
                {
                    AuthStatusChanged(jid, type);
                }
            }
            catch { }
        }

        #region 私有方法

        /// <summary>
        /// 成员列表加载
        /// </summary>
        private void LoadMemberList()
        {
            // Runs only for RESERVED or INSTANT rooms and waits up to 8000 for a reply. A timeout
            // logs and returns. A reply whose type is not "result" is skipped without logging. A
            // result is treated as a MemberResponse.
            if (CHATROOM_RESERVED.Equals(Type) || CHATROOM_INSTANT.Equals(Type))
            {
                MucAffiliationQueryRequest ra = new MucAffiliationQueryRequest(Connection.Jid.ToString(), ChatRoomJid.getBareJid(), "member");
                IPacketFilter f = new PacketIDFilter(ra.id);
                PacketCollector packetCollector = new PacketCollector(Connection, f, 8000);
                Connection.send(ra.toXML());
                Packet p = packetCollector.nextResult();
                packetCollector.cancel();
                if (p == null)
                {
                    Loger.Debug(ChatRoomJid + "ChatRoom--LoadMemberList()加载工作组普通成员列表失败");
                    return;
                }
                if ("result".Equals(p.type))
                {
                    MemberResponse mr = (MemberResponse)p;

                    if (null == mr.getMemberList() || mr.getMemberList().Count == 0)
                    {
                        LoadMemberSuccess = false;
                    }
                    else
                    {
                        LoadMemberSuccess = true;
                    }

                    foreach (Occupant occ in mr.getMemberList())
                    {
                        Jid jid = new Jid(occ.Jid);
                        String positiveJid = jid.getBareJid();
                        // Every listed JID is registered in StatusCachePool, including ones
                        // already in Occupants.
                        StatusCachePool.GetInstance().AddStatusFromGroup(jid, ChatRoomJid);
                        // The unlocked check avoids taking the lock for known JIDs. The recheck
                        // under the lock stops a concurrent add between the two checks from
                        // causing a duplicate-key exception.
                        if (!Occupants.ContainsKey(positiveJid))
                        {
                            lock (Occupants.SyncRoot)
                            {
                                if (!Occupants.ContainsKey(positiveJid))
                                {
                                    Occupants.Add(positiveJid, occ);
                                }
                            }
                        }
                        else
                        {
                            // An existing entry keeps its Show and Status. Only nick, affiliation
                            // and role are taken from the server list.
                            Occupant o = (Occupant)Occupants[positiveJid];
                            o.Nick = occ.Nick;
                            o.Affiliation = occ.Affiliation;
                            o.Role = occ.Role;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 群主列表加载
        /// </summary>
        private void LoadOwnerList()
        {

            // The condition is true for any Type, so the owner query is always sent, with a 4000
            // timeout.
            if (!CHATROOM_INSTANT.Equals(Type) || CHATROOM_INSTANT.Equals(Type))
            {
                MucAffiliationQueryRequest ra = new MucAffiliationQueryRequest(Connection.Jid.ToString(), ChatRoomJid.getBareJid(), "owner");
                IPacketFilter f = new PacketIDFilter(ra.id);
                PacketCollector packetCollector = new PacketCollector(Connection, f, 4000);
                Connection.send(ra.toXML());
                Packet p = packetCollector.nextResult();

                packetCollector.cancel();
                if (p == null)
                {
                    Loger.Debug(ChatRoomJid + "ChatRoom--LoadOwnerList()加载工作组创建者列表失败");
                    return;
                }
                if ("result".Equals(p.type))
                {
                    MemberResponse mr = (MemberResponse)p;
                    foreach (Occupant occ in mr.getMemberList())
                    {
                        Jid jid = new Jid(occ.Jid);
                        String positiveJid = jid.getBareJid();
                        StatusCachePool.GetInstance().AddStatusFromGroup(jid, ChatRoomJid);
                        if (!Occupants.ContainsKey(positiveJid))
                        {
                            lock (Occupants.SyncRoot)
                            {
                                if (!Occupants.ContainsKey(positiveJid))
                                {
                                    Occupants.Add(positiveJid, occ);
                                }
                            }
                        }
                        else
                        {
                            Occupant o = (Occupant)Occupants[positiveJid];
                            o.Nick = occ.Nick;
                            o.Affiliation = occ.Affiliation;
                            o.Role = occ.Role;
                        }
                        // Assigned for each listed owner, so with several owners the last one in
                        // the reply remains.
                        OwnerJid = positiveJid;
                    }
                }
            }
        }

        /// <summary>
        /// 管理员列表加载
        /// </summary>
        private void LoadAdminList()
        {
            // The condition holds for every Type, as in LoadOwnerList. The admin query waits up to
            // 4000, and LoadAdminSuccess follows the non-empty-list rule.
            if (!CHATROOM_INSTANT.Equals(Type) || CHATROOM_INSTANT.Equals(Type))
            {
                MucAffiliationQueryRequest ra = new MucAffiliationQueryRequest(Connection.Jid.ToString(), ChatRoomJid.getBareJid(), "admin");
                IPacketFilter f = new PacketIDFilter(ra.id);
                PacketCollector packetCollector = new PacketCollector(Connection, f, 4000);
                Connection.send(ra.toXML());
                Packet p = packetCollector.nextResult();

                packetCollector.cancel();
                if (p == null)
                {
                    Loger.Debug(ChatRoomJid + "ChatRoom--LoadAdminList()加载工作组管理员列表失败");
                    return;
                }
                if ("result".Equals(p.type))
                {
                    MemberResponse mr = (MemberResponse)p;

                    if (null == mr.getMemberList() || mr.getMemberList().Count == 0)
                    {
                        LoadAdminSuccess = false;
                    }
                    else
                    {
                        LoadAdminSuccess = true;
                    }

                    foreach (Occupant occ in mr.getMemberList())
                    {
                        Jid jid = new Jid(occ.Jid);
                        String positiveJid = jid.getBareJid();
                        StatusCachePool.GetInstance().AddStatusFromGroup(jid, ChatRoomJid);
                        if (!Occupants.ContainsKey(positiveJid))
                        {
                            lock (Occupants.SyncRoot)
                            {
                                if (!Occupants.ContainsKey(positiveJid))
                                {
                                    Occupants.Add(positiveJid, occ);
                                }
                            }
                        }
                        else
                        {
                            Occupant o = (Occupant)Occupants[positiveJid];
                            o.Nick = occ.Nick;
                            o.Affiliation = occ.Affiliation;
                            o.Role = occ.Role;
                        }
                    }
                }
            }
        }

        //加载子群信息
        private void LoadChildGroupList()
        {
            try
            {
                // Only non-INSTANT rooms query the web service. It sends a POST with the bare room
                // JID and memberType=all, and the JSON reply is read dynamically. The lookup
                // counts as successful only when data.result equals "success".
                if (!CHATROOM_INSTANT.Equals(Type))
                {
                    string url = string.Format("{0}/ifim/muc/groupRelation/queryGroupMembers", WinCommand.WebServiceBaseUrl);
                    string groupJid = ChatRoomJid.getBareJid();
                    string postData = string.Format("groupJid={0}&memberType=all", groupJid);
                    HttpItem item = ServiceManager.GetHttpItem(url, "POST", postData);
                    HttpHelper _httpHelper = new HttpHelper();
                    dynamic content = (dynamic)IMPP.Common.Json.Json.DynamicParse((_httpHelper.GetHtml(item)).Html);
                    if (content != null && content.data != null && content.data.result == "success")
                    {
                        if (content.data.childs != null)
                        {
                            foreach (var child in content.data.childs)
                            {
                                // Child groups are keyed by their groupjid. Ones already in Groups
                                // are kept as they are.
                                if (!Groups.Contains(child.groupjid))
                                {
                                    Groups.Add(child.groupjid, new ChildGroup(child.groupjid, child.groupname));
                                }
                            }
                        }
                        if (content.data.members != null)
                        {
                            foreach (var member in content.data.members)
                            {
                                string jid = new Jid(member.jid).getBareJid();
                                // Only absent members are added, so values from the earlier XMPP
                                // queries take precedence. Affiliation code 10 maps to owner, 20
                                // to admin, and anything else to member. Role is set to an empty
                                // string.
                                if (!Occupants.Contains(jid))
                                {
                                    string affiliation = "member";
                                    if (member.affiliation == 10)
                                    {
                                        affiliation = "owner";
                                        if (string.IsNullOrEmpty(OwnerJid))
                                        {
                                            // OwnerJid is set from the first owner here only if
                                            // the XMPP owner query left it empty. It is stored as
                                            // member.jid as given, while the table key is its bare
                                            // form.
                                            OwnerJid = (string)member.jid;
                                        }
                                    }
                                    else if (member.affiliation == 20)
                                    {
                                        affiliation = "admin";
                                    }
                                    Occupants.Add(jid, new Occupant(jid, member.name, affiliation, ""));
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing or unsuccessful reply is logged with the parsed content, and
                        // Groups and Occupants are left untouched.
                        Loger.Info("查询子群列表失败：" + content);
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, JSON and dynamic-binding errors are logged and swallowed here. Load
                // therefore still raises OccupantLoaded after a failed child-group lookup.
                Loger.Error("LoadChildGroupList" + ex);
            }
        }

        #endregion

        /// <summary>
        /// 子群状态变化事件
        /// </summary>
        /// <param name="type"></param>
        private void ChildGroupStatusChangedEvent(ChildGroupStatusType type)
        {
            //发出事件
            if (ChildGroupStatusChanged != null)
            {
                // Private, yet callable from another ChatRoom instance's
                // PublishChildGroupStatusChanged, since C# grants private access across instances
                // of the same class.
                ChildGroupStatusChanged(this.ChatRoomJid.getBareJid(), type);
            }
        }
    }
}
