/*
 * Builds the hang-up signal of a video call: an empty videochat element in the #hangup namespace
 * with the escaped function in its func attribute, followed by an empty body element.
 * VideoChatManager sends it and raises VideoHangedUp when one arrives.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.videoChat
{
    public class VideoHangUp : VideoChatBaseMessage
    {
        public VideoHangUp(string p_id, string p_from, string p_to, string function) : base(p_id, p_from, p_to, function)
        {
            this.body = null;
        }

        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<videochat func='");
            xml.Append(SecurityElement.Escape(m_function));
            xml.Append("' xmlns='http://jabber.org/protocol/videochat#hangup'/>");
            xml.Append("<body/>");
            return xml.ToString();
        }
    }
}
