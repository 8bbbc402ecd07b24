/*
 * Builds the child XML for a message that carries one group's name and jid. The payload is a
 * ralderia element of type 10 holding an alert and a groupcard element, and the id, sender,
 * recipient and type go to XmppMessage.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.VirtualGroup
{
    public class GroupCardMessage : XmppMessage
    {
        public GroupCardMessage(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        { }

        public string GroupCardName { get; set; }
        public string GroupCardJid { get; set; }

        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();

            xml.Append("<ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
            // Both values pass through SecurityElement.Escape, so a quote, ampersand or angle
            // bracket in a name becomes an entity and cannot end the attribute early.
            xml.Append("<groupcard groupname=\"" + SecurityElement.Escape(this.GroupCardName) + "\" groupjid=\"" + SecurityElement.Escape(this.GroupCardJid) + "\" />");
            xml.Append("</ralderia>");

            return xml.ToString();
        }
    }
}
