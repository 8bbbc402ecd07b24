/*
 * Builds the message that withdraws a pending vnc invite, using the cancel namespace with an
 * operation element and an empty body.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 取消邀请
    /// </summary>
    public class InviteCancel : packet.XmppMessage
    {
        public InviteCancel(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#cancel'>");
            // The operation type names which step is withdrawn; RequestCancel uses request in the
            // same namespace.
            _buf.Append("<operation type='invite'/>");
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
