/*
 * Builds the child XML for a message that names one group jid. The payload is a ralderia element
 * of type 0 holding an alert and a parentdisolved element, with the jid escaped, and XmppMessage
 * takes the id, sender, recipient and type.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.VirtualGroup
{
    public class ParentDisolvedMessage : XmppMessage
    {
        public ParentDisolvedMessage(string p_id, string p_from, string p_to, string p_type) : base(p_id, p_from, p_to, p_type) { }

        public string DisolvedGroupJid { get; set; }

        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();

            // sendtime and version are written as empty attributes, so this payload carries no
            // ordering value of its own.
            xml.Append("<ralderia xmlns=\"ralderia.im\" type=\"0\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
            xml.Append("<parentdisolved groupjid=\"" + SecurityElement.Escape(DisolvedGroupJid) + "\" />");
            xml.Append("</ralderia>");

            return xml.ToString();
        }
    }
}
