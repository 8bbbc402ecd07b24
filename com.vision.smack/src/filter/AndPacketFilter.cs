/*
 * Combines two filters so that a packet passes only when both accept it.
 */
using com.vision.smack.packet;

namespace com.vision.smack.filter
{
    public class AndPacketFilter : IPacketFilter
    {
        private IPacketFilter _filter1;

        private IPacketFilter _filter2;

        public AndPacketFilter(IPacketFilter p_filter1, IPacketFilter p_filter2)
        {
            _filter1 = p_filter1;
            _filter2 = p_filter2;
        }

        public bool accept(Packet packet)
        {
            // && stops early, so the second filter is not consulted when the first one rejects.
            return _filter1.accept(packet) && _filter2.accept(packet);
        }
    }
}
