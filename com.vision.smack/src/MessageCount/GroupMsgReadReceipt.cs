/*
 * Builds a "set" IQ that sends a read receipt for a group. The constructor stores the group JID
 * and the timestamp. getChildElementXML then writes both, escaped, into a readreceipt element
 * whose type child is always the literal text readreceipt.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.MessageCount
{
    public class GroupMsgReadReceipt : IQ
    {
        private string _stamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public string Stamp { get { return _stamp; } set { _stamp = value; } } 

        private string _groupJid;
        /// <summary>
        /// 群jid
        /// </summary>
        public string GroupJid { get { return _groupJid; } set { _groupJid = value; } } 

        public GroupMsgReadReceipt(string p_id, string p_from, string p_to, string stamp, string groupJid)
            : base(p_id, p_from, p_to, "set")
        {
            _stamp = stamp;
            _groupJid = groupJid;
        }

        /// <summary>
        /// Unlike MessageReadReceipt, this writes every child even when its value is empty.
        /// SecurityElement.Escape turns &amp;, &lt;, &gt; and quotes in the JID or stamp into
        /// entities so they cannot break the XML.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<readreceipt xmlns='ralderia.im.message.readreceipt'>");
            sb.Append("<groupid>" + SecurityElement.Escape(_groupJid) + "</groupid>");
            sb.Append("<type>readreceipt</type>");
            sb.Append("<stamp>" + SecurityElement.Escape(_stamp) + "</stamp>");
            sb.Append("</readreceipt>");
            return sb.ToString();
        }
    }
}
