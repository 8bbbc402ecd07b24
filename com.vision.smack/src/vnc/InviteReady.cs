/*
 * Builds a normal message with an empty connready vnc element and an empty body, telling the peer
 * the inviting side is ready.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 表示邀请方控制准备
    /// </summary>
    public class InviteReady : packet.XmppMessage
    {
        public InviteReady(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            // Unlike the other vnc packets, this vnc element is self-closed and has no children.
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#connready'/>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
