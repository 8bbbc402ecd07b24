/*
 * Part of a group chat window that builds itself and manages its side tabs, child groups and group
 * cards. The constructor assigns the form's controls to the base window's slots and subscribes to
 * events from the connection, the room, group file sharing, message recall and the multi-party AV
 * manager. It also reads the room's occupants to label the exit button. A background worker posts
 * selected child groups to an HTTP service, and its completion handler warns on any result other
 * than true. Audio, video and plugin views are embedded as tab pages in skinTabControl1, and their
 * open and close paths keep the tab list and _frmPluginTabCtrls in step.
 */
using System;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using IMPP.Util;
using IMPP.Client.Business.MultiAVManage;
using SELTEVIK.IMPP.DAL;
using System.Threading;
using IMPP.Common;
using IMPP.Client.Business.WorkGroupManage.Classes;
using System.ComponentModel;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using System.Drawing.Drawing2D;
using IMPP.Client.utils;
using System.Media;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.ChatManager.SingleChat;
using RalreRio;
namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {
        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();
        /// <summary>
        /// Group-type label placed into the member search tooltip built in the constructor.
        /// </summary>
        protected String GroupType = "工作组";
        protected double overTime = -500;
        protected ToolTip toolTipInfo = new ToolTip();
        private bool _isInitMember = true;

        #region 添加兼容性
        //插件管理器窗口
        private List<UserChatTabControlItem> _frmPluginTabCtrls = new List<UserChatTabControlItem>();
        /// <summary>
        /// Plugin information passed to the constructor; it is stored as the constructor's last
        /// step.
        /// </summary>
        private string _pluginInfo = string.Empty;
        #endregion

        /// <summary>
        /// Makes closing the video panel in ChangeVedioPanlToWaitJoin exclusive with any other code
        /// that locks this object.
        /// </summary>
        private readonly object _lockCloseVideo = new object();
        public List<Occupant> OccupantStatusList = new List<Occupant>();

        #region 添加子群操作
        /// <summary>
        /// Runs as the BackgroundWorker's DoWork handler, off the UI thread. e.Argument must be a
        /// List&lt;ChatRoom&gt; of child rooms. The method posts them with this room as parent and
        /// sets e.Result to true only when the service replies with data.result equal to "success".
        /// </summary>
        private void AddChildrenGroupWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                List<ChatRoom> childrenList = (List<ChatRoom>)e.Argument;
                string serviceAddress = WorkGroupManageHttp.Address;
                string serviceMethod = string.Format("{0}/ifim/muc/groupRelation/addChildGroups", serviceAddress);
                // The parent is identified by its bare JID, without a resource part.
                string parentGroupJid = _chatRoom.ChatRoomJid.getBareJid();
                string parentGroupName = _chatRoom.Name;
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                // Each child adds one JSON object followed by a comma. Two children give
                // [{...},{...}] once the trailing comma is removed below.
                foreach (ChatRoom childGroup in childrenList)
                {
                    string singleGroup = "{\"childGroupJid\": \"" + childGroup.ChatRoomJid.getBareJid() + "\"," + "\"childGroupName\": \"" + childGroup.Name + "\"},";
                    sb.Append(singleGroup);
                }
                // Drops the comma after the last object so the array is valid JSON before the
                // closing bracket is added.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]");
                // The operator is sent as a full JID, the user's JID plus the connection's
                // resource.
                string operateJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                string operateType = "addChild";
                // The JSON array goes into a form-encoded body. Each value is URL-encoded so that
                // an '&' or '=' in a group name stays inside its field.
                string postData = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroups={2}&operatorJid={3}&operateType={4}",
                    Uri.EscapeDataString(parentGroupJid ?? string.Empty), Uri.EscapeDataString(parentGroupName ?? string.Empty),
                    Uri.EscapeDataString(sb.ToString()), Uri.EscapeDataString(operateJid ?? string.Empty), Uri.EscapeDataString(operateType));
                HttpItem item = ServiceManager.GetHttpItem(serviceMethod, "POST", postData);
                HttpResult result = new HttpHelper().GetHtml(item);
                // Accessing data.result on the dynamic object throws if the reply lacks it. That
                // exception is caught below, which leaves e.Result unset.
                dynamic resultData = JSON.DynamicParse(result.Html);
                if (resultData != null && resultData.data.result == "success")
                {
                    e.Result = true;
                }
                else
                {
                    Loger.Info("添加子群接口访问失败：" + result.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                // e.Result stays null on this path, so the completion handler treats it as a
                // failure and shows the warning.
                Loger.Error("AddChildrenGroupWorker_DoWork", ex);
            }
        }
        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker. Only a boxed true
        /// counts as success, so both false and the null left by an exception show the warning.
        /// </summary>
        private void AddChildrenGroupWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!(e.Result is bool && (bool)e.Result))
            {
                MessageBoxEx.Show("添加子群失败！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 发送名片

        //发送名片按钮点击
        private void toolBtnGroupCard_Click(object sender, EventArgs e)
        {
            // The picker is limited by the group's member limit and receives the current room. It
            // returns contacts and groups in separate lists, and both are handled below.
            FrmSelectContacts dialog = new FrmSelectContacts(_chatRoom.Extend.MemberLimit, true, true, true, false, null, _chatRoom,
                  false, null, true, true, true, false, _chatRoom.IsInterconnectGroup, true, null);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                //选择联系人发送名片，打开的聊天窗口并发送
                if (dialog.SelectUserInfoList != null && dialog.SelectUserInfoList.Count > 0)
                {
                    foreach (UserInfo userInfo in dialog.SelectUserInfoList)
                    {
                        // Gets or creates the one-to-one chat form for the contact. The form sends
                        // this group's card, then is restored, centered, shown and brought to
                        // front; a null form is skipped.
                        frmP2PChat frmP2P = (frmP2PChat)UtilsForm.GetChatCreateForm(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, userInfo.Jid, "", "chat"), null, false, "");
                        if (frmP2P != null)
                        {
                            frmP2P.SendGroupCardMsg(_chatRoom);
                            frmP2P.WindowState = FormWindowState.Normal;
                            frmP2P.StartPosition = FormStartPosition.CenterScreen;
                            frmP2P.Show();
                            frmP2P.Activate();
                        }
                    }
                }
                //选择群发送名片，打开的聊天窗口并发送
                if (dialog.SelectedGroupList != null && dialog.SelectedGroupList.Count > 0)
                {
                    foreach (ChatRoom chatRoom in dialog.SelectedGroupList)
                    {
                        // Does the same for each selected group, opening its group chat window by
                        // bare JID with the "groupchat" type and sending the card there.
                        frmReserveChatRoom frmGroup = (frmReserveChatRoom)UtilsForm.GetChatCreateForm(IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, chatRoom.ChatRoomJid.getBareJid(), "", "groupchat"), null, false, "");
                        if (frmGroup != null)
                        {
                            frmGroup.SendGroupCardMsg(_chatRoom);
                            frmGroup.WindowState = FormWindowState.Normal;
                            frmGroup.StartPosition = FormStartPosition.CenterScreen;
                            frmGroup.Show();
                            frmGroup.Activate();
                        }
                    }
                }
            }
        }
        #endregion

        #region 插件tab页

        /// <summary>
        /// 关闭插件的tab页
        /// </summary>
        private void PluginTabPage_PageCloseClick(object sender, EventArgs e)
        {
            try
            {
                // The close event passes the page itself as sender. Its first child control is the
                // plugin view, which is removed from _frmPluginTabCtrls before it is closed.
                if (sender is TabPage)
                {
                    TabPage tp = (TabPage)sender;
                    if (tp != null && tp.Controls != null && tp.Controls.Count > 0)
                    {
                        if (tp.Controls[0] is UserChatTabControlItem)
                        {
                            UserChatTabControlItem ucTabCtrl = (UserChatTabControlItem)tp.Controls[0];
                            if (ucTabCtrl != null)
                            {
                                _frmPluginTabCtrls.Remove(ucTabCtrl);
                                ucTabCtrl.Close();
                                ucTabCtrl = null;
                            }
                        }
                    }
                }
                //焦点
                ucChatSendMessageBox1.Focus();
            }
            catch (Exception ex)
            {
                Loger.Error("PluginTabPage_PageCloseClick", ex);
            }
        }

        /// <summary>
        /// 插件窗口关闭
        /// </summary>
        private void FrmpluginTabCtrl_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Raised when a plugin view closes itself. The view's Text is used to find its tab
                // page, and that page is removed when the index is non-negative.
                if (sender is UserChatTabControlItem)
                {
                    UserChatTabControlItem ucChatTabCtrl = (UserChatTabControlItem)sender;
                    int index = GetSelectIndex(ucChatTabCtrl.Text);
                    if (index >= 0)
                    {
                        skinTabControl1.TabPages.RemoveAt(index);
                    }
                    else
                    {
                        ucChatTabCtrl = null;
                    }
                    // Runs whether or not a matching tab page was found.
                    RemoveOpenTabPage(false);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("FrmpluginTabCtrl_FormClosed", ex);
            }

        }
        #endregion

        /// <summary>
        /// Hides the @-mention panel five seconds after the timer is enabled, given its 5000 ms
        /// interval. Disabling the timer here makes it fire once per enable.
        /// </summary>
        private void _pathNameTooLongTimer_Tick(object sender, EventArgs e)
        {
            panelMemberAt.Visible = false;
            _pathNameTooLongTimer.Enabled = false;
        }

        /// <summary>
        /// Stores the server stamp from a send receipt against the message ID in the local store.
        /// </summary>
        void _chatRoom_SendMsgReceipt(string msgId, string stamp)
        {
            IMPPDAL.Instance.UpdateSendMsgStamp(msgId, stamp, false);
        }

        void _chatRoom_ContactMsgReaded(string stamp, string clientType)
        {
            // Updates the unread status for this room's bare JID and the reporting client type.
            // The stamp argument is not passed on.
            IMPPDAL.Instance.UpdateGroupUnreadMsgStatus(_chatRoom.ChatRoomJid.getBareJid(), clientType, string.Empty);
        }

        /// <summary>
        /// InitializeComponent has to run first, because everything after it reads or assigns
        /// designer controls. _chatRoom is set before InitAuthority and InitSplit run.
        /// </summary>
        public frmReserveChatRoom(ChatRoom p_chatRoom, List<UserInfo> userInfoList, string pluginInfo = "")
            : base(p_chatRoom)
        {
            InitializeComponent();
            this._chatRoom = p_chatRoom;
            InitAuthority();
            InitSplit();
            this._userInfoList = userInfoList;
            this.Text = _chatRoom.Name;
            ShowBorder = false;
            // These assignments give the base window its references to this form's send box,
            // receive box, notice panel, tab control, splitter and panel.
            BaseRtbSendMessage = ucChatSendMessageBox1.GetChatRichTextBox();
            BaseRtbRecvMessage = this.rtbRecvMessage;
            BaseUCGroupNotice = this.ucGroupNotice1;
            BaseSkinTabControl1 = this.skinTabControl1;
            BasePanelRightWidth = this.skinTabControl1.Width;
            // The form's width is recorded as the normal width before any video tab widens the
            // window.
            BaseRecordNormalWidth = Width;
            BaseSplitContainer = this.splitContainerIn;
            panel = panel1;
            this.rtbRecvMessage.MaySetSplitterCenter = true;
            this.BaseReceiptCheckBox = ucChatSendMessageBox1.GetReceiptCheckBox();
            this.rtbRecvMessage.MouseMove += new MouseEventHandler(rtbRecvMessage_MouseMove);
            this.rtbRecvMessage.MouseDown += new MouseEventHandler(rtbRecvMessage_MouseDown);
            this.rtbRecvMessage.MouseUp += new MouseEventHandler(rtbRecvMessage_MouseUp);
            this.rtbRecvMessage.KeyDown += new KeyEventHandler(rtbRecvMessage_KeyDown);
            this.rtbRecvMessage.OnScrollToTop += new ScrollToTopDele(rtbRecvMessage_OnScrollToTop);
            this.rtbRecvMessage.OnLeaveTop += new ScrollToTopDele(rtbRecvMessage_OnLeaveTop);
            this.rtbRecvMessage.MouseLeave += new EventHandler(rtbRecvMessage_MouseLeave);
            this.ucChatSendMessageBox1.OnSendMessageClick += new UCChatSendMessageBox.SendMessageClickHandler(ucChatSendMessageBox1_OnSendMessageClick);
            this.ucChatSendMessageBox1.OnCloseClick += new UCChatSendMessageBox.CloseClickHandler(ucChatSendMessageBox1_OnCloseClick);
            this.ucChatSendMessageBox1.OnSendFiles += new UCChatSendMessageBox.SendFilesHandler(ucChatSendMessageBox1_OnSendOfflineFiles);
            this.ucChatSendMessageBox1.OnChatRecordClick += new UCChatSendMessageBox.ChatRecordClickHandler(ucChatSendMessageBox1_OnChatRecordClick);
            ucChatSendMessageBox1.CaptrueParentWindow = this;
            this.ucChatSendMessageBox1.OnShowMessageManagerClick += new UCChatSendMessageBox.ShowMessageManagerHandler(ucChatSendMessageBox1_OnShowMessageManagerClick);
            this.ucChatSendMessageBox1.OnClearScreenClick += new UCChatSendMessageBox.ClearScreenHandler(ucChatSendMessageBox1_OnClearScreenClick);
            this.ucChatSendMessageBox1.ResetScreenShotHotKey();
            ucGroupNotice1.ChatRoomNew = p_chatRoom;
            ucChatSendFileMenu.FileSelected += new UC_ChatSendFileMenu.FileSelectedHandler(ucChatSendMessageBox1_OnSendOfflineFiles);
            BaseRtbSendMessage.Focus();
            // These handlers are attached to long-lived shared objects: the connection, the room,
            // the file-share manager, the recall processor and the AV room manager.
            IMPPManager.Instance.Connection.OnConnectError += new XMPPConnection.OnConnectErrorHandler(_connection_OnConnectError);
            IMPPManager.Instance.Connection.OnReConnectOk += new XMPPConnection.OnReConnectOkHandler(OnReConnectOk);
            _chatRoom.OccupantStatusChanged += new ChatRoom.OccupantStatusChangedHander(_chatRoom_OccupantStatusChanged);

            //初始化音频功能
            InitAmr();
            panelMessage.SizeChanged += new EventHandler(panelMessage_SizeChanged);

            //设置富文本框的背景涩，以区分左右的背景涩
            this.rtbRecvMessage.BackColor = Color.FromArgb(254, 254, 255);
            // Stretches the receive box from its left edge to the right side of the message panel.
            this.rtbRecvMessage.Width = this.panelMessage.Width - this.rtbRecvMessage.Location.X;

            WorkGroupFileShareManager.GetInstance().NewGroupFileArrived += new WorkGroupFileShareManager.NewGroupFileArrivedHandler(frmReserveChatRoom_NewGroupFileArrived);
            MessageFetchBack.FetchBackProcessor.GetInstance().FetchBackEvent += new MessageFetchBack.FetchBackEventHandler(frmReserveChatRoom_FetchBackEvent);

            // Registered so that handling can take place when the form is disposed.
            this.Disposed += new EventHandler(frmReserveChatRoom_Disposed);

            #region 初始化计量器

            // A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. It
            // is created stopped, with a 10 ms interval.
            inputTimer = new System.Timers.Timer();
            inputTimer.Interval = 10;
            inputTimer.Elapsed += new System.Timers.ElapsedEventHandler(inputTimer_Elapsed);

            #endregion

            #region 初始化路径名过长显示提示框
            // A Forms timer ticks on the UI thread. It is created disabled here, so the panel
            // hides only after something enables it.
            _pathNameTooLongTimer = new System.Windows.Forms.Timer();
            _pathNameTooLongTimer.Interval = 5000;
            _pathNameTooLongTimer.Tick += _pathNameTooLongTimer_Tick;
            #endregion

            #region 操作工作组功能
            // The tooltip has two lines: the search hint with GroupType inserted, then the
            // trailing word after Environment.NewLine.
            string chatRoomTip = string.Format("输入帐号、姓名、拼音、手机号搜索{0}", GroupType) + Environment.NewLine + "成员";
            toolTipInfo.AutoPopDelay = 5000;
            toolTipInfo.InitialDelay = 200;
            toolTipInfo.ReshowDelay = 200;
            toolTipInfo.UseFading = true;
            toolTipInfo.UseAnimation = true;
            toolTipInfo.SetToolTip(this.skinWTxtBoxQuery, chatRoomTip);

            ucMultiAudioMenu.SetParentChatRoom(this);
            ucMultiVideoMenu.SetParentChatRoom(this);
            AVRoomManager.Instance.OnAVRoomStateChange += new AVRoomHandler(Instance_OnAVRoomStateChange);
            #endregion

            ucFileManage1.SetParentChatRoom(this);
            #region 兼容和助手插件中的window打开方式传入的群信息无owner角色问题
            //遍历群成员列表，看看当前用户是不是拥有者，如果是拥有者，则改为拥有者的按钮
            try
            {
                // An occupant counts as the current user when its JID, reduced to a bare JID,
                // equals the user's JID. The loop stops at the first such occupant with the
                // "owner" affiliation.
                foreach (Occupant TempOccupant in p_chatRoom.Occupants.Values)
                {
                    if (new com.vision.smack.Jid(TempOccupant.Jid).getBareJid() == IMPPManager.Instance.UserInfo.Jid
                        && "owner" == TempOccupant.Affiliation)
                    {
                        _isChatRoomOwner = true;
                        break;
                    }
                }
                // The owner's exit button reads as dissolving the workgroup, and everyone else's
                // reads as leaving it.
                if (_isChatRoomOwner)
                {
                    this.toolBtnExit.Text = "解散工作组";
                }
                else {
                    this.toolBtnExit.Text = "退出工作组";
                }
            }
            catch { }
            #endregion
            //兼容插件
            _pluginInfo = pluginInfo;
        }

        #region 多人音视频面板
        /// <summary>
        /// The wait-join flag is set before the panel closes, so close handling already sees it.
        /// The waiting video view is then shown.
        /// </summary>
        public override void ChangeVedioPanlToWaitJoin()
        {
            _waitJoinMAVRoom = true;
            lock (_lockCloseVideo)
            {
                _frmMultiVideoPanel.Close();
            }
            VideoWaitForJoin();
        }
        /// <summary>
        /// Audio version of the switch above. It sets the same flag but closes the panel without
        /// taking the lock.
        /// </summary>
        public override void ChangeAudioPanlToWaitJoin()
        {
            _waitJoinMAVRoom = true;
            _frmMultiAudioChatPanel.Close();
            AudioWaitForJoin();
        }
        public UCMultiAVChatRoomMember GetChatRoomMember()
        {
            return this.ucChatRoomMember1;
        }
        /// <summary>
        /// Wraps the captured file as an image and inserts it at the caret of the send box. Focus
        /// is set first so that SelectionStart refers to that box, and set again afterwards so
        /// typing continues there.
        /// </summary>
        public void InsertCaptureImage(string imageFilePath)
        {
            SelectFaceArgs mIntoRtfContent = new SelectFaceArgs(new ImageEntity(imageFilePath, false));
            ucChatSendMessageBox1.rtbSendMessage.Focus();
            ucChatSendMessageBox1.rtbSendMessage.InsertImage(
                mIntoRtfContent.Img.FullName, ucChatSendMessageBox1.rtbSendMessage.SelectionStart);
            ucChatSendMessageBox1.rtbSendMessage.Focus();
        }
        /// <summary>
        /// Redraws the first link title, then centers the more-unread link horizontally in the
        /// message panel with an 8-pixel shift. For example, a 600 px panel and a 200 px link give
        /// Left = (600 - 200) / 2 + 8 = 208.
        /// </summary>
        public override void ShowMoreLlink(string showMsg)
        {
            RedrawFirtLinkTitle(rtbRecvMessage, 1, _isShowAcctNo);
            ucMoreUnreadLink.SetState(showMsg);
            ucMoreUnreadLink.Left = (this.panelMessage.Width - ucMoreUnreadLink.Width) / 2 + 8;
            ucMoreUnreadLink.Visible = true;
            IfShowMoreButton = true;
            // The link is shown once per window, when its unread messages load, so the handler is
            // attached once.
            ucMoreUnreadLink.ShowMoreClicked += new UnreadMsgDisplay.ShowMoreClickedHandler(InsertUnreadMessage);
            //如果顶部出现“加载更多”，原来在飘红开始区域的位置需要增加偏移量。
            if (rtbRecvMessage.SplitMessagePosition > 0)
            {
                // The link adds one position at the top, so the start of the highlighted split
                // region moves down by one to stay on the same message.
                rtbRecvMessage.SplitMessagePosition += 1;
            }
        }
        /// <summary>
        /// Shows the @-mention panel at the message panel's width using the last entry in AtMyLts.
        /// Its text is cut with a 60 limit and "..." suffix, and the label's Tag keeps that
        /// message's ID.
        /// </summary>
        public override void ShowAtPanel()
        {
            if (AtMyLts != null)
            {
                panelMemberAt.Visible = true;
                panelMemberAt.Width = panelMessage.Width;
                lbAtText.Text = RegValue.CutByteString(AtMyLts[AtMyLts.Count - 1].MessageText, 60, "...");
                lbAtText.Tag = AtMyLts[AtMyLts.Count - 1].MessageID;
            }
        }
        #endregion

        #region 多人音视频tab页
        /// <summary>
        /// Stops the current recording through Vrecend(false) and hides the microphone button. A
        /// new panel is created on each call, and any existing tab with the same text is removed
        /// first so no duplicate page builds up.
        /// </summary>
        public override void OpenMultiAudioChatPanel(bool isShowLoading=false)
        {
            Vrecend(false);
            ucChatSendMessageBox1.SetBtnMicVisible(false);
            _frmMultiAudioChatPanel = new IMPP.Client.AudioChat.ui.FrmMultiAudioChatPanel(this, false, _chatRoom,false);
            RemoveTabPagesByText(_frmMultiAudioChatPanel.Text);
            // A Form must have TopLevel set to false before it can be added to another control,
            // here the tab page.
            _frmMultiAudioChatPanel.TopLevel = false;
            _frmMultiAudioChatPanel.ShowBorder = false;
            _frmMultiAudioChatPanel.Dock = DockStyle.Fill;
            _frmMultiAudioChatPanel.Padding = new Padding(0);
            _frmMultiAudioChatPanel.FormClosed += new FormClosedEventHandler(_frmMultiAudioChatPanel_FormClosed);
            _frmMultiAudioChatPanel.Show();
            SkinTabPage skinTabPage2 = new SkinTabPage("多人音频");
            skinTabPage2.BackColor = IMPPManager.BackColor;
            skinTabPage2.Controls.Add(_frmMultiAudioChatPanel);
            // With no close button the page cannot be closed from its tab. The panel closes
            // through its own FormClosed path.
            skinTabPage2.ShowCloseButton = false;
            skinTabPage2.TabPageClose = false;
            this.skinTabControl1.TabPages.Add(skinTabPage2);

            // Selects the new page by index, found through its text, and then by reference.
            skinTabControl1.SelectedIndex = GetSelectIndex("多人音频");
            skinTabControl1.SelectTab(skinTabPage2);
            _frmMultiAudioChatPanel.LoadMemberList(true);
            // The member list is loaded before the status is set to Talking, with isShowLoading
            // passed through.
            _frmMultiAudioChatPanel.SetMultiAVStatus(IMPP.Client.AudioChat.ui.UCMultiAudioChat.AddInStatus.Talking,isShowLoading);
        }
        /// <summary>
        /// Same embedding steps as the audio tab, plus widening the window so the video panel fits.
        /// </summary>
        public override void OpenMultiVideoTabPage()
        {
            Vrecend(false);
            ucChatSendMessageBox1.SetBtnMicVisible(false);
            _frmMultiVideoPanel = new frmMultiVideoPanel(this, _chatRoom);
            RemoveTabPagesByText(_frmMultiVideoPanel.Text);
            _frmMultiVideoPanel.TopLevel = false;
            _frmMultiVideoPanel.ShowBorder = false;
            _frmMultiVideoPanel.Dock = DockStyle.Fill;
            _frmMultiVideoPanel.FormClosed += new FormClosedEventHandler(_frmMultiVideoPanel_FormClosed);
            _frmMultiVideoPanel.Show();
            SkinTabPage newPage = new SkinTabPage("多人视频");
            newPage.Left = 0;
            newPage.BackColor = IMPPManager.BackColor;
            newPage.Controls.Add(_frmMultiVideoPanel);
            newPage.ShowCloseButton = false;
            newPage.TabPageClose = false;
            // The widening amount is the panel width minus the tab control width, and it is kept
            // in _widthStep for other members to read. With an 800 px panel and a 300 px tab
            // control the window, the tab control and the minimum width each grow by 500 px.
            _widthStep = _frmMultiVideoPanel.Width - this.skinTabControl1.Width;
            this.Width = this.Width + _widthStep;
            this.skinTabControl1.Width = this.skinTabControl1.Width + _widthStep;
            this.MinimumSize = new Size(this.MinimumSize.Width + _widthStep, this.MinimumSize.Height);
            this.skinTabControl1.TabPages.Add(newPage);

            skinTabControl1.SelectedIndex = GetSelectIndex("多人视频");
            skinTabControl1.SelectTab(newPage);
        }
        /// <summary>
        /// Removes at most one page: the one whose index GetSelectIndex returns for the text. An
        /// index that is negative or past the end does nothing.
        /// </summary>
        public void RemoveTabPagesByText(string text)
        {
            int index = GetSelectIndex(text);
            if (index < 0 || index >= this.skinTabControl1.TabPages.Count) { return; }
            if (this.skinTabControl1.TabPages[index] != null)
            {
                TabPage tabPage = this.skinTabControl1.TabPages[index];
                this.skinTabControl1.TabPages.Remove(tabPage);
            }
        }
        #endregion
    }
}
