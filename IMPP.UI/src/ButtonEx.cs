using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IMPP.UI
{
    /// <summary>A button filled with a two-colour gradient, outlined, in a normal and a pushed set of colours.</summary>
    public class ButtonEx : Button
    {
        private bool pushed;

        public ButtonEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            NormalColor = Color.White;
            NormalColor2 = Color.FromArgb(230, 230, 230);
            NormalOutlineColor = Color.Gray;
            NormalTextColor = Color.Black;
            PushedColor = Color.FromArgb(220, 220, 220);
            PushedColor2 = Color.FromArgb(200, 200, 200);
            PushedOutlineColor = Color.DimGray;
            PushedTextColor = Color.Black;
        }

        public Color NormalColor { get; set; }
        public Color NormalColor2 { get; set; }
        public Color NormalOutlineColor { get; set; }
        public Color NormalTextColor { get; set; }
        public Color PushedColor { get; set; }
        public Color PushedColor2 { get; set; }
        public Color PushedOutlineColor { get; set; }
        public Color PushedTextColor { get; set; }
        public Image DisabledImage { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent) { base.OnMouseDown(mevent); pushed = true; Invalidate(); }
        protected override void OnMouseUp(MouseEventArgs mevent) { base.OnMouseUp(mevent); pushed = false; Invalidate(); }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (rect.Width <= 0 || rect.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, pushed ? PushedColor : NormalColor, pushed ? PushedColor2 : NormalColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, rect);
            }
            using (Pen pen = new Pen(pushed ? PushedOutlineColor : NormalOutlineColor))
            {
                g.DrawRectangle(pen, rect);
            }
            Image image = !Enabled && DisabledImage != null ? DisabledImage : Image;
            if (image != null)
            {
                g.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            }
            TextRenderer.DrawText(g, Text, Font, rect, Enabled ? (pushed ? PushedTextColor : NormalTextColor) : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
