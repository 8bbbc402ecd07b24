using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;

namespace IMPP.UI
{
    /// <summary>How a skinned form may be dragged with the mouse.</summary>
    public enum MobileStyle
    {
        None,
        Ban,
        Mobile_All,
        MobileWithoutContent,
        TitleMobile
    }

    /// <summary>How the caption text is drawn.</summary>
    public enum TitleType
    {
        None
    }

    /// <summary>The state of a caption (system) button.</summary>
    public enum ControlBoxState
    {
        Normal,
        Hover,
        Pressed
    }

    /// <summary>The skin colours shared by every skinned form.</summary>
    public static class SkinFormColorTable
    {
        /// <summary>The skin back colour; forms with InheritBack take it as their BackColor.</summary>
        public static Color _back = Color.Empty;
    }

    /// <summary>The font every skinned window uses, at the size the settings give.</summary>
    public static class FontManager
    {
        public class FontSetting
        {
            public string FamilyName = "Microsoft YaHei";
            public float Size = 9f;
        }

        public static readonly FontSetting Setting = new FontSetting();

        public static Font GetFont(float size)
        {
            return new Font(Setting.FamilyName, size);
        }
    }

    /// <summary>A caption button of a CCSkinMain besides close, maximise and minimise.</summary>
    public class CmSysButton
    {
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public Point Location
        {
            get { return Bounds.Location; }
            set { Bounds = new Rectangle(value, Bounds.Size); }
        }
        public ControlBoxState BoxState { get; set; }
        public CCSkinMain OwnerForm { get; set; }
        public Image SysButtonNorml { get; set; }
        public Image SysButtonMouse { get; set; }
        public Image SysButtonDown { get; set; }
        public string ToolTip { get; set; }
    }

    /// <summary>
    /// The base of every window: a borderless form drawing its own caption (icon, title, system buttons),
    /// border and rounded corners, which the user moves, resizes, maximises, minimises and closes with the mouse.
    /// </summary>
    public class CCSkinMain : Form
    {
        public delegate void SysBottomEventHandler(object sender, SysButtonEventArgs e);

        public event SysBottomEventHandler SysBottomClick;

        private const int ResizeEdge = 5;
        private bool showBorder = true;
        private RoundStyle roundStyle = RoundStyle.All;
        private int radius = 6;
        private int captionHeight = 24;
        private bool inheritBack;
        private readonly List<CmSysButton> sysButtonItems = new List<CmSysButton>();
        private readonly CmSysButton closeButton = new CmSysButton { Name = "close" };
        private readonly CmSysButton maxButton = new CmSysButton { Name = "max" };
        private readonly CmSysButton miniButton = new CmSysButton { Name = "mini" };
        private CmSysButton pressedButton;
        private CmSysButton hoverButton;
        private string shownToolTip;
        private Timer dragTimer;
        private Point dragCursorStart;
        private Point dragFormStart;
        private Form dragForm;
        private int resizeHit;
        private bool maximized;
        private Rectangle maximizedArea;
        private Rectangle restoreBounds;
        private Point resizeCursorStart;
        private Rectangle resizeBoundsStart;
        private bool closing;

        public CCSkinMain()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            FormBorderStyle = FormBorderStyle.None;
            Mobile = MobileStyle.Mobile_All;
            CanResize = true;
            ShowDrawIcon = true;
            ShowSystemMenu = true;
            CloseBoxSize = new Size(30, 24);
            MaxSize = new Size(30, 24);
            MiniSize = new Size(30, 24);
            TitleColor = Color.Black;
            BorderColor = Color.FromArgb(150, 150, 150);
            InnerBorderColor = Color.FromArgb(60, 255, 255, 255);
        }

        #region appearance

