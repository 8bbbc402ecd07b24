/*
 * Shows one file or folder message as a card inside a chat rich text box, and turns mouse events
 * passed in by that box into link actions. The constructor picks which links show from the
 * transfer direction, the user's authority and the file type, adds plugin forward links, and fills
 * the title, icon and size through LoadFileInfo. The host passes each mouse move and click along
 * with the character index where the card sits, and both handlers hit-test child controls through
 * isControlArea. A click on a file that no longer exists falls through to AgainDownloadFile, which
 * checks the stored chat record and contacts before downloading again through a chat window.
 */
namespace IMPP.Client
{
    using com.vision.smack;
    using com.vision.smack.muc;
    using com.vision.smack.packet;
    using RalreRio;
    using IMPP.Client.Business.MessageFetchBack;
    using IMPP.Client.Business.ResourceManage;
    using IMPP.Client.Business.RosterContacts;
    using IMPP.Client.Business.ShowTip.WinForm;
    using IMPP.Client.Business.UserAuthority;
    using IMPP.Client.Core.FileTransferEngine;
    using IMPP.Client.Core.Plugins.Manager;
    using IMPP.Client.Forms;
    using IMPP.Client.Framework.DataBase.ChatRecord;
    using IMPP.Client.Framework.Utils;
    using IMPP.Client.utils;
    using IMPP.Common;
    using IMPP.Helper.Utils;
    using IMPP.Interface;
    using IMPP.Model;
    using ChatRecord = IMPP.Model.ChatRecord;
    using IMPP.UI;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Timers;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public partial class UC_ChatFile : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by every card: SetCursor writes the full name of the
        /// hovered title here, and showTipFrm reads it after the timer fires.
        /// </summary>
        private static string _fileName;
        /// <summary>
        /// Reset to false at the start of every OnCtrlMouseDown call, and set to true only when a
        /// save-as dialog was opened for an existing file.
        /// </summary>
        public bool IsSaveAsFile;
        private string _isControlAreaLast;
        /// <summary>
        /// Holds "ActiveCtrl" or "NoActiveCtrl", written by SetCursor on every mouse move.
        /// </summary>
        private string _isControlArea;
        /// <summary>
        /// True only for the FileTransferMethod.None case, which hides every link and skips the
        /// plugin links.
        /// </summary>
        private bool _isLawlessnessFile;
        /// <summary>
        /// _fileID, _receiverJid and _richBox stay null until SetFetchBackParam is called; the
        /// recall thread passes them on as they are.
        /// </summary>
        private string _fileID;
        private string _receiverJid;
        private ChatRichTextBox _richBox;
        private string _sendTime;
        /// <summary>
        /// Byte count shown in lblFileSize and passed to the forwarding form; it stays 0 when the
        /// file does not exist.
        /// </summary>
        private long _fileSize;
        private ChatRecord.MsgType _msgType;
        private frmChatBase frmChat;
        private FrmShowTip _frmShowTip;
        /// <summary>
        /// Static and shared by every card; each constructor replaces it with a new 200 ms timer
        /// bound to that instance's timer_Tick.
        /// </summary>
        public static System.Timers.Timer _timer;
        /// <summary>
        /// Keeps SetCursor from re-arming the tip timer while the mouse stays over the title; it is
        /// cleared when the mouse leaves or when the tip window reports it was closed.
        /// </summary>
        private bool _showMsgTipFlag;

		/// <summary>
		/// Win32 ShowWindow; showTipFrm calls it with 4, which the Win32 API defines as showing the
		/// window without activating it, so focus stays in the chat box.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
		
        public com.vision.smack.packet.FileTransferType FileType { get; private set; }

        public string FilePathName { get; set; }

        public int CtrlPosition { get; set; }

        /// <summary>
        /// Link labels added by plugins; OnCtrlMouseMove and OnCtrlMouseDown hit-test them after
        /// the built-in links.
        /// </summary>
        private List<LinkLabel> _lblList = new List<LinkLabel>();

