using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.control
{
    /// <summary>
    /// 进度条上显示的文字
    /// </summary>
    public enum GDIProgressBarTextModes
    {
        /// <summary>
        /// 不显示
        /// </summary>
        None,

        /// <summary>
        /// 整数百分比，如 45%
        /// </summary>
        PercentageIntegter
    }

    /// <summary>
    /// GDI绘制的进度条：BackColor 为底色，ForeColor 为已完成部分，Value 为百分比(0-100)
    /// </summary>
    public class GDIProgressBar : Control
    {
        private float _value;
        private GDIProgressBarTextModes _textMode = GDIProgressBarTextModes.None;
        private Color _textColor = Color.White;

        public GDIProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 进度百分比，0到100
        /// </summary>
        [DefaultValue(0F)]
        public float Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(0F, Math.Min(100F, value));
                Invalidate();
            }
        }

        /// <summary>
        /// 文字显示方式
        /// </summary>
        public GDIProgressBarTextModes TextMode
        {
            get { return _textMode; }
            set
            {
                _textMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Brush back = new SolidBrush(BackColor))
            {
                g.FillRectangle(back, ClientRectangle);
            }
            int width = (int)(ClientSize.Width * _value / 100F);
            if (width > 0)
            {
                using (Brush front = new SolidBrush(ForeColor))
                {
                    g.FillRectangle(front, 0, 0, width, ClientSize.Height);
                }
            }
            if (_textMode == GDIProgressBarTextModes.PercentageIntegter)
            {
                TextRenderer.DrawText(g, (int)_value + "%", Font, ClientRectangle, _textColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
