/*
 * Carries one connection candidate of a video call. The constructor stores the sdpmid,
 * sdpMLineIndex and candidate strings, and getChildElementXML writes them as child elements of a
 * videochat element in the #candidate namespace. VideoChatManager.sendCandidateMessage builds and
 * sends this packet. When one arrives, the getters give handlers of CandidateMessageArrived the
 * three values.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.videoChat
{
    public class CandidateMessage : VideoChatBaseMessage
    {
        private string m_sdpmid;
        private string m_sdpMLineIndex;
        private string m_candidate;

        /// <summary>
        /// The function string goes to the base class, which writes nothing itself; this class puts
        /// it into the func attribute.
        /// </summary>
        public CandidateMessage(string p_id, string p_from, string p_to, string sdpmid, string sdpMLineIndex, string candidate, string function) 
            : base(p_id, p_from, p_to, function)
        {
            this.m_sdpmid = sdpmid;
            this.m_sdpMLineIndex = sdpMLineIndex;
            this.m_candidate = candidate;
            this.body = null;
        }

        /// <summary>
        /// Every value is escaped before it is inserted, so markup inside a candidate string
        /// travels as entities. Escape also encodes single quotes, which keeps the func value from
        /// ending its single-quoted attribute.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<videochat func='");
            xml.Append(SecurityElement.Escape(m_function));
            xml.Append("' xmlns='http://jabber.org/protocol/videochat#candidate'>");
            xml.Append("<sdpmid>");
            xml.Append(SecurityElement.Escape(m_sdpmid));
            xml.Append("</sdpmid>");
            xml.Append("<sdpMLineIndex>");
            xml.Append(SecurityElement.Escape(m_sdpMLineIndex));
            xml.Append("</sdpMLineIndex>");
            xml.Append("<candidate>");
            xml.Append(SecurityElement.Escape(m_candidate));
            xml.Append("</candidate>");
            xml.Append("</videochat>");
            // An empty body element follows the videochat element in the returned child XML.
            xml.Append("<body/>");

            return xml.ToString();
        }

        public string getSDPmid()
        {
            return this.m_sdpmid;
        }

        public string getSDPMLineIndex()
        {
            return this.m_sdpMLineIndex;
        }

        public string getCandidate()
        {
            return this.m_candidate;
        }
    }
}
