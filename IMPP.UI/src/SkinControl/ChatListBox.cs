using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI.SkinClass;

namespace IMPP.UI.SkinControl
{
    /// <summary>What a ChatListBox lists.</summary>
    public enum ChatListBoxEnum
    {
        Single,
        Multi,
        Discussion,
        RecentChat,
        Recent,
        FastFind,
        MultiAVMember
    }

    /// <summary>The size of the head images of a ChatListBox.</summary>
    public enum ChatListItemIcon
    {
        Small,
        Image16,
        Image32,
        Size30,
        _40X40,
        IntervalJID_40,
        Path,
        IconIsloadPicture
    }

    /// <summary>
    /// The contact and conversation list: groups (ChatListItem) the user opens and closes, each holding entries
    /// (ChatListSubItem) drawn with head image, name, status and message text; it scrolls, selects, lets entries
    /// be dragged between groups, and tells which part of an entry or group the mouse is on.
    /// </summary>
    public class ChatListBox : Control
    {
        public delegate void ChatListItemEventHandler(object sender, ChatListItemEventArgs e);
        public delegate void ChatListSubItemEventHandler(object sender, ChatListSubItemEventArgs e);
        public delegate void ChatListItemButtonEventHandler(object sender, MouseEventArgs e);

        public event ChatListSubItemEventHandler MouseEnterHead;
        public event ChatListSubItemEventHandler MouseLeaveHead;
        public event ChatListSubItemEventHandler MouseEnterUserAffi;
        public event ChatListSubItemEventHandler MouseEnterSubItemText;
        public event ChatListSubItemEventHandler MouseEnterSignature;
        public event ChatListSubItemEventHandler MouseEnterChildGroupAuth;
        public event ChatListSubItemEventHandler MouseEnterChildGroupChat;
        public event ChatListSubItemEventHandler MouseLeaveSubItemContains;
        public event ChatListItemEventHandler MouseEnterItemText;
        public event ChatListItemEventHandler MouseEnterAddRect;
        public event ChatListItemEventHandler MouseEnterGroupRect;
        public event ChatListItemEventHandler MouseLeaveItemContains;
        public event ChatListItemButtonEventHandler ChatListItemButtonClick;
        public event ChatListItemButtonEventHandler GroupBtnClick;
        /// <summary>Raised when the list is scrolled to its end.</summary>
        public event EventHandler MoveToBottom;

        private const int ItemHeight = 25;
        private const int ButtonSize = 16;
        private readonly ChatListItemCollection items;
        private readonly ChatVScroll vScroll;
        private readonly Timer twinkleTimer = new Timer();
        private ChatListItem selectItem;
        private ChatListSubItem selectSubItem;
        private ChatListItem mouseOnItem;
        private ChatListSubItem mouseOnSubItem;
        private string mouseOnPart;
        private ChatListItemIcon iconSizeMode = ChatListItemIcon._40X40;
        private ChatListSubItem dragSubItem;
        private Point dragStart;
        private bool dragging;
        private int contentHeight;
        internal bool needLayout;

        public ChatListBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            items = new ChatListItemCollection(this);
            vScroll = new ChatVScroll(this);
            BackColor = Color.White;
            ItemColor = Color.White;
            SubItemColor = Color.White;
            ItemMouseOnColor = Color.FromArgb(235, 242, 249);
            SubItemMouseOnColor = Color.FromArgb(221, 240, 255);
            SubItemSelectColor = Color.FromArgb(205, 230, 250);
            SubItemSelectGraphicsColor = Color.Empty;
            ArrowColor = Color.DarkGray;
            VipFontColor = Color.Red;
            ScrollSliderDefaultColor = Color.FromArgb(195, 200, 203);
            ScrollSliderDownColor = Color.FromArgb(131, 134, 136);
            DrawHorizontalOffset = 0;
            DrawHeadSpace = 1;
            twinkleTimer.Interval = 400;
            twinkleTimer.Tick += TwinkleTimer_Tick;
        }

        #region list

        public ChatListItemCollection Items
        {
            get { return items; }
        }

        /// <summary>The group of the selected entry, or the header last clicked.</summary>
        public ChatListItem SelectItem
        {
            get { return selectItem; }
            set { selectItem = value; Invalidate(); }
        }

