/*
 * Builds the result IQ that accepts a file offer and submits bytestreams as the chosen stream
 * method. The type is always result and the child XML is fixed, so only id, from and to vary
 * between replies.
 */
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.filetransfer
{
    public class FileTransferResponse : IQ
    {
        public FileTransferResponse(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, "result")
        {

        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<si xmlns='http://jabber.org/protocol/si'>");
            sb.Append("<feature xmlns='http://jabber.org/protocol/feature-neg'>");
            sb.Append("<x xmlns='jabber:x:data' type='submit'>");
            sb.Append("<field var='stream-method'>");
            sb.Append("<value>http://jabber.org/protocol/bytestreams</value>");
            sb.Append("</field>");
            sb.Append("</x>");
            sb.Append("</feature>");
            sb.Append("</si>");

            return sb.ToString();
        }
    }
}
