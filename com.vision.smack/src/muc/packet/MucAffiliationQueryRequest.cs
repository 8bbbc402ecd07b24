/*
 * Builds a muc#admin "get" IQ, with a new GUID as its packet id, that asks for the users holding
 * one affiliation. The constants give the affiliation names, and GrantMemberRequest.Item uses
 * AFFILIATION_MEMBER as its default.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class MucAffiliationQueryRequest : IQ
    {
        public const String AFFILIATION_MEMBER = "member";
        public const String AFFILIATION_ADMIN = "admin";
        public const String AFFILIATION_OWNER = "owner";
        private String _affiliation;

        public MucAffiliationQueryRequest(String p_from,String p_to,String p_affiliation)
            :base(Guid.NewGuid().ToString(),p_from,p_to,"get")
        {
            _affiliation=p_affiliation;
        }

        public override String getChildElementXML()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<query xmlns='http://jabber.org/protocol/muc#admin'>");
            // The affiliation is not checked against the constants; any string is escaped and
            // sent.
            buf.Append("<item affiliation='" + SecurityElement.Escape(_affiliation) + "'/>");
            buf.Append("</query>");
            return buf.ToString();
        }
    }
}
