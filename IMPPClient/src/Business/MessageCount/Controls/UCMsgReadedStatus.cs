using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalreRio;
using IMPP.Client.Business.MessageFetchBack.Controls;

namespace IMPP.Client.Business.MessageCount.Controls
{
    /// <summary>
    /// 单聊已读/未读标记：插在自己发出的消息后面，记住消息版本（Stamp）。
    /// 对方读到某个版本时（已读回执带来该版本），版本不大于它的未读标记都改为已读。
    /// </summary>
    public class UCMsgReadedStatus : UserControl
    {
        private const string ReadedText = "已读";
        private const string UnreadText = "未读";

        private bool _isReaded;

        public UCMsgReadedStatus(string stamp, bool isReaded)
        {
            Stamp = stamp;
            this.Font = new Font("微软雅黑", 8F);
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Size = TextRenderer.MeasureText(UnreadText, this.Font) + new Size(4, 2);
            IsReaded = isReaded;
        }

        /// <summary>消息版本（服务器给出的毫秒时间戳）</summary>
        public string Stamp { get; private set; }

        public bool IsReaded
        {
            get { return _isReaded; }
            set
            {
                _isReaded = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _isReaded ? ReadedText : UnreadText, this.Font, new Point(1, 1),
                _isReaded ? Color.Gray : Color.FromArgb(0, 102, 204));
        }

        /// <summary>在当前位置插入已读（isSet 为 true）或未读标记</summary>
        public static void InsertMsgReadedStatusCtrl(ChatRichTextBox textBox, string stamp, bool isSet)
        {
            if (textBox == null || string.IsNullOrEmpty(stamp))
            {
                return;
            }
            textBox.InsertControl(new UCMsgReadedStatus(stamp, isSet));
        }

        /// <summary>对方已读到 stamp：把版本不大于它的未读标记改为已读</summary>
        public static void SetUnreadCtrlStatus(ChatRichTextBox textBox, string stamp)
        {
            long readTo;
            if (textBox == null || !long.TryParse(stamp, out readTo))
            {
                return;
            }
            foreach (object control in GetControls(textBox))
            {
                UCMsgReadedStatus status = control as UCMsgReadedStatus;
                long version;
                if (status != null && !status.IsReaded && long.TryParse(status.Stamp, out version) && version <= readTo)
                {
                    status.IsReaded = true;
                }
            }
            textBox.Invalidate();
        }

        /// <summary>按消息ID（或文件消息ID）找消息标记</summary>
        public static UCfetchBackLabel GetMsgfetchBackLabel(ChatRichTextBox textBox, string msgId)
        {
            if (textBox == null || string.IsNullOrEmpty(msgId))
            {
                return null;
            }
            foreach (object control in GetControls(textBox))
            {
                UCfetchBackLabel label = control as UCfetchBackLabel;
                if (label != null && (label.MessageId == msgId || label.FileMsgId == msgId))
                {
                    return label;
                }
            }
            return null;
        }

        private static IEnumerable<object> GetControls(ChatRichTextBox textBox)
        {
            foreach (REOBJECT reobj in textBox.RichEditOle.GetAllREOBJECT())
            {
                yield return Marshal.GetObjectForIUnknown(reobj.poleobj);
            }
        }
    }
}
