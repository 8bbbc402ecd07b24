/*
 * Builds the error IQ that declines a file offer. Its child is a fixed error with code 403 and
 * type cancel, a forbidden condition and the text Offer Declined.
 */
using System;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.filetransfer
{
    public class FileTransferReject : IQ
    {
        public ErrorInfo Error { get; set; }

        /// <summary>
        /// The IQ type is always error, so only id, from and to vary between replies.
        /// </summary>
        public FileTransferReject(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, "error")
        {

        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<error code='403' type='cancel'>");
            sb.Append("<forbidden xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'/>");
            sb.Append("<text xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'>Offer Declined</text>");
            sb.Append("</error>");

            return sb.ToString();
        }

        public class ErrorInfo
        {
            public ErrorInfo(string p_code, string p_type)
            {
                Code = p_code;

                Type = p_type;
            }

            public string Code { get; set; }

            public string Type { get; set; }
        }
    }
}