        private string _messageGuid = string.Empty;
        /// <summary>
        /// Maps the title text as displayed (wrapped into up to two lines) to the full file or
        /// folder name, so the hover tip can show the untruncated name.
        /// </summary>
        private Hashtable table = new Hashtable();
        public UC_ChatFile(FileTransferMethod transferMethod, com.vision.smack.packet.FileTransferType fileType, ChatRecord.MsgType msgType, string filePathName, string sendTime, long fileSize, string messageGuid, bool canFetchBack = true)
        {
            // Designer controls must exist before the switch below toggles their visibility.
            InitializeComponent();

            this.BackColor = IMPPManager.SessionColor;

            this.FileType = fileType;

            this._msgType = msgType;

            //目标文件所在目录以及目标文件名
            string path = Path.GetDirectoryName(filePathName);
            // Adds a trailing backslash only when it is missing: "C:\a\b.txt" gives "C:\a" and
            // then "C:\a\", while "C:\b.txt" gives "C:\", which already ends with one.
            path = path.EndsWith("\\") ? path : path + "\\";

            this.FilePathName = path + Path.GetFileName(filePathName);

            this._sendTime = sendTime;
            _messageGuid = messageGuid;

            // The recall link is hidden when the caller forbids recall or the user lacks the
            // MsgBack authority; the switch can hide it again but never shows it.
            if (!canFetchBack || !UserAuthorityManager.HasAuthority(AuthorityName.MsgBack))
            {
                lbtnRecall.Visible = false;
            }

            // Send leaves the recall and relay links as they were set above; Receive hides recall
            // but keeps save-as and relay visible.
            switch (transferMethod)
            {
                case FileTransferMethod.None:
                    this._isLawlessnessFile = true;

                    this.lbtnOpen.Visible = false;
                    this.lbtnOpenFileFolder.Visible = false;
                    this.lbtnSaveAs.Visible = false;
                    this.lbtnRelaySend.Visible = false;
                    this.lbtnRecall.Visible = false;

                    this.lblActiveState.Text = string.Empty;

                    break;
                case FileTransferMethod.Send:
                    this.lbtnOpen.Visible = true;
                    this.lbtnOpenFileFolder.Visible = true;
                    this.lbtnSaveAs.Visible = false;

                    this.lblActiveState.Text = "文件已发送成功";

                    break;
                case FileTransferMethod.Receive:
                    this.lbtnRecall.Visible = false;

                    this.lblActiveState.Text = "文件已成功接收";
                    break;
            }

            // Plugin forward links are only added for real files, not folders or the None case.
            if (!this._isLawlessnessFile && this.FileType == FileTransferType.File)
            {
                this.AddPluginToPanel();
            }


            this.LoadFileInfo();

            // Setting up the timer after LoadFileInfo is fine because only mouse moves enable it.
            this.Disposed += UC_ChatFile_Disposed;
            _timer = new System.Timers.Timer();
            _timer.Interval = 200;
            _timer.Elapsed += new ElapsedEventHandler(timer_Tick);
        }

        /// <summary>
        /// Stops the shared timer from calling back into this card and releases the references it
        /// held.
        /// </summary>
        private void UC_ChatFile_Disposed(object sender, EventArgs e)
        {
            if (_timer != null)
            {
                _timer.Elapsed -= timer_Tick;
                _timer.Enabled = false;
            }
            this._richBox = null;
            this.panelBottom.Dispose();
            this.panelBottom = null;
        }

        //动态绑定文件转发插件
        private void AddPluginToPanel()
        {
            List<IMPlugin> plugins = PluginManager.GetInstance().GetPluginList();

            bool isPluginExist = false;

            foreach (IMPlugin plugin in plugins)
            {
                if (plugin.FilesForward != null && plugin.FilesForward.Count > 0)
                {
                    foreach (FileForward fileFroward in plugin.FilesForward)
                    {
                        LinkLabel fileLabel = fileFroward.GetLinkLabel();
                        this._lblList.Add(fileLabel);
                        panelBottom.Controls.Add(fileLabel);
                        panelBottom.Controls.SetChildIndex(fileLabel, 0);
                        isPluginExist = true;
                    }
                }
            }

            // Moving the recall link back to index 0 keeps it rightmost, ahead of every plugin
            // link.
            if (isPluginExist)
            {
                panelBottom.Controls.SetChildIndex(lbtnRecall, 0);
            }
        }

