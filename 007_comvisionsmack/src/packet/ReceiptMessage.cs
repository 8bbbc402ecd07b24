#region using System;
using System.Text;
using System.Threading;
#endregion

namespace com.vision.smack.packet
{
    /// <summary>
    /// Delivery receipt; WaitEvent starts unsignalled so a sender can block until the receipt
    /// arrives.
    /// </summary>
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


        public ReceiptMessage(string p_id, string p_from, string p_to, string p_type, string p_msgID)
            : base(p_id, p_from, p_to, p_type)
        {
            _messageID = p_msgID;
            WaitEvent = new ManualResetEvent(false);
        }


        public override string getChildElementXML()
        {

            StringBuilder xml = new StringBuilder();

            xml.Append("<received xmlns='urn:xmpp:receipts' id='");

            xml.Append(_messageID);

            xml.Append("' type='");

            // The type is written as its enum ordinal, e.g. FileCancel is 2, so reordering
            // ReceiptTypes changes the wire value.
            xml.Append((int)_receiptType);
            xml.Append("' stamp='");
            xml.Append(_receiptTime);

            // target is added only when the sender JID has non-whitespace text.
            if (!string.IsNullOrWhiteSpace(_senderJid))
            {
                xml.Append("' target='");
                xml.Append(_senderJid);
            }

            xml.Append("'/>");
            // Every receipt also carries the cancel subject, whatever the receipt type.
            xml.Append("<subject>FILE_TRANSFER_CANCEL</subject>");
            return xml.ToString();
        }

        /// <summary>
        /// Values are ordinal wire codes 0 to 3; append only.
        /// </summary>
        public enum ReceiptTypes
        {
            Message,
            FileSuccess,
            FileCancel,
            AudioSuccess
        }
    }
}
