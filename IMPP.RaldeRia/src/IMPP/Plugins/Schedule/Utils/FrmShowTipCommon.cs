using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Plugins.Schedule.Utils
{
    /// <summary>
    /// 鼠标提示窗体：在鼠标位置下方显示一行文本（调用方用 ShowWindow 不激活地显示），5 秒后自行关闭
    /// </summary>
    public class FrmShowTipCommon : Form
    {
        private readonly Label _lblTip = new Label();
        private readonly Timer _timer = new Timer();

        public FrmShowTipCommon(string showTip, Point mousePosition)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;
            Font = new Font("微软雅黑", 9f);
            _lblTip.AutoSize = true;
            _lblTip.ForeColor = Color.FromArgb(0x57, 0x57, 0x57);
            _lblTip.Location = new Point(5, 3);
            _lblTip.Text = (showTip ?? string.Empty).Replace("\r\n", string.Empty).Replace("\n", string.Empty);
            Controls.Add(_lblTip);
            Size = new Size(_lblTip.PreferredWidth + 10, _lblTip.PreferredHeight + 6);

            Rectangle area = Screen.GetWorkingArea(mousePosition);
            Point pt = new Point(mousePosition.X, mousePosition.Y + 20);
            pt.X = Math.Min(pt.X, area.Right - Width - 2);
            pt.Y = Math.Min(pt.Y, area.Bottom - Height - 2);
            Location = pt;

            _timer.Interval = 5000;
            _timer.Tick += (s, e) => Close();
            _timer.Enabled = true;
            Disposed += (s, e) => _timer.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen p = new Pen(Color.FromArgb(0x76, 0x76, 0x76)))
            {
                e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