        public ChatListSubItem SelectSubItem
        {
            get { return selectSubItem; }
            set
            {
                selectSubItem = value;
                if (value != null && value.OwnerListItem != null) selectItem = value.OwnerListItem;
                Invalidate();
            }
        }

        /// <summary>The list's vertical scroll bar.</summary>
        public ChatVScroll chatVScroll
        {
            get { return vScroll; }
        }

        /// <summary>Every entry, in every group, whose OnlyGuid is the one given.</summary>
        public ChatListSubItem[] GetSubItemsByOnlyGuid(string onlyGuid)
        {
            List<ChatListSubItem> found = new List<ChatListSubItem>();
            foreach (ChatListItem item in items)
            {
                foreach (ChatListSubItem sub in item.SubItems)
                {
                    if (sub.OnlyGuid == onlyGuid) found.Add(sub);
                }
            }
            return found.ToArray();
        }

        public ChatListItem GetChatListItemByText(string text)
        {
            foreach (ChatListItem item in items)
            {
                if (item.Text == text) return item;
            }
            return null;
        }

        public ChatListItem GetChatListItemByTag(object tag)
        {
            foreach (ChatListItem item in items)
            {
                if (item.Tag != null && item.Tag.Equals(tag)) return item;
            }
            return null;
        }

        /// <summary>The date shown beside an entry of a recent-conversation list.</summary>
        public virtual string GetLastMessageDate(string onlyGuid)
        {
            ChatListSubItem sub = GetSubItemsByOnlyGuid(onlyGuid).FirstOrDefault();
            return sub == null ? string.Empty : sub.LastMessageDate;
        }

        #endregion

        #region appearance and settings

        public ChatListBoxEnum ChatListBoxEnum { get; set; }

        public ChatListItemIcon IconSizeMode
        {
            get { return iconSizeMode; }
            set { iconSizeMode = value; RefreshList(); }
        }

