using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>A tab control drawing its headers from state images, with a close button on the pages that have one.</summary>
    public class SkinTabControl : TabControl
    {
        /// <summary>Where a page's image sits beside its text.</summary>
        public enum ePageImagePosition
        {
            Left
        }

        private int hoverIndex = -1;
        private bool hoverClose;

        public SkinTabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(70, 30);
            PageFontColorNormal = Color.Black;
            PageFontColorDown = Color.Black;
            HeadBottomLineColor = Color.FromArgb(200, 200, 200);
            ArrowColor = Color.Black;
            ArrowBaseColor = Color.White;
            ArrowBorderColor = Color.Gray;
            CloseRect = new Rectangle(2, 2, 12, 12);
            ImgSize = new Size(16, 16);
        }

        public Image PageNorml { get; set; }
        public Image PageHover { get; set; }
        public Image PageDown { get; set; }
        public Image PageCloseNormal { get; set; }
        public Image PageCloseHover { get; set; }
        /// <summary>Centre the close button vertically in the header.</summary>
        public bool PageCloseMiddle { get; set; }
        public int PageCloseTextOffset { get; set; }
        /// <summary>Whether the pages' close buttons are shown.</summary>
        public bool PageCloseVisble { get; set; }
        public Image PageArrowHover { get; set; }
        public Image PageArrowDown { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public Color PageFontColorNormal { get; set; }
        public Color PageFontColorDown { get; set; }
        public Image HeadBack { get; set; }
        public Color HeadBottomLineColor { get; set; }
        public bool ShowHeadBottomLine { get; set; }
        public Color ArrowColor { get; set; }
        public Color ArrowBaseColor { get; set; }
        public Color ArrowBorderColor { get; set; }
        /// <summary>The close button's place and size, measured from the header's top right.</summary>
        public Rectangle CloseRect { get; set; }
        public Size ImgSize { get; set; }
        public Point ImgTxtOffset { get; set; }
        /// <summary>Show the selected page's image in its selected state (the page's ImageIndex + 1).</summary>
        public bool IcoStateSwitch { get; set; }

        private bool HasClose(int index)
        {
            SkinTabPage page = TabPages[index] as SkinTabPage;
            return PageCloseVisble && page != null && page.TabPageClose;
        }

        private Rectangle CloseBounds(int index)
        {
            Rectangle tab = GetTabRect(index);
            Size size = CloseRect.Size.IsEmpty ? new Size(12, 12) : CloseRect.Size;
            int y = PageCloseMiddle ? tab.Y + (tab.Height - size.Height) / 2 : tab.Y + CloseRect.Y;
            return new Rectangle(tab.Right - size.Width - CloseRect.X, y, size.Width, size.Height);
        }

        /// <summary>Under Mono a removed page that held the focus hands it here before the selected index follows the
        /// removal; reading the selected page then would throw and leave the control broken, so that entry skips it.</summary>
        protected override void OnEnter(EventArgs e)
        {
            if (SelectedIndex < TabCount) base.OnEnter(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = -1;
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location)) index = i;
            }
            bool close = index >= 0 && HasClose(index) && CloseBounds(index).Contains(e.Location);
            if (index != hoverIndex || close != hoverClose)
            {
                hoverIndex = index;
                hoverClose = close;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverIndex = -1;
            hoverClose = false;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < TabCount; i++)
            {
                if (e.Button == MouseButtons.Left && HasClose(i) && CloseBounds(i).Contains(e.Location))
                {
                    ((SkinTabPage)TabPages[i]).PerformClose();
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Parent != null && BackColor == Color.Transparent ? Parent.BackColor : BackColor);
            if (TabCount == 0) return;
            Rectangle head = new Rectangle(0, 0, Width, GetTabRect(0).Bottom);
            if (HeadBack != null) g.DrawImage(HeadBack, head);
            for (int i = 0; i < TabCount; i++)
            {
                Rectangle tab = GetTabRect(i);
                bool selected = i == SelectedIndex;
                Image back = selected ? PageDown ?? PageNorml : i == hoverIndex ? PageHover ?? PageNorml : PageNorml;
                if (!SkinTools.IsBlank(back)) g.DrawImage(back, tab);
                else if (selected) g.FillRectangle(Brushes.White, tab);
                Rectangle textRect = tab;
                TabPage page = TabPages[i];
                Image image = null;
                if (ImageList != null && page.ImageIndex >= 0)
                {
                    int index = IcoStateSwitch && selected ? page.ImageIndex + 1 : page.ImageIndex;
                    if (index < ImageList.Images.Count) image = ImageList.Images[index];
                }
                if (image != null)
                {
                    Size size = ImgSize.IsEmpty ? image.Size : ImgSize;
                    Rectangle ir = new Rectangle(tab.X + 6 + ImgTxtOffset.X, tab.Y + (tab.Height - size.Height) / 2 + ImgTxtOffset.Y, size.Width, size.Height);
                    textRect = new Rectangle(ir.Right + 2, tab.Y, tab.Right - ir.Right - 2, tab.Height);
                    g.DrawImage(image, ir);
                }
                if (HasClose(i)) textRect.Width -= CloseRect.Width + PageCloseTextOffset;
                TextRenderer.DrawText(g, page.Text, Font, textRect, selected ? PageFontColorDown : PageFontColorNormal,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                if (HasClose(i))
                {
                    Rectangle cb = CloseBounds(i);
                    Image close = hoverClose && i == hoverIndex ? PageCloseHover ?? PageCloseNormal : PageCloseNormal;
                    if (!SkinTools.IsBlank(close)) g.DrawImage(close, cb);
                    else
                    {
                        using (Pen pen = new Pen(PageFontColorNormal))
                        {
                            g.DrawLine(pen, cb.X + 2, cb.Y + 2, cb.Right - 2, cb.Bottom - 2);
                            g.DrawLine(pen, cb.X + 2, cb.Bottom - 2, cb.Right - 2, cb.Y + 2);
                        }
                    }
                }
            }
            if (ShowHeadBottomLine)
            {
                using (Pen pen = new Pen(HeadBottomLineColor)) g.DrawLine(pen, 0, head.Bottom - 1, Width, head.Bottom - 1);
            }
        }
    }

    /// <summary>A page of a SkinTabControl that may have a close button; closing asks PageClosingClick first.</summary>
    public class SkinTabPage : TabPage
    {
        public delegate void PageCloseEventHandler(object sender, EventArgs e);
        public delegate void PageClosingEventHandler(object sender, CancelEventArgs e);

        public event PageCloseEventHandler PageCloseClick;
        public event PageClosingEventHandler PageClosingClick;

        public SkinTabPage()
        {
            TabPageClose = true;
        }

        public SkinTabPage(string text) : this()
        {
            Text = text;
        }

        /// <summary>The page has a close button.</summary>
        public bool TabPageClose { get; set; }

        /// <summary>Show the close button (same as TabPageClose).</summary>
        public bool ShowCloseButton
        {
            get { return TabPageClose; }
            set { TabPageClose = value; }
        }

        /// <summary>What the close button does: asks PageClosingClick, then raises PageCloseClick.</summary>
        internal void PerformClose()
        {
            CancelEventArgs cancel = new CancelEventArgs();
            if (PageClosingClick != null) PageClosingClick(this, cancel);
            if (cancel.Cancel) return;
            if (PageCloseClick != null) PageCloseClick(this, EventArgs.Empty);
        }
    }
}
