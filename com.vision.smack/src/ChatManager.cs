using System;
using System.Collections;
using System.Linq;
using com.vision.smack.MessageCount;
using com.vision.smack.packet;

namespace com.vision.smack
{
    /// <summary>
    /// 会话管理器基类：按对方（或群）的 bare JID 保存会话，收到的包由子类分发到会话。
    /// </summary>
    public abstract class ChatManager : Manager
    {
        public delegate void ChatCreatedHandler(Chat chat);

        /// <summary>新建了一个会话（收到新会话的第一条消息，或界面要打开会话时）</summary>
        public event ChatCreatedHandler ChatCreated;

        protected ChatManager(XMPPConnection p_conn)
            : base(p_conn)
        {
            JidChats = Hashtable.Synchronized(new Hashtable());
        }

        /// <summary>bare JID → Chat</summary>
        public Hashtable JidChats { get; private set; }

        /// <summary>取已有的会话，没有时返回 null。</summary>
        public Chat GetChat(string p_jid)
        {
            if (string.IsNullOrEmpty(p_jid))
            {
                return null;
            }
            return (Chat)JidChats[new Jid(p_jid).getBareJid()];
        }

        public Chat GetChat(XMPPConnection p_conn, string p_jid)
        {
            return GetChat(p_conn, p_jid, null, null);
        }

        /// <summary>取会话，没有时创建。</summary>
        public virtual Chat GetChat(XMPPConnection p_conn, string p_jid, string p_name, string p_type)
        {
            string key = new Jid(p_jid).getBareJid();
            Chat chat;
            bool created = false;
            lock (JidChats.SyncRoot)
            {
                chat = (Chat)JidChats[key];
                if (chat == null)
                {
                    chat = CreateChat(p_conn ?? Connection, p_jid, p_name, p_type);
                    JidChats[key] = chat;
                    created = true;
                }
            }
            ChatCreatedHandler handler = ChatCreated;
            if (created && handler != null)
            {
                handler(chat);
            }
            return chat;
        }

        /// <summary>取群，没有时创建。</summary>
        public muc.ChatRoom GetGroup(XMPPConnection p_conn, string p_jid, string p_name = null, string p_type = null)
        {
            return GetChat(p_conn, p_jid, p_name, p_type) as muc.ChatRoom;
        }

        protected abstract Chat CreateChat(XMPPConnection p_conn, string p_jid, string p_name, string p_type);

        public void RemoveJidChat(Chat p_chat)
        {
            lock (JidChats.SyncRoot)
            {
                foreach (object key in JidChats.Keys.Cast<object>().ToList())
                {
                    if (ReferenceEquals(JidChats[key], p_chat))
                    {
                        JidChats.Remove(key);
                    }
                }
            }
        }

        /// <summary>退出全部会话。</summary>
        public virtual void Exit()
        {
            foreach (Chat chat in JidChats.Values.Cast<Chat>().ToList())
            {
                chat.Exit();
            }
            JidChats.Clear();
        }

        /// <summary>
        /// 服务器对自己发出消息的回执（iq receipt）交给全部会话，由会话按消息ID认领。
        /// </summary>
        protected void DispatchSendMsgReceipt(SendMsgReceipt p_receipt)
        {
            foreach (Chat chat in JidChats.Values.Cast<Chat>().ToList())
            {
                chat.OnSendMsgReceipt(p_receipt.Id, p_receipt.Sendtime);
            }
        }
    }
}
