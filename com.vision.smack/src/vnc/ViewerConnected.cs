/*
 * Builds the payload that VncManager.sendViewerConnected sends: an empty vnc element in the
 * #connected namespace and an empty body, in a normal message with no body text.
 */
using System.Linq;
using System.Text;
using com.vision.smack.packet;


namespace com.vision.smack.vnc
{
    public class ViewerConnected : XmppMessage
    {
        public ViewerConnected(string p_id, string p_from, string p_to) : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }

        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<vnc xmlns='http://jabber.org/protocol/vnc#connected'/>");
            xml.Append("<body/>");

            return xml.ToString();
        }
    }
}
