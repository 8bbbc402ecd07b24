/*
 * Drives a work-group chat window. It embeds the file-share and file-search forms as closable tabs
 * in skinTabControl1, records and sends voice clips, keeps the @-mention banner in step with
 * recalled messages, collapses the side panel, and adds or removes plugin menus. Each
 * embedded-form field also marks its panel as open, so a second open request only reselects the
 * tab. Closing goes through the form's FormClosed handler, which removes the tab. A recording is
 * live only while _recorder, _timer and _sendAudioFilePath are all set, and Vrecend tears them
 * down together. InitAmr and InitSplit wire the handlers, and the FormClosing handlers unhook the
 * global filter and the singleton events.
 */
using IMPP.Client.AudioChat.ui;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.control;
using IMPP.Client.Forms;
using IMPP.Client.Controls.Audio;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Service;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using IMPP.Client.Business.RosterManager;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Core.Plugins.Manager;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {
        #region 分组面板折叠功能

        /// <summary>
        /// True while the side tab control is pushed right by its own width and splitContainerIn is
        /// widened by the same amount. panelSplit_Img_MouseClick flips it and shows skinPanel1 only
        /// in that state.
        /// </summary>
        private bool _isCollapsed = false;

        #region Show

        /// <summary>
        /// Win32 ShowWindow taking an int handle; the overload further down takes an IntPtr.
        /// SW_SHOW and SW_HIDE are its command values.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern int ShowWindow(int hwnd, int nCmdShow);

        #endregion Show

        #region 任务栏

        /// <summary>
        /// Reads or writes the desktop work area through the Rectangle, chosen by SPI_GETWORKAREA
        /// or SPI_SETWORKAREA. With SPIF_UPDATEINIFILE, a set is written to the user profile.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
        private static extern int SystemParametersInfo(int uAction, int uParam, ref Rectangle lpvParam, int fuWinIni);

        private const int SW_SHOW = 5;
        private const int SW_HIDE = 0;

        private const int SPIF_UPDATEINIFILE = 0x01;
        private const int SPI_SETWORKAREA = 47;
        private const int SPI_GETWORKAREA = 48;

        #endregion 任务栏

        #region 面板切换

        /// <summary>
        /// Win32 message id for passing a data block between windows.
        /// </summary>
        private const int WM_COPYDATA = 0x4A;

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        private static extern int SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int Width, int Height, int flags);

        #endregion 面板切换

        #region 滚动条

        /// <summary>
        /// Style bit tested against GetWindowLong(handle, GWL_STYLE) to tell whether a window
        /// currently shows a vertical scroll bar.
        /// </summary>
        private const int WS_VSCROLL = 0x00200000;
        private const int GWL_STYLE = -16;

        [DllImport("user32", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        #endregion 滚动条

        #endregion 分组面板折叠功能

        protected IMPP.Client.Forms.frmChatRecord _frmChatRecord;
        protected FrmWorkGroupFileShare _frmWorkGroupShare;
        protected SkinTabPage _tabPageWorkGroup;
        protected ChatRoom _chatRoom;
        protected bool _isOwner;        //群主
        protected bool _isManagerRole;  //群管理员
        protected IList<UserInfo> _userInfoList;
        #region IMultiAVUI

        /// <summary>
        /// 成员布局是否已经变更
        /// </summary>
        protected bool _isAddWidth = false;

        /// <summary>
        /// 是否显示群成员的账号信息
        /// </summary>
        protected bool _isShowAcctNo;

        #endregion

        #region MultiAudioChat

        protected FrmMultiAudioChatPanel _multiAudioChatPanel;
        #region IMultiAVUI 接口
        frmMultiVideoPanel _frmMultiVideoPanel = null;
        FrmMultiAudioChatPanel _frmVideoWaitForJoinPanel = null;
        FrmMultiAudioChatPanel _frmMultiAudioChatPanel;
        bool _waitJoinMAVRoom = false;

        #endregion 接口
        
        #endregion

        protected Boolean QueryJudgementButton = false;

        /// <summary>
        /// 群成员信息列表
        /// </summary>
        protected List<GroupMemberInfo> groupMemberInfo;

        protected System.Timers.Timer inputTimer;
        protected DateTime inputDt;

        #region 展开、隐藏群成员列表

        int _widthStep = 0;

        #endregion

        #region 工作组文件查询

        /// <summary>
        /// The file-search form and its tab page. A non-null form means the search tab is open, so
        /// FileSearch only reselects the tab.
        /// </summary>
        frmWorkGroupFileQuery _frmWorkGroupFileQuery;
        SkinTabPage _tabPageWorkGroupFileSearch;

        #endregion

        public FrmWorkGroupManage workGroupSet;

        private System.ComponentModel.IContainer components;
        private IMPP.UI.SkinToolTip skinToolTip1;
        private SkinPanel panelSplit_Center;
        private SkinPanel panelSplit;
        private System.Windows.Forms.SplitContainer splitContainerIn;
        private SkinPanel pnlToolStript;
        protected SkinToolStrip tspMenu;
        protected System.Windows.Forms.ToolStripButton toolBtnMemberAdd;
        /// <summary>
        /// Chat transcript. Recorded voice clips, their sender header lines and send-error text are
        /// appended here.
        /// </summary>
        private RalreRio.ChatRichTextBox rtbRecvMessage;
        private UCChatSendMessageBox ucChatSendMessageBox1;
        private UC_ChatSendFileMenu ucChatSendFileMenu;
        private SkinTabControl skinTabControl1;
        private SkinTabPage tabPage1;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Recording progress bar. ucChatSendMessageBox1_OnMicClick checks its Visible flag to
        /// ignore a second mic click while a recording runs.
        /// </summary>
        private PaintProcessBar pProBar;
        private SkinPanel panelMessage;
        private System.Windows.Forms.ToolStripMenuItem toolWorkGroupFileShare;
        public SkinLabel lblGroupName;
        /// <summary>
        /// Notice strip. Its label1 shows recorder and connection messages outside the transcript,
        /// and appendMessage fills it.
        /// </summary>
        private SkinPanel panel1;
        private System.Windows.Forms.Label label1;
        private SkinButton skinButton2;
        private SkinButton skinButton1;
        protected System.Windows.Forms.ToolStripButton toolBtnFileManage;
        private SkinPanel panelSplit_Img;
        private SkinPanel skinPanel2;
        private SkinPanel skinPanel1;
        protected UCGroupNotice ucGroupNotice1;
        private SkinPanel skinPanel3;
        private SkinLabel slab_MemeberCount;
        private UCMoreUnreaded ucMoreUnreadLink;
        protected System.Windows.Forms.ToolStripButton toolBtnWorkGroupSet;
        protected SkinWaterTextBox skinWTxtBoxQuery;
        private System.Windows.Forms.ImageList imageListQuery;
        private SkinPanel skinPnlQueryBorder;
        private SkinPanel skinPnlQuery;
        private SkinLabel BtnQuery;
        private SkinLabel BtnEmpty;
        private UCMultiAVChatRoomMember ucChatRoomMember1;
        private SkinPanel skinPanel4;
        /// <summary>
        /// @-mention banner. lbAtText shows the current mention text and its Tag holds that
        /// message's ID.
        /// </summary>
        private System.Windows.Forms.Panel panelMemberAt;
        private System.Windows.Forms.Label lbAtText;
        private System.Windows.Forms.Panel panel4;
        private SkinButton skinButton4;
        private System.Windows.Forms.Timer AtPanelClose;
        private SkinPanel skinPanel5;
        private System.Windows.Forms.Panel panelLine;
        private UCMultiAudioMenu ucMultiAudioMenu;
        private UCMultiVideoMenu ucMultiVideoMenu;
        /// <summary>
        /// File-manage button. Its icon switches to the red variant when a new group file arrives
        /// for this room, and back when the flag is cleared.
        /// </summary>
        private UCFileManage ucFileManage1;
        private System.Windows.Forms.ToolStripButton toolBtnExit;

        /// <summary>
        /// Opens the same share panel as the file-manage button, but leaves the new-file flag and
        /// the red icon as they are.
        /// </summary>
        private void toolWorkGroupFileShare_Click(object sender, EventArgs e)
        {
            OpenWorkGroupPanel();
        }

        /// <summary>
        /// Clears this room's new-file flag, keyed by the bare room JID, restores the normal icon
        /// and opens the share panel.
        /// </summary>
        private void toolBtnFileManage_Click(object sender, EventArgs e)
        {
            WorkGroupFileShareManager wgfSM = WorkGroupFileShareManager.GetInstance();
            wgfSM.ClearArrivedFlag(_chatRoom.ChatRoomJid.getBareJid());

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReserveChatRoom));
            ucFileManage1.Image = ResManager<Image>.Resource("toolBtnFileManage");

            // Times only the panel opening and writes the elapsed span to the console.
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            OpenWorkGroupPanel();

            stopwatch.Stop();
            TimeSpan ts = stopwatch.Elapsed;
            Console.WriteLine("--------------------------------------------------加载工作组文件共享面板，时间为：    " + ts);
        }

        /// <summary>
        /// Close raises FormClosed, and frmWorkGroupShare_FormClosed may set _frmWorkGroupShare to
        /// null itself when it cannot find the tab. Each later step therefore checks for null again
        /// instead of relying on the first check.
        /// </summary>
        private void tabPageWorkGroup_PageCloseClick(object sender, EventArgs e)
        {
            if (this._frmWorkGroupShare != null)
            {
                this._frmWorkGroupShare.Close();
            }
            if (this._frmWorkGroupShare != null)
            {
                this._frmWorkGroupShare.Dispose();
            }
            if (this._frmWorkGroupShare != null)
            {
                this._frmWorkGroupShare = null;
            }
            // Returns keyboard focus to the message box once the tab is gone.
            this.ucChatSendMessageBox1.Focus();
        }

        /// <summary>
        /// Finds the tab by the form's Text, which is also the tab caption. If the tab is found, it
        /// is removed and the field is left for tabPageWorkGroup_PageCloseClick to dispose and
        /// clear; if not, the field is cleared here. RemoveOpenTabPage(false) balances the
        /// AddOpenTabPage(false) made when the panel opened.
        /// </summary>
        private void frmWorkGroupShare_FormClosed(object sender, FormClosedEventArgs e)
        {
            int index = GetSelectIndex(this._frmWorkGroupShare.Text);
            if (index >= 0) //关闭了窗口，所以从显示tab页中去掉相应的项
            {
                this.skinTabControl1.TabPages.RemoveAt(index);
            }
            else
            {
                _frmWorkGroupShare = null;
            }
            RemoveOpenTabPage(false);
        }

        /// <summary>
        /// Raised for any group; only an event whose JID equals this room's bare JID turns the file
        /// icon red.
        /// </summary>
        private void frmReserveChatRoom_NewGroupFileArrived(string GroupJid)
        {
            if (_chatRoom.ChatRoomJid.getBareJid() == GroupJid)
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReserveChatRoom));
                ucFileManage1.Image = ResManager<Image>.Resource("toolBtnFileManageRed");
            }
        }

        /// <summary>
        /// After a message is recalled, restores the normal file icon unless a new group file is
        /// still pending. It then drops the recalled message from the mention list AtMyLts.
        /// </summary>
        private void frmReserveChatRoom_FetchBackEvent(object sender, FetchBackEventArgs e)
        {
            if (!WorkGroupFileShareManager.GetInstance().HasNewGroupFile(_chatRoom.ChatRoomJid.getBareJid()))
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReserveChatRoom));
                ucFileManage1.Image = ResManager<Image>.Resource("toolBtnFileManage");
            }
            if (AtMyLts != null)
            {
                for (int i = 0; i < AtMyLts.Count; i++)
                {
                    if (e.MessageGUID == AtMyLts[i].MessageID)
                    {
                        // Trace: with [A, B, C] and C recalled, i is 2, so the banner switches to
                        // B (cut by CutByteString at 60 with ... appended) and the list becomes
                        // [A, B]. With [A] alone and A recalled, i - 1 is -1, so A is removed, the
                        // count reaches 0 and the banner hides. Recalling A from [A, B, C] removes
                        // A and leaves the banner text unchanged.
                        if (i == (AtMyLts.Count - 1) && (i - 1) >= 0)
                        {
                            lbAtText.Text = IMPP.Common.RegValue.CutByteString(AtMyLts[i - 1].MessageText, 60, "...");
                            lbAtText.Tag = AtMyLts[i - 1].MessageID;
                            AtMyLts.Remove(AtMyLts[i]);
                        }
                        else
                        {
                            AtMyLts.Remove(AtMyLts[i]);
                            if (AtMyLts.Count == 0)
                            {
                                this.panelMemberAt.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same close, dispose and clear sequence as tabPageWorkGroup_PageCloseClick. Each step is
        /// rechecked because Close can clear _frmWorkGroupFileQuery through
        /// _frmWorkGroupFileQuery_FormClosed.
        /// </summary>
        private void _tabPageWorkGroupFileSearch_PageCloseClick(object sender, EventArgs e)
        {
            if (this._frmWorkGroupFileQuery != null)
            {
                this._frmWorkGroupFileQuery.Close();
            }
            if (this._frmWorkGroupFileQuery != null)
            {
                this._frmWorkGroupFileQuery.Dispose();
            }
            if (this._frmWorkGroupFileQuery != null)
            {
                this._frmWorkGroupFileQuery = null;
            }
            this.ucChatSendMessageBox1.Focus();
        }

        /// <summary>
        /// Works like frmWorkGroupShare_FormClosed, but first calls FrmDispose on the search form
        /// while the field is still set. The field is cleared only when no tab with the form's Text
        /// is found.
        /// </summary>
        private void _frmWorkGroupFileQuery_FormClosed(object sender, FormClosedEventArgs e)
        {
            int index = GetSelectIndex(this._frmWorkGroupFileQuery.Text);
            this._frmWorkGroupFileQuery.FrmDispose();
            if (index >= 0) //关闭了窗口，所以从显示tab页中去掉相应的项
            {
                this.skinTabControl1.TabPages.RemoveAt(index);
            }
            else
            {
                _frmWorkGroupFileQuery = null;
            }
            RemoveOpenTabPage(false);
        }

        /// <summary>
        /// Lets other code run the file-manage button logic, including clearing the new-file flag
        /// and resetting the icon.
        /// </summary>
        public void CallFileManageClick()
        {
            toolBtnFileManage_Click(this, new EventArgs());
        }

        /// <summary>
        /// Builds the search form once, as a non-top-level form docked to fill a new closable tab.
        /// The tab caption is the form's Text, so GetSelectIndex can later find the tab by that
        /// text. Later calls only reselect the existing tab, and either way focus returns to the
        /// message box.
        /// </summary>
        public void FileSearch() {

            if (this._frmWorkGroupFileQuery == null) {
                AddOpenTabPage(false);
                this._frmWorkGroupFileQuery = new frmWorkGroupFileQuery(this, _isManagerRole);
                _frmWorkGroupFileQuery.TopLevel = false;
                // Hooked before Show, so a close by any route removes the tab and balances
                // AddOpenTabPage.
                _frmWorkGroupFileQuery.FormClosed += new FormClosedEventHandler(_frmWorkGroupFileQuery_FormClosed);
                _frmWorkGroupFileQuery.Width = 325;
                _frmWorkGroupFileQuery.Dock = DockStyle.Fill;
                _frmWorkGroupFileQuery.Padding = new System.Windows.Forms.Padding(0);
                _frmWorkGroupFileQuery.Show();
                this._tabPageWorkGroupFileSearch = new SkinTabPage(this._frmWorkGroupFileQuery.Text);
                this._tabPageWorkGroupFileSearch.TabPageClose = true;
                this._tabPageWorkGroupFileSearch.BackColor = Color.FromArgb(244, 249, 252);
                this._tabPageWorkGroupFileSearch.Controls.Add(_frmWorkGroupFileQuery);
                this.skinTabControl1.TabPages.Add(this._tabPageWorkGroupFileSearch);
                this.skinTabControl1.SelectedIndex = GetSelectIndex(this._frmWorkGroupFileQuery.Text);
                this.skinTabControl1.SelectTab(this._tabPageWorkGroupFileSearch);
                this._tabPageWorkGroupFileSearch.PageCloseClick += new SkinTabPage.PageCloseEventHandler(_tabPageWorkGroupFileSearch_PageCloseClick);
            }
            else if (this._tabPageWorkGroupFileSearch != null)
            {
                this.skinTabControl1.SelectTab(this._tabPageWorkGroupFileSearch);
            }

            this.ucChatSendMessageBox1.Focus();
        }

        #region 按照插件要求更改部分
        private bool _isChatRoomOwner = false;
        private System.Windows.Forms.Timer _pathNameTooLongTimer;
        /// <summary>
        /// Share-panel counterpart of FileSearch. The form receives the chat room and the manager
        /// role, and the same create-once and reselect rules apply.
        /// </summary>
        private void OpenWorkGroupPanel()
        {
            if (this._frmWorkGroupShare == null)
            {
                AddOpenTabPage(false);
                _frmWorkGroupShare = new FrmWorkGroupFileShare(this, this._chatRoom, this._isManagerRole);
                // A Form must have TopLevel set to false before it can be added to another
                // control's Controls collection; otherwise WinForms throws.
                _frmWorkGroupShare.TopLevel = false;
                _frmWorkGroupShare.FormClosed += new FormClosedEventHandler(frmWorkGroupShare_FormClosed);
                _frmWorkGroupShare.Width = 325;
                _frmWorkGroupShare.Dock = DockStyle.Fill;
                _frmWorkGroupShare.Padding = new System.Windows.Forms.Padding(0);
                _frmWorkGroupShare.Show();
                this._tabPageWorkGroup = new SkinTabPage(_frmWorkGroupShare.Text);
                this._tabPageWorkGroup.TabPageClose = true;
                this._tabPageWorkGroup.BackColor = Color.FromArgb(244, 249, 252);
                this._tabPageWorkGroup.Controls.Add(_frmWorkGroupShare);
                this.skinTabControl1.TabPages.Add(this._tabPageWorkGroup);
                this.skinTabControl1.SelectedIndex = GetSelectIndex(_frmWorkGroupShare.Text);
                this.skinTabControl1.SelectTab(this._tabPageWorkGroup);
                this._tabPageWorkGroup.PageCloseClick += new IMPP.UI.SkinControl.SkinTabPage.PageCloseEventHandler(this.tabPageWorkGroup_PageCloseClick);
            }
            else if (this._tabPageWorkGroup != null)
            {
                this.skinTabControl1.SelectTab(this._tabPageWorkGroup);
            }

            this.ucChatSendMessageBox1.Focus();
        }
        #endregion

        #region Amr

        /// <summary>
        /// 进度条关闭事件
        /// </summary>
        private void pProBar_CancelButtonClick(object sender, EventArgs e)
        {
            Vrecend(false);
        }

        /// <summary>
        /// 进度条发送事件
        /// </summary>
        private void pProBar_SendButtonClick(object sender, EventArgs e)
        {
            Vrecend(true);
        }

        /// <summary>
        /// Shows the text in the notice strip rather than in the transcript.
        /// </summary>
        public void appendMessage(string message)
        {
            this.panel1.Visible = true;
            this.label1.Text = message;
        }

        /// <summary>
        /// 麦克风按钮事件开始录制
        /// </summary>
        private void ucChatSendMessageBox1_OnMicClick(object sender, EventArgs e)
        {
            if (userOnLine)
            {
                this.panel1.Visible = false;
                if (pProBar.Visible == false)
                {
                    try
                    {
                        // Only one recorder may run at a time. IsFree false means another one
                        // holds it, so nothing is started and no timer is created.
                        _recorder = SoundRecord.CreateInstance();

                        if (!_recorder.IsFree)
                        {
                            this.pProBar.Visible = false;
                            this.label1.Text = "录音程序已经运行，同时只能运行一个录音程序，请稍后重试。";
                            this.panel1.Visible = true;
                            return;
                        }
                        _sendAudioFilePath = ConfigPath.User.VoicesPath;
                        // The file name is the voices folder plus a 32-hex-digit GUID (format N)
                        // and .wav, so each clip gets its own file.
                        _sendAudioFilePath = _sendAudioFilePath + Guid.NewGuid().ToString("N") + ".wav";
                        _recorder.SetFileName(_sendAudioFilePath);
                        pProBar.ShowText = "正在录音...";
                        pProBar.Maximum = 60 * 10 + 2;
                        pProBar.Value = 0;
                        pProBar.IsAuto = true;

                        //-------------自动关闭定时器
                        _timer = new System.Windows.Forms.Timer();
                        // Hard limit of 60 * 1000 + 200 = 60,200 ms, after which _timer_Tick sends
                        // the clip as if Send were clicked.
                        _timer.Interval = 60 * 1000 + 200;
                        _timer.Tick += _timer_Tick;
                        // The bar and timer start before RecStart, so both catch blocks undo them
                        // along with the recorder.
                        pProBar.Start();
                        _timer.Start();
                        _recorder.RecStart(); 
                        pProBar.Visible = true;
                    }
                    catch (NullReferenceException nr)
                    {
                        // Both catches do the same cleanup: stop and drop the recorder and timer,
                        // abort and hide the bar, then show the device message. With those fields
                        // null, a later Vrecend call returns at its guard.
                        Loger.Error(nr);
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
                        this.appendMessage("无法录音，请检查录音设备是否已安装或正确设置。");
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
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
                        this.appendMessage("无法录音，请检查录音设备是否已安装或正确设置。");
                    }
                }
            }
            else
            {
                this.panel1.Visible = true;
            }
        }

        /// <summary>
        /// 定时器事件
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Runs once the 60,200 ms limit passes and sends what was recorded.
            Vrecend(true);
        }

        /// <summary>
        /// 传送音频控件结束
        /// </summary>
        private void builder_TransCompleted(AudioControl audio, Exception ex, XmppMessage message)
        {
            // Callback from AudioBuilder after an upload attempt; when ex is null it does nothing.
            // On failure it inserts a 1x1 UCfetchBackLabel tagged FileState with the message's
            // version and id, then a header line with the sender and server time, then the audio
            // control indented by 10. It then rethrows ex so the catches below report it.
            try
            {
                if (ex != null)
                {
                    UCfetchBackLabel ucLabel = new UCfetchBackLabel();
                    ucLabel.Width = 1; 
                    ucLabel.Height = 1; 
                    ucLabel.MessageId = "FileState";
                    ucLabel.MessageStamp = message.MsgVersion;
                    ucLabel.FileMsgId = message.id;
                    this.rtbRecvMessage.InsertControl(ucLabel);
                    string strShowTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                    rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                    this.rtbRecvMessage.SelectionIndent = 0;
                    UserInfo myUserInfo = UserInfoManager.getUserInfo(this._chatRoom.myJid.getBareJid(), true);
                    string acctNameTxt = this._chatRoom.myJid.Name;
                    // The header reads Name(account) when user info is found, otherwise just the
                    // account name.
                    if (myUserInfo != null)
                    {
                        acctNameTxt = myUserInfo.Name + "(" + this._chatRoom.myJid.Name + ")";
                    }
                    this.rtbRecvMessage.AppendText(acctNameTxt + " " + strShowTime + "\r\n");
                    rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionIndent = 10;
                    this.rtbRecvMessage.InsertControl(audio);
                    rtbRecvMessage.AppendText("\r\n");
                    throw ex;
                }
            }
            catch (System.Net.WebException ex1)
            {
                // Network failures only reveal the notice strip.
                Loger.Error(ex1);
                this.panel1.Visible = true;
            }
            catch (Exception ex2)
            {
                Loger.Error(ex);
                // Errors whose message contains the 自定义错误： marker are shown in the transcript with
                // the marker removed; other errors are only logged.
                if (ex2.Message.Contains("自定义错误："))
                {
                    rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionIndent = 0;
                    rtbRecvMessage.AppendText(ex2.Message.Replace("自定义错误：", "") + "\r\n");
                }
            }
        }

        /// <summary>
        /// 停止音频播放
        /// </summary>
        private void Amr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On close, discards any unsent recording; Vrecend returns at once if none is running.
            // It then stops playback if a voice clip in the transcript is playing, calling
            // WinPlayer.Stop at most once.
            Vrecend(false);
            foreach (Control ct in this.rtbRecvMessage.Controls)
            {
                if (ct.GetType() == typeof(AudioControl))
                {
                    if ((ct as AudioControl).IsPlay)
                    {
                        WinPlayer.Stop();
                        return;
                    }
                }
            }
           
        }

        /// <summary>
        /// Wires the voice-recording handlers. Each call adds another subscription, so it must run
        /// once per form.
        /// </summary>
        private void InitAmr()
        {
            this.ucChatSendMessageBox1.OnMicClick += new EventHandler(ucChatSendMessageBox1_OnMicClick);
            this.pProBar.SendButtonClick += new EventHandler(pProBar_SendButtonClick);
            this.pProBar.CancelButtonClick += new EventHandler(pProBar_CancelButtonClick);
            this.FormClosing += new FormClosingEventHandler(Amr_FormClosing);
        }

        /// <summary>
        /// 录制结束
        /// </summary>
        private void Vrecend(bool isSend)
        {
            // Ends a recording, and the guard makes repeat calls do nothing, such as Cancel after
            // the timer has already sent. With isSend true the file goes to AudioBuilder and the
            // outcome arrives in builder_TransCompleted; otherwise the file is deleted.
            if (null == _recorder || _sendAudioFilePath == null || null == _timer)
            {
                return;
            }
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
                    builder.TransCompleted += new TransCompletedHandler(builder_TransCompleted);
                    builder.GetSendAudioControl(this._chatRoom, _sendAudioFilePath);
                }
                catch (System.Net.WebException ex1)
                {
                    // A WebException thrown here comes before any message exists, so the clip is
                    // shown locally as failed, with its duration from GetAudioSeconds. For the
                    // same reason the marker label carries no stamp or message id.
                    Loger.Error(ex1);
                    this.panel1.Visible = true;
                    AudioControl audio = new AudioControl(_sendAudioFilePath, GetAudioSeconds.GetSeconds(_sendAudioFilePath).ToString());
                    audio.SetState(AudioControl.AudioControlState.SendFailed);
                    UCfetchBackLabel ucLabel = new UCfetchBackLabel();
                    ucLabel.Width = 1;
                    ucLabel.Height = 1;
                    ucLabel.MessageId = "FileState";
                    this.rtbRecvMessage.InsertControl(ucLabel);
                    string strShowTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                    rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                    this.rtbRecvMessage.SelectionIndent = 0;
                    UserInfo myUserInfo = UserInfoManager.getUserInfo(this._chatRoom.myJid.getBareJid(), true);
                    string acctNameTxt = this._chatRoom.myJid.Name;
                    if (myUserInfo != null)
                    {
                        acctNameTxt = myUserInfo.Name + "(" + this._chatRoom.myJid.Name + ")";
                    }
                    this.rtbRecvMessage.AppendText(acctNameTxt + " " + strShowTime + "\r\n");
                    rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionIndent = 10;
                    this.rtbRecvMessage.InsertControl(audio);
                    rtbRecvMessage.AppendText("\r\n");
                }
                catch (Exception ex2)
                {
                    Loger.Error(ex2);
                    if (ex2.Message.Contains("自定义错误："))
                    {
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        this.rtbRecvMessage.SelectionIndent = 0;
                        rtbRecvMessage.AppendText(ex2.Message.Replace("自定义错误：", "") + "\r\n");
                    }
                }
            }
            else
            {
                UtilsFile.DeleteFile(_sendAudioFilePath, false);
            }
            this.pProBar.Visible = false;
            // The path is reset to empty rather than null, but _recorder and _timer are already
            // null, so the guard still stops a second call.
            _sendAudioFilePath = string.Empty;
        }

        #endregion

        #region Split

        private void gmh_MOUSEMOVESCREEN(object sender, MouseEventArgs e)
        {
        }

        private void Split_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the global message filter added in InitSplit, so the filter does not outlive
            // the form.
            GlobalMessageHandler.RemoveMessageFilter(_globalMessageHandler);
        }

        private void InitSplit()
        {
            // Sets a 1-pixel splitter at distance 307 and makes clicks on either the centre panel
            // or its image toggle the side panel. It also registers the global message filter that
            // Split_FormClosing removes.
            this.splitContainerIn.SplitterWidth = 1;
            this.splitContainerIn.SplitterDistance = 307;
            this.panelSplit_Center.Click += new EventHandler(panelSplit_Img_MouseClick);
            this.panelSplit_Img.Click += new EventHandler(panelSplit_Img_MouseClick);
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            _globalMessageHandler.MouseMoveScreen += new System.Windows.Forms.MouseEventHandler(this.gmh_MOUSEMOVESCREEN);
            this.FormClosing += new FormClosingEventHandler(Split_FormClosing);
        }

        /// <summary>
        /// 折叠群成员列表
        /// </summary>
        private void panelSplit_Img_MouseClick(object sender, EventArgs e)
        {
            // Toggles the side tab control. Collapsing shifts it right by its own width and widens
            // splitContainerIn by that width, and expanding reverses both. Example: a width of 200
            // at X 500 moves it to X 700 and grows the container by 200; the next click moves it
            // back to 500.
            if (_isCollapsed)
            {
                this.skinTabControl1.Location = new Point(this.skinTabControl1.Location.X - this.skinTabControl1.Width, this.skinTabControl1.Location.Y);
                this.splitContainerIn.Width -= this.skinTabControl1.Width;
                _isCollapsed = false;
                this.skinPanel1.Visible = false;
            }
            else
            {
                this.skinTabControl1.Location = new Point(this.skinTabControl1.Location.X + this.skinTabControl1.Width, this.skinTabControl1.Location.Y);
                this.splitContainerIn.Width += this.skinTabControl1.Width;
                _isCollapsed = true;
                this.skinPanel1.Visible = true;
            }
        }

        #endregion

        #region Plugin

        private void frmReserveChatRoom_AskUnloadPlugin(object sender, PluginManagerEventArgs e)
        {
            // Invoke runs the menu change on the form's UI thread and waits for it to finish.
            this.Invoke(new Action(delegate
            {
                this.RemovePluginMenu(e.IMPlugin.PluginID);
            }));
        }

        private void frmReserveChatRoom_AskLoadPlugin(object sender, PluginManagerEventArgs e)
        {
            // Adds the loaded plugin's menu entry on the UI thread in the same way.
            this.Invoke(new Action(delegate
            {
                this.AddPluginMenu(e.IMPlugin);
            }));
        }
        #endregion

        private void Plugin_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Unhooks this form from the plugin and extension manager singletons. Removing with a
            // new delegate instance works because delegates compare by target and method. Without
            // this, the singletons would keep the closed form reachable and keep calling its
            // handlers.
            PluginManager.GetInstance().AskLoadPlugin -= new PluginManagerEventHandler(frmReserveChatRoom_AskLoadPlugin);
            PluginManager.GetInstance().AskUnloadPlugin -= new PluginManagerEventHandler(frmReserveChatRoom_AskUnloadPlugin);
            WorkGroupExtendManager.GetInstance().LoadExtendCompleted -= new WorkGroupExtendManager.LoadExtendCompleteDelegate(this.FrmReserveChatRoom_LoadExtendCompleted);
        }
    }
}
