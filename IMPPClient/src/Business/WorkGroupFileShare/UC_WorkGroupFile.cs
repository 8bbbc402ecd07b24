/*
 * Shows one shared file as a card inside a chat rich text box, with its name, size, icon and
 * source, and lets the user download it, open it or save a copy. The first constructor rebuilds an
 * offline or roamed message from a semicolon-separated body; the second takes a live work-group
 * message and its owning chat room. The host forwards mouse events with the character index where
 * the card is embedded, and clicks are hit-tested against the link labels. A download goes through
 * the parent chat room or through a chat form the card opens itself. Completion events turn "下载"
 * into "打开" and store the local path in both links' Tag. While the "下载中..." label is visible,
 * mouse handling is blocked.
 */
using RalreRio;
using com.vision.smack.packet;
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Config;
using IMPP.Client.Framework.Utils;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack.muc;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;
using IMPP.Cef4CSharp;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    // inside the namespace, so that it is found before IMPP.Client.ChatType
    using ChatType = IMPP.Helper.Utils.UtilsEnum.ChatType;
    public partial class UC_WorkGroupFile : UserControl
    {
        /// <summary>
        /// Signature for a completion notice that carries this card and the receive control that
        /// finished.
        /// </summary>
        public delegate void FileReceiveCompletedHandler(UC_WorkGroupFile workGroupFile, UC_FileReceive fileReceiveControl);

        public event FileReceiveCompletedHandler FileReceiveCompletedEvent;

        /// <summary>
        /// The next four fields are filled only by the live constructor. For roamed files,
        /// LoadRoamFileInfo sets _fileName to the wrapped display text instead.
        /// </summary>
        private string _fileName;
        private string _remoteFilePath;
        private long _fileSize;
        private string _sendPersonName;

        private ChatRoom _chatRoom;
        private frmChatRoom _parentChatRoom;

        /// <summary>
        /// These hold "ActiveCtrl" or "NoActiveCtrl" and are compared in SetCursor to decide
        /// whether the cursor must change.
        /// </summary>
        private string _isControlAreaLast;
        private string _isControlArea;
        private XmppMessage _message;
        private UserInfo _myUserInfo;

        #region 离线文件
        /// <summary>
        /// These properties are filled only by the offline constructor. FState equal to "漫游" sends
        /// downloads and cursor handling down the roaming path.
        /// </summary>
        private string _messageId { get; set; }
        private string _senderId { get; set; }
        private string _messageTime { get; set; }
        private string _bodyText { get; set; }
        private FileTransferType _fileType { get; set; }
        private MsgType _msgType { get; set; }
        private string _receivJid { get; set; }
        private string FState { get; set; }
        #endregion

        public int CtrlPosition { get; set; }

        /// <summary>
        /// Set from the message id in both constructors.
        /// </summary>
        public string MessageGuid { get; set; }
        /// <summary>
        /// 是否忽略控件接收过程中的接收事件问题
        /// </summary>
        public bool IsIgnore { get; set; }

        /// <summary>
        /// Re-entry guard for DownLoadUnSuccessfulFile. It is set while that method builds and
        /// starts a request and is cleared again before the method returns.
        /// </summary>
        private bool _fileDownloadState;

        #region 离线文件
        /// <summary>
        /// bodyText must hold at least four ';'-separated fields, with the file name at index 2 and
        /// the byte size at index 3. _message is rebuilt so that _message.id equals messageId,
        /// because the shared completion handler filters on it.
        /// </summary>
        public UC_WorkGroupFile(string messageId, string senderId, string messageTime, string bodyText, FileTransferType fileType, MsgType msgType, string receivJid, string fState)
        {
            InitializeComponent();
            this.BackColor = IMPPManager.BackColor;
            _messageId = messageId;
            MessageGuid = messageId;
            _senderId = senderId;
			_message = new XmppMessage(messageId, senderId, receivJid,msgType.ToString());
            _messageTime = messageTime;
            _bodyText = bodyText;
            _fileType = fileType;
            _msgType = msgType;
            _receivJid = receivJid;
            FState = fState;
            _myUserInfo = IMPPManager.Instance.UserInfo;

            // A failed room lookup is swallowed and leaves _chatRoom null. CheckCanDownLoad later
            // reports that case for work-group files.
            try
            {
				_chatRoom=(ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection,receivJid, null,"RESERVED");
            }
            catch
            {
            }

            // Any other message type keeps the designer default text "来自工作组文件".
            if (msgType == MsgType.个人消息) lblType.Text = "来自个人文件";
            else if (msgType == MsgType.讨论组消息) lblType.Text = "来自讨论组文件";
            else if (msgType == MsgType.工作组消息) lblType.Text = "来自工作组文件";

            LoadRoamFileInfo();

            // This must run after LoadRoamFileInfo, because that method has already set the system
            // icon for the file name and this replaces it for directories.
            if (fileType == FileTransferType.directory)
                picFileType.Image = ResManager<Image>.Resource("file_transfer_send_directory");
        }
        #endregion

        /// <summary>
        /// Used for a live work-group message. _senderId and FState stay null here, so FileDownload
        /// uses the parent chat room path.
        /// </summary>
        public UC_WorkGroupFile(ChatRoom chatRoom, XmppMessage message, frmChatRoom parentChatRoom, string sendPersonName, string fileName, string remoteFilePath, long fileSize)
        {
            InitializeComponent();
            this.BackColor = IMPPManager.SessionColor;
            _chatRoom = chatRoom;
            _parentChatRoom = parentChatRoom;
            _sendPersonName = sendPersonName;
            _fileName = fileName;
            _remoteFilePath = remoteFilePath;
            _fileSize = fileSize;
            _message = message;
            MessageGuid = message.id;
            _msgType = MsgType.工作组消息;
            _myUserInfo = IMPPManager.Instance.UserInfo;

            LoadFileInfo();
        }

        /// <summary>
        /// Wraps the name into at most two lines that fit the title width. A short name that fits
        /// on one line moves the title down 9 px, from Y 2 to 11, and moves the size up 9 px, from
        /// Y 36 to 27, so the pair sits centred.
        /// </summary>
        private void LoadFileInfo()
        {
            lblFileTitle.Tag = _fileName;
            toolTip1.SetToolTip(lblFileTitle, _fileName);
            var fileNameArray = UtilsText.CaptureFileNameList(_fileName, lblFileTitle.Width, 2, lblFileTitle.Font, true);
            if (fileNameArray.Count > 0)
            {
                string fileNameNew = fileNameArray.Aggregate((a, b) => a + System.Environment.NewLine + b);
                lblFileTitle.Text = fileNameNew;
            }

            if (fileNameArray.Count == 1)
            {
                lblFileTitle.Location = new Point(lblFileTitle.Location.X, lblFileTitle.Location.Y + 9);
                lblFileSize.Location = new Point(lblFileSize.Location.X, lblFileSize.Location.Y - 9);
            }

            // Formats the raw byte count for display.
            lblFileSize.Text = UtilsFile.GetFileSize(_fileSize);

            if (!string.IsNullOrWhiteSpace(_fileName))
            {
                Icon icon = SystemIcon.GetIcon(_fileName, true);

                picFileType.Image = icon.ToBitmap();

                // A receive record for this message id means the file was already fetched. This
                // branch does not check that the file still exists; OnCtrlMouseDown checks before
                // opening it.
                var record = IMPPDAL.Instance.SearchReceiveFile(_message.id);

                // The group message's sender address carries the member Jid as its resource. Its
                // bare form is compared with the user's own Jid to detect the user's own messages.
                var remoteJid = new Jid(_message.from).Resource;
                var currentJid = string.Empty;
                if (!string.IsNullOrWhiteSpace(remoteJid))
                {
                    currentJid = new Jid(remoteJid).getBareJid();
                }
                //查找当前文件是否已接收
                if (record != null)
                {
                    lbtnDownload.Text = "打开";
                    lbtnSaveAs.Tag = record.FilePath + "\\" + record.FileName;
                    lbtnDownload.Tag = record.FilePath + "\\" + record.FileName;
                }
                else if (_myUserInfo.Jid == currentJid)  //当已接收到文件中断重连后，重连IMPP Server会拉取到自己的消息，虽未接收消息，但文件record为空的情况
                {
                    // For one's own message, the stored group message text is treated as a full
                    // local path and is used only if a file exists there.
                    var tblMsgGroupPersonMsg = IMPPDAL.Instance.GetGroupMessaeByID(_message.id);
                    if(tblMsgGroupPersonMsg != null && File.Exists(tblMsgGroupPersonMsg.MsgText))
                    {
                        lbtnDownload.Text = "打开";
                        lbtnSaveAs.Tag = tblMsgGroupPersonMsg.MsgText;
                        lbtnDownload.Tag = tblMsgGroupPersonMsg.MsgText;
                    }
                }
            }
        }

        #region 离线文件

        /// <summary>
        /// Indexing bodys[2] and bodys[3] throws if the body has fewer than four fields, and
        /// Convert.ToInt64 throws on a non-numeric size. Unlike LoadFileInfo, this method switches
        /// to "打开" only when the recorded file still exists on disk.
        /// </summary>
        private void LoadRoamFileInfo()
        {
            var bodys = _bodyText.Split(';');

            lblFileTitle.Tag = bodys[2];
            toolTip1.SetToolTip(lblFileTitle, bodys[2]);
            var fileNameArray = UtilsText.CaptureFileNameList(bodys[2], lblFileTitle.Width, 2, lblFileTitle.Font, true);
            if (fileNameArray.Count > 0)
            {
                string fileNameNew = fileNameArray.Aggregate((a, b) => a + System.Environment.NewLine + b);
                lblFileTitle.Text = _fileName = fileNameNew;
            }

            if (fileNameArray.Count == 1)
            {
                lblFileTitle.Location = new Point(lblFileTitle.Location.X, lblFileTitle.Location.Y + 9);
                lblFileSize.Location = new Point(lblFileSize.Location.X, lblFileSize.Location.Y - 9);
            }

            lblFileSize.Text = UtilsFile.GetFileSize(Convert.ToInt64(bodys[3]));

            if (!string.IsNullOrWhiteSpace(bodys[2]))
            {
                Icon icon = SystemIcon.GetIcon(bodys[2], true);

                picFileType.Image = icon.ToBitmap();

                var record = IMPPDAL.Instance.SearchReceiveFile(_messageId);

                if (record != null)
                {
                    var filePath = record.FilePath + "\\" + record.FileName;
                    if (File.Exists(filePath))
                    {
                        lbtnDownload.Text = "打开";
                        lbtnSaveAs.Tag = filePath;
                        lbtnDownload.Tag = filePath;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Called from outside after a roamed download has finished. It restores the three links
        /// whether or not a record is found, and switches to "打开" only when the recorded file
        /// exists.
        /// </summary>
        public void LoadRoamFileReceived()
        {
            //读取下载记录里下载路径
            var record = IMPPDAL.Instance.SearchReceiveFile(_messageId);
            if (record != null)
            {
                var filePath = record.FilePath + "\\" + record.FileName;
                if (File.Exists(filePath))
                {
                    lbtnDownload.Text = "打开";
                    lbtnSaveAs.Tag = filePath;
                    lbtnDownload.Tag = filePath;
                }
            }
            lbtnDownload.Visible = true;
            lbtnSaveAs.Visible = true;
            lbtnDownloading.Visible = false;
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        private void FileDownload(string saveFilePath)
        {
            // Showing the busy label makes OnCtrlMouseDown and OnCtrlMouseMove ignore input until
            // ClearEvent or LoadRoamFileReceived hides it again.
            lbtnDownload.Visible = false;
            lbtnSaveAs.Visible = false;
            lbtnDownloading.Visible = true;
			#region 离线文件
			// Roamed files, or cards told to ignore the room's receive events, are fetched by
			// opening the chat form instead of using _parentChatRoom.
			if (FState == "漫游" || IsIgnore)
            {
                DownLoadUnSuccessfulFile(saveFilePath);
                return;
            }
			#endregion
            var remoteFilePath = _remoteFilePath;
            var messageId = _message.id;
            var isChecked = true;
            // When the stored text differs from the current body, MsgText is treated as a previous
            // local save path. The message is rebuilt from the database as a groupchat message
            // from room/sender to the user's own bare Jid, and the download is redirected there
            // with isChecked false. For example, MsgText "D:\Recv\a.docx" gives _fileName "a.docx"
            // and saveFilePath "D:\Recv\".
            var messageModel = IMPPDAL.Instance.GetGroupMessaeByID(messageId);
            if(messageModel != null && messageModel.MsgText != _message.body.text)
            {
                var sendTime = string.Empty;
                var msgBody = messageModel.MessageBody;
                var groupJid = new Jid(messageModel.MsgGroupId);
                groupJid.Resource = messageModel.SndPersonId;
                sendTime = messageModel.MsgTime.ToString();
                _message = new XmppMessage(messageId, groupJid.ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(), "groupchat");
                _message.body.text = msgBody;
                _message.Time = sendTime;
                _message.FileType = FileTransferType.file;
                isChecked = false;
                _fileName = Path.GetFileName(messageModel.MsgText);
                saveFilePath = Path.GetDirectoryName(messageModel.MsgText);
                saveFilePath = saveFilePath.TrimEnd('\\') + "\\";
            }

            // The handlers are attached before DownLoadFile starts, so a quick completion is not
            // missed. ClearEvent detaches them. A repeat click cannot attach them twice, because
            // the busy label blocks clicks until then.
            _parentChatRoom.FileReceiveCompletedEvent += _parentChatRoom_FileReceiveCompletedEvent;
            _parentChatRoom.FileReceiveCancelEvent += _parentChatRoom_FileReceiveCancelEvent;
            _parentChatRoom.FileReceiveErrorEvent += _parentChatRoom_FileReceiveErrorEvent;
            _parentChatRoom.DownLoadFile(_fileName, _fileSize, remoteFilePath, _sendPersonName, _message, true, false, saveFilePath, isChecked);
        }

        /// <summary>
        /// The full chosen path is passed as saveFilePath, while a plain download passes an empty
        /// string. The overwrite prompt is turned off here.
        /// </summary>
        private void FileSavaAsDownload()
        {
            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = "另存为";
            saveFileDialog.Filter = "所有文件(*.*)|*.*";
            saveFileDialog.FileName = _fileName;
            saveFileDialog.OverwritePrompt = false;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileDownload(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// The parent room raises these events for every transfer, so only the one whose
        /// MessageGuid matches this card's message is handled. On a cancel, the links are restored
        /// without changing their text.
        /// </summary>
        void _parentChatRoom_FileReceiveCancelEvent(UC_FileReceive fileReceiveControl)
        {
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid == _message.id)
            {
                ClearEvent(true);
            }
        }

        /// <summary>
        /// An error is handled like a cancel: the links are restored and the text stays "下载".
        /// </summary>
        void _parentChatRoom_FileReceiveErrorEvent(UC_FileReceive fileReceiveControl, Exception ex)
        {
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid == _message.id)
            {
                ClearEvent(true);
            }
        }

        /// <summary>
        /// The link switches to "打开" only if the reported path exists. The download is then
        /// recorded with the message id, the user's own Jid and the remote server domain resolved
        /// for this room. The links are restored in every matching case.
        /// </summary>
        void _parentChatRoom_FileReceiveCompletedEvent(UC_FileReceive fileReceiveControl)
        {
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid == _message.id)
            {
                var filePath = fileReceiveControl.FilePath;
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {

                    lbtnDownload.Text = "打开";
                    lbtnDownload.Tag = filePath;
                    lbtnSaveAs.Tag = filePath;

                    var key = ConfigPropertyManager.GetRemoteServerDomain(_chatRoom, ServerPropertyName.REMOTE.ToString());
                    WorkGroupFileShareManager.GetInstance().saveDownloadFileInfo(_message.id, _myUserInfo.Jid, key);
                }

                ClearEvent(true);
            }
        }

        /// <summary>
        /// Receive events can arrive off the UI thread, so the link updates are marshalled with
        /// Invoke when needed. Handlers are detached from _parentChatRoom only on the live path,
        /// because the roaming path attaches them to a chat form and the offline constructor never
        /// sets _parentChatRoom.
        /// </summary>
        private void ClearEvent(bool isUpdateControl)
        {
            if (isUpdateControl)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        lbtnDownloading.Visible = false;
                        lbtnDownload.Visible = true;
                        lbtnSaveAs.Visible = true;
                        this.Refresh();
                    }));
                }
                else
                {
                    lbtnDownloading.Visible = false;
                    lbtnDownload.Visible = true;
                    lbtnSaveAs.Visible = true;
                    this.Refresh();
                }
            }
            #region 离线文件逻辑
            if (FState != "漫游" && !IsIgnore)
            {
                _parentChatRoom.FileReceiveCompletedEvent -= _parentChatRoom_FileReceiveCompletedEvent;
                _parentChatRoom.FileReceiveCancelEvent -= _parentChatRoom_FileReceiveCancelEvent;
                _parentChatRoom.FileReceiveErrorEvent -= _parentChatRoom_FileReceiveErrorEvent;
            }
            #endregion
        }

        /// <summary>
        /// Mouse coordinates come relative to the rich text box. Subtracting the drawn position of
        /// the embedding character makes them card-local. For example, a card at (20, 40) clicked
        /// at (220, 120) gives (200, 80), which falls inside the download link's box from x 192 to
        /// 224 and y 75 to 92.
        /// </summary>
        public void OnCtrlMouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pPos)
        {
            //下载完成前不可操作事件
            if (lbtnDownloading.Visible) return;

            Point chatPoint = richTextBox.GetPositionFromCharIndex(pPos);

            int X = e.Location.X - chatPoint.X;
            int Y = e.Location.Y - chatPoint.Y;

            Point newP = new Point(X, Y);

            if (isControlArea(lbtnDownload, newP))
            {
                // In the "打开" state, a missing file or empty Tag does nothing at all; it does not
                // fall back to downloading.
                if (lbtnDownload.Text == "打开")
                {
                    if (lbtnDownload.Tag != null)
                    {
                        var filePath = lbtnDownload.Tag.ToString();
                        if (File.Exists(filePath))
                        {
                            UtilsFile.OpenFile(filePath);
                            return;
                        }
                    }
                }
                else
                {
                    // The permission checks show their own warning and stop the click when they
                    // fail.
                    if (!CheckCanDownLoad(_msgType))
                    {
                        return;
                    }
                    FileDownload("");
                    return;
                }
            }
            else if (isControlArea(lbtnSaveAs, newP))
            {
                // A Tag means the file is already local, so "save as" copies it and overwrites
                // with the user's confirmation. With no Tag, it downloads straight to the chosen
                // path. A Tag whose file is gone does nothing.
                if (lbtnSaveAs.Tag != null)
                {
                    var filePath = lbtnSaveAs.Tag.ToString();
                    if (File.Exists(filePath))
                    {
                        var saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "另存为";
                        saveFileDialog.Filter = "所有文件(*.*)|*.*";
                        saveFileDialog.FileName = _fileName;
                        saveFileDialog.OverwritePrompt = true;
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            File.Copy(filePath, saveFileDialog.FileName, true);
                            return;
                        }
                    }
                }
                else
                {
                    if (!CheckCanDownLoad(_msgType))
                    {
                        return;
                    }
                    FileSavaAsDownload();
                    return;
                }
            }
        }

        

        /// <summary>
        /// The parameter hides the field of the same name. The checks run in order, and the first
        /// failure shows a warning and returns false. The first check fails only when the sender id
        /// is empty and the room is also missing. Work-group files need the room, its owner, the
        /// owner's cached user info and that user's company in Config.Companys. Personal files need
        /// the sender's cached info and company. Discussion-group files pass after the first check.
        /// </summary>
        private bool CheckCanDownLoad(MsgType _msgType)
        {
            if (string.IsNullOrWhiteSpace(_senderId) && _chatRoom == null)
            {
                MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var jidHelper = new Jid(_senderId);

            if (_msgType == MsgType.工作组消息)
            {
                if (_chatRoom == null || string.IsNullOrWhiteSpace(_chatRoom.OwnerJid))
                {
                    MessageBoxEx.Show("此文件已不存在，您已经退出工作组或工作组已被解散，无法重新下载！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                var chatRoomUserInfo = MemoryCacheHelper.GetUserInfo(_chatRoom.OwnerJid, true);

                if (chatRoomUserInfo == null)
                {
                    MessageBoxEx.Show("此文件已不存在，您已经退出工作组或工作组已被解散，无法重新下载！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (!Config.Companys.Any(n => n.ID == chatRoomUserInfo.CompanyID))
                {
                    MessageBoxEx.Show("已与该工作组所在的企业断开互联互通，不能下载文件。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (_msgType == MsgType.个人消息)
            {
                var friendInfo = MemoryCacheHelper.GetUserInfo(jidHelper.getBareJid(), true);

                if (friendInfo == null)
                {
                    MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (!Config.Companys.Any(n => n.ID == friendInfo.CompanyID))
                {
                    MessageBoxEx.Show("已与该用户所在的企业断开互联互通，不能下载文件。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only the immediate parent's offset is added, because each link sits directly in a panel.
        /// For example, the download link in panelBottom at (2, 69), at its own (190, 6) with size
        /// 32x17, gives the rectangle (192, 75, 32, 17).
        /// </summary>
        private bool isControlArea(Control pCtrl, Point newP)
        {
            int pX = pCtrl.Parent.Location.X + pCtrl.Location.X;
            int pY = pCtrl.Parent.Location.Y + pCtrl.Location.Y;
            Rectangle rect = new Rectangle(pX, pY, pCtrl.Width, pCtrl.Height);

            return rect.Contains(newP);
        }

        /// <summary>
        /// On the roaming path the save-as link is left out, so it gets no hand cursor, although
        /// OnCtrlMouseDown still handles clicks on it.
        /// </summary>
        public void OnCtrlMouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pPos)
        {
            //下载完成前不可操作事件
            if (lbtnDownloading.Visible) return;

            Point chatPoint = richTextBox.GetPositionFromCharIndex(pPos);

            int X = e.Location.X - chatPoint.X;
            int Y = e.Location.Y - chatPoint.Y;

            Point newP = new Point(X, Y);
            Control[] ctrls;
            //离线文件
            if (FState == "漫游")
            {
                ctrls = new Control[] { lblFileTitle, lbtnDownload };
            }
            else
            {
                ctrls = new Control[] { lblFileTitle, lbtnDownload, lbtnSaveAs };
            }

            SetCursor(richTextBox, ctrls, newP);
        }

        /// <summary>
        /// Any hit among the given controls selects the hand cursor, and otherwise the I-beam is
        /// used. The cursor is reassigned only when it differs, to avoid needless cursor updates on
        /// every move.
        /// </summary>
        private void SetCursor(ChatRichTextBox richTextBox, Control[] pCtrls, Point newP)
        {
            string changecursor = "NoActiveCtrl";
            foreach (Control pCtrl in pCtrls)
            {
                if (isControlArea(pCtrl, newP))
                {
                    changecursor = "ActiveCtrl";
                }
            }

            _isControlArea = changecursor;

            if (_isControlArea != _isControlAreaLast)
            {
                if (changecursor == "ActiveCtrl")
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

        #region 离线文件

        #region 安群登录未打开会话时接收离线文件
        /// <summary>
        /// Builds the sender address from the offline fields, opens or finds the matching chat
        /// window, and asks it to download. A personal sender id without "@" gets the configured
        /// message server's domain. The user's own roamed personal message targets the receiver's
        /// conversation instead.
        /// </summary>
        private void DownLoadUnSuccessfulFile(string saveFilePath)
        {
            if (!_fileDownloadState)
            {
                _fileDownloadState = true;
                bool fromMe = false;
                Jid jid = null;
                var type = "chat";
                var chatType = ChatType.个人会话;

                frmChatBase chatForm;
                XmppMessage message;
                switch (_msgType)
                {
                    case MsgType.个人消息:
                        string desServerDomain = null;
                        //如果不是GUID格式的Jid，则必为/userid的格式
                        if (!_senderId.Contains("@"))
                        {
                            Server fileServer = Config.ServerInfo.MessageServer;
                            if (fileServer != null)
                                desServerDomain = fileServer.Domain;
                        }
                        type = "chat";
                        chatType = ChatType.个人会话;
                        if (_senderId == IMPPManager.Instance.UserInfo.Jid && FState == "漫游")
                        {
                            jid = new Jid(_receivJid, desServerDomain, null);
                            fromMe = true;
                        }
                        else
                        {
                            jid = new Jid(_senderId, desServerDomain, null);
                        }
                        break;
                    case MsgType.讨论组消息:
                    // Group messages address the room with the sender as resource, and use the
                    // discussion-group chat type when the message came from one.
                    case MsgType.工作组消息:
                        jid = new Jid(_receivJid);
                        jid.Resource = _senderId;
                        type = "groupchat";
                        chatType = ChatType.工作组会话;
                        if (_msgType == MsgType.讨论组消息)
                        {
                            chatType = ChatType.讨论组会话;
                        }
                        break;
                }
                // If no chat window can be shown, the guard is reset and the links are restored,
                // so the user can try again.
                chatForm = UtilsForm.ShowChatFrmAll(jid.getBareJid(), chatType, null);
                if (chatForm == null)
                {
                    _fileDownloadState = false;
                    ClearEvent(true);
                    return;
                }
                if (chatForm != null)
                {
                    // Removing the handlers before adding them keeps a repeated download from
                    // attaching them twice to the same form.
                    chatForm.FileReceiveCompletedEvent -= _parentChatRoom_FileReceiveCompletedEvent;
                    chatForm.FileReceiveCancelEvent -= _parentChatRoom_FileReceiveCancelEvent;
                    chatForm.FileReceiveErrorEvent -= _parentChatRoom_FileReceiveErrorEvent;
                    chatForm.FileReceiveCompletedEvent += _parentChatRoom_FileReceiveCompletedEvent;
                    chatForm.FileReceiveCancelEvent += _parentChatRoom_FileReceiveCancelEvent;
                    chatForm.FileReceiveErrorEvent += _parentChatRoom_FileReceiveErrorEvent;
                }
                //接收自己发送的intant信息，QosManager中过滤掉
                if (fromMe)
                    jid = new Jid(_senderId);
                message = new XmppMessage(_messageId, jid.ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(), type);
                message.body.text = _bodyText;
                message.Time = _messageTime;
                message.FileType = _fileType;
                chatForm.DownloadFtpFile(message, true, saveFilePath);
                // Added after the request is started, this extra handler also records the roam
                // state once the matching file arrives.
                chatForm.FileReceiveCompletedEvent += chatForm_FileReceiveCompletedEvent;
                _fileDownloadState = false;
            }
        }
        #endregion

        /// <summary>
        /// The shared completion handler reacts to the same event on this path. This handler
        /// additionally marks the offline record as received, even when the reported file path is
        /// missing.
        /// </summary>
        private void chatForm_FileReceiveCompletedEvent(UC_FileReceive fileReceiveControl)
        {
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid == _messageId)
            {
                var filePath = fileReceiveControl.FilePath;
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {

                    lbtnDownload.Text = "打开";
                    lbtnDownload.Tag = filePath;
                    lbtnSaveAs.Tag = filePath;
                }

                ClearEvent(true);
            }
            //更改离线文件数据库接收状态   
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid == _messageId)
                IMPPDAL.Instance.UpdateFileRoamState(_msgType, _messageId);
        }
        #endregion
    }
}
