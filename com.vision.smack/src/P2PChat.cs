/*
 * Runs a one-to-one chat with a single peer. Incoming messages pass through ProcessMessage, which
 * sends read-after-burn messages from the peer to the burn-processing event, or to the queue, and
 * hands every other message to the base Chat. Outgoing messages are built by CreateXmppMessage,
 * which uses a new GUID unless one is supplied, and are sent through the base SendMessage.
 * Equality and hashing use only the peer's bare JID, so two chats with the same peer compare equal
 * whatever the resource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.vision.smack.packet;
using com.vision.smack.util;

namespace com.vision.smack
{
    /// <summary>
    /// 单聊会话：与一个用户（OtherJid）之间的 type='chat' 消息。
    /// </summary>
    public class P2PChat : Chat
    {
        /// <summary>
        /// Filled only by AddReadBurn here. The ReadBurnManageList getter returns this same live
        /// list, not a copy.
        /// </summary>
        private readonly List<object> _readBurnManageList = new List<object>();

        public P2PChat(XMPPConnection p_conn, string p_otherJid)
            : base(p_conn)
        {
            OtherJid = new Jid(p_otherJid);
        }

        public string CompanyID { get; set; }

        public string Type { get; set; }

        /// <summary>另存为客服会话时的客服 JID</summary>
        public Jid SaveAsCustomerJid { get; set; }

        /// <summary>窗口登记的阅后即焚消息对象（由窗口放入、取出）</summary>
        public List<object> ReadBurnManageList
        {
            get { return _readBurnManageList; }
        }

        public void AddReadBurn(object p_burn)
        {
            // Locking the list itself keeps the Contains check and the Add together, so one object
            // is never stored twice.
            lock (_readBurnManageList)
            {
                if (!_readBurnManageList.Contains(p_burn))
                {
                    _readBurnManageList.Add(p_burn);
                }
            }
        }

        /// <summary>
        /// 阅后即焚消息交给 OnMsgReadBurnProcessing（无人监听时排队），其它消息走基类。
        /// </summary>
        public override void ProcessMessage(XmppMessage p_message)
        {
            ReadAfterBurnMessage burn = p_message as ReadAfterBurnMessage;
            // This runs before the burn branch, so a transfer message from the peer sets the flag
            // whichever path it takes next.
            if (p_message is RaldeRiaTransferXmpp && IsAcceptRecvMessage(p_message))
            {
                IsRaldeRiaTransferReceipted = true;
            }
            if (burn == null)
            {
                base.ProcessMessage(p_message);
                return;
            }
            // Burn messages from anyone but the peer are dropped here, before they are intercepted
            // or queued.
            if (!IsAcceptRecvMessage(p_message))
            {
                return;
            }
            InterceptMessage(burn);
            // A false result (no listener, per the summary) keeps the message in MessageQueeue for
            // later handling instead of losing it.
            if (!RaiseMsgReadBurnProcessing(burn))
            {
                MessageQueeue.Add(burn);
            }
        }

        /// <summary>只接受来自对方的消息。</summary>
        public override Boolean IsAcceptRecvMessage(XmppMessage p_message)
        {
            // Comparing bare JIDs accepts any resource of the peer, so user@host/pc and
            // user@host/phone both match a peer of user@host. A null sender is rejected.
            return p_message.from != null && new Jid(p_message.from).getBareJid() == OtherJid.getBareJid();
        }

        public XmppMessage CreateXmppMessage(string p_subject, string p_message, bool p_isReceipt = false, string guid = null)
        {
            // The sender is this connection's JID and the receiver is the peer. A null guid
            // becomes a new GUID string.
            XmppMessage xmpp = new XmppMessage(guid ?? Guid.NewGuid().ToString(), Connection.Jid.ToString(), OtherJid.ToString(), "chat")
            {
                body = new XmppMessage.Body(p_message),
                subject = p_subject,
                IsReceipt = p_isReceipt
            };
            return xmpp;
        }

        /// <summary>自己发给对方的阅后即焚消息。</summary>
        public ReadAfterBurnMessage CreateReadAfterBurnMessage(string p_subject, string p_message, bool p_isReceipt = false, string guid = null)
        {
            return new ReadAfterBurnMessage(guid ?? Guid.NewGuid().ToString(), Connection.Jid.ToString(), OtherJid.ToString(), "chat")
            {
                body = new XmppMessage.Body(p_message),
                ReadBurnText = p_message,
                subject = p_subject,
                IsReceipt = p_isReceipt,
                BurnAfterRead = true
            };
        }

        /// <summary>对方发来的阅后即焚消息（显示历史记录时用）。</summary>
        public ReadAfterBurnMessage CreateHisReadAfterBurnMessage(string p_subject, string p_message, bool p_isReceipt = false, string guid = null)
        {
            // Sender and receiver are swapped compared with CreateReadAfterBurnMessage, so the
            // rebuilt history message appears to come from the peer.
            return new ReadAfterBurnMessage(guid ?? Guid.NewGuid().ToString(), OtherJid.ToString(), Connection.Jid.ToString(), "chat")
            {
                body = new XmppMessage.Body(p_message),
                ReadBurnText = p_message,
                subject = p_subject,
                IsReceipt = p_isReceipt,
                BurnAfterRead = true
            };
        }

        public override void sendMessage(String p_message)
        {
            SendMessage(CreateXmppMessage(null, p_message));
        }

        /// <summary>正文原样交给 XmppMessage.Body，由其 toXML 转义一次。</summary>
        public override XmppMessage sendMessage(String p_subject, String p_message, bool p_isReceipt = false, string guid = null)
        {
            XmppMessage xmpp = CreateXmppMessage(p_subject, p_message, p_isReceipt, guid);
            SendMessage(xmpp);
            return xmpp;
        }

        public override XmppMessage sendFileMessage(String p_message, FileTransferType p_type, string guid = null, bool p_isReceipt = false, XmppMessageType messageType = XmppMessageType.None)
        {
            XmppMessage xmpp = CreateXmppMessage(null, p_message, p_isReceipt, guid);
            xmpp.FileType = p_type;
            xmpp.MessageType = messageType;
            // Among the send methods here, only file messages are stamped with GetOpenfireTime
            // before sending.
            xmpp.Time = IMPP.Helper.Utils.UtilsDateTime.GetOpenfireTime();
            SendMessage(xmpp);
            return xmpp;
        }

        public override bool Equals(object obj)
        {
            P2PChat other = obj as P2PChat;
            // Returns false for null or any non-P2PChat, and uses the same bare-JID key as
            // GetHashCode.
            return other != null && other.OtherJid.getBareJid() == OtherJid.getBareJid();
        }

        public override int GetHashCode()
        {
            return OtherJid.getBareJid().GetHashCode();
        }
    }
}
