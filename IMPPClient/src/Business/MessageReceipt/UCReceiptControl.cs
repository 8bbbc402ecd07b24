using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.MessageReceipt
{
    /// <summary>
    /// 回执控件：插在需回执的消息下面。
    /// 发送者看到"对方未回执/对方已回执"，群里的发送者看到"x人已回执，y人未回执"和"查看详情"；
    /// 接收者看到"发送回执"链接，发出后变为"已发送回执"。
    /// 控件嵌在富文本框里收不到鼠标，由富文本框把移动和点击转给 OnCtrlMouseMove、linkLabel1_LinkClicked。
    /// </summary>
    public class UCReceiptControl : UserControl
    {
        public enum ReceiptControlState
        {
            /// <summary>自己发出，对方未回执</summary>
            SenderBefore,
            /// <summary>自己发出，对方已回执</summary>
            SenderAfter,
            /// <summary>收到，未发回执</summary>
            ReceiverBefore,
            /// <summary>收到，已发回执</summary>
            ReceiverAfter,
            /// <summary>群里自己发出：已回执/未回执人数</summary>
            GroupSender
        }

        private readonly Label _labInfo;
        private readonly LinkLabel _linkLabel1;
        private readonly string _messageID;
        private readonly string _otherJid;
        private int _readCount;
        private int _unreadCount;

        /// <summary>点击"发送回执"</summary>
        public event SendReceiptHandler SendReceiptClicked;

        /// <summary>点击"查看详情"</summary>
        public event CheckDetailHandler CheckDetailClicked;

        public UCReceiptControl(string messageID)
            : this(messageID, null)
        {
        }

        public UCReceiptControl(string messageID, string otherJid)
        {
            _messageID = messageID;
            _otherJid = otherJid;
            this.BackColor = Color.Transparent;
            this.Font = new Font("微软雅黑", 9F);
            this.Height = 20;

            _labInfo = new Label();
            _labInfo.AutoSize = true;
            _labInfo.ForeColor = Color.Gray;
            _labInfo.Location = new Point(0, 2);

            _linkLabel1 = new LinkLabel();
            _linkLabel1.AutoSize = true;
            _linkLabel1.LinkColor = Color.FromArgb(0, 102, 204);
            _linkLabel1.Location = new Point(0, 2);
            _linkLabel1.Visible = false;

            this.Controls.Add(_labInfo);
            this.Controls.Add(_linkLabel1);
        }

        public string MessageID
        {
            get { return _messageID; }
        }

        /// <summary>回执的消息类型："chat" 单聊，"groupchat" 群聊</summary>
        public string ReceiptType { get; set; }

        /// <summary>群 JID（群回执）</summary>
        public string GroupJid { get; set; }

        /// <summary>已回执的群成员 bare JID</summary>
        public List<string> ReceiptMessageList { get; set; }

        public ReceiptControlState CurrentState { get; private set; }

        /// <summary>群回执人数</summary>
        public void SetCountInfo(int readCount, int unreadCount)
        {
            _readCount = readCount;
            _unreadCount = unreadCount < 0 ? 0 : unreadCount;
            if (CurrentState == ReceiptControlState.GroupSender)
            {
                ShowState();
            }
        }

        /// <summary>
        /// 群成员回执到达：记下该成员，已回执人数加一（同一成员只算一次），total 为群成员数（不含自己）。
        /// </summary>
        public void UpdateReceiptCount(int total, string memberJid)
        {
            if (ReceiptMessageList == null)
            {
                ReceiptMessageList = new List<string>();
            }
            if (!ReceiptMessageList.Contains(memberJid))
            {
                ReceiptMessageList.Add(memberJid);
            }
            int read = Math.Max(_readCount, ReceiptMessageList.Count);
            SetCountInfo(read, total - read);
        }

        /// <summary>设置状态；time 为对方回执的时间（SenderAfter）</summary>
        public void SetState(ReceiptControlState state, string time)
        {
            CurrentState = state;
            ShowState(time);
        }

        /// <summary>"发送回执"链接是否可点（发送中、离线时不可点）</summary>
        public void SetSendReceiptLink(bool enabled)
        {
            _linkLabel1.Enabled = enabled;
        }

        private void ShowState(string time = null)
        {
            string info = string.Empty;
            string link = string.Empty;
            switch (CurrentState)
            {
                case ReceiptControlState.SenderBefore:
                    info = "对方未回执";
                    break;
                case ReceiptControlState.SenderAfter:
                    info = string.IsNullOrEmpty(time) ? "对方已回执" : "对方已于 " + time + " 回执";
                    break;
                case ReceiptControlState.ReceiverBefore:
                    info = "对方要求回执，";
                    link = "发送回执";
                    break;
                case ReceiptControlState.ReceiverAfter:
                    info = "已发送回执";
                    break;
                case ReceiptControlState.GroupSender:
                    info = string.Format("{0}人已回执，{1}人未回执 ", _readCount, _unreadCount);
                    link = "查看详情";
                    break;
            }
            _labInfo.Text = info;
            _linkLabel1.Text = link;
            _linkLabel1.Visible = !string.IsNullOrEmpty(link);
            Size infoSize = TextRenderer.MeasureText(info, this.Font);
            _linkLabel1.Location = new Point(infoSize.Width, 2);
            int width = infoSize.Width + (string.IsNullOrEmpty(link) ? 0 : TextRenderer.MeasureText(link, this.Font).Width) + 4;
            this.Size = new Size(width, infoSize.Height + 4);
            this.Invalidate();
        }

        /// <summary>链接在富文本框中的区域</summary>
        private Rectangle GetLinkArea(RichTextBox richTextBox, int pos)
        {
            Point origin = richTextBox.GetPositionFromCharIndex(pos);
            return new Rectangle(origin.X + _linkLabel1.Left, origin.Y + _linkLabel1.Top, _linkLabel1.Width, _linkLabel1.Height);
        }

        /// <summary>鼠标在链接上时富文本框显示手形</summary>
        public void OnCtrlMouseMove(RichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            bool overLink = _linkLabel1.Visible && _linkLabel1.Enabled && GetLinkArea(richTextBox, pos).Contains(e.Location);
            Cursor cursor = overLink ? Cursors.Hand : Cursors.IBeam;
            if (richTextBox.Cursor != cursor)
            {
                richTextBox.Cursor = cursor;
            }
        }

        /// <summary>
        /// 富文本框里点中了本控件：未回执时发送回执，群发送者查看详情。返回是否处理了点击。
        /// </summary>
        public bool linkLabel1_LinkClicked(RichTextBox richTextBox, MouseEventArgs e)
        {
            if (!_linkLabel1.Visible || !_linkLabel1.Enabled)
            {
                return false;
            }
            switch (CurrentState)
            {
                case ReceiptControlState.ReceiverBefore:
                    if (SendReceiptClicked != null)
                    {
                        SendReceiptClicked(_messageID, _otherJid, ReceiptType, GroupJid, this);
                        return true;
                    }
                    break;
                case ReceiptControlState.GroupSender:
                    if (CheckDetailClicked != null)
                    {
                        CheckDetailClicked(_messageID, GroupJid);
                        return true;
                    }
                    break;
            }
            return false;
        }
    }
}
