/*
 * Passes only packets whose id equals the given id, logging creation and each match at debug
 * level.
 */
using System;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.filter
{
    public class PacketIDFilter : IPacketFilter
    {
        private String packetID;

        public PacketIDFilter(String p_packetID)
        {
            // A null id is refused here so that accept can call Equals on it. A packet with a null
            // id then simply fails to match.
            if (p_packetID == null)
            {
                throw new ArgumentException("Packet ID cannot be null.");
            }
            this.packetID = p_packetID;

            Loger.Debug("PacketIDFilter.WaitFor-PacketId=" + packetID);
        }

        public bool accept(Packet packet)
        {
            if (packetID.Equals(packet.id))
            {
                Loger.Debug("PacketIDFilter.Accept=" + packetID);

                return true;
            }
            else
            {
                return false;
            }
        }

        public override String ToString()
        {
            return "PacketIDFilter by id: " + packetID;
        }

    }
}
