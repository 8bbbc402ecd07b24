/*
 * Builds the bytestreams result IQ that tells the offering side which proxy, by jid, was used for
 * the session. FileRecv sends it after connecting, with the offer's id and the addresses swapped.
 */
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.filetransfer
{
    public class StreamHostUsed : IQ
    {
        public string Sid { get; set; }

        public string JidUsed { get; set; }

        public StreamHostUsed(string p_id, string p_from, string p_to, string p_sid, string p_jidUsed) :
            base(p_id,p_from,p_to,"result")
        {
            Sid = p_sid;
            JidUsed = p_jidUsed;
        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<query xmlns='http://jabber.org/protocol/bytestreams' sid='" + SecurityElement.Escape(Sid) + "'>");

            sb.Append("<streamhost-used jid='" + SecurityElement.Escape(JidUsed) + "'/>");

            sb.Append("</query>");

            return sb.ToString();
        }
    }
}
