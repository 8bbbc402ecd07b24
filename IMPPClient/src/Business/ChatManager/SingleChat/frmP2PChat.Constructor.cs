/*
 * Builds a one-to-one chat window and handles showing the link to more unread messages. The
 * constructor resolves the user info for both parties and subscribes the form to connection and
 * message-center events on IMPPManager.Instance. It hides call, invite and remote-control tools
 * when the other party is the current user; otherwise it runs InitAuthority and creates the VNC
 * object. It also gives the base class this form's receive box, send box, tab control and
 * splitter, then hooks the controls' events and creates two timers. ShowMoreLlink shows and
 * centers the unread link unless the other party's name contains the robot marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using AxWMPLib;

using com.vision.smack;
using com.vision.smack.packet;

using IMPP.Common;
using IMPP.Client.AudioChat;
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Controls;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Service;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Client.Controls.Audio;


using IMPP.Client.VideoChat;
using IMPP.Client.vnc;
using IMPP.Client.vnc.ui;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        #region 用户自定义变量

        private bool userOnLine = true;
        /// <summary>
        /// Registered as a global message filter in the constructor, with its MouseMoveScreen event
        /// routed to gmh_MOUSEMOVESCREEN.
        /// </summary>
        private IMPP.UI.SkinClass.GlobalMessageHandler gmh = new IMPP.UI.SkinClass.GlobalMessageHandler();
        // 音频控件.
        private Hashtable _audioCtrlTable = Hashtable.Synchronized(new Hashtable());

        private string _sendAudioFilePath = string.Empty;

        private VideoChatDispatcher videoChatDispatcher = VideoChatDispatcher.GetInstance(); //视频聊天

        private AudioChatDispatcher audioChatDispatcher = AudioChatDispatcher.GetInstance(); //音频聊天

        private IntPtr dummyWndHandle = IntPtr.Zero; //透明窗体的句柄

        /// <summary>
        /// 用于保存本人已经输入的内容.
        /// </summary>
        private string _signature = string.Empty;

        /// <summary>
        /// 消息过滤后的备份.
        /// </summary>
        private string showMsgBackup = string.Empty;

        /// <summary>
        /// 插件控件对应的数据.
        /// </summary>
        List<UserChatTabControlItem> _frmPluginTabCtrls = new List<UserChatTabControlItem>();

        /// <summary>
        /// 插件信息.
        /// </summary>
        private string _pluginInfo = string.Empty;

        /// <summary>
        /// 扩展页json内容.
        /// </summary>
        private string _extendTabJson = string.Empty;

        /// <summary>
        /// 扩展控件列表.
        /// </summary>
        List<frmExtendTabCtrl> _frmExtendTabCtrls = new List<frmExtendTabCtrl>();

        /// <summary>
        /// 文件消息-生成时间map
        /// </summary>
        private Dictionary<string, string> _fileMsgInfo = new Dictionary<string, string>();

        private string _conversationSource = "";//工作圈-系统消息=Recommend

        private string _customerChatId = "";//客服会话ChatId

        private List<Controls.Group> _customerGroups = new List<Controls.Group>();

        #endregion
        #region 初始化

        /// <summary>
        /// Chat识别.根据传入的参数进行窗体初始化
        /// </summary>
        /// <param name="chat"></param>
        public frmP2PChat(Chat chat, string pluginInfo = "", string extendTabJson = "")
            : base(chat)
        {
            // Must run first, because every later step reads or subscribes to designer-created
            // controls.
            InitializeComponent();
            // These handlers are attached to the connection held by IMPPManager.Instance, not to a
            // control owned by this form.
            IMPPManager.Instance.Connection.OnConnectError += _connection_OnConnectError;
            IMPPManager.Instance.Connection.OnReConnectOk += OnReConnectOk;
            Disposed += frmP2PChat_Disposed;

            // A chat that is not a P2PChat throws InvalidCastException here, after the base
            // constructor and the three subscriptions above have already run.
            this._chat = (P2PChat)chat;

            otherUserInfo = UserInfoManager.getUserInfo(_chat.OtherJid.getBareJid(), true);
            myUserInfo = IMPPManager.Instance.UserInfo;
            // Comparing bare JIDs finds a chat with oneself, so the resource part of the address
            // does not matter.
            if (_chat.OtherJid.getBareJid() == myUserInfo.Jid)
            {
                // In a chat with oneself, InitAuthority is not called and no VncChatObj is
                // created.
                toolBtnAudio.Visible= false;
                toolBtnVideo.Visible = false;
                toolBtnAddRoster.Visible = false;
                toolBtnInvite.Visible = false;
                toolRemoteControl.Visible = false;
                rtbRecvMessage.AllowDrop = true;
                ucChatSendMessageBox1.HideMobileDevice();
            }
            else
            {
                InitAuthority();
                vncChatObj = new VncChatObj(this);
            }

            // Sets a 1-pixel splitter bar, with the split 307 pixels from the container's top or
            // left edge.
            splitContainerIn.SplitterWidth = 1;
            splitContainerIn.SplitterDistance = 307;
            // Shared base-class logic works through these references, so they must point at this
            // form's own controls.
            this.BaseRtbRecvMessage = rtbRecvMessage;
            this.BaseRtbSendMessage = ucChatSendMessageBox1.GetChatRichTextBox();
            this.BaseSkinTabControl1 = skinTabControl1;
            this.BaseSplitContainer = splitContainerIn;
            this.BasePanelRightWidth = this.skinTabControl1.Width;
            this.BaseReceiptCheckBox = ucChatSendMessageBox1.GetReceiptCheckBox();
            this.rtbRecvMessage.MaySetSplitterCenter = true;
            // Both this field and BaseRtbSendMessage hold the same rich text box taken from the
            // send box.
            rtbSendMessage = ucChatSendMessageBox1.GetChatRichTextBox();
            // Captures the form's width at construction as the normal record width.
            this.BaseRecordNormalWidth = this.Width;
            // When no user info was found, the information panel is left unloaded instead of
            // failing.
            if (otherUserInfo != null) { 
                this.ucUserInformation1.LoadUserInfo(otherUserInfo);
            }
            rtbRecvMessage.IsReadOnly = true;
            rtbRecvMessage.MouseMove += rtbRecvMessage_MouseMove;
            rtbRecvMessage.MouseLeave += rtbRecvMessage_MouseLeave;
            rtbRecvMessage.MouseDown += rtbRecvMessage_MouseDown;
            rtbRecvMessage.MouseUp += rtbRecvMessage_MouseUp;
            rtbRecvMessage.KeyDown += rtbRecvMessage_KeyDown;
            rtbRecvMessage.OnScrollToTop += rtbRecvMessage_OnScrollToTop;
            rtbRecvMessage.OnLeaveTop += rtbRecvMessage_OnLeaveTop;
            // The send box gets the chat object before its events are hooked, so its handlers can
            // use it.
            ucChatSendMessageBox1.ChatObject = _chat;
            ucChatSendMessageBox1.OnSendMessageClick += ucChatSendMessageBox1_OnSendMessageClick;
            ucChatSendMessageBox1.OnCloseClick += ucChatSendMessageBox1_OnCloseClick;
            ucChatSendMessageBox1.OnChatRecordClick += ucChatSendMessageBox1_OnChatRecordClick;
            ucChatSendMessageBox1.OnSendFiles += ucChatSendMessageBox1_OnSendOfflineFiles;
            ucChatSendMessageBox1.OnSendDirectory += ucChatSendMessageBox1_SendDirectoryEvent;
            ucChatSendMessageBox1.OnShowMessageManagerClick += ucChatSendMessageBox1_OnShowMessageManagerClick;
            ucChatSendMessageBox1.OnClearScreenClick += ucChatSendMessageBox1_OnClearScreenClick;
            ucChatSendMessageBox1.OnBurnClick += ucChatSendMessageBox1_OnBurnClick;
            ucChatSendMessageBox1.Select();
            // Re-arms the screenshot hotkey, and the next line makes this form the window that
            // capture uses as its parent.
            ucChatSendMessageBox1.ResetScreenShotHotKey();
            ucChatSendMessageBox1.CaptrueParentWindow = this;

            ucChatSendFileMenu.FileSelected += ucChatSendFileMenu_FileSelected;
            // Copies this client's own connection resource onto the other party's JID.
            _chat.OtherJid.Resource = BaseConnection.Jid.Resource;

            ucChatSendMessageBox1.OnMicClick += ucChatSendMessageBox1_OnMicClick;
            pProBar.SendButtonClick += pProBar_SendButtonClick;
            pProBar.CancelButtonClick += pProBar_CancelButtonClick;
            this.panelMessage.SizeChanged += panelMessage_SizeChanged;
            IMPP.UI.SkinClass.GlobalMessageHandler.AddMessageFilter(gmh);
            gmh.MouseMoveScreen += gmh_MOUSEMOVESCREEN;

            //设置接收窗口背景色和宽度.
            this.rtbRecvMessage.BackColor = IMPPManager.SessionColor;
            // Stretches the receive box from its left offset to the panel's right edge; for
            // example, a panel 600 wide with the box at X=10 gives a width of 590.
            this.rtbRecvMessage.Width = this.panelMessage.Width - this.rtbRecvMessage.Location.X;

            //定时器初始化.
            this._timerShowTip = new Timer();
            // The tip timer ticks every 150 ms once started; it is only created here, not started.
            this._timerShowTip.Interval = 150;
            this._timerShowTip.Tick += timerTip_Tick;
            // Plugin info and extend-tab JSON are stored as given, and default to empty strings
            // when omitted.
            this._pluginInfo = pluginInfo;
            this._extendTabJson = extendTabJson;
            this._pathNameTooLongTimer = new Timer();
            // 5 × 1000 = 5000 ms between ticks of the path-too-long timer.
            this._pathNameTooLongTimer.Interval = 5 * 1000;
            this._pathNameTooLongTimer.Tick += _pathNameTooLongTimer_Tick;
            // Incoming TCP messages from the message center reach this form through
            // FrmP2PChat_OnTcpMessageArrived.
            IMPPManager.Instance.GetMessageCenter().OnTcpMessageArrived += FrmP2PChat_OnTcpMessageArrived;
        }

        public override void ShowMoreLlink(string showMsg)
        {
            // The link is shown when no robot marker is set, or when the other party's name does
            // not contain it.
            if (string.IsNullOrWhiteSpace(_robotProperty) || !_chat.OtherJid.Name.Contains(_robotProperty))
            {
                // 非机器人时显示.
                this.ucMoreUnreadLink.SetState(showMsg);
                // Centers the link horizontally; for example, a panel 800 wide and a link 200 wide
                // give Left = 300.
                this.ucMoreUnreadLink.Left = (this.panelMessage.Width - this.ucMoreUnreadLink.Width) / 2;
                this.ucMoreUnreadLink.Visible = true;
                this.IfShowMoreButton = true;
                // InsertUnreadMessage is subscribed again on every call that passes the check
                // above.
                this.ucMoreUnreadLink.ShowMoreClicked += InsertUnreadMessage;
                // A split position of zero or less is left unchanged; only a positive position
                // moves forward by one.
                if (this.BaseRtbRecvMessage.SplitMessagePosition > 0)
                {
                    this.BaseRtbRecvMessage.SplitMessagePosition++;
                }
            }
        }

        #endregion
    }
}
