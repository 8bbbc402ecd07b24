using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.UnreadMsgDisplay
{
    /// <summary>
    /// 历史消息分隔线：打开会话时插在已读的历史消息和新消息之间，220 宽，居中插入。
    /// </summary>
    public class UCHistorySplitter : UserControl
    {
        private const string SplitterText = "以上为历史消息";

        public UCHistorySplitter()
        {
            this.Size = new Size(220, 20);
            this.BackColor = Color.Transparent;
            this.Font = new Font("微软雅黑", 9F);
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(SplitterText, this.Font);
            int textLeft = (this.Width - textSize.Width) / 2;
            int lineY = this.Height / 2;
            using (Pen pen = new Pen(Color.LightGray))
            {
                e.Graphics.DrawLine(pen, 0, lineY, textLeft - 4, lineY);
                e.Graphics.DrawLine(pen, textLeft + textSize.Width + 4, lineY, this.Width, lineY);
            }
            TextRenderer.DrawText(e.Graphics, SplitterText, this.Font, new Point(textLeft, (this.Height - textSize.Height) / 2), Color.Gray);
        }
    }
}
