using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.UI.SkinControl
{
    /// <summary>The client platform a contact is signed in from.</summary>
    public enum PlatformType
    {
        None,
        Computer,
        Web,
        Gul
    }

    /// <summary>A group of a ChatListBox: a header the user opens and closes, holding its entries (sub-items).</summary>
    public class ChatListItem
    {
        /// <summary>What kind of group this is.</summary>
        public enum GroupType
        {
            NormlGroup,
            GroupNormal,
            MyContactsGroup,
            CustomGroup,
            MyJoin,
            MyOwner,
            WorkGroup
        }

        private string text;
        private bool isOpen;
        private readonly ChatListSubItemCollection subItems;

        public ChatListItem()
        {
            subItems = new ChatListSubItemCollection(this);
            IsGroupChildMove = true;
        }

        public string Text
        {
            get { return text; }
            set { text = value; Redraw(); }
        }

        public object Tag { get; set; }
        /// <summary>The header's place in the list's content (scroll offset not applied).</summary>
        public Rectangle Bounds { get; set; }

        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; Relayout(); }
        }

        public ChatListSubItemCollection SubItems
        {
            get { return subItems; }
        }

        public ChatListBox OwnerChatListBox { get; set; }
        public GroupType ItemGroupType { get; set; }
        /// <summary>The header is hidden for a moment while it twinkles.</summary>
        public bool IsTwinkleHide { get; set; }
        /// <summary>How many of its entries are twinkling (unread messages).</summary>
        public int TwinkleSubItemNumber { get; set; }
        /// <summary>Entries may be dragged into and out of this group (the default).</summary>
        public bool IsGroupChildMove { get; set; }
        public bool IsHideAddGroupBtn { get; set; }
        /// <summary>Keep the entries sorted by status as they are added.</summary>
        public bool IsSort { get; set; }

        /// <summary>A copy holding the same entries, to walk while the group itself changes.</summary>
        public ChatListItem Clone()
        {
            ChatListItem item = new ChatListItem();
            item.text = text;
            item.isOpen = isOpen;
            item.Tag = Tag;
            item.Bounds = Bounds;
            item.OwnerChatListBox = OwnerChatListBox;
            item.ItemGroupType = ItemGroupType;
            item.IsTwinkleHide = IsTwinkleHide;
            item.TwinkleSubItemNumber = TwinkleSubItemNumber;
            item.IsGroupChildMove = IsGroupChildMove;
            item.IsHideAddGroupBtn = IsHideAddGroupBtn;
            item.IsSort = IsSort;
            item.subItems.list.AddRange(subItems.list);
            return item;
        }

        internal void Relayout()
        {
            if (OwnerChatListBox != null) OwnerChatListBox.RefreshList();
        }

        internal void Redraw()
        {
            if (OwnerChatListBox != null) OwnerChatListBox.Invalidate();
        }

        /// <summary>The entries of a group.</summary>
        public class ChatListSubItemCollection : IEnumerable<ChatListSubItem>
        {
            private readonly ChatListItem owner;
            internal readonly List<ChatListSubItem> list = new List<ChatListSubItem>();

            internal ChatListSubItemCollection(ChatListItem owner)
            {
                this.owner = owner;
            }

            public int Count
            {
                get { return list.Count; }
            }

            public ChatListSubItem this[int index]
            {
                get { return list[index]; }
            }

            private void Attach(ChatListSubItem item)
            {
                if (item == null) throw new ArgumentNullException("item");
                item.OwnerListItem = owner;
            }

            public void Add(ChatListSubItem item)
            {
                Attach(item);
                if (owner.IsSort)
                {
                    InsertByStatus(item);
                }
                else
                {
                    list.Add(item);
                }
                owner.Relayout();
            }

            /// <summary>Adds the entry after the last one of the same or a better status.</summary>
            public void AddAccordingToStatus(ChatListSubItem item)
            {
                Attach(item);
                InsertByStatus(item);
                owner.Relayout();
            }

            private void InsertByStatus(ChatListSubItem item)
            {
                int index = list.FindIndex(s => s.CompareTo(item) > 0);
                if (index < 0) list.Add(item); else list.Insert(index, item);
            }

            public void Insert(int index, ChatListSubItem item)
            {
                Attach(item);
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
                owner.Relayout();
            }

            public bool Remove(ChatListSubItem item)
            {
                bool removed = list.Remove(item);
                if (removed)
                {
                    if (owner.OwnerChatListBox != null && owner.OwnerChatListBox.SelectSubItem == item)
                    {
                        owner.OwnerChatListBox.SelectSubItem = null;
                    }
                    owner.Relayout();
                }
                return removed;
            }

            public void Clear()
            {
                list.Clear();
                if (owner.OwnerChatListBox != null && owner.OwnerChatListBox.SelectSubItem != null && owner.OwnerChatListBox.SelectSubItem.OwnerListItem == owner)
                {
                    owner.OwnerChatListBox.SelectSubItem = null;
                }
                owner.Relayout();
            }

            /// <summary>Sorts the entries by status (online first), keeping the order within a status.</summary>
            public void Sort()
            {
                List<ChatListSubItem> sorted = list.OrderBy(s => s, Comparer<ChatListSubItem>.Default).ToList();
                list.Clear();
                list.AddRange(sorted);
                owner.Relayout();
            }

            public IEnumerator<ChatListSubItem> GetEnumerator() { return list.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
        }
    }

    /// <summary>An entry of a ChatListBox group: a contact, room or conversation with head image, name, status and message text.</summary>
    public class ChatListSubItem : IComparable<ChatListSubItem>
    {
        public enum UserStatus
        {
            Default,
            Online,
            Away,
            Leave = Away,
            Absent = Away,
            Invisible,
            Hidden = Invisible,
            Offline,
            OffLine = Offline
        }

        public enum UserAudioStatus
        {
            None,
            NormalStatus,
            Joining,
            Opened,
            Closed,
            Disabled,
            Disable,
            Mute,
            Speak,
            Talking,
            TalkButSilence,
            HisSilence,
            Touch,
            Tips,
            Exception
        }

        public enum UserAfflication
        {
            None,
            Normal,
            Owner,
            owner,
            Administrator,
            admin
        }

        public enum UserHasGroupAuth
        {
            HasAuth,
            True = HasAuth,
            UnAuth,
            False = UnAuth,
            UnChat
        }

        private UserStatus status = UserStatus.Online;
        private string displayName;
        private string personalMsg;
        private Image headImage;
        private bool isTwinkle;

        public ChatListSubItem()
        {
            Sortable = true;
        }

        public ChatListSubItem(string nicName, string displayName, string personalMsg) : this()
        {
            NicName = nicName;
            this.displayName = displayName;
            this.personalMsg = personalMsg;
        }

        public object Tag { get; set; }
        public uint ID { get; set; }
        /// <summary>The key the program finds the entry by (a JID).</summary>
        public string OnlyGuid { get; set; }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; Redraw(); }
        }

        public string NicName { get; set; }
        public bool IsShowNicName { get; set; }

        public Image HeadImage
        {
            get { return headImage; }
            set { headImage = value; Redraw(); }
        }

        public Rectangle HeadRect { get; set; }
        /// <summary>The entry's place in the list's content (scroll offset not applied).</summary>
        public Rectangle Bounds { get; set; }

        public string PersonalMsg
        {
            get { return personalMsg; }
            set { personalMsg = value; Redraw(); }
        }

        public string PersonalDeptName { get; set; }

        public UserStatus Status
        {
            get { return status; }
            set { status = value; Redraw(); }
        }

        public UserAudioStatus AudioStatus { get; set; }
        public bool IsJoinedAudioChat { get; set; }
        public UserAfflication Afflication { get; set; }
        public UserHasGroupAuth HasGroupAuth { get; set; }

        /// <summary>The head image blinks (an unread message).</summary>
        public bool IsTwinkle
        {
            get { return isTwinkle; }
            set
            {
                isTwinkle = value;
                if (!value) IsTwinkleHide = false;
                if (OwnerListItem != null && OwnerListItem.OwnerChatListBox != null) OwnerListItem.OwnerChatListBox.UpdateTwinkle();
            }
        }

        public bool IsTwinkleHide { get; set; }
        public bool IsVip { get; set; }
        public string IpAddress { get; set; }
        public int TcpPort { get; set; }
        public int UpdPort { get; set; }
        public string LastMessageDate { get; set; }
        public PlatformType PlatformTypes { get; set; }
        public ChatListItem OwnerListItem { get; set; }
        /// <summary>The list box control the entry belongs to.</summary>
        public Control Parent { get; set; }
        public bool Sortable { get; set; }
        public bool IsInterconnect { get; set; }
        public bool IsChildGroup { get; set; }
        /// <summary>Where the audio-status or child-group icon is drawn, in the list's coordinates as last drawn.</summary>
        public Rectangle GroupTipRectangle { get; set; }

        internal static int StatusRank(UserStatus status)
        {
            switch (status)
            {
                case UserStatus.Online:
                case UserStatus.Default:
                    return 0;
                case UserStatus.Away:
                    return 2;
                case UserStatus.Invisible:
                case UserStatus.Offline:
                default:
                    return 3;
            }
        }

        /// <summary>Online entries come before away ones, before offline ones; an entry not Sortable keeps its place.</summary>
        public int CompareTo(ChatListSubItem other)
        {
            if (other == null) return -1;
            if (!Sortable || !other.Sortable) return 0;
            return StatusRank(status).CompareTo(StatusRank(other.status));
        }

        private void Redraw()
        {
            if (OwnerListItem != null) OwnerListItem.Redraw();
        }
    }

    /// <summary>The group the mouse is on.</summary>
    public class ChatListItemEventArgs : EventArgs
    {
        public ChatListItemEventArgs(ChatListItem mouseOnItem)
        {
            MouseOnItem = mouseOnItem;
        }

        public ChatListItem MouseOnItem { get; private set; }
    }

    /// <summary>The entry the mouse is on.</summary>
    public class ChatListSubItemEventArgs : EventArgs
    {
        public ChatListSubItemEventArgs(ChatListSubItem mouseOnSubItem)
        {
            MouseOnSubItem = mouseOnSubItem;
        }

        public ChatListSubItem MouseOnSubItem { get; private set; }
    }
}
