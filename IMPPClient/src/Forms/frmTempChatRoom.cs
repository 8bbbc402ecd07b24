/*
 * Runs the chat window for a discussion group. It shows incoming messages in a read-only rich text
 * box and sends text, files and voice notes through the embedded send box. It lists members on an
 * "信息" tab and hosts multi-party audio/video panels, chat history and plugin browser pages as
 * extra tabs on the right. The constructor wires controls and shared singletons, and Load applies
 * theme and font settings, starts the unread-history load on a worker thread and reopens any AV
 * room bound to the group. Room events from AVRoomManager are filtered by group JID and passed to
 * MultiplayerAVRoomUpdater, which calls back into the open, wait and close methods here. Closing
 * leaves the joined AV room and stops recording and playback, and Disposed removes the handlers
 * from the shared objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IMPP.Client.AudioChat.ui;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Controls.Classes;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.UI.SkinClass;
using IMPP.Util;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using Utilities.Lib.Base.NLog;
using XMPPConnection = com.vision.smack.XMPPConnection;
using Config = IMPP.Helper.Config;
using SkinTabPage = IMPP.UI.SkinControl.SkinTabPage;
using SkinTabControl = IMPP.UI.SkinControl.SkinTabControl;
using frmChatBase = IMPP.Client.Forms.frmChatBase;
using WinPlayer = IMPP.Client.Controls.Audio.WinPlayer;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using RalreRio;
using Form = System.Windows.Forms.Form;
using IMPP.Client.Business.ShowTip.WinForm;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business;

namespace IMPP.Client.Forms
{
	/// <summary>
	///  聊天界面
	/// </summary>
	public class frmTempChatRoom : frmChatRoom, IMultiplayerAVUI
	{
        #region 构造函数

        /// <summary>
        /// The constructor fills this field and the inherited _chatRoom from the same p_chatRoom,
        /// so both name one room. The exit, rename, add-member, history, message-manager and
        /// voice-clip code reads this field, and most other code reads _chatRoom.
        /// </summary>
        private ChatRoom chatRoom; //聊天室对象
        /// <summary>
        /// Chat-record form hosted in a tab. Null means no record tab is open.
        /// ucChatSendMessageBox1_OnChatRecordClick tests it to choose between opening and closing,
        /// and tabPage_PageCloseClick sets it back to null.
        /// </summary>
        private frmChatRecord frm;


	    /// <summary>
	    /// Exposes the embedded send box. RestoreCurFrmSize and the wait-for-join methods also go
	    /// through this property to show the mic button again.
	    /// </summary>
	    public UCChatSendMessageBox UCChatSendMessageBox
	    {
	        get { return ucChatSendMessageBox1; }
	    }

        /// <summary>
        /// Live video panel. It is null until OpenMultiVideoTabPage creates it, and it is set back
        /// to null in _frmMultiVideoPanel_FormClosed and when the form closes.
        /// </summary>
        public frmMultiVideoPanel MultiVideoPanel
        {
            get { return _frmMultiVideoPanel; }
        }

        /// <summary>
        /// Waiting panel for a video room. It has the audio-panel type, is built by
        /// VideoWaitForJoin with both flag arguments true, and is released with DisposeAudioTab in
        /// frmTempChatRoom_FormClosing.
        /// </summary>
        public FrmMultiAudioChatPanel VideoWaitForJoinPanel
        {
            get { return _frmVideoWaitForJoinPanel; }
        }

        /// <summary>
        /// Holds the live audio panel and, after AudioWaitForJoin, the waiting audio panel, because
        /// both are stored in the same field. The setter lets outside code replace the reference
        /// that the closing code later releases.
        /// </summary>
        public FrmMultiAudioChatPanel MultiAudioChatPanel
        {
            get { return _frmMultiAudioChatPanel; }
            set { _frmMultiAudioChatPanel = value; }
        }

        #region Win32

        /// <summary>
        /// Set in frmTempChatRoom_Load from Config.BaseConfig.IsShowUserTrait. It is passed to
        /// every title redraw and to ShowUnreadMessage, so older pages and the first page draw
        /// sender lines the same way.
        /// </summary>
        private bool _isShowAcctNo = false; // 是否显示工号

        [DllImport("user32.dll")]
        private static extern int ShowWindow(int hwnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern int SystemParametersInfo(int uAction, int uParam, ref Rectangle lpvParam, int fuWinIni);
        [DllImport("user32.dll")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        private const int SW_SHOW = 5;
        private const int SW_HIDE = 0;
        private const int SPIF_UPDATEINIFILE = 0x1;
        private const int SPI_SETWORKAREA = 47;
        private const int SPI_GETWORKAREA = 48;

        const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// WS_VSCROLL is the Win32 window-style bit for a vertical scrollbar. GWL_STYLE (-16) is
        /// the GetWindowLong index that returns the style word this bit is tested against.
        /// </summary>
        private const int WS_VSCROLL = 0x00200000;
        private const int GWL_STYLE = (-16);

        [DllImport("user32", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(System.IntPtr hwnd, int nIndex);

        /// <summary>
        /// Called from the receive box's TextChanged handler and from the message panel's
        /// SizeChanged handler. The style is read again on each call, so the result follows the
        /// scrollbar as text is added or cleared.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            // No handle means no window style to read, so the scrollbar counts as hidden.
            if (!ctrl.IsHandleCreated)
                return false;

            int style = GetWindowLong(ctrl.Handle, GWL_STYLE);
            return (style & WS_VSCROLL) != 0;
        }
        #endregion

        /// <summary>
        /// True while the receive box carries 7 extra pixels for its vertical scrollbar.
        /// rtbRecvMessage_TextChanged adds or removes the 7 px and flips the flag, and
        /// panelMessage_SizeChanged recomputes the width and resets it.
        /// </summary>
        private bool _isAddWidth = false;// 主面板宽度扩大7个像素

        private IList<UserInfo> _userInfoList;
        private frmMultiVideoPanel _frmMultiVideoPanel;
        private FrmMultiAudioChatPanel _frmVideoWaitForJoinPanel;
        private FrmMultiAudioChatPanel _frmMultiAudioChatPanel;
        /// <summary>
        /// One filter per window. It is added to GlobalMessageHandler in the constructor and
        /// removed in OnClosing. Its MouseMoveScreen event reports cursor positions in screen
        /// coordinates, which gmh_MOUSEMOVESCREEN compares with screen rectangles.
        /// </summary>
        private GlobalMessageHandler gmh = new GlobalMessageHandler();
        private bool _isInitMember = true; //是否初始化讨论组成员
        private bool _waitJoinMAVRoom = false;

		/// <summary>
		/// Names collected by GetMemberName in the order SetGroupName asks for them, owner first.
		/// SetGroupName joins them into the window title.
		/// </summary>
		private List<string> groupNamelist = new List<string>();

        /// <summary>
        /// Width added by the last OpenMultiVideoTabPage call. It stays 0 until video is opened and
        /// is handed to MultiplayerAVRoomUpdater.NetworkDisconnected when the connection fails.
        /// </summary>
        private int _widthStep;
        private bool _isHintOfflineMember;
        /// <summary>
        /// One entry per open plugin tab. LoadPluginTabCtrl looks entries up by
        /// MainPluginObject.PluginID to reuse a tab, and PluginTabPage_PageCloseClick removes an
        /// entry when its tab is closed.
        /// </summary>
        private List<UserChatTabControlItem> _frmPluginTabCtrls = new List<UserChatTabControlItem>();
        /// <summary>
        /// JSON naming a plugin and a URL, taken from the constructor and opened as a tab at the
        /// end of frmTempChatRoom_Load. An empty string opens nothing.
        /// </summary>
        private string _pluginInfo = string.Empty;
        public List<Occupant> OccupantStatusList = new List<Occupant>();
        /// <summary>
        /// Banner timer for rejected file names. ucChatSendMessageBox1_OnSendOfflineFiles enables
        /// it and its Tick handler disables it, so it fires once for each rejected batch.
        /// </summary>
        private System.Windows.Forms.Timer _pathNameTooLongTimer;
        /// <summary>
        /// The lock object is static, so every open frmTempChatRoom shares it, and occupant updates
        /// in different windows wait on each other.
        /// </summary>
        private static object thisLock = new object();

        private IContainer components;
        private ToolStripButton toolAddMember;
        private ChatRichTextBox rtbRecvMessage;
        private SkinToolTip skinToolTip1;
        private SplitContainer splitContainerIn;
        private UCChatSendMessageBox ucChatSendMessageBox1;
        private SkinPanel panelSplit;
        private SkinTabControl skinTabControl1;
        private SkinTabPage tabPage1;
        private UCMultiAVChatRoomMember ucChatRoomMembers;
        private SkinPanel skinPanel3;
        private SkinToolStrip skinToolStrip2;
        private UC_ChatSendFileMenu ucChatSendFileMenu;
        private Panel panel1;
        private PaintProcessBar pProBar;
        private SkinPanel panelMessage;
        private SkinButton skinButton1;
        private Label label1;
        private SkinButton skinButton2;
        private SkinPanel panelSplit_Img;
        private SkinPanel skinPanel2;
        private SkinPanel skinPanel1;
        private SkinPanel skinPanel4;
        private SkinLabel slab_MemeberCount;
        private UCMoreUnreaded ucMoreUnreadLink;
        private SkinPanel skinPanel5;
        private SkinPanel skinPanel6;
        private System.Windows.Forms.Timer AtPanelClose;
        private Panel panelLine;
        private UCMultiAVMenu ucMultiAVMenu;
        private ToolStripButton toolBtnDisscSet;
        private ToolStripButton btn_ExitDisscuss;
        private SkinButton skinButton4;
        private Panel panel4;
        private Label lbAtText;
        private Panel panelMemberAt;


		/// <summary>
		/// Builds the window for p_chatRoom. isHintOfflineMember is kept in _isHintOfflineMember,
		/// and pluginInfo is kept in _pluginInfo for the plugin tab that frmTempChatRoom_Load
		/// opens.
		/// </summary>
		public frmTempChatRoom(ChatRoom p_chatRoom, List<UserInfo> userInfoList, bool isHintOfflineMember = false, string pluginInfo = "")
			: base(p_chatRoom)
		{
			// InitializeComponent must come first, because InitAuthority and every line after it
			// use controls that it creates.
			InitializeComponent();
            InitAuthority();

            _isHintOfflineMember = isHintOfflineMember;

            // The AV menu is decided here only when the group extension is already loaded.
            // Otherwise FrmTempChatRoom_LoadExtendCompleted decides it later. Interconnect groups
            // never show it.
            if (_chatRoom != null && _chatRoom.ExtendReady)
            {
                if (_chatRoom.IsInterconnectGroup)
                { 
                    ucMultiAVMenu.Visible = false;
                }
                else
                {
                    var isShowMav = Config.BaseConfig.IsShowMultiAV();
                    ucMultiAVMenu.Visible = isShowMav;
                }
            }

            // The splitter is made 1 px wide and moved to 307, which replaces the designer's 418.
            // At the designer height of 463 the send box, the fixed panel, gets 463 - 307 - 1 =
            // 155 px and keeps that height when the form is resized.
            splitContainerIn.SplitterWidth = 1;
            splitContainerIn.SplitterDistance = 307;

			// The controls are handed to the inherited Base* properties, so code that works
			// through BaseRtbRecvMessage, BaseSkinTabControl1 and the other Base* names acts on
			// this window's controls.
			BaseRtbSendMessage = ucChatSendMessageBox1.GetChatRichTextBox();
            BaseRtbRecvMessage = rtbRecvMessage;
			BaseSkinTabControl1 = skinTabControl1;
            BaseSplitContainer = splitContainerIn;

            // Width of the tab control at construction, 164 px in the designer. RestoreCurFrmSize
            // shrinks the tab control back toward one or two of these widths.
            BasePanelRightWidth = BaseSkinTabControl1.Width;

            BaseRecordNormalWidth = this.Width;
            this.ShowBorder = false;
            rtbRecvMessage.MaySetSplitterCenter = true;

            #region 发送通知消息标签

            BaseReceiptCheckBox = ucChatSendMessageBox1.GetReceiptCheckBox();
            #endregion

            //成员
            ucChatRoomMembers.RosterRemarksChangeEvent += new RosterRemarksChangeHandler(ucChatRoomMembers_RosterRemarksChangeEvent);

			chatRoom = p_chatRoom;
			_chatRoom = p_chatRoom;

			//聊天室的名称，如果为空判断是否已经读取了讨论组的配置
			this.Text = _chatRoom.Name;
			// An unnamed group is named from its members. The result is written back to
			// _chatRoom.Name so other views see the same title.
			if (string.IsNullOrEmpty(this.Text))
			{
				SetGroupName();
			}

		    ucChatRoomMembers.MemberAdded += ucChatRoomMember_MemberAdded;

			_chatRoom.Name = this.Text;

            // These receive-box handlers are removed in frmTempChatRoom_Disposed. LinkClicked,
            // VScroll, TextChanged and Enter are wired in InitializeComponent instead.
            rtbRecvMessage.MouseMove += new MouseEventHandler(rtbRecvMessage_MouseMove);
            rtbRecvMessage.MouseDown += new MouseEventHandler(rtbRecvMessage_MouseDown);
            rtbRecvMessage.MouseUp += new MouseEventHandler(rtbRecvMessage_MouseUp);
            rtbRecvMessage.KeyDown += new KeyEventHandler(rtbRecvMessage_KeyDown);
            rtbRecvMessage.OnScrollToTop += new ScrollToTopDele(rtbRecvMessage_OnScrollToTop);
            rtbRecvMessage.OnLeaveTop += new ScrollToTopDele(rtbRecvMessage_OnLeaveTop);
            rtbRecvMessage.MouseLeave += new EventHandler(rtbRecvMessage_MouseLeave);

            // The member list is filled from the room here. MemberChangeEvent and MemberListLoaded
            // are only subscribed later, in frmTempChatRoom_Load.
            ucChatRoomMembers.Load(_chatRoom, false);

			ucChatSendMessageBox1.OnSendMessageClick += new UCChatSendMessageBox.SendMessageClickHandler(ucChatSendMessageBox1_OnSendMessageClick);
			ucChatSendMessageBox1.OnCloseClick += new UCChatSendMessageBox.CloseClickHandler(ucChatSendMessageBox1_OnCloseClick);
            ucChatSendMessageBox1.OnSendFiles += new UCChatSendMessageBox.SendFilesHandler(ucChatSendMessageBox1_OnSendOfflineFiles);
            ucChatSendMessageBox1.OnChatRecordClick += new UCChatSendMessageBox.ChatRecordClickHandler(ucChatSendMessageBox1_OnChatRecordClick);
            ucChatSendMessageBox1.CaptrueParentWindow = this;
            ucChatSendMessageBox1.OnShowMessageManagerClick +=new UCChatSendMessageBox.ShowMessageManagerHandler(ucChatSendMessageBox1_OnShowMessageManagerClick);
            ucChatSendMessageBox1.OnClearScreenClick +=new UCChatSendMessageBox.ClearScreenHandler(ucChatSendMessageBox1_OnClearScreenClick);
            ucChatSendMessageBox1.ResetScreenShotHotKey();

            // Files picked from the toolbar menu and files handed over by the send box go to the
            // same handler, so both pass the name-length check and the online check.
            ucChatSendFileMenu.FileSelected += ucChatSendMessageBox1_OnSendOfflineFiles;
			BaseRtbSendMessage.Focus();

		    // Both connection handlers only change userOnLine and this group's AV state. They are
		    // removed in ucChatSendMessageBox1_OnCloseClick and again in frmTempChatRoom_Disposed.
		    IMPPManager.Instance.Connection.OnConnectError += _connection_OnConnectError;
            IMPPManager.Instance.Connection.OnReConnectOk += OnReConnectOk;

            // The inherited panel field points at the banner panel1. The same banner shows offline
            // notices, recording errors and file-name errors.
            panel = panel1;
        	this.Disposed += frmTempChatRoom_Disposed;
            this.ucChatSendMessageBox1.OnMicClick += ucChatSendMessageBox1_OnMicClick;
            // The recording bar's buttons end a voice note through Vrecend. Send passes true and
            // sends the clip. Cancel passes false and deletes the file.
            pProBar.SendButtonClick +=pProBar_SendButtonClick;
            pProBar.CancelButtonClick +=pProBar_CancelButtonClick;
			panelMessage.SizeChanged +=panelMessage_SizeChanged;
            // The global mouse filter drives the splitter hover arrows (gmh_MOUSEMOVESCREEN).
            // OnClosing removes it again.
            GlobalMessageHandler.AddMessageFilter(gmh);
            gmh.MouseMoveScreen +=new MouseEventHandler(gmh_MOUSEMOVESCREEN);

            // The receive box is as wide as the panel minus its 12-px left offset: 440 - 12 = 428
            // at designer size.
            rtbRecvMessage.BackColor = IMPPManager.SessionColor;
            rtbRecvMessage.Width = panelMessage.Width - rtbRecvMessage.Location.X;

            ucChatSendMessageBox1.HideReadBurn();

            // The AV menu is given this window as its parent chat room.
            ucMultiAVMenu.SetParentChatRoom(this);

            // This handler is attached to a singleton and is detached in Disposed. It filters
            // every event by chat room JID and handle state.
            AVRoomManager.Instance.OnAVRoomStateChange += Instance_OnAVRoomStateChange;
            _pluginInfo = pluginInfo;

            _pathNameTooLongTimer = new System.Windows.Forms.Timer();
            _pathNameTooLongTimer.Interval = 5000;
            _pathNameTooLongTimer.Tick += new EventHandler(_pathNameTooLongTimer_Tick);
            try
			{
				// Only the owner sees "解散讨论组" (dissolve). Everyone else keeps the default leave
				// text. Any failure here leaves the leave text.
				if (p_chatRoom != null && !string.IsNullOrEmpty(p_chatRoom.OwnerJid) &&
			    p_chatRoom.OwnerJid == IMPPManager.Instance.UserInfo.Jid)
				{
					btn_ExitDisscuss.Text = "解散讨论组";
				}
			}
			catch
			{
				
			}
        }

		
		/// <summary>
		/// This parameterless constructor sets up only the designer layout and file-transfer
		/// rights. It attaches no chat room or events.
		/// </summary>
		public frmTempChatRoom()
        {
            // Even on this designer-only path, InitAuthority hides file transfer when the user
            // lacks that right.
            InitializeComponent();
            InitAuthority();
        }
        #endregion

		//视频面板等待
		public override void ChangeVedioPanlToWaitJoin()
		{
		    // _waitJoinMAVRoom is set before the live panel is closed, so the panel swap that
		    // follows is recorded as a move to the waiting state.
		    _waitJoinMAVRoom = true;
            // Close raises FormClosed, so _frmMultiVideoPanel_FormClosed runs before
            // VideoWaitForJoin. That handler restores the form width, disposes the panel, removes
            // the "多人视频" tab and clears the member AV icons. VideoWaitForJoin then adds a new
            // "多人视频" tab in waiting mode.
            _frmMultiVideoPanel.Close();
            VideoWaitForJoin();
        }

        //音频面板等待
        public override void ChangeAudioPanlToWaitJoin()
        {
            _waitJoinMAVRoom = true;
            // Close raises FormClosed, so _frmMultiAudioChatPanel_FormClosed releases the audio
            // tab, clears the field and the member AV icons before AudioWaitForJoin puts a new
            // waiting panel into the same field.
            _frmMultiAudioChatPanel.Close();
            AudioWaitForJoin();
        }

        //添加消息
        public void appendMessage(string message)
        {
            // Shows the top banner with the given text. It stays until skinButton1 is clicked or
            // another path hides panel1.
            panel1.Visible = true;
            label1.Text = message;
        }
        /// <summary>
        /// 新增发送截图图片
        /// </summary>
        /// <param name="imageFilePath"></param>
        public void InsertCaptureImage(string imageFilePath)
        {
            // The image goes into the send box at the caret, not into the message list. Focus is
            // set first so that SelectionStart is the caret of the input box.
            var imgEntity = new ImageEntity (imageFilePath, false);
            var selectImg = new SelectFaceArgs(imgEntity);
            this.ucChatSendMessageBox1.rtbSendMessage.Focus();
            this.ucChatSendMessageBox1.rtbSendMessage.InsertImage(selectImg.Img.FullName,
                     this.ucChatSendMessageBox1.rtbSendMessage.SelectionStart);
            this.ucChatSendMessageBox1.rtbSendMessage.Focus();
        }

        public override void ShowMoreLlink(string showMsg)
        {
            // The link is centred over the message panel and moved 8 px right. With a 440-px panel
            // and the 114-px link, Left = (440 - 114) / 2 + 8 = 171.
            RedrawFirtLinkTitle(rtbRecvMessage, 1, _isShowAcctNo);
            ucMoreUnreadLink.SetState(showMsg);
            ucMoreUnreadLink.Left = (panelMessage.Width - ucMoreUnreadLink.Width) / 2 + 8;
            ucMoreUnreadLink.Visible = true;
            // IfShowMoreButton records that an older page is available, so
            // rtbRecvMessage_OnScrollToTop can bring the link back after it has been hidden.
            IfShowMoreButton = true;
            ucMoreUnreadLink.ShowMoreClicked += InsertUnreadMessage;
            if (BaseRtbRecvMessage.SplitMessagePosition > 0)
            {
                BaseRtbRecvMessage.SplitMessagePosition++;
            }
        }

        //打开多人视频面板
        public override void OpenMultiVideoTabPage()
        {
            // Any voice note in progress is discarded. The mic button stays hidden while the live
            // video panel is open, and _frmMultiVideoPanel_FormClosed shows it again.
            Vrecend(false);
            ucChatSendMessageBox1.SetBtnMicVisible(false);
            _frmMultiVideoPanel = new frmMultiVideoPanel(this, _chatRoom);
            // Any tab left with the same title from an earlier session is removed first, so only
            // one such tab exists. GetSelectIndex then finds the new page.
            RemoveTabPagesByText(_frmMultiVideoPanel.Text);
            // The panel is a Form hosted inside a tab page, so it must stop being top-level and
            // lose its border before it is added as a child control.
            _frmMultiVideoPanel.TopLevel = false;
            _frmMultiVideoPanel.ShowBorder = false;
            _frmMultiVideoPanel.Dock = DockStyle.Fill;
            _frmMultiVideoPanel.FormClosed += _frmMultiVideoPanel_FormClosed;
            _frmMultiVideoPanel.Show();
            // The title "多人视频" is the key that GetSelectIndex, RemoveTabPagesByText and the close
            // handlers use to find this tab, so every place must use the same text.
            SkinTabPage tabPage = new SkinTabPage("多人视频");
            tabPage.Left = 0;
            tabPage.BackColor = IMPPManager.BackColor;
            tabPage.Controls.Add(_frmMultiVideoPanel);
            // Without a close button the tab goes away only when the panel itself closes or when
            // an AV room event removes it.
            tabPage.ShowCloseButton = false;
            tabPage.TabPageClose = false;
            // _widthStep is the extra width the video panel needs beyond the current tab control.
            // For example, a 700-px panel and a 164-px tab control give 536. The form, the tab
            // control and the minimum width all grow by it. NetworkDisconnected receives the same
            // value so it can undo the growth.
            _widthStep = _frmMultiVideoPanel.Width - skinTabControl1.Width;
            this.Width += _widthStep;
            skinTabControl1.Width += _widthStep;
            // MinimumSize grows together with Width. Otherwise the user could drag the form
            // narrower than the video panel.
            this.MinimumSize = new Size(this.MinimumSize.Width + _widthStep, this.MinimumSize.Height);
            skinTabControl1.TabPages.Add(tabPage);
            skinTabControl1.SelectedIndex = GetSelectIndex("多人视频");
            skinTabControl1.SelectTab(tabPage);
        }

        //打开多人音频面板
        public override void OpenMultiAudioChatPanel(bool isShowLoading = false)
        {
            Vrecend(false);
            ucChatSendMessageBox1.SetBtnMicVisible(false);
            // The three audio-panel callers differ in the second and fourth arguments. Live audio
            // passes false and false, AudioWaitForJoin passes false and true, and VideoWaitForJoin
            // passes true and true.
            _frmMultiAudioChatPanel = new FrmMultiAudioChatPanel(this, false, _chatRoom, false);
            // Unlike OpenMultiVideoTabPage, opening audio does not widen the form, so _widthStep
            // is left as it is.
            RemoveTabPagesByText(_frmMultiAudioChatPanel.Text);
            _frmMultiAudioChatPanel.TopLevel = false;
            _frmMultiAudioChatPanel.ShowBorder = false;
            _frmMultiAudioChatPanel.Dock = DockStyle.Fill;
            _frmMultiAudioChatPanel.Padding = new Padding(0);
            _frmMultiAudioChatPanel.FormClosed += _frmMultiAudioChatPanel_FormClosed;
            _frmMultiAudioChatPanel.Show();
            SkinTabPage tabPage = new SkinTabPage("多人音频");
            tabPage.BackColor = IMPPManager.BackColor;
            tabPage.Controls.Add(_frmMultiAudioChatPanel);
            tabPage.ShowCloseButton = false;
            tabPage.TabPageClose = false;
            skinTabControl1.TabPages.Add(tabPage);
            skinTabControl1.SelectedIndex = GetSelectIndex("多人音频");
            skinTabControl1.SelectTab(tabPage);
            // Members are loaded with the talking flag, and the panel is put in the Talking state,
            // with its loading view when isShowLoading is true.
            _frmMultiAudioChatPanel.LoadMemberList(true);
            _frmMultiAudioChatPanel.SetMultiAVStatus(UCMultiAudioChat.AddInStatus.Talking, isShowLoading);
        }

        public void RemoveTabPagesByText(string text)
        {
            // Only an index inside 0..Count-1 is removed. A title that is not found is a no-op.
            int index = GetSelectIndex(text);
            if (index >= 0 && index < skinTabControl1.TabPages.Count)
            {
                skinTabControl1.TabPages.RemoveAt(index);
            }
        }

        //恢复窗口大小
        public void RestoreCurFrmSize()
        {
            try
            {
                bool isMinimized = false;
                // A minimized form is restored to Normal so the width change lands on the real
                // bounds, then minimized again at the end.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    isMinimized = true;
                    this.WindowState = FormWindowState.Normal;
                }
                // Full-screen video is left first so the panel's own size no longer matches the
                // maximized state before the widths are recomputed.
                if (_frmMultiVideoPanel.WindowState == FormWindowState.Maximized)
                {
                    _frmMultiVideoPanel.ChangeFullScreenMode();
                }
                // This shrinks the right-hand tab control back toward its base width. With more
                // than two tabs, two base widths are kept. Otherwise one is kept. For example, a
                // width of 600 with BasePanelRightWidth 164 gives step 436 with up to two tabs, or
                // 272 with three or more.
                int step = skinTabControl1.TabPages.Count > 2
                    ? skinTabControl1.Width - 2 * BasePanelRightWidth
                    : skinTabControl1.Width - BasePanelRightWidth;
                // MinimumSize is reduced before the width. Shrinking the form first would be
                // blocked by the larger minimum still in force.
                this.MinimumSize = new Size(this.MinimumSize.Width - step, this.MinimumSize.Height);
                skinTabControl1.Width -= step;
                this.Width -= step;
                if (isMinimized)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                // The mic button comes back once the live video layout has been undone.
                this.UCChatSendMessageBox.SetBtnMicVisible(true);
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //视频等待加入
        public override void VideoWaitForJoin()
        {
            // Panel creation touches controls, so calls from other threads are marshalled to the
            // UI thread and the original call returns at once.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    VideoWaitForJoin();
                }));
                return;
            }
            _frmVideoWaitForJoinPanel = new FrmMultiAudioChatPanel(this, true, _chatRoom, true);
            // The live video tab and any older waiting tab with the waiting panel's title are
            // removed before the new waiting tab is added.
            RemoveTabPagesByText("多人视频");
            RemoveTabPagesByText(_frmVideoWaitForJoinPanel.Text);
            _frmVideoWaitForJoinPanel.TopLevel = false;
            _frmVideoWaitForJoinPanel.ShowBorder = false;
            _frmVideoWaitForJoinPanel.Dock = DockStyle.Fill;
            _frmVideoWaitForJoinPanel.Padding = new Padding(0);
            _frmVideoWaitForJoinPanel.Show();
            // The waiting state is set on both the inner panel and the form, and members are
            // loaded without the talking flag (false).
            _frmVideoWaitForJoinPanel.GetPanel().SetPanelState(UCMultiAudioChat.AddInStatus.WaitForVideo);
            _frmVideoWaitForJoinPanel.LoadMemberList(false);
            _frmVideoWaitForJoinPanel.SetMultiAVStatus(UCMultiAudioChat.AddInStatus.WaitForVideo, false);
            SkinTabPage tabPage = new SkinTabPage("多人视频");
            tabPage.BackColor = IMPPManager.BackColor;
            tabPage.Controls.Add(_frmVideoWaitForJoinPanel);
            tabPage.ShowCloseButton = false;
            tabPage.TabPageClose = false;
            skinTabControl1.TabPages.Add(tabPage);
            skinTabControl1.SelectedIndex = GetSelectIndex("多人视频");
            skinTabControl1.SelectTab(tabPage);
            // While only waiting to join, the mic button stays available for voice notes.
            this.UCChatSendMessageBox.SetBtnMicVisible(true);
        }

        //音频等待加入
        public override void AudioWaitForJoin()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    AudioWaitForJoin();
                }));
                return;
            }
            // The waiting audio panel is stored in _frmMultiAudioChatPanel, the same field the
            // live panel uses, so it replaces that reference. No FormClosed handler is attached to
            // it here.
            _frmMultiAudioChatPanel = new FrmMultiAudioChatPanel(this, false, _chatRoom, true);
            // "多人视频" is removed as well, so a switch from a video room to voice leaves no stale
            // video tab.
            RemoveTabPagesByText("多人视频");
            RemoveTabPagesByText(_frmMultiAudioChatPanel.Text);
            _frmMultiAudioChatPanel.TopLevel = false;
            _frmMultiAudioChatPanel.ShowBorder = false;
            _frmMultiAudioChatPanel.Dock = DockStyle.Fill;
            _frmMultiAudioChatPanel.Padding = new Padding(0);
            _frmMultiAudioChatPanel.Show();
            _frmMultiAudioChatPanel.LoadMemberList(false);
            _frmMultiAudioChatPanel.SetMultiAVStatus(UCMultiAudioChat.AddInStatus.WaitForAudio, false);
            SkinTabPage tabPage = new SkinTabPage("多人音频");
            tabPage.BackColor = IMPPManager.BackColor;
            tabPage.Controls.Add(_frmMultiAudioChatPanel);
            tabPage.ShowCloseButton = false;
            tabPage.TabPageClose = false;
            skinTabControl1.TabPages.Add(tabPage);
            skinTabControl1.SelectedIndex = GetSelectIndex("多人音频");
            skinTabControl1.SelectTab(tabPage);
            this.UCChatSendMessageBox.SetBtnMicVisible(true);
        }

        public void OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            try
            {
                // Reconnecting also reopens the media server link when it dropped. The Port string
                // must parse as a uint, or the error is only logged.
                userOnLine = true;
                if (!MediaWorker.Instance.IsConnect)
                {
                    MediaWorker.Instance.Connect(Config.ServerInfo.MultiAVServer.IP, uint.Parse(Config.ServerInfo.MultiAVServer.Port));
                }
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }
        //网络连接出错
        public void _connection_OnConnectError(int p_error_code)
        {
            // Going offline changes only the flag here. Sends and recordings are refused until
            // OnReConnectOk sets it back.
            userOnLine = false;

            // Only the room this user joined, and only if it belongs to this group, is switched to
            // waiting. A TabCount of 2 tells the updater that an AV tab is open next to the info
            // tab.
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                var room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                if (room != null && room.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                {

                    // The two wait-for-join callbacks let the updater rebuild the waiting tab for
                    // either pattern. _widthStep lets it undo the video widening.
                    MultiplayerAVRoomUpdater.NetworkDisconnected(this, room, VideoWaitForJoin, AudioWaitForJoin, _widthStep, skinTabControl1.TabCount == 2, skinTabControl1);
                }
            }
        }

        //刷新视频聊天面板
        public override void RefreshAVRoomPanel(string memberJID)
        {
            // The first AV room bound to this group is used. With none, nothing is refreshed.
            var roomId = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                .Select(c => c.RoomID).FirstOrDefault();

            if (!string.IsNullOrEmpty(roomId))
            {
                // The member JID is passed as an Add change, in the same object[] layout that the
                // ChangeMember event uses.
                MultiplayerAVRoomUpdater.ChangeMember(this, roomId, SetMultiAVMemberStatus, ucChatRoomMembers, new object[] { ChangeMemberEnum.Add, memberJID });
            }
        }

        //关闭多人音视频面板
        public void CloseMulitPanel()
        {
            // Passed as a callback to MultiplayerAVRoomUpdater.CloseRoom. It clears the member AV
            // icons and removes whichever AV tabs are open.
            RemoveMultiAVStatus(ucChatRoomMembers);
            RemoveTabPagesByText("多人音频");
            RemoveTabPagesByText("多人视频");
        }

        //显示@我的提示面板
        public override void ShowAtPanel()
        {
            // The newest @-mention is the last list entry. Its text is cut to 60 bytes with "..."
            // and its message ID is kept in the Tag for the jump.
            if (AtMyLts != null)
            {
                panelMemberAt.Visible = true;
                panelMemberAt.Width = panelMessage.Width;
                lbAtText.Text = AtMyLts[AtMyLts.Count - 1].MessageText.CutByteString(60, "...");
                lbAtText.Tag = AtMyLts[AtMyLts.Count - 1].MessageID;
            }
        }

        #region 窗体事件
        private void frmReserveChatRoom_AskUnloadPlugin(object sender, PluginManagerEventArgs e)
        {
            // Invoke runs the removal on the UI thread and blocks the plugin manager's thread
            // until it has finished. This handler and the load handler below are unsubscribed in
            // OnClosing.
            this.Invoke(new Action(() =>
            {
                this.RemovePluginMenu(e.IMPlugin.PluginID);
            }));
        }

        private void frmReserveChatRoom_AskLoadPlugin(object sender, PluginManagerEventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                // AddPluginMenu adds every group-chat toolbar item that the plugin declares.
                this.AddPluginMenu(e.IMPlugin);
            }));
        }

        private void _chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occupant)
        {
            if (occupant == null)
            {
                return;
            }
            // Every field is copied to a string. A null field becomes string.Empty, so the stored
            // Occupant never shares field objects with the one passed in and never holds null in
            // these fields.
            string affiliation = occupant.Affiliation != null ? occupant.Affiliation.Clone().ToString() : string.Empty;
            string jid = occupant.Jid != null ? occupant.Jid.Clone().ToString() : string.Empty;
            string nick = occupant.Nick != null ? occupant.Nick.Clone().ToString() : string.Empty;
            string show = occupant.Show != null ? occupant.Show.Clone().ToString() : string.Empty;
            string role = occupant.Role != null ? occupant.Role.Clone().ToString() : string.Empty;
            string status = occupant.Status != null ? occupant.Status.Clone().ToString() : string.Empty;
            // The Occupant constructor takes only jid, nick, affiliation and role. Show and Status
            // are set after it, and the other four are assigned again.
            Occupant newOccupant = new Occupant(jid, nick, affiliation, role);
            newOccupant.Affiliation = affiliation;
            newOccupant.Jid = jid;
            newOccupant.Nick = nick;
            newOccupant.Show = show;
            newOccupant.Role = role;
            newOccupant.Status = status;
            // The list is public and this handler can run off the UI thread, so every read and
            // write of OccupantStatusList should take thisLock.
            lock (thisLock)
            {
                // Occupant equality decides this early return. An entry that is already present
                // with the same Status needs no update, so repeated presence packets that change
                // nothing are dropped here.
                if (OccupantStatusList.Contains(newOccupant) && OccupantStatusList[OccupantStatusList.IndexOf(newOccupant)].Status == newOccupant.Status)
                {
                    return;
                }
                int index = 0;
                bool isExist = false;
                // When several entries share the Jid, the loop keeps going and index ends up on
                // the last match. Only that one is replaced.
                foreach (Occupant item in OccupantStatusList)
                {
                    if (item.Jid == occupant.Jid)
                    {
                        index = OccupantStatusList.IndexOf(item);
                        isExist = true;
                    }
                }
                if (!isExist)
                {
                    OccupantStatusList.Add(newOccupant);
                    return;
                }
                // The new entry is appended before the old one is removed. Removal uses the index
                // found in the loop above, and appending to the end does not shift that index, so
                // the correct stale entry goes. The net effect is that the occupant's entry moves
                // to the end of the list.
                OccupantStatusList.Add(newOccupant);
                OccupantStatusList.Remove(OccupantStatusList[index]);
            }
        }

        /// <summary>
        /// Runs whenever the live video panel closes, including the close done by
        /// ChangeVedioPanlToWaitJoin.
        /// </summary>
        private void _frmMultiVideoPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmMultiVideoPanel != null)
            {
                // RestoreCurFrmSize runs while the field is still set, because it reads
                // _frmMultiVideoPanel.WindowState.
                RestoreCurFrmSize();
                _frmMultiVideoPanel.Dispose();
                _frmMultiVideoPanel = null;
            }
            RemoveTabPagesByText("多人视频");
            RemoveMultiAVStatus(ucChatRoomMembers);
            ucChatSendMessageBox1.SetBtnMicVisible(true);
        }

        private void _frmMultiAudioChatPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmMultiAudioChatPanel != null)
            {
                // The audio panel is released through DisposeAudioTab rather than Dispose. No
                // width change is needed, because opening audio never widened the form.
                _frmMultiAudioChatPanel.DisposeAudioTab();
                _frmMultiAudioChatPanel = null;
            }
            RemoveTabPagesByText("多人音频");
            RemoveMultiAVStatus(ucChatRoomMembers);
            ucChatSendMessageBox1.SetBtnMicVisible(true);
        }

        //多人音视频房间状态变化
        private void Instance_OnAVRoomStateChange(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray)
        {
            // Events for other groups, or for rooms no longer in the dictionary, are ignored. So
            // are events that arrive before the window handle exists.
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(roomJID) || _chatRoom.ChatRoomJid.getBareJid() != chatRoomJID)
            {
                return;
            }
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[roomJID];
            if (!this.IsHandleCreated)
            {
                return;
            }
            // Most cases hand the room and the callbacks of this window to
            // MultiplayerAVRoomUpdater. Only the host prompt and the pattern-change failure are
            // handled directly here.
            switch (eventType)
            {
                case EventTypeEnum.ChangeCompere:
                    // parameterArray[0] carries the JID of the new host, so only the user who
                    // became host sees the box.
                    if (parameterArray != null && IMPPManager.Instance.UserInfo.Jid == parameterArray[0].ToString())
                    {
                        // The prompt runs on a pool task that then invokes onto the UI thread, so
                        // the event handler is not blocked by the modal box.
                        Task.Factory.StartNew(() => this.Invoke(new Action(() =>
                        {
                            MessageBoxEx.Show("你已成为当前聊天室的主持人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        })));
                    }
                    break;
                case EventTypeEnum.ChangePatternFailed:
                    // The audio panel's ClickChangePattern flag is reset, and the failure box is
                    // shown from a pool task, so the handler returns at once.
                    _frmMultiAudioChatPanel.ClickChangePattern = false;
                    Task.Factory.StartNew(() => MessageBoxEx.Show("聊天室模式切换失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
                    break;
                case EventTypeEnum.ChangePatternSuccessed:
                    // The updater gets OpenMultiVideoTabPage and VideoWaitForJoin as callbacks so
                    // it can rebuild the right-hand tab for the new pattern.
                    MultiplayerAVRoomUpdater.ChangePatternSuccessed(this, room, skinTabControl1, this, OpenMultiVideoTabPage, VideoWaitForJoin, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.CloseRoom:
                    MultiplayerAVRoomUpdater.CloseRoom(this, room, CloseMulitPanel, _chatRoom.ChatRoomJid.getBareJid());
                    break;
                case EventTypeEnum.JoinRoomFailed:
                    // CreateOrJoinFailed gets false for a join failure and true for a creation
                    // failure, and only the join failure passes the event parameters.
                    MultiplayerAVRoomUpdater.CreateOrJoinFailed(this, room, false, parameterArray);
                    break;
                case EventTypeEnum.CreateRoomFailed:
                    MultiplayerAVRoomUpdater.CreateOrJoinFailed(this, room, true);
                    break;
                // Member AV icons are set before the panel opens, so the list already shows who is
                // in the room.
                case EventTypeEnum.CreateRoomSuccessed:
                    SetMultiAVStatus(ucChatRoomMembers);
                    // The last argument is true for a room this user created and false for a room
                    // this user joined.
                    MultiplayerAVRoomUpdater.CreateOrJoinSuccessed(this, room, OpenMultiVideoTabPage, OpenMultiAudioChatPanel, true);
                    break;
                case EventTypeEnum.JoinRoomSuccessed:
                    SetMultiAVStatus(ucChatRoomMembers);
                    MultiplayerAVRoomUpdater.CreateOrJoinSuccessed(this, room, OpenMultiVideoTabPage, OpenMultiAudioChatPanel, false);
                    break;
                case EventTypeEnum.LeaveRoom:
                    MultiplayerAVRoomUpdater.LeaveRoom(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.OpenCameraFailed:
                    MultiplayerAVRoomUpdater.OpenCameraFailed(this, room);
                    break;
                case EventTypeEnum.OpenCameraSuccessed:
                    MultiplayerAVRoomUpdater.OpenCameraSuccessed(this, room);
                    break;
                case EventTypeEnum.OpenDeskShareSuccessed:
                    MultiplayerAVRoomUpdater.OpenDeskShareSuccessed(this, room);
                    break;
                case EventTypeEnum.OpenDeskShareFailed:
                    MultiplayerAVRoomUpdater.OpenDeskShareFailed(this, room);
                    break;
                case EventTypeEnum.VideoChange:
                    MultiplayerAVRoomUpdater.VideoChange(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.OpenDevice:
                    MultiplayerAVRoomUpdater.OpenDevice(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.RemoveDevice:
                    MultiplayerAVRoomUpdater.RemoveDevice(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.CloseDevice:
                    MultiplayerAVRoomUpdater.CloseDevice(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.RoomInvite:
                    // RoomInvite gets both wait-for-join methods, so the updater can open the
                    // waiting tab for either pattern.
                    MultiplayerAVRoomUpdater.RoomInvite(this, room, VideoWaitForJoin, AudioWaitForJoin, SetMultiAVMemberStatus, ucChatRoomMembers);
                    break;
                case EventTypeEnum.SetBannedSpeak:
                    MultiplayerAVRoomUpdater.SetBannedSpeak(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.SetBannedVideo:
                    MultiplayerAVRoomUpdater.SetBannedVideo(this, room, SetMultiAVMemberStatus, ucChatRoomMembers, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.ChangeMember:
                    // ChangeMember receives the room JID itself rather than the room object.
                    MultiplayerAVRoomUpdater.ChangeMember(this, roomJID, SetMultiAVMemberStatus, ucChatRoomMembers, parameterArray);
                    break;
            }
        }

        //关闭插件选项卡
        private void PluginTabPage_PageCloseClick(object sender, EventArgs e)
        {
            try
            {
                if (sender is TabPage)
                {
                    TabPage tabPage = (TabPage)sender;
                    if (tabPage != null && tabPage.Controls != null && tabPage.Controls.Count > 0 && tabPage.Controls[0] is UserChatTabControlItem)
                    {
                        UserChatTabControlItem pluginTabCtrl = (UserChatTabControlItem)tabPage.Controls[0];
                        if (pluginTabCtrl != null)
                        {
                            // The plugin control is dropped from the tracking list before it is
                            // closed. LoadPluginTabCtrl then builds a fresh tab for that plugin
                            // next time.
                            _frmPluginTabCtrls.Remove(pluginTabCtrl);
                            pluginTabCtrl.Close();
                            pluginTabCtrl = null;
                        }
                    }
                }
                ucChatSendMessageBox1.Focus();
            }
            catch (Exception ex)
            {
                Loger.Error("PluginTabPage_PageCloseClick", ex);
            }
        }

        private void FrmpluginTabCtrl_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender is UserChatTabControlItem)
                {
                    UserChatTabControlItem pluginTabCtrl = (UserChatTabControlItem)sender;
                    // The tab is found by the control's Text, which LoadPluginTabCtrl set equal to
                    // TabName.
                    int index = GetSelectIndex(pluginTabCtrl.Text);
                    if (index >= 0)
                    {
                        skinTabControl1.TabPages.RemoveAt(index);
                    }
                    else
                    {
                        pluginTabCtrl = null;
                    }
                    // RemoveOpenTabPage(false) balances the AddOpenTabPage(false) that
                    // LoadPluginTabCtrl made when it opened the tab.
                    this.RemoveOpenTabPage(false);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FrmpluginTabCtrl_FormClosed", ex);
            }
        }

        //5秒后隐藏文件名过长提示
        private void _pathNameTooLongTimer_Tick(object sender, EventArgs e)
        {
            panel1.Visible = false;
            _pathNameTooLongTimer.Enabled = false;
            // label1 is shared by several notices, so the default offline text is put back for the
            // next plain offline banner.
            label1.Text = "您已处于离线状态，无法发送消息，请上线后再次尝试！";
        }

        private void _chatRoom_SendMsgReceipt(string msgId, string stamp)
        {
            // Stores the server stamp for a message this user sent, keyed by its message ID.
            IMPPDAL.Instance.UpdateSendMsgStamp(msgId, stamp, false);
        }

        private void _chatRoom_ContactMsgReaded(string stamp, string clientType)
        {
            // Updates the stored unread status for this group's bare JID and the reporting client
            // type.
            IMPPDAL.Instance.UpdateGroupUnreadMsgStatus(_chatRoom.ChatRoomJid.getBareJid(), clientType, "");
        }

        //退出或解散讨论组
        private void btn_ExitDisscuss_Click(object sender, EventArgs e)
        {
            bool isOwner = false;
            string tip = "确定要退出讨论组“";
            try
            {
                // If the owner lookup throws, isOwner stays false and the button leaves the group
                // instead of dissolving it.
                isOwner = chatRoom.OwnerJid == IMPPManager.Instance.UserInfo.Jid;
                if (isOwner)
                {
                    tip = "确定要解散讨论组“";
                }
            }
            catch
            {
            }
            // The group name is quoted in the prompt. Any answer other than OK leaves the group
            // untouched.
            if (MessageBoxEx.Show(tip + chatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The owner destroys the room. Everyone else leaves through GroupHandle. Each path
            // writes its own server log entry.
            if (isOwner)
            {
                chatRoom.Destroy();
                ServerLog.InsertLog("解散讨论组成功", "1", "info", "DELETE", "", "0");
                return;
            }
            // A member leaves through GroupHandle.ExitGroup, keyed by the group's bare JID.
            GroupHandle gh = new GroupHandle();
            gh.ExitGroup(chatRoom.ChatRoomJid.getBareJid());
            ServerLog.InsertLog(string.Format("客户端-工作组;{0}", chatRoom.Name), "1", "info", "EXPORT", "", "0");
        }

        private void ChatRoom_GroupNameChanged(ChatRoom chatRoom, GroupNameChangedMessage message)
        {
            // GroupNameChanged is raised for every group, so only this room's change renames the
            // window.
            if (chatRoom.ChatRoomJid == this.chatRoom.ChatRoomJid)
            {
                this.Text = message.GroupName;
            }
        }

        //定位到@我的消息
        private void panelMemberAt_Click(object sender, EventArgs e)
        {
            // The Tag holds the message ID set by ShowAtPanel. The loop scans every embedded
            // object for the one carrying that ID.
            string toAtUserGuid = lbAtText.Tag.ToString();
            // Each REOBJECT gives an embedded object's interface pointer and its character
            // position cp. Marshal.GetObjectForIUnknown turns the pointer back into the managed
            // control.
            List<REOBJECT> list = rtbRecvMessage.RichEditOle.GetAllREOBJECT();
            for (int i = 0; i < list.Count; i++)
            {
                object oleObject = Marshal.GetObjectForIUnknown(list[i].poleobj);
                if (oleObject.GetType() == typeof(UCfetchBackLabel))
                {
                    if (((UCfetchBackLabel)oleObject).MessageId == toAtUserGuid)
                    {
                        // Select with length 0 moves the caret to the object's position in the
                        // receive box.
                        rtbRecvMessage.Select(list[i].cp, 0);
                        // After a jump the mention is dropped and the next newest one is shown.
                        // When none remain, the 500 ms timer hides the panel.
                        AtMyLts.RemoveAt(AtMyLts.Count - 1);
                        if (AtMyLts.Count - 1 >= 0)
                        {
                            lbAtText.Text = AtMyLts[AtMyLts.Count - 1].MessageText.CutByteString(60, "...");
                            lbAtText.Tag = AtMyLts[AtMyLts.Count - 1].MessageID;
                        }
                        else
                        {
                            AtPanelClose.Enabled = true;
                        }
                    }
                }
                else if (oleObject.GetType() == typeof(UC_ChatFile))
                {
                    // File items are matched by reference between Tag and the ID string, not by
                    // string value.
                    if (((UC_ChatFile)oleObject).Tag == (object)toAtUserGuid)
                    {
                        rtbRecvMessage.Select(list[i].cp, 0);
                        AtMyLts.RemoveAt(AtMyLts.Count - 1);
                        if (AtMyLts.Count - 1 >= 0)
                        {
                            lbAtText.Text = AtMyLts[AtMyLts.Count - 1].MessageText.CutByteString(60, "...");
                            lbAtText.Tag = AtMyLts[AtMyLts.Count - 1].MessageID;
                        }
                        else
                        {
                            AtPanelClose.Enabled = true;
                        }
                    }
                }
                else if (oleObject.GetType() == typeof(UC_WorkGroupFile) && ((UC_WorkGroupFile)oleObject).Tag == (object)toAtUserGuid)
                {
                    rtbRecvMessage.Select(list[i].cp, 0);
                    AtMyLts.RemoveAt(AtMyLts.Count - 1);
                    if (AtMyLts.Count - 1 >= 0)
                    {
                        lbAtText.Text = AtMyLts[AtMyLts.Count - 1].MessageText.CutByteString(60, "...");
                        lbAtText.Tag = AtMyLts[AtMyLts.Count - 1].MessageID;
                    }
                    else
                    {
                        AtPanelClose.Enabled = true;
                    }
                }
            }
        }

        private void skinButton4_Click(object sender, EventArgs e)
        {
            // Closing the panel by hand drops every pending mention, not only the one shown.
            panelMemberAt.Visible = false;
            AtMyLts.Clear();
        }

        private void AtPanelClose_Tick(object sender, EventArgs e)
        {
            // Armed by panelMemberAt_Click after the last mention has been visited. It hides the
            // panel 500 ms later and disables itself, so it fires once.
            panelMemberAt.Visible = false;
            AtMyLts.Clear();
            AtPanelClose.Enabled = false;
        }

        private void frmTempChatRoom_Disposed(Object sender, EventArgs e)
        {
            // Handlers are removed from objects that outlive the form (the connection, MucManager,
            // AVRoomManager and the room), so they no longer call into a disposed window or keep
            // it reachable.
            rtbRecvMessage.MouseMove -= new MouseEventHandler(rtbRecvMessage_MouseMove);
            rtbRecvMessage.MouseDown -= new MouseEventHandler(rtbRecvMessage_MouseDown);
            rtbRecvMessage.MouseUp -= new MouseEventHandler(rtbRecvMessage_MouseUp);
            rtbRecvMessage.KeyDown -= rtbRecvMessage_KeyDown;
            rtbRecvMessage.MouseLeave -= rtbRecvMessage_MouseLeave;
            IMPPManager.Instance.Connection.OnConnectError -= _connection_OnConnectError;
            IMPPManager.Instance.Connection.OnReConnectOk -= OnReConnectOk;
            rtbRecvMessage.LinkClicked -= rtbRecvMessage_LinkClicked;
            rtbRecvMessage.TextChanged -= rtbRecvMessage_TextChanged;
            rtbRecvMessage.Enter -= rtbRecvMessage_Enter;
            rtbRecvMessage.OnScrollToTop -= rtbRecvMessage_OnScrollToTop;
            rtbRecvMessage.OnLeaveTop -= rtbRecvMessage_OnLeaveTop;
            // InsertUnreadMessage reattaches OnMessageProcessing after each older page, so it is
            // removed here too.
            _chatRoom.OnMessageProcessing -= ProccessChatMessage;
        	_chatRoom.SendMsgReceipt -= _chatRoom_SendMsgReceipt;
        	_chatRoom.ContactMsgReaded -= _chatRoom_ContactMsgReaded;
            ucChatRoomMembers.MemberChangeEvent -= ucChatRoomMember_MemberChangeEvent;
            ucChatRoomMembers.MemberListLoaded -= ucChatRoomMembers_MemberListLoaded;
            ucChatRoomMembers.MemberAdded -= ucChatRoomMember_MemberAdded;
            IMPPManager.Instance.MucManager.GroupNameChanged -= ChatRoom_GroupNameChanged;
            AVRoomManager.Instance.OnAVRoomStateChange -= Instance_OnAVRoomStateChange;
        }
        #endregion

		#region 发送聊天信息(按钮调用)
		private void frmTempChatRoom_FormClosing(object sender, FormClosingEventArgs e)
		{
            // A close that an earlier handler has already cancelled must not tear anything down.
            if (e.Cancel)
		    {
		        return;
		    }
			//删除工作组扩展属性加载完成处理事件
			WorkGroupExtendManager.GetInstance().LoadExtendCompleted -= FrmTempChatRoom_LoadExtendCompleted;

			// The member list control is disposed before any AV cleanup.
			ucChatRoomMembers.Dispose();
			if (_recorder != null)
			{
                // A recording in progress is cancelled and its WAV file deleted.
                Vrecend(false);
			}
            // Only one player exists (WinPlayer is static), so stopping the first playing clip is
            // enough. Hence the break.
            foreach (Control oneControl in rtbRecvMessage.Controls)
            {
                if (oneControl.GetType() == typeof(AudioControl))
                {
                    if (((AudioControl)oneControl).IsPlay)
                    {
                        WinPlayer.Stop();
                        break;
                    }
                }
            }

            if (AVRoomManager.Instance.RoomDictionary.Count > 0)
            {
                if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
                {
                    var room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

                    // Closing the window leaves the AV room it joined. JoinRoomID is cleared first
                    // so later events no longer treat this user as joined. Local devices are then
                    // closed and the channel refused.
                    if (room.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                    {
                        AVRoomManager.Instance.JoinRoomID = string.Empty;

                        AVRoomManager.Instance.LeaveRoomRequest(room.RoomID, room.ChatRoomJID,
                            IMPPManager.Instance.UserInfo.Jid);
						MultiplayerAVRoomUpdater.CloseLocalDevice();
						MultiplayerAVRoomUpdater.RefuseChannel(room);
                    }

                }
                else
                {
                    //创建聊天室后，对话框未打开成功，就关闭聊天窗口情况
                    var room = AVRoomManager.Instance.RoomDictionary.Values
                        .Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).Where(c => c.RoomState == RoomStateEnum.Building).FirstOrDefault();
                    if (room != null)
                    {
                        AVRoomManager.Instance.LeaveRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                        // The room that was still being built is also dropped from RoomDictionary,
                        // so LoadMultiplayerAVRoom in a later window does not offer it.
                        AVRoomManager.Instance.RoomDictionary.Remove(room.RoomID);
                    }
                }
            }

		    // The AV panels are released last. The waiting video panel uses DisposeAudioTab like
		    // the audio panel, because it has the same type.
		    if (_frmMultiVideoPanel != null)
            {
                _frmMultiVideoPanel.Dispose();
                _frmMultiVideoPanel = null;
            }
            if (_frmMultiAudioChatPanel != null)
            {
                _frmMultiAudioChatPanel.DisposeAudioTab();
                _frmMultiAudioChatPanel = null;
            }
            if (_frmVideoWaitForJoinPanel != null)
            {
                _frmVideoWaitForJoinPanel.DisposeAudioTab();
                _frmVideoWaitForJoinPanel = null;
            }

            string bareJid = chatRoom.ChatRoomJid.getBareJid();
            int domainIndex = bareJid.IndexOf('@');
            if (domainIndex > 0)
            {
                bareJid = bareJid.Substring(0, domainIndex);
            }
            foreach (Occupant occupant in _chatRoom.Occupants.Values)
            {
                ChatListSubItem listChatRoomSubItem = UCMultiAVChatRoomMemberHelper.FindItem(bareJid, occupant.Jid);
                if (listChatRoomSubItem != null)
                {
                    listChatRoomSubItem.IsJoinedAudioChat = false;
                    // DisplayName is assigned to itself so its setter runs again after
                    // IsJoinedAudioChat changed. The same pattern appears in the status methods
                    // below.
                    listChatRoomSubItem.DisplayName = listChatRoomSubItem.DisplayName; 
                }
            }           
		}

		private void frmTempChatRoom_Load(object sender, EventArgs e)
		{
			// Theme colours from IMPPManager replace the designer colours each time the form
			// loads.
			skinTabControl1.BackColor = IMPPManager.SessionColor;
			rtbRecvMessage.BackColor = IMPPManager.SessionColor;
			panelMessage.BackColor = IMPPManager.SessionColor;
            skinPanel4.BackColor = IMPPManager.SessionColor;

			skinTabControl1.HeadBottomLineColor = IMPPManager.LineColor;
			skinPanel3.BackColor = IMPPManager.LineColor;
			splitContainerIn.BackColor = IMPPManager.LineColor;
			skinPanel5.BackColor = IMPPManager.LineColor;
			splitContainerIn.Panel2.BackColor = IMPPManager.LineColor;

            this.skinToolStrip2.BackColor = Color.FromArgb(238, 236, 236);

			//发送文本属性
            ConfigSystemModel model = ConfigSystemManager.GetSettingsInstance;
            if (model != null)
            {
                string font = model.Font;
                float size = model.Size;
                string fontStyle_string = model.FontStyle;
                FontStyle fontStyle = FontStyle.Regular;
                if (!string.IsNullOrEmpty(fontStyle_string))
                {
                    // Enum.Parse throws on a style name it does not know. The caller (Load) has no
                    // catch around this, so the font setting must hold a valid FontStyle name.
                    fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), fontStyle_string);
                }
                Font f = new Font(font, size, fontStyle);
                ucChatSendMessageBox1.GetChatRichTextBox().Font = f;
                // ColorTranslator.FromHtml accepts forms such as "#FF0000" or a known colour name.
                Color c = ColorTranslator.FromHtml(model.Color);
                ucChatSendMessageBox1.GetChatRichTextBox().ForeColor = c;
            }

            _isShowAcctNo = Config.BaseConfig.IsShowUserTrait();

            // No tab page starts with a close mark. Plugin and history tabs set their own later.
            foreach (SkinTabPage sp in skinTabControl1.TabPages)
            {
                sp.TabPageClose = false;
            }

            // _userInfoList is only read here. The shown constructors never assign it, so no
            // invitations are sent unless it is set elsewhere.
            if (_userInfoList != null)
            {
                foreach (UserInfo userInfo in _userInfoList)
                {
                    if (userInfo != null)
                    {
                        // Each listed user is invited to the room by JID, and null entries are
                        // skipped.
                        _chatRoom.Invite(userInfo.Jid);
                    }
                }
            }

            //工作组扩展属性加载完成处理事件
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted += FrmTempChatRoom_LoadExtendCompleted;

            try
            {
                //加载待发送的已读状态
                if (_chatRoom != null && _chatRoom.ReadedSyncList != null && _chatRoom.ReadedSyncList.Count > 0)
                {
                    // Read stamps queued on the room before this window opened are replayed with
                    // client type "pc", and the queue is then cleared. A failure is ignored, and
                    // the queue is cleared only when the replay finished.
                    foreach (string stamp in _chatRoom.ReadedSyncList)
                    {
                        _chatRoom_ContactMsgReaded(stamp, "pc");
                    }
                    _chatRoom.ReadedSyncList.Clear();
                }
            }
            catch
            {
				
            }
            // The unread history is loaded on a worker thread so Load returns without waiting for
            // it. Receipt handlers are attached on that thread just before the load.
            new Thread(delegate()
            {
				_chatRoom.SendMsgReceipt += new Action<string, string>(_chatRoom_SendMsgReceipt);
				_chatRoom.ContactMsgReaded += new Action<string, string>(_chatRoom_ContactMsgReaded);

            	// ShowLastMessageCompleted is the callback for when the unread history has been
            	// drawn.
            	this.ShowUnreadMessage(_chatRoom, ShowLastMessageCompleted, _isShowAcctNo);
            }).Start();

            ucChatSendMessageBox1.Select();
            // Handlers are removed before they are added, so repeated Load calls never subscribe
            // twice. The removal of MemberChangeEvent that comes before its add serves the same
            // purpose.
            IMPPManager.Instance.MucManager.GroupNameChanged -= ChatRoom_GroupNameChanged;
            ucChatRoomMembers.MemberChangeEvent -= ucChatRoomMember_MemberChangeEvent;
            ucChatRoomMembers.MemberChangeEvent += ucChatRoomMember_MemberChangeEvent;
            ucChatRoomMembers.MemberListLoaded += ucChatRoomMembers_MemberListLoaded;
            IMPPManager.Instance.MucManager.GroupNameChanged += ChatRoom_GroupNameChanged;

            // Existing AV rooms for this group are looked up only after the member list events are
            // in place.
            LoadMultiplayerAVRoom();

            LoadPluginTabCtrl(_pluginInfo);
        }

        /// <summary>
        /// AV icons are reapplied after the member list reloads, but only while the video panel is
        /// open.
        /// </summary>
        private void ucChatRoomMembers_MemberListLoaded(object sender, EventArgs e)
        {
            if (_frmMultiVideoPanel != null)
                SetMultiAVStatus(ucChatRoomMembers);
        }

		private void FrmTempChatRoom_LoadExtendCompleted(ChatRoom chatRoom)
		{
			// Extension-loaded events from other groups, or with missing JIDs, are ignored.
			if (chatRoom == null || _chatRoom == null || (_chatRoom.ChatRoomJid == null || chatRoom.ChatRoomJid == null) ||
			    _chatRoom.ChatRoomJid.getBareJid() != chatRoom.ChatRoomJid.getBareJid())
			{
				return;
			}

            if (chatRoom.IsInterconnectGroup)
            {
                ucMultiAVMenu.Visible = false;
            }
            else
            {
                var isShowMav = Config.BaseConfig.IsShowMultiAV();
                ucMultiAVMenu.Visible = isShowMav;
            }
		}

 		private void frmTempChatRoom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is true in the designer, so these keys reach the form before the
                // focused child control.
                if (e.KeyCode == Keys.Escape)
                {
                    // Esc closes at once when the draft is empty and asks first when it is not.
                    // Ctrl+W always closes without asking.
                    if (string.IsNullOrEmpty(ucChatSendMessageBox1.GetChatRichTextBox().Text.ToString()))
                    {
                        this.Close();
                    }
                    else
                    {
                        if (MessageBoxEx.Show("您按下ESC键,确认关闭聊天窗口吗?", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            this.Close();
                        }
                    }
                }
                // Modifiers must equal Control exactly, so Ctrl+Shift+W does not close the window.
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.W)
                {
                    this.Close();
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void ucChatRoomMember_MemberAdded(object sender, UCMultiAVChatRoomMember.EventMemberArgs e)
        {
   
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        private void ucChatSendMessageBox1_OnSendMessageClick()
        {
            try
            {
                #region 发送文字和消息
                // The edit controls are hidden during the send and shown again afterwards. A
                // failure is logged and they are still shown again.
                ucChatSendMessageBox1.HideEditControl();
                // SendMsgReadReceipt runs before SendMessage on every click.
                SendMsgReadReceipt();
                SendMessage();
                #endregion
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            finally
            {
                ucChatSendMessageBox1.ShowEditControl();
            }
        }

        //当message视区大小改变时，动态修改控件位置
        private void panelMessage_SizeChanged(object sender, EventArgs e)
        {
            int newWidth;
            if (IsVerticalScrollBarVisible(rtbRecvMessage))
            {
                // With the vertical scrollbar showing, the box is 7 px wider than the panel's free
                // width. Adding the 7 px is meant to push the scrollbar past the visible edge.
                newWidth = panelMessage.Width - rtbRecvMessage.Location.X + 7;
            }
            else
            {
                newWidth = panelMessage.Width - rtbRecvMessage.Location.X;
            }
            rtbRecvMessage.Width = newWidth;
            // The @ panel is kept as wide as the receive box.
            panelMemberAt.Width = newWidth;
            // The flag is reset before the check, so after a resize it matches the current
            // scrollbar state. newWidth already includes the 7 px.
            _isAddWidth = false;
            if (IsVerticalScrollBarVisible(rtbRecvMessage) && !_isAddWidth)
            {
                _isAddWidth = true;
                rtbRecvMessage.Width = newWidth;
            }
            else if (!IsVerticalScrollBarVisible(rtbRecvMessage) && _isAddWidth)
            {
                _isAddWidth = false;
                rtbRecvMessage.Width = newWidth;
            }
        }

        //Ctrl+C复制聊天框中图片或表情
        private void rtbRecvMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+C is handled here. Every other key returns without copying.
            if (!(e.Control && e.KeyCode == Keys.C)) return;
            if (rtbRecvMessage.SelectionType == RichTextBoxSelectionTypes.Object)
            {
                // The caret index is turned into a point, and the point into the hosted control
                // found there.
                int pos = rtbRecvMessage.SelectionStart;
                Point p = rtbRecvMessage.GetPositionFromCharIndex(pos);
                Control cc = rtbRecvMessage.GetControl(p);
                if (cc != null)
                {
                    // An embedded file card is not copied.
                    if (cc.GetType() == typeof(UC_ChatFile))
                    {
                        return;
                    }
                    // Emoticons go to the clipboard both as MyGifBox and as a plain bitmap, so
                    // other programs can paste them at their original size.
                    if (cc.GetType() == typeof(GifBox))
                    {
                        string fileName = rtbRecvMessage.fnGetPointFileName(p);
                        if (fileName != null)
                        {
                            MyGifBox gbox = new MyGifBox();
                            gbox.GifPath = ((GifBox)cc).FileName;
                            gbox.Img = Image.FromFile(fileName);
                            DataObject d = new DataObject(gbox);

                            //将表情文件转换成图片去粘贴，这样表情会保持原大小。
                            d.SetData(DataFormats.Bitmap, Image.FromFile(fileName));

                            Clipboard.SetDataObject(d);
                            e.Handled = true;
                        }
                    }
                }
                else
                {
                    // An object selection with no hosted control under it is copied with the
                    // normal RichTextBox copy.
                    rtbRecvMessage.Copy();
                }
            }
            else if (rtbRecvMessage.SelectionType.ToString().Contains("Text"))
            {
                rtbRecvMessage.Copy();
            }
        }

        private void pProBar_CancelButtonClick(Object sender, EventArgs e)
        {
            Vrecend(false);
        }

        private void pProBar_SendButtonClick(Object sender, EventArgs e)
        {
            Vrecend(true);
        }

		//文件发送离线文件
        private void ucChatSendMessageBox1_OnSendOfflineFiles(String[] pFiles)
        {
            //需要验证文件路径的合法性
            List<string> errName = new List<string>();
            if (pFiles != null)
            {
                foreach (string f in pFiles)
                {
                    try
                    {
                        // FileInfo is where an over-long path throws PathTooLongException, which
                        // the catch below turns into a banner entry.
                        FileInfo fileInfo = new FileInfo(f);
                        string name = Path.GetFileName(f); //文件名
                        string extension = Path.GetExtension(f); //扩展名
                        string nameWithoutExtension = Path.GetFileNameWithoutExtension(f); //不带扩展名的文件名
                        // Names longer than 120 characters are rejected before any upload is
                        // started. One such file blocks the whole batch.
                        if (name.Length > 120)
                        {
                            // The name is shortened for the error banner: the first 4 characters,
                            // "...", the last 3 characters of the stem, then the extension. For
                            // example, a 130-character "reportABCD…xyz.docx" shows as
                            // "repo...xyz.docx". This assumes the stem has at least 3 characters.
                            string newName = name.Substring(0, 4) + "..." + nameWithoutExtension.Substring(nameWithoutExtension.Length - 3, 3) + extension;
                            errName.Add(newName);
                        }
                    }
                    catch (PathTooLongException)
                    {
                        // The path was too long for FileInfo, so the name is cut out by hand. pos
                        // points at the backslash, so name still starts with "\". The banner then
                        // shows that backslash, the next 3 characters, "..." and the last 5
                        // characters.
                        int pos = f.LastIndexOf("\\");
                        string name = f.Substring(pos, f.Length - pos); //文件名
                        string newName = name.Substring(0, 4) + "..." + name.Substring(name.Length - 5, 5);
                        errName.Add(newName);
                    }
                }
            }
            // Only the first rejected name is shown. The timer hides the banner after 5 s and
            // restores the offline text in label1.
            if (errName.Count > 0)//5秒钟隐藏
            {
                _pathNameTooLongTimer.Enabled = true;
                panel1.Visible = true;
                panel1.Width = panelMessage.Width;
                label1.Text = "“" + errName[0] + "”文件名或文件路径过长，发送失败。";
            }
            else
            {
                // The offline check comes after the length check, so a too-long name is reported
                // even while offline.
                if (userOnLine)
                {
                    panel1.Visible = false;
                    // All files of the batch go to SendFiles together.
                    SendFiles(pFiles);
                }
                else
                {
                    label1.Text = "您已处于离线状态，无法发送文件，请上线后再次尝试！";
                    panel1.Visible = true;
                }
            }
        }

        private void builder_TransCompleted(AudioControl audio, Exception ex, XmppMessage message)
        {
            try
            {
				// When ex is null nothing is drawn here.
				if (ex != null)
				{
					// A 1×1 fetch-back label tagged "FileState", carrying the message version and
					// ID, is inserted ahead of the sender line.
					UCfetchBackLabel tips = new UCfetchBackLabel();
					tips.Width = 1;
					tips.Height = 1;
					tips.MessageId = "FileState";
				    tips.MessageStamp = message.MsgVersion;
				    tips.FileMsgId = message.id;
					rtbRecvMessage.InsertControl(tips);

					// The time comes from GetOpenfireTime and is formatted by getDTime.
					string now = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
					rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
					rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
					rtbRecvMessage.SelectionIndent = 0;
					UserInfo info = UserInfoManager.getUserInfo(chatRoom.myJid.getBareJid(), true);
					// The sender line reads "Name(account)" when the user profile is found, and
					// only the account part of myJid otherwise.
					string name = chatRoom.myJid.Name;
					if (info != null)
					{
						name = info.Name + "(" + chatRoom.myJid.Name + ")";
					}
					rtbRecvMessage.AppendText(name + " " + now + "\r\n");
					rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
					// The clip is indented by 10 under the sender line, which sits at indent 0.
					rtbRecvMessage.SelectionIndent = 10;
					rtbRecvMessage.InsertControl(audio);
					rtbRecvMessage.AppendText("\r\n");

					// The error is rethrown after the failed clip has been drawn, so it reaches
					// the catch blocks below. A WebException shows the offline banner. Other
					// errors may show their custom text.
					throw ex;
				}
            }
            catch (WebException ew)
            {
                Loger.Error(ew);
				panel1.Visible = true;
            }
            catch (Exception e)
            {
                Loger.Error(e);
                if (e.Message.Contains("自定义错误："))
                {
                    rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                    rtbRecvMessage.SelectionIndent = 0;
                    rtbRecvMessage.AppendText(e.Message.Replace("自定义错误：", "") + "\r\n");
                }
            }
        }

		//关闭离线提示面板
        private void skinButton1_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
            // label1 gets the default offline text back for the next banner.
            label1.Text = "您已处于离线状态，无法发送消息，请上线后再次尝试！";
        }

		//点击开始录音
        private void ucChatSendMessageBox1_OnMicClick(object sender, EventArgs e)
        {
            if (!userOnLine)
            {
                // While offline, the banner shows whatever text label1 currently holds.
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
                // A visible recording bar means a recording is running, so a second mic click does
                // nothing.
                if (!pProBar.Visible)
                {
                    try
                    {
                        _recorder = SoundRecord.CreateInstance();
                        // Only one recorder can run at a time. When the instance is busy, nothing
                        // is started and the user only sees the banner.
                        if (!_recorder.IsFree)
                        {
                            pProBar.Visible = false;
                            label1.Text = @"录音程序已经运行，同时只能运行一个录音程序，请稍后重试。";
                            panel1.Visible = true;
                        }
                        else
                        {
                            _sendAudioFilePath = ConfigPath.User.VoicesPath;
                            // Each clip gets a fresh GUID file name in "N" format (32 hex digits,
                            // no dashes) under the user's voice folder, so two recordings never
                            // overwrite each other.
                            _sendAudioFilePath = _sendAudioFilePath + Guid.NewGuid().ToString("N") + ".wav";
                            _recorder.SetFileName(_sendAudioFilePath);
                            pProBar.ShowText = "正在录音...";
                            // The recording bar runs to 602. The timer fires once after 60 200 ms
                            // and sends the clip through _timer_Tick, which caps a voice note at
                            // about 60 s.
                            pProBar.Maximum = 602;
                            pProBar.Value = 0;
                            pProBar.IsAuto = true;
                            _timer = new System.Windows.Forms.Timer();
                            _timer.Interval = 60200;
                            _timer.Tick += _timer_Tick;
                            pProBar.Start();
                            _timer.Start();
                            _recorder.RecStart();
                            pProBar.Visible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Info(ex);
                        // On failure, recorder, timer and bar are torn down in that order. This
                        // leaves Vrecend's three-part guard false, so a later cancel does nothing.
                        if (_recorder != null)
                        {
                            _recorder.RecStop();
                            _recorder = null;
                        }
                        if (_timer != null)
                        {
                            _timer.Stop();
                            _timer = null;
                        }
                        pProBar.Abort();
                        pProBar.Visible = false;
                        appendMessage("无法录音，请检查录音设备是否已安装或正确设置。");
                    }
                }
            }
        }

        private void toolAddMember_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the contact picker returns OK.
            var frmSelect = new FrmSelectContacts(50, true, true, true, false,null, chatRoom);
            if (frmSelect.ShowDialog(this) == DialogResult.OK)
            {
                List<UserInfo> userInfoList = frmSelect.SelectUserInfoList;
                // Selected users are wrapped as Occupants without affiliation or role, only to
                // compare them with current members.
                List<Occupant> occupants = frmSelect.SelectUserInfoList.Select(c => new Occupant(c.Jid, c.Name, null, null)).ToList();
                // roomId is null when the group has no AV room.
                var roomId = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == chatRoom.ChatRoomJid.getBareJid())
                    .Select(c => c.RoomID).FirstOrDefault();
                // If this group has an AV room, everyone selected is also added to it, including
                // users already in the group.
                if (roomId != null)
                {

                    var jids = frmSelect.SelectUserInfoList.Select(c => c.Jid).ToList();
                    AVRoomManager.Instance.ChangeMemberRequest(roomId, chatRoom.ChatRoomJid.getBareJid(), jids,
                        ChangeMemberEnum.Add);


                }
                // Only users not already in the group (compared by bare JID) are sent to the
                // server. An empty result is logged as a failed add.
                var addList = occupants.Where(n => _chatRoom.Occupants.ContainsKey(new Jid(n.Jid).getBareJid()) == false).Select(n => n.Jid).ToList();
                if (addList.Count>0)
                {
                    GroupHandle gh = new GroupHandle();
                    gh.AddMembers(_chatRoom.ChatRoomJid.getBareJid(), addList);
					ServerLog.InsertLog("讨论组添加成员成功", "1", "info", "INSERT", "", "0");                    
                }
				else
                {
					ServerLog.InsertLog("讨论组添加成员失败", "0", "info", "INSERT", "", "0"); 
                }                
            }
        }

        //成员通知信息更改事件
        private void ucChatRoomMember_MemberChangeEvent()
        {
            // On each member change the count label shows the list control's OnLineMemeberString.
            slab_MemeberCount.Text = ucChatRoomMembers.OnLineMemeberString;
        }

        private void ucChatSendMessageBox1_OnCloseClick()
        {
            // The connection handlers are detached before Close because the connection is a shared
            // singleton. Disposed detaches them again.
            IMPPManager.Instance.Connection.OnConnectError -= _connection_OnConnectError;
            IMPPManager.Instance.Connection.OnReConnectOk -= OnReConnectOk;
            this.Close();
        }

        //录音超时自动发送
        private void _timer_Tick(object sender, EventArgs e)
        {
            // The timeout ends the recording and sends it, exactly as the send button does.
            Vrecend(true);
        }

        #region 激活超链接
        private void rtbRecvMessage_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Member links carry the JID after the last "#". A link to yourself opens the
                // shared profile window in edit mode. A link to anyone else shows the member menu,
                // or falls back to the browser when the user is unknown.
                var index = e.LinkText.Trim().LastIndexOf("#");
                if (index !=-1)
                {
                    // For example, the link "x#u1@host text" gives "u1@host".
                    var linkJid = e.LinkText.Trim().Substring(index + 1).Replace(" text", "");
                    if (IMPPManager.Instance.UserInfo.Jid == linkJid)
                    {
                        // The profile window is a single shared instance on IMPPManager. It is
                        // created and shown only once, then reused and activated.
                        if (IMPPManager.Instance.frmLinkmainInfo == null)
                        {
                            IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();

                            IMPPManager.Instance.frmLinkmainInfo.Show();
                        }
                        IMPPManager.Instance.frmLinkmainInfo.UserJid = linkJid;
                        IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
                        IMPPManager.Instance.frmLinkmainInfo.Activate();
                    }
                    else
                    {
                        var userInfo = UserInfoManager.getUserInfo(linkJid, true);
                        if (userInfo != null)
                        {
                            // The member menu opens at the cursor's screen position.
                            UserContextMenuFactory.BuildContextMenu(UserContextMenuFactory.ContextMenuType.ChatRoom_Member,userInfo,_chatRoom).Show(Cursor.Position.X,MousePosition.Y);
                        }
                        else
                        {
                            BrowserShow(e.LinkText);
                        }
                    }
                }
                else
                {
                    BrowserShow(e.LinkText);
                }               
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        //点击文本框中url链接，调用系统浏览器打开链接
        private void BrowserShow(string LinkStr)
        {
            if (string.IsNullOrEmpty(LinkStr))
            {
                return;
            }
            string linkText = LinkStr.Trim();
            Uri linkUri;
            if (!Uri.TryCreate(linkText, UriKind.Absolute, out linkUri))
            {
                if (!Uri.TryCreate("http://" + linkText, UriKind.Absolute, out linkUri))
                {
                    return;
                }
            }
            // Only http, https and ftp reach Process.Start. Other schemes, such as file: or custom
            // handlers, are dropped here.
            if (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps && linkUri.Scheme != Uri.UriSchemeFtp)
            {
                return;
            }
            // The normalized AbsoluteUri is passed on, never the raw link text.
            LinkStr = linkUri.AbsoluteUri;
            // The default http handler is read from HKEY_CLASSES_ROOT. A failure here, such as a
            // missing key, ends in the catch of rtbRecvMessage_LinkClicked.
            string sBrowser = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\").GetValue("").ToString();
            // The default http handler command usually starts with a quoted exe path. The text
            // between the first pair of quotes is taken. For example, "\"C:\\B\\b.exe\" -- \"%1\""
            // gives C:\B\b.exe. The existence of that file decides whether the shell opens the
            // link or iexplore.exe is started directly.
            if (!string.IsNullOrEmpty(sBrowser) && sBrowser.Substring(1).IndexOf("\"") > -1)
            {
                sBrowser = sBrowser.Substring(1, sBrowser.Substring(1).IndexOf("\""));
            }
            if (System.IO.File.Exists(sBrowser))
            {
                // Process.Start with a URL opens it through the shell's association.
                Process.Start(LinkStr);
            }
            else
            {
                System.Diagnostics.Process.Start("iexplore.exe", LinkStr);
            } 
        }
        #endregion

        //清屏
        private void ucChatSendMessageBox1_OnClearScreenClick()
        {
            // Only the contents of the receive box are cleared.
            rtbRecvMessage.Clear();
        }

        //打开消息管理器
        private void ucChatSendMessageBox1_OnShowMessageManagerClick()
        {
            // Opens the message manager for this group's bare JID.
            Operation.OpenMsgManageForm(MsgType.ChatRoom, chatRoom.ChatRoomJid.getBareJid());
        }
        //打开聊天记录
        private void ucChatSendMessageBox1_OnChatRecordClick()
        {
            // The history button toggles: the first click opens the record tab and the next click
            // closes it.
            if (frm == null)
            {
                // AddOpenTabPage(false) is balanced by RemoveOpenTabPage(false) when the record
                // tab is closed through the toggle or through frm_FormClosed.
                this.AddOpenTabPage(false);

                // The record form gets the user's account name, the chat-room message type, the
                // group's bare JID and the inherited connection.
                frm = new
                frmChatRecord(_chatRoom.myJid.Name, MsgType.ChatRoom, _chatRoom.ChatRoomJid.getBareJid(), BaseConnection);
                frm.TopLevel = false;
                frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
                frm.ShowBorder = false;
                frm.Dock = DockStyle.Fill;
                frm.Padding = new Padding(0);
                frm.Show();

                SkinTabPage tabPage = new SkinTabPage(frm.Text);
                // The tab shows a close mark, and clicking it runs tabPage_PageCloseClick.
                tabPage.TabPageClose = true;
                tabPage.BackColor = IMPPManager.SessionColor;
                tabPage.Controls.Add(frm);
                skinTabControl1.TabPages.Add(tabPage);
                skinTabControl1.SelectedIndex = GetSelectIndex(frm.Text);
                skinTabControl1.SelectTab(tabPage);
                tabPage.PageCloseClick += new SkinTabPage.PageCloseEventHandler(tabPage_PageCloseClick);
            }
            else
            {
                TabPage page = frm.Parent as TabPage;
                if (skinTabControl1.SelectedTab == page)
                {
                    // When the record tab is the one selected, the previous tab is selected before
                    // removal, so the tab control does not end up with no selection.
                    skinTabControl1.SelectedIndex = skinTabControl1.SelectedIndex - 1;
                }
                if (page != null && skinTabControl1.TabPages.Contains(page))
                    skinTabControl1.TabPages.Remove(page);
                frm.Dispose();

                this.RemoveOpenTabPage(false);

                frm = null;
            }
            ucChatSendMessageBox1.Focus();
        }

        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after frm.Close in tabPage_PageCloseClick. The tab is found by the form's Text,
            // which was also the tab title.
            int index = GetSelectIndex(frm.Text);
            if (index >= 0)
            {
                skinTabControl1.TabPages.RemoveAt(index);
            }
			else
			{
				frm = null;
			}

            this.RemoveOpenTabPage(false);
        }

        //关闭聊天记录选项卡
        private void tabPage_PageCloseClick(object sender, EventArgs e)
        {
            // frm is cleared after Close, so the next history click builds a new form.
            frm.Close();
            frm = null;
            ucChatSendMessageBox1.Focus();
        }

        private void ucChatRoomMembers_RosterRemarksChangeEvent()
        {
        }

        private void skinPanel3_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse-down on the toolbar panel and on the toolbar itself both go to
            // MouseDownUpdateForm with this form.
            MouseDownUpdateForm(this, e);
        }

        private void skinToolStrip2_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        private void gmh_MOUSEMOVESCREEN(Object sender, MouseEventArgs e)
        {
            // pf is offset 3 px, and the hover zone starts 13 px left of the panel and is 20 px
            // wider than panelSplit. This keeps the arrow visible while the mouse crosses the gap
            // between the panels.
            int c = 3;
            Point pf = new Point();  //显示文本面板坐标系
            pf.X += c;
            Rectangle rf = new Rectangle();  //显示文本面板矩形
            Point pct = new Point();         //聊天窗口坐标系
            Rectangle rct = new Rectangle();
            // skinPanel1 is a 3-px strip that the designer hides. When it is visible its bounds
            // are the hover area, and otherwise the tab control's bounds are used.
            if (skinPanel1.Visible)
            {
                pf = splitContainerIn.Panel1.PointToScreen(skinPanel1.Location);
                rf = new Rectangle(pf.X, pf.Y, skinPanel1.Width, skinPanel1.Height);
            }
            else
            {
                pf = skinTabControl1.PointToScreen(skinTabControl1.Location);
                rf = new Rectangle(pf.X, pf.Y, skinTabControl1.Width, skinTabControl1.Height);
            }

            // The outer strip starts 13 px left of pf and is panelSplit's width plus 20. With pf.X
            // at 1000 and the 12-px panelSplit, it spans x 987 to 1019.
            pct = new Point(pf.X - 13, pf.Y);
            rct = new Rectangle(pct.X, pct.Y, panelSplit.Width+20, panelSplit.Height);

            // While the mouse is over the message area the split arrow shows. Inside the wider
            // strip around it nothing changes. Anywhere else it is hidden.
            if (rf.Contains(e.X, e.Y))
            {
                panelSplit_Img.BackgroundImage = ResManager<Image>.Resource("split_left");
                panelSplit_Img.BackgroundImage = ResManager<Image>.Resource("split_right");
                panelSplit.Visible = true;
            }
            else if (rct.Contains(e.X, e.Y))
            { }
            else
            {
                panelSplit.Visible = false;
            }
        }
        //文本框文字改变时事件
        private void rtbRecvMessage_TextChanged(Object sender, EventArgs e)
        {
            // When the box is emptied, for example by clear screen, focus goes back to the send
            // box.
            if (string.IsNullOrEmpty(rtbRecvMessage.Text))
            {
                ucChatSendMessageBox1.rtbSendMessage.Focus();
            }
            // The 7 px widening is applied once when the scrollbar appears and undone once when it
            // goes. _isAddWidth prevents the adjustment from being applied twice.
            if (IsVerticalScrollBarVisible(rtbRecvMessage) && !_isAddWidth)
            {
                _isAddWidth = true;
                rtbRecvMessage.Width += 7;
            }
            else if (!IsVerticalScrollBarVisible(rtbRecvMessage) && _isAddWidth)
            {
                _isAddWidth = false;
                rtbRecvMessage.Width -= 7;
            }
        }

        private void rtbRecvMessage_Enter(Object sender, EventArgs e)
        {
            // Entering an empty receive box passes focus straight to the send box.
            if (string.IsNullOrEmpty(rtbRecvMessage.Text))
            {
                ucChatSendMessageBox1.rtbSendMessage.Focus();
            }
        }

        private void rtbRecvMessage_OnScrollToTop()
        {
            // The link comes back only when an older page was reported as available.
            if (!ucMoreUnreadLink.Visible &&IfShowMoreButton)
            {
                ucMoreUnreadLink.Visible = true;
            }
        }

        private void rtbRecvMessage_OnLeaveTop()
        {
            if (ucMoreUnreadLink.Visible)
            {
                ucMoreUnreadLink.Visible = false;
            }
        }

        private void rtbRecvMessage_VScroll(object sender, EventArgs e)
        {
            // Static flags on the tip forms are set so any open tip treats itself as closed while
            // the list moves.
            FrmShowTip.IsClosedChatFile = true;
            FrmShowTipGif.IsClosedGif = true;
            try
            { 
                // Scrolling closes the file and GIF hover tips and stops their pending timers, so
                // a tip does not appear over a moved item.
                if (UC_ChatFile._timer != null)//鼠标滚动时关掉显示30天后删除的tip
                    if (UC_ChatFile._timer.Enabled)
                        UC_ChatFile._timer.Enabled = false;
                if (GifBox._timer != null)//鼠标滚动时关掉显示30天后删除的tip
                    if (GifBox._timer.Enabled)
                        GifBox._timer.Enabled = false;
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error("rchEdit_VScroll", ex);
            }
        }
        #endregion

		private void panelSplit_Img_Click(object sender, EventArgs e)
        { }

        //加载上一页消息
        private void InsertUnreadMessage()
        {
            // CurrentPage counts how many older pages have been loaded, and the title redraw above
            // depends on it.
            CurrentPage++;
            // count receives the number of messages ShowPreviousPage inserted, and showMoreType
            // decides the link state afterwards.
            int count = 0;
            ShowMoreType showMoreType = ShowMoreType.None;
            // Live message and receipt handlers are detached while an older page is inserted at
            // the top. Otherwise incoming messages could be written into the box in the middle of
            // the insertion. The finally block reattaches them on every path, including
            // exceptions.
            _chatRoom.OnMessageProcessing -= ProccessChatMessage;
            _chatRoom.SendMsgReceipt -= _chatRoom_SendMsgReceipt;
            _chatRoom.ContactMsgReaded -= _chatRoom_ContactMsgReaded;
            try
            {
                // HideControl and ShowControl bracket the insertion of the older page.
                rtbRecvMessage.HideControl();
                showMoreType = UnreadMsgManager.GetInstance().ShowPreviousPage(rtbRecvMessage, _chatRoom, out count);
                if (count > 0)
                {
                    // On the first page the title redraw covers one more entry than the count
                    // returned.
                    if (CurrentPage > 1)
                    {
                        RedrawFirtLinkTitle(rtbRecvMessage, count, _isShowAcctNo);
                    }
                    else
                    {
                        RedrawFirtLinkTitle(rtbRecvMessage, count + 1, _isShowAcctNo);
                    }
                }
                try
                {
                    if (rtbRecvMessage.Lines.Length != 0)
                    {
                        // The new top line of the box is kept in FirstTitleLine.
                        FirstTitleLine = rtbRecvMessage.Lines[0];
                    }
                }
                catch (NullReferenceException ex)
                {
                    Loger.Error(ex);
                }
                catch (Exception ex)
                {
                    Loger.Error("ShowUnreadMessage", ex);
                }
                rtbRecvMessage.ScrollToCaret();
                rtbRecvMessage.ShowControl();
            }
            finally
            {
                _chatRoom.OnMessageProcessing += ProccessChatMessage;
                _chatRoom.SendMsgReceipt += _chatRoom_SendMsgReceipt;
                _chatRoom.ContactMsgReaded += _chatRoom_ContactMsgReaded;
            }
            // The link's wait icon is cleared after the page load, whether or not more pages
            // remain.
            ucMoreUnreadLink.ShowWaitIcon(false);
            switch (showMoreType)
            {
                case ShowMoreType.NotShow:
                    ucMoreUnreadLink.Visible = false;
                    break;
                case ShowMoreType.ShowMore:
                    ucMoreUnreadLink.SetState("查看更多消息");
                    ucMoreUnreadLink.Visible = true;
                    break;
                case ShowMoreType.ShowMoreUnread:
                    ucMoreUnreadLink.SetState("查看更多未读消息");
                    ucMoreUnreadLink.Visible = true;
                    break;
                default:
                    ucMoreUnreadLink.Visible = false;
                    break;
            }
            IfShowMoreButton = ucMoreUnreadLink.Visible;
            // IfShowMoreButton keeps whether the link should be offered. The link itself is then
            // hidden and reappears only when the view scrolls to the top
            // (rtbRecvMessage_OnScrollToTop).
            ucMoreUnreadLink.Visible = false;
            rtbRecvMessage.Focus();
            if (IfShowMoreButton)
            {
                // A blank line is inserted at position 0 to leave room for the "more" link above
                // the first message. The caret is put back so the view does not jump.
                int selectionStart = BaseRtbRecvMessage.SelectionStart;
                BaseRtbRecvMessage.SelectionStart = 0;
                BaseRtbRecvMessage.SelectedText = "\r\n";
                BaseRtbRecvMessage.SelectionStart = selectionStart;
            }
        }

        private void toolBtnDisscSet_Click(object sender, EventArgs e)
        {
            // The management window comes from GetInstance for this room and is shown modeless.
            frmDiscussManage.GetInstance(chatRoom).Show();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Everything below the 30-px title area is filled with the line colour. Panels with
            // their own colours paint on top of it.
            Rectangle rect = new Rectangle(0, 30, this.Width, this.Height);
            // The rectangle starts at y 30 and uses the full width and height, so it runs past the
            // bottom edge. Only the visible part is filled.
            Brush brush = new SolidBrush(IMPPManager.LineColor);
            e.Graphics.FillRectangle(brush, rect);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The global filter and plugin handlers are removed before base closing runs, so they
            // are gone whether or not the close is cancelled.
            GlobalMessageHandler.RemoveMessageFilter(gmh);
            // Plugin load and unload handlers are removed together with the mouse filter.
            PluginManager.GetInstance().AskLoadPlugin -= frmReserveChatRoom_AskLoadPlugin;
            PluginManager.GetInstance().AskUnloadPlugin -= frmReserveChatRoom_AskUnloadPlugin;
            base.OnClosing(e);
        }

        //文件传输权限
        private void InitAuthority()
        {
            // Without file-transfer rights, both the send-file menu and drag-and-drop into the
            // input box are disabled.
            if (!UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer))
            {
                ucChatSendFileMenu.Visible = false;
                ucChatSendMessageBox1.GetChatRichTextBox().AllowDrop = false;
            }
        }

        //结束录音，isSend为true时发送语音，否则删除录音文件
        private void Vrecend(bool isSend)
        {
            // Vrecend acts only while a recording is live, meaning recorder, path and timer are
            // all set. Otherwise the call is a no-op, which makes it safe to call from closing and
            // from panel switches.
            if (_recorder != null && _sendAudioFilePath != null && _timer != null)
            {
                // The recorder is stopped before the file is sent or deleted, so the WAV is
                // complete and no longer held open.
                _recorder.RecStop();
                _recorder = null;
                _timer.Stop();
                _timer = null;
                pProBar.Abort();
                if (isSend)
                {
                    try
                    {
                        AudioBuilder builder = new AudioBuilder();
                        builder.TransCompleted += builder_TransCompleted;
                        // Exceptions thrown during this call go to the catches below. Failures
                        // reported later through TransCompleted are drawn by
                        // builder_TransCompleted.
                        builder.GetSendAudioControl(_chatRoom, _sendAudioFilePath);
                    }
                    catch (WebException ex)
                    {
                        Loger.Error(ex);
                        panel1.Visible = true;
                        // The failed clip is drawn in SendFailed state, with its length read from
                        // the WAV file, in the same layout builder_TransCompleted uses.
                        AudioControl audio = new AudioControl(_sendAudioFilePath, GetAudioSeconds.GetSeconds(_sendAudioFilePath).ToString());
                        audio.SetState(AudioControl.AudioControlState.SendFailed);
                        UCfetchBackLabel tips = new UCfetchBackLabel();
                        tips.Width = 1;
                        tips.Height = 1;
                        tips.MessageId = "FileState";
                        rtbRecvMessage.InsertControl(tips);
                        string now = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                        rtbRecvMessage.SelectionIndent = 0;
                        UserInfo info = UserInfoManager.getUserInfo(chatRoom.myJid.getBareJid(), true);
                        string name = chatRoom.myJid.Name;
                        if (info != null)
                        {
                            name = info.Name + "(" + chatRoom.myJid.Name + ")";
                        }
                        rtbRecvMessage.AppendText(name + " " + now + "\r\n");
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionIndent = 10;
                        rtbRecvMessage.InsertControl(audio);
                        rtbRecvMessage.AppendText("\r\n");
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                        // Only messages carrying the "自定义错误：" prefix reach the user, with the
                        // prefix removed. Other errors are only logged.
                        if (ex.Message.Contains("自定义错误："))
                        {
                            rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                            rtbRecvMessage.SelectionIndent = 0;
                            rtbRecvMessage.AppendText(ex.Message.Replace("自定义错误：", "") + "\r\n");
                        }
                    }
                }
                else
                {
                    // Cancelling deletes the recorded WAV.
                    UtilsFile.DeleteFile(_sendAudioFilePath, false);
                }
                pProBar.Visible = false;
                // The path is cleared after use. string.Empty is not null, so the guard above
                // still treats a later call as live only if a new recorder and timer exist.
                _sendAudioFilePath = string.Empty;
            }
        }

        private void LoadPlugin()
        {
            // Builds toolbar buttons from every loaded plugin. A null list means there are no
            // plugins and nothing is added.
            List<IMPlugin> pluginList = PluginManager.GetInstance().GetPluginList();
            if (pluginList == null)
            {
                return;
            }
            for (int i = 0; i < pluginList.Count; i++)
            {
                ArrayList groupChatToolbar = pluginList[i].GroupChatToolbar;
                for (int j = 0; j < groupChatToolbar.Count; j++)
                {
                    GroupChatToolItem toolItem = (GroupChatToolItem)groupChatToolbar[j];
                    // Only toolbar items flagged "1" belong in this group chat window.
                    if (toolItem.TempChartFlag == "1")
                    {
                        // Each button instance is created for this room.
                        skinToolStrip2.Items.Add(toolItem.GetToolStripButtonInstance(_chatRoom));
                    }
                }
            }
        }

        private void RemovePluginMenu(string pluginID)
        {
            foreach (object item in skinToolStrip2.Items)
            {
                ToolStripButton button = item as ToolStripButton;
                // The first button whose Name matches the plugin ID, ignoring case, is removed.
                // The loop breaks straight away because the collection changed.
                if (button != null && button.Name.Equals(pluginID, StringComparison.OrdinalIgnoreCase))
                {
                    skinToolStrip2.Items.Remove(button);
                    break;
                }
            }
        }

        private void AddPluginMenu(IMPlugin plugin)
        {
            // Unlike LoadPlugin, this applies no TempChartFlag filter: every group-chat toolbar
            // item of the plugin is added.
            ArrayList groupChatToolbar = plugin.GroupChatToolbar;
            for (int i = 0; i < groupChatToolbar.Count; i++)
            {
                GroupChatToolItem toolItem = (GroupChatToolItem)groupChatToolbar[i];
                skinToolStrip2.Items.Add(toolItem.GetToolStripButtonInstance(_chatRoom));
            }
        }

        //设置成员的多人音视频状态
        private void SetMultiAVStatus(UCMultiAVChatRoomMember chatRoomMember)
        {
            // RemoveMouseEnterUserAffi is called while AV icons are shown, and RemoveMultiAVStatus
            // calls AddMouseEnterUserAffi to undo it.
            chatRoomMember.RemoveMouseEnterUserAffi();
            foreach (Occupant occupant in _chatRoom.Occupants.Values)
            {
                ChatListSubItem.UserAudioStatus audioStatus = ChatListSubItem.UserAudioStatus.NormalStatus;
                // A member's AV state comes from the first Joined entry for the same JID in any
                // room bound to this group. Members without one keep NormalStatus.
                MemberInfo memberInfo = AVRoomManager.Instance.RoomDictionary.Values
                    .SelectMany(c => c.MemberDictionary.Values, (c, m) => new { c = c, m = m })
                    .Where(a => a.c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                    .Where(a => a.m.JID == occupant.Jid)
                    .Where(a => a.m.MemberState == MemberStateEnum.Joined)
                    .Select(a => a.m)
                    .FirstOrDefault();
                if (memberInfo != null)
                {
                    if (memberInfo.BannedSpeak)
                    {
                        audioStatus = ChatListSubItem.UserAudioStatus.HisSilence;
                    }
                    else
                    {
                        // Mic 0 shows as silenced, 1 as talking but silent, and any other value as
                        // talking. A speech ban overrides the mic value.
                        switch (memberInfo.Mic)
                        {
                            case 0:
                                audioStatus = ChatListSubItem.UserAudioStatus.HisSilence;
                                break;
                            case 1:
                                audioStatus = ChatListSubItem.UserAudioStatus.TalkButSilence;
                                break;
                            default:
                                audioStatus = ChatListSubItem.UserAudioStatus.Talking;
                                break;
                        }
                    }
                }
                // Only the first list entry for the JID is updated here. RemoveMultiAVStatus and
                // SetMultiAVMemberStatus update every entry for the JID.
                ChatListSubItem subItem = chatRoomMember.GetSubItemsByOnlyGuid(occupant.Jid).FirstOrDefault();
                if (subItem != null)
                {
                    subItem.AudioStatus = audioStatus;
                    // Every occupant found in the list is marked as joined, including those with
                    // no Joined room member, which keep NormalStatus.
                    subItem.IsJoinedAudioChat = true;
                    subItem.DisplayName = subItem.DisplayName;
                }
            }
        }

        private void RemoveMultiAVStatus(UCMultiAVChatRoomMember chatRoomMember)
        {
            chatRoomMember.AddMouseEnterUserAffi();
            foreach (Occupant occupant in _chatRoom.Occupants.Values)
            {
                foreach (ChatListSubItem subItem in chatRoomMember.GetSubItemsByOnlyGuid(occupant.Jid))
                {
                    subItem.IsJoinedAudioChat = false;
                    subItem.DisplayName = subItem.DisplayName;
                }
            }
        }

        /// <summary>
        /// Public because MultiplayerAVRoomUpdater receives it as a callback. It sets one JID's
        /// icon on all of that JID's list entries.
        /// </summary>
        public void SetMultiAVMemberStatus(UCMultiAVChatRoomMember chatRoomMember, string jid, ChatListSubItem.UserAudioStatus status)
        {
            foreach (ChatListSubItem subItem in chatRoomMember.GetSubItemsByOnlyGuid(jid))
            {
                subItem.AudioStatus = status;
                subItem.IsJoinedAudioChat = true;
                subItem.DisplayName = subItem.DisplayName;
            }
        }

        //打开窗口时加载已存在的多人音视频房间
        private void LoadMultiplayerAVRoom()
        {
            if (AVRoomManager.Instance.RoomDictionary.Count > 0)
            {
                // The first room bound to this group is used.
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (room != null)
                {
                    // A room that is already closing is not offered for joining.
                    // LoadMultiPanelCompulete is also left unset in that case.
                    if (room.RoomState == RoomStateEnum.Closing)
                    {
                        return;
                    }
                    bool invokeRequired = this.InvokeRequired;
                    if (room != null)
                    {
                        // Off the UI thread the waiting panel is built through Invoke. WaitToJoin
                        // then runs on the calling thread either way.
                        if (invokeRequired)
                        {
                            this.Invoke(new Action(() =>
                            {
                                if (room.Pattern == PatternEnum.Voice)
                                {
                                    AudioWaitForJoin();
                                }
                                else if (room.Pattern == PatternEnum.Video)
                                {
                                    VideoWaitForJoin();
                                }
                            }));
                        }
                        else if (room.Pattern == PatternEnum.Voice)
                        {
                            AudioWaitForJoin();
                        }
                        else if (room.Pattern == PatternEnum.Video)
                        {
                            VideoWaitForJoin();
                        }
                        // Runs for any pattern. A pattern other than Voice or Video opens no tab
                        // here.
                        WaitToJoin();
                    }
                }
            }
            // The flag is set even when no room exists, meaning the AV check for this window has
            // finished.
            LoadMultiPanelCompulete = true;
        }

        private void WaitToJoin()
        {
            // Offline, the user only gets a message box, and the join prompt is never consumed.
            if (!userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The first room bound to this group decides which waiting panel gets the spinner.
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
            bool invokeRequired = this.InvokeRequired;
            // The loading spinner appears only when the join was started from the tip. The flag is
            // consumed, so it works once.
            if (!MultiAVTipJoinClick)
            {
                return;
            }
            MultiAVTipJoinClick = false;
            if (invokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    if (room.Pattern == PatternEnum.Voice)
                    {
                        // Voice uses _frmMultiAudioChatPanel, which AudioWaitForJoin has just
                        // filled, and video uses _frmVideoWaitForJoinPanel.
                        _frmMultiAudioChatPanel.SetLoadingPanel(true);
                    }
                    else if (room.Pattern == PatternEnum.Video)
                    {
                        _frmVideoWaitForJoinPanel.SetLoadingPanel(true);
                    }
                }));
            }
            else if (room.Pattern == PatternEnum.Voice)
            {
                _frmMultiAudioChatPanel.SetLoadingPanel(true);
            }
            else if (room.Pattern == PatternEnum.Video)
            {
                _frmVideoWaitForJoinPanel.SetLoadingPanel(true);
            }
        }

        //用成员名称拼接讨论组名称
        private void SetGroupName()
        {
            // The occupants are copied to an array before they are filtered.
            Occupant[] occupants = new Occupant[_chatRoom.Occupants.Values.Count];
            _chatRoom.Occupants.Values.CopyTo(occupants, 0);
            // The owner's name goes first, then the other members in dictionary order. Members
            // with no user profile are skipped.
            Occupant owner = occupants.Where(c => c.Affiliation == "owner").FirstOrDefault();
            if (owner != null)
            {
                GetMemberName(owner.Jid);
            }
            foreach (Occupant item in occupants.Where(c => c.Affiliation != "owner"))
            {
                GetMemberName(item.Jid);
            }
            // For example, owner "A" with members "B" and "C" builds "A、B、C、" before the trim
            // below.
            string groupName = string.Empty;
            foreach (string name in groupNamelist)
            {
                groupName = groupName + name + "、";
            }
            if (groupName.Length > 0)
            {
                // This removes the trailing "、" separator. For example, "A、B、" becomes "A、B". With
                // no names the title stays empty.
                groupName = groupName.Substring(0, groupName.Length - 1);
            }
            this.Text = groupName;
        }

        private void GetMemberName(string jid)
        {
            // A member without a profile adds no name.
            UserInfo userInfo = UserInfoManager.getUserInfo(jid, true);
            if (userInfo != null)
            {
                // A roster remark wins over the profile name.
                string name = RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid, "");
                if (string.IsNullOrEmpty(name))
                {
                    name = userInfo.Name;
                }
                groupNamelist.Add(name);
            }
        }

        private void ShowAddOfflineUserMessage(List<UserInfo> userInfoList)
        {
            // A null list counts as empty. The notice appears once if any user is offline.
            userInfoList = userInfoList == null ? new List<UserInfo>() : userInfoList;
            bool hasOffline = false;
            foreach (UserInfo userInfo in userInfoList)
            {
                // A status of "Unavailable" counts as offline.
                if (StatusMonitor.GetStatus(userInfo.Jid) == "Unavailable")
                {
                    hasOffline = true;
                    break;
                }
            }
            if (hasOffline)
            {
                UCReminderMessage reminder = new UCReminderMessage();
                reminder.SetMessage("离线人员不能加入讨论组", 2);
                // The reminder is centred in the message box, then moved 15 px further left.
                reminder.setLeftDistance((rtbRecvMessage.Width - reminder.getLegalWidth()) / 2 - 15);
                // The reminder goes into the receive box, followed by a line break.
                rtbRecvMessage.InsertControl(reminder);
                rtbRecvMessage.AppendText("\r\n");
            }
        }

        //打开插件选项卡
        public void LoadPluginTabCtrl(string pluginInfo)
        {
            try
            {
                if (string.IsNullOrEmpty(pluginInfo))
                {
                    return;
                }
                // pluginInfo is JSON with PluginID and Url. Parse errors and missing fields end in
                // the catch block and are logged.
                dynamic info = IMPP.Client.utils.JSON.DynamicParse(pluginInfo);
                string pluginID = info.PluginID;
                string url = info.Url;
                // The plugin is looked up by exact ID among the loaded plugins.
                IMPlugin plugin = PluginManager.GetInstance().GetPluginList().Find(p => p.PluginID == pluginID);
                // Only the plugin's first tab definition is used. A plugin without one opens
                // nothing.
                if (plugin == null || plugin.UserChatTabCtrl.Count <= 0)
                {
                    return;
                }
                UserChatTabControlItem tabCtrlItem = (UserChatTabControlItem)plugin.UserChatTabCtrl[0];
                UserChatTabControlItem pluginTabCtrl = new UserChatTabControlItem();
                bool isExist = false;
                if (_frmPluginTabCtrls != null && _frmPluginTabCtrls.Count > 0)
                {
                    // Each plugin gets at most one tab. An existing one is reused, and the new URL
                    // is not loaded into it.
                    UserChatTabControlItem existTabCtrl = _frmPluginTabCtrls.FirstOrDefault(p => p.MainPluginObject != null && p.MainPluginObject.PluginID == pluginID);
                    if (existTabCtrl != null)
                    {
                        pluginTabCtrl = existTabCtrl;
                        isExist = true;
                    }
                    else
                    {
                        pluginTabCtrl = new UserChatTabControlItem
                        {
                            TabName = tabCtrlItem.TabName,
                            Name = tabCtrlItem.TabName,
                            Text = tabCtrlItem.TabName,
                            MainPluginObject = tabCtrlItem.MainPluginObject
                        };
                        _frmPluginTabCtrls.Add(pluginTabCtrl);
                    }
                }
                else
                {
                    pluginTabCtrl = new UserChatTabControlItem
                    {
                        TabName = tabCtrlItem.TabName,
                        Name = tabCtrlItem.TabName,
                        Text = tabCtrlItem.TabName,
                        MainPluginObject = tabCtrlItem.MainPluginObject
                    };
                    _frmPluginTabCtrls.Add(pluginTabCtrl);
                }
                if (!isExist)
                {
                    // AddOpenTabPage(false) pairs with the RemoveOpenTabPage(false) in
                    // FrmpluginTabCtrl_FormClosed.
                    this.AddOpenTabPage(false);
                    pluginTabCtrl.TopLevel = false;
                    pluginTabCtrl.FormClosed += FrmpluginTabCtrl_FormClosed;
                    pluginTabCtrl.ShowBorder = false;
                    pluginTabCtrl.Padding = new Padding(0);
                    pluginTabCtrl.Dock = DockStyle.Fill;
                    pluginTabCtrl.CefBrowser.NavigateTo(url);
                    SkinTabPage pluginTabPage = new SkinTabPage(pluginTabCtrl.TabName);
                    pluginTabPage.ShowCloseButton = true;
                    pluginTabPage.TabPageClose = true;
                    pluginTabPage.BackColor = IMPPManager.SessionColor;
                    pluginTabPage.Padding = new Padding(0, 0, 0, 0);
                    pluginTabPage.Controls.Add(pluginTabCtrl);
                    pluginTabPage.PageCloseClick += PluginTabPage_PageCloseClick;
                    // Close marks are switched on for the whole tab control once a plugin tab is
                    // added.
                    skinTabControl1.PageCloseVisble = true;
                    // The page is added on the UI thread, but selection and Show below run on the
                    // calling thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            skinTabControl1.TabPages.Add(pluginTabPage);
                        }));
                    }
                    else
                    {
                        skinTabControl1.TabPages.Add(pluginTabPage);
                    }
                    skinTabControl1.SelectedIndex = GetSelectIndex(pluginTabCtrl.TabName);
                    skinTabControl1.SelectTab(pluginTabPage);
                    pluginTabCtrl.Show();
                }
                // Focus goes back to the send box whether the tab was new or reused.
                ucChatSendMessageBox1.Focus();
            }
            catch (Exception ex)
            {
                Loger.Error("LoadPluginTabCtrl", ex);
            }
        }

        /// <summary>
        /// Sends given text from code. Unlike the send button, it sends no read receipts first.
        /// </summary>
        public void SendTxtMsg(string content)
        {
            try
            {
                ucChatSendMessageBox1.HideEditControl();
                // Edit controls are hidden around the send, as in the send-button path.
                SendTxtMessage(content);
                ucChatSendMessageBox1.ShowEditControl();
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds skinToolTip1 and the AtPanelClose timer, both built with it in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer layout for a 610×535 client area. The toolbar panel skinPanel3 sits on top, the
		/// 164-px tab control and a 1-px line are docked right, and the split container fills the
		/// rest, with the receive area above the send box. Toolbar buttons, receive-box events and
		/// the form's Load, FormClosing and KeyDown are wired here rather than in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IMPP.Client.Forms.frmTempChatRoom));
			toolAddMember = new System.Windows.Forms.ToolStripButton();
			rtbRecvMessage = new RalreRio.ChatRichTextBox();
			skinToolTip1 = new IMPP.UI.SkinToolTip(components);
			splitContainerIn = new System.Windows.Forms.SplitContainer();
			skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
			panelSplit = new IMPP.UI.SkinControl.SkinPanel();
			panelSplit_Img = new IMPP.UI.SkinControl.SkinPanel();
			panel1 = new System.Windows.Forms.Panel();
			skinButton1 = new IMPP.UI.SkinControl.SkinButton();
			label1 = new System.Windows.Forms.Label();
			skinButton2 = new IMPP.UI.SkinControl.SkinButton();
			panelMessage = new IMPP.UI.SkinControl.SkinPanel();
			ucMoreUnreadLink = new IMPP.Client.Business.UnreadMsgDisplay.UCMoreUnreaded();
			pProBar = new IMPP.Client.Controls.Audio.PaintProcessBar();
			skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
			ucChatSendMessageBox1 = new IMPP.Client.UCChatSendMessageBox();
			skinTabControl1 = new IMPP.UI.SkinControl.SkinTabControl();
			tabPage1 = new IMPP.UI.SkinControl.SkinTabPage();
			ucChatRoomMembers = new IMPP.Client.Business.MultiAVManage.UCMultiAVChatRoomMember();
			skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
			skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
			slab_MemeberCount = new IMPP.UI.SkinControl.SkinLabel();
			skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
			skinToolStrip2 = new IMPP.UI.SkinControl.SkinToolStrip();
			ucChatSendFileMenu = new IMPP.Client.UC_ChatSendFileMenu();
			ucMultiAVMenu = new IMPP.Client.Business.MultiAVManage.UCMultiAVMenu();
			toolBtnDisscSet = new System.Windows.Forms.ToolStripButton();
			btn_ExitDisscuss = new System.Windows.Forms.ToolStripButton();
			skinPanel6 = new IMPP.UI.SkinControl.SkinPanel();
			AtPanelClose = new System.Windows.Forms.Timer(components);
			panelLine = new System.Windows.Forms.Panel();
			panelMemberAt = new System.Windows.Forms.Panel();
			lbAtText = new System.Windows.Forms.Label();
			panel4 = new System.Windows.Forms.Panel();
			skinButton4 = new IMPP.UI.SkinControl.SkinButton();
			((System.ComponentModel.ISupportInitialize)splitContainerIn).BeginInit();
			splitContainerIn.Panel1.SuspendLayout();
			splitContainerIn.Panel2.SuspendLayout();
			splitContainerIn.SuspendLayout();
			skinPanel2.SuspendLayout();
			panelSplit.SuspendLayout();
			panel1.SuspendLayout();
			panelMessage.SuspendLayout();
			skinTabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			skinPanel4.SuspendLayout();
			skinPanel3.SuspendLayout();
			skinToolStrip2.SuspendLayout();
			panelMemberAt.SuspendLayout();
			panel4.SuspendLayout();
			SuspendLayout();
			toolAddMember.AutoSize = false;
			toolAddMember.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			toolAddMember.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_friend");
			toolAddMember.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolAddMember.ImageTransparentColor = System.Drawing.Color.Magenta;
			toolAddMember.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
			toolAddMember.Name = "toolAddMember";
			toolAddMember.Size = new System.Drawing.Size(28, 28);
			toolAddMember.Text = "添加成员";
			toolAddMember.Click += new System.EventHandler(toolAddMember_Click);
			rtbRecvMessage.BackColor = System.Drawing.Color.White;
			rtbRecvMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			rtbRecvMessage.DetectUrls = true;
			rtbRecvMessage.Dock = System.Windows.Forms.DockStyle.Left;
			rtbRecvMessage.HideSelection = false;
			rtbRecvMessage.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
			rtbRecvMessage.ImeMode = System.Windows.Forms.ImeMode.On;
			rtbRecvMessage.IsReadOnly = true;
			rtbRecvMessage.Location = new System.Drawing.Point(12, 0);
			rtbRecvMessage.Name = "rtbRecvMessage";
			rtbRecvMessage.ReadOnly = true;
			rtbRecvMessage.Size = new System.Drawing.Size(438, 391);
			rtbRecvMessage.TabIndex = 134;
			rtbRecvMessage.Text = "";
			rtbRecvMessage.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
			rtbRecvMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(rtbRecvMessage_LinkClicked);
			rtbRecvMessage.VScroll += new System.EventHandler(rtbRecvMessage_VScroll);
			rtbRecvMessage.TextChanged += new System.EventHandler(rtbRecvMessage_TextChanged);
			rtbRecvMessage.Enter += new System.EventHandler(rtbRecvMessage_Enter);
			skinToolTip1.AutoPopDelay = 5000;
			skinToolTip1.InitialDelay = 500;
			skinToolTip1.OwnerDraw = true;
			skinToolTip1.ReshowDelay = 800;
			splitContainerIn.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			splitContainerIn.Dock = System.Windows.Forms.DockStyle.Fill;
			splitContainerIn.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			splitContainerIn.Location = new System.Drawing.Point(1, 71);
			splitContainerIn.Name = "splitContainerIn";
			splitContainerIn.Orientation = System.Windows.Forms.Orientation.Horizontal;
			splitContainerIn.Panel1.BackColor = System.Drawing.Color.White;
			splitContainerIn.Panel1.Controls.Add(skinPanel2);
			splitContainerIn.Panel1.Controls.Add(skinPanel1);
			splitContainerIn.Panel2.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			splitContainerIn.Panel2.Controls.Add(ucChatSendMessageBox1);
			splitContainerIn.Size = new System.Drawing.Size(443, 463);
			splitContainerIn.SplitterDistance = 418;
			splitContainerIn.SplitterWidth = 1;
			splitContainerIn.TabIndex = 150;
			skinPanel2.BackColor = System.Drawing.Color.Transparent;
			skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			skinPanel2.Controls.Add(panelMemberAt);
			skinPanel2.Controls.Add(panelSplit);
			skinPanel2.Controls.Add(panel1);
			skinPanel2.Controls.Add(panelMessage);
			skinPanel2.Controls.Add(pProBar);
			skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			skinPanel2.DownBack = null;
			skinPanel2.Location = new System.Drawing.Point(0, 0);
			skinPanel2.MouseBack = null;
			skinPanel2.Name = "skinPanel2";
			skinPanel2.NormlBack = null;
			skinPanel2.Size = new System.Drawing.Size(440, 418);
			skinPanel2.TabIndex = 135;
			panelSplit.BackColor = System.Drawing.Color.Transparent;
			panelSplit.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			panelSplit.Controls.Add(panelSplit_Img);
			panelSplit.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			panelSplit.Dock = System.Windows.Forms.DockStyle.Right;
			panelSplit.DownBack = null;
			panelSplit.Location = new System.Drawing.Point(428, 24);
			panelSplit.MouseBack = null;
			panelSplit.Name = "panelSplit";
			panelSplit.NormlBack = null;
			panelSplit.Size = new System.Drawing.Size(12, 367);
			panelSplit.TabIndex = 151;
			panelSplit.Click += new System.EventHandler(panelSplit_Img_Click);
			panelSplit_Img.BackColor = System.Drawing.Color.Transparent;
			panelSplit_Img.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("split_right");
			panelSplit_Img.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			panelSplit_Img.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			panelSplit_Img.DownBack = null;
			panelSplit_Img.Location = new System.Drawing.Point(1, 112);
			panelSplit_Img.MouseBack = null;
			panelSplit_Img.Name = "panelSplit_Img";
			panelSplit_Img.NormlBack = null;
			panelSplit_Img.Size = new System.Drawing.Size(11, 45);
			panelSplit_Img.TabIndex = 2;
			panelSplit_Img.Click += new System.EventHandler(panelSplit_Img_Click);
			panel1.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
			panel1.Controls.Add(skinButton1);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(skinButton2);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(440, 24);
			panel1.TabIndex = 135;
			panel1.Visible = false;
			skinButton1.BackColor = System.Drawing.Color.Transparent;
			skinButton1.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Switchover;
			skinButton1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinButton1.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("OffLine_Close_Down");
			skinButton1.DrawNarrowImage = null;
			skinButton1.DrawNarrowText = null;
			skinButton1.DrawRightCircle = false;
			skinButton1.DrawRightCircleText = null;
			skinButton1.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
			skinButton1.EnableMouse = null;
			skinButton1.IsShowToolText = false;
			skinButton1.IsToolText = null;
			skinButton1.Location = new System.Drawing.Point(423, 6);
			skinButton1.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("OffLine_Close_Hover");
			skinButton1.Name = "skinButton1";
			skinButton1.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("OffLine_Close_Nomal");
			skinButton1.Size = new System.Drawing.Size(11, 11);
			skinButton1.TabIndex = 3;
			skinButton1.UseCompatibleTextRendering = true;
			skinButton1.UseVisualStyleBackColor = false;
			skinButton1.Click += new System.EventHandler(skinButton1_Click);
			label1.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			label1.ForeColor = System.Drawing.Color.Black;
			label1.Location = new System.Drawing.Point(34, 4);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(382, 17);
			label1.TabIndex = 137;
			label1.Text = "您已处于离线状态，无法发送消息，请上线后再次尝试！";
			skinButton2.BackColor = System.Drawing.Color.Transparent;
			skinButton2.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("promptpanel_icon");
			skinButton2.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Switchover;
			skinButton2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinButton2.DownBack = null;
			skinButton2.DrawNarrowImage = null;
			skinButton2.DrawNarrowText = null;
			skinButton2.DrawRightCircle = false;
			skinButton2.DrawRightCircleText = null;
			skinButton2.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
			skinButton2.EnableMouse = null;
			skinButton2.IsShowToolText = false;
			skinButton2.IsToolText = null;
			skinButton2.Location = new System.Drawing.Point(10, 4);
			skinButton2.MouseBack = null;
			skinButton2.Name = "skinButton2";
			skinButton2.NormlBack = null;
			skinButton2.Size = new System.Drawing.Size(14, 14);
			skinButton2.TabIndex = 139;
			skinButton2.UseCompatibleTextRendering = true;
			skinButton2.UseVisualStyleBackColor = false;
			panelMessage.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
			panelMessage.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			panelMessage.Controls.Add(ucMoreUnreadLink);
			panelMessage.Controls.Add(rtbRecvMessage);
			panelMessage.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			panelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			panelMessage.DownBack = null;
			panelMessage.Location = new System.Drawing.Point(0, 0);
			panelMessage.MouseBack = null;
			panelMessage.Name = "panelMessage";
			panelMessage.NormlBack = null;
			panelMessage.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			panelMessage.Size = new System.Drawing.Size(440, 391);
			panelMessage.TabIndex = 137;
			ucMoreUnreadLink.Anchor = System.Windows.Forms.AnchorStyles.Top;
			ucMoreUnreadLink.BackColor = System.Drawing.Color.Transparent;
			ucMoreUnreadLink.Location = new System.Drawing.Point(204, 0);
			ucMoreUnreadLink.Margin = new System.Windows.Forms.Padding(0);
			ucMoreUnreadLink.Name = "ucMoreUnreadLink";
			ucMoreUnreadLink.Size = new System.Drawing.Size(114, 18);
			ucMoreUnreadLink.TabIndex = 140;
			ucMoreUnreadLink.Visible = false;
			pProBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			pProBar.IsAuto = false;
			pProBar.Location = new System.Drawing.Point(0, 391);
			pProBar.Maximum = 100;
			pProBar.Name = "pProBar";
			pProBar.ProcessBackeColor = System.Drawing.Color.FromArgb(254, 254, 255);
			pProBar.ProcessColor = System.Drawing.Color.FromArgb(223, 223, 223);
			pProBar.ShowText = "";
			pProBar.Size = new System.Drawing.Size(440, 27);
			pProBar.Step = 1;
			pProBar.TabIndex = 136;
			pProBar.TextColor = System.Drawing.Color.Black;
			pProBar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			pProBar.TextPosition = new System.Drawing.Point(209, 5);
			pProBar.Value = 0;
			pProBar.Visible = false;
			skinPanel1.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			skinPanel1.DownBack = null;
			skinPanel1.Location = new System.Drawing.Point(440, 0);
			skinPanel1.MouseBack = null;
			skinPanel1.Name = "skinPanel1";
			skinPanel1.NormlBack = null;
			skinPanel1.Size = new System.Drawing.Size(3, 418);
			skinPanel1.TabIndex = 136;
			skinPanel1.Visible = false;
			ucChatSendMessageBox1.AtMemberList = null;
			ucChatSendMessageBox1.BackColor = System.Drawing.Color.Transparent;
			ucChatSendMessageBox1.CaptrueParentWindow = null;
			ucChatSendMessageBox1.CaptureImage = null;
			ucChatSendMessageBox1.ChatObject = null;
			ucChatSendMessageBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			ucChatSendMessageBox1.Location = new System.Drawing.Point(0, 0);
			ucChatSendMessageBox1.Margin = new System.Windows.Forms.Padding(0);
			ucChatSendMessageBox1.Name = "ucChatSendMessageBox1";
			ucChatSendMessageBox1.Size = new System.Drawing.Size(443, 47);
			ucChatSendMessageBox1.TabIndex = 0;
			skinTabControl1.ArrowBaseColor = System.Drawing.Color.FromArgb(223, 223, 223);
			skinTabControl1.ArrowBorderColor = System.Drawing.Color.FromArgb(199, 199, 199);
			skinTabControl1.ArrowColor = System.Drawing.Color.FromArgb(95, 95, 95);
			skinTabControl1.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
			skinTabControl1.CloseRect = new System.Drawing.Rectangle(3, 13, 8, 7);
			skinTabControl1.Controls.Add(tabPage1);
			skinTabControl1.Dock = System.Windows.Forms.DockStyle.Right;
			skinTabControl1.HeadBack = null;
			skinTabControl1.ImgTxtOffset = new System.Drawing.Point(0, 0);
			skinTabControl1.ItemSize = new System.Drawing.Size(79, 33);
			skinTabControl1.Location = new System.Drawing.Point(445, 71);
			skinTabControl1.Name = "skinTabControl1";
			skinTabControl1.PageArrowDown = (System.Drawing.Image)resources.GetObject("skinTabControl1.PageArrowDown");
			skinTabControl1.PageArrowHover = (System.Drawing.Image)resources.GetObject("skinTabControl1.PageArrowHover");
			skinTabControl1.PageCloseHover = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_close_hover");
			skinTabControl1.PageCloseMiddle = false;
			skinTabControl1.PageCloseNormal = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_close_normol");
			skinTabControl1.PageCloseTextOffset = -5;
			skinTabControl1.PageCloseVisble = true;
			skinTabControl1.PageDown = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_down");
			skinTabControl1.PageFontColorDown = System.Drawing.Color.Black;
			skinTabControl1.PageFontColorNormal = System.Drawing.Color.Black;
			skinTabControl1.PageHover = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_back");
			skinTabControl1.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
			skinTabControl1.PageNorml = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_back");
			skinTabControl1.SelectedIndex = 0;
			skinTabControl1.ShowHeadBottomLine = true;
			skinTabControl1.Size = new System.Drawing.Size(164, 463);
			skinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			skinTabControl1.TabIndex = 1;
			tabPage1.BackColor = System.Drawing.Color.Transparent;
			tabPage1.Controls.Add(ucChatRoomMembers);
			tabPage1.Controls.Add(skinPanel5);
			tabPage1.Controls.Add(skinPanel4);
			tabPage1.Location = new System.Drawing.Point(0, 33);
			tabPage1.Margin = new System.Windows.Forms.Padding(0);
			tabPage1.Name = "tabPage1";
			tabPage1.ShowCloseButton = false;
			tabPage1.Size = new System.Drawing.Size(164, 430);
			tabPage1.TabIndex = 0;
			tabPage1.TabPageClose = false;
			tabPage1.Text = "信息";
			ucChatRoomMembers.ArrowColor = System.Drawing.Color.DarkGray;
			ucChatRoomMembers.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
			ucChatRoomMembers.ChatListBoxEnum = IMPP.UI.SkinControl.ChatListBoxEnum.Discussion;
			ucChatRoomMembers.ControlBackColor = System.Drawing.Color.FromArgb(254, 254, 255);
			ucChatRoomMembers.Dock = System.Windows.Forms.DockStyle.Fill;
			ucChatRoomMembers.DrawHeadSpace = 1;
			ucChatRoomMembers.DrawHorizontalOffset = 6;
			ucChatRoomMembers.DrawIsMemeber = true;
			ucChatRoomMembers.DrawMemeberAudioStatus = null;
			ucChatRoomMembers.DrawMemeberDuty = null;
			ucChatRoomMembers.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			ucChatRoomMembers.ForeColor = System.Drawing.Color.Black;
			ucChatRoomMembers.FriendsMobile = false;
			ucChatRoomMembers.InstantType = "";
			ucChatRoomMembers.IsSearchLoading = false;
			ucChatRoomMembers.ItemColor = System.Drawing.Color.FromArgb(254, 254, 255);
			ucChatRoomMembers.ListHadOpenGroup = null;
			ucChatRoomMembers.ListSubItemMenu = null;
			ucChatRoomMembers.Location = new System.Drawing.Point(0, 33);
			ucChatRoomMembers.Margin = new System.Windows.Forms.Padding(0);
			ucChatRoomMembers.Name = "ucChatRoomMembers";
			ucChatRoomMembers.NewGroupName = null;
			ucChatRoomMembers.ScrollSliderDefaultColor = System.Drawing.Color.FromArgb(195, 200, 203);
			ucChatRoomMembers.ScrollSliderDownColor = System.Drawing.Color.FromArgb(131, 134, 136);
			ucChatRoomMembers.SelectItem = null;
			ucChatRoomMembers.SelectItemSmallHead = false;
			ucChatRoomMembers.SelectSubItem = null;
			ucChatRoomMembers.Size = new System.Drawing.Size(164, 397);
			ucChatRoomMembers.SubItemColor = System.Drawing.Color.FromArgb(254, 254, 255);
			ucChatRoomMembers.SubItemMenu = null;
			ucChatRoomMembers.SubItemMouseOnColor = System.Drawing.Color.FromArgb(221, 240, 255);
			ucChatRoomMembers.SubItemSelectColor = System.Drawing.Color.FromArgb(221, 240, 255);
			ucChatRoomMembers.SubItemSelectGraphicsColor = System.Drawing.Color.FromArgb(0, 132, 127);
			ucChatRoomMembers.TabIndex = 147;
			ucChatRoomMembers.Text = "ucChatRoomMember1";
			ucChatRoomMembers.UserId = null;
			ucChatRoomMembers.UserName = null;
			skinPanel5.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			skinPanel5.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			skinPanel5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinPanel5.Dock = System.Windows.Forms.DockStyle.Top;
			skinPanel5.DownBack = null;
			skinPanel5.Location = new System.Drawing.Point(0, 32);
			skinPanel5.MouseBack = null;
			skinPanel5.Name = "skinPanel5";
			skinPanel5.NormlBack = null;
			skinPanel5.Size = new System.Drawing.Size(164, 1);
			skinPanel5.TabIndex = 156;
			skinPanel4.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
			skinPanel4.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
			skinPanel4.Controls.Add(slab_MemeberCount);
			skinPanel4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinPanel4.Dock = System.Windows.Forms.DockStyle.Top;
			skinPanel4.DownBack = null;
			skinPanel4.Location = new System.Drawing.Point(0, 0);
			skinPanel4.MouseBack = null;
			skinPanel4.Name = "skinPanel4";
			skinPanel4.NormlBack = null;
			skinPanel4.Size = new System.Drawing.Size(164, 32);
			skinPanel4.TabIndex = 155;
			slab_MemeberCount.AutoSize = true;
			slab_MemeberCount.BackColor = System.Drawing.Color.Transparent;
			slab_MemeberCount.BorderColor = System.Drawing.Color.White;
			slab_MemeberCount.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			slab_MemeberCount.ForeColor = System.Drawing.Color.Black;
			slab_MemeberCount.Location = new System.Drawing.Point(6, 7);
			slab_MemeberCount.Name = "slab_MemeberCount";
			slab_MemeberCount.Size = new System.Drawing.Size(56, 17);
			slab_MemeberCount.TabIndex = 0;
			slab_MemeberCount.Text = "成员数量";
			skinPanel3.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			skinPanel3.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			skinPanel3.Controls.Add(skinToolStrip2);
			skinPanel3.Controls.Add(skinPanel6);
			skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			skinPanel3.DownBack = null;
			skinPanel3.Location = new System.Drawing.Point(1, 30);
			skinPanel3.MouseBack = null;
			skinPanel3.Name = "skinPanel3";
			skinPanel3.NormlBack = null;
			skinPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			skinPanel3.Size = new System.Drawing.Size(608, 41);
			skinPanel3.TabIndex = 158;
			skinPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(skinPanel3_MouseDown);
			skinToolStrip2.Arrow = System.Drawing.Color.FromArgb(181, 181, 181);
			skinToolStrip2.AutoSize = false;
			skinToolStrip2.Back = System.Drawing.Color.FromArgb(254, 254, 255);
			skinToolStrip2.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			skinToolStrip2.BackRadius = 4;
			skinToolStrip2.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
			skinToolStrip2.Base = System.Drawing.Color.Transparent;
			skinToolStrip2.BaseFore = System.Drawing.Color.Black;
			skinToolStrip2.BaseForeAnamorphosis = false;
			skinToolStrip2.BaseForeAnamorphosisBorder = 4;
			skinToolStrip2.BaseForeAnamorphosisColor = System.Drawing.Color.White;
			skinToolStrip2.BaseForeOffset = new System.Drawing.Point(0, 0);
			skinToolStrip2.BaseHoverFore = System.Drawing.Color.White;
			skinToolStrip2.BaseItemAnamorphosis = true;
			skinToolStrip2.BaseItemBorder = System.Drawing.Color.FromArgb(93, 93, 93);
			skinToolStrip2.BaseItemBorderShow = true;
			skinToolStrip2.BaseItemDown = null;
			skinToolStrip2.BaseItemHover = System.Drawing.Color.FromArgb(30, 255, 255, 255);
			skinToolStrip2.BaseItemMouse = null;
			skinToolStrip2.BaseItemNorml = null;
			skinToolStrip2.BaseItemPressed = System.Drawing.Color.Transparent;
			skinToolStrip2.BaseItemRadius = 2;
			skinToolStrip2.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
			skinToolStrip2.BaseItemSplitter = System.Drawing.Color.Transparent;
			skinToolStrip2.BindTabControl = null;
			skinToolStrip2.DropDownImageSeparator = System.Drawing.Color.DarkGray;
			skinToolStrip2.Fore = System.Drawing.Color.Black;
			skinToolStrip2.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
			skinToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			skinToolStrip2.HoverFore = System.Drawing.Color.White;
			skinToolStrip2.ItemAnamorphosis = false;
			skinToolStrip2.ItemBorder = System.Drawing.Color.FromArgb(120, 193, 239);
			skinToolStrip2.ItemBorderShow = false;
			skinToolStrip2.ItemHover = System.Drawing.Color.FromArgb(120, 193, 239);
			skinToolStrip2.ItemPressed = System.Drawing.Color.FromArgb(120, 193, 239);
			skinToolStrip2.ItemRadius = 1;
			skinToolStrip2.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
			skinToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				ucChatSendFileMenu,
				toolAddMember,
				ucMultiAVMenu,
				toolBtnDisscSet,
				btn_ExitDisscuss
			});
			skinToolStrip2.Location = new System.Drawing.Point(0, 1);
			skinToolStrip2.Name = "skinToolStrip2";
			skinToolStrip2.Padding = new System.Windows.Forms.Padding(9, 0, 1, 0);
			skinToolStrip2.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
			skinToolStrip2.Size = new System.Drawing.Size(608, 39);
			skinToolStrip2.SkinAllColor = true;
			skinToolStrip2.TabIndex = 133;
			skinToolStrip2.Text = "skinToolStrip2";
			skinToolStrip2.TitleAnamorphosis = false;
			skinToolStrip2.TitleColor = System.Drawing.Color.FromArgb(247, 247, 247);
			skinToolStrip2.TitleRadius = 4;
			skinToolStrip2.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
			skinToolStrip2.MouseDown += new System.Windows.Forms.MouseEventHandler(skinToolStrip2_MouseDown);
			ucChatSendFileMenu.AutoSize = false;
			ucChatSendFileMenu.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
			ucChatSendFileMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			ucChatSendFileMenu.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
			ucChatSendFileMenu.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_transfer");
			ucChatSendFileMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			ucChatSendFileMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			ucChatSendFileMenu.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			ucChatSendFileMenu.Name = "ucChatSendFileMenu";
			ucChatSendFileMenu.ShowDropDownArrow = false;
			ucChatSendFileMenu.Size = new System.Drawing.Size(44, 28);
			ucChatSendFileMenu.Text = "发送文件";
			ucChatSendFileMenu.ToolTipText = "传送文件";
			ucMultiAVMenu.AutoSize = false;
			ucMultiAVMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			ucMultiAVMenu.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
			ucMultiAVMenu.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_multiav");
			ucMultiAVMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			ucMultiAVMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			ucMultiAVMenu.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			ucMultiAVMenu.Name = "ucMultiAVMenu";
			ucMultiAVMenu.ShowDropDownArrow = false;
			ucMultiAVMenu.Size = new System.Drawing.Size(44, 28);
			ucMultiAVMenu.Text = "多人音视频";
			ucMultiAVMenu.Visible = false;
			toolBtnDisscSet.AutoSize = false;
			toolBtnDisscSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			toolBtnDisscSet.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_file_manage");
			toolBtnDisscSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolBtnDisscSet.ImageTransparentColor = System.Drawing.Color.Magenta;
			toolBtnDisscSet.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			toolBtnDisscSet.Name = "toolBtnDisscSet";
			toolBtnDisscSet.Size = new System.Drawing.Size(27, 28);
			toolBtnDisscSet.Text = "讨论组";
			toolBtnDisscSet.ToolTipText = "讨论组管理";
			toolBtnDisscSet.Click += new System.EventHandler(toolBtnDisscSet_Click);
			btn_ExitDisscuss.AutoSize = false;
			btn_ExitDisscuss.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btn_ExitDisscuss.Image = (System.Drawing.Image)resources.GetObject("btn_ExitDisscuss.Image");
			btn_ExitDisscuss.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			btn_ExitDisscuss.ImageTransparentColor = System.Drawing.Color.Magenta;
			btn_ExitDisscuss.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
			btn_ExitDisscuss.Name = "btn_ExitDisscuss";
			btn_ExitDisscuss.Size = new System.Drawing.Size(28, 28);
			btn_ExitDisscuss.Text = "退出讨论组";
			btn_ExitDisscuss.Click += new System.EventHandler(btn_ExitDisscuss_Click);
			skinPanel6.BackColor = System.Drawing.Color.Transparent;
			skinPanel6.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			skinPanel6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinPanel6.Dock = System.Windows.Forms.DockStyle.Top;
			skinPanel6.DownBack = null;
			skinPanel6.Location = new System.Drawing.Point(0, 0);
			skinPanel6.MouseBack = null;
			skinPanel6.Name = "skinPanel6";
			skinPanel6.NormlBack = null;
			skinPanel6.Size = new System.Drawing.Size(608, 1);
			skinPanel6.TabIndex = 134;
			AtPanelClose.Interval = 500;
			AtPanelClose.Tick += new System.EventHandler(AtPanelClose_Tick);
			panelLine.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			panelLine.Dock = System.Windows.Forms.DockStyle.Right;
			panelLine.Location = new System.Drawing.Point(444, 71);
			panelLine.Name = "panelLine";
			panelLine.Size = new System.Drawing.Size(1, 463);
			panelLine.TabIndex = 141;
			panelMemberAt.BackColor = System.Drawing.Color.FromArgb(187, 218, 247);
			panelMemberAt.Controls.Add(lbAtText);
			panelMemberAt.Controls.Add(panel4);
			panelMemberAt.Location = new System.Drawing.Point(0, 0);
			panelMemberAt.Name = "panelMemberAt";
			panelMemberAt.Size = new System.Drawing.Size(443, 24);
			panelMemberAt.TabIndex = 152;
			panelMemberAt.Visible = false;
			panelMemberAt.Click += new System.EventHandler(panelMemberAt_Click);
			lbAtText.AutoSize = true;
			lbAtText.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			lbAtText.ForeColor = System.Drawing.Color.Black;
			lbAtText.Location = new System.Drawing.Point(6, 4);
			lbAtText.Name = "lbAtText";
			lbAtText.Size = new System.Drawing.Size(0, 17);
			lbAtText.TabIndex = 0;
			lbAtText.Click += new System.EventHandler(panelMemberAt_Click);
			panel4.Controls.Add(skinButton4);
			panel4.Dock = System.Windows.Forms.DockStyle.Right;
			panel4.Location = new System.Drawing.Point(421, 0);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(22, 24);
			panel4.TabIndex = 2;
			skinButton4.BackColor = System.Drawing.Color.Transparent;
			skinButton4.BackgroundImage = (System.Drawing.Image)resources.GetObject("skinButton4.BackgroundImage");
			skinButton4.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Switchover;
			skinButton4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			skinButton4.DownBack = null;
			skinButton4.DrawNarrowImage = null;
			skinButton4.DrawNarrowText = null;
			skinButton4.DrawRightCircle = false;
			skinButton4.DrawRightCircleText = null;
			skinButton4.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
			skinButton4.EnableMouse = null;
			skinButton4.IsShowToolText = false;
			skinButton4.IsToolText = null;
			skinButton4.Location = new System.Drawing.Point(0, 6);
			skinButton4.MouseBack = null;
			skinButton4.Name = "skinButton4";
			skinButton4.NormlBack = null;
			skinButton4.Size = new System.Drawing.Size(12, 12);
			skinButton4.TabIndex = 3;
			skinButton4.UseCompatibleTextRendering = true;
			skinButton4.UseVisualStyleBackColor = false;
			skinButton4.Click += new System.EventHandler(skinButton4_Click);
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(610, 535);
			Controls.Add(splitContainerIn);
			Controls.Add(panelLine);
			Controls.Add(skinTabControl1);
			Controls.Add(skinPanel3);
			KeyPreview = true;
			MinimumSize = new System.Drawing.Size(610, 535);
			MobileApi = false;
			Name = "frmTempChatRoom";
			RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
			Text = "";
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmTempChatRoom_FormClosing);
			Load += new System.EventHandler(frmTempChatRoom_Load);
			KeyDown += new System.Windows.Forms.KeyEventHandler(frmTempChatRoom_KeyDown);
			splitContainerIn.Panel1.ResumeLayout(false);
			splitContainerIn.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)splitContainerIn).EndInit();
			splitContainerIn.ResumeLayout(false);
			skinPanel2.ResumeLayout(false);
			panelSplit.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panelMessage.ResumeLayout(false);
			skinTabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			skinPanel4.ResumeLayout(false);
			skinPanel4.PerformLayout();
			skinPanel3.ResumeLayout(false);
			skinToolStrip2.ResumeLayout(false);
			skinToolStrip2.PerformLayout();
			panelMemberAt.ResumeLayout(false);
			panelMemberAt.PerformLayout();
			panel4.ResumeLayout(false);
			ResumeLayout(false);
		}
    }
}
