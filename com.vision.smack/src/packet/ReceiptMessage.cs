/*
 * Receipt for an earlier message. It stores the id of the message being acknowledged, a receipt
 * kind, a timestamp and an optional target JID, and renders them as one received element in the
 * urn:xmpp:receipts namespace. An IsReceived flag and a ManualResetEvent, created unsignalled, are
 * carried alongside; this class never signals the event or reads either of them.
 */
#region using System;
using System.Text;
using System.Threading;
#endregion

namespace com.vision.smack.packet
{
    public class ReceiptMessage : XmppMessage
    {
        private string _messageID;
        private ReceiptTypes _receiptType;
        private string _receiptTime;
        private string _senderJid;
        private bool _isReceived;

        public ManualResetEvent WaitEvent;

        public string MessageID
        {
            get
            {
                return _messageID;
            }
            set
            {
                _messageID = value;
            }
        }

        public ReceiptTypes ReceiptType
        {
            get
            {
                return _receiptType;
            }
            set
            {
                _receiptType = value;
            }
        }

        public string ReceiptTime
        {
            get
            {
                return _receiptTime;
            }
            set
            {
                _receiptTime = value;
            }
        }

        public string SenderJid
        {
            get
            {
                return _senderJid;
            }
            set
            {
                _senderJid = value;
            }
        }

        public bool IsReceived
        {
            get
            {
                return _isReceived;
            }
            set
            {
                _isReceived = value;
            }
        }


        /// <summary>
        /// p_id is the receipt's own id, while p_msgID is the id being acknowledged and is written
        /// to the id attribute.
        /// </summary>
        public ReceiptMessage(string p_id, string p_from, string p_to, string p_type, string p_msgID)
            : base(p_id, p_from, p_to, p_type)
        {
            _messageID = p_msgID;
            WaitEvent = new ManualResetEvent(false);
        }


        /// <summary>
        /// The type is written as the enum's number, and the target attribute appears only when
        /// SenderJid has non-whitespace text. Example: id m1, type File_Receipt and time t give
        /// &lt;received xmlns='urn:xmpp:receipts' id='m1' type='1' stamp='t'/&gt;, followed by the
        /// fixed subject element. A null ReceiptTime gives stamp=''.
        /// </summary>
        public override string getChildElementXML()
        {

            StringBuilder xml = new StringBuilder();

            xml.Append("<received xmlns='urn:xmpp:receipts' id='");

            xml.Append(_messageID);

            xml.Append("' type='");

            xml.Append((int)_receiptType);
            xml.Append("' stamp='");
            xml.Append(_receiptTime);

            if (!string.IsNullOrWhiteSpace(_senderJid))
            {
                xml.Append("' target='");
                xml.Append(_senderJid);
            }

            xml.Append("'/>");
            xml.Append("<subject>FILE_TRANSFER_CANCEL</subject>");
            return xml.ToString();
        }

        /// <summary>
        /// Written as its number (see getChildElementXML). The client names one receipt under
        /// several names, so the names that stand for the same receipt share its number:
        /// 0 a message was received or read, 1 a file was received, 2 a file was refused,
        /// 3 a voice message was received, 4 a burn-after-read message was read.
        /// </summary>
        public enum ReceiptTypes
        {
            Normal = 0,
            message = 0,
            Receipt = 0,
            Read = 0,
            ReadMessage = 0,
            File_Receipt = 1,
            file = 1,
            Receive = 1,
            ReceiverFile = 1,
            cancel = 2,
            Reject = 2,
            SenderFile = 2,
            Audio_Receipt = 3,
            voice = 3,
            VoiceMessage = 3,
            Read_Burned = 4
        }
    }
}
