using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.status;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    /// <summary>
    /// 联系人：花名册按分组列出（“我的联系人”在前），每人带备注名、状态和头像；
    /// 双击打开会话，右击联系人弹出联系人菜单，可拖到别的分组
    /// </summary>
    public class UCRoster : ChatListBox
    {
        private const string DefaultGroup = "我的联系人";
        private const string DeviceGroup = "我的设备";
        private const string StrangerGroup = "pc_stranger_group";

        /// <summary>已有的分组名（新建分组时用来避免重名）</summary>
        public List<string> TempList { get; private set; }

        /// <summary>为 true 时列表取得焦点</summary>
        public bool IsFoucs
        {
            get { return this.Focused; }
            set
            {
                if (value)
                {
                    this.Focus();
                }
            }
        }

        public UCRoster()
        {
            TempList = new List<string>();
            this.ChatListBoxEnum = ChatListBoxEnum.Single;
            RosterManager rosterManager = IMPPManager.Instance.RosterManager;
            rosterManager.RosterAdded += new RosterAddedHandler(RosterManager_RosterAdded);
            rosterManager.RosterRemoved += new RosterRemovedHandler(RosterManager_RosterRemoved);
            rosterManager.OnRosterGroupChanged += new RosterGroupChangedHandler(RosterManager_OnRosterGroupChanged);
            StatusCachePool.GetInstance().StatusChangeNotify += new StatusNotifyHandler(StatusCachePool_StatusChangeNotify);
            this.Disposed += new EventHandler(UCRoster_Disposed);
        }

        private void UCRoster_Disposed(object sender, EventArgs e)
        {
            RosterManager rosterManager = IMPPManager.Instance.RosterManager;
            rosterManager.RosterAdded -= new RosterAddedHandler(RosterManager_RosterAdded);
            rosterManager.RosterRemoved -= new RosterRemovedHandler(RosterManager_RosterRemoved);
            rosterManager.OnRosterGroupChanged -= new RosterGroupChangedHandler(RosterManager_OnRosterGroupChanged);
            StatusCachePool.GetInstance().StatusChangeNotify -= new StatusNotifyHandler(StatusCachePool_StatusChangeNotify);
            foreach (MyRoster roster in IMPPManager.Instance.RosterList)
            {
                roster.NickChanged -= new NickChangeHandler(Roster_NickChanged);
            }
        }

        #region 加载

        /// <summary>
        /// 向服务器取花名册和联系人资料，按分组建立列表（登录后在后台线程调用）
        /// </summary>
        public void InitRoster()
        {
            RosterManager rosterManager = IMPPManager.Instance.RosterManager;
            List<MyRoster> rosters = rosterManager.getRoster() ?? rosterManager.RosterList;
            rosters = rosters.ToList();

            // 联系人资料一次取回
            List<UserInfo> userInfos = UserInfoManager.GetUserInfoList(rosters.Select(r => r.Jid.getBareJid()).ToList());
            List<UserInfo> rosterUserInfos = new List<UserInfo>();
            foreach (MyRoster roster in rosters)
            {
                UserInfo userInfo = userInfos.FirstOrDefault(u => string.Equals(u.Jid, roster.Jid.getBareJid(), StringComparison.OrdinalIgnoreCase));
                roster.UserInfo = userInfo;
                if (userInfo != null && GroupOf(roster) != StrangerGroup)
                {
                    rosterUserInfos.Add(userInfo);
                }
                roster.NickChanged += new NickChangeHandler(Roster_NickChanged);
            }
            IMPPManager.Instance.RosterList = rosters;
            IMPPManager.Instance.RosterUserInfoList = rosterUserInfos;

            List<string> groupNames = new List<string>();
            groupNames.Add(DefaultGroup);
            groupNames.AddRange(rosterManager.Groups.Where(g => g != DefaultGroup && g != DeviceGroup && g != StrangerGroup));

            List<ChatListItem> groups = new List<ChatListItem>();
            foreach (string groupName in groupNames)
            {
                ChatListItem group = NewGroup(groupName);
                foreach (MyRoster roster in rosters.Where(r => GroupOf(r) == groupName && r.UserInfo != null))
                {
                    group.SubItems.Add(CreateSubItem(roster));
                }
                group.SubItems.Sort();
                groups.Add(group);
            }
            if (RosterContactsManager.IsClientDevices)
            {
                ChatListItem device = NewGroup(DeviceGroup);
                device.SubItems.Add(CreateDeviceSubItem());
                groups.Add(device);
            }

            InvokeOnUI(() =>
            {
                this.Items.Clear();
                this.TempList.Clear();
                foreach (ChatListItem group in groups)
                {
                    group.OwnerChatListBox = this;
                    this.Items.Add(group);
                    this.TempList.Add(group.Text);
                }
                this.Invalidate();
            });
        }

        /// <summary>联系人所在的分组（第一个分组；没有分组的在“我的联系人”）</summary>
        private static string GroupOf(MyRoster roster)
        {
            return roster.Groups != null && roster.Groups.Count > 0 && !string.IsNullOrEmpty(roster.Groups[0]) ? roster.Groups[0] : DefaultGroup;
        }

        private ChatListItem NewGroup(string groupName)
        {
            ChatListItem group = new ChatListItem();
            group.Text = groupName;
            group.IsOpen = groupName == DefaultGroup;
            group.IsSort = true;
            group.ItemGroupType = groupName == DefaultGroup ? ChatListItem.GroupType.MyContactsGroup : ChatListItem.GroupType.CustomGroup;
            group.IsGroupChildMove = groupName != DeviceGroup;
            group.OwnerChatListBox = this;
            return group;
        }

        private ChatListSubItem CreateSubItem(MyRoster roster)
        {
            UserInfo userInfo = (UserInfo)roster.UserInfo;
            ChatListSubItem subItem = new ChatListSubItem();
            subItem.OnlyGuid = userInfo.Jid;
            subItem.NicName = userInfo.Id;
            subItem.IsShowNicName = false;
            subItem.DisplayName = RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid, userInfo.Name);
            subItem.PersonalMsg = userInfo.DeptName;
            subItem.Tag = userInfo;
            subItem.PlatformTypes = PlatformType.None;
            SetStatus(subItem, StatusCachePool.GetInstance().GetStatus(userInfo.Jid).Show);
            return subItem;
        }

        /// <summary>自己的其它设备（我的手机）</summary>
        private ChatListSubItem CreateDeviceSubItem()
        {
            UserInfo me = IMPPManager.Instance.UserInfo;
            ChatListSubItem subItem = new ChatListSubItem();
            subItem.OnlyGuid = me.Jid;
            subItem.DisplayName = RosterContactsManager.MyDeviceName;
            subItem.Tag = me;
            StatusEntity status = StatusCachePool.GetInstance().GetStatus(me.Jid);
            bool online = status.MyDeviceStatus != "away";
            subItem.Status = online ? ChatListSubItem.UserStatus.Online : ChatListSubItem.UserStatus.Offline;
            subItem.HeadImage = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource(online ? "head_Info_device_online_56" : "head_Info_device_offline_56");
            return subItem;
        }

        /// <summary>
        /// 按出席状态（chat 在线、xa 离开、dnd 请勿打扰、away 离线）设置状态与头像
        /// </summary>
        private static void SetStatus(ChatListSubItem subItem, string show)
        {
            UserInfo userInfo = subItem.Tag as UserInfo;
            CustomEffigyType type;
            switch (show)
            {
                case "chat":
                case "dnd":
                    subItem.Status = ChatListSubItem.UserStatus.Online;
                    type = CustomEffigyType.Online_56;
                    break;
                case "xa":
                    subItem.Status = ChatListSubItem.UserStatus.Away;
                    type = CustomEffigyType.Leave_56;
                    break;
                default:
                    subItem.Status = ChatListSubItem.UserStatus.Offline;
                    type = CustomEffigyType.Offline_56;
                    break;
            }
            if (userInfo != null)
            {
                subItem.HeadImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, type);
            }
        }

        private void InvokeOnUI(Action action)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>取分组，没有则建一个</summary>
        private ChatListItem GetOrAddGroup(string groupName)
        {
            ChatListItem group = GetChatListItemByText(groupName);
            if (group == null)
            {
                group = NewGroup(groupName);
                this.Items.Add(group);
                if (!TempList.Contains(groupName))
                {
                    TempList.Add(groupName);
                }
            }
            return group;
        }

        private void RemoveSubItems(string jid)
        {
            foreach (ChatListItem group in this.Items.ToList())
            {
                foreach (ChatListSubItem subItem in group.SubItems.Where(s => s.OnlyGuid == jid && group.Text != DeviceGroup).ToList())
                {
                    group.SubItems.Remove(subItem);
                }
            }
        }

        #endregion

        #region 花名册与状态变化

        /// <summary>加了好友（对方同意或服务器推送了新的联系人）</summary>
        private void RosterManager_RosterAdded(MyRoster roster)
        {
            if (roster == null || GroupOf(roster) == StrangerGroup)
            {
                return;
            }
            string jid = roster.Jid.getBareJid();
            UserInfo userInfo = roster.UserInfo as UserInfo ?? UserInfoManager.getUserInfo(jid, true);
            if (userInfo == null)
            {
                return;
            }
            roster.UserInfo = userInfo;
            roster.NickChanged -= new NickChangeHandler(Roster_NickChanged);
            roster.NickChanged += new NickChangeHandler(Roster_NickChanged);
            lock (IMPPManager.Instance.RosterList)
            {
                if (!IMPPManager.Instance.RosterList.Contains(roster))
                {
                    IMPPManager.Instance.RosterList.Add(roster);
                }
            }
            lock (IMPPManager.Instance.RosterUserInfoList)
            {
                if (!IMPPManager.Instance.RosterUserInfoList.Exists(u => u.Jid == jid))
                {
                    IMPPManager.Instance.RosterUserInfoList.Add(userInfo);
                }
            }
            InvokeOnUI(() =>
            {
                RemoveSubItems(jid);
                GetOrAddGroup(GroupOf(roster)).SubItems.Add(CreateSubItem(roster));
                this.Invalidate();
            });
        }

        /// <summary>删除了好友</summary>
        private void RosterManager_RosterRemoved(MyRoster roster)
        {
            if (roster == null)
            {
                return;
            }
            string jid = roster.Jid.getBareJid();
            roster.NickChanged -= new NickChangeHandler(Roster_NickChanged);
            lock (IMPPManager.Instance.RosterList)
            {
                IMPPManager.Instance.RosterList.Remove(roster);
            }
            lock (IMPPManager.Instance.RosterUserInfoList)
            {
                IMPPManager.Instance.RosterUserInfoList.RemoveAll(u => u.Jid == jid);
            }
            InvokeOnUI(() =>
            {
                RemoveSubItems(jid);
                this.Invalidate();
            });
        }

        /// <summary>联系人移到了别的分组</summary>
        private void RosterManager_OnRosterGroupChanged(MyRoster roster, string newGroup, string oldGroup)
        {
            if (roster == null)
            {
                return;
            }
            if (newGroup == StrangerGroup)
            {
                RosterManager_RosterRemoved(roster);
                return;
            }
            if (roster.UserInfo == null)
            {
                roster.UserInfo = UserInfoManager.getUserInfo(roster.Jid.getBareJid(), true);
            }
            if (roster.UserInfo == null)
            {
                return;
            }
            InvokeOnUI(() =>
            {
                RemoveSubItems(roster.Jid.getBareJid());
                ChatListItem group = GetOrAddGroup(newGroup);
                group.SubItems.Add(CreateSubItem(roster));
                group.SubItems.Sort();
                this.Invalidate();
            });
        }

        /// <summary>备注名改了</summary>
        private void Roster_NickChanged(MyRoster roster)
        {
            string jid = roster.Jid.getBareJid();
            InvokeOnUI(() =>
            {
                foreach (ChatListSubItem subItem in GetSubItemsByOnlyGuid(jid))
                {
                    UserInfo userInfo = subItem.Tag as UserInfo;
                    if (userInfo != null && subItem.OwnerListItem != null && subItem.OwnerListItem.Text != DeviceGroup)
                    {
                        subItem.DisplayName = RosterRemarksManager.GetRosterRemarksByJid(jid, userInfo.Name);
                    }
                }
                this.Invalidate();
            });
        }

        /// <summary>联系人的状态变了：换头像和状态，在线的排到前面</summary>
        private void StatusCachePool_StatusChangeNotify(StatusEntity status)
        {
            if (status == null || this.IsDisposed)
            {
                return;
            }
            InvokeOnUI(() =>
            {
                foreach (ChatListSubItem subItem in GetSubItemsByOnlyGuid(status.Jid))
                {
                    if (subItem.OwnerListItem == null)
                    {
                        continue;
                    }
                    if (subItem.OwnerListItem.Text == DeviceGroup)
                    {
                        ChatListSubItem device = CreateDeviceSubItem();
                        subItem.Status = device.Status;
                        subItem.HeadImage = device.HeadImage;
                        continue;
                    }
                    SetStatus(subItem, status.Show);
                    subItem.OwnerListItem.SubItems.Sort();
                }
                this.Invalidate();
            });
        }

        #endregion

        #region 鼠标

        /// <summary>
        /// 双击联系人打开会话
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ChatListSubItem subItem = this.SelectSubItem;
            if (e.Button != MouseButtons.Left || subItem == null || !subItem.Bounds.Contains(e.X, e.Y + chatVScroll.Value))
            {
                return;
            }
            UserInfo userInfo = subItem.Tag as UserInfo;
            if (userInfo == null)
            {
                return;
            }
            Jid jid = new Jid(userInfo.Jid);
            if (!UtilsForm.CheckInterConnection(jid) || !UtilsForm.CheckP2PChatInterworking(userInfo))
            {
                return;
            }
            UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, userInfo.Jid, null, null) as P2PChat, false);
        }

        /// <summary>
        /// 右击联系人弹出联系人菜单（分组的菜单由外层面板处理）
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ChatListSubItem subItem = this.SelectSubItem;
            if (e.Button != MouseButtons.Right || subItem == null || !subItem.Bounds.Contains(e.X, e.Y + chatVScroll.Value))
            {
                return;
            }
            UserInfo userInfo = subItem.Tag as UserInfo;
            if (userInfo == null || (subItem.OwnerListItem != null && subItem.OwnerListItem.Text == DeviceGroup))
            {
                return;
            }
            UserContextMenuFactory.BuildContextMenu(UserContextMenuFactory.ContextMenuType.Roster, userInfo, null).Show(this, e.X, e.Y);
        }

        #endregion
    }
}
