/*
 * Builds a "set" IQ read receipt that carries only a timestamp. getChildElementXML writes the
 * readreceipt element with the fixed type readreceipt and the escaped stamp; it matches
 * GroupMsgReadReceipt without the groupid child.
 */
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.MessageCount
{
     public class P2PMsgReadReceipt : IQ
    {
        private string _stamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public string Stamp { get { return _stamp; } set { _stamp = value; } } 

        public P2PMsgReadReceipt(string p_id, string p_from, string p_to, string stamp)
            : base(p_id, p_from, p_to, "set")
        {
            _stamp = stamp;
        }

        /// <summary>
        /// The stamp child is written even when the stored value is empty.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<readreceipt xmlns='ralderia.im.message.readreceipt'>");
            sb.Append("<type>readreceipt</type>");
            sb.Append("<stamp>" + SecurityElement.Escape(_stamp) + "</stamp>");
            sb.Append("</readreceipt>");
            return sb.ToString();
        }
    }
}
