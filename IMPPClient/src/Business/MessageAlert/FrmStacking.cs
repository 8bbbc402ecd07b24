using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.control;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Interface;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageAlert
{
    /// <summary>
    /// 消息盒子：收集未读的聊天消息、插件通知和工作组验证通知，每个来源一行（名称、最后一条内容、条数）。
    /// 新消息到达时弹出右下角的提醒（FrmNotify）；鼠标移到托盘图标上时在托盘旁显示全部未读，
    /// 点击一行打开对应的会话或插件，消息被取走后该行消失。
    /// </summary>
    public class FrmStacking : CCSkinMain
    {
        private const int ROW_HEIGHT = 48;
        private const int WIDTH = 260;
        private const int TITLE_HEIGHT = 28;

        private static readonly List<MessageStackingUIInfo> _messageList = new List<MessageStackingUIInfo>();
        private static readonly object _lock = new object();
        private static FrmStacking _instance;
        private static FrmNotify _frmNotify;

        private readonly Timer _hideTimer = new Timer();
        private readonly Font _nameFont = new Font("微软雅黑", 9, FontStyle.Bold);
        private readonly Font _textFont = new Font("微软雅黑", 9);
        private int _hoverIndex = -1;

        public FrmStacking()
        {
            _instance = this;
            this.Name = "FrmStacking";
            this.Text = "消息盒子";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.CanResize = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.CaptionHeight = TITLE_HEIGHT;
            this.Width = WIDTH;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.White;
            if (_frmNotify == null)
            {
                _frmNotify = new FrmNotify();
            }
            // 消息从连接线程到达时要切回界面线程，窗口未显示过也要有句柄
            if (this.Handle == IntPtr.Zero)
            {
                this.CreateHandle();
            }

            MessageCenter center = IMPPManager.Instance.GetMessageCenter();
            center.OnMessageArrived += new MessageCenter.MessageArrivedHandler(Center_OnMessageArrived);
            center.OnMsgReadBurnArrive += new MessageCenter.MsgReadBurnArrivedHandler(Center_OnMsgReadBurnArrive);
            center.OnMessageConsumed += new MessageCenter.MessageConsumedHandler(Center_OnMessageConsumed);
            center.OnGroupAuthorityNotify += new GroupAuthorityNotifyHandler(Center_OnGroupAuthorityNotify);
            GroupAuthManager.GetInstance().OnGroupAuthorityConsumed += new GroupAuthorityNotifyHandler(GroupAuthManager_OnGroupAuthorityConsumed);
            PluginManager.GetInstance().PluginMessageNotify += new PluginMessageEventHandler(PluginManager_PluginMessageNotify);
            PluginManager.GetInstance().PluginMessageConsumed += new PluginMessageEventHandler(PluginManager_PluginMessageConsumed);

            // 鼠标离开托盘图标和本窗口后隐藏
            _hideTimer.Interval = 500;
            _hideTimer.Tick += new EventHandler(HideTimer_Tick);
        }

        #region 公开方法

        /// <summary>
        /// 是否有未读信息
        /// </summary>
        public bool HasInfomation()
        {
            lock (_lock)
            {
                return _messageList.Count > 0;
            }
        }

        /// <summary>
        /// 在托盘旁显示全部未读
        /// </summary>
        public void ShowWindow()
        {
            int count;
            lock (_lock)
            {
                count = _messageList.Count;
            }
            if (count == 0)
            {
                return;
            }
            this.Height = TITLE_HEIGHT + count * ROW_HEIGHT + 2;
            Rectangle work = Screen.FromPoint(Cursor.Position).WorkingArea;
            int left = Math.Max(work.Left, Math.Min(Cursor.Position.X - WIDTH / 2, work.Right - WIDTH));
            int top = Cursor.Position.Y > work.Bottom ? work.Bottom - this.Height : Math.Max(work.Top, Cursor.Position.Y - this.Height);
            this.Location = new Point(left, top);
            this.Show();
            this.Invalidate();
            _hideTimer.Start();
        }

        /// <summary>
        /// 清除与该提醒同一来源的未读
        /// </summary>
        public static void ClearMessage(MessageStackingUIInfo info)
        {
            if (info == null)
            {
                return;
            }
            lock (_lock)
            {
                _messageList.RemoveAll(m => SameSource(m, info));
            }
            RefreshWindow();
        }

        /// <summary>
        /// 最后一条插件通知
        /// </summary>
        public static MessageStackingUIInfo GetLastPluginMessage()
        {
            lock (_lock)
            {
                return _messageList.LastOrDefault(m => m.MessageType == MessageType.PLUGIN_NOTICE);
            }
        }

        /// <summary>
        /// 最后一条工作组验证通知
        /// </summary>
        public static MessageStackingUIInfo GetLastGroupAuthorityMessage()
        {
            lock (_lock)
            {
                return _messageList.LastOrDefault(m => m.MessageType == MessageType.WORKGROUP_EVENT);
            }
        }

        /// <summary>
        /// 隐藏消息盒子和新消息提醒（锁屏、退出时）
        /// </summary>
        public static void HidePopWindow()
        {
            Action hide = () =>
            {
                if (_instance != null && !_instance.IsDisposed)
                {
                    _instance.Hide();
                }
                if (_frmNotify != null && !_frmNotify.IsDisposed)
                {
                    _frmNotify.HideMessageAlertWindow();
                }
            };
            if (_instance != null && !_instance.IsDisposed && _instance.InvokeRequired)
            {
                _instance.Invoke(hide);
            }
            else
            {
                hide();
            }
        }

        #endregion

        #region 消息来源

        private static bool SameSource(MessageStackingUIInfo a, MessageStackingUIInfo b)
        {
            if (a.MessageType == MessageType.PLUGIN_NOTICE || b.MessageType == MessageType.PLUGIN_NOTICE)
            {
                return a.MessageType == b.MessageType && a.PluginID == b.PluginID;
            }
            if (a.MessageType == MessageType.WORKGROUP_EVENT || b.MessageType == MessageType.WORKGROUP_EVENT)
            {
                return a.MessageType == b.MessageType;
            }
            return a.ChatObject != null && ReferenceEquals(a.ChatObject, b.ChatObject);
        }

        private void Center_OnMessageArrived(Chat pChat, XmppMessage pMessage)
        {
            AddChatMessage(pChat, pMessage, false);
        }

        private void Center_OnMsgReadBurnArrive(Chat pChat, XmppMessage pMessage)
        {
            AddChatMessage(pChat, pMessage, true);
        }

        private void AddChatMessage(Chat chat, XmppMessage message, bool burn)
        {
            try
            {
                MessageResolver resolver = new MessageResolver(chat, message);
                if (resolver.NotifyType == NotifyType.Ignore)
                {
                    return;
                }
                string content = burn ? "[阅后即焚消息]" : resolver.Message.AlertMessage;
                MessageStackingUIInfo info;
                lock (_lock)
                {
                    info = _messageList.FirstOrDefault(m => m.MessageType != MessageType.PLUGIN_NOTICE && m.MessageType != MessageType.WORKGROUP_EVENT && ReferenceEquals(m.ChatObject, chat));
                    if (info == null)
                    {
                        info = new MessageStackingUIInfo();
                        info.ChatObject = chat;
                        info.SourceName = GetSourceName(chat);
                        info.SourceImage = GetSourceImage(chat);
                        _messageList.Add(info);
                    }
                    else
                    {
                        // 最新的来源排在最后
                        _messageList.Remove(info);
                        _messageList.Add(info);
                    }
                    info.MessageType = burn ? MessageType.BURN_MESSAGE : resolver.Type;
                    info.AddMessage(message.id, content);
                    info.MessageCount++;
                }
                PopNotify(info);
            }
            catch (Exception ex)
            {
                Loger.Error("FrmStacking-AddChatMessage", ex);
            }
        }

        private static string GetSourceName(Chat chat)
        {
            ChatRoom room = chat as ChatRoom;
            if (room != null)
            {
                return room.Name;
            }
            P2PChat p2p = chat as P2PChat;
            if (p2p != null && p2p.OtherJid != null)
            {
                UserInfo user = UserInfoManager.getUserInfo(p2p.OtherJid.getBareJid(), true);
                return user != null && !string.IsNullOrEmpty(user.Name) ? user.Name : p2p.OtherJid.Name;
            }
            return string.Empty;
        }

        private static Image GetSourceImage(Chat chat)
        {
            P2PChat p2p = chat as P2PChat;
            if (p2p != null && p2p.OtherJid != null)
            {
                UserInfo user = UserInfoManager.getUserInfo(p2p.OtherJid.getBareJid(), true);
                return CustomEffigyManager.GetInstance().GetCustomEffigyImage(user, CustomEffigyType.Online_70);
            }
            return Business.ResourceManage.ResManager<Icon>.Resource("sys_logo_Group_48").ToBitmap();
        }

        private void Center_OnMessageConsumed(Chat pChat)
        {
            lock (_lock)
            {
                _messageList.RemoveAll(m => ReferenceEquals(m.ChatObject, pChat));
            }
            RefreshWindow();
        }

        private void Center_OnGroupAuthorityNotify(object sender, GroupAuthorityNotifyArgs e)
        {
            MessageStackingUIInfo info;
            lock (_lock)
            {
                info = _messageList.FirstOrDefault(m => m.MessageType == MessageType.WORKGROUP_EVENT);
                if (info == null)
                {
                    info = new MessageStackingUIInfo();
                    info.MessageType = MessageType.WORKGROUP_EVENT;
                    info.SourceName = "验证消息";
                    info.SourceImage = Business.ResourceManage.ResManager<Image>.Resource("sys_msg_validation_56");
                    info.Tag = new List<XmppMessage>();
                    _messageList.Add(info);
                }
                if (e != null && e.notify != null)
                {
                    ((List<XmppMessage>)info.Tag).Add(e.notify);
                    info.AddMessage(e.notify.id, e.notify.body == null ? string.Empty : e.notify.body.text);
                }
                info.MessageCount++;
            }
            PopNotify(info);
        }

        private void GroupAuthManager_OnGroupAuthorityConsumed(object sender, GroupAuthorityNotifyArgs e)
        {
            lock (_lock)
            {
                _messageList.RemoveAll(m => m.MessageType == MessageType.WORKGROUP_EVENT);
            }
            RefreshWindow();
        }

        private void PluginManager_PluginMessageNotify(object sender, PluginMessageEventArgs e)
        {
            IMPlugin plugin = PluginManager.GetInstance().GetPluginInfo(e.pluginID);
            if (plugin == null)
            {
                return;
            }
            MessageStackingUIInfo info;
            lock (_lock)
            {
                _messageList.RemoveAll(m => m.MessageType == MessageType.PLUGIN_NOTICE && m.PluginID == e.pluginID);
                if (e.Count <= 0)
                {
                    info = null;
                }
                else
                {
                    info = new MessageStackingUIInfo();
                    info.MessageType = MessageType.PLUGIN_NOTICE;
                    info.PluginID = e.pluginID;
                    info.PluginMessage = new PluginMessage();
                    info.SourceName = plugin.Name;
                    info.SourceImage = plugin.ImageNormal;
                    info.NotifyImage = plugin.ImageSmall;
                    info.MessageCount = e.Count;
                    info.AddMessage(Guid.NewGuid().ToString(), "您有" + e.Count + "条新消息");
                    _messageList.Add(info);
                }
            }
            if (info != null)
            {
                PopNotify(info);
            }
            else
            {
                RefreshWindow();
            }
        }

        private void PluginManager_PluginMessageConsumed(object sender, PluginMessageEventArgs e)
        {
            lock (_lock)
            {
                _messageList.RemoveAll(m => m.MessageType == MessageType.PLUGIN_NOTICE && m.PluginID == e.pluginID);
            }
            RefreshWindow();
        }

        /// <summary>
        /// 在界面线程弹出新消息提醒
        /// </summary>
        private void PopNotify(MessageStackingUIInfo info)
        {
            try
            {
                if (this.IsDisposed)
                {
                    return;
                }
                this.BeginInvoke(new Action(() =>
                {
                    if (IMPPManager.Instance.frmLockFlag)
                    {
                        return;
                    }
                    _frmNotify.AddMessage(info);
                    if (this.Visible)
                    {
                        ShowWindow();
                    }
                }));
            }
            catch (Exception ex)
            {
                Loger.Error("FrmStacking-PopNotify", ex);
            }
        }

        private static void RefreshWindow()
        {
            FrmStacking frm = _instance;
            if (frm == null || frm.IsDisposed || !frm.IsHandleCreated)
            {
                return;
            }
            frm.BeginInvoke(new Action(() =>
            {
                if (!frm.HasInfomation())
                {
                    frm.Hide();
                }
                else if (frm.Visible)
                {
                    frm.ShowWindow();
                }
            }));
        }

        #endregion

        #region 绘制与点击

        private List<MessageStackingUIInfo> Snapshot()
        {
            lock (_lock)
            {
                return new List<MessageStackingUIInfo>(_messageList);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<MessageStackingUIInfo> list = Snapshot();
            Graphics g = e.Graphics;
            for (int i = 0; i < list.Count; i++)
            {
                MessageStackingUIInfo info = list[list.Count - 1 - i];
                Rectangle row = new Rectangle(1, TITLE_HEIGHT + i * ROW_HEIGHT, WIDTH - 2, ROW_HEIGHT);
                if (i == _hoverIndex)
                {
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(230, 242, 252)))
                    {
                        g.FillRectangle(b, row);
                    }
                }
                if (info.SourceImage != null)
                {
                    g.DrawImage(info.SourceImage, new Rectangle(row.X + 8, row.Y + 6, 36, 36));
                }
                g.DrawString(info.SourceName ?? string.Empty, _nameFont, Brushes.Black, new RectangleF(row.X + 52, row.Y + 6, WIDTH - 110, 18));
                g.DrawString(info.LastContent ?? string.Empty, _textFont, Brushes.Gray, new RectangleF(row.X + 52, row.Y + 25, WIDTH - 70, 18));
                string count = info.MessageCount > 99 ? "99+" : info.MessageCount.ToString();
                g.DrawString(count, _nameFont, Brushes.Red, new PointF(WIDTH - 40, row.Y + 6));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = e.Y < TITLE_HEIGHT ? -1 : (e.Y - TITLE_HEIGHT) / ROW_HEIGHT;
            if (index != _hoverIndex)
            {
                _hoverIndex = index;
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < TITLE_HEIGHT)
            {
                return;
            }
            List<MessageStackingUIInfo> list = Snapshot();
            int index = (e.Y - TITLE_HEIGHT) / ROW_HEIGHT;
            if (index < 0 || index >= list.Count)
            {
                return;
            }
            MessageStackingUIInfo info = list[list.Count - 1 - index];
            this.Hide();
            try
            {
                switch (info.MessageType)
                {
                    case MessageType.PLUGIN_NOTICE:
                        ClearMessage(info);
                        PluginManager.GetInstance().DoNotifyAction(info.PluginID, info.PluginMessage);
                        break;
                    case MessageType.WORKGROUP_EVENT:
                        ClearMessage(info);
                        new WorkGroupManage.WorkGroupAddIn.WindowForm.WorkGroupVerification(info.Tag as List<XmppMessage>).Show();
                        break;
                    case MessageType.BURN_MESSAGE:
                        ClearMessage(info);
                        IMPPManager.Instance.GetMessageCenter().MessageConsume(info.ChatObject);
                        MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Show();
                        MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Activate();
                        break;
                    default:
                        UtilsForm.ShowChatFrmLevel(info.ChatObject, true);
                        IMPPManager.Instance.GetMessageCenter().MessageConsume(info.ChatObject);
                        break;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FrmStacking-Click", ex);
            }
        }

        private void HideTimer_Tick(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                _hideTimer.Stop();
                return;
            }
            Rectangle work = Screen.FromPoint(Cursor.Position).WorkingArea;
            bool onTray = !work.Contains(Cursor.Position);
            if (!this.Bounds.Contains(Cursor.Position) && !onTray)
            {
                _hideTimer.Stop();
                this.Hide();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 只隐藏，单实例一直保留
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        #endregion
    }
}
