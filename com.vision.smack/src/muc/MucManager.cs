using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.muc
{
    /// <summary>
    /// 多人聊天（群、工作组、讨论组）管理器：按群 bare JID 保存 ChatRoom，把群消息、成员出席、群邀请、
    /// 群名变更和建群同步分给对应的群或事件。
    /// </summary>
    public class MucManager : ChatManager
    {
        public delegate void NewChatRoomCreatedHandler(ChatRoom chatRoom, bool showGroupWindow = true);

        public delegate void GroupNameChangedHandler(ChatRoom chatRoom, GroupNameChangedMessage message);

        public delegate void CreateGroupSyncHandler(string groupJid, XmppMessage message);

        private readonly ArrayList _inviteListeners = ArrayList.Synchronized(new ArrayList());
        private readonly HashSet<string> _disolvedGroups = new HashSet<string>();

        public MucManager(XMPPConnection p_conn)
            : base(p_conn)
        {
            DefaultMemberLimit = 300;
            SyncGroupLock = new ManualResetEvent(true);
        }

        /// <summary>群（同 JidChats）</summary>
        public Hashtable GroupChats
        {
            get { return JidChats; }
        }

        /// <summary>群成员上限的默认值</summary>
        public int DefaultMemberLimit { get; set; }

        /// <summary>建群同步进行中时置为无信号。</summary>
        public ManualResetEvent SyncGroupLock { get; private set; }

        public event NewChatRoomCreatedHandler NewChatRoomCreated;

        public event GroupNameChangedHandler GroupNameChanged;

        public event CreateGroupSyncHandler SyncGroup;

        /// <summary>父子群（虚拟群）成员需要刷新</summary>
        public event Action VirtualGroupRefreshMembers;

        /// <summary>A room first made without its name and type (a group card shown in a chat) takes them from the first caller that knows them (the invitation after a join request).</summary>
        public override Chat GetChat(XMPPConnection p_conn, string p_jid, string p_name, string p_type)
        {
            ChatRoom room = (ChatRoom)base.GetChat(p_conn, p_jid, p_name, p_type);
            if (room.Type == null) room.Type = p_type;
            if (room.Name == null) room.Name = p_name;
            return room;
        }

        protected override Chat CreateChat(XMPPConnection p_conn, string p_jid, string p_name, string p_type)
        {
            return new ChatRoom(p_conn, new Jid(p_jid).getBareJid(), p_name, p_type);
        }

        /// <summary>
        /// 创建即时群：向 群JID/昵称 发出进入请求，再提交空的配置表单使群可用。
        /// </summary>
        public void createChatRoom(string p_roomJidWithNick)
        {
            Jid roomJid = new Jid(p_roomJidWithNick);
            PresenceMucRequest p = new PresenceMucRequest(null, Connection.Jid.ToString(), p_roomJidWithNick, null, 0);
            Connection.send(p.toXML());
            IQ iq = new IQ(Guid.NewGuid().ToString(), Connection.Jid.ToString(), roomJid.getBareJid(), IQ.TYPE_SET);
            iq.childElementXML = "<query xmlns='http://jabber.org/protocol/muc#owner'><x xmlns='jabber:x:data' type='submit'/></query>";
            Connection.send(iq.toXML());
        }

        /// <summary>
        /// 创建固定群：进入 群JID/昵称 后提交群配置（名称、描述、人数上限、是否持久）；服务器确认后发出 NewChatRoomCreated 并返回该群，否则返回 null。
        /// </summary>
        public ChatRoom createReservedChatRoom(string p_roomJidWithNick, string p_name, string p_desc, int p_maxUsers, bool p_persistent, bool p_isInterconnection)
        {
            Jid roomJid = new Jid(p_roomJidWithNick);
            PresenceMucRequest p = new PresenceMucRequest(null, Connection.Jid.ToString(), p_roomJidWithNick, null, 0);
            Connection.send(p.toXML());
            if (!SubmitRoomConfig(roomJid.getBareJid(), p_name, p_desc, p_maxUsers, p_persistent))
            {
                return null;
            }
            ChatRoom room = GetGroup(Connection, roomJid.getBareJid(), p_name,
                p_isInterconnection ? ChatRoom.GROUP_TYPE_INTERCONN : ChatRoom.CHATROOM_RESERVED);
            room.ChatRoomJid.Resource = roomJid.Resource;
            room.Joined = true;
            RaiseNewChatRoomCreated(room);
            return room;
        }

        /// <summary>修改固定群的名称、描述和人数上限；服务器确认时返回 true。</summary>
        public bool updateReservedChatRoom(string p_roomJidWithNick, string p_name, string p_desc, int p_maxUsers)
        {
            try
            {
                return SubmitRoomConfig(new Jid(p_roomJidWithNick).getBareJid(), p_name, p_desc, p_maxUsers, true);
            }
            catch (Exception ex)
            {
                Loger.Error("MucManager.updateReservedChatRoom", ex);
                return false;
            }
        }

        /// <summary>提交 muc#owner 配置表单，等待应答（5 秒）。</summary>
        private bool SubmitRoomConfig(string p_roomBareJid, string p_name, string p_desc, int p_maxUsers, bool p_persistent)
        {
            IQ iq = new IQ(Guid.NewGuid().ToString(), Connection.Jid.ToString(), p_roomBareJid, IQ.TYPE_SET);
            iq.childElementXML = "<query xmlns='http://jabber.org/protocol/muc#owner'><x xmlns='jabber:x:data' type='submit'>"
                + Field("FORM_TYPE", "http://jabber.org/protocol/muc#roomconfig")
                + Field("muc#roomconfig_roomname", p_name)
                + Field("muc#roomconfig_roomdesc", p_desc)
                + Field("muc#roomconfig_maxusers", p_maxUsers.ToString())
                + Field("muc#roomconfig_persistentroom", p_persistent ? "1" : "0")
                + "</x></query>";
            PacketCollector collector = new PacketCollector(Connection, new filter.PacketIDFilter(iq.id), 5000);
            Connection.send(iq.toXML());
            Packet answer = collector.nextResult();
            collector.cancel();
            return answer != null && IQ.TYPE_RESULT.Equals(answer.type);
        }

        private static string Field(string p_var, string p_value)
        {
            return "<field var='" + System.Security.SecurityElement.Escape(p_var) + "'><value>"
                + System.Security.SecurityElement.Escape(p_value ?? string.Empty) + "</value></field>";
        }

        public void RaiseNewChatRoomCreated(ChatRoom p_chatRoom, bool p_showGroupWindow = true)
        {
            NewChatRoomCreatedHandler handler = NewChatRoomCreated;
            if (handler != null)
            {
                handler(p_chatRoom, p_showGroupWindow);
            }
        }

        public void OnGroupNameChanged(ChatRoom p_chatRoom, GroupNameChangedMessage p_message)
        {
            if (p_chatRoom != null && !string.IsNullOrEmpty(p_message.GroupName))
            {
                p_chatRoom.Name = p_message.GroupName;
            }
            GroupNameChangedHandler handler = GroupNameChanged;
            if (handler != null)
            {
                handler(p_chatRoom, p_message);
            }
        }

        /// <summary>在已进入的群中发出状态（带补发历史的秒数）。</summary>
        public void sendPresenceWithHistory(String p_show, String p_status, long p_seconds)
        {
            foreach (ChatRoom room in JidChats.Values.Cast<ChatRoom>().Where(r => r.Joined).ToList())
            {
                room.sendPresenceWithHistory(p_show, p_status, p_seconds);
            }
        }

        /// <summary>保存的上限不在 1..默认上限 之内时改用默认上限。</summary>
        public int GetValidGrouplimit(int p_limit)
        {
            return p_limit <= 0 || p_limit > DefaultMemberLimit ? DefaultMemberLimit : p_limit;
        }

        /// <summary>群是否已被解散（收到过销毁出席或解散通知）。</summary>
        public bool IsWorkGroupDisolvedByJid(string p_jid)
        {
            lock (_disolvedGroups)
            {
                return _disolvedGroups.Contains(new Jid(p_jid).getBareJid());
            }
        }

        public void addMucInviteListener(IMucInviteListener p_listener)
        {
            if (!_inviteListeners.Contains(p_listener))
            {
                _inviteListeners.Add(p_listener);
            }
        }

        public void removeMucInviteListener(IMucInviteListener p_listener)
        {
            _inviteListeners.Remove(p_listener);
        }

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                if (p_packet is MessageCount.SendMsgReceipt)
                {
                    DispatchSendMsgReceipt((MessageCount.SendMsgReceipt)p_packet);
                }
                else if (p_packet is Presence)
                {
                    ProccessPresence((Presence)p_packet);
                }
                else if (p_packet is XmppMessage)
                {
                    ProccessMessage((XmppMessage)p_packet);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.from + "MucManager-ProccessPacket", ex);
            }
        }

        private void ProccessPresence(Presence p)
        {
            ChatRoom room = p.from == null ? null : GetChat(p.from) as ChatRoom;
            if (room == null)
            {
                return;
            }
            if (p is PresenceChatRoomDestroy)
            {
                MarkDisolved(room.ChatRoomJid.getBareJid());
                room.Destroyed();
            }
            else if (p is RevokeMemberShipPresence)
            {
                room.RevokedMemberFromChatRoom((RevokeMemberShipPresence)p);
            }
            else if (p is PresenceMucStatus)
            {
                room.OnOccupantStatusChanged((PresenceMucStatus)p);
            }
            else if (p is PresenceMucResponse)
            {
                room.ProcessJoinOrLeave((PresenceMucResponse)p);
            }
            else if (!string.IsNullOrEmpty(new Jid(p.from).Resource))
            {
                room.OnOccupantStatusChanged(p);
            }
        }

        private void ProccessMessage(XmppMessage p_message)
        {
            if (p_message is GroupNameChangedMessage)
            {
                OnGroupNameChanged(GetChat(p_message.from) as ChatRoom, (GroupNameChangedMessage)p_message);
                return;
            }
            if (p_message is CreateGroupSync)
            {
                CreateGroupSync sync = (CreateGroupSync)p_message;
                CreateGroupSyncHandler handler = SyncGroup;
                if (handler != null)
                {
                    handler(sync.GroupID, sync);
                }
                return;
            }
            if (p_message is WorkGroupEventNotity)
            {
                WorkGroupEventNotity notity = (WorkGroupEventNotity)p_message;
                if (notity.GroupEvent == SystemMessageType.DisolveRoom)
                {
                    MarkDisolved(new Jid(notity.from).getBareJid());
                }
                if (!string.IsNullOrEmpty(notity.ParentgroupJid) && VirtualGroupRefreshMembers != null)
                {
                    VirtualGroupRefreshMembers();
                }
            }
            if (p_message is MessageCount.MessageReadReceipt)
            {
                MessageCount.MessageReadReceipt receipt = (MessageCount.MessageReadReceipt)p_message;
                ChatRoom readRoom = string.IsNullOrEmpty(receipt.GroupJid) ? null : GetChat(receipt.GroupJid) as ChatRoom;
                if (readRoom != null)
                {
                    readRoom.OnContactMsgReaded(receipt.Stamp, receipt.ReadType);
                }
                return;
            }
            if (p_message.x != null && p_message.x.invite != null)
            {
                string roomJid = new Jid(p_message.from).getBareJid();
                foreach (IMucInviteListener listener in _inviteListeners.Cast<IMucInviteListener>().ToList())
                {
                    // on its own thread, as ChatRoom hands on a join: a listener may wait for an answer this thread reads
                    new Thread(() => listener.proccessInvite(roomJid, p_message.x.invite.from, p_message.x.invite.reason)).Start();
                }
                return;
            }
            // a command (a join request's notice to the administrators, ...) goes to CommandMessageManager, as in P2PChatManager
            if ("groupchat".Equals(p_message.type) && !(p_message is commandCenter.CommandMessage))
            {
                ChatRoom room = GetChat(p_message.from) as ChatRoom;
                if (room != null)
                {
                    room.ProcessMessage(p_message);
                }
            }
        }

        private void MarkDisolved(string p_bareJid)
        {
            lock (_disolvedGroups)
            {
                _disolvedGroups.Add(p_bareJid);
            }
        }
    }
}
