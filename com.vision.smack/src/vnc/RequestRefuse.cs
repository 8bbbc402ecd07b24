/*
 * Builds the refusal answer to a control request: a vnc element in the #request namespace holding
 * a response of type refuse, then an empty body. VncManager.replyRequestRefuse sends it as a
 * normal message that reuses the request's id.
 */
using System.Linq;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.vnc
{
    public class RequestRefuse : XmppMessage
    {
        public RequestRefuse(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }

        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<vnc xmlns='http://jabber.org/protocol/vnc#request'>");
            xml.Append("<response type='refuse' />");
            xml.Append("</vnc>");
            xml.Append("<body/>");

            return xml.ToString();
        }
    }
}
