/*
 * Carries a session description of a video call: an sdp text and its type string. Both are
 * written, escaped, as child elements of a videochat element in the #sdp namespace.
 * VideoChatManager.sendSDPMessage sends it, and the getters give handlers of SDPMessageArrived the
 * two values.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.videoChat
{
    public class SDPMessage : VideoChatBaseMessage
    {
        private string m_sdp;
        private string m_type;

        public SDPMessage(string p_id, string p_from, string p_to, string sdp, string type, string function)
            : base(p_id, p_from, p_to, function)
        {
            this.m_sdp = sdp;
            this.m_type = type;
            this.body = null;
        }

        /// <summary>
        /// The sdp text can be long and may contain characters such as angle brackets or
        /// ampersands; escaping turns them into entities.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<videochat func='");
            xml.Append(SecurityElement.Escape(m_function));
            xml.Append("' xmlns='http://jabber.org/protocol/videochat#sdp'>");
            xml.Append("<type>");
            xml.Append(SecurityElement.Escape(m_type));
            xml.Append("</type>");
            xml.Append("<sdp>");
            xml.Append(SecurityElement.Escape(m_sdp));
            xml.Append("</sdp>");
            xml.Append("</videochat>");
            xml.Append("<body/>");

            return xml.ToString();
        }

        public string getType()
        {
            return this.m_type;
        }

        public string getSDP()
        {
            return this.m_sdp;
        }
    }
}
