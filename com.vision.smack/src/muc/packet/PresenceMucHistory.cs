/*
 * A presence that carries a MUC x element asking for room history. Seconds sets how far back the
 * history reaches and is written as a number.
 */
using System;
using System.Linq;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class PresenceMucHistory : com.vision.smack.packet.Presence
    {
        public long Seconds { set; get; }
        public PresenceMucHistory(String p_id, String p_from, String p_to,
            String p_type, String p_show, String p_status, String p_priority)
            : base(p_id, 
            p_from,
            p_to,
            p_type,
            p_show,
            p_status,
            p_priority)
        { }

        public override String getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<x ");
            sb.Append(" xmlns='http://jabber.org/protocol/muc'");
            sb.Append(">");
            // Seconds is a long, so it is not escaped; if it is left at 0 the element reads
            // <history seconds='0'/>.
            sb.Append("<history seconds='" + Seconds + "'/>");
            sb.Append("</x>");
            return sb.ToString();
        }
    }
}
