/*
 * Represents a read-receipt message, built on XmppMessage rather than IQ, whose payload holds a
 * target, a group, a read type, an unread count, ids and a timestamp. The constructor passes id,
 * from, to and the message type to the base class and keeps the other six values.
 * getChildElementXML then writes each of those six that is non-empty into a readreceipt element.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;


namespace com.vision.smack.MessageCount
{
    /// <summary>
    /// 群成员已读消息回执
    /// </summary>
    public class MessageReadReceipt : XmppMessage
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

        private string _target;
        public string Target { get { return _target; } set { _target = value; } }
       
        private string _readType;
        public string ReadType { get { return _readType; } set { _readType = value;} }

        private string _unReadCount;
        /// <summary>
        /// Kept as a string and copied into the XML as it is; no numeric check is made.
        /// </summary>
        public string UnreadCount { get { return _unReadCount; } set { _unReadCount = value; } }

        private string _uids;
         /// <summary>
         /// Serialized as the &lt;id&gt; element, not as an element named after this property.
         /// </summary>
         public string Uids  { get { return _uids;}  set {_uids = value; } }

        public MessageReadReceipt(string id, string from, string to, string type,string target,string groupJid,string readType,string stamp,string unReadCount,string uids)
            : base(id, from, to, type)
        {
            _target = target;
            _groupJid = groupJid;
            _readType = readType;
            _stamp = stamp;
            _unReadCount = unReadCount;
            _uids = uids;
        }
        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<readreceipt xmlns='ralderia.im.message.readreceipt'>");
            // Every child is optional: null or empty fields are skipped, so a receipt with only a
            // stamp gives <readreceipt ...><stamp>...</stamp></readreceipt>. The order is fixed as
            // target, groupid, type, unReadCount, id, stamp, whichever of them are present.
            if (!string.IsNullOrEmpty(_target))
            {
                sb.Append("<target>" + SecurityElement.Escape(_target) + "</target>");
            }
            if (!string.IsNullOrEmpty(_groupJid)) 
            {
                sb.Append("<groupid>" + SecurityElement.Escape(_groupJid) + "</groupid>");
            }
            if (!string.IsNullOrEmpty(_readType))
            {
                sb.Append("<type>" + SecurityElement.Escape(_readType) + "</type>");
            }
            if (!string.IsNullOrEmpty(_unReadCount))
            {
                sb.Append("<unReadCount>" + SecurityElement.Escape(_unReadCount) + "</unReadCount>");
            }
            if (!string.IsNullOrEmpty(_uids))
            {
                sb.Append("<id>" + SecurityElement.Escape(_uids) + "</id>");
            }
            if (!string.IsNullOrEmpty(_stamp))
            {
                sb.Append("<stamp>" + SecurityElement.Escape(_stamp) + "</stamp>");
            }
            sb.Append("</readreceipt>");
            return sb.ToString();
        }

       
    }
}
