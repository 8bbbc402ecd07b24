/*
 * Shows incoming chat, plugin, work-group and burn-after-reading messages in a small topmost
 * window at the bottom-right of the primary screen, without taking focus. Each message is copied
 * into a list, and one entry, chosen by the current index, is painted into an off-screen bitmap.
 * That bitmap is then copied below a title strip. A click is handled according to the type of the
 * displayed entry. Events for consumed messages, consumed plugin messages, work-group authority
 * and recalled messages hide the window when they match that entry, and so does a 30-second timer.
 * Hiding always clears the whole list and resets the index, so the next message starts a fresh
 * window.
 */
namespace IMPP.Client.Business.MessageAlert
{
    using com.vision.smack;
    using com.vision.smack.muc;
    using com.vision.smack.packet;
    using control;
    using Core.Plugins.Manager;
    using IMPP.Client.Business.MessageFetchBack;
    using IMPP.Client.Business.MessageReadBurned.WindowFrom;
    using IMPP.Client.Business.MsgReadBurnManage.Classes;
    using IMPP.Client.Business.SystemMessage;
    using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm;
    using IMPP.Client.control;
    using IMPP.Client.Framework.Utils;
    using IMPP.Interface;
    using IMPP.UI;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Utilities.Lib.Base.NLog;

    /// <summary>
    /// 消息弹出窗体
    /// </summary>
    public partial class FrmNotify : CCSkinMain
    {

        #region Field

        /// <summary>
        /// Height of the title strip above the drawn content: the bitmap is painted at this y
        /// offset, and mouse points are shifted up by it before any hit test.
        /// </summary>
        private static int TITLEOFFSET = 28;

        /// <summary>
        /// Width of the content bitmap and of the window; all rectangles used for drawing and hit
        /// testing are laid out inside WIDTH x HEIGHT.
        /// </summary>
        private static int WIDTH = 240;

        private static int HEIGHT = 83;

        /// <summary>
        /// Off-screen buffer that DrawClient paints into before copying it to the window in a
        /// single DrawImage call.
        /// </summary>
        Bitmap _bmpContent = new Bitmap(WIDTH, HEIGHT);

        /// <summary>
        /// Index into _uiMessagelist of the entry being shown; the event handlers and OnMouseDown
        /// act only on this entry.
        /// </summary>
        Int32 _curIndex = 0;

        /// <summary>
        /// When true, AddMessage only repaints the current entry instead of showing the window or
        /// moving to the newest message.
        /// </summary>
        bool _isSelected = false;

        /// <summary>
        /// Messages gathered since the window was last hidden; ResetEnvironment empties it on every
        /// hide.
        /// </summary>
        List<MessageStackingUIInfo> _uiMessagelist = new List<MessageStackingUIInfo>();

        System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Set by MoveWindow; while false, AddMessage drops incoming messages.
        /// </summary>
        private bool _allowToShow = true;

        /// <summary>
        /// ShowWindow command that displays the window without activating it, so the user's current
        /// window keeps focus.
        /// </summary>
        private const int SW_SHOWNOACTIVATE = 4;

        readonly Font _font = new Font("微软雅黑", 9);

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the FrmNotify class.
        /// </summary>
        public FrmNotify()
        {
            // Reading Handle forces the native window to exist before the form is first shown, so
            // ShowWindow in PopMessageAlertWindow and Invoke in UpdateUI have a handle to work
            // with.
            this.InitializeComponent();
            if (this.Handle == IntPtr.Zero)
            {
                this.CreateHandle();
            }

            // Each subscription lets an outside action (reading a chat, handling a plugin notice,
            // granting authority, or recalling a message) close the popup when it concerns the
            // entry on display.
            IMPPManager.Instance.GetMessageCenter().OnMessageConsumed += new MessageCenter.MessageConsumedHandler(this.FrmNotify_OnMessageConsumed);
            PluginManager.GetInstance().PluginMessageConsumed += new PluginMessageEventHandler(this.FrmNotify_PluginMessageConsumed);
            GroupAuthManager.GetInstance().OnGroupAuthorityConsumed += new GroupAuthorityNotifyHandler(this.FrmNotify_OnGroupAuthorityConsumed);
            FetchBackProcessor.GetInstance().FetchBackEvent += new FetchBackEventHandler(this.FrmStacking_FetchBackEvent);

            // The size and position are set after InitializeComponent, so they override the
            // designer's 440x299 client size and manual start position.
            this.InitWindowSizeAndLocation();
            // 30 000 ms: the window hides itself 30 seconds after the last message added, because
            // AddMessage restarts the timer each time.
            this._timer.Interval = 30000;
            this._timer.Tick += new EventHandler(this._timer_Tick);
        }

