using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.MessageReceipt
{
    /// <summary>
    /// 提醒文字：聊天记录里居中显示的一行系统提醒（回执、撤回文件、群事件等）。
    /// 调用方先 SetMessage，再按 getLegalWidth 算出左边距 setLeftDistance 使之居中，然后插入富文本框。
    /// </summary>
    public class UCReminderMessage : UserControl
    {
        private const int TextPadding = 8;
        private string _message = string.Empty;
        private int _leftDistance;
        private Color _textColor = Color.Gray;

        public UCReminderMessage()
        {
            this.Font = new Font("微软雅黑", 9F);
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Height = 22;
        }

        /// <summary>
        /// 设置提醒文字。type：1 普通提醒（灰色），2 警示（如离线人员不能加入讨论组，橙色）。
        /// </summary>
        public void SetMessage(string message, int type)
        {
            _message = message ?? string.Empty;
            _textColor = type == 2 ? Color.DarkOrange : Color.Gray;
            this.Width = _leftDistance + getLegalWidth();
            this.Invalidate();
        }

        /// <summary>文字需要的宽度（含左右留白）</summary>
        public int getLegalWidth()
        {
            return TextRenderer.MeasureText(_message, this.Font).Width + TextPadding * 2;
        }

        /// <summary>文字左边的空白宽度，用来在聊天框里居中（负值按 0）</summary>
        public void setLeftDistance(int distance)
        {
            _leftDistance = distance < 0 ? 0 : distance;
            this.Width = _leftDistance + getLegalWidth();
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(_message, this.Font);
            Rectangle back = new Rectangle(_leftDistance, 1, getLegalWidth() - 1, this.Height - 3);
            using (Brush brush = new SolidBrush(Color.FromArgb(235, 235, 235)))
            {
                e.Graphics.FillRectangle(brush, back);
            }
            TextRenderer.DrawText(e.Graphics, _message, this.Font, new Point(_leftDistance + TextPadding, (this.Height - textSize.Height) / 2), _textColor);
        }
    }
}
