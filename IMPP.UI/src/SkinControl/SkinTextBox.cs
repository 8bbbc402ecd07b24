using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>A text box showing a grey hint (the water text) while it is empty, with a border colour.</summary>
    public class SkinWaterTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private string waterText = string.Empty;

        public SkinWaterTextBox()
        {
            WaterColor = Color.FromArgb(127, 127, 127);
            WaterFontAlign = TextFormatFlags.Left | TextFormatFlags.VerticalCenter;
            BorderColor = Color.Empty;
        }

        public string WaterText
        {
            get { return waterText; }
            set { waterText = value ?? string.Empty; Invalidate(); }
        }

        public Color WaterColor { get; set; }
        public TextFormatFlags WaterFontAlign { get; set; }
        public Point WaterTextStartLocation { get; set; }
        public Color BorderColor { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = CreateGraphics())
                {
                    DrawOver(g);
                }
            }
        }

        private void DrawOver(Graphics g)
        {
            if (Text.Length == 0 && waterText.Length > 0 && !Focused)
            {
                Rectangle rect = ClientRectangle;
                rect.Offset(WaterTextStartLocation.X + 1, WaterTextStartLocation.Y);
                TextRenderer.DrawText(g, waterText, Font, rect, WaterColor, BackColor, WaterFontAlign | TextFormatFlags.SingleLine);
            }
            if (BorderColor != Color.Empty && BorderStyle != BorderStyle.None)
            {
                using (Pen pen = new Pen(BorderColor)) g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }

    /// <summary>A text box inside a skinned frame with an optional icon at its right, which may act as a button.</summary>
    public class SkinTextBox : UserControl
    {
        private readonly SkinWaterTextBox baseText = new SkinWaterTextBox();
        private Image icon;
        private Rectangle iconRect;

        public event EventHandler IconClick;

        public SkinTextBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            baseText.Name = "BaseText";
            baseText.BorderStyle = BorderStyle.None;
            baseText.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            Controls.Add(baseText);
            Padding = new Padding(5);
        }

        /// <summary>The inner text box (with its grey hint while empty).</summary>
        public SkinWaterTextBox SkinTxt
        {
            get { return baseText; }
        }

        public override string Text
        {
            get { return baseText.Text; }
            set { baseText.Text = value; }
        }

        public Image Icon
        {
            get { return icon; }
            set { icon = value; PerformLayout(); Invalidate(); }
        }

        public bool IconIsButton { get; set; }
        public ControlState IconMouseState { get; set; }
        public ControlState MouseState { get; set; }
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int iconWidth = icon != null ? Math.Min(icon.Width, Height) : 0;
            iconRect = icon != null ? new Rectangle(Width - Padding.Right - iconWidth, (Height - icon.Height) / 2, iconWidth, icon.Height) : Rectangle.Empty;
            baseText.Location = new Point(Padding.Left, Math.Max(0, (Height - baseText.Height) / 2));
            baseText.Width = Math.Max(1, Width - Padding.Horizontal - (iconWidth > 0 ? iconWidth + 2 : 0));
        }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); MouseState = ControlState.Hover; Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); MouseState = ControlState.Normal; IconMouseState = ControlState.Normal; Invalidate(); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ControlState state = iconRect.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
            if (state != IconMouseState)
            {
                IconMouseState = state;
                Cursor = IconIsButton && state == ControlState.Hover ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IconIsButton && iconRect.Contains(e.Location) && IconClick != null)
            {
                IconClick(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image back = MouseState == ControlState.Hover && !SkinTools.IsBlank(MouseBack) ? MouseBack : NormlBack;
            if (!SkinTools.IsBlank(back))
            {
                SkinTools.DrawStretch(e.Graphics, back, ClientRectangle, Rectangle.Empty);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, Width - 1, Height - 1);
                using (Pen pen = new Pen(MouseState == ControlState.Hover ? Color.FromArgb(97, 159, 215) : Color.FromArgb(200, 200, 200)))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            if (icon != null)
            {
                e.Graphics.DrawImage(icon, iconRect);
            }
        }
    }

    /// <summary>A combo box showing a grey hint (the water text) while nothing is chosen or typed.</summary>
    public class SkinComboBox : ComboBox
    {
        private const int WM_PAINT = 0x000F;
        private string waterText = string.Empty;

        public SkinComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ArrowColor = Color.FromArgb(80, 80, 80);
            BaseColor = Color.White;
            ItemBorderColor = Color.FromArgb(51, 153, 255);
            MouseColor = Color.FromArgb(204, 232, 255);
            MouseGradientColor = Color.FromArgb(229, 243, 255);
        }

        public string WaterText
        {
            get { return waterText; }
            set { waterText = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>The drop-down button's arrow.</summary>
        public Color ArrowColor { get; set; }
        /// <summary>The drop-down button's back.</summary>
        public Color BaseColor { get; set; }
        /// <summary>The border of the entry under the mouse in the list.</summary>
        public Color ItemBorderColor { get; set; }
        /// <summary>The entry under the mouse: a gradient from MouseColor to MouseGradientColor.</summary>
        public Color MouseColor { get; set; }
        public Color MouseGradientColor { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Bounds.Width <= 0 || e.Bounds.Height <= 0) return;
            Rectangle rect = e.Bounds;
            if ((e.State & DrawItemState.Selected) != 0)
            {
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, MouseColor, MouseGradientColor, 90f))
                    e.Graphics.FillRectangle(brush, rect);
                using (var pen = new Pen(ItemBorderColor))
                    e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
            else
            {
                using (var brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, rect);
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, rect, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WM_PAINT) return;
            using (Graphics g = CreateGraphics())
            {
                int w = SystemInformation.VerticalScrollBarWidth;
                Rectangle button = new Rectangle(Width - w - 1, 1, w, Height - 2);
                using (var back = new SolidBrush(BaseColor))
                    g.FillRectangle(back, button);
                int cx = button.X + button.Width / 2, cy = button.Y + button.Height / 2;
                using (var arrow = new SolidBrush(ArrowColor))
                    g.FillPolygon(arrow, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) });
                if (Text.Length == 0 && waterText.Length > 0 && !Focused)
                {
                    Rectangle rect = new Rectangle(3, 0, Width - w - 3, Height);
                    TextRenderer.DrawText(g, waterText, Font, rect, Color.FromArgb(127, 127, 127), TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
            }
        }
    }

    /// <summary>An entry of a SkinDropDownList's drop-down.</summary>
    public class SkinDropDownItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A search box with a drop-down of choices at its left: typing runs a search (showing the result control),
    /// clearing the text closes it, choosing an entry tells which.
    /// </summary>
    public class SkinDropDownList : UserControl
    {
        public delegate void SearchExecuteHandler(string searchContent);
        public delegate void SearchCloseHandler();
        public delegate void DropDownSelectHandler(SkinDropDownItem selectedItem);

        public event SearchExecuteHandler SearchExecuteEvent;
        public event SearchCloseHandler SearchCloseEvent;
        public event DropDownSelectHandler DropDownSelectEvent;

        private readonly List<SkinDropDownItem> items = new List<SkinDropDownItem>();
        private readonly SkinWaterTextBox txtSearch = new SkinWaterTextBox();
        private readonly Button btnDropDown = new Button();
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public SkinDropDownList()
        {
            btnDropDown.FlatStyle = FlatStyle.Flat;
            btnDropDown.FlatAppearance.BorderSize = 0;
            btnDropDown.Dock = DockStyle.Left;
            btnDropDown.Width = 24;
            btnDropDown.Text = "▾";
            btnDropDown.Click += BtnDropDown_Click;
            txtSearch.BorderStyle = BorderStyle.None;
            txtSearch.Dock = DockStyle.Fill;
            txtSearch.TextChanged += TxtSearch_TextChanged;
            Controls.Add(txtSearch);
            Controls.Add(btnDropDown);
        }

        public List<SkinDropDownItem> Items
        {
            get { return items; }
        }

        public string WaterText
        {
            get { return txtSearch.WaterText; }
            set { txtSearch.WaterText = value; }
        }

        /// <summary>Whether the drop-down of choices opens on a click.</summary>
        public bool IsDropDownClick { get; set; }
        /// <summary>The control that shows the results of a search, shown while there is search text.</summary>
        public Control ShowResultControl { get; set; }
        /// <summary>The panel that holds the results, shown with ShowResultControl.</summary>
        public Control ShowResultPanel { get; set; }

        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            string content = txtSearch.Text.Trim();
            if (content.Length == 0)
            {
                if (SearchCloseEvent != null) SearchCloseEvent();
                return;
            }
            if (ShowResultPanel != null) ShowResultPanel.Visible = true;
            if (ShowResultControl != null) ShowResultControl.Visible = true;
            if (SearchExecuteEvent != null) SearchExecuteEvent(content);
        }

        private void BtnDropDown_Click(object sender, EventArgs e)
        {
            if (!IsDropDownClick && items.Count < 2) return;
            menu.Items.Clear();
            foreach (SkinDropDownItem item in items)
            {
                SkinDropDownItem current = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text) { Checked = item.Selected };
                menuItem.Click += delegate { Choose(current); };
                menu.Items.Add(menuItem);
            }
            menu.Show(this, new Point(0, Height));
        }

        /// <summary>Marks an entry chosen and tells the listeners.</summary>
        private void Choose(SkinDropDownItem item)
        {
            foreach (SkinDropDownItem i in items) i.Selected = i == item;
            if (DropDownSelectEvent != null) DropDownSelectEvent(item);
        }
    }

    /// <summary>A rich text box of the skin.</summary>
    public class SkinChatRichTextBox : RichTextBox
    {
    }

    /// <summary>A numeric up-down with a base colour for its frame.</summary>
    public class SkinNumericUpDown : NumericUpDown
    {
        private Color baseColor = Color.FromArgb(97, 159, 215);

        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(baseColor)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>A picture of a random verification code the user must type; a click draws a new one.</summary>
    public class SkinCode : Control
    {
        private static readonly Random random = new Random();

        public SkinCode()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            VcArray = "2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,J,K,M,N,P,Q,R,S,T,U,V,W,X,Y".Split(',');
            Color_BackGround = new[] { Color.White };
        }

        public string CodeStr { get; set; }
        public Image CodeImg { get; set; }
        public Color[] Color_BackGround { get; set; }
        public string[] VcArray { get; set; }

        /// <summary>Makes a new four-character code from VcArray and draws it.</summary>
        public void NewCode()
        {
            string code = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                code += VcArray[random.Next(VcArray.Length)];
            }
            CodeStr = code;
            int w = Math.Max(1, Width), h = Math.Max(1, Height);
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color_BackGround[random.Next(Color_BackGround.Length)]);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                for (int i = 0; i < 6; i++)
                {
                    using (Pen pen = new Pen(Color.FromArgb(random.Next(150, 220), random.Next(150, 220), random.Next(150, 220))))
                        g.DrawLine(pen, random.Next(w), random.Next(h), random.Next(w), random.Next(h));
                }
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, h * 0.5f), FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    for (int i = 0; i < code.Length; i++)
                    {
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(random.Next(20, 120), random.Next(20, 120), random.Next(20, 120))))
                            g.DrawString(code[i].ToString(), font, brush, 2 + i * (w - 4) / code.Length, random.Next(0, Math.Max(1, h / 4)));
                    }
                }
            }
            Image old = CodeImg;
            CodeImg = bmp;
            if (old != null && old != bmp) old.Dispose();
            Invalidate();
        }

        /// <summary>Shown without a picture (the designer's image says nothing): draws a code at once, so the user sees the one CodeStr holds.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (SkinTools.IsBlank(CodeImg)) NewCode();
        }

        protected override void OnClick(EventArgs e)
        {
            NewCode();
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CodeImg != null) e.Graphics.DrawImage(CodeImg, ClientRectangle);
        }
    }
}
