using System;
using com.vision.smack.commandCenter;
using com.vision.smack.MessageCount;
using com.vision.smack.muc;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack
{
    /// <summary>
    /// 单聊管理器：type='chat' 的消息按发送者分给 P2PChat，没有会话时创建。
    /// </summary>
    public class P2PChatManager : ChatManager
    {
        public P2PChatManager(XMPPConnection p_conn, BookMarkManager p_bookMarkManager)
            : base(p_conn)
        {
        }

        protected override Chat CreateChat(XMPPConnection p_conn, string p_jid, string p_name, string p_type)
        {
            return new P2PChat(p_conn, p_jid) { Type = p_type, CompanyID = p_conn.CompanyID };
        }

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                if (p_packet is SendMsgReceipt)
                {
                    DispatchSendMsgReceipt((SendMsgReceipt)p_packet);
                    return;
                }
                XmppMessage message = p_packet as XmppMessage;
                // a command (recall, notice, ...) goes to CommandMessageManager, not into a chat
                if (message == null || message is CommandMessage || !"chat".Equals(message.type) || message.from == null)
                {
                    return;
                }
                P2PChat chat = (P2PChat)GetChat(Connection, message.from);
                if (message is MessageReadReceipt)
                {
                    MessageReadReceipt receipt = (MessageReadReceipt)message;
                    chat.OnContactMsgReaded(receipt.Stamp, receipt.ReadType);
                    return;
                }
                chat.ProcessMessage(message);
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.from + "P2PChatManager-ProccessPacket", ex);
            }
        }
    }
}
