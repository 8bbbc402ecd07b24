/*
 * Sends and dispatches multi-party audio/video invitation messages over an XMPP connection. On the
 * way out, SendMultiAVInviteMessage wraps its arguments in a MultiAVInviteMessage with a fresh
 * GUID packet id and the connection's bare JID as sender, then sends that packet's XML. On the way
 * in, ProccessPacket drops packets typed "error", ignores every packet that is not a
 * MultiAVInviteMessage, and raises the one event that matches the message's InviteMessageEvent.
 * Any exception inside that dispatch, including one thrown by a subscriber, is logged rather than
 * passed to the caller.
 */
using System;
using com.vision.smack.MultiAVChat.MultiVideoChat;
using com.vision.smack.multiAVChat;
using com.vision.smack.packet;
using com.vision.smack.util;
using com.vision.smack.MultiAVChat;
using Utilities.Lib.Base.NLog;
namespace com.vision.smack.MultiAVChat
{
    /// <summary>
    /// The eight delegate types share one signature taking the received message; each one backs one
    /// event below.
    /// </summary>
    public delegate void MultiAVInviteHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVInviteAcceptHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVInviteIgnoreHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVExitHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVMemberStateChangeHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVInquiryHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVNoticeHandler(MultiAVInviteMessage msg);
    public delegate void MultiAVAccreditHandler(MultiAVInviteMessage msg);
    /// <summary>
    /// 多人音视频会话管理器 Version 1.0.0
    /// </summary>
    public class MultiAVChatManager : Manager
    {
        /// <summary>
        /// Each event matches one MultiAVInviteMessageType value and is raised only from
        /// ProccessPacket, with the received packet as its argument.
        /// </summary>
        public event MultiAVInviteHandler MultiAVInviteArrived;
        public event MultiAVInviteAcceptHandler MultiAVInviteAccepted;
        public event MultiAVInviteIgnoreHandler MultiAVInviteIgnored;
        public event MultiAVExitHandler MultiAVExited;
        public event MultiAVMemberStateChangeHandler MultiAVMemberStateChanged;
        public event MultiAVInquiryHandler MultiAVInquiried;
        public event MultiAVNoticeHandler MultiAVNoticed;
        public event MultiAVAccreditHandler MultiAVAccredited;

        public MultiAVChatManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }

        /// <summary>
        /// The id argument becomes the message's chat room id (written as RID), not the packet id.
        /// The defaults keep IsE present as "false", leave FrmN out because formName is empty, and
        /// pass "chat" to the base message as its function.
        /// </summary>
        public void SendMultiAVInviteMessage(String id, String to, MultiVideoChat.MultiAVInviteMessageType inviteMessageType, String url, String isTempChat, String isVideoChat, String workGroupID, String promoterJid, multiAVChat.MultiAVMemberState multiAVMemberState, String isAccessedChatRoom = "false", String formName = "", String p_func = "chat")
        {
            // A new GUID is used for every send, so two identical invitations still carry
            // different packet ids. The sender is the bare JID, without a resource.
            MultiVideoChat.MultiAVInviteMessage msgPacket = new MultiAVInviteMessage(System.Guid.NewGuid().ToString(), Connection.Jid.getBareJid(), to, inviteMessageType, url, isTempChat, isVideoChat, workGroupID, promoterJid, multiAVMemberState, isAccessedChatRoom, id, formName, p_func);
            Connection.send(msgPacket.toXML());
        }

        /// <summary>
        /// Entry point for incoming packets handed to this manager; it raises at most one event per
        /// packet.
        /// </summary>
        public override void ProccessPacket(packet.Packet p_packet)
        {
            try
            {
                // Error replies are dropped before the type check, so an error bounce of an
                // invitation raises no event.
                if ("error".Equals(p_packet.type))
                {
                    return;
                }

                // Packets of any other type fall through with no event and no log entry.
                if (p_packet is MultiVideoChat.MultiAVInviteMessage)
                {
                    // A numeric value outside the eight named members matches no case, so nothing
                    // is raised.
                    switch (((MultiVideoChat.MultiAVInviteMessage)p_packet).InviteMessageEvent)
                    {
                        case MultiVideoChat.MultiAVInviteMessageType.Invite:
                            // A null event means no subscribers, and in that case raising is
                            // skipped.
                            if (MultiAVInviteArrived != null)
                                MultiAVInviteArrived((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.InviteAccept:
                            if (MultiAVInviteAccepted != null)
                                MultiAVInviteAccepted((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.InviteIgnore:
                            if (MultiAVInviteIgnored != null)
                                MultiAVInviteIgnored((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.Exit:
                            if (MultiAVExited != null)
                                MultiAVExited((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.MemberStateChange:
                            if (MultiAVMemberStateChanged != null)
                                MultiAVMemberStateChanged((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.Inquiry:
                            if (MultiAVInquiried != null)
                                MultiAVInquiried((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.Notice:
                            if (MultiAVNoticed != null)
                                MultiAVNoticed((MultiAVInviteMessage)p_packet);
                            break;
                        case MultiVideoChat.MultiAVInviteMessageType.Accredit:
                            if (MultiAVAccredited != null)
                                MultiAVAccredited((MultiAVInviteMessage)p_packet);
                            break;
                    }
                }
            }
            catch(System.Exception ex)
            {
                // The packet's recipient is logged as context. If one subscriber throws, later
                // subscribers on the same event are not called for this packet.
                Loger.Error(p_packet.to, ex);
            }
        }
    }
}
