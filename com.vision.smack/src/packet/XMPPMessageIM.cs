/*
 * Declares an XmppMessage subclass whose constructor hands id, from, to and type to the base
 * unchanged. Its getChildElementXML override returns null, which the base toXML appends as
 * nothing, so a childElementXML value set on this type never reaches the XML.
 */
using System.Text;

namespace com.vision.smack.packet
{
    /// <summary>
    /// 消息Xml格式
    /// </summary>
    public class XMPPMessageIM : XmppMessage
    {
        /// <summary>
        /// 消息Xml格式
        /// </summary>
        /// <param name="p_id"></param>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        /// <param name="p_type"></param>
        public XMPPMessageIM(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {

        }
        /// <summary>
        /// 格式
        /// </summary>
        /// <returns></returns>
        public override string getChildElementXML()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<x xmlns='jabber:x:event'>");
            buf.Append("<composing/>");// 正在输入

            buf.Append("</x>");
            buf.Append("<html xmlns='http://jabber.org/protocol/xhtml-im'>");

            buf.Append("<body xmlns='http://www.w3.org/1999/xhtml'>");
            buf.Append("<p style=font-size:");
            buf.Append("</body>");
            buf.Append("</html>");
            return null;
        }

    }
}
