/*
 * Keeps the XMPPConnection it is given in a private field and declares no other members.
 */
using com.vision.smack.packet;

namespace com.vision.smack.vcard
{
    public class VCardManager
    {
        private XMPPConnection Connection;

        public VCardManager(XMPPConnection p_connection)
        {
            this.Connection = p_connection;
        }
    }
}
