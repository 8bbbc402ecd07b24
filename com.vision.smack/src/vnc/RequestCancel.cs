/*
 * Builds the message that withdraws a pending control request: a cancel-namespace vnc element with
 * operation type request, then an empty body.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 取消控制请求
    /// </summary>
    public class RequestCancel : packet.XmppMessage
    {

        public RequestCancel(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#cancel'>");
            // Shares the cancel namespace with InviteCancel; only the operation type tells the two
            // apart.
            _buf.Append("<operation type='request'/>");
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
