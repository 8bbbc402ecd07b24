/*
 * Builds the message in which the controlling side ends a vnc session: a disconnect element with a
 * controlling initiator, then an empty body.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 访问方断开链接请求
    /// </summary>
    public class ControllingDisconnect : packet.XmppMessage
    {
        public ControllingDisconnect(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            // No body text is set; the child XML supplies the only body, an empty one.
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#disconnect'>");
            _buf.Append("<initiator type='controlling'/>");
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
