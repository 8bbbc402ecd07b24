/*
 * Builds the message in which the controlled side ends a vnc session: a disconnect element with a
 * controlled initiator, followed by an empty body.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 复访方断开链接请求
    /// </summary>
    public class ControledDisconnect : packet.XmppMessage
    {
        public ControledDisconnect(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            // The body stays null because getChildElementXML appends its own empty body element.
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#disconnect'>");
            _buf.Append("<initiator type='controled'/>");
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
