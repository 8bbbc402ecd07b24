using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Framework.Utils;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    /// <summary>
    /// 工作组列表：字段、构造、加载与分类切换
    /// </summary>
    public partial class UCWorkGroup : ChatListBox, IMucInviteListener
    {
        /// <summary>登录用户的全部工作组和讨论组</summary>
        private List<ChatRoom> chatRoomList = new List<ChatRoom>();

        /// <summary>各群成员的身份（成员 -> 群 JID），用来发现自己身份的变化</summary>
        private readonly Dictionary<Occupant, string> dicAffiliation = new Dictionary<Occupant, string>();
        private readonly object _occupantStatusChangedLocker = new object();

        /// <summary>列表已关闭（主界面退出时）</summary>
        public bool isClose;

        public UCWorkGroup()
        {
            IMPPManager.Instance.RosterManager.RosterAdded += new RosterAddedHandler(this.RosterManager_RosterAdded);
            IMPPManager.Instance.MucManager.ChatCreated += new ChatManager.ChatCreatedHandler(this.ChatCreated);
            IMPPManager.Instance.MucManager.NewChatRoomCreated += new MucManager.NewChatRoomCreatedHandler(UCWorkGroup_NewChatRoomCreated);
            IMPPManager.Instance.MucManager.GroupNameChanged += new MucManager.GroupNameChangedHandler(MucManager_GroupNameChanged);
            IMPPManager.Instance.Connection.OnReConnectOk += new XMPPConnection.OnReConnectOkHandler(this.OnReConnectOk);
            IMPPManager.Instance.Connection.OnConnectError += new XMPPConnection.OnConnectErrorHandler(this.OnConnectError);
            IMPPManager.Instance.MucManager.addMucInviteListener(this);
            IMPPManager.Instance.BookMarkManager.BookMarkRemoved += new BookMarkRemovedHander(UCWorkGroup_BookMarkRemoved);
            IMPPManager.Instance.GetMessageCenter().OnMessageArrived += new MessageCenter.MessageArrivedHandler(UCWorkGroup_OnMessageArrived);
            IMPPManager.Instance.GetMessageCenter().OnMessageConsumed += new MessageCenter.MessageConsumedHandler(UCWorkGroup_OnMessageConsumed);
            CustomEffigyManager.CustomEffigyPublicChanged += new CustomEffigyChangedHandler(this.CustomEffigyManager_CustomEffigyChanged);
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted += new WorkGroupExtendManager.LoadExtendCompleteDelegate(UCWorkGroup_LoadExtendCompleted);
            this.Disposed += new EventHandler(UCWorkGroup_Disposed);
        }

        /// <summary>
        /// 取得登录用户的工作组列表，建立分类（登录后在后台线程调用）
        /// </summary>
        public void InitChatRoomList()
        {
            bool loadAll;
            List<ChatRoom> rooms = UtilsChat.GetLoginChatRoomList(out loadAll);
            // 同一个群只保留一次
            chatRoomList = rooms.GroupBy(r => r.ChatRoomJid.getBareJid()).Select(g => g.First()).ToList();
            ShowWorkGroupClass();
        }

        /// <summary>
        /// 加入各群并加载成员与扩展信息；成员加载完成后群出现在列表中
        /// </summary>
        public void LoadChatRoomDetail()
        {
            InitMUCService();
            try
            {
                WorkGroupExtendManager.GetInstance().LoadWorkGroupExtendInfos(chatRoomList.ToList());
            }
            catch (Exception ex)
            {
                Loger.Error("UCWorkGroup.LoadChatRoomDetail", ex);
            }
        }

        /// <summary>
        /// 切换显示的分类：0 工作组，1 讨论组
        /// </summary>
        public void SwitchGroupType(int index)
        {
            if (myCreateChatListItem == null)
            {
                return;
            }
            this.Items.Clear();
            if (index == 1)
            {
                this.Items.AddRange(new ChatListItem[] { discussChatListItem, otherDiscussChatListItem });
            }
            else
            {
                this.Items.AddRange(new ChatListItem[] { myCreateChatListItem, myJoinChatListItem });
            }
            this.Invalidate();
        }

        /// <summary>
        /// 自己在群中的身份变了：把群移到对应的分类
        /// </summary>
        private void EditGroupSubItem(ChatRoom chatRoom)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => EditGroupSubItem(chatRoom)));
                return;
            }
            string roomJid = chatRoom.ChatRoomJid.getBareJid();
            foreach (ChatListItem group in new[] { myCreateChatListItem, myJoinChatListItem, discussChatListItem, otherDiscussChatListItem })
            {
                foreach (ChatListSubItem subItem in GetSubItemsByTagItem(group, roomJid))
                {
                    group.SubItems.Remove(subItem);
                }
            }
            ShowGroupItem(chatRoom);
        }
    }
}
