/*
 * Passes any packet, not only presence, whose from and to both equal the given values exactly.
 */
using System;
using com.vision.smack.packet;

namespace com.vision.smack.filter
{
    public class PacketPresenceFromFilter : IPacketFilter
    {
        private string _from;

        private string _to;

        public PacketPresenceFromFilter(string p_from, string p_to)
        {
            _from = p_from;
            _to = p_to;
        }

        public bool accept(Packet packet)
        {
            // Both constructor values must be non-null, since Equals is called on them.
            return _from.Equals(packet.from)
            && _to.Equals(packet.to);
        }
    }
}
