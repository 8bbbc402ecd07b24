using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Common;
using IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using SELTEVIK.IMPP.DAL;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    /// <summary>
    /// 最近会话：字段、构造、加载、消息到达和未读数
    /// </summary>
    public partial class UCRecentChat : ChatListBox
    {
        /// <summary>阅后即焚入口的类型与它在列表中的键</summary>
        private const string READ_BURNED = "READ_BURNED";
        private const string READ_BURNED_JID = "read_burned";

        /// <summary>最多保留的最近会话数</summary>
        private const int MAX_RECENT_COUNT = 50;

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>列表唯一的一组：全部最近会话</summary>
        private ChatListItem thisChatItems;

        /// <summary>最近会话，以 PersonId 为键</summary>
        private Dictionary<string, tblRecent> m_oDicRecent = new Dictionary<string, tblRecent>();

        private readonly object m_oLock = new object();

        /// <summary>等待加入列表的消息，由 UpdateRecentMessage 线程逐条取出</summary>
        private readonly Queue _queue = new Queue();
        private readonly ManualResetEvent _event = new ManualResetEvent(false);

        /// <summary>每个会话最后收到的消息ID（撤回时比对）</summary>
        private readonly Hashtable hstable = Hashtable.Synchronized(new Hashtable());

        private UserInfo myUserInfo;
        private StatusMonitor mStatusMonitor;

        /// <summary>验证消息汇总行的键</summary>
        private string _authInfoJid = "sys_msg_validation";
        /// <summary>还没有验证消息汇总行：下一条验证消息新建一行</summary>
        private bool _isAuthInfo = true;
        private bool _IsAuthInfoFlag = true;
        private bool _readBurnedFlag = true;

        /// <summary>运维助手的账号标识，会话显示为“指令消息”</summary>
        private string _robotProperty;

        private object _deleteType;
        private tblRecent _deleteRecent;
        private ChatListSubItem selectSubitem;

        /// <summary>首次加载后为联系人注册一次昵称变化</summary>
        private bool _isOnLoad = true;

        private System.Windows.Forms.Timer _timerShowTip;
        private FrmShowTipCommon _frmShowTipCommon;
        private ChatListSubItem _chatListSubItem;
        private ChatListSubItem _oldChatListSubItem;
        private string showMsgBackup = string.Empty;

        public UCRecentChat()
        {
            this.mStatusMonitor = IMPPManager.Instance.GetStatusMonitor();

            this._timerShowTip = new System.Windows.Forms.Timer();
            this._timerShowTip.Interval = 500;
            this._timerShowTip.Tick += new EventHandler(this.timerTip_Tick);

            IMPPManager.Instance.RosterManager.RosterAdded += new RosterAddedHandler(UCRecentChat_RosterAdded);
            IMPPManager.Instance.RosterManager.RosterRemoved += new RosterRemovedHandler(UCRecentChat_RosterRemoved);
            IMPPManager.Instance.GetMessageCenter().OnRecentlyMessageArrived += UCRecentChat_OnRecentlyMessageArrived;
            IMPPManager.Instance.GetMessageCenter().OnMessageSended += UCRecentChat_OnMessageSended;
            IMPPManager.Instance.GetMessageCenter().OnMessageConsumed += UCRecentChat_OnMessageConsumed;
            IMPPManager.Instance.GetMessageCenter().OnMessageArrived += UCRecentChat_OnMessageArrived;
            IMPPManager.Instance.GetRecentManager().OnUserRecentRemoved += UCRecentChat_OnUserRecentRemoved;
            IMPPManager.Instance.GetRecentManager().OnChatRoomRecentRemoved += UCRecentChat_OnChatRoomRecentRemoved;
            IMPPManager.Instance.MucManager.GroupNameChanged += MucManager_GroupNameChanged;
            FetchBackProcessor.GetInstance().FetchBackEvent += UCRecentChat_FetchBackEvent;
            frmFileSendForwarding.FileForwardCompleted += frmFileSendForwarding_FileForwardCompleted;
            CustomEffigyManager.CustomEffigyPublicChanged += new CustomEffigyChangedHandler(CustomEffigyManager_CustomEffigyChanged);
            ChatRecordDbHelper.DeleteMessageRecord += new ChatRecordDbHelper.DeleteMessageRecordHandler(ChatRecordDbHelper_DeleteMessageRecord);
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted += new WorkGroupExtendManager.LoadExtendCompleteDelegate(UCRecentChat_LoadExtendCompleted);
            this.MouseClick += new MouseEventHandler(UCRecentChat_MouseClick);
            this.MouseDoubleClick += new MouseEventHandler(UCRecentChat_MouseDoubleClick);
            this.MouseEnterSubItemText += new ChatListSubItemEventHandler(UCRecentChat_MouseEnterSubItemText);
            this.MouseEnterSignature += new ChatListSubItemEventHandler(UCChatRecent_MouseEnterSignature);
            this.MouseLeaveSubItemContains += new ChatListSubItemEventHandler(UCRecentChat_MouseLeaveSubItemContains);
            this.Disposed += new EventHandler(UCRecentChat_Disposed);

            // 新消息由一个后台线程逐条加入列表
            Thread thread = new Thread(UpdateRecentMessage);
            thread.IsBackground = true;
            thread.Name = "UCRecentChat.UpdateRecentMessage";
            thread.Start();
        }

        #region 加载

        /// <summary>
        /// 从本地库加载最近会话（登录后在后台线程调用）
        /// </summary>
        public void Load()
        {
            myUserInfo = IMPPManager.Instance.UserInfo;
            if (Config.BaseConfig != null)
            {
                _robotProperty = Config.BaseConfig.MaintenanceAssistant();
            }
            if (thisChatItems == null)
            {
                thisChatItems = new ChatListItem();
                thisChatItems.Text = "最近联系人";
                thisChatItems.IsSort = false;
                thisChatItems.IsOpen = true;
                thisChatItems.IsGroupChildMove = false;
                thisChatItems.OwnerChatListBox = this;
                InvokeOnUI(() =>
                {
                    this.IconSizeMode = ChatListItemIcon._40X40;
                    this.ChatListBoxEnum = ChatListBoxEnum.RecentChat;
                    this.Items.Add(thisChatItems);
                });
            }

            List<ChatListSubItem> subItems = new List<ChatListSubItem>();
            // 有阅后即焚权限时，第一行固定为阅后即焚入口
            if (UserAuthorityManager.HasAuthority(AuthorityName.ShowBurnMode))
            {
                tblRecent burn = new tblRecent();
                burn.Id = Guid.NewGuid().ToString();
                burn.FType = READ_BURNED;
                burn.LastMsg = string.Empty;
                burn.ActionTime = DateTime.Now;
                ChatListSubItem burnItem = CreateSubItem(thisChatItems, burn);
                if (burnItem != null)
                {
                    burnItem.LastMessageDate = string.Empty;
                    subItems.Add(burnItem);
                    // 阅后即焚的提示只写在这一行
                    IMPPManager.Instance.GetMessageCenter().OnMsgReadBurnArrive += UCRecentChat_OnMsgReadBurnArrive;
                    MessageReadBurnManage.GetInstance().OnMsgReadBurnConsumed += UCRecentChat_OnMsgReadBurnConsumed;
                    MessageReadBurnManage.GetInstance().OnMsgReadBurnRefreshList += UCRecentChat_SetItem;
                }
            }

            // 本地保存的验证消息汇总为一行
            List<WorkGroupAuth> auths = IMPPDAL.Instance.SearchSysMsg(string.Empty, 1, 0);
            List<tblRecent> recents = IMPPDAL.Instance.GetRecentMsg(MAX_RECENT_COUNT.ToString()) ?? new List<tblRecent>();
            if (auths != null && auths.Count > 0)
            {
                tblRecent validation = new tblRecent();
                validation.Id = auths[0].SessionID;
                validation.FType = "VALIDATION";
                validation.LastMsg = PersonAuthManager.GetInstance().InitGetLastMessage(auths);
                validation.ActionTime = auths[0].ApplyDateTime;
                int index = recents.FindIndex(r => r.ActionTime < validation.ActionTime);
                recents.Insert(index < 0 ? recents.Count : index, validation);
            }

            foreach (tblRecent recent in recents)
            {
                if (recent.PersonId != null && m_oDicRecent.ContainsKey(recent.PersonId))
                {
                    continue;
                }
                if (recent.LastMsg == null)
                {
                    recent.LastMsg = string.Empty;
                }
                if ("PERSON" == recent.FType)
                {
                    recent.UserInfo = UserInfoManager.getUserInfo(recent.PersonId, true);
                }
                // a discussion is kept without its name: it is named as an arriving message names it
                if (string.IsNullOrEmpty(recent.PersonName) && recent.PersonId != null)
                {
                    recent.PersonName = fnGetObjectName(recent, ref recent.nSex);
                }
                ChatListSubItem item = CreateSubItem(thisChatItems, recent);
                if (item == null)
                {
                    continue;
                }
                UpdateInterconnectGroupIcon(item);
                subItems.Add(item);
                if (!recent._IsAuthInfo)
                {
                    m_oDicRecent[recent.PersonId] = recent;
                }
            }

            InvokeOnUI(() =>
            {
                foreach (ChatListSubItem item in subItems)
                {
                    thisChatItems.SubItems.Add(item);
                }
                this.Invalidate();
            });

            // 联系人的备注名在列表建好后注册一次
            BackgroundWorker backgroundWorkerDelay = new BackgroundWorker();
            backgroundWorkerDelay.DoWork += backgroundWorkerDelay_DoWork;
            backgroundWorkerDelay.RunWorkerAsync();
        }

        /// <summary>
        /// 重新加载最近会话（重新登录后）
        /// </summary>
        public void RepeatLoad()
        {
            InvokeOnUI(() =>
            {
                if (thisChatItems != null)
                {
                    thisChatItems.SubItems.Clear();
                }
            });
            foreach (tblRecent recent in m_oDicRecent.Values.ToList())
            {
                if (recent.UserInfo != null)
                {
                    mStatusMonitor.RemoveMonitoredObject(recent.UserInfo.Jid);
                }
            }
            m_oDicRecent.Clear();
            _isAuthInfo = true;
            _isOnLoad = true;
            Load();
        }

        /// <summary>
        /// 验证消息已在验证窗口中查看：清空缓存的验证消息
        /// </summary>
        public static void EmptyListData()
        {
            _workVeriMessage.Clear();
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

        #endregion

        #region 消息

        /// <summary>
        /// 收到一条消息（也由会话窗口在发送、撤回后调用）：排队加入最近会话
        /// </summary>
        public void UCRecentChat_OnRecentlyMessageArrived(Chat pChat, XmppMessage pMessage)
        {
            if (pChat == null || pMessage == null)
            {
                return;
            }
            hstable[pChat] = pMessage.id;
            RecentMessageModel model = new RecentMessageModel(pChat, pMessage, "成功接收文件：“");
            lock (_queue.SyncRoot)
            {
                _queue.Enqueue(model);
            }
            _event.Set();
        }

        /// <summary>
        /// 会话窗口未打开时收到消息：重绘未读数
        /// </summary>
        private void UCRecentChat_OnMessageArrived(Chat pChat, XmppMessage pMessage)
        {
            this.Invalidate();
        }

        /// <summary>
        /// 工作组改名：最近会话中的名称随之改变
        /// </summary>
        private void MucManager_GroupNameChanged(ChatRoom chatRoom, GroupNameChangedMessage message)
        {
            if (chatRoom == null || message == null || string.IsNullOrEmpty(message.GroupName))
            {
                return;
            }
            InvokeOnUI(() =>
            {
                foreach (ChatListSubItem item in GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid()))
                {
                    item.DisplayName = message.GroupName;
                    tblRecent recent = item.Tag as tblRecent;
                    if (recent != null)
                    {
                        recent.PersonName = message.GroupName;
                    }
                }
            });
        }

        /// <summary>
        /// 联系人的在线状态变化：更新头像与状态
        /// </summary>
        public void fMonitoredObject_OnStatusChanged(MonitoredObject fMonitoredObject, string fStatus)
        {
            if (this.IsDisposed || fMonitoredObject == null)
            {
                return;
            }
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new OnStatusChangedUIDelegate(fMonitoredObject_OnStatusChanged), fMonitoredObject, fStatus);
                return;
            }
            foreach (ChatListSubItem item in GetSubItemsByOnlyGuid(fMonitoredObject.mJid))
            {
                tblRecent recent = item.Tag as tblRecent;
                if (recent == null || recent.FType != "PERSON")
                {
                    continue;
                }
                CustomEffigyType type;
                switch (fStatus)
                {
                    case "chat":
                        type = CustomEffigyType.Online_56;
                        item.Status = ChatListSubItem.UserStatus.Online;
                        break;
                    case "xa":
                        type = CustomEffigyType.Leave_56;
                        item.Status = ChatListSubItem.UserStatus.Away;
                        break;
                    default:
                        type = CustomEffigyType.Offline_56;
                        item.Status = ChatListSubItem.UserStatus.Offline;
                        break;
                }
                UserInfo userInfo = recent.UserInfo ?? UserInfoManager.getUserInfo(fMonitoredObject.mJid, true);
                if (userInfo != null && !(userInfo.Jid == IMPPManager.Instance.UserInfo.Jid && Business.RosterContacts.RosterContactsManager.IsClientDevices))
                {
                    item.HeadImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, type);
                }
            }
            this.Invalidate();
        }

        #endregion

        #region 未读数

        /// <summary>
        /// 一行的未读消息数：验证消息、阅后即焚，或会话中窗口未取走的消息
        /// </summary>
        private int GetMessageCount(string jid)
        {
            if (string.IsNullOrEmpty(jid))
            {
                return 0;
            }
            if (jid == _authInfoJid)
            {
                return GroupAuthManager.GetInstance().GetMessageCount();
            }
            if (jid == READ_BURNED_JID)
            {
                return MessageReadBurnManage.GetInstance().GetReadBurnMessageCount();
            }
            foreach (Chat chat in IMPPManager.Instance.GetMessageCenter().GetChatList())
            {
                string chatJid = null;
                if (chat is P2PChat && chat.OtherJid != null)
                {
                    chatJid = chat.OtherJid.getBareJid();
                }
                else if (chat is ChatRoom)
                {
                    chatJid = ((ChatRoom)chat).ChatRoomJid.getBareJid();
                }
                if (chatJid == jid)
                {
                    return chat.UnReadQueue.Count + chat.MessageQueeue.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// 在每行右侧画出未读消息数
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (thisChatItems == null || !thisChatItems.IsOpen)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (ChatListSubItem item in thisChatItems.SubItems.ToArray())
            {
                int count = GetMessageCount(item.OnlyGuid);
                if (count <= 0)
                {
                    continue;
                }
                string text = count > 99 ? "99+" : count.ToString();
                Size size = TextRenderer.MeasureText(text, this.Font);
                int width = Math.Max(18, size.Width + 4);
                Rectangle bounds = item.Bounds;
                Rectangle badge = new Rectangle(bounds.Right - width - 8, bounds.Bottom - 22 - chatVScroll.Value, width, 18);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(240, 80, 60)))
                {
                    g.FillEllipse(brush, badge);
                }
                TextRenderer.DrawText(g, text, this.Font, badge, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        #endregion
    }
}
