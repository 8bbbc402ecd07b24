/*
 * Passes only XmppMessage packets whose from value equals the given string exactly, by
 * case-sensitive ordinal comparison.
 */
using System;
using com.vision.smack.packet;

namespace com.vision.smack.filter
{
    class PacketFromFilter : IPacketFilter
    {
        private string _from;

        public PacketFromFilter(string p_from)
        {
            _from = p_from;
        }

        public bool accept(Packet packet)
        {
            return packet is XmppMessage && ((XmppMessage)packet).from.Equals(_from);
        }
    }
}
