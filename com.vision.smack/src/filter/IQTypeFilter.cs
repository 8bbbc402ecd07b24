/*
 * A filter that accepts every packet, whatever its type.
 */
using com.vision.smack.packet;

namespace com.vision.smack.filter
{
    public class IQTypeFilter : IPacketFilter
    {
        public bool accept(Packet packet)
        {
            return true;
        }
    }
}
