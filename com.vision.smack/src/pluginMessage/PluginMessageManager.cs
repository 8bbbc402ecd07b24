/*
 * Hands incoming plugin messages to PluginMessageArrived listeners. Packets of type error are
 * dropped before the type check, and nothing is raised when no handler is attached. Any exception
 * is logged with the packet's to value and the method name, so a failing handler does not escape
 * to the caller.
 */
using System;
using Utilities.Lib.Base.NLog;
using com.vision.smack.packet;

namespace com.vision.smack.pluginMessage
{
    public class PluginMessageManager : Manager
    {
        public event PluginMessageHandler PluginMessageArrived;

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                if ("error".Equals(p_packet.type))
                {
                    return;
                }

                if (p_packet is PluginMessage)
                {
                    if (null != PluginMessageArrived)
                    {
                        PluginMessageArrived((PluginMessage)p_packet);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(p_packet.to + "PluginMessageManager-ProccessPacket", ex);
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.to + "PluginMessageManager-ProccessPacket", ex);
            }
        }

        public PluginMessageManager(XMPPConnection p_conn)
            : base(p_conn)
        {

        }
    }
}
