using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>A label that can draw a border around itself.</summary>
    public class SkinLabel : Label
    {
        public SkinLabel()
        {
            BorderColor = Color.White;
        }

        public Color BorderColor { get; set; }
        public int BorderSize { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderSize > 0)
            {
                using (Pen pen = new Pen(BorderColor, BorderSize))
                {
                    e.Graphics.DrawRectangle(pen, BorderSize / 2f, BorderSize / 2f, Width - BorderSize, Height - BorderSize);
                }
            }
        }
    }

    /// <summary>A panel drawn from state images (normal, mouse, down), with rounded corners and a border on the sides asked for.</summary>
    public class SkinPanel : Panel
    {
        private ControlState controlState;
        private RoundStyle roundStyle = RoundStyle.None;
        private int radius;

        public SkinPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BorderColor = Color.FromArgb(200, 200, 200);
            BorderWidth = 1;
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public Rectangle BackRectangle { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        /// <summary>Draw the border all round.</summary>
        public bool BorderShowColor { get; set; }
        public bool BorderTopShowColor { get; set; }
        public bool BorderLeftShowColor { get; set; }
        public bool BorderRightShowColor { get; set; }
        public bool BorderDownShowColor { get; set; }

        public int Radius
        {
            get { return radius; }
            set { radius = value; UpdateRegion(); Invalidate(); }
        }

        public RoundStyle RoundStyle
        {
            get { return roundStyle; }
            set { roundStyle = value; UpdateRegion(); Invalidate(); }
        }

        private void UpdateRegion()
        {
            if (roundStyle == RoundStyle.None || radius <= 0 || Width <= 0 || Height <= 0)
            {
                Region = null;
                return;
            }
            using (var path = SkinTools.CreateRoundPath(new Rectangle(0, 0, Width, Height), radius, roundStyle))
            {
                Region = new Region(path);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (MouseBack != null) ControlState = ControlState.Hover; }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); if (MouseBack != null || DownBack != null) ControlState = ControlState.Normal; }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (DownBack != null) ControlState = ControlState.Pressed; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); if (DownBack != null) ControlState = ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Image back = SkinTools.StateImage(controlState, NormlBack, MouseBack, DownBack);
            if (back != null)
            {
                SkinTools.DrawStretch(e.Graphics, back, ClientRectangle, BackRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderWidth <= 0) return;
            Graphics g = e.Graphics;
            if (BorderShowColor && roundStyle != RoundStyle.None && radius > 0)
            {
                SkinTools.DrawBorder(g, new Rectangle(0, 0, Width - 1, Height - 1), BorderColor, radius, roundStyle);
                return;
            }
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            {
                float h = BorderWidth / 2f;
                if (BorderShowColor || BorderTopShowColor) g.DrawLine(pen, 0, h, Width, h);
                if (BorderShowColor || BorderDownShowColor) g.DrawLine(pen, 0, Height - h, Width, Height - h);
                if (BorderShowColor || BorderLeftShowColor) g.DrawLine(pen, h, 0, h, Height);
                if (BorderShowColor || BorderRightShowColor) g.DrawLine(pen, Width - h, 0, Width - h, Height);
            }
        }
    }

    /// <summary>A picture box of the skin.</summary>
    public class SkinPictureBox : PictureBox
    {
    }

    /// <summary>A flow layout panel that tells when its content is scrolled near the bottom.</summary>
    public class SkinFlowLayoutPanel : FlowLayoutPanel
    {
        public SkinFlowLayoutPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>The vertical scroll value past which the content is scrolled to its end.</summary>
        public int Scrollindex
        {
            get { return Math.Max(0, VerticalScroll.Maximum - VerticalScroll.LargeChange - 10); }
        }
    }

    /// <summary>A group box with a rounded border and a title on a back colour of its own.</summary>
    public class SkinGroupBox : GroupBox
    {
        public SkinGroupBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BorderColor = Color.FromArgb(200, 200, 200);
            TitleBorderColor = Color.FromArgb(200, 200, 200);
            RectBackColor = Color.White;
            TitleRectBackColor = Color.White;
            Radius = 4;
        }

        public Color BorderColor { get; set; }
        public int Radius { get; set; }
        public Color RectBackColor { get; set; }
        public Color TitleBorderColor { get; set; }
        public Color TitleRectBackColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor == Color.Transparent ? (Parent != null ? Parent.BackColor : SystemColors.Control) : BackColor);
            Size ts = TextRenderer.MeasureText(Text ?? string.Empty, Font);
            int top = ts.Height / 2;
            Rectangle box = new Rectangle(0, top, Width - 1, Height - top - 1);
            SkinTools.FillBack(g, box, RectBackColor, Radius, RoundStyle.All);
            SkinTools.DrawBorder(g, box, BorderColor, Radius, RoundStyle.All);
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle title = new Rectangle(8, 0, ts.Width + 4, ts.Height);
                SkinTools.FillBack(g, title, TitleRectBackColor, 0, RoundStyle.None);
                using (Pen pen = new Pen(TitleBorderColor)) g.DrawRectangle(pen, title);
                TextRenderer.DrawText(g, Text, Font, title, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}

namespace IMPP.UI.SkinControl.SkinLine
{
    /// <summary>A horizontal line of a colour and thickness.</summary>
    public class SkinLine : Control
    {
        public SkinLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            LineColor = Color.FromArgb(220, 220, 220);
            LineHeight = 1;
        }

        public Color LineColor { get; set; }
        public int LineHeight { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(LineColor))
            {
                e.Graphics.FillRectangle(brush, 0, (Height - LineHeight) / 2, Width, LineHeight);
            }
        }
    }
}
