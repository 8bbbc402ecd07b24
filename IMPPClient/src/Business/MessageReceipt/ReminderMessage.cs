using System;
using System.IO;
using RalreRio;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;

namespace IMPP.Client.Business.MessageReceipt
{
    /// <summary>
    /// 在聊天框里追加居中的提醒行：回执已读、文件已接收或被拒收、群成员回执、系统提醒。
    /// </summary>
    public class ReminderMessage
    {
        private readonly ReceiptMessage.ReceiptTypes _receiptType;

        public ReminderMessage()
            : this(ReceiptMessage.ReceiptTypes.Normal)
        {
        }

        public ReminderMessage(ReceiptMessage.ReceiptTypes receiptType)
        {
            _receiptType = receiptType;
        }

        /// <summary>单聊回执：对方已查看自己于 sendTime 发出的回执消息</summary>
        public void AppendMessageReminder(ChatRichTextBox textBox, string sendTime)
        {
            AppendReminder(textBox, string.Format("对方已查看了您于 {0} 发送的回执消息", FormatTime(sendTime)), 1);
        }

        /// <summary>文件回执：对方已接收（ReceiverFile）或拒收（SenderFile）了文件，文件名取自库中的消息或回执正文</summary>
        public void AppendFileReminder(ChatRichTextBox textBox, tblPersonMsg personMsg, ReceiptMessage receipt)
        {
            string fileName = receipt.body != null ? receipt.body.text : string.Empty;
            if (personMsg != null && !string.IsNullOrEmpty(personMsg.MsgText))
            {
                fileName = Path.GetFileName(personMsg.MsgText.Split(';')[0]);
            }
            string text = _receiptType == ReceiptMessage.ReceiptTypes.ReceiverFile
                ? string.Format("对方已成功接收文件“{0}”", fileName)
                : string.Format("对方拒绝接收文件“{0}”", fileName);
            AppendReminder(textBox, text, 1);
        }

        /// <summary>群回执：某成员已查看了自己发出的回执消息（成员是群 JID 的资源部分）</summary>
        public void AppendGroupReminder(ChatRichTextBox textBox, ReceiptMessage receipt)
        {
            Jid member = new Jid(new Jid(receipt.from).Resource);
            string name = RosterRemarksManager.GetRosterRemarksByJid(member.getBareJid(), member.Name);
            AppendReminder(textBox, string.Format("“{0}”已于 {1} 查看了您发送的回执消息", name, FormatTime(receipt.ReceiptTime)), 1);
        }

        /// <summary>系统提醒（群事件、改名、撤回等）</summary>
        public void AppendSystemMessageReminder(ChatRichTextBox textBox, string text)
        {
            AppendReminder(textBox, text, 1);
        }

        private static string FormatTime(string time)
        {
            DateTime dt;
            return DateTime.TryParse(time, out dt) ? UtilsDateTime.getDTime(dt) : time;
        }

        private static void AppendReminder(ChatRichTextBox textBox, string text, int type)
        {
            if (textBox == null || textBox.IsDisposed)
            {
                return;
            }
            Action append = () =>
            {
                UCReminderMessage reminder = new UCReminderMessage();
                reminder.SetMessage(text, type);
                reminder.setLeftDistance((textBox.Width - reminder.getLegalWidth()) / 2 - 15);
                textBox.Select(textBox.TextLength, 0);
                textBox.SelectionIndent = 0;
                textBox.InsertControl(reminder);
                textBox.AppendText("\r\n");
                textBox.ScrollToCaret();
            };
            if (textBox.InvokeRequired)
            {
                textBox.Invoke(append);
            }
            else
            {
                append();
            }
        }
    }
}