        #endregion


        #region Public Members

        /// <summary>
        /// 增加消息
        /// </summary>
        /// <param name="uiInfo">UI信息</param>
        public void AddMessage(MessageStackingUIInfo uiInfo)
        {
            // While the window has been moved aside by MoveWindow(true), new messages are
            // discarded rather than queued.
            if (!this._allowToShow)
            {
                return;
            }

            // Builds a new entry rather than storing the caller's object. Only the last message ID
            // and content are carried over, through item.AddMessage, together with the display
            // fields.
            MessageStackingUIInfo item = new MessageStackingUIInfo();
            item.ChatObject = uiInfo.ChatObject;
            item.AddMessage(uiInfo.MessageID, uiInfo.LastContent);
            item.MessageCount = uiInfo.MessageCount;
            item.MessageType = uiInfo.MessageType;
            item.PluginID = uiInfo.PluginID;
            item.PluginMessage = uiInfo.PluginMessage;
            item.SourceImage = uiInfo.SourceImage;
            item.SourceName = uiInfo.SourceName;
            item.Tag = uiInfo.Tag;
            this._uiMessagelist.Add(item);

            // There are three cases. A selected window just repaints the current entry. A hidden
            // window takes the sender's name as its title and pops up showing index 0, because the
            // list was cleared when it was hidden. A visible window jumps to the newly added last
            // entry.
            if (this._isSelected)
            {
                using (Graphics g = CreateGraphics()) { this.DrawClient(g); }
            }
            else if (!Visible)
            {
                Text = item.SourceName;
                PopMessageAlertWindow();
            }
            else
            {
                this.ChangeCurIndex(this._uiMessagelist.Count - 1);
            }

            // Stop then Start restarts the 30-second countdown, so the window stays open for 30
            // seconds after the most recent message.
            this._timer.Stop();
            this._timer.Start();
        }

        /// <summary>
        /// 窗体越界时，进行界面处理
        /// 所有bool的true值表明窗体已经处于超出屏幕范围（可移动到左侧完全看见） 或者 完全看见
        /// </summary>
        public void MoveWindow(bool moveToLeft)
        {
            // moveToLeft false hides the window and allows messages again. moveToLeft true leaves
            // the window as it is but blocks later AddMessage calls.
            if (!moveToLeft)
            {
                this.HideMessageAlertWindow();
            }
            this._allowToShow = !moveToLeft;
        }

        /// <summary>
        /// 隐藏窗体
        /// </summary>
        public void HideMessageAlertWindow()
        {
            // The list is cleared before hiding, so the next AddMessage finds an empty list and a
            // zero index.
            this.ResetEnvironment();
            Hide();
        }

