using System.Windows.Forms;

namespace IMPP.Client.Business.MessageFetchBack.Controls
{
    /// <summary>
    /// The marker a chat box puts before each message (1 x 1 pixel, so it takes no room): it carries
    /// the message's id, sender and stamp, so that a recall, a receipt or a read notice can find the
    /// message again in the box.
    /// </summary>
    public class UCfetchBackLabel : Label
    {
        public UCfetchBackLabel()
        {
            AutoSize = false;
            Size = new System.Drawing.Size(1, 1);
            Margin = Padding.Empty;
        }

        /// <summary>
        /// The message id; "HasBack" for a message that can no longer be recalled, "FileState" for a
        /// file message (whose id is then FileMsgId).
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>The id of a file message.</summary>
        public string FileMsgId { get; set; }

        /// <summary>The sender's bare jid.</summary>
        public string Jid { get; set; }

        /// <summary>The message's version stamp, by which read notices name it.</summary>
        public string MessageStamp { get; set; }

        /// <summary>The message asked for a receipt.</summary>
        public bool IsReceipt { get; set; }

        /// <summary>The id of the message this marker stands before.</summary>
        public string MessageGuid
        {
            get { return string.IsNullOrEmpty(FileMsgId) ? MessageId : FileMsgId; }
        }
    }
}
