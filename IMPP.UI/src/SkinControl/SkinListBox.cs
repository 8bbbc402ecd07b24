using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>An entry of a SkinListBox: the text shown, the text for the mouse-over and a tag.</summary>
    public class SkinListBoxItem
    {
        public string Text { get; set; }
        public string HoverText { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The entry the mouse is on.</summary>
    public class ListBoxItemEventArgs : EventArgs
    {
        public ListBoxItemEventArgs(SkinListBoxItem mouseOnBoxItem)
        {
            MouseOnBoxItem = mouseOnBoxItem;
        }

        public SkinListBoxItem MouseOnBoxItem { get; private set; }
    }

    /// <summary>A list box drawing its rows in alternate colours, the selected and the mouse-over row in colours of their own.</summary>
    public class SkinListBox : ListBox
    {
        public delegate void ListBoxItemEventHandler(object sender, ListBoxItemEventArgs e);

        public event ListBoxItemEventHandler MouseEnterBoxItem;
        public event ListBoxItemEventHandler MouseLeaveBoxItem;

        private int hoverIndex = -1;
        private readonly SkinListBoxItemCollection items;

        public SkinListBox()
        {
            items = new SkinListBoxItemCollection(base.Items);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 24;
            RowBackColor1 = Color.White;
            RowBackColor2 = Color.White;
            SelectedColor = Color.FromArgb(205, 230, 250);
            MouseColor = Color.FromArgb(221, 240, 255);
            BorderColor = Color.FromArgb(173, 173, 173);
            ImageVisble = true;
        }

        /// <summary>The entries; an entry is read back as the SkinListBoxItem it was added as.</summary>
        public new SkinListBoxItemCollection Items
        {
            get { return items; }
        }

        public Image Back { get; set; }
        public Color BorderColor { get; set; }
        public Color RowBackColor1 { get; set; }
        public Color RowBackColor2 { get; set; }
        public Color SelectedColor { get; set; }
        public Color MouseColor { get; set; }
        /// <summary>Draw a dot before each entry.</summary>
        public bool ImagePoint { get; set; }
        public bool ImageVisble { get; set; }
        public bool ItemBorderVisble { get; set; }
        /// <summary>Blend the selected colour into the row colour.</summary>
        public bool ItemBlendMode { get; set; }
        /// <summary>Draw the border round the list.</summary>
        public bool Palace { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            Graphics g = e.Graphics;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = e.Index % 2 == 0 ? RowBackColor1 : RowBackColor2;
            if (selected) back = ItemBlendMode ? Blend(back, SelectedColor) : SelectedColor;
            else if (e.Index == hoverIndex) back = MouseColor;
            using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, e.Bounds);
            object item = base.Items[e.Index];
            int x = e.Bounds.X + 4;
            if (ImagePoint && ImageVisble)
            {
                g.FillEllipse(Brushes.Gray, x, e.Bounds.Y + e.Bounds.Height / 2 - 2, 4, 4);
                x += 8;
            }
            TextRenderer.DrawText(g, item.ToString(), Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            if (ItemBorderVisble)
            {
                using (Pen pen = new Pen(BorderColor)) g.DrawRectangle(pen, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            }
        }

        private static Color Blend(Color a, Color b)
        {
            return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexFromPoint(e.Location);
            if (index == hoverIndex) return;
            SetHover(index);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHover(-1);
        }

        private void SetHover(int index)
        {
            int old = hoverIndex;
            hoverIndex = index;
            if (old >= 0 && old < Items.Count && MouseLeaveBoxItem != null) MouseLeaveBoxItem(this, new ListBoxItemEventArgs(Items[old]));
            if (index >= 0 && index < Items.Count && MouseEnterBoxItem != null) MouseEnterBoxItem(this, new ListBoxItemEventArgs(Items[index]));
            Invalidate();
        }
    }

    /// <summary>A SkinListBox's entries: the list box's own, each read back as its SkinListBoxItem.</summary>
    public class SkinListBoxItemCollection : System.Collections.IEnumerable
    {
        private readonly ListBox.ObjectCollection inner;

        internal SkinListBoxItemCollection(ListBox.ObjectCollection inner)
        {
            this.inner = inner;
        }

        public int Count
        {
            get { return inner.Count; }
        }

        public SkinListBoxItem this[int index]
        {
            get { return inner[index] as SkinListBoxItem; }
        }

        public int Add(object item)
        {
            return inner.Add(item);
        }

        public void AddRange(object[] items)
        {
            inner.AddRange(items);
        }

        public void Clear()
        {
            inner.Clear();
        }

        public void Remove(object item)
        {
            inner.Remove(item);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return inner.GetEnumerator();
        }
    }

    /// <summary>A tree view of the skin.</summary>
    public class SkinTreeView : TreeView
    {
    }

    /// <summary>A data grid with the skin's header and cell colours.</summary>
    public class SkinDataGridView : DataGridView
    {
        public SkinDataGridView()
        {
            EnableHeadersVisualStyles = false;
            BorderStyle = BorderStyle.None;
            TitleBackColorBegin = Color.White;
            TitleBackColorEnd = Color.FromArgb(235, 235, 235);
        }

        public Color AlternatingCellBackColor
        {
            get { return AlternatingRowsDefaultCellStyle.BackColor; }
            set { AlternatingRowsDefaultCellStyle.BackColor = value; }
        }

        /// <summary>The lines between the cells.</summary>
        public Color SkinGridColor
        {
            get { return GridColor; }
            set { GridColor = value; }
        }

        public Color DefaultCellBackColor
        {
            get { return DefaultCellStyle.BackColor; }
            set { DefaultCellStyle.BackColor = value; }
        }

        public Font ColumnFont
        {
            get { return DefaultCellStyle.Font; }
            set { DefaultCellStyle.Font = value; }
        }

        public Color ColumnForeColor
        {
            get { return DefaultCellStyle.ForeColor; }
            set { DefaultCellStyle.ForeColor = value; }
        }

        public Color ColumnSelectBackColor
        {
            get { return DefaultCellStyle.SelectionBackColor; }
            set { DefaultCellStyle.SelectionBackColor = value; }
        }

        public Color ColumnSelectForeColor
        {
            get { return DefaultCellStyle.SelectionForeColor; }
            set { DefaultCellStyle.SelectionForeColor = value; }
        }

        public Font HeadFont
        {
            get { return ColumnHeadersDefaultCellStyle.Font; }
            set { ColumnHeadersDefaultCellStyle.Font = value; }
        }

        public Color HeadForeColor
        {
            get { return ColumnHeadersDefaultCellStyle.ForeColor; }
            set { ColumnHeadersDefaultCellStyle.ForeColor = value; }
        }

        public Color HeadSelectForeColor
        {
            get { return ColumnHeadersDefaultCellStyle.SelectionForeColor; }
            set { ColumnHeadersDefaultCellStyle.SelectionForeColor = value; }
        }

        /// <summary>An image drawn as the column headers' back; without one they get a vertical gradient.</summary>
        public Image TitleBack { get; set; }
        public Color TitleBackColorBegin { get; set; }
        public Color TitleBackColorEnd { get; set; }

        /// <summary>An Icon in an image column is shown as its bitmap (Mono's image cell turns no Icon into an Image and throws while painting).</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.Value is Icon icon && e.DesiredType == typeof(Image))
            {
                e.Value = icon.ToBitmap();
                e.FormattingApplied = true;
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || e.CellBounds.Width <= 0 || e.CellBounds.Height <= 0) return;
            if (TitleBack != null) e.Graphics.DrawImage(TitleBack, e.CellBounds);
            else
            {
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.CellBounds, TitleBackColorBegin, TitleBackColorEnd, 90f))
                    e.Graphics.FillRectangle(brush, e.CellBounds);
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Background);
            e.Handled = true;
        }
    }

    /// <summary>How a SkinTrackBar draws: from its track and bar images, or in its base colour.</summary>
    public enum HSLTrackBarStyle
    {
        Nomal,
        Img
    }

    /// <summary>A track bar drawn from a track image and a bar (thumb) image, or in its base colour.</summary>
    public class SkinTrackBar : TrackBar
    {
        public SkinTrackBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BaseColor = Color.FromArgb(97, 159, 215);
            AutoSize = false;
        }

        public Image Track { get; set; }
        public Image Bar { get; set; }
        public HSLTrackBarStyle BarStyle { get; set; }
        public Color BaseColor { get; set; }

        private Rectangle BarBounds
        {
            get
            {
                Size bar = !SkinTools.IsBlank(Bar) && BarStyle == HSLTrackBarStyle.Img ? Bar.Size : new Size(10, 10);
                int range = Math.Max(1, Maximum - Minimum);
                int x = (int)((long)(Width - bar.Width) * (Value - Minimum) / range);
                return new Rectangle(x, (Height - bar.Height) / 2, bar.Width, bar.Height);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) SetValueAt(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) SetValueAt(e.X);
        }

        private void SetValueAt(int x)
        {
            int barWidth = BarBounds.Width;
            int span = Math.Max(1, Width - barWidth);
            int v = Minimum + (int)Math.Round((double)(x - barWidth / 2) * (Maximum - Minimum) / span);
            Value = Math.Max(Minimum, Math.Min(Maximum, v));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor == Color.Transparent && Parent != null ? Parent.BackColor : BackColor);
            Rectangle bar = BarBounds;
            if (BarStyle == HSLTrackBarStyle.Img && !SkinTools.IsBlank(Track))
            {
                g.DrawImage(Track, new Rectangle(0, (Height - Track.Height) / 2, Width, Track.Height));
            }
            else
            {
                g.FillRectangle(Brushes.LightGray, 0, Height / 2 - 2, Width, 4);
                using (SolidBrush b = new SolidBrush(BaseColor)) g.FillRectangle(b, 0, Height / 2 - 2, bar.X + bar.Width / 2, 4);
            }
            if (BarStyle == HSLTrackBarStyle.Img && !SkinTools.IsBlank(Bar)) g.DrawImage(Bar, bar);
            else
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (SolidBrush b = new SolidBrush(BaseColor)) g.FillEllipse(b, bar);
            }
        }
    }

    /// <summary>
    /// Gives a scrolling control the skin's scroll bars. The standard scroll bars are kept as they are
    /// (they scroll the same); the helper takes the control by its handle.
    /// </summary>
    public class ScrollBarHelper
    {
        public ScrollBarHelper()
        {
        }

        public ScrollBarHelper(IntPtr handle)
        {
            control = Control.FromHandle(handle);
        }

        private readonly Control control;
    }
}