        /// <summary>
        /// 更新界面显示
        /// </summary>
        /// <param name="groupName">群名称</param>
        /// <param name="groupJid">Jid</param>
        public void UpdateUI(string groupName, string groupJid)
        {
            try
            {
                // The method may be called from a non-UI thread, so it re-enters itself on the UI
                // thread through a synchronous Invoke.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.UpdateUI(groupName, groupJid);
                    }));
                }
                else
                {
                    // The title is set to the new group name even when the entry on display is not
                    // that group.
                    this.Text = groupName;

                    // Only the first chat-room entry whose room bare JID equals groupJid is
                    // renamed; entries of other types never match.
                    var temp = this._uiMessagelist.Find(p => p.ChatObject is ChatRoom && (p.ChatObject as ChatRoom).ChatRoomJid.getBareJid() == groupJid);
                    if (temp != null)
                    {
                        temp.SourceName = groupName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, including any from Invoke while the form is being torn down, are
                // logged rather than passed to the caller.
                Loger.Error("UpdateUI", ex);
            }
        }

        #endregion


        #region Protected Members

        /// <summary>
        /// 当窗体重绘自己
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Repaints from the shared off-screen bitmap; DrawClient does nothing when the list is
            // empty.
            this.DrawClient(e.Graphics);
        }

        /// <summary>
        /// 当窗体关闭时
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The close is cancelled so the same instance stays alive and subscribed; closing only
            // hides it and clears the list.
            e.Cancel = true;
            this.HideMessageAlertWindow();
        }

        /// <summary>
        /// 当窗体自动鉴定鼠标滑动
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Repainting on every move lets the View and Cancel labels of a plugin notice change
            // colour as the pointer passes over them.
            using (Graphics g = CreateGraphics()) { this.DrawClient(g); }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// 当窗体自动鉴定鼠标按下
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            Point point = new Point(e.X, e.Y);
            // The shift up by TITLEOFFSET turns window coordinates into bitmap coordinates. A
            // click at window y 90 becomes y 62, which falls in the bottom button band (58 to 83).
            point.Offset(0, -TITLEOFFSET);
            MessageStackingUIInfo info = null;

            // The entry is captured before HideMessageAlertWindow clears the list, so the actions
            // below still have its data after the hide.
            info = this._uiMessagelist[this._curIndex];
            if (info.MessageType == MessageType.PLUGIN_NOTICE)
            {
                // Cancel is tested first because its rectangle (190,58,40,25) lies inside the
                // client rectangle. Any other click in the content, including View, runs the
                // plugin action and sends a read receipt.
                Rectangle btnCancel = this.GetCancelBtnRectangle();
                if (btnCancel.Contains(point.X, point.Y))
                {
                    this.HideMessageAlertWindow();
                    return;
                }

                Rectangle rectClient = this.GetClientRectangle();
                if (rectClient.Contains(point.X, point.Y))
                {
                    this.HideMessageAlertWindow();
                    PluginManager.GetInstance().DoNotifyAction(info.PluginID, info.PluginMessage);
                    MessageCount.MessageCountManager.SendPluginMsgReadReceipt(info, true);
                    return;
                }
            }
            else
            {
                if (this.GetClientRectangle().Contains(point.X, point.Y))
                {
                    this.HideMessageAlertWindow();

                    //企业群验证消息记录
                    if (info.MessageType == MessageType.WORKGROUP_EVENT)
                    {
                        // The entry's Tag holds the pending verification messages, and they are
                        // handed to a new verification window stored on the manager.
                        FrmStacking.ClearMessage(info);
                        IMPPManager.Instance.WorkGroupVerification = new WorkGroupVerification(info.Tag as List<XmppMessage>);
                        IMPPManager.Instance.WorkGroupVerification.Show();    //验证消息在通知界面点击的时候打开一个验证框（单聊中点击的时候不打开窗体）
                        IMPPManager.Instance.frmMain.ucRecentChat1.Refresh();
                        UCRecentChat.EmptyListData();
                    }
                    else if (info.MessageType == MessageType.BURN_MESSAGE)
                    {
                        FrmStacking.ClearMessage(info);
                        // The chat comes from the message center's last chat, not from
                        // info.ChatObject; a chat of another type gives a null P2PChat, which
                        // the null check below skips.
                        Chat chat = IMPPManager.Instance.GetMessageCenter().GetLastChat();
                        P2PChat p2pChat = chat as P2PChat;
                        // The pending burn notification is consumed and the chat is marked
                        // consumed before its queue is drained below.
                        MessageReadBurnManage.GetInstance().ConsumReadBurnNotify();
                        IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
                        // Drains the chat's message queue. Each pass takes one message, and when
                        // that message is a burn-after-reading message it also takes the next one.
                        // The loop ends once the queue is empty or there is no P2P chat.
                        while (true)
                        {
                            if (p2pChat == null || p2pChat.MessageQueeue.Count == 0)
                                break;
                            if (p2pChat.MessageQueeue.Take().GetType() == typeof(ReadAfterBurnMessage))
                            {
                                BlockingCollection<XmppMessage> messageBlockingCollection = p2pChat.MessageQueeue;
                                if (messageBlockingCollection.Count == 0)
                                    break;
                                messageBlockingCollection.Take();
                            }
                        }
                        // Show, Activate and WindowState Normal bring the burn-message window
                        // forward even when it was already open or minimised.
                        FrmMessageReadBurnedEntrance.GetInstance().Show();
                        FrmMessageReadBurnedEntrance.GetInstance().Activate();
                        FrmMessageReadBurnedEntrance.GetInstance().WindowState = FormWindowState.Normal;
                        IMPPManager.Instance.frmMain.ucRecentChat1.Refresh();
                    }
                    else if (info.MessageType == MessageType.RALDERIA_TRANSFER)
                    {
                        // Opens the chat window for the entry's chat and then marks that chat
                        // consumed. Consuming it raises OnMessageConsumed, which finds an empty
                        // list because the window was already hidden.
                        UtilsForm.ShowChatFrmLevel(info.ChatObject, true);
                        IMPPManager.Instance.GetMessageCenter().MessageConsume(info.ChatObject);
                    }
                    else
                    {
                        //其他消息，点击消息界面进入对应的聊天窗口
                        UtilsForm.ShowChatFrmLevel(info.ChatObject, true);
                        IMPPManager.Instance.GetMessageCenter().MessageConsume(info.ChatObject);
                    }
                }
            }
        }

        #endregion


        #region Private Members

        /// <summary>
        /// 初始化窗口大小，设置窗口初始位置
        /// </summary>
        private void InitWindowSizeAndLocation()
        {
            this.Width = WIDTH;
            // The window is the content height plus the title strip plus one pixel: 83 + 28 + 1 =
            // 112.
            this.Height = HEIGHT + TITLEOFFSET + 1;

            var rectWorkArea = Screen.PrimaryScreen.WorkingArea;
            // The position is measured from the work-area size. With a 1920x1040 work area, left =
            // 1920 - 240 - 15 = 1665 and top = 1040 - 112 = 928, so the window sits 15 px from the
            // right edge, above the taskbar.
            int left = rectWorkArea.Width - this.Width - 15;
            int top = rectWorkArea.Height - this.Height;
            this.Location = new Point(left, top);

            // A new bitmap of the content size replaces the one made by the field initializer.
            this._bmpContent = new Bitmap(WIDTH, HEIGHT);
        }

        /// <summary>
        /// 通知界面焦点转移，转为动态
        /// </summary>
        private void ChangeCurIndex(int curIndex)
        {
            // The caller must pass a valid index; AddMessage passes the last one, Count - 1.
            this._curIndex = curIndex;

            var info = this._uiMessagelist[this._curIndex];
            this.Text = info.SourceName;
            using (Graphics g = CreateGraphics()) { this.DrawClient(g); }
        }

        /// <summary>
        /// 重绘当前界面
        /// </summary>
        private void DrawClient(Graphics graphics)
        {
            Point result = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            result = this.PointToClient(result);
            result.Offset(0, -TITLEOFFSET);

            // All drawing goes to the bitmap first; the window receives the finished frame in a
            // single DrawImage below.
            Graphics g = Graphics.FromImage(this._bmpContent);
            g.SmoothingMode = SmoothingMode.HighQuality;

            MessageStackingUIInfo msgInfo = null;
            // An empty list returns before anything is drawn, so the window keeps whatever was
            // painted last.
            if (this._uiMessagelist.Count == 0)
            {
                return;
            }

            msgInfo = this._uiMessagelist[this._curIndex];
            // Plugin notices get the avatar, text and button layout; every other type is drawn as
            // plain text.
            switch (msgInfo.MessageType)
            {
                case MessageType.PLUGIN_NOTICE:
                    DrawPluginMessage(g, msgInfo);
                    break;
                default:
                    this.DrawRTFText(g, msgInfo);
                    break;
            }

            // The bitmap is placed below the title strip at y = TITLEOFFSET, which matches the
            // offset the mouse handlers subtract.
            graphics.DrawImage(this._bmpContent, 0, TITLEOFFSET, WIDTH, HEIGHT);

            g.Dispose();
        }

        /// <summary>
        /// 绘制富文本
        /// </summary>
        private void DrawRTFText(Graphics g, MessageStackingUIInfo info)
        {
            // 画背景
            Rectangle rectClient = this.GetClientRectangle();
            // The light background is filled over the whole 240x83 area, so nothing from the
            // previously shown entry remains.
            Brush brushClient = new SolidBrush(Color.FromArgb(251, 251, 251));
            g.FillRectangle(brushClient, rectClient);

            Pen pen = new Pen(Color.FromArgb(185, 185, 185));
            // Only the left and right edges get a border line; the top and bottom are left open.
            g.DrawLine(pen, rectClient.X, rectClient.Y, rectClient.X, rectClient.Y + rectClient.Height);
            g.DrawLine(pen, rectClient.X + rectClient.Width - 1, rectClient.Y, rectClient.X + rectClient.Width - 1, rectClient.Y + rectClient.Height);

            // 话文本
            rectClient.Offset(5, 5);
            // After the 5 px offset the text box is 235 wide and 68 high, and long text is cut
            // with an ellipsis.
            rectClient.Width = rectClient.Width - 5;
            rectClient.Height = rectClient.Height - 15;
            Brush brushText = new SolidBrush(Color.FromArgb(72, 72, 72));
            StringFormat sa1 = new StringFormat();
            sa1.Trimming = StringTrimming.EllipsisCharacter;
            g.DrawString(info.LastContent, this._font, brushText, rectClient, sa1);
        }

        /// <summary>
        /// 绘制插件消息
        /// </summary>
        private void DrawPluginMessage(Graphics g, MessageStackingUIInfo info)
        {
            // The pointer position is read again here so the View and Cancel labels can show a
            // hover colour.
            Point point = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            point = this.PointToClient(point);
            point.Offset(0, -TITLEOFFSET);

            Brush brushNormal = new SolidBrush(Color.FromArgb(51, 51, 51));
            Brush brushSelect = new SolidBrush(Color.FromArgb(28, 113, 186));

            Rectangle rectClient = this.GetClientRectangle();
            Brush brushClient = new SolidBrush(Color.FromArgb(251, 251, 251));
            g.FillRectangle(brushClient, rectClient);
            brushClient.Dispose();

            // 头像
            Rectangle rectImage = new Rectangle(10, 8, 40, 40);
            // The avatar is drawn at 40x40 in the top-left corner from the entry's SourceImage.
            g.DrawImage(info.SourceImage, rectImage);

            // 消息文本
            Rectangle rectText = new Rectangle((rectImage.X + rectImage.Width + 6), 10, (WIDTH - rectImage.X - rectImage.Width - 11) - 5, (HEIGHT - 5) - 35);
            Brush brushText = new SolidBrush(Color.FromArgb(72, 72, 72));
            StringFormat sfText = new StringFormat();
            sfText.LineAlignment = StringAlignment.Center;
            sfText.Trimming = StringTrimming.EllipsisCharacter;

            string text = info.LastContent;
            var size = g.MeasureString(text, this._font, rectText.Width, sfText);
            string meao = "...";
            bool flag = false;
            // Characters are removed one at a time until the text plus "..." fits in 43 px of
            // height. The text never shrinks below one character, and the ellipsis is added only
            // when at least one character was removed.
            while (size.Height > rectText.Height)
            {
                if (text.Length == 1)
                {
                    break;
                }
                text = text.Remove(text.Length - 1);
                size = g.MeasureString(text + meao, this._font, rectText.Width, sfText);

                if (!flag)
                {
                    flag = true;
                }
            }

            if (flag)
            {
                text = text + meao;
            }

            g.DrawString(text, this._font, brushText, rectText, sfText);

            brushText.Dispose();
            sfText.Dispose();

            // 操作区域
            Rectangle rectBottom = new Rectangle(0, HEIGHT - 25, WIDTH, 25);
            Brush brushBottom = new SolidBrush(Color.FromArgb(251, 251, 251));
            g.FillRectangle(brushBottom, rectBottom);
            brushBottom.Dispose();
            Pen penLine = new Pen(Color.FromArgb(220, 220, 220));
            g.DrawLine(penLine, 0, HEIGHT - 25, this.Width, HEIGHT - 25);

            StringFormat saView = new StringFormat();
            saView.Alignment = StringAlignment.Near;
            saView.LineAlignment = StringAlignment.Center;
            string textView = "查看";
            Rectangle rectView = this.GetViewBtnRectangle();
            // The View label is drawn in the highlight colour while the pointer is inside its
            // rectangle; the Cancel label below works the same way.
            if (rectView.Contains(point.X, point.Y))
            {
                g.DrawString(textView, this._font, brushSelect, rectView, saView);
            }
            else
            {
                g.DrawString(textView, this._font, brushNormal, rectView, saView);
            }

            saView.Dispose();

            StringFormat saCancel = new StringFormat();
            saCancel.Alignment = StringAlignment.Far;
            saCancel.LineAlignment = StringAlignment.Center;
            string textCancel = "取消";
            Rectangle rectCancel = this.GetCancelBtnRectangle();
            if (rectCancel.Contains(point.X, point.Y))
            {
                g.DrawString(textCancel, this._font, brushSelect, rectCancel, saCancel);
            }
            else
            {
                g.DrawString(textCancel, this._font, brushNormal, rectCancel, saCancel);
            }

            saCancel.Dispose();

            Rectangle rect = this.GetClientRectangle();
            Pen pen = new Pen(Color.FromArgb(185, 185, 185));
            g.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
            g.DrawLine(pen, rect.X + rect.Width - 1, rect.Y, rect.X + rect.Width - 1, rect.Y + rect.Height);

            pen.Dispose();
            penLine.Dispose();
            brushNormal.Dispose();
            brushSelect.Dispose();
        }

        /// <summary>
        /// 获得查看按钮的区域
        /// </summary>
        private Rectangle GetViewBtnRectangle()
        {
            // The View button is at (10,58,40,25). Its text is left-aligned to match the left
            // edge.
            return new Rectangle(10, HEIGHT - 25, 40, 25);
        }

        /// <summary>
        /// 获得取消按钮的区域
        /// </summary>
        private Rectangle GetCancelBtnRectangle()
        {
            // The Cancel button is at (190,58,40,25), 10 px from the right edge. Its text is
            // right-aligned.
            return new Rectangle(WIDTH - 50, HEIGHT - 25, 40, 25);
        }

        /// <summary>
        /// 获得客户端区域
        /// </summary>
        private Rectangle GetClientRectangle()
        {
            // This rectangle is the full content area in bitmap coordinates; mouse points must
            // first be shifted up by TITLEOFFSET.
            return new Rectangle(0, 0, WIDTH, HEIGHT);
        }

        /// <summary>
        /// 重置环境
        /// </summary>
        private void ResetEnvironment()
        {
            // After this reset the next AddMessage shows the popup again with its new entry at
            // index 0.
            this._uiMessagelist.Clear();
            this._curIndex = 0;
            this._isSelected = false;
        }

        /// <summary>
        /// 弹出通知界面
        /// </summary>
        private void PopMessageAlertWindow()
        {
            // No popup appears while the lock window is visible; the message still stays in the
            // list.
            if (IMPPManager.Instance.frmLock != null && IMPPManager.Instance.frmLock.Visible)
                return;
            // The constant 4 is passed as the short parameter of the User32 ShowWindow import,
            // which shows the window without activating it.
            FrmNotify.ShowWindow(this.Handle, SW_SHOWNOACTIVATE);
        }

        #endregion


        #region DLL Functions

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hWnd, short cmdShow);

        #endregion


        #region Event Handler

        /// <summary>
        /// 消息被消费时，界面联动销毁
        /// </summary>
        private void FrmNotify_OnMessageConsumed(Chat chat)
        {
            // The list may already be empty, because hiding clears it; returning here avoids
            // indexing into an empty list.
            if (this._uiMessagelist.Count == 0)
            {
                return;
            }

            // Entries are compared by reference to the same Chat object, and only the displayed
            // entry is checked; a match hides and clears every entry.
            if (this._uiMessagelist[this._curIndex].ChatObject == chat)
            {
                this.HideMessageAlertWindow();
            }
        }

        /// <summary>
        /// 插件消息被消费时，界面联动销毁
        /// </summary>
        private void FrmNotify_PluginMessageConsumed(object sender, PluginMessageEventArgs e)
        {
            if (this._uiMessagelist.Count == 0)
            {
                return;
            }

            // Plugin IDs are compared ignoring case.
            if (this._uiMessagelist[this._curIndex].PluginID.Equals(e.pluginID, StringComparison.OrdinalIgnoreCase))
            {
                this.HideMessageAlertWindow();
            }
        }

        /// <summary>
        /// 工作组授权消息被消费时，界面联动销毁
        /// </summary>
        private void FrmNotify_OnGroupAuthorityConsumed(object sender, GroupAuthorityNotifyArgs e)
        {
            if (this._uiMessagelist.Count == 0)
            {
                return;
            }

            // Any work-group authority event hides the window when a work-group entry is on
            // display; the event arguments are not examined.
            if (this._uiMessagelist[this._curIndex].MessageType == MessageType.WORKGROUP_EVENT)
            {
                this.HideMessageAlertWindow();
            }
        }

        /// <summary>
        /// 撤回后销毁通知界面
        /// </summary>
        private void FrmStacking_FetchBackEvent(object sender, FetchBackEventArgs e)
        {
            if (this._uiMessagelist.Count == 0)
            {
                return;
            }

            // A recalled message closes the popup only when its GUID matches the message ID of the
            // displayed entry.
            if (this._uiMessagelist[this._curIndex].MessageID == e.MessageGUID)
            {
                this.HideMessageAlertWindow();
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Runs 30 seconds after the last AddMessage, hiding the window and clearing the list.
            this.HideMessageAlertWindow();
        }
        #endregion
    }
}
