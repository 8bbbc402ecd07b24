/*
 * Drives one side of a one-to-one chat window, covering the send box's button events, Ctrl+C
 * copying from the history box, incoming voice messages, plugin menus, peer name changes and
 * paging of older messages. Most handlers act on the shared session in _chat and the two rich text
 * boxes: the input box is read and turned into a tagged message string, and the history box is
 * where messages, voice controls and older pages are inserted. The chat-record tab is tracked
 * through frm, which is null whenever that tab is closed, so opening and closing it toggle between
 * the two states. While an older page is inserted, the session's message, read and receipt events
 * are detached and then reattached in a finally block. Dispose unhooks the history box handlers
 * and the peer roster's nick-change handler.
 */
using RalreRio;
using IMPP.Client.AudioChat;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.utils;
using IMPP.Client.vnc;
using IMPP.Client.vnc.ui;
using IMPP.Client.VideoChat;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.UI.SkinControl;
using MediaSlider;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using com.vision.smack.packet;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base;
using IMPP.Client.Controls;
using SELTEVIK.IMPP.DAL;
using System.Data;
using IMPP.Cef4CSharp;
using System.Linq.Expressions;
using IMPP.Client.Core;


namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        IMPP.Common.UserInfo myUserInfo = null;

        /// <summary>
        /// Peer's user info; its Jid opens the message manager and finds the roster when the window
        /// is disposed, and its IDCardNo expansion fills _signature.
        /// </summary>
        IMPP.Common.UserInfo otherUserInfo = null;

        /// <summary>
        /// Chat session with the peer; it supplies both JIDs and the connection, and its events are
        /// detached and reattached around paging in InsertUnreadMessage.
        /// </summary>
        private com.vision.smack.P2PChat _chat;

        /// <summary>
        /// Name shown above voice messages that came from this account, either sync messages or
        /// ones sent to someone other than this account.
        /// </summary>
        private string MyChatUserName;

        /// <summary>
        /// Peer's display name with every &amp; doubled; myRoster_NickChanged rebuilds it and may
        /// add the account name in parentheses.
        /// </summary>
        private string OtherChatUserName;
        #region 最近聊天记录窗口
        /// <summary>
        /// 最近聊天记录窗口
        /// </summary>
        private IMPP.Client.Forms.frmChatRecord frm;
        #endregion

        #region 远程控制
        /// <summary>
        /// 远程控制
        /// </summary>
        IMPP.Client.vnc.VncChatObj vncChatObj = null;
        #endregion

        #region 视频聊天
        /// <summary>
        /// 视频聊天
        /// </summary>
        private IMPP.Client.VideoChat.VideoChatObj videoChatChatObj;
        #endregion

        #region 语音聊天
        /// <summary>
        /// 语音聊天
        /// </summary>
        private IMPP.Client.AudioChat.AudioChatSession audioChatSession = null;
        #endregion

        /// <summary>
        /// Input box that the send handler scans one character at a time to build the outgoing
        /// message text.
        /// </summary>
        private ChatRichTextBox rtbSendMessage;

        private bool _isAddWidth = false;
        /// <summary>
        /// Passed as the burn argument to CreateMessage for every message this window sends.
        /// </summary>
        private bool _isBrun = false;
        private bool panel1visible;//判断panel1显示还是隐藏
        private SoundRecord _recorder = null;//录音工具
        Timer _timer = null;
        /// <summary>
        /// False until a send completes; while false, each new message gets the
        /// ReadFlagFirstMessage flag. An exception during a send leaves it false.
        /// </summary>
        private bool firstMessageSended;

        /// <summary>
        /// 显示账号
        /// </summary>
        private bool _isShowAcctNo = false;
        private Timer _timerShowTip;
        /// <summary>
        /// 弹出体感提示信息的窗体
        /// </summary>
        private FrmShowTipCommon _frmShowTipCommon;

        const int WS_VSCROLL = 0x00200000;    // 垂直滚动条风格
        const int GWL_STYLE = (-16);           // 窗口风格偏移

        /// <summary>
        /// Win32 interop. ShowWindow takes a window handle and a show command.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// When called with GWL_STYLE, GetWindowLong returns the window's style bits, so masking
        /// them with WS_VSCROLL shows whether the vertical-scrollbar style is set.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// When null or whitespace, every peer is treated as a non-robot in
        /// rtbRecvMessage_OnScrollToTop. Otherwise a peer whose name contains this text never gets
        /// the "more" link.
        /// </summary>
        private string _robotProperty = null;

        private bool _isSendWelcomeMsg = false;

        /// <summary>
        /// Enabled together with the error banner when a selected file's name or path is too long.
        /// </summary>
        private System.Windows.Forms.Timer _pathNameTooLongTimer;

        private System.Threading.Thread _tcpSendFileThread;
        #region 远程控制消息

        public const int WM_VNC_CLOSED = 1224;  // 远程控制客户端已关闭或断开连接消息 1224
        public const int WM_VIEWER_STARTED = 1324;  // 控制端已启动客户端消息，发送远程地址给客户端
        public const int WM_VIEWER_RETURN = 1424;  // 通知客户端，控制端发送完毕，开始从新接收地址  
        public const int WM_SERVER_STARTED = 1624; // 被控端启动消息
        #endregion


        #region 授权时间
        /// <summary>
        /// Static, so the value is shared by every chat window in the process.
        /// </summary>
        public static bool AuthorityFlag = false;
        #endregion 

        #region InitializeComponent

        private System.ComponentModel.IContainer components;

        private IMPP.UI.SkinToolTip skinToolTip1;
        private SkinTabControl skinTabControl1;
        private SkinTabPage tabPage1;
        private SkinPanel skinPanel1;
        private UCUserInformation ucUserInformation1;
        private SkinLabel skinLabel1;
        private SkinToolStrip toolMenuUp;
        private UC_ChatSendFileMenu ucChatSendFileMenu;
        private ToolStripButton toolBtnInvite;
        private vnc.ui.VncToolStripSplitButton toolRemoteControl;
        private ToolStripButton toolBtnVideo;
        private ToolStripButton toolBtnAudio;
        private SkinPanel skinPanel2;
        private ToolStripButton toolBtnAddRoster;
        private ToolStripButton toolBtnTransfer;
        private ToolStripDropDownButton transferDropDownBtn;        
        private Timer timerpanelMessageBurnShow;
        private SkinLabel skinTip;
        private ToolTip toolTipInfo;
        /// <summary>
        /// Send box whose button events (record, clear, send, burn, files, close) are handled by
        /// the methods below.
        /// </summary>
        private UCChatSendMessageBox ucChatSendMessageBox1;
        private SplitContainer splitContainerIn;
        private SkinPanel skinPanel4;
        private Panel panelMessageBurn;
        private SkinButton skinButton3;
        private Label label2;
        private Panel panel4;
        private SkinButton skinButton4;
        private SkinPanel panelSplit;
        private SkinPanel spnlSplit;
        private Panel panel1;
        private SkinButton skinButton2;
        private Label label1;
        private Panel panel2;
        private SkinButton skinButton1;
        private SkinPanel panelMessage;
        private UCMoreUnreaded ucMoreUnreadLink;
        /// <summary>
        /// History box that displays messages and voice controls; older pages are inserted into it
        /// and its handlers are removed in frmP2PChat_Disposed.
        /// </summary>
        private ChatRichTextBox rtbRecvMessage;
        private PaintProcessBar pProBar;
        private SkinPanel skinPanel3;
        private Panel panelLine;
        #endregion

        
        /// <summary>
        /// Exposes the send box so other code can reach the input controls of this window.
        /// </summary>
        public UCChatSendMessageBox UCChatSendMessageBox { get { return ucChatSendMessageBox1; } }
        /// <summary>
        /// Static event, so all chat windows share one invocation list.
        /// </summary>
        private static event EventHandler OnAddRoster;

        #region 事件成员
        /// <summary>
        /// 聊天窗口转出用户事件
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        public event Action<frmP2PChat, com.vision.smack.Chat, com.vision.smack.Chat> TransferToLaborEvent;
        #endregion

        #region 事件成员
        /// <summary>
        /// 旧的会话窗口中转接终止
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        public event Action ChatFormTransferEvent;
        #endregion

        #region 事件成员
        /// <summary>
        /// 更新客户
        /// </summary>
        /// <param name="obj"></param>
        public event Action<List<IMPP.Client.Controls.Group>> UpdateCustomerGroupsEvent;
        #endregion
        //
        // 摘要:
        //     聊天记录按钮事件
        #region 聊天记录按钮事件
        /// <summary>
        /// 聊天记录按钮事件
        /// </summary>
        private void ucChatSendMessageBox1_OnChatRecordClick()
        {
            // Works as a toggle: a null frm means the record tab is closed, so this click opens
            // it; otherwise the click closes and disposes it.
            if (frm == null)
            {
                // Paired with RemoveOpenTabPage(false) on every close path, so the open-tab
                // bookkeeping stays balanced.
                AddOpenTabPage(false);
                // The peer's address is rebuilt as name@domain, so the record form receives a bare
                // JID with no resource.
                frm = new IMPP.Client.Forms.frmChatRecord(_chat.myJid.Name, IMPP.Model.ChatRecord.MsgType.P2P_CHAT, _chat.OtherJid.Name + "@" + _chat.OtherJid.Domain, base.BaseConnection);
                // A Form must stop being top-level before it can be added to a control's Controls
                // collection; otherwise WinForms throws when it is embedded in the tab page.
                frm.TopLevel = false;
                // Closing the record form from inside its own UI also removes the tab, through
                // frm_FormClosed.
                frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
                
                frm.ShowBorder = false;
                frm.Dock = DockStyle.Fill;
                frm.Padding = new Padding(0);
               
                SkinTabPage tabPage4 = new SkinTabPage(frm.Text);
                tabPage4.TabPageClose = true;
                tabPage4.BackColor = IMPP.Client.IMPPManager.SessionColor;
                tabPage4.Padding = new Padding(0, 0, 0, 0);
                tabPage4.Controls.Add(frm);
                skinTabControl1.TabPages.Add(tabPage4);
                // The tab is found by the form's title. SelectTab then makes sure the new page is
                // the visible one.
                skinTabControl1.SelectedIndex = GetSelectIndex(frm.Text);
                skinTabControl1.SelectTab(tabPage4);
                frm.Show();
                // The tab's own close button goes through tabPage_PageCloseClick, which closes frm
                // and clears it.
                tabPage4.PageCloseClick += new SkinTabPage.PageCloseEventHandler(tabPage_PageCloseClick);
            }
            else
            {
                TabPage tabPage3 = frm.Parent as TabPage;
                // If the record tab is the selected one, selection moves to the previous index
                // before the page is removed.
                if (skinTabControl1.SelectedTab == tabPage3)
                {
                    skinTabControl1.SelectedIndex = skinTabControl1.SelectedIndex - 1;
                }
                if (tabPage3 != null && skinTabControl1.TabPages.Contains(tabPage3))
                {
                    skinTabControl1.TabPages.Remove(tabPage3);
                }
                // Disposed and set to null, so the next click builds a fresh record form.
                frm.Dispose();
                RemoveOpenTabPage(false);
                frm = null;
            }
            // Focus goes back to the input box in both branches.
            ucChatSendMessageBox1.Focus();

        }
        #endregion

        #region frm_FormClosed
        /// <summary>
        /// frm_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reads frm.Text, so frm must still be set when this runs; tabPage_PageCloseClick
            // closes the form before clearing the field.
            int sIndex = GetSelectIndex(frm.Text);
            if (sIndex >= 0)
            {
                // Only the tab is removed here; clearing frm is left to the caller, such as
                // tabPage_PageCloseClick.
                skinTabControl1.TabPages.RemoveAt(sIndex);
            }
            else
            {
                // No tab with that title exists, so only the reference is cleared.
                frm = null;
            }
            RemoveOpenTabPage(false);
        }
        #endregion



        #region gmhMouseMove
        /// <summary>
        /// 鼠标移动事件，拖动会话分离
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gmh_MOUSEMOVESCREEN(object sender, MouseEventArgs e)
        {
            System.Drawing.Point tabPage_Location = new System.Drawing.Point();
            tabPage_Location.X = tabPage_Location.X + 3;

            Rectangle tabpageRect = new Rectangle();

            Point panelsplitPoint = new Point();

            Rectangle panelsplitPositionRect = new Rectangle();

            // The target area is skinPanel3 when it is visible, otherwise the tab control. Both
            // are converted to screen coordinates, and the mouse position is compared in those
            // coordinates.
            if (skinPanel3.Visible)
            {
                tabPage_Location = splitContainerIn.Panel1.PointToScreen(skinPanel3.Location);
                tabpageRect = new Rectangle(tabPage_Location.X, tabPage_Location.Y, skinPanel3.Width, skinPanel3.Height);

            }
            else
            {
                tabPage_Location = skinTabControl1.PointToScreen(skinTabControl1.Location);
                tabpageRect = new Rectangle(tabPage_Location.X, tabPage_Location.Y, skinTabControl1.Width, skinTabControl1.Height);

            }
            // The split hot zone begins 13 px left of the target's left edge and is 20 px wider
            // than panelSplit. For a target at X=500 it starts at X=487.
            panelsplitPoint = new Point(tabPage_Location.X - 13, tabPage_Location.Y);

            panelsplitPositionRect = new Rectangle(panelsplitPoint.X, panelsplitPoint.Y, panelSplit.Width + 20, panelSplit.Height);
            // Pointer over the target area: the split panel is hidden, and its background ends up
            // as the split_right image.
            if (tabpageRect.Contains(e.X, e.Y))
            {
                spnlSplit.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("split_left");
                spnlSplit.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("split_right");
                panelSplit.Visible = false;
                return;
            }
            else if (panelsplitPositionRect.Contains(e.X, e.Y))
                return;
            panelSplit.Visible = false;

        }
        #endregion

        #region rtbRecvMessage按键事件
        /// <summary>
        /// rtbRecvMessage按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtbRecvMessage_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Ctrl+C is handled; every other key passes through unchanged.
                if (e.Control && e.KeyCode == Keys.C)
                {
                    // A single embedded object is selected. The control drawn at the selection
                    // start decides what ends up on the clipboard.
                    if (rtbRecvMessage.SelectionType == RichTextBoxSelectionTypes.Object)
                    {
                        int selectIndex = rtbRecvMessage.SelectionStart;
                        System.Drawing.Point tPoint = rtbRecvMessage.GetPositionFromCharIndex(selectIndex);
                        Control ctrl = rtbRecvMessage.GetControl(tPoint);

                        if (ctrl!=null)
                        {
                            // File controls cannot be copied, so the method returns without
                            // setting Handled.
                            if (ctrl.GetType() == typeof(UC_ChatFile))
                            {//文件不支持，图片支持
                                return;
                            }
                            else if (ctrl.GetType()==typeof(GifBox))
	                        {
                                // A GIF is placed on the clipboard twice: as a MyGifBox that keeps
                                // the source path for pasting inside the app, and as a plain
                                // Bitmap for other programs. Handled stops the default copy from
                                // overwriting it.
                                string imageFileName = rtbRecvMessage.fnGetPointFileName(tPoint);
                                if (imageFileName!=null)
                                {
                                    DataObject dao = new DataObject();
                                    MyGifBox box = new MyGifBox();
                                    box.GifPath = ((GifBox)ctrl).FileName;
                                    Image img = Image.FromFile(imageFileName);
                                    box.Img = img;
                                    dao.SetData(box);
                                    dao.SetData(DataFormats.Bitmap, Image.FromFile(imageFileName));
                                    Clipboard.SetDataObject(dao);
                                    e.Handled = true;
                                }                                
	                        }                           
                        }
                        else
                        {
                            // No hosted control at that point, so the box's normal Copy is used.
                            rtbRecvMessage.Copy();
                        }
                    }
                    else if (rtbRecvMessage.SelectionType ==
                        (RichTextBoxSelectionTypes.Object | RichTextBoxSelectionTypes.MultiObject))
                    {
                        int currentSelect = rtbRecvMessage.SelectionStart;
                        int sLength = rtbRecvMessage.SelectionLength;
                        // Each character position is checked in turn. Plain characters call Copy
                        // for the whole selection, each GIF replaces the clipboard with its image,
                        // and a file control ends the loop. For the selection "ab" followed by a
                        // GIF, index 0 copies all three positions and index 2 then replaces the
                        // clipboard with the image, so the image is what remains.
                        for (int index = currentSelect; index < currentSelect + sLength; index++)
                        {
                            System.Drawing.Point tPoint = rtbRecvMessage.GetPositionFromCharIndex(index);
                            Control ctrl = rtbRecvMessage.GetControl(tPoint);
                            if (ctrl != null)
                            {
                                if (ctrl.GetType() == typeof(UC_ChatFile))
                                {//文件不支持，图片支持
                                    return;
                                }
                                else if (ctrl.GetType() == typeof(GifBox))
                                {
                                    string imageFileName = rtbRecvMessage.fnGetPointFileName(tPoint);
                                    if (imageFileName != null)
                                    {
                                        Clipboard.SetImage(Image.FromFile(imageFileName));
                                        e.Handled = true;
                                    }
                                }                                
                            }
                            else
                            {
                                rtbRecvMessage.Copy();
                            }
                        }
                    }
                    else if (rtbRecvMessage.SelectionType.ToString().Contains("Text"))
                    {
                        rtbRecvMessage.Copy();
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }
        #endregion

        #region 清屏按钮事件
        // 摘要:
        //     Occurs when need to clear screen
        /// <summary>
        /// 清屏按钮事件
        /// </summary>
        void ucChatSendMessageBox1_OnClearScreenClick()
        {
            // Clears only the history box's content.
            rtbRecvMessage.Clear();
        }
        #endregion

        #region 消息管理

        // 摘要:
        //     消息管理用户事件
        void ucChatSendMessageBox1_OnShowMessageManagerClick()
        {
            // Opens the message manager filtered to P2P records with this peer; otherUserInfo must
            // already be set.
            Operation.OpenMsgManageForm(IMPP.Model.ChatRecord.MsgType.P2P_CHAT, otherUserInfo.Jid);
        }

        #endregion

        #region 传送文件按钮事件
        // 摘要:
        //     Occurs when need to chat file
        /// <summary>
        /// 传送文件按钮事件
        /// </summary>
        /// <param name="pFiles"></param>
        void ucChatSendFileMenu_FileSelected(string[] pFiles)
        {
            // Collects shortened labels for files whose names are too long; if any are found, the
            // whole batch is refused.
            List<string> pathTooLongFilePathList = new List<string>();
            if (pFiles != null)
            {
                foreach (string pFile in pFiles)
                {
                    try
                    {
                        // Building FileInfo can throw PathTooLongException when the full path is
                        // too long, which sends the file to the catch branch below.
                        FileInfo fileInfo = new FileInfo(pFile);
                        string fileName = Path.GetFileName(pFile);
                        string extension = Path.GetExtension(pFile);
                        string fileName2 = Path.GetFileNameWithoutExtension(pFile);
                        // Names over 120 characters are shortened to their first 4 characters,
                        // "...", the last 3 characters of the bare name and the extension. A long
                        // name ending in "report.txt" is shown as its first four characters
                        // followed by "...ort.txt".
                        if (fileName.Length > 120)
                        {
                            string str = fileName.Substring(0, 4) + "..." + fileName2.Substring(fileName2.Length - 3, 3) + extension;
                            pathTooLongFilePathList.Add(str);
                        }
                    }
                    catch (PathTooLongException)
                    {
                        // The path is cut from its last backslash, keeping the backslash, and the
                        // label is that part's first 4 characters, "..." and its last 5
                        // characters.
                        int idx = pFile.LastIndexOf("\\");
                        string fileNameTemp = pFile.Substring(idx, pFile.Length - idx);
                        string str = fileNameTemp.Substring(0, 4) + "..." + fileNameTemp.Substring(fileNameTemp.Length - 5, 5);
                        pathTooLongFilePathList.Add(str);
                    }
                }
            }
            // Only the first offending file is named in the banner, and nothing in the batch is
            // sent.
            if (pathTooLongFilePathList.Count > 0)
            {
                this._pathNameTooLongTimer.Enabled = true;
                panelMessageBurn.Visible = true;
                panelMessageBurn.Width = panelMessage.Width;
                label2.Text = "“" + pathTooLongFilePathList[0] + "”文件名或文件路径过长，发送失败。";
                return;
            }
            // Files are sent only while the user is online; otherwise the offline banner in panel1
            // is shown.
            if (userOnLine)
            {
                panel1.Visible = false;
                SendFiles(pFiles);
            }
            else
            {
                label1.Text = "您已处于离线状态，无法发送文件，请上线后再次尝试！";
                panel1.Visible = true;
            }
        }

        // 摘要:
        //     让文件进入离线
        void ucChatSendMessageBox1_OnSendOfflineFiles(string[] pFiles)
        {
            // Same online check as the file-selected handler, but without the file-name length
            // check.
            if (userOnLine)
            {
                panel1.Visible = false;
                SendFiles(pFiles);
            }
            else
            {
                label1.Text = "您已处于离线状态，无法发送文件，请上线后再次尝试！";
                panel1.Visible = true;
            }
        }

        // 摘要:
        // 发送文件夹事件
        /// <summary>
        /// 发送文件夹事件
        /// </summary>
        /// <param name="directory"></param>
        void ucChatSendMessageBox1_SendDirectoryEvent(string[] directorys)
        {
            if (userOnLine)
            {
                panel1.Visible = false;
                // Folders are sent on a thread-pool task, so SendDirectorys runs off the UI
                // thread.
                Task.Factory.StartNew(() => { SendDirectorys(directorys); });
            }
            else
            {
                label1.Text = "您已处于离线状态，无法发送文件，请上线后再次尝试！";
                panel1.Visible = true;
            }
        }
        #endregion

        #region tabPage_PageCloseClick

        private void tabPage_PageCloseClick(object sender, EventArgs e)
        {
            // Close raises frm_FormClosed while frm is still set, which removes the tab; the field
            // is cleared afterwards.
            frm.Close();
            frm = null;
            ucChatSendMessageBox1.Focus();
        }
        #endregion

        #region 阅后即焚按钮

        // 摘要:
        //     Occurs when need to Burn
        /// <summary>
        /// 阅后即焚按钮
        /// </summary>
        /// <param name="isreadafterburn">是否阅后即焚</param>
        void ucChatSendMessageBox1_OnBurnClick(bool isreadafterburn)
        {
            // The isreadafterburn argument is not read here; Vrecend(false) runs for either value.
            Vrecend(false);
        }
        #endregion

        #region 发送信息按钮事件
        // 摘要:
        // Occurs when need to send message
        /// <summary>
        /// 发送信息按钮事件
        /// </summary>
        void ucChatSendMessageBox1_OnSendMessageClick()
        {
            try
            {
                //发送消息已读回执，消息离线没发送
                SendMsgReadReceipt();

                if (userOnLine)
                {
                    panel1.Visible = false;

                    // Empty input returns here, after the offline banner has already been hidden.
                    if (rtbSendMessage.TextLength < 1)
                        return;
                    StringBuilder sbuilder = new StringBuilder();
                    List<ImageUploader> uploadersList = new List<ImageUploader>();
                    // 摘要:
                    //     发送已新消息后隐藏输入框的截图控件避免发送到消息中
                    ucChatSendMessageBox1.HideEditControl();

                    // Each position is selected in turn so that SelectionType can tell plain text
                    // from embedded objects.
                    for (int textIndex = 0; textIndex < rtbSendMessage.TextLength; textIndex++)
                    {
                        rtbSendMessage.Select(textIndex, 1);
                        if (rtbSendMessage.SelectionType != RichTextBoxSelectionTypes.Object)
                        {
                            string selText = rtbSendMessage.SelectedText;
                            // A one-position selection that reports more than one character adds
                            // nothing, so only single characters reach the message text.
                            if (selText.Length > 1)
                            {
                                selText = "";
                            }
                            sbuilder.Append(selText);
                        }
                        else
                        {
                            // The file path behind the embedded object. Null or empty means a
                            // pasted or captured image with no source file.
                            string fileName = rtbSendMessage.fnGetPointFileName(rtbSendMessage.GetPositionFromCharIndex(textIndex));
                            string toAttachFileName = null;
                            if (string.IsNullOrEmpty(fileName))//截图
                            {
                                // The image is read back through the clipboard: Bitmap first, then
                                // an enhanced metafile, then the send box's CaptureImage. This
                                // replaces whatever was on the clipboard before.
                                rtbSendMessage.Copy();
                                IDataObject data = Clipboard.GetDataObject();
                                Image imCopy = null;
                                if (data.GetDataPresent(DataFormats.Bitmap))
                                {
                                    imCopy = Clipboard.GetImage();
                                }
                                else if (data.GetDataPresent(DataFormats.MetafilePict))
                                {
                                    imCopy = FrmUtils.GetEnhMetafileOnClipboard(this.Handle);
                                }
                                if (imCopy == null)
                                {
                                    imCopy = ucChatSendMessageBox1.CaptureImage;
                                }
                                if (imCopy != null)
                                {
                                    // Saved under the user images folder with a new GUID name, so
                                    // repeated screenshots never collide.
                                    toAttachFileName = ConfigPath.User.ImagesPath + "IMG_" + Guid.NewGuid().ToString() + ".jpg"; //图片路径+文件名
                                    imCopy.Save(toAttachFileName);
                                    imCopy.Dispose();
                                }
                            }
                            else
                            {
                                string srcFilePath = fileName;
                                // Custom emoticons keep their file name and are copied into the
                                // images folder only if a file with that name is not already
                                // there.
                                if (srcFilePath.StartsWith(ConfigPath.User.CustomEmoticonsPath))
                                {
                                    string imgFileName = Path.GetFileName(srcFilePath);
                                    toAttachFileName = ConfigPath.User.ImagesPath + imgFileName; //图片路径+文件名
                                                                                                 //先检查目标文件是否存在 不存在则拷贝过去
                                    if (!new FileInfo(toAttachFileName).Exists)
                                    {
                                        System.IO.File.Copy(srcFilePath, toAttachFileName);
                                    }//end
                                }
                                else if (srcFilePath.StartsWith(ConfigPath.Common.DefaultEmoticonsPath))
                                {
                                    string imgFileName = Path.GetFileName(srcFilePath);
                                    sbuilder.Append("#img#" + imgFileName + "#/img#");
                                }
                                else//图片拷贝相关处理
                                {
                                    // Any other image is copied under a new IMG_ GUID name that
                                    // keeps the original extension.
                                    string fileExtension = Path.GetExtension(srcFilePath);
                                    string toIAGFileName = "IMG_" + Guid.NewGuid().ToString();
                                    toAttachFileName = ConfigPath.User.ImagesPath + toIAGFileName + fileExtension; //图片路径+文件名
                                    System.IO.File.Copy(srcFilePath, toAttachFileName);
                                }
                            }
                            // Every attached image adds an #ftp# token made of the server-relative
                            // upload path and the file name, plus one uploader for that file.
                            if (toAttachFileName != null)
                            {
                                string relativeFileName1 = FileTransferManager.GetUploadImagePath(_chat); //图片相对服务器上的路径
                                string toImgFileName = Path.GetFileName(toAttachFileName);
                                sbuilder.Append("#ftp#" + relativeFileName1 + toImgFileName + "#/ftp#");
                                ImageUploader uploader = new ImageUploader(toAttachFileName);
                                uploadersList.Add(uploader);
                            }
                        }
                    }

                    // One #font# block is appended after the content. It describes the box's Font
                    // and ForeColor, not each character, and c= is Color.Name, for example Black
                    // for a known colour.
                    Font selFont = rtbSendMessage.Font;
                    sbuilder.Append("#font#");
                    sbuilder.Append("n=" + selFont.FontFamily.Name + ";");
                    sbuilder.Append("b=" + selFont.Bold.ToString() + ";");
                    sbuilder.Append("i=" + selFont.Italic.ToString() + ";");
                    sbuilder.Append("u=" + selFont.Underline.ToString() + ";");
                    sbuilder.Append("s=" + selFont.Size + ";");
                    sbuilder.Append("st=" + selFont.Strikeout.ToString() + ";");
                    sbuilder.Append("v=" + selFont.GdiVerticalFont.ToString() + ";");
                    sbuilder.Append("c=" + rtbSendMessage.ForeColor.Name);
                    sbuilder.Append("#/font#");

                    bool _backCheck = false;
                    // A request for a read receipt comes from the base form's receipt check box.
                    if (BaseReceiptCheckBox.Checked)
                    {
                        _backCheck = true;
                    }

                    XmppMessage xmppMessage = CreateMessage(sbuilder.ToString(), _backCheck, _isBrun);
                    // Set before the send, so the flag travels with the first message of this
                    // window.
                    if (!firstMessageSended)
                    {
                        xmppMessage.Flags.SetFlag(MessageFlagType.ReadFlagFirstMessage);
                    }

                    // With images, the message is compressed and handed to the upload manager
                    // along with UploadImageCallBack, and SendMessage is not called here. Without
                    // images it is sent at once.
                    if (uploadersList.Count > 0)
                    {
                        ImageCompression.ImageCompress(uploadersList, xmppMessage);

                        AutoResetEvent autoEvent = new AutoResetEvent(true);
                        ImagesUploadManager imagesUploadManager = new ImagesUploadManager(uploadersList);
                        imagesUploadManager.UploadImages(new MessageInfo(xmppMessage, _chat, _backCheck, null), UploadImageCallBack, autoEvent);
                    }
                    else
                    {
                        SendMessage(xmppMessage);
                    }

                    // The message is saved and shown locally right after sending or starting the
                    // upload, together with its uploader list.
                    SaveAndShowMessage(xmppMessage.Clone(), uploadersList);
                    //清空rtb 并获得焦点                   
                    ClearSendRtb();
                    // 摘要:
                    //     发送完新消息后显示输入框的截图控件避免发送到消息中
                    ucChatSendMessageBox1.ShowEditControl();

                    // Reached only when every earlier step succeeded; an exception skips it, so
                    // the next message carries the first-message flag again.
                    if (!firstMessageSended)
                    {
                        firstMessageSended = true;
                    }
                }
                else
                {
                    // Offline: the input is kept and panel1 shows whatever text label1 last had.
                    panel1.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // HideEditControl ran before the failure, so the edit control is shown again here.
                Loger.Error(ex);
                ucChatSendMessageBox1.ShowEditControl();
            }

        }
        #endregion

        #region 关闭按钮事件
        /// <summary>
        /// 关闭
        /// </summary>
        void ucChatSendMessageBox1_OnCloseClick()
        {
            // Called before Close so its cleanup runs while the window still exists.
            removeCustomMethod();
            this.Close();
        }
        #endregion

        #region 音频录制结束
        /// <summary>
        /// 音频录制结束，计时结束开始保存音频文件，发送消息
        /// </summary>
        /// <param name="audio"></param>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        private void builder_ReceiveCompleted(AudioControl audio, Exception ex, XmppMessage message)
        {
            // A null audio control means the recording failed, and only the exception is logged.
            if (audio != null)
            {
                //生成自定义标签
                string messageTime = IMPP.Helper.Utils.UtilsDateTime.getDTime(audio.MessageTime);
                // A 1x1 fetch-back label carrying the message id, version and sender is placed
                // before the header as a hidden marker for that message.
                UCfetchBackLabel label = new UCfetchBackLabel();
                label.Width = 1;
                label.Height = 1;
                label.MessageId = message.id;
                label.MessageStamp = message.MsgVersion;
                string cJid = new com.vision.smack.Jid(message.from).getBareJid();
                label.Jid = cJid;

                if (rtbRecvMessage != null)
                    try
                    {
                        rtbRecvMessage.InsertControl(label);
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                        //音频来自于消息转发或者自己发送的消息
                        string chatUserName = RosterRemarksManager.GetSubStringRosterRemarks("", OtherChatUserName);
                        // A message counts as a sync message when it came from this account but
                        // was addressed to someone else. It is then shown under MyChatUserName in
                        // the ChatTo colour instead of the peer's name.
                        bool syncMsg = cJid.Equals(_chat.Connection.Jid.getBareJid()) && !cJid.Equals(new com.vision.smack.Jid(message.to).getBareJid());
                        if (message.IsSyncMsg || syncMsg)
                        {
                            rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                            chatUserName = MyChatUserName;
                        }
                        rtbRecvMessage.SelectionIndent = 0;
                        rtbRecvMessage.AppendText(chatUserName + " " + messageTime + " " + message.InterOut + "\r\n");
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        // The voice control is indented by 10 under the header line.
                        rtbRecvMessage.SelectionIndent = 10;
                        rtbRecvMessage.InsertControl(audio);
                        rtbRecvMessage.AppendText("\r\n");
                    }
                    catch (NullReferenceException ex1)
                    {
                        Loger.Error(ex1);
                    }
                    catch (Exception ex2)
                    {
                        Loger.Error(ex2);
                    }
                // After display, the type is changed and the body is prefixed with the audio file
                // path and "@". A body "x" with path C:\a.amr becomes "C:\a.amr@x".
                message.type = "VOICE_RECV_OK";
                message.body.text = audio.FilePath + "@" + message.body.text;

                //保存语音消息到本地数据库中
                MessageManager.ReceiveVoiceUpdateChat(_chat, message);
                // Only receipt-requesting messages go further: live ones send an audio receipt to
                // the peer, and sync ones keep the control in _audioCtrlTable under the message
                // id.
                if (message.IsReceipt)
                {
                    if (!message.IsSyncMsg)
                    {
                        //发送语音回执
                        ReceiptProcessor.GetInstance().SendAudioReceipt(message.id, _chat.OtherJid.getBareJid());
                    }
                    else
                    {
                        //离线消息控制ctrl索引
                        _audioCtrlTable.Add(message.id, audio);
                    }
                }
            }
            else
            {
                Loger.Error(ex);
            }
        }
        #endregion

        #region 注册显示插件菜单事件        
        void frmReserveChatRoom_AskLoadPlugin(object sender, PluginManagerEventArgs e)
        {
            // Plugin events can arrive on another thread. Invoke runs the menu change on the UI
            // thread and blocks until it finishes.
            this.Invoke(new Action(() => { AddPluginMenu(e.IMPlugin); }));
        }
        #endregion

        #region 注册卸载插件菜单事件
        void frmReserveChatRoom_AskUnloadPlugin(object sender, PluginManagerEventArgs e)
        {
            this.Invoke(new Action(() => { RemovePluginMenu(e.IMPlugin.PluginID); }));
        }
        #endregion

        #region myRoster_NickChanged
        void myRoster_NickChanged(com.vision.smack.MyRoster roster)
        {
            // A null roster leaves the title and names unchanged.
            if (roster == null)
                return;
            // The signature is read only once, from the IDCardNo expansion, and then reused on
            // later nick changes.
            if (string.IsNullOrEmpty(_signature))
            {
                _signature = otherUserInfo.GetExpansion(IMPP.Common.UserInfoExpansionType.IDCardNo); //获取个性签名
            }

            string chatUserName = RosterRemarksManager.GetRosterRemarksByJid(roster.Jid.getBareJid(), "");
            // Every & is doubled so WinForms does not read it as a mnemonic prefix. The title is
            // the name, four spaces and the signature.
            this.Text = (chatUserName + "    " + _signature).Replace("&", "&&");
            OtherChatUserName = chatUserName.Replace("&", "&&");
            if (_isShowAcctNo)
            {
                // If the name already contains ")" after its first character, its last character
                // is replaced by the account name and ")". "Tom(Dev)" with account alice becomes
                // "Tom(Dev alice)"; "Tom" becomes "Tom(alice)".
                if (OtherChatUserName.IndexOf(")") > 0)
                {
                    OtherChatUserName = OtherChatUserName.Substring(0, OtherChatUserName.Length - 1) + " " + roster.Jid.Name + ")";
                }
                else
                {
                    OtherChatUserName = OtherChatUserName + "(" + roster.Jid.Name + ")";
                }
            }
        }
        #endregion

        private void InsertUnreadMessage()
        {
            // Advances the page counter before loading the next older page.
            CurrentPage++;
            ShowMoreType type = ShowMoreType.None;
            // The live message, read and receipt handlers are detached so they cannot write into
            // the box while the older page is inserted. The finally block reattaches them even if
            // inserting fails.
            _chat.OnMessageProcessing -= ProccessChatMessage;
            _chat.ContactMsgReaded -= _chat_ContactMsgReaded;
            _chat.SendMsgReceipt -= _chat_SendMsgReceipt;
            try
            {
                // Hosted controls are hidden during the insert and shown again once the caret has
                // been scrolled into view.
                rtbRecvMessage.HideControl();
                type = UnreadMsgManager.GetInstance().ShowPreviousPage(rtbRecvMessage, _chat);
                rtbRecvMessage.ScrollToCaret();
                rtbRecvMessage.ShowControl();
            }
            finally
            {
                _chat.OnMessageProcessing += ProccessChatMessage;
                _chat.ContactMsgReaded += _chat_ContactMsgReaded;
                _chat.SendMsgReceipt += _chat_SendMsgReceipt;
            }

            // The result of the insert decides the link text: more messages, more unread messages,
            // or no link.
            switch (type)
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
            ucMoreUnreadLink.ShowWaitIcon(false);
            // IfShowMoreButton keeps the result while the link itself is hidden;
            // rtbRecvMessage_OnScrollToTop shows it again when the box reaches the top.
            IfShowMoreButton = ucMoreUnreadLink.Visible;
            ucMoreUnreadLink.Visible = false;
            rtbRecvMessage.Focus();
            //插入完毕后移到前一条光标处
            if (IfShowMoreButton)
            {
                int currentCaretPosition = BaseRtbRecvMessage.SelectionStart;
                BaseRtbRecvMessage.SelectionStart = 0;
                BaseRtbRecvMessage.SelectedText = "\r\n";
                BaseRtbRecvMessage.SelectionStart = currentCaretPosition;
            }
        }

        private void fileReceiveCtrl_FileReceiveStartEvent()
        {
            // Once a file starts being received, all file-receive controls are hidden.
            HideFileReceiveAllCtrl();
        }

        #region 事件处理函数
        #region frmP2PChat_Disposed
        private void frmP2PChat_Disposed(object sender, EventArgs e)
        {
            // Each handler attached to the history box is removed so the disposed form is no
            // longer referenced from it.
            rtbRecvMessage.MouseMove -= rtbRecvMessage_MouseMove;
            rtbRecvMessage.MouseDown -= rtbRecvMessage_MouseDown;
            rtbRecvMessage.MouseUp -= rtbRecvMessage_MouseUp;
            rtbRecvMessage.KeyDown -= rtbRecvMessage_KeyDown;
            rtbRecvMessage.MouseLeave -= rtbRecvMessage_MouseLeave;
            rtbRecvMessage.LinkClicked -= rtbRecvMessage_LinkClicked;
            rtbRecvMessage.TextChanged -= rtbRecvMessage_TextChanged;
            rtbRecvMessage.Enter -= rtbRecvMessage_Enter;

            rtbRecvMessage.OnScrollToTop -= rtbRecvMessage_OnScrollToTop;
            rtbRecvMessage.OnLeaveTop -= rtbRecvMessage_OnLeaveTop;

            // The peer's nick-change handler is removed only when the peer info is set and a
            // roster is found for that Jid.
            if (otherUserInfo != null)
            {
                com.vision.smack.MyRoster roster = IMPP.Client.IMPPManager.Instance.RosterManager.GetRosterByJid(otherUserInfo.Jid);
                if (roster == null)
                    return;
                roster.NickChanged -= myRoster_NickChanged;
            }
        }
        #endregion

        #region rtbRecvMessage_OnScrollToTop/OnLeaveTop
        /// <summary>
        /// 滚动条不在最下面的处理(是否显示查看更多)
        /// </summary>
        private void rtbRecvMessage_OnScrollToTop()
        {
            // 判断是否为机器人，机器人不需要显示查看更多消息
            if (string.IsNullOrWhiteSpace(_robotProperty) || !_chat.OtherJid.Name.Contains(_robotProperty))  //非机器人
            {
                // The link appears only if it is hidden and the last paging call left
                // IfShowMoreButton set.
                if (!ucMoreUnreadLink.Visible && IfShowMoreButton)
                {
                    ucMoreUnreadLink.Visible = true;
                }
            }
        }
        /// <summary>
        /// 滚动条在最底下的处理
        /// </summary>
        private void rtbRecvMessage_OnLeaveTop()
        {
            // Leaving the top hides the link; IfShowMoreButton keeps its value, so the link
            // returns on the next scroll to the top.
            if (ucMoreUnreadLink.Visible)
            {
                ucMoreUnreadLink.Visible = false;
            }
        }
        #endregion
        #endregion
    }
}
