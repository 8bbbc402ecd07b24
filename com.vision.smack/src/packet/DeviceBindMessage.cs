#region using System;
using System.Xml.Linq;

#endregion

namespace com.vision.smack.packet
{
    /// <summary>
    /// 门口机铃声同步功能
    /// </summary>
    public class DeviceBindMessage : XmppMessage
    {
        public RalderiaNode Ralderia { get; set; }
        public string MessageBody { get; set; }

        public XMPPConnection Connection { get; set; }

        public DeviceBindMessage(string p_id, string p_from, string p_to, string p_type, string msg, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            try
            {
                // An empty or null msg skips parsing entirely, so Connection also stays null.
                if (!string.IsNullOrEmpty(msg))
                {
                    XDocument xChatMessage = XDocument.Parse(msg);
                    // The body is matched in the root element's namespace, and
                    // base.body is never set from it.
                    XElement xBody = xChatMessage.Root.Element(xChatMessage.Root.Name.Namespace + "body");
                    if (xBody != null)
                    {
                        this.MessageBody = xBody.Value;
                    }
                    this.Connection = connection;
                    XElement xRalderia = xChatMessage.Root.Element(XName.Get("ralderia", "ralderia.im"));
                    if (xRalderia != null)
                    {
                        // Ralderia stays null when no ralderia.im element is present; any parse
                        // error is swallowed by the catch below.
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
