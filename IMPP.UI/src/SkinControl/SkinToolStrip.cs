using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>A tool strip drawn with the skin's colours and rounded item backs.</summary>
    public class SkinToolStrip : ToolStrip
    {
        public SkinToolStrip()
        {
            Back = Color.White;
            Base = Color.White;
            BaseFore = Color.Black;
            BaseHoverFore = Color.White;
            BaseItemHover = Color.FromArgb(200, 230, 250);
            BaseItemPressed = Color.FromArgb(170, 210, 240);
            BaseItemBorder = Color.FromArgb(150, 190, 220);
            BaseItemSplitter = Color.FromArgb(200, 200, 200);
            Fore = Color.Black;
            HoverFore = Color.Black;
            ItemHover = Color.FromArgb(200, 230, 250);
            ItemPressed = Color.FromArgb(170, 210, 240);
            ItemBorder = Color.FromArgb(150, 190, 220);
            TitleColor = Color.FromArgb(97, 159, 215);
            Arrow = Color.Black;
            DropDownImageSeparator = Color.FromArgb(200, 200, 200);
            ItemRadius = 4;
            ItemRadiusStyle = RoundStyle.All;
            Renderer = new SkinToolStripRenderer(this);
        }

        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Rectangle BackRectangle { get; set; }
        public Color Base { get; set; }
        public Color BaseFore { get; set; }
        public bool BaseForeAnamorphosis { get; set; }
        public int BaseForeAnamorphosisBorder { get; set; }
        public Color BaseForeAnamorphosisColor { get; set; }
        public Point BaseForeOffset { get; set; }
        public Color BaseHoverFore { get; set; }
        public bool BaseItemAnamorphosis { get; set; }
        public Color BaseItemBorder { get; set; }
        public bool BaseItemBorderShow { get; set; }
        public Image BaseItemDown { get; set; }
        public Color BaseItemHover { get; set; }
        public Image BaseItemMouse { get; set; }
        public Image BaseItemNorml { get; set; }
        public Color BaseItemPressed { get; set; }
        public int BaseItemRadius { get; set; }
        public RoundStyle BaseItemRadiusStyle { get; set; }
        public Color BaseItemSplitter { get; set; }
        /// <summary>A tab control whose pages the strip's buttons switch.</summary>
        public TabControl BindTabControl { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        /// <summary>Draw the drop-downs with the same colours as the strip.</summary>
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnItemClicked(e);
            if (BindTabControl != null)
            {
                int index = Items.IndexOf(e.ClickedItem);
                if (index >= 0 && index < BindTabControl.TabCount) BindTabControl.SelectedIndex = index;
            }
        }
    }

    /// <summary>A context menu drawn with the skin's colours and rounded item backs.</summary>
    public class SkinContextMenuStrip : ContextMenuStrip
    {
        public SkinContextMenuStrip()
        {
            Back = Color.White;
            Base = Color.White;
            Fore = Color.Black;
            HoverFore = Color.Black;
            ItemHover = Color.FromArgb(221, 240, 255);
            ItemPressed = Color.FromArgb(200, 230, 250);
            ItemBorder = Color.FromArgb(150, 190, 220);
            ItemSplitter = Color.FromArgb(220, 220, 220);
            TitleColor = Color.FromArgb(97, 159, 215);
            Arrow = Color.Black;
            DropDownImageSeparator = Color.FromArgb(220, 220, 220);
            ItemRadius = 4;
            ItemRadiusStyle = RoundStyle.All;
            Renderer = new SkinToolStripRenderer(this);
        }

        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Color Base { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public Color ItemSplitter { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
    }

    /// <summary>Draws a SkinToolStrip or SkinContextMenuStrip with its colours.</summary>
    internal class SkinToolStripRenderer : ToolStripProfessionalRenderer
    {
        private readonly ToolStrip strip;

        public SkinToolStripRenderer(ToolStrip strip)
        {
            this.strip = strip;
            RoundedEdges = false;
        }

        private SkinToolStrip Tool { get { return strip as SkinToolStrip; } }
        private SkinContextMenuStrip Menu { get { return strip as SkinContextMenuStrip; } }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Color back = Tool != null ? Tool.Back : Menu.Back;
            int radius = Tool != null ? Tool.BackRadius : Menu.BackRadius;
            RoundStyle style = Tool != null ? Tool.RadiusStyle : Menu.RadiusStyle;
            if (back == Color.Transparent || back.A == 0)
            {
                // no colour of its own: the strip's BackColor (or its parent, through a transparent one) shows
                return;
            }
            SkinTools.FillBack(e.Graphics, e.AffectedBounds, back, radius, style);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (Menu != null)
            {
                using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
                    e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            DrawItemBack(e);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            DrawItemBack(e);
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            DrawItemBack(e);
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            DrawItemBack(e);
        }

        private void DrawItemBack(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            if (!item.Selected && !item.Pressed && !(item is ToolStripButton && ((ToolStripButton)item).Checked)) return;
            Rectangle rect = new Rectangle(1, 1, item.Width - 2, item.Height - 2);
            bool isTool = Tool != null && item.Owner == strip;
            Image image = isTool ? (item.Pressed ? Tool.BaseItemDown : Tool.BaseItemMouse) : null;
            if (!SkinTools.IsBlank(image))
            {
                e.Graphics.DrawImage(image, rect);
                return;
            }
            Color color = isTool ? (item.Pressed ? Tool.BaseItemPressed : Tool.BaseItemHover)
                : Tool != null ? (item.Pressed ? Tool.ItemPressed : Tool.ItemHover)
                : (item.Pressed ? Menu.ItemPressed : Menu.ItemHover);
            int radius = Tool != null ? (isTool ? Tool.BaseItemRadius : Tool.ItemRadius) : Menu.ItemRadius;
            RoundStyle style = Tool != null ? (isTool ? Tool.BaseItemRadiusStyle : Tool.ItemRadiusStyle) : Menu.ItemRadiusStyle;
            SkinTools.FillBack(e.Graphics, rect, color, radius, style);
            bool border = Tool != null ? (isTool ? Tool.BaseItemBorderShow : Tool.ItemBorderShow) : Menu.ItemBorderShow;
            if (border)
            {
                SkinTools.DrawBorder(e.Graphics, rect, Tool != null ? (isTool ? Tool.BaseItemBorder : Tool.ItemBorder) : Menu.ItemBorder, radius, style);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            bool hot = e.Item.Selected || e.Item.Pressed;
            if (Tool != null && e.Item.Owner == strip) e.TextColor = hot ? Tool.BaseHoverFore : Tool.BaseFore;
            else if (Tool != null) e.TextColor = hot ? Tool.HoverFore : Tool.Fore;
            else e.TextColor = hot ? Menu.HoverFore : Menu.Fore;
            if (!e.Item.Enabled) e.TextColor = SystemColors.GrayText;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            if (!SkinTools.IsBlank(e.Image) || item.IsOnDropDown || item.DisplayStyle != ToolStripItemDisplayStyle.Image)
            {
                base.OnRenderItemImage(e);
                return;
            }
            // a button shown only by its picture, which says nothing: a frame with the first letter of its name
            Rectangle r = Rectangle.Inflate(e.ImageRectangle, -1, -1);
            string name = !string.IsNullOrEmpty(item.ToolTipText) ? item.ToolTipText : item.Text;
            if (r.Width <= 0 || r.Height <= 0) return;
            SkinTools.DrawBorder(e.Graphics, r, Tool != null ? Tool.BaseItemBorder : Menu.ItemBorder, 3, RoundStyle.All);
            if (!string.IsNullOrEmpty(name))
            {
                TextRenderer.DrawText(e.Graphics, name.Substring(0, 1), item.Font, r, item.Enabled ? (Tool != null ? Tool.BaseFore : Menu.Fore) : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
            }
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = Tool != null ? Tool.Arrow : Menu.Arrow;
            base.OnRenderArrow(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            Color color = Tool != null ? Tool.BaseItemSplitter : Menu.ItemSplitter;
            using (Pen pen = new Pen(color))
            {
                Rectangle r = e.Item.ContentRectangle;
                if (e.Vertical) e.Graphics.DrawLine(pen, r.Width / 2, r.Top + 2, r.Width / 2, r.Bottom - 2);
                else e.Graphics.DrawLine(pen, r.Left + 24, r.Height / 2, r.Right - 2, r.Height / 2);
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            Color color = Tool != null ? Tool.DropDownImageSeparator : Menu.DropDownImageSeparator;
            using (SolidBrush b = new SolidBrush(Menu != null ? Menu.Back : Color.White)) e.Graphics.FillRectangle(b, e.AffectedBounds);
            using (Pen pen = new Pen(color)) e.Graphics.DrawLine(pen, e.AffectedBounds.Right, e.AffectedBounds.Top, e.AffectedBounds.Right, e.AffectedBounds.Bottom);
        }
    }
}
