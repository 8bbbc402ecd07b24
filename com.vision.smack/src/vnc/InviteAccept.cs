/*
 * Builds the reply that accepts a vnc invite: an invite-namespace element with response type
 * accept, plus an empty body, sent as a normal message.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 邀请控制回复，接受
    /// </summary>
    public class InviteAccept : packet.XmppMessage
    {
        public InviteAccept(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            // A null body leaves the empty body element from getChildElementXML as the only body.
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#invite'>");
            _buf.Append("<response type='accept' />");
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
