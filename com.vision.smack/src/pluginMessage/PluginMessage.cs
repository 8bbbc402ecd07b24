using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.pluginMessage
{
    /// <summary>
    /// Message stanza for plugin traffic; it carries a body and an optional ralderia extension
    /// element instead of an ordinary chat payload.
    /// </summary>
    public class PluginMessage : Packet
    {
        public XmppMessage.Body Body { get; set; }

        /**
         * 是否为离线消息
         * */
        public bool IsOffLineMessage { get; set; }

        /// <summary>
        /// Matches text that begins with the JSON keys AppId (whose value starts with "plugins"),
        /// then Title, then Body, in that order.
        /// </summary>
        public const string RegexStr = "\\{\"AppId\":\"plugins.[^,]*,\"Title\":[^,]*,\"Body\":\\.*";

        public string Stamp { get; set; }

        public string RaldeRiaType { get; set; }

        public string RaldeRiaVersion { get; set; }

        public PluginMessage(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        { 
        }

        public override string toXML()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<message ");

            // Add the ID if it is not null
            if (id != null)
            {
                // Attribute values are single-quoted, so each one goes through
                // SecurityElement.Escape to keep quotes and angle brackets from breaking the
                // markup.
                str.Append(" id='" + SecurityElement.Escape(id) + "'");
            }

            // Add the from attribute if it's not null
            if (from != null)
            {
                str.Append(" from='" + SecurityElement.Escape(from) + "'");
            }

            // Add the to attribute if it's not null
            if (to != null)
            {
                str.Append(" to='" + SecurityElement.Escape(to) + "'");
            }

            // Add the type if it's not null
            if (type != null)
            {
                str.Append(" type='" + SecurityElement.Escape(type) + "'");
            }

            // The start tag is closed before any child is added, so the body and extension always
            // come inside the element.
            str.Append(">");

            // Append the body
            if (null != Body)
            {
                str.Append(Body.toXML());
            }

            // The extension is written only when both the type and the version are non-empty; if
            // either is null or "", no ralderia element appears.
            if (RaldeRiaVersion != null && "" != RaldeRiaVersion
                && RaldeRiaType != null && "" != RaldeRiaType)
            {
                str.Append("<ralderia xmlns=\"ralderia.im\" type=\"" + SecurityElement.Escape(RaldeRiaType) + "\" sendtime=\"" + SecurityElement.Escape(RaldeRiaVersion) + "\" version=\"" + SecurityElement.Escape(RaldeRiaVersion) + "\"><alert type=\"0\"/></ralderia>");
            }

            str.Append("</message>");

            return str.ToString();
        }
    }
}
