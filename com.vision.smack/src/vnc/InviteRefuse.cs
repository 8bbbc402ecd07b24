/*
 * Builds the reply that refuses a vnc invite: an invite-namespace element with response type
 * refuse and an empty body.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 邀请控制回复，拒绝
    /// </summary>
    public class InviteRefuse : packet.XmppMessage
    {
        public InviteRefuse(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#invite'>");
            // The shape matches InviteAccept; only the response type differs.
            _buf.Append("<response type='refuse' />");
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
