/*
 * Builds a muc#owner IQ that destroys a room. Each instance gets a new GUID as its packet id, and
 * the caller chooses the IQ type.
 */
using System;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class ChatRoomDestroy : com.vision.smack.packet.IQ
    {
        public ChatRoomDestroy(String p_from, String p_to , String p_type)
            : base(Guid.NewGuid().ToString(), p_from, p_to, p_type)
        { }

        public String Jid { get; set; }
        public override String getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<query xmlns='http://jabber.org/protocol/muc#owner'>");
            // Jid is optional: when it is null the destroy element has no jid attribute, otherwise
            // the escaped value becomes that attribute. The reason text is fixed.
            if(Jid!=null)
                sb.Append("<destroy jid='" + SecurityElement.Escape(Jid) + "'>");
            else
                sb.Append("<destroy>");
            sb.Append("<reason>删除群组</reason>");
            sb.Append("</destroy>");
            sb.Append("</query>");
            return sb.ToString();
        }

    }
}
