/*
 * Builds a message from raw stanza XML. A body element in the jabber:client namespace sets both
 * MessageBody and the inherited body, and a ralderia element in the ralderia.im namespace becomes
 * a RalderiaNode. The connection is stored only when msg is non-empty. Any parse failure is
 * swallowed, leaving only what was set before the exception.
 */
#region using System;
using System.Xml.Linq;

#endregion

namespace com.vision.smack.packet
{
    /// <summary>
    /// 隔梯对讲
    /// </summary>
    public class InterConnectionMessage : XmppMessage
    {
        public RalderiaNode Ralderia { get; set; }
        public string MessageBody { get; set; }

        public XMPPConnection Connection { get; set; }

        public InterConnectionMessage(string p_id, string p_from, string p_to, string p_type, string msg, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            try
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    XDocument xChatMessage = XDocument.Parse(msg);
                    // A body element in any other namespace is not matched, so MessageBody stays
                    // null and body is not set here.
                    XElement xBody = xChatMessage.Root.Element(XName.Get("body", "jabber:client"));
                    if (xBody != null)
                    {
                        this.MessageBody = xBody.Value;
                        base.body = new Body(this.MessageBody);
                    }
                    this.Connection = connection;
                    // Ralderia stays null when the stanza carries no ralderia element in the
                    // ralderia.im namespace.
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