        /// <summary>Docked content starts below the caption and inside the 1-pixel border unless the window sets its own Padding.</summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(1, 30, 1, 1); }
        }

        [DefaultValue(true)]
        public bool ShowBorder
        {
            get { return showBorder; }
            set { showBorder = value; Invalidate(); }
        }

        public Color BorderColor { get; set; }
        public Color InnerBorderColor { get; set; }
        public bool IsShowBorderPalace { get; set; }
        public Image BorderPalace { get; set; }
        public Rectangle BorderRectangle { get; set; }

        public RoundStyle RoundStyle
        {
            get { return roundStyle; }
            set { roundStyle = value; UpdateRegion(); Invalidate(); }
        }

        public int Radius
        {
            get { return radius; }
            set { radius = Math.Max(0, value); UpdateRegion(); Invalidate(); }
        }

        public bool CanResize { get; set; }
        public bool ShowDrawIcon { get; set; }
        public Icon FrmLeftSmallIco { get; set; }
        public Point ICoOffset { get; set; }
        public MobileStyle Mobile { get; set; }
        public bool MobileApi { get; set; }

        public int CaptionHeight
        {
            get { return captionHeight; }
            set { captionHeight = Math.Max(0, value); Invalidate(); }
        }

        public Point TitleOffset { get; set; }
        public Color TitleColor { get; set; }
        public TitleType EffectCaption { get; set; }
        public int EffectWidth { get; set; }
        public Point ControlBoxOffset { get; set; }
        public Size CloseBoxSize { get; set; }
        public Size MaxSize { get; set; }
        public Size MiniSize { get; set; }
        public Image CloseNormlBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseDownBack { get; set; }
        public Image MaxNormlBack { get; set; }
        public Image MaxMouseBack { get; set; }
        public Image MaxDownBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public Image MiniMouseBack { get; set; }
        public Image MiniDownBack { get; set; }
        public Image RestoreNormlBack { get; set; }
        public Image RestoreMouseBack { get; set; }
        public Image RestoreDownBack { get; set; }
        /// <summary>Draw the back image with its borders kept (see BackRectangle) instead of the standard layout.</summary>
        public bool BackLayout { get; set; }
        public bool BackToColor { get; set; }
        public bool BackShade { get; set; }
        public bool DropBack { get; set; }
        public Rectangle BackRectangle { get; set; }

        /// <summary>Take the skin back colour (SkinFormColorTable._back) as BackColor.</summary>
        public bool InheritBack
        {
            get { return inheritBack; }
            set
            {
                inheritBack = value;
                if (value && SkinFormColorTable._back != Color.Empty)
                {
                    BackColor = SkinFormColorTable._back;
                }
            }
        }

        public bool ShowSystemMenu { get; set; }

        /// <summary>Caption buttons added to close, maximise and minimise.</summary>
        public List<CmSysButton> SysButtonItems
        {
            get { return sysButtonItems; }
        }

        #endregion

        #region what the program keeps on its windows

        /// <summary>The window's tooltip: the caption buttons' tips and those the window sets on its controls.</summary>
        protected ToolTip toolTipInfo = new ToolTip();

        /// <summary>The main window keeps this window beside itself when it moves.</summary>
        public bool RegWindowMoveEvent { get; set; }
        /// <summary>The add-on that opened this window.</summary>
        public string PluginId { get; set; }
        /// <summary>The user or room this window shows.</summary>
        public object ToUserInfo { get; set; }
        /// <summary>An add-on window shown once, not kept as the add-on's own window.</summary>
        public bool IsPopShowWindow { get; set; }

        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // minimise and restore from the taskbar although the form has no border
                cp.Style |= 0x00020000 | 0x00080000;
                // no dialog frame for a form without an icon (ShowIcon = false): the skin draws its own border
                cp.ExStyle &= ~0x00000001;
                return cp;
            }
        }

        /// <summary>Starts dragging the form while the left button is held; called from a child control's MouseDown.</summary>
        public void MouseDownUpdateForm(Form form, MouseEventArgs e)
        {
            if (form == null || e.Button != MouseButtons.Left || Mobile == MobileStyle.None || Mobile == MobileStyle.Ban || form.WindowState == FormWindowState.Maximized || (form == this && IsMaximized))
            {
                return;
            }
            dragForm = form;
            dragCursorStart = Control.MousePosition;
            dragFormStart = form.Location;
            if (dragTimer == null)
            {
                dragTimer = new Timer { Interval = 10 };
                dragTimer.Tick += DragTimer_Tick;
            }
            dragTimer.Start();
        }

        private void DragTimer_Tick(object sender, EventArgs e)
        {
            if (dragForm == null || dragForm.IsDisposed)
            {
                dragTimer.Stop();
                dragForm = null;
                return;
            }
            // follows the cursor to where the button is released
            Point p = Control.MousePosition;
            dragForm.Location = new Point(dragFormStart.X + p.X - dragCursorStart.X, dragFormStart.Y + p.Y - dragCursorStart.Y);
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                dragTimer.Stop();
                dragForm = null;
            }
        }

        #region caption buttons

        private IEnumerable<CmSysButton> VisibleButtons()
        {
            if (ControlBox)
            {
                yield return closeButton;
                if (MaximizeBox) yield return maxButton;
                if (MinimizeBox) yield return miniButton;
            }
            foreach (CmSysButton button in sysButtonItems)
            {
                yield return button;
            }
        }

        private void LayoutButtons()
        {
            int right = Width - ControlBoxOffset.X;
            foreach (CmSysButton button in VisibleButtons())
            {
                Size size;
                if (button == closeButton) size = CloseBoxSize;
                else if (button == maxButton) size = MaxSize;
                else if (button == miniButton) size = MiniSize;
                else size = button.Bounds.Size.IsEmpty ? (button.SysButtonNorml != null ? button.SysButtonNorml.Size : CloseBoxSize) : button.Bounds.Size;
                right -= size.Width;
                button.Bounds = new Rectangle(right, ControlBoxOffset.Y, size.Width, size.Height);
                if (button.OwnerForm == null) button.OwnerForm = this;
            }
        }

        private CmSysButton ButtonAt(Point p)
        {
            LayoutButtons();
            foreach (CmSysButton button in VisibleButtons())
            {
                if (button.Bounds.Contains(p)) return button;
            }
            return null;
        }

        private Image ButtonImage(CmSysButton button)
        {
            Image normal, mouse, down;
            if (button == closeButton) { normal = CloseNormlBack; mouse = CloseMouseBack; down = CloseDownBack; }
            else if (button == maxButton && IsMaximized) { normal = RestoreNormlBack; mouse = RestoreMouseBack; down = RestoreDownBack; }
            else if (button == maxButton) { normal = MaxNormlBack; mouse = MaxMouseBack; down = MaxDownBack; }
            else if (button == miniButton) { normal = MiniNormlBack; mouse = MiniMouseBack; down = MiniDownBack; }
            else { normal = button.SysButtonNorml; mouse = button.SysButtonMouse; down = button.SysButtonDown; }
            ControlState state = button.BoxState == ControlBoxState.Pressed ? ControlState.Pressed : button.BoxState == ControlBoxState.Hover ? ControlState.Hover : ControlState.Normal;
            return SkinTools.StateImage(state, normal, mouse, down);
        }

        private void DrawButton(Graphics g, CmSysButton button)
        {
            Rectangle r = button.Bounds;
            Image image = ButtonImage(button);
            if (image != null)
            {
                g.DrawImage(image, r);
                return;
            }
            if (button.BoxState != ControlBoxState.Normal)
            {
                Color hover = button == closeButton ? Color.FromArgb(232, 17, 35) : Color.FromArgb(60, 0, 0, 0);
                using (SolidBrush b = new SolidBrush(button.BoxState == ControlBoxState.Pressed ? ControlPaint.Dark(hover) : hover))
                {
                    g.FillRectangle(b, r);
                }
            }
            using (Pen pen = new Pen(button.BoxState != ControlBoxState.Normal && button == closeButton ? Color.White : TitleColor))
            {
                int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                if (button == closeButton)
                {
                    g.DrawLine(pen, cx - 4, cy - 4, cx + 4, cy + 4);
                    g.DrawLine(pen, cx - 4, cy + 4, cx + 4, cy - 4);
                }
                else if (button == maxButton)
                {
                    g.DrawRectangle(pen, cx - 4, cy - 4, 8, 8);
                    if (IsMaximized) g.DrawRectangle(pen, cx - 2, cy - 6, 8, 8);
                }
                else if (button == miniButton)
                {
                    g.DrawLine(pen, cx - 4, cy + 3, cx + 4, cy + 3);
                }
            }
        }

        private void ClickButton(CmSysButton button)
        {
            if (button == closeButton)
            {
                Close();
            }
            else if (button == maxButton)
            {
                ToggleMaximize();
            }
            else if (button == miniButton)
            {
                WindowState = FormWindowState.Minimized;
            }
            else if (SysBottomClick != null)
            {
                SysBottomClick(this, new SysButtonEventArgs());
            }
        }

        #endregion

        #region mouse: buttons, move, resize

        private int HitResize(Point p)
        {
            if (!CanResize || WindowState != FormWindowState.Normal || IsMaximized) return 0;
            bool left = p.X < ResizeEdge, right = p.X >= Width - ResizeEdge, top = p.Y < ResizeEdge, bottom = p.Y >= Height - ResizeEdge;
            return (left ? 1 : 0) | (right ? 2 : 0) | (top ? 4 : 0) | (bottom ? 8 : 0);
        }

        private static Cursor ResizeCursor(int hit)
        {
            switch (hit)
            {
                case 1: case 2: return Cursors.SizeWE;
                case 4: case 8: return Cursors.SizeNS;
                case 5: case 10: return Cursors.SizeNWSE;
                case 6: case 9: return Cursors.SizeNESW;
                default: return Cursors.Default;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            CmSysButton button = ButtonAt(e.Location);
            if (button != null)
            {
                pressedButton = button;
                button.BoxState = ControlBoxState.Pressed;
                Invalidate(button.Bounds);
                return;
            }
            resizeHit = HitResize(e.Location);
            if (resizeHit != 0)
            {
                resizeCursorStart = Control.MousePosition;
                resizeBoundsStart = Bounds;
                return;
            }
            if (Mobile == MobileStyle.Mobile_All || Mobile == MobileStyle.MobileWithoutContent || (Mobile == MobileStyle.TitleMobile && e.Y < CaptionHeight))
            {
                MouseDownUpdateForm(this, e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizeHit != 0 && (Control.MouseButtons & MouseButtons.Left) != 0)
            {
                Point p = Control.MousePosition;
                int dx = p.X - resizeCursorStart.X, dy = p.Y - resizeCursorStart.Y;
                Rectangle r = resizeBoundsStart;
                int l = r.Left, t = r.Top, ri = r.Right, b = r.Bottom;
                if ((resizeHit & 1) != 0) l += dx;
                if ((resizeHit & 2) != 0) ri += dx;
                if ((resizeHit & 4) != 0) t += dy;
                if ((resizeHit & 8) != 0) b += dy;
                int minW = Math.Max(MinimumSize.Width, 60), minH = Math.Max(MinimumSize.Height, CaptionHeight + 10);
                if (ri - l < minW) { if ((resizeHit & 1) != 0) l = ri - minW; else ri = l + minW; }
                if (b - t < minH) { if ((resizeHit & 4) != 0) t = b - minH; else b = t + minH; }
                Bounds = Rectangle.FromLTRB(l, t, ri, b);
                return;
            }
            CmSysButton button = ButtonAt(e.Location);
            if (button != hoverButton)
            {
                if (hoverButton != null && hoverButton != pressedButton)
                {
                    hoverButton.BoxState = ControlBoxState.Normal;
                    Invalidate(hoverButton.Bounds);
                }
                hoverButton = button;
                if (button != null && button != pressedButton)
                {
                    button.BoxState = ControlBoxState.Hover;
                    Invalidate(button.Bounds);
                }
                string tip = button == null ? null : button.ToolTip;
                if (tip != shownToolTip)
                {
                    shownToolTip = tip;
                    toolTipInfo.SetToolTip(this, tip);
                }
            }
            Cursor = button == null ? ResizeCursor(HitResize(e.Location)) : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            resizeHit = 0;
            CmSysButton pressed = pressedButton;
            pressedButton = null;
            if (pressed != null)
            {
                pressed.BoxState = pressed.Bounds.Contains(e.Location) ? ControlBoxState.Hover : ControlBoxState.Normal;
                Invalidate(pressed.Bounds);
                if (pressed.Bounds.Contains(e.Location))
                {
                    ClickButton(pressed);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hoverButton != null)
            {
                hoverButton.BoxState = ControlBoxState.Normal;
                Invalidate(hoverButton.Bounds);
                hoverButton = null;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && e.Y < CaptionHeight && MaximizeBox && ControlBox && ButtonAt(e.Location) == null)
            {
                ToggleMaximize();
            }
        }

        private bool IsMaximized
        {
            // the flag covers window systems that maximise a borderless window without reporting it
            get { return WindowState == FormWindowState.Maximized || (maximized && Bounds == maximizedArea); }
        }

        /// <summary>Maximises to the working area of the form's screen (keeping the task bar visible), or restores.</summary>
        private void ToggleMaximize()
        {
            if (!IsMaximized)
            {
                restoreBounds = Bounds;
                maximized = true;
                Rectangle area = Screen.FromControl(this).WorkingArea;
                maximizedArea = area;
                MaximizedBounds = area;
                WindowState = FormWindowState.Maximized;
                if (WindowState != FormWindowState.Maximized)
                {
                    // a borderless window the window system does not report (or does not) maximise
                    Bounds = area;
                }
            }
            else
            {
                maximized = false;
                WindowState = FormWindowState.Normal;
                if (!restoreBounds.IsEmpty) Bounds = restoreBounds;
            }
            UpdateRegion();
            Invalidate();
        }

        #endregion

        #region painting

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateRegion();
            Invalidate();
        }

        private void UpdateRegion()
        {
            if (!IsHandleCreated && Width == 0) return;
            if (roundStyle == RoundStyle.None || radius == 0 || IsMaximized)
            {
                if (Region != null) Region = null;
                return;
            }
            using (GraphicsPath path = SkinTools.CreateRoundPath(new Rectangle(0, 0, Width, Height), radius, roundStyle))
            {
                Region = new Region(path);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackLayout && BackgroundImage != null)
            {
                using (SolidBrush b = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(b, ClientRectangle);
                }
                SkinTools.DrawStretch(e.Graphics, BackgroundImage, ClientRectangle, BackRectangle);
                return;
            }
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            int x = 6 + TitleOffset.X;
            if (ShowDrawIcon && CaptionHeight > 0)
            {
                Icon icon = FrmLeftSmallIco ?? Icon;
                if (icon != null)
                {
                    int size = Math.Min(16, CaptionHeight);
                    g.DrawIcon(icon, new Rectangle(6 + ICoOffset.X, (CaptionHeight - size) / 2 + ICoOffset.Y, size, size));
                    x += size + 4 + ICoOffset.X;
                }
            }
            if (!string.IsNullOrEmpty(Text) && CaptionHeight > 0)
            {
                Size textSize = TextRenderer.MeasureText(Text, Font);
                Point p = new Point(x, (CaptionHeight - textSize.Height) / 2 + TitleOffset.Y);
                TextRenderer.DrawText(g, Text, Font, p, TitleColor);
            }
            LayoutButtons();
            foreach (CmSysButton button in VisibleButtons())
            {
                DrawButton(g, button);
            }
            if (IsShowBorderPalace && BorderPalace != null)
            {
                SkinTools.DrawStretch(g, BorderPalace, new Rectangle(0, 0, Width, Height), BorderRectangle);
            }
            if (ShowBorder && !IsMaximized)
            {
                SkinTools.DrawBorder(g, new Rectangle(0, 0, Width - 1, Height - 1), BorderColor, radius, roundStyle);
                if (InnerBorderColor.A > 0)
                {
                    SkinTools.DrawBorder(g, new Rectangle(1, 1, Width - 3, Height - 3), InnerBorderColor, Math.Max(0, radius - 1), roundStyle);
                }
            }
        }

        #endregion

        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            if (m.Msg != WM_CLOSE)
            {
                base.WndProc(ref m);
                return;
            }
            // a close already under way does not start again (under Mono its dispose raises LostFocus, which pop-ups close on)
            if (closing) return;
            closing = true;
            try
            {
                base.WndProc(ref m);
            }
            finally
            {
                closing = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dragTimer != null) dragTimer.Dispose();
                toolTipInfo.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
