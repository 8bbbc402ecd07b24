/*
 * Builds the reply that agrees to a control request: a request-namespace vnc element with response
 * type agree, followed by one item per participant IP, then an empty body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    /// <summary>
    /// 请求控制回复，同意
    /// </summary>
    public class RequestAgree : packet.XmppMessage
    {
        private IList<String> IPList; // ip address of participant

        public RequestAgree(String p_id, String p_from, String p_to, IList<String> ipList)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
            this.IPList = ipList;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#request'>");
            _buf.Append("<response type='agree' />");
            // Items come after the response element, in list order; an empty list leaves only the
            // response element inside vnc.
            foreach (var item in IPList)
            {
                _buf.Append("<item ip='" + item + "' />");
            }           
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }

        /// <summary>
        /// Returns the first address, or an empty string if the list is empty, the same as
        /// InviteRequest.
        /// </summary>
        public String getIPAddress()
        {
            if (IPList.Count > 0)
            {
                return IPList[0];
            }
            return "";
        }
    }
}
