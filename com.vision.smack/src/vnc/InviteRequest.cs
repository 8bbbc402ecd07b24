/*
 * Builds a vnc invite message that lists the participant's IP addresses, one item element per
 * address, and gives callers access to the first address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace com.vision.smack.vnc
{
    public class InviteRequest : packet.XmppMessage
    {
        private IList<String> IPList; // ip address of participant
        public InviteRequest(String p_id, String p_from, String p_to, IList<String> ipList)
            : base(p_id, p_from, p_to, "normal")
        {
            this.body = null;
            this.IPList = ipList;
        }
        public override String getChildElementXML()
        {
            StringBuilder _buf = new StringBuilder();
            _buf.Append("<vnc xmlns='http://jabber.org/protocol/vnc#invitecode'>");
            // Addresses are written into the ip attribute in list order; an empty list gives a vnc
            // element with no items.
            foreach (var item in IPList)
            {
                _buf.Append("<item ip='" + item + "' />");
            }
            _buf.Append("</vnc>");
            _buf.Append("<body/>");
            return _buf.ToString();
        }

        /// <summary>
        /// Returns the first listed address, or an empty string when the list is empty.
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
