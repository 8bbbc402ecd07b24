/*
 * Represents a stream-initiation file offer made of a session id, file name and size, written as
 * an si element that offers bytestreams as the stream method. FileRecv compares its sid with
 * stream-host offers and compares fileLen with the bytes received to decide when a download is
 * complete.
 */
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.filetransfer
{
    public class FileTransferRequest : IQ
    {
        private string _sid;

        private string _fileName;

        /// <summary>
        /// The constructor always overwrites this -1 default.
        /// </summary>
        private long _fileLen = -1;

        public FileTransferRequest(string p_id, string p_from, string p_to, string p_type, string p_sid, string p_fileName, long p_fileLen) :
        base(p_id, p_from, p_to, p_type)
        {
            _sid = p_sid;
            _fileName = p_fileName;
            _fileLen = p_fileLen;
        }

        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public long fileLen
        {
            get { return _fileLen; }
            set { _fileLen = value; }
        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<si id='" + SecurityElement.Escape(_sid) + "' mime-type='binary/octet-stream' profile='http://jabber.org/protocol/si/profile/file-transfer' xmlns='http://jabber.org/protocol/si'>");
            sb.Append("<file name='" + SecurityElement.Escape(_fileName) + "' size='" + _fileLen + "' xmlns='http://jabber.org/protocol/si/profile/file-transfer'/>");
            sb.Append("<feature xmlns='http://jabber.org/protocol/feature-neg'>");
            sb.Append("<x xmlns='jabber:x:data'>");
            sb.Append("<field type='list-single' var='stream-method'>");
            // Bytestreams is the single option offered, so the receiver can pick only this method.
            sb.Append("<option><value>http://jabber.org/protocol/bytestreams</value></option>");
            sb.Append("</field>");
            sb.Append("</x>");
            sb.Append("</feature>");
            sb.Append("</si>");

            return sb.ToString();
        }
    }
}