        public Color ItemColor { get; set; }
        public Color ItemMouseOnColor { get; set; }
        public Color SubItemColor { get; set; }
        public Color SubItemMouseOnColor { get; set; }
        public Color SubItemSelectColor { get; set; }
        /// <summary>The colour of the bar marking the selected entry.</summary>
        public Color SubItemSelectGraphicsColor { get; set; }
        /// <summary>Whether the selected sub-item gets its bar in SubItemSelectGraphicsColor.</summary>
        public bool SubItemSelectIsShowGraphics { get; set; } = true;
        public Color ArrowColor { get; set; }
        public Color VipFontColor { get; set; }
        public Color ScrollSliderDefaultColor { get; set; }
        public Color ScrollSliderDownColor { get; set; }
        /// <summary>Draw the selected entry with a small head image.</summary>
        public bool SelectItemSmallHead { get; set; }
        /// <summary>Icons of the members' audio states, by UserAudioStatus.</summary>
        public ImageList DrawMemeberAudioStatus { get; set; }
        /// <summary>Icons of the members' duties: owner first, then administrator.</summary>
        public ImageList DrawMemeberDuty { get; set; }
        public ImageList DrawChildGroupAuth { get; set; }
        public ImageList DrawChildGroupChat { get; set; }
        /// <summary>Draw the members' duty icons.</summary>
        public bool DrawIsMemeber { get; set; }
        public int DrawHorizontalOffset { get; set; }
        public int DrawHeadSpace { get; set; }
        /// <summary>Entries may be dragged into another group.</summary>
        public bool FriendsMobile { get; set; }
        public bool IsDrop { get; set; }
        /// <summary>The kind of list the program made of this box.</summary>
        public string InstantType { get; set; }
        /// <summary>Names of the groups to open again when they are added back.</summary>
        public List<string> ListHadOpenGroup { get; set; }
        /// <summary>The menu shown on a right click on a group header.</summary>
        public ContextMenuStrip ListSubItemMenu { get; set; }
        /// <summary>The menu shown on a right click on an entry.</summary>
        public ContextMenuStrip SubItemMenu { get; set; }
        /// <summary>After an entry is dropped on another group: that group's name, and the entry's key and name.</summary>
        public string NewGroupName { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>Show the group button at the right of the group headers.</summary>
        public bool IsShowGroupBtn { get; set; }
        /// <summary>Show the add button at the right of the group headers.</summary>
        public bool ItemIsShowButton { get; set; }

        #endregion

        #region layout

        private int HeadSize
        {
            get
            {
                switch (iconSizeMode)
                {
                    case ChatListItemIcon.Small:
                    case ChatListItemIcon.Image16:
                        return 20;
                    case ChatListItemIcon.Image32:
                        return 32;
                    case ChatListItemIcon.Size30:
                        return 30;
                    default:
                        return 40;
                }
            }
        }

        private int SubItemHeight
        {
            get { return HeadSize <= 20 ? 27 : HeadSize + 14; }
        }

        private int ContentWidth
        {
            get { return Math.Max(0, Width - (vScroll.Visible ? ChatVScroll.Width : 0)); }
        }

        /// <summary>Lays the groups and entries out again and redraws.</summary>
        internal void RefreshList()
        {
            LayoutItems();
            Invalidate();
        }

        /// <summary>The recent list and the search results list their entries without group headers, all shown.</summary>
        private bool Flat
        {
            get { return ChatListBoxEnum == ChatListBoxEnum.RecentChat || ChatListBoxEnum == ChatListBoxEnum.Recent || ChatListBoxEnum == ChatListBoxEnum.FastFind; }
        }

        private bool Shown(ChatListItem item)
        {
            return Flat || item.IsOpen;
        }

        private void LayoutItems()
        {
            needLayout = false;
            int y = 0;
            int width = Width;
            for (int pass = 0; pass < 2; pass++)
            {
                y = 0;
                width = ContentWidth;
                foreach (ChatListItem item in items)
                {
                    item.Bounds = new Rectangle(0, y, width, Flat ? 0 : ItemHeight);
                    y += item.Bounds.Height;
                    if (!Shown(item)) continue;
                    foreach (ChatListSubItem sub in item.SubItems)
                    {
                        int h = SubItemHeight;
                        sub.Bounds = new Rectangle(0, y, width, h);
                        int head = HeadSize;
                        sub.HeadRect = new Rectangle(DrawHorizontalOffset + 8, y + (h - head) / 2, head, head);
                        y += h;
                    }
                }
                contentHeight = y;
                bool visible = contentHeight > Height;
                if (visible == vScroll.Visible) break;
                vScroll.Visible = visible;
            }
            vScroll.Maximum = Math.Max(0, contentHeight - Height);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RefreshList();
        }

        private void HitTest(Point p, out ChatListItem item, out ChatListSubItem sub)
        {
            item = null;
            sub = null;
            if (needLayout) LayoutItems();
            Point c = new Point(p.X, p.Y + vScroll.Value);
            foreach (ChatListItem i in items)
            {
                if (i.Bounds.Contains(c))
                {
                    item = i;
                    return;
                }
                if (!Shown(i)) continue;
                foreach (ChatListSubItem s in i.SubItems)
                {
                    if (s.Bounds.Contains(c))
                    {
                        item = i;
                        sub = s;
                        return;
                    }
                }
            }
        }

        private Rectangle AddButtonRect(ChatListItem item)
        {
            return new Rectangle(item.Bounds.Right - ButtonSize - 6, item.Bounds.Y + (ItemHeight - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        private Rectangle GroupButtonRect(ChatListItem item)
        {
            Rectangle add = AddButtonRect(item);
            return ItemIsShowButton && !item.IsHideAddGroupBtn ? new Rectangle(add.X - ButtonSize - 4, add.Y, ButtonSize, ButtonSize) : add;
        }

        private Rectangle NameRect(ChatListSubItem sub)
        {
            int x = sub.HeadRect.Right + 8;
            int h = sub.Bounds.Height;
            return new Rectangle(x, sub.Bounds.Y + (h > 30 ? 4 : 0), Math.Max(0, sub.Bounds.Right - x - 30), h > 30 ? h / 2 - 4 : h);
        }

        private Rectangle SignatureRect(ChatListSubItem sub)
        {
            Rectangle name = NameRect(sub);
            return sub.Bounds.Height > 30 ? new Rectangle(name.X, name.Bottom, name.Width, sub.Bounds.Bottom - name.Bottom - 4) : Rectangle.Empty;
        }

        private Rectangle AffiRect(ChatListSubItem sub)
        {
            return new Rectangle(sub.Bounds.Right - 24, sub.Bounds.Y + (sub.Bounds.Height - 16) / 2, 16, 16);
        }

        private Rectangle ChildGroupAuthRect(ChatListSubItem sub)
        {
            return new Rectangle(sub.Bounds.Right - 44, sub.Bounds.Y + (sub.Bounds.Height - 16) / 2, 16, 16);
        }

        /// <summary>The part of the entry or group at p: "head", "affi", "text", "signature", "auth", "chat", "add", "group", "itemtext" or "".</summary>
        private string PartAt(Point content, ChatListItem item, ChatListSubItem sub)
        {
            if (sub != null)
            {
                if (sub.HeadRect.Contains(content)) return "head";
                if (sub.IsChildGroup)
                {
                    if (DrawChildGroupAuth != null && ChildGroupAuthRect(sub).Contains(content)) return "auth";
                    if (DrawChildGroupChat != null && AffiRect(sub).Contains(content)) return "chat";
                }
                else if (AffiRect(sub).Contains(content) && sub.Afflication != ChatListSubItem.UserAfflication.None && sub.Afflication != ChatListSubItem.UserAfflication.Normal)
                {
                    return "affi";
                }
                if (NameRect(sub).Contains(content)) return "text";
                if (SignatureRect(sub).Contains(content)) return "signature";
                return string.Empty;
            }
            if (item != null)
            {
                if (ItemIsShowButton && !item.IsHideAddGroupBtn && AddButtonRect(item).Contains(content)) return "add";
                if (IsShowGroupBtn && GroupButtonRect(item).Contains(content)) return "group";
                return "itemtext";
            }
            return string.Empty;
        }

        #endregion

        #region mouse

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (vScroll.IsMouseDown)
            {
                vScroll.DragTo(e.Y);
                return;
            }
            if (dragSubItem != null && e.Button == MouseButtons.Left && FriendsMobile &&
                (Math.Abs(e.X - dragStart.X) > 4 || Math.Abs(e.Y - dragStart.Y) > 4))
            {
                dragging = true;
                Cursor = Cursors.Hand;
            }
            ChatListItem item;
            ChatListSubItem sub;
            HitTest(e.Location, out item, out sub);
            Point content = new Point(e.X, e.Y + vScroll.Value);
            string part = vScroll.Visible && e.X >= ContentWidth ? string.Empty : PartAt(content, item, sub);
            if (sub != mouseOnSubItem || (sub == null && item != mouseOnItem) || part != mouseOnPart)
            {
                ChangeMouseOn(item, sub, part);
            }
        }

        private void ChangeMouseOn(ChatListItem item, ChatListSubItem sub, string part)
        {
            ChatListItem oldItem = mouseOnItem;
            ChatListSubItem oldSub = mouseOnSubItem;
            string oldPart = mouseOnPart;
            mouseOnItem = item;
            mouseOnSubItem = sub;
            mouseOnPart = part;
            if (oldSub != null && oldPart == "head" && (sub != oldSub || part != "head") && MouseLeaveHead != null)
                MouseLeaveHead(this, new ChatListSubItemEventArgs(oldSub));
            if (oldSub != null && sub != oldSub && MouseLeaveSubItemContains != null)
                MouseLeaveSubItemContains(this, new ChatListSubItemEventArgs(oldSub));
            if (oldSub == null && oldItem != null && (sub != null || item != oldItem) && MouseLeaveItemContains != null)
                MouseLeaveItemContains(this, new ChatListItemEventArgs(oldItem));
            if (sub != null)
            {
                ChatListSubItemEventArgs args = new ChatListSubItemEventArgs(sub);
                switch (part)
                {
                    case "head": if (MouseEnterHead != null) MouseEnterHead(this, args); break;
                    case "affi": if (MouseEnterUserAffi != null) MouseEnterUserAffi(this, args); break;
                    case "text": if (MouseEnterSubItemText != null) MouseEnterSubItemText(this, args); break;
                    case "signature": if (MouseEnterSignature != null) MouseEnterSignature(this, args); break;
                    case "auth": if (MouseEnterChildGroupAuth != null) MouseEnterChildGroupAuth(this, args); break;
                    case "chat": if (MouseEnterChildGroupChat != null) MouseEnterChildGroupChat(this, args); break;
                }
            }
            else if (item != null)
            {
                ChatListItemEventArgs args = new ChatListItemEventArgs(item);
                switch (part)
                {
                    case "add": if (MouseEnterAddRect != null) MouseEnterAddRect(this, args); break;
                    case "group": if (MouseEnterGroupRect != null) MouseEnterGroupRect(this, args); break;
                    case "itemtext": if (MouseEnterItemText != null) MouseEnterItemText(this, args); break;
                }
            }
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ChangeMouseOn(null, null, null);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (vScroll.Visible && e.X >= ContentWidth)
            {
                vScroll.MouseDown(e.Y);
                base.OnMouseDown(e);
                return;
            }
            ChatListItem item;
            ChatListSubItem sub;
            HitTest(e.Location, out item, out sub);
            Point content = new Point(e.X, e.Y + vScroll.Value);
            if (sub != null)
            {
                SelectSubItem = sub;
                if (e.Button == MouseButtons.Left)
                {
                    dragSubItem = sub;
                    dragStart = e.Location;
                }
            }
            else if (item != null)
            {
                selectItem = item;
                string part = PartAt(content, item, null);
                if (e.Button == MouseButtons.Left && part == "itemtext")
                {
                    item.IsOpen = !item.IsOpen;
                }
            }
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (vScroll.IsMouseDown)
            {
                vScroll.MouseUp();
                base.OnMouseUp(e);
                return;
            }
            ChatListItem item;
            ChatListSubItem sub;
            HitTest(e.Location, out item, out sub);
            NewGroupName = null;
            UserId = null;
            UserName = null;
            ChatListItem from = dragSubItem == null ? null : dragSubItem.OwnerListItem;
            if (dragging && from != null && item != null && item != from && from.IsGroupChildMove && item.IsGroupChildMove)
            {
                // the entry moves into the group it is dropped on; the program reads the move in MouseUp
                from.SubItems.Remove(dragSubItem);
                item.SubItems.Add(dragSubItem);
                NewGroupName = item.Text;
                UserId = dragSubItem.OnlyGuid;
                UserName = dragSubItem.DisplayName;
            }
            dragging = false;
            dragSubItem = null;
            Cursor = Cursors.Default;
            if (e.Button == MouseButtons.Right)
            {
                if (sub != null && SubItemMenu != null) SubItemMenu.Show(this, e.Location);
                else if (sub == null && item != null && ListSubItemMenu != null) ListSubItemMenu.Show(this, e.Location);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            ChatListItem item;
            ChatListSubItem sub;
            HitTest(e.Location, out item, out sub);
            if (sub == null && item != null && e.Button == MouseButtons.Left)
            {
                string part = PartAt(new Point(e.X, e.Y + vScroll.Value), item, null);
                if (part == "add" && ChatListItemButtonClick != null) ChatListItemButtonClick(this, e);
                else if (part == "group" && GroupBtnClick != null) GroupBtnClick(this, e);
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            vScroll.Value -= e.Delta / 120 * SubItemHeight;
        }

        internal void OnScrolled()
        {
            Invalidate();
            if (vScroll.Maximum > 0 && vScroll.Value >= vScroll.Maximum && MoveToBottom != null)
            {
                MoveToBottom(this, EventArgs.Empty);
            }
        }

        #endregion

        #region twinkle

        internal void UpdateTwinkle()
        {
            bool any = items.Cast<ChatListItem>().Any(i => i.SubItems.Any(s => s.IsTwinkle));
            if (any && !twinkleTimer.Enabled) twinkleTimer.Start();
            if (!any && twinkleTimer.Enabled) twinkleTimer.Stop();
            Invalidate();
        }

        private void TwinkleTimer_Tick(object sender, EventArgs e)
        {
            foreach (ChatListItem item in items)
            {
                int count = 0;
                foreach (ChatListSubItem sub in item.SubItems)
                {
                    if (sub.IsTwinkle)
                    {
                        sub.IsTwinkleHide = !sub.IsTwinkleHide;
                        count++;
                    }
                }
                item.TwinkleSubItemNumber = count;
                item.IsTwinkleHide = count > 0 && !item.IsOpen && !item.IsTwinkleHide;
            }
            Invalidate();
        }

        #endregion

        #region painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (needLayout) LayoutItems();
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TranslateTransform(0, -vScroll.Value);
            Rectangle visible = new Rectangle(0, vScroll.Value, Width, Height);
            foreach (ChatListItem item in items)
            {
                if (!Flat && item.Bounds.IntersectsWith(visible)) DrawItem(g, item);
                if (!Shown(item)) continue;
                foreach (ChatListSubItem sub in item.SubItems)
                {
                    if (sub.Bounds.IntersectsWith(visible)) DrawSubItem(g, sub);
                }
            }
            g.ResetTransform();
            vScroll.Draw(g);
        }

        private void DrawItem(Graphics g, ChatListItem item)
        {
            Rectangle r = item.Bounds;
            using (SolidBrush back = new SolidBrush(item == mouseOnItem && mouseOnSubItem == null ? ItemMouseOnColor : ItemColor))
            {
                g.FillRectangle(back, r);
            }
            int cx = r.X + 10, cy = r.Y + r.Height / 2;
            Point[] arrow = item.IsOpen
                ? new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) }
                : new[] { new Point(cx - 2, cy - 4), new Point(cx - 2, cy + 4), new Point(cx + 3, cy) };
            using (SolidBrush b = new SolidBrush(ArrowColor)) g.FillPolygon(b, arrow);
            if (!item.IsTwinkleHide)
            {
                int online = item.SubItems.Count(s => ChatListSubItem.StatusRank(s.Status) < 3);
                string text = string.Format("{0} [{1}/{2}]", item.Text, online, item.SubItems.Count);
                TextRenderer.DrawText(g, text, Font, new Rectangle(r.X + 20, r.Y, r.Width - 60, r.Height), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
            if (item == mouseOnItem && mouseOnSubItem == null)
            {
                using (Pen pen = new Pen(ArrowColor, 1.5f))
                {
                    if (ItemIsShowButton && !item.IsHideAddGroupBtn)
                    {
                        Rectangle a = AddButtonRect(item);
                        g.DrawLine(pen, a.X + 3, a.Y + a.Height / 2, a.Right - 3, a.Y + a.Height / 2);
                        g.DrawLine(pen, a.X + a.Width / 2, a.Y + 3, a.X + a.Width / 2, a.Bottom - 3);
                    }
                    if (IsShowGroupBtn)
                    {
                        Rectangle gr = GroupButtonRect(item);
                        g.DrawEllipse(pen, gr.X + 3, gr.Y + 3, gr.Width - 6, gr.Height - 6);
                    }
                }
            }
        }

        private void DrawSubItem(Graphics g, ChatListSubItem sub)
        {
            Rectangle r = sub.Bounds;
            Color back = sub == selectSubItem ? SubItemSelectColor : sub == mouseOnSubItem ? SubItemMouseOnColor : SubItemColor;
            using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, r);
            if (sub == selectSubItem && SubItemSelectIsShowGraphics && SubItemSelectGraphicsColor != Color.Empty && SubItemSelectGraphicsColor.A > 0)
            {
                using (SolidBrush b = new SolidBrush(SubItemSelectGraphicsColor)) g.FillRectangle(b, r.X, r.Y, 3, r.Height);
            }
            Rectangle head = sub.HeadRect;
            if (SelectItemSmallHead && sub != selectSubItem && HeadSize > 20)
            {
                head = new Rectangle(head.X, r.Y + (r.Height - 24) / 2, 24, 24);
            }
            if (!(sub.IsTwinkle && sub.IsTwinkleHide))
            {
                if (!SkinTools.IsBlank(sub.HeadImage))
                {
                    if (ChatListSubItem.StatusRank(sub.Status) >= 3) DrawGray(g, sub.HeadImage, head);
                    else g.DrawImage(sub.HeadImage, head);
                }
                else
                {
                    using (SolidBrush b = new SolidBrush(ChatListSubItem.StatusRank(sub.Status) >= 3 ? Color.Silver : Color.FromArgb(97, 159, 215)))
                        g.FillEllipse(b, head);
                    string initial = string.IsNullOrEmpty(sub.DisplayName) ? string.Empty : sub.DisplayName.Substring(0, 1);
                    TextRenderer.DrawText(g, initial, Font, head, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            Rectangle nameRect = NameRect(sub);
            string name = sub.DisplayName ?? string.Empty;
            if (sub.IsShowNicName && !string.IsNullOrEmpty(sub.NicName) && sub.NicName != name) name += "(" + sub.NicName + ")";
            Color nameColor = sub.IsVip ? VipFontColor : ForeColor;
            string date = sub.LastMessageDate;
            if (!string.IsNullOrEmpty(date))
            {
                Size ds = TextRenderer.MeasureText(date, Font);
                TextRenderer.DrawText(g, date, Font, new Point(r.Right - ds.Width - 6, nameRect.Y), Color.Gray);
                nameRect.Width = Math.Max(0, nameRect.Width - ds.Width);
            }
            TextRenderer.DrawText(g, name, Font, nameRect, nameColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            Rectangle sign = SignatureRect(sub);
            string msg = !string.IsNullOrEmpty(sub.PersonalMsg) ? sub.PersonalMsg : sub.PersonalDeptName;
            if (!sign.IsEmpty && !string.IsNullOrEmpty(msg))
            {
                TextRenderer.DrawText(g, msg, Font, sign, Color.Gray, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
            if (sub.IsChildGroup)
            {
                DrawIcon(g, DrawChildGroupAuth, sub.HasGroupAuth == ChatListSubItem.UserHasGroupAuth.HasAuth ? 0 : 1, ChildGroupAuthRect(sub));
                DrawIcon(g, DrawChildGroupChat, sub.HasGroupAuth == ChatListSubItem.UserHasGroupAuth.UnChat ? 1 : 0, AffiRect(sub));
            }
            else
            {
                ChatListSubItem.UserAfflication duty = sub.Afflication;
                if (DrawIsMemeber && (duty == ChatListSubItem.UserAfflication.Owner || duty == ChatListSubItem.UserAfflication.owner)) DrawIcon(g, DrawMemeberDuty, 0, AffiRect(sub));
                else if (DrawIsMemeber && (duty == ChatListSubItem.UserAfflication.Administrator || duty == ChatListSubItem.UserAfflication.admin)) DrawIcon(g, DrawMemeberDuty, 1, AffiRect(sub));
                if (sub.AudioStatus != ChatListSubItem.UserAudioStatus.None)
                {
                    DrawIcon(g, DrawMemeberAudioStatus, (int)sub.AudioStatus, ChildGroupAuthRect(sub));
                }
            }
            // the icon place in the control's own coordinates (scroll applied), where the program tests a click
            Rectangle tip = ChildGroupAuthRect(sub);
            tip.Offset(0, -vScroll.Value);
            sub.GroupTipRectangle = tip;
        }

        private static void DrawIcon(Graphics g, ImageList list, int index, Rectangle rect)
        {
            if (list != null && index >= 0 && index < list.Images.Count)
            {
                g.DrawImage(list.Images[index], rect);
            }
        }

        private static void DrawGray(Graphics g, Image image, Rectangle rect)
        {
            ColorMatrix matrix = new ColorMatrix(new[]
            {
                new[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                new[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                new[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) twinkleTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The groups of a ChatListBox.</summary>
        public class ChatListItemCollection : IEnumerable<ChatListItem>
        {
            private readonly ChatListBox owner;
            private readonly List<ChatListItem> list = new List<ChatListItem>();

            internal ChatListItemCollection(ChatListBox owner)
            {
                this.owner = owner;
            }

            public int Count
            {
                get { return list.Count; }
            }

            public ChatListItem this[int index]
            {
                get { return list[index]; }
            }

            private void Attach(ChatListItem item)
            {
                if (item == null) throw new ArgumentNullException("item");
                item.OwnerChatListBox = owner;
                if (owner.ListHadOpenGroup != null && owner.ListHadOpenGroup.Contains(item.Text)) item.IsOpen = true;
            }

            public void Add(ChatListItem item)
            {
                Add(item, true);
            }

            /// <summary>Adds a group; without refresh the list is laid out again only when it is next drawn.</summary>
            public void Add(ChatListItem item, bool refresh)
            {
                Attach(item);
                list.Add(item);
                if (refresh)
                {
                    owner.RefreshList();
                    owner.UpdateTwinkle();
                }
                else
                {
                    owner.needLayout = true;
                    owner.Invalidate();
                }
            }

            public void AddRange(ChatListItem[] items)
            {
                foreach (ChatListItem item in items)
                {
                    Attach(item);
                    list.Add(item);
                }
                owner.RefreshList();
                owner.UpdateTwinkle();
            }

            public void Insert(int index, ChatListItem item)
            {
                Attach(item);
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
                owner.RefreshList();
            }

            public bool Remove(ChatListItem item)
            {
                bool removed = list.Remove(item);
                if (removed)
                {
                    if (owner.selectItem == item) owner.selectItem = null;
                    if (owner.selectSubItem != null && owner.selectSubItem.OwnerListItem == item) owner.selectSubItem = null;
                    owner.RefreshList();
                }
                return removed;
            }

            public void Clear()
            {
                list.Clear();
                owner.selectItem = null;
                owner.selectSubItem = null;
                owner.mouseOnItem = null;
                owner.mouseOnSubItem = null;
                owner.RefreshList();
                owner.UpdateTwinkle();
            }

            /// <summary>Sorts the groups by their text.</summary>
            public void Sort()
            {
                List<ChatListItem> sorted = list.OrderBy(i => i.Text, StringComparer.CurrentCulture).ToList();
                list.Clear();
                list.AddRange(sorted);
                owner.RefreshList();
            }

            public IEnumerator<ChatListItem> GetEnumerator() { return list.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
        }
    }

    /// <summary>The vertical scroll bar a ChatListBox draws at its right: Value is the scroll offset in pixels.</summary>
    public class ChatVScroll
    {
        internal const int Width = 8;
        private readonly ChatListBox owner;
        private int value;
        private int maximum;
        private int dragOffset;

        internal ChatVScroll(ChatListBox owner)
        {
            this.owner = owner;
        }

        internal bool Visible { get; set; }

        internal int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(0, value);
                if (this.value > maximum) Value = maximum;
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(0, Math.Min(maximum, value));
                if (v == this.value) return;
                this.value = v;
                owner.OnScrolled();
            }
        }

        /// <summary>The slider is being dragged.</summary>
        public bool IsMouseDown { get; private set; }

        /// <summary>Scrolls so that the slider's top is at the given y of the bar.</summary>
        public void MoveSliderToLocation(int y)
        {
            int track = owner.Height - SliderHeight;
            Value = track <= 0 ? 0 : (int)((long)Math.Max(0, y) * maximum / track);
        }

        private int SliderHeight
        {
            get
            {
                int total = maximum + owner.Height;
                return total <= 0 ? owner.Height : Math.Max(20, owner.Height * owner.Height / total);
            }
        }

        internal Rectangle SliderBounds
        {
            get
            {
                int track = owner.Height - SliderHeight;
                int top = maximum == 0 ? 0 : (int)((long)track * value / maximum);
                return new Rectangle(owner.Width - Width + 1, top, Width - 2, SliderHeight);
            }
        }

        internal void MouseDown(int y)
        {
            Rectangle slider = SliderBounds;
            if (y >= slider.Top && y < slider.Bottom)
            {
                IsMouseDown = true;
                dragOffset = y - slider.Top;
            }
            else
            {
                Value += y < slider.Top ? -owner.Height : owner.Height;
            }
            owner.Invalidate();
        }

        internal void DragTo(int y)
        {
            MoveSliderToLocation(y - dragOffset);
        }

        internal void MouseUp()
        {
            IsMouseDown = false;
            owner.Invalidate();
        }

        internal void Draw(Graphics g)
        {
            if (!Visible) return;
            using (SolidBrush b = new SolidBrush(IsMouseDown ? owner.ScrollSliderDownColor : owner.ScrollSliderDefaultColor))
            using (GraphicsPath path = IMPP.UI.SkinClass.SkinTools.CreateRoundPath(SliderBounds, 3, IMPP.UI.SkinClass.RoundStyle.All))
            {
                g.FillPath(b, path);
            }
        }
    }
}
