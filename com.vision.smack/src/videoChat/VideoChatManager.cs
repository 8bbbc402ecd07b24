/*
 * Sends and receives the signalling packets of a one-to-one video call over an XMPPConnection. A
 * call starts with sendVideoInvite. The caller keeps the id it returns and passes it to the
 * cancel, SDP, candidate and hang-up methods, so every packet of the call shares one id; the
 * accept and refuse replies reuse the invite's own id. Incoming packets reach ProccessPacket,
 * which drops error packets and packets from the user's own account, then raises the event that
 * matches the packet's type.
 */
using System;
using System.Linq;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.videoChat
{
    public class VideoChatManager : Manager
    {
        public event VideoInviteHandler VideoInviteArrived;

        public event VideoInviteAcceptHandler VideoInviteAccepted;

        public event VideoInviteRefuseHandler VideoInviteRefused;

        public event VideoInviteCancelHandler VideoInviteCanceled;

        public event SDPMessageHandler SDPMessageArrived;

        public event CandidateMessageHandler CandidateMessageArrived;

        public event VideoHangUpHandler VideoHangedUp;

        public VideoChatManager(XMPPConnection p_conn) : base(p_conn) { }

        public string sendVideoInvite(string p_to, string p_func = "video")
        {
            // A fresh Guid string identifies the call, and the caller must keep it for the later
            // send methods, which take it as their id argument.
            string id = Guid.NewGuid().ToString();
            VideoInvite msg = new VideoInvite(id, Connection.Jid.ToString(), p_to, p_func);
            Connection.send(msg.toXML());
            return id;
        }

        public void replyVideoInviteAccept(VideoInvite request, string p_func = "video")
        {
            // The reply keeps the invite's id and swaps its addresses, so it goes back to the
            // inviter from the address the invite was sent to.
            VideoInviteAccept msg = new VideoInviteAccept(request.id, request.to, request.from, p_func);
            Connection.send(msg.toXML());
        }

        public void replyVideoInviteRefuse(VideoInvite request, string p_func = "video")
        {
            // Same id reuse and address swap as the accept reply.
            VideoInviteRefuse msg = new VideoInviteRefuse(request.id, request.to, request.from, p_func);
            Connection.send(msg.toXML());
        }

        public void sendVideoInviteCancel(string p_to, string id, string p_func = "video")
        {
            // Here the id comes from the caller, and sender is always this connection's full jid
            // at the moment of sending.
            VideoInviteCancel msg = new VideoInviteCancel(id, Connection.Jid.ToString(), p_to, p_func);
            Connection.send(msg.toXML());
        }



        public void sendSDPMessage(string p_to, string id, string sdp, string type, string p_func = "video")
        {
            // Sender is read from Connection.Jid on each call, so it reflects the current login.
            SDPMessage msg = new SDPMessage(id, Connection.Jid.ToString(), p_to, sdp, type, p_func);
            Connection.send(msg.toXML());
        }

        public void sendCandidateMessage(string p_to, string id, string sdpmid, string sdpMLineIndex, string candidate, string p_func = "video")
        {
            CandidateMessage msg = new CandidateMessage(id, Connection.Jid.ToString(), p_to, sdpmid, sdpMLineIndex, candidate, p_func);
            Connection.send(msg.toXML());
        }

        public void sendVideoHangUp(string p_to, string id, string p_func = "video")
        {
            VideoHangUp msg = new VideoHangUp(id, Connection.Jid.ToString(), p_to, p_func);
            Connection.send(msg.toXML());
        }

       

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                // Error-type packets raise no event.
                if ("error".Equals(p_packet.type))
                    return;

                // Packets from any resource of the user's own account are dropped, so signals sent
                // by another client on the same account never reach the handlers. Example: own jid
                // a@host/pc and sender a@host/phone both reduce to a@host, so the packet is
                // dropped.
                if ((Connection.Jid.getBareJid()).Equals(new Jid(p_packet.from).getBareJid()))
                    return;

                // The tested classes all derive directly from VideoChatBaseMessage, so each packet
                // matches at most one branch. An event with no subscribers is skipped, and a
                // packet of any other type is ignored.
                if (p_packet is VideoInvite)
                {
                    if (VideoInviteArrived != null)
                        VideoInviteArrived((VideoInvite)p_packet);
                }
                else if (p_packet is VideoInviteAccept)
                {
                    if (VideoInviteAccepted != null)
                        VideoInviteAccepted((VideoInviteAccept)p_packet);
                }
                else if (p_packet is VideoInviteRefuse)
                {
                    if (VideoInviteRefused != null)
                        VideoInviteRefused((VideoInviteRefuse)p_packet);
                }
                else if (p_packet is VideoInviteCancel)
                {
                    if (VideoInviteCanceled != null)
                        VideoInviteCanceled((VideoInviteCancel)p_packet);
                }
                else if (p_packet is SDPMessage)
                {
                    if (SDPMessageArrived != null)
                        SDPMessageArrived((SDPMessage)p_packet);
                }
                else if (p_packet is CandidateMessage)
                {
                    if (CandidateMessageArrived != null)
                        CandidateMessageArrived((CandidateMessage)p_packet);
                }
                else if (p_packet is VideoHangUp)
                {
                    if (VideoHangedUp != null)
                        VideoHangedUp((VideoHangUp)p_packet);
                }
            }
            catch (NullReferenceException ex)
            {
                // Exceptions, including those thrown by event handlers, are logged under the
                // packet's recipient and are not rethrown to the caller of ProccessPacket.
                Loger.Error(p_packet.to, ex);
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.to, ex);
            }
        }

    }
}
