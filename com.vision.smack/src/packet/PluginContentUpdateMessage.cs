/*
 * Builds a message from raw stanza XML. A jabber:client body element fills MessageBody and the
 * inherited body, and a ralderia.im ralderia element becomes a RalderiaNode. Parse errors are
 * caught and dropped, so malformed msg text yields a message holding only the four base values.
 */
using System.Xml.Linq;

namespace com.vision.smack.packet
{
    public class PluginContentUpdateMessage : XmppMessage
    {
        public RalderiaNode Ralderia { get; set; }
        public string MessageBody { get; set; }

        public XMPPConnection Connection { get; set; }

        public PluginContentUpdateMessage(string p_id, string p_from, string p_to, string p_type, string msg, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            try
            {
                // Null or empty msg leaves Body, Ralderia and Connection unset.
                if (!string.IsNullOrEmpty(msg))
                {
                    XDocument xChatMessage = XDocument.Parse(msg);
                    XElement xBody = xChatMessage.Root.Element(XName.Get("body", "jabber:client"));
                    if (xBody != null)
                    {
                        this.MessageBody = xBody.Value;
                        base.body = new Body(this.MessageBody);
                    }
                    this.Connection = connection;
                    // Ralderia stays null when no such element is present.
                    XElement xRalderia = xChatMessage.Root.Element(XName.Get("ralderia", "ralderia.im"));
                    if (xRalderia != null)
                    {
                        this.Ralderia = new RalderiaNode(xRalderia);
                    }
                }
            }
            catch
            {

            }
        }
    }
}
