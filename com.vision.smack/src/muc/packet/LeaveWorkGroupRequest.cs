/*
 * Extends the bookmark IQ. getChildElementXML writes the inherited conference list the same way
 * BookMarkRequest does, then adds a notify element carrying GroupJid and MemberJid, all inside one
 * jabber:iq:private query.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class LeaveWorkGroupRequest : BookMarkRequest
    {
        public String GroupJid { get; set; }
        public String MemberJid { get; set; }
        
        public LeaveWorkGroupRequest(String p_id, String p_from, String p_to)
            :base(p_id, p_from, p_to, "set")
        {
        }

        /// <summary>
        /// This replaces the base output instead of calling it, so the storage section is repeated
        /// here. If the base format changes, this copy has to change too. The notify element is
        /// placed after &lt;/storage&gt;, as a sibling inside query.
        /// </summary>
        public override String getChildElementXML()
        {
           
            StringBuilder buf = new StringBuilder();
            buf.Append("<query xmlns='jabber:iq:private'>");
            buf.Append("<storage xmlns='storage:bookmarks'>");
            foreach (BookMarkConfenerce b in _list)
            {
                buf.Append("<conference jid='" + SecurityElement.Escape(b.Jid) + "' name='" + SecurityElement.Escape(b.Name) + "'/>");
            }
            buf.Append("</storage>");
            buf.Append("<notify");
            buf.Append(" jid='"+ SecurityElement.Escape(GroupJid)+"'");
            buf.Append(" member='" + SecurityElement.Escape(MemberJid) + "'");
            buf.Append("/>");
            buf.Append("</query>");
            return buf.ToString();
        }


    }
}
