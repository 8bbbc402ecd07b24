using System.IO;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Model.ChatRecord;
using RalreRio;

namespace IMPP.Client.Business.MessageReceipt
{
    /// <summary>
    /// Writes a reminder line into a chat box, centred between the messages: a system notice, or
    /// what a receipt reports (the partner read a receipt message, took or refused a file, a group
    /// member read a receipt message).
    /// </summary>
    public class ReminderMessage
    {
        private readonly ReceiptMessage.ReceiptTypes _receiptType;

        /// <summary>A reminder for a system notice.</summary>
        public ReminderMessage()
        {
        }

        /// <summary>A reminder for a receipt of the given type.</summary>
        public ReminderMessage(ReceiptMessage.ReceiptTypes receiptType)
        {
            _receiptType = receiptType;
        }

        /// <summary>A system notice, as it is given.</summary>
        public void AppendSystemMessageReminder(ChatRichTextBox richTextBox, string text)
        {
            Append(richTextBox, text);
        }

        /// <summary>The partner read the receipt message sent at the given time.</summary>
        public void AppendMessageReminder(ChatRichTextBox richTextBox, string time)
        {
            Append(richTextBox, string.Format("对方已阅读了您于{0}发送的回执消息", time));
        }

        /// <summary>The partner took (or, for a sender's receipt, the server kept) a file of the chat.</summary>
        public void AppendFileReminder(ChatRichTextBox richTextBox, tblPersonMsg personMsg, ReceiptMessage receiptMessage)
        {
            string fileName = personMsg != null && !string.IsNullOrEmpty(personMsg.MsgText) ? Path.GetFileName(personMsg.MsgText) : receiptMessage.body.text;
            string text = _receiptType == ReceiptMessage.ReceiptTypes.ReceiverFile
                ? string.Format("对方已成功接收文件“{0}”", fileName)
                : string.Format("文件“{0}”已发送成功", fileName);
            Append(richTextBox, text);
        }

        /// <summary>A group member read the user's receipt message.</summary>
        public void AppendGroupReminder(ChatRichTextBox richTextBox, ReceiptMessage receiptMessage)
        {
            // The room jid's resource holds the member's own jid.
            string member = new Jid(new Jid(receiptMessage.from).Resource).getBareJid();
            Append(richTextBox, string.Format("{0}已阅读了您的回执消息", RosterRemarksManager.GetRosterRemarksByJid(member, string.Empty)));
        }

        private static void Append(ChatRichTextBox richTextBox, string text)
        {
            if (richTextBox == null || richTextBox.IsDisposed || string.IsNullOrEmpty(text))
            {
                return;
            }
            UCReminderMessage reminder = new UCReminderMessage();
            reminder.SetMessage(text, 0);
            reminder.setLeftDistance((richTextBox.Width - reminder.getLegalWidth()) / 2 - 15);
            richTextBox.Select(richTextBox.TextLength, 0);
            richTextBox.InsertControl(reminder);
            richTextBox.AppendText("\r\n");
            richTextBox.ScrollToCaret();
        }
    }
}