        /// <summary>
        /// Sets the icon, the wrapped title, its tooltip and the size label from FilePathName, and
        /// hides the folder-only links; nothing changes when the path is blank.
        /// </summary>
        private void LoadFileInfo()
        {
            if (!string.IsNullOrWhiteSpace(this.FilePathName))
            {
                var fileName = string.Empty;

                bool isExist = false;

                if (this.FileType == FileTransferType.Directory)
                {
                    // The folder name is the last backslash-separated part: "D:\x\docs" gives
                    // "docs".
                    string[] names = FilePathName.Split(new char[] { '\\' });
                    fileName = names[names.Length - 1];
                    UtilsText.CaptureFileName(fileName, 68, true);
                    this.lbtnRelaySend.Visible = false;
                    this.lbtnSaveAs.Visible = false;
                    this.lbtnOpenFileFolder.Visible = false;

                    this.picFileType.Image = ResManager<Image>.Resource("file_transfer_send_directory");

                    isExist = Directory.Exists(this.FilePathName);

                    // The folder size is read even when the folder is missing; the size label is
                    // then hidden below anyway.
                    this._fileSize = UtilsFile.GetFolderSize(this.FilePathName);
                }
                else
                {
                    fileName = Path.GetFileName(this.FilePathName);
                    UtilsText.CaptureFileName(this.FilePathName, 68, true);

                    var fileIcon = SystemIcon.GetIcon(this.FilePathName, true);
                    this.picFileType.Image = fileIcon.ToBitmap();

                    isExist = File.Exists(this.FilePathName);

                    if (isExist)
                    {
                        FileInfo file = new FileInfo(this.FilePathName);
                        this._fileSize = file.Length;
                    }
                }

                string AllFileName = fileName;

                // Splits the name into at most 2 lines that fit the label width in its font; the
                // lines are joined with line breaks, and the label keeps its designer text if the
                // list is empty.
                List<string> lstFileNames = UtilsText.CaptureFileNameList(fileName, lblFileTitle.Width, 2, lblFileTitle.Font, true);

                if (lstFileNames.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();

                    foreach (string name in lstFileNames)
                    {
                        if (builder.Length > 0)
                        {
                            builder.AppendLine();
                        }
                        builder.Append(name);
                    }
                    this.lblFileTitle.Text = builder.ToString();
                }
                // Only the first entry for a given displayed text is kept, so two names that wrap
                // to the same text share one full name.
                lock (this.table)
                {
                    if (!this.table.Contains(lblFileTitle.Text))
                    {
                        this.table.Add(lblFileTitle.Text, AllFileName);
                    }
                }
                lblFileTitle.Tag = FilePathName;
                toolTip1.SetToolTip(lblFileTitle, FilePathName);

                // For a single-line title, moves the label down 5 and shrinks it to one line, and
                // lifts the state and size labels by 9: with the designer values the title moves
                // from y=7 to 12, and the state label from 41 to 32.
                if (lstFileNames.Count == 1)
                {
                    lblFileTitle.Location = new Point(lblFileTitle.Location.X, lblFileTitle.Location.Y + 5);
                    lblFileTitle.Size = new Size(229, 17);
                    this.lblActiveState.Location = new Point(lblActiveState.Location.X, lblActiveState.Location.Y - 9);
                    this.lblFileSize.Location = new Point(lblFileSize.Location.X, lblFileSize.Location.Y - 9);
                }

                // A missing file or folder shows no size at all, not a zero size.
                if (isExist)
                    this.lblFileSize.Text = UtilsFile.GetFileSize(this._fileSize);
                else
                    this.lblFileSize.Visible = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread through timer_Tick; disables the timer first so one hover opens at
        /// most one tip, and skips when a tip window is already open or no name was recorded.
        /// </summary>
        private void showTipFrm()
        {
            _timer.Enabled = false;
            Point point = System.Windows.Forms.Control.MousePosition;
            if (FrmShowTip._isShowFileFrm || string.IsNullOrEmpty(_fileName))
            {
                return;
            }
            _frmShowTip = new FrmShowTip(_fileName, point, "ChatFile");
            ShowWindow(_frmShowTip.Handle, 4);
        }

        //关闭提示rtf框
        private void hiddenTipFrm()
        {
            FrmShowTip.IsClosedChatFile = true;
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a worker thread, so the tip is opened through
        /// Invoke; failures such as a disposed handle are logged instead of thrown.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            _showMsgTipFlag = true;
            try
            {
                this.Invoke(new Action(() => { showTipFrm(); }));
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
        /// <summary>
        /// Handles a click passed in by the rich text box and returns true when it landed on a
        /// handled link. The mouse location is taken relative to the character at pos, which puts
        /// it in the same frame as the child locations used by isControlArea.
        /// </summary>
        public bool OnCtrlMouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            var screenPoint = richTextBox.GetPositionFromCharIndex(pos);

            var xx = e.Location.X - screenPoint.X;
            var yy = e.Location.Y - screenPoint.Y;

            var newPoint = new Point(xx, yy);

            this.IsSaveAsFile = false;

            if (isControlArea(this.lbtnOpen, newPoint))
            {
                // Folder paths get exactly one trailing backslash before they are checked and
                // opened.
                if (this.FileType == FileTransferType.Directory)
                {
                    var filePath = this.FilePathName.TrimEnd('\\') + "\\";

                    if (Directory.Exists(filePath))
                    {
                        UtilsFile.OpenFolder(filePath, true);
                    }
                    else
                    {
                        this.AgainDownloadFile();
                    }
                }
                else
                {
                    if (File.Exists(this.FilePathName))
                    {
                        UtilsFile.OpenFile(this.FilePathName);
                    }
                    else
                    {
                        this.AgainDownloadFile();
                    }
                }

                return true;
            }
            else if (isControlArea(this.lbtnOpenFileFolder, newPoint))
            {
                if (File.Exists(this.FilePathName))
                {
                    UtilsFile.OpenFolderSelectFile(this.FilePathName, true);
                }
                else
                {
                    this.AgainDownloadFile();
                }

                return true;
            }
            else if (isControlArea(this.lbtnSaveAs, newPoint))
            {
                if (File.Exists(this.FilePathName))
                {
                    this.IsSaveAsFile = true;
                    UtilsFile.FileSaveAs(this.FilePathName, "所有文件(*.*)|*.*");
                }
                else
                {
                    this.AgainDownloadFile();
                }

                return true;
            }
            else if (isControlArea(this.lbtnRelaySend, newPoint))
            {
                if (File.Exists(this.FilePathName))
                {
                    this.FileRelaySend();
                }
                else
                {
                    this.AgainDownloadFile();
                }

                return true;
            }
            else if (isControlArea(this.lbtnRecall, newPoint))
            {
                // Elapsed time is measured against the server clock. If _sendTime does not parse,
                // msgTime stays DateTime.MinValue and the limit is always exceeded. With a limit
                // of 2 minutes, a message sent at 10:00 and clicked at 10:03 gives 3 ≥ 2, so the
                // tip dialog is shown and nothing is recalled.
                DateTime now = DateTime.Parse(UtilsDateTime.GetOpenfireTime());
                DateTime msgTime;
                DateTime.TryParse(this._sendTime, out msgTime);
                var ts = now.Subtract(msgTime);

                if (FrmUtils.FetchBackTimeLimit <= ts.TotalMinutes)
                {
                    var location = richTextBox.PointToScreen(richTextBox.Location);
                    var rectangle = new System.Drawing.Rectangle(location.X, location.Y, richTextBox.Width, richTextBox.Height);
                    var frmMsgTips = new MessageTip(3, rectangle, FrmUtils.FetchBackTimeLimit);
                    frmMsgTips.ShowDialog();
                    return true;
                }
                
                // The recall runs on a background thread, which is why HideFetchBackLink,
                // UnenableFetchBackLink and ResumeFetchBackLink marshal to the UI thread.
                Thread thdFileFetchBack = new Thread(new ThreadStart(() =>
                {
                    FetchBackFileManager.GetInstance().P2pFileFetchBack(this._fileID, this.CtrlPosition, this._receiverJid, this._richBox, this);
                }));
                thdFileFetchBack.Start();

                return true;
            }
            else if(this._lblList.Count>0)
            {
                foreach (LinkLabel lbl in _lblList)
                {
                    if (isControlArea(lbl, newPoint))
                    {
                        FileForward fileForward = (FileForward)lbl.Tag;
                        //判断临时文件是否存在，若存在则转发
                        if (File.Exists(this.FilePathName))
                        {
                            fileForward.SendFile(this.FilePathName);
                            return true;
                        }
                        else
                        {
                            this.AgainDownloadFile();
                            return false;
                        }
                    }
                }
                
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the XMPP message from the stored chat record and hands it to a chat window to
        /// download again. Only works when the card has a message guid; each failed check shows a
        /// warning and stops.
        /// </summary>
        private void AgainDownloadFile()
        {
            if (!string.IsNullOrWhiteSpace(_messageGuid))
            {
                string msgBody = string.Empty;
                Jid to = null;
                Jid sndJid = null;
                string time = string.Empty;
                UtilsEnum.ChatType chatType = UtilsEnum.ChatType.Person;
                string msgType = "chat";

                string fileName = this.FilePathName;

                // For a person message the peer is the sender, unless the current user sent it to
                // someone else, in which case the peer is the receiver.
                if (_msgType == ChatRecord.MsgType.PersonMsg)
                {
                    var msg = ChatRecordDbHelper.GetPersonMessaeByID(_messageGuid);

                    if (msg != null)
                    {
                        msgBody = msg.MessageBody;

                        string bareJid = msg.SndPersonId;

                        try
                        {
                            if (msg.SndPersonId != msg.RecvPersonId)
                            {
                                if (IMPPManager.Instance.UserInfo.Jid == msg.SndPersonId)
                                {
                                    bareJid = msg.RecvPersonId;

                                }
                            }
                        }
                        catch { }

                        to = new Jid(bareJid);
                        sndJid = new Jid(bareJid);

                        chatType = UtilsEnum.ChatType.Person;

                        time = msg.ActionTime.ToString();
                    }

                    msgType = "chat";
                }
                else if (_msgType == ChatRecord.MsgType.GroupMsg || _msgType == ChatRecord.MsgType.OfflineGroupMsg)
                {
                    var msg = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.GetGroupMessaeByID(_messageGuid);

                    if (msg != null)
                    {
                        msgBody = msg.MessageBody;

                        to = new Jid(msg.MsgGroupId);
                        to.Resource = msg.SndPersonId;

                        sndJid = new Jid(msg.SndPersonId);

                        chatType = UtilsEnum.ChatType.Group;

                        time = msg.MsgTime.ToString();

                        fileName = msg.MsgText;
                    }

                    msgType = "groupchat";
                }

                string currentJid = IMPPManager.Instance.UserInfo.Jid;

                // The empty-body warning applies when there is no record, or when the sender is
                // the current user or one of the user's own client devices.
                if (sndJid == null ||
                    (sndJid.getBareJid() == currentJid
                    || RosterContactsManager.CheckResourceIsClientDevice(sndJid)
                    ))
                {
                    //实际上phone等其他终端和web等前端设备 应该也相当于自己设备
                    if (string.IsNullOrWhiteSpace(msgBody))
                    {
                        MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Person downloads need the peer's user info, and the peer's company must be one
                // of the companies in Config.Companys.
                if (_msgType == ChatRecord.MsgType.PersonMsg)
                {
                    var userInfo = MemoryCacheHelper.GetUserInfo(sndJid.getBareJid(), true);
                    if (userInfo == null)
                    {
                        MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (!Config.Companys.Any(n => n.ID == userInfo.CompanyID))
                    {
                        MessageBoxEx.Show("已与该用户所在的企业断开互联互通，不能下载文件。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                
                // Only GroupMsg goes through these group checks: the room must still be known to
                // the MUC manager, and its owner's company must still be listed in Config.
                if (_msgType == ChatRecord.MsgType.GroupMsg && !string.IsNullOrWhiteSpace(to.getBareJid()))
                {
                    var chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(to.getBareJid());
                    //判断群聊是否解散
                    if (chatRoom == null)
                    {
                        MessageBoxEx.Show("您已经退出工作组或工作组已被解散，无法重新下载！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    var userInfo = MemoryCacheHelper.GetUserInfo(chatRoom.OwnerJid, true);
                    if (userInfo == null)
                    {
                        MessageBoxEx.Show("工作组相关信息获取失败，无法重新下载，请联系客服。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (!Config.Companys.Any(n => n.ID == userInfo.CompanyID))
                    {
                        MessageBoxEx.Show("已与该工作组所在的企业断开互联互通，不能下载文件。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Nothing is fetched unless the user confirms; the chat window is brought up first
                // because it owns DownloadFtpFile and raises the result events.
                if (MessageBoxEx.Show("此文件已不存在，是否重新下载？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    com.vision.smack.Chat chat = UtilsChat.GetChat(to.getBareJid(), chatType);

                    this.frmChat = UtilsForm.ShowChatFrmLevel(chat, false);

                    XmppMessage msg = new XmppMessage(_messageGuid, to.ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(), msgType);
                    msg.body.text = msgBody;
                    msg.Time = time;
                    msg.FileType = this.FileType;

                    frmChat.FileReceiveCompletedEvent += frmChat_FileReceiveCompletedEvent;
                    frmChat.FileReceiveErrorEvent += frmChat_FileReceiveErrorEvent;

                    this.frmChat.DownloadFtpFile(msg, false, fileName);
                }
            }
        }

        /// <summary>
        /// Removes only its own subscription, then tells the user the file is gone or expired.
        /// </summary>
        void frmChat_FileReceiveErrorEvent(UC_FileReceive fileReceiveControl, Exception ex)
        {
            if (this.frmChat != null)
            {
                this.frmChat.FileReceiveErrorEvent -= frmChat_FileReceiveErrorEvent;
            }

            MessageBoxEx.Show("此文件不存在或已过期！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Removes only its own subscription; the completed download needs no further handling
        /// here.
        /// </summary>
        void frmChat_FileReceiveCompletedEvent(UC_FileReceive fileReceiveControl)
        {
            if (this.frmChat != null)
            {
                this.frmChat.FileReceiveCompletedEvent -= frmChat_FileReceiveCompletedEvent;
            }
        }

        /// <summary>
        /// Updates the cursor and the hover tip for a mouse move. lblFileTitle must stay first in
        /// the list, because SetCursor reads ctrls[0].Text to look up the full name.
        /// </summary>
        public void OnCtrlMouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            var screenPoint = richTextBox.GetPositionFromCharIndex(pos);

            int x = e.Location.X - screenPoint.X;
            int y = e.Location.Y - screenPoint.Y;

            var newPoint = new Point(x, y);

            List<Control> ctrls = new List<Control>();
            ctrls.Add(this.lblFileTitle);
            ctrls.Add(this.lbtnOpen);
            ctrls.Add(this.lbtnOpenFileFolder);
            ctrls.Add(this.lbtnSaveAs);
            ctrls.Add(this.lbtnRelaySend);
            ctrls.Add(this.lbtnRecall);
            ctrls.AddRange(_lblList);

            SetCursor(richTextBox, ctrls, newPoint);
        }

        /// <summary>
        /// Checks again that the file exists and can be read before opening the forwarding form,
        /// which is owned by this card and gets the cached size.
        /// </summary>
        private void FileRelaySend()
        {
            if (!File.Exists(this.FilePathName))
            {
                MessageBoxEx.Show("文件不存在或已被删除！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //如果文件占用 则返回false 否则true 文件存在
            if (!UtilsFile.CheckFileIsRead(this.FilePathName))
            {
                MessageBoxEx.Show("文件被占用，请关闭打开的文件！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmFileSendForwarding fileForward = new frmFileSendForwarding(this.FilePathName, this._fileSize);
            fileForward.Show(this);
        }

        /// <summary>
        /// Every control in the list is tested with no early exit. Built-in links and the listed
        /// link texts give a hand cursor but no tip; the title and plugin links with other texts
        /// arm the tip.
        /// </summary>
        private void SetCursor(ChatRichTextBox richTextBox, List<Control> ctrls, Point newPoint)
        {
            bool isLink = false;
            string controlArea = "NoActiveCtrl";
            foreach (Control ctrl in ctrls)
            {
                if (isControlArea(ctrl, newPoint))
                {
                    string ctrlText = ctrl.Text;
                    if (ctrlText == "打开" || ctrlText == "打开文件夹" || ctrlText == "另存为..." || ctrlText == "转发" || ctrlText == "撤回" || ctrlText == "邮件转发")
                    {
                        isLink = false;
                    }
                    else
                    {
                        isLink = true;
                    }
                    controlArea = "ActiveCtrl";
                }
            }

            //解决工作组窗体文件消息显示位置不准 文件消息没有转发和下载功能 联想到超链接和文本消息也没有
            //鼠标在Panel头部进入时 重置鼠标为箭头
            //鼠标在fileName上方 保持手指
            if (isControlArea(this.panelTop, newPoint))
            {
                if (!isControlArea(this.lblFileTitle, newPoint))
                {
                    isLink = false;
                }
            }
            this._isControlArea = controlArea;
            //鼠标进入文件名显示全称rtf框
            if (isLink)
            {
                //true表示上一次是信任对话不予显示
                //切换窗体时 该值清空 
                if (FrmShowTip.IsClosedChatFile)
                {
                    this._showMsgTipFlag = false;
                    FrmShowTip.IsClosedChatFile = false;
                }

                // Arms the 200 ms timer only once per hover and records the full name for the
                // displayed title text.
                if (this._showMsgTipFlag == false)
                {
                    this._showMsgTipFlag = true;
                    foreach (DictionaryEntry item in this.table)
                    {
                        if (item.Key.ToString() == ctrls[0].Text.ToString())
                        {
                            UC_ChatFile._fileName = item.Value.ToString();
                        }
                    }
                    _timer.Enabled = true;
                }

            }
            else
            {
                _timer.Enabled = false;
                this._showMsgTipFlag = false;
                hiddenTipFrm();
            }

            // Hand over any active control, I-beam elsewhere; the inner checks avoid setting the
            // cursor again when it is unchanged.
            if (this._isControlArea != this._isControlAreaLast)
            {
                if (controlArea == "ActiveCtrl")
                {
                    if (richTextBox.Cursor != Cursors.Hand)
                    {
                        richTextBox.Cursor = Cursors.Hand;
                    }
                }
                else
                {
                    if (richTextBox.Cursor != Cursors.IBeam)
                    {
                        richTextBox.Cursor = Cursors.IBeam;
                    }
                }
            }
        }

        /// <summary>
        /// 判断点位是否在控件上
        /// </summary>
        /// <param name="ctrl">控件</param>
        /// <param name="newPoint">newPoint是相对于被操作RichTextBox坐标</param>
        /// <returns></returns>
        private bool isControlArea(Control ctrl, Point newPoint)
        {
            if (!ctrl.Visible || !ctrl.Enabled)
            {
                return false;
            }

            var xx = ctrl.Parent.Location.X + ctrl.Location.X;
            var yy = ctrl.Parent.Location.Y + ctrl.Location.Y;

            Rectangle rectangle = new Rectangle(xx, yy, ctrl.Width, ctrl.Height);
            return rectangle.Contains(newPoint);
        }

        /// <summary>
        /// Must be called before the recall link is clicked, since the recall thread reads these
        /// values.
        /// </summary>
        public void SetFetchBackParam(string fileID, int position, string jid, ChatRichTextBox richBox)
        {
            this._fileID = fileID;
            this.CtrlPosition = position;
            this._receiverJid = jid;
            this._richBox = richBox;
        }

        /// <summary>
        /// May be called from the recall thread; Invoke runs the change on the UI thread, and
        /// Invalidate repaints the card so the hidden link disappears.
        /// </summary>
        public void HideFetchBackLink()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    lbtnRecall.Visible = false;
                    this.Invalidate();
                }));
                return;
            }
            lbtnRecall.Visible = false;
            this.Invalidate();
        }

        /// <summary>
        /// A disabled link also fails isControlArea, so recall clicks stop while the link stays
        /// visible.
        /// </summary>
        public void UnenableFetchBackLink()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    lbtnRecall.Enabled = false;
                }));
                return;
            }
            lbtnRecall.Enabled = false;
        }

        /// <summary>
        /// Shows the recall link again, for example after a recall did not go through.
        /// </summary>
        public void ResumeFetchBackLink()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    lbtnRecall.Visible = true;
                    this.Invalidate();
                }));
                return;
            }
            this.lbtnRecall.Visible = true;
            this.Invalidate();
        }

        /// <summary>
        /// True only when the state label holds the text set in the Receive case, so sent or None
        /// cards return false.
        /// </summary>
        public bool isFileReceice()
        {
            if (lblActiveState.Text == "文件已成功接收")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
