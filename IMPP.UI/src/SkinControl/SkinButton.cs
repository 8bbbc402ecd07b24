using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>How a skinned button draws its back: from its state images or as a coloured shape.</summary>
    public enum DrawStyle
    {
        None,
        Img,
        IMG,
        Image,
        OnlyImage,
        ActualSize,
        XiaBackImage,
        ImgAndWords,
        Norml,
        Nomal,
        Default,
        Rectangle,
        Rect = Rectangle,
        Middle,
        OnlyTxt
    }

    /// <summary>The look of a skinned button.</summary>
    public enum ButtonsStyleState
    {
        Normal,
        Norml,
        Default,
        ImageOnly,
        SingleImage,
        FlatNormal,
        Custom,
        Switchover,
        Down,
        Cancel,
        Blue,
        LinkNoRecommend,
        Login,
        all
    }

    /// <summary>The state a skinned button stays in: Down keeps it drawn pressed.</summary>
    public enum StopStates
    {
        Generic,
        Down
    }

    /// <summary>A button drawn from state images (normal, mouse, down) or as a coloured rounded shape.</summary>
    public class SkinButton : Button
    {
        private ControlState controlState = ControlState.Normal;
        private StopStates stopState = StopStates.Generic;
        private readonly ToolTip toolTip = new ToolTip();

        public SkinButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BaseColor = Color.FromArgb(97, 159, 215);
            DrawType = DrawStyle.Img;
            Radius = 4;
            RoundStyle = RoundStyle.All;
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        /// <summary>The image drawn while the button is disabled.</summary>
        public Image EnableMouse { get; set; }
        public DrawStyle DrawType { get; set; }
        public ButtonsStyleState ButtonsState { get; set; }
        public Color BaseColor { get; set; }
        public int Radius { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public Rectangle BackRectangle { get; set; }
        public Size ImageSize { get; set; }
        /// <summary>A small image (such as a drop-down arrow) drawn at the right.</summary>
        public Image DrawNarrowImage { get; set; }
        public string DrawNarrowText { get; set; }
        /// <summary>Draw a round badge at the top right holding DrawRightCircleText.</summary>
        public bool DrawRightCircle { get; set; }
        public string DrawRightCircleText { get; set; }

        /// <summary>Show IsToolText as the button's tooltip.</summary>
        public bool IsShowToolText
        {
            get { return isShowToolText; }
            set { isShowToolText = value; toolTip.SetToolTip(this, value ? IsToolText : null); }
        }
        private bool isShowToolText;

        public string IsToolText
        {
            get { return isToolText; }
            set { isToolText = value; toolTip.SetToolTip(this, isShowToolText ? value : null); }
        }
        private string isToolText;

        public StopStates StopState
        {
            get { return stopState; }
            set { stopState = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) ControlState = ControlState.Pressed;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ControlState = ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
        }

        private bool DrawsImage
        {
            get
            {
                switch (DrawType)
                {
                    case DrawStyle.Img:
                    case DrawStyle.IMG:
                    case DrawStyle.Image:
                    case DrawStyle.OnlyImage:
                    case DrawStyle.ActualSize:
                    case DrawStyle.XiaBackImage:
                    case DrawStyle.ImgAndWords:
                        return true;
                    default:
                        return false;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            ButtonRenderer.DrawParentBackground(g, ClientRectangle, this);
            if (BackColor != Color.Transparent)
            {
                using (SolidBrush b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
            }
            ControlState state = stopState == StopStates.Down ? ControlState.Pressed : controlState;
            Image back = !Enabled && !SkinTools.IsBlank(EnableMouse) ? EnableMouse : SkinTools.StateImage(state, NormlBack, MouseBack, DownBack);
            Rectangle rect = ClientRectangle;
            if (back != null && (DrawsImage || ButtonsState == ButtonsStyleState.ImageOnly))
            {
                if (DrawType == DrawStyle.ActualSize)
                    g.DrawImage(back, (Width - back.Width) / 2, (Height - back.Height) / 2, back.Width, back.Height);
                else
                    SkinTools.DrawStretch(g, back, rect, BackRectangle);
            }
            else
            {
                Color color = BaseColor;
                if (state == ControlState.Hover) color = ControlPaint.Light(color);
                else if (state == ControlState.Pressed) color = ControlPaint.Dark(color, 0.05f);
                if (!Enabled) color = Color.FromArgb(200, 200, 200);
                // a button drawn by its images, which say nothing: its place and state shown plainly, lighter than a coloured button
                if (DrawsImage || ButtonsState == ButtonsStyleState.ImageOnly) color = Color.FromArgb(state == ControlState.Pressed ? 150 : state == ControlState.Hover ? 90 : 40, color);
                SkinTools.FillBack(g, new Rectangle(0, 0, Width - 1, Height - 1), color, Radius, RoundStyle);
            }
            if (Image != null)
            {
                Size size = ImageSize.IsEmpty ? Image.Size : ImageSize;
                Rectangle ir = new Rectangle(new Point(0, 0), size);
                if (ImageAlign == ContentAlignment.MiddleLeft) ir.Location = new Point(4, (Height - size.Height) / 2);
                else ir.Location = new Point((Width - size.Width) / 2, (Height - size.Height) / 2);
                g.DrawImage(Image, ir);
            }
            bool drawText = ButtonsState != ButtonsStyleState.ImageOnly && ButtonsState != ButtonsStyleState.SingleImage && DrawType != DrawStyle.OnlyImage;
            if (drawText && !string.IsNullOrEmpty(Text))
            {
                Color fore = Enabled ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(g, Text, Font, rect, fore, ToFlags(TextAlign) | TextFormatFlags.HidePrefix | TextFormatFlags.EndEllipsis);
            }
            int right = Width - 2;
            if (DrawNarrowImage != null)
            {
                right -= DrawNarrowImage.Width;
                g.DrawImage(DrawNarrowImage, right, (Height - DrawNarrowImage.Height) / 2, DrawNarrowImage.Width, DrawNarrowImage.Height);
            }
            if (!string.IsNullOrEmpty(DrawNarrowText))
            {
                Size ts = TextRenderer.MeasureText(DrawNarrowText, Font);
                right -= ts.Width;
                TextRenderer.DrawText(g, DrawNarrowText, Font, new Point(right, (Height - ts.Height) / 2), ForeColor);
            }
            if (DrawRightCircle)
            {
                string text = DrawRightCircleText ?? string.Empty;
                using (Font font = new Font(Font.FontFamily, 7f))
                {
                    Size ts = TextRenderer.MeasureText(text, font);
                    int d = Math.Max(12, Math.Max(ts.Width, ts.Height));
                    Rectangle circle = new Rectangle(Width - d - 1, 1, d, d);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillEllipse(Brushes.Red, circle);
                    TextRenderer.DrawText(g, text, font, circle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }

        internal static TextFormatFlags ToFlags(ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            switch (align)
            {
                case ContentAlignment.TopLeft: return flags | TextFormatFlags.Top | TextFormatFlags.Left;
                case ContentAlignment.TopCenter: return flags | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.TopRight: return flags | TextFormatFlags.Top | TextFormatFlags.Right;
                case ContentAlignment.MiddleLeft: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
                case ContentAlignment.MiddleRight: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                case ContentAlignment.BottomLeft: return flags | TextFormatFlags.Bottom | TextFormatFlags.Left;
                case ContentAlignment.BottomCenter: return flags | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.BottomRight: return flags | TextFormatFlags.Bottom | TextFormatFlags.Right;
                default: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A check box drawn from its state images, checked and unchecked.</summary>
    public class SkinCheckBox : CheckBox
    {
        private ControlState controlState;

        public SkinCheckBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public Image SelectedNormlBack { get; set; }
        public Image SelectedMouseBack { get; set; }
        public Image SelectedDownBack { get; set; }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); ControlState = ControlState.Hover; }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); ControlState = ControlState.Normal; }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); ControlState = ControlState.Pressed; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); ControlState = ControlState.Hover; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            SkinCheckPainter.Paint(this, pevent.Graphics, Checked, controlState,
                Checked ? SkinTools.StateImage(controlState, SelectedNormlBack, SelectedMouseBack, SelectedDownBack)
                        : SkinTools.StateImage(controlState, NormlBack, MouseBack, DownBack), false);
        }
    }

    /// <summary>A radio button drawn from its state images, selected and not.</summary>
    public class SkinRadioButton : RadioButton
    {
        private ControlState controlState;

        public SkinRadioButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public Image SelectedNormlBack { get; set; }
        public Image SelectedMouseBack { get; set; }
        public Image SelectedDownBack { get; set; }
        /// <summary>Lighten the glyph while the mouse is over it.</summary>
        public bool LightEffect { get; set; }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); ControlState = ControlState.Hover; }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); ControlState = ControlState.Normal; }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); ControlState = ControlState.Pressed; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); ControlState = ControlState.Hover; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            SkinCheckPainter.Paint(this, pevent.Graphics, Checked, LightEffect ? controlState : ControlState.Normal,
                Checked ? SkinTools.StateImage(controlState, SelectedNormlBack, SelectedMouseBack, SelectedDownBack)
                        : SkinTools.StateImage(controlState, NormlBack, MouseBack, DownBack), true);
        }
    }

    internal static class SkinCheckPainter
    {
        public static void Paint(ButtonBase box, Graphics g, bool isChecked, ControlState state, Image glyph, bool radio)
        {
            ButtonRenderer.DrawParentBackground(g, box.ClientRectangle, box);
            if (box.BackColor != Color.Transparent)
            {
                using (SolidBrush b = new SolidBrush(box.BackColor)) g.FillRectangle(b, box.ClientRectangle);
            }
            int size = glyph != null ? glyph.Height : 13;
            Rectangle glyphRect = new Rectangle(0, (box.Height - size) / 2, glyph != null ? glyph.Width : 13, size);
            if (glyph != null)
            {
                g.DrawImage(glyph, glyphRect);
            }
            else
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Color border = state == ControlState.Hover || state == ControlState.Pressed ? Color.FromArgb(97, 159, 215) : Color.Gray;
                using (Pen pen = new Pen(border))
                {
                    if (radio) g.DrawEllipse(pen, glyphRect.X, glyphRect.Y, 12, 12); else g.DrawRectangle(pen, glyphRect.X, glyphRect.Y, 12, 12);
                }
                if (isChecked)
                {
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(97, 159, 215)))
                    {
                        if (radio) g.FillEllipse(b, glyphRect.X + 3, glyphRect.Y + 3, 7, 7); else g.FillRectangle(b, glyphRect.X + 3, glyphRect.Y + 3, 7, 7);
                    }
                }
            }
            Rectangle textRect = new Rectangle(glyphRect.Right + 3, 0, box.Width - glyphRect.Right - 3, box.Height);
            TextRenderer.DrawText(g, box.Text, box.Font, textRect, box.Enabled ? box.ForeColor : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.SingleLine | TextFormatFlags.HidePrefix);
        }
    }
}
