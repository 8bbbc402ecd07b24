using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Common.Json;
using RalreRio;

namespace IMPP.Client.Controls.Robot
{
    /// <summary>
    /// 运维助手插在聊天记录里的卡片（UCMenu、UCAlarm）的共同部分：标题、若干文字行和可点的命令行。
    /// 卡片嵌在 ChatRichTextBox 中收不到鼠标，由 FrmUtils 把聊天框的鼠标事件转过来。
    /// </summary>
    public abstract class RobotCardControl : UserControl
    {
        private readonly Label labTitle = new Label();

        private readonly List<Label> _commandLabels = new List<Label>();

        private int _height;

        /// <summary>
        /// 与运维助手的会话，命令从这里发出
        /// </summary>
        public P2PChat Chat { get; set; }

        protected RobotCardControl()
        {
            Width = 328;
            BackColor = Color.White;
            labTitle.BackColor = Color.FromArgb(106, 183, 103);
            labTitle.ForeColor = Color.White;
            labTitle.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            labTitle.TextAlign = ContentAlignment.MiddleLeft;
            labTitle.Padding = new Padding(5, 0, 0, 0);
            labTitle.AutoEllipsis = true;
            labTitle.SetBounds(0, 0, Width, 32);
            Controls.Add(labTitle);
            Clear("");
        }

        /// <summary>
        /// 清空内容，只留标题
        /// </summary>
        protected void Clear(string title)
        {
            foreach (Control c in new List<Control>(GetLines()))
            {
                Controls.Remove(c);
                c.Dispose();
            }
            _commandLabels.Clear();
            labTitle.Text = title;
            _height = labTitle.Height + 3;
            Height = _height + 5;
        }

        private IEnumerable<Control> GetLines()
        {
            foreach (Control c in Controls)
            {
                if (c != labTitle)
                {
                    yield return c;
                }
            }
        }

        /// <summary>
        /// 加一行文字；command 不为空时是可点的命令行，点击后发出 command
        /// </summary>
        protected void AddLine(string text, SendMsg command)
        {
            Label label = new Label();
            label.AutoSize = false;
            label.Font = new Font("微软雅黑", 12, command == null ? FontStyle.Regular : FontStyle.Underline, GraphicsUnit.Pixel);
            label.ForeColor = command == null ? Color.Black : Color.FromArgb(0, 102, 204);
            label.Text = text;
            label.Tag = command;
            label.SetBounds(8, _height, Width - 16, 20);
            Controls.Add(label);
            if (command != null)
            {
                _commandLabels.Add(label);
            }
            _height += label.Height + 3;
            Height = _height + 5;
        }

        private Label CommandAt(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point chatPoint = richTextBox.GetPositionFromCharIndex(pos);
            Point p = new Point(e.Location.X - chatPoint.X, e.Location.Y - chatPoint.Y);
            foreach (Label label in _commandLabels)
            {
                if (label.Bounds.Contains(p))
                {
                    return label;
                }
            }
            return null;
        }

        /// <summary>
        /// 聊天框中点击卡片：点中命令行时把命令发给运维助手
        /// </summary>
        public void OnCtrlMouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Label label = CommandAt(richTextBox, e, pos);
            if (label == null || Chat == null)
            {
                return;
            }
            Chat.sendMessage(((SendMsg)label.Tag).WebScriptSerializeObject());
        }

        /// <summary>
        /// 聊天框中鼠标经过卡片：命令行上显示手形
        /// </summary>
        public void OnCtrlMouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            richTextBox.Cursor = CommandAt(richTextBox, e, pos) == null ? Cursors.Default : Cursors.Hand;
        }
    }
}
