/*
 * Answers incoming ping requests. A PingRequest of type get gets an empty result IQ with the same
 * id and with from and to swapped, and other types are ignored.
 */
using System;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.ping
{
    public class PingManager : Manager
    {
        public PingManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                if (p_packet is PingRequest)
                {
                    if ("get".Equals(p_packet.type))
                    {
                        // Swapping the addresses sends the reply back to whoever sent the ping,
                        // and keeping the id lets that side match it.
                        IQ iq = new IQ(p_packet.id, p_packet.to, p_packet.from, "result");
                        Connection.send(iq.toXML());
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(p_packet.to, ex);
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.to, ex);
            }
        }
    }
}
