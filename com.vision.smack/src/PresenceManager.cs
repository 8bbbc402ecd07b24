/*
 * Sends a Presence packet over the connection given at construction, serialised with toXML;
 * nothing is stored or awaited.
 */
using com.vision.smack;

namespace com.vision.smack
{
    public class PresenceManager
    {
        private XMPPConnection _connection;

        public PresenceManager(XMPPConnection _conn)
        {
            _connection = _conn;
        }

        public void sendPresence(com.vision.smack.packet.Presence p)
        {
            _connection.send(p.toXML());
        }
    }
}
