/*
 * Builds the message that asks a peer for control: a self-closed requestcode vnc element followed
 * by an empty body.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 请求控制包
    /// </summary>
    public class RequestControl : packet.XmppMessage
    {

        public RequestControl(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            // No addresses are sent here; they come back in the agree reply, RequestAgree.
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#requestcode'/>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }
    }
}
