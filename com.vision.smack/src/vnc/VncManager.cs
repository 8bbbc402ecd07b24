/*
 * Sends and dispatches the packets of a remote desktop session over an XMPPConnection. Two flows
 * start here: sendInviteRequest carries an address list to the peer, and sendControlRequest asks
 * for control, with an address list returned in the agree reply. Each starting method returns a
 * new Guid id, and replies reuse the request's id with sender and recipient swapped. The cancel
 * and disconnect methods take the id from the caller. ProccessPacket receives incoming packets,
 * drops error packets and raises the event that matches the packet's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack.packet;

using Utilities.Lib.Base.NLog;

namespace com.vision.smack.vnc
{
    public class VncManager : Manager
    {
        public event InviteRequestHandler InviteArrived;

        public event InviteAcceptHandler InviteAccepted;

        public event InviteRefuseHandler InviteRefused;

        public event RequestControlHandler RequestArrived;

        public event RequestAgreeHandler RequestAgreed;

        public event RequestRefuseHandler RequestRefused;

        public event InviteCancelHandler InviteCanceled;

        public event RequestCancelHandler RequestCanceled;

        public event ControledDisconnectHandler ControledDisconnected;

        public event ControllingDisconnectHandler ControllingDisconnected;
        public event InviteReadyHandler InviteAreReady;

        public event ViewerConnectedHandler ConnectedArrived;

        public VncManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }

        public string sendInviteRequest(string p_to, IList<string> ipList)
        {
            // The returned id lets the caller match the accept or refuse reply, which carries the
            // same id, and pass it to sendInviteCancel or the disconnect methods.
            string id = Guid.NewGuid().ToString();
            InviteRequest msg = new InviteRequest(id, Connection.Jid.ToString(), p_to, ipList);
            Connection.send(msg.toXML());
            return id;
        }

        public void replyInviteAccept(InviteRequest request)
        {
            // The reply keeps the invite's id and swaps to and from, so it goes back to the
            // inviter from the address the invite was sent to.
            InviteAccept msg = new InviteAccept(request.id, request.to, request.from);
            Connection.send(msg.toXML());
        }

        public void replyInviteRefuse(InviteRequest request)
        {
            // Same id reuse and address swap as replyInviteAccept.
            InviteRefuse msg = new InviteRefuse(request.id, request.to, request.from);
            Connection.send(msg.toXML());
        }

        public string sendControlRequest(string p_to)
        {
            // Starts the control flow; the agree or refuse reply and sendRequestCancel share the
            // returned id.
            string id = Guid.NewGuid().ToString();
            RequestControl msg = new RequestControl(id, Connection.Jid.ToString(), p_to);
            Connection.send(msg.toXML());
            return id;
        }

        public void replyRequestAgree(RequestControl request, IList<string> ipList)
        {
            // In the control flow, only this reply carries an address list. It goes from the
            // request's recipient back to its sender, under the request's id.
            RequestAgree msg = new RequestAgree(request.id, request.to, request.from, ipList);
            Connection.send(msg.toXML());
        }

        public void replyRequestRefuse(RequestControl request)
        {
            // The refusal carries no address list, only the request's id and the swapped
            // addresses.
            RequestRefuse msg = new RequestRefuse(request.id, request.to, request.from);
            Connection.send(msg.toXML());
        }

        public void sendInviteCancel(string p_to, string id)
        {
            // The cancel and disconnect methods create no id; they send the one the caller
            // supplies, with this connection's jid as sender.
            InviteCancel msg = new InviteCancel(id, Connection.Jid.ToString(), p_to);
            Connection.send(msg.toXML());
        }

        public void sendRequestCancel(string p_to, string id)
        {
            RequestCancel msg = new RequestCancel(id, Connection.Jid.ToString(), p_to);
            Connection.send(msg.toXML());
        }

        public void sendControledDisconnect(string p_to, string _id)
        {
            // The caller passes the session id as _id, and the message goes out from this
            // connection's current jid.
            ControledDisconnect msg = new ControledDisconnect(_id, Connection.Jid.ToString(), p_to);
            Connection.send(msg.toXML());
        }

        public void sendControllingDisconnect(string p_to, string id)
        {
            ControllingDisconnect msg = new ControllingDisconnect(id, Connection.Jid.ToString(), p_to);
            Connection.send(msg.toXML());
        }


        public void replyInviteReady(InviteAccept result)
        {
            // Unlike the other replies, this one gets a fresh Guid instead of the accept's id. It
            // still swaps the accept's to and from, so it goes back to the side that accepted.
            InviteReady msg = new InviteReady(Guid.NewGuid().ToString(), result.to, result.from);
            Connection.send(msg.toXML());
        }

        public void sendViewerConnected(string p_to, string id)
        {
            // The id comes from the caller, like the cancel and disconnect methods.
            ViewerConnected msg = new ViewerConnected(id, Connection.Jid.ToString(), p_to);
            Connection.send(msg.toXML());
        }

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                // Only error-type packets are filtered here. Unlike the video call dispatcher,
                // there is no own-account check, so packets from the user's other resources are
                // dispatched too.
                if ("error".Equals(p_packet.type))
                    return;
                // Each packet type raises exactly one event, and an event with no subscribers is
                // skipped. A packet that matches none of the tested types falls through without
                // effect.
                if (p_packet is InviteRequest)
                {
                    if (InviteArrived != null)
                        InviteArrived((InviteRequest)p_packet);
                }
                else if (p_packet is InviteAccept)
                {
                    if (InviteAccepted != null)
                        InviteAccepted((InviteAccept)p_packet);
                }
                else if (p_packet is InviteRefuse)
                {
                    if (InviteRefused != null)
                        InviteRefused((InviteRefuse)p_packet);
                }
                else if (p_packet is RequestControl)
                {
                    if (RequestArrived != null)
                        RequestArrived((RequestControl)p_packet);
                }
                else if (p_packet is RequestAgree)
                {
                    if (RequestAgreed != null)
                        RequestAgreed((RequestAgree)p_packet);
                }
                else if (p_packet is RequestRefuse)
                {
                    if (RequestRefused != null)
                        RequestRefused((RequestRefuse)p_packet);
                }
                else if (p_packet is InviteCancel)
                {
                    if (InviteCanceled != null)
                        InviteCanceled((InviteCancel)p_packet);
                }
                else if (p_packet is RequestCancel)
                {
                    if (RequestCanceled != null)
                        RequestCanceled((RequestCancel)p_packet);
                }
                else if (p_packet is ControledDisconnect)
                {
                    if (ControledDisconnected != null)
                        ControledDisconnected((ControledDisconnect)p_packet);
                }
                else if (p_packet is ControllingDisconnect)
                {
                    if (ControllingDisconnected != null)
                        ControllingDisconnected((ControllingDisconnect)p_packet);
                }
                else if (p_packet is InviteReady)
                {
                    if (InviteAreReady != null)
                         InviteAreReady((InviteReady)p_packet);
                }
                else if (p_packet is ViewerConnected)
                {
                    if (ConnectedArrived != null)
                        ConnectedArrived((ViewerConnected)p_packet);
                }
                
            }
            catch (NullReferenceException ex)
            {
                // Failures, including exceptions from event handlers, are logged under the
                // recipient plus a method tag and are not rethrown to the caller.
                Loger.Error(p_packet.to + "VncManager-ProccessPacket", ex);
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.to + "VncManager-ProccessPacket", ex);
            }
        }
    }
}
