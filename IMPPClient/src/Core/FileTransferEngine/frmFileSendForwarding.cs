/*
 * Lets the user pick contacts from the roster panel on the left, up to a configured limit, and
 * forward one file with an optional note to them. Each pick becomes a removable entry in
 * panelFlow, and SendRosterList is kept in step with those entries. Clicking send covers the form
 * with a snapshot mask and a progress control. When that control reports completion, a file
 * message and a text message go to every recipient, any open chat windows are updated, and a
 * result panel replaces the view. The send button's caption then acts as state: the next click
 * either resets the selection or resends to the failed list that the result panel produced.
 */
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.FileTransferEngine
{
    public partial class frmFileSendForwarding : CCSkinMain
    {
        /// <summary>
        /// Full path of the file being forwarded; passed to SendFile, and its name without
        /// extension is handed to FileForwardCompleted.
        /// </summary>
        string _filePath;
        /// <summary>
        /// Size in bytes as given by the caller; formatted for lblFileSize and passed unchanged to
        /// SendFile.
        /// </summary>
        long _fileSize;

        /// <summary>
        /// Snapshot overlay that exists only between ShowOrHideMaskLayer(true) and
        /// ShowOrHideMaskLayer(false).
        /// </summary>
        PictureBox _picMask;
        UserInfo _myUserInfo;

        /// <summary>
        /// Progress control for the current send. SendFileList creates it lazily, and the
        /// completion, cancel and upload-error handlers and each send click dispose it.
        /// </summary>
        UC_FileSendForwarding _fileSendForwarding;
        /// <summary>
        /// Result panel. ShowForwardingResult rebuilds it each time, and it is removed on continue,
        /// on cancel and on closing.
        /// </summary>
        UC_FileSendForwardingResult _fileSendForwardingResult;

        ScrollBarHelper _scrollBarHelper;
        ScrollBarHelper _scrollBarMsgTxt;

        public delegate void FileForwardCompletedHandler(List<RosterContactsArgs> argsList, string fileName);

        /// <summary>
        /// The event is static, so subscribers hear completions from every instance of this form.
        /// It is raised on whatever thread delivers FileSendCompleted.
        /// </summary>
        public static event FileForwardCompletedHandler FileForwardCompleted;
        /// <summary>
        /// Replaced through the out parameter of LoadData in ShowForwardingResult; holds the
        /// contacts whose send did not succeed.
        /// </summary>
        List<RosterContactsArgs> _forwardingListFailed = new List<RosterContactsArgs>();
        /// <summary>
        /// Recipient limit; the constructor replaces the default of 5 with the configured value,
        /// and both contact selection and the send click enforce it.
        /// </summary>
        long _fileRelayRestriction = 5;

        /// <summary>
        /// Chosen recipients in selection order. The add and delete handlers keep it aligned with
        /// the entries in panelFlow.
        /// </summary>
        public List<RosterContactsArgs> SendRosterList
        {
            get;
            private set;
        }

        /// <summary>
        /// Runs after the window is created: it wraps the native handles of the recipient panel and
        /// the note box in scroll bar helpers and puts focus on the recipient panel.
        /// </summary>
        private void frmFileSendForwarding_Load(object sender, EventArgs e)
        {
            _scrollBarHelper = new ScrollBarHelper(panelFlow.Handle);

            panelFlow.Focus();

            _scrollBarMsgTxt = new ScrollBarHelper(txtMessageText.Handle);
        }

        /// <summary>
        /// Fills the header (size, shell icon, fitted name) for the given file, hooks contact
        /// selection, note counting and closing, and leaves send disabled until a contact is
        /// picked.
        /// </summary>
        public frmFileSendForwarding(string filePath, long fileSize)
            : base()
        {
            InitializeComponent();

            _myUserInfo = IMPPManager.Instance.UserInfo;

            SendRosterList = new List<RosterContactsArgs>();

            uC_RosterContacts1.SelectedEvent += new UC_RosterContacts.SelectedHandler(uC_RosterContacts1_SelectedEvent);
            uC_RosterContacts1.Init(true, true, true, false, null, true);

            // From here on, the configured value replaces the default limit for both the selection
            // check and the send check.
            _fileRelayRestriction = Config.BaseConfig.FileRelayRestriction();

            lblUserCount.Text = "转发给以下联系人(0)";

            _filePath = filePath;
            _fileSize = fileSize;

            lblFileSize.Text = UtilsFile.GetFileSize(fileSize);

            Icon sysIcon = SystemIcon.GetIcon(filePath, true);

            picFileType.Image = sysIcon.ToBitmap();

            string srcFileName = System.IO.Path.GetFileName(filePath);
            string shortFileName = string.Empty;

            // The name is split into pieces fitted to the label's font; the pieces are joined
            // without separators. If no pieces come back, CaptureFileName shortens the name
            // instead.
            List<string> listFileName = UtilsText.CaptureFileNameList(srcFileName, 130, 2, lblFileName.Font, true);

            if (listFileName.Count > 0)
            {
                StringBuilder sbFileName = new StringBuilder();

                foreach (string subName in listFileName)
                {
                    sbFileName.Append(subName);
                }

                shortFileName = sbFileName.ToString();

                lblFileName.Text = sbFileName.ToString();
            }
            else
            {
                shortFileName = UtilsText.CaptureFileName(srcFileName, 30);

                lblFileName.Text = shortFileName;
            }

            // The tooltip with the full name is added only when the displayed text differs from
            // the real name, for example when a long name was shortened.
            if (shortFileName != srcFileName)
            {
                toolTip1.SetToolTip(lblFileName, srcFileName);
            }

            btnSend.Enabled = false;
            // Overrides the designer's 280, so the counter label and the actual limit agree on
            // 140.
            txtMessageText.MaxLength = 140;

            txtMessageText.TextChanged += new EventHandler(txtMessageText_TextChanged);

            this.FormClosing += new FormClosingEventHandler(frmFileSendForwarding_FormClosing);
            
        }  

        private void txtMessageText_TextChanged(object sender, EventArgs e)
        {
            int maxLen = txtMessageText.MaxLength;

            // Counts UTF-16 characters; typing "hello" shows (5/140).
            lblLimitMessage.Text = "(" + txtMessageText.Text.Length + "/" + maxLen + ")";
        }

        /// <summary>
        /// Disposes the roster control and the result panel. The null checks and null assignments
        /// let a repeated closing attempt skip work that is already done.
        /// </summary>
        private void frmFileSendForwarding_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (uC_RosterContacts1 != null)
            {
                uC_RosterContacts1.Dispose();
                uC_RosterContacts1 = null;
            }

            if (_fileSendForwardingResult != null)
            {
                _fileSendForwardingResult.Dispose();
                _fileSendForwardingResult = null;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!btnSend.Enabled)
                return;

            // Any earlier progress control is discarded, so SendFileList builds a fresh one wired
            // to this run.
            if (_fileSendForwarding != null)
            {
                _fileSendForwarding.Dispose();
                _fileSendForwarding = null;
            }

            try
            {
                // Exceeding the limit ends the click with no message and no send. Both lists are
                // checked because a retry makes the failed list the recipient list.
                if (SendRosterList.Count > _fileRelayRestriction || _forwardingListFailed.Count > _fileRelayRestriction)
                {
                    return;
                }

                // After an all-success result, this caption makes the click reset the view. It
                // removes the result panel, disposes every entry, clears the selection and
                // restores the initial captions with send disabled.
                if (btnSend.Text == "继续转发")
                {
                    if (_fileSendForwardingResult != null)
                    {
                        this.Controls.Remove(_fileSendForwardingResult);
                        _fileSendForwardingResult.Dispose();
                        _fileSendForwardingResult = null;
                    }

                    foreach (UC_FileSendForwardingPerson fsfp in panelFlow.Controls)
                    {
                        fsfp.Dispose();
                    }

                    panelFlow.Controls.Clear();
                    SendRosterList.Clear();

                    btnSend.Text = "转发";
                    btnClose.Text = "取消";
                    btnSend.Enabled = false;
                }
                else
                {
                    // On the retry captions, the failed contacts become the recipient list, so
                    // only they are sent to. SendRosterList and _forwardingListFailed then share
                    // one list object until ShowForwardingResult replaces the latter.
                    if (btnSend.Text == "重新发送" || btnSend.Text == "续发失败联系人")
                    {
                        SendRosterList = _forwardingListFailed;
                    }

                    SendFileList();
                }
            }
            catch(Exception ex)
            {
                // Any failure while resetting or starting a send is logged and the form closes.
                Loger.Error(ex);

                this.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 联系人面板部分

        /// <summary>
        /// Ignores null and contacts already chosen, matched by bare JID. The limit is checked
        /// against the entry count: with a limit of 5 and 5 entries, a sixth pick shows the warning
        /// and adds nothing.
        /// </summary>
        private void uC_RosterContacts1_SelectedEvent(RosterContactsArgs e, FileForwardingCtrlType? ctrlType = default(FileForwardingCtrlType?), bool isFilterCurChatMemb = true)
        {
            string remarkName = string.Empty;

            if (e != null && !SendRosterList.Exists(p => p.RosterJid.getBareJid() == e.RosterJid.getBareJid()))
            {
                if(panelFlow.Controls.Count + 1 > _fileRelayRestriction)
                {
                    MessageBoxEx.Show(this.Owner, "已达到选择上限，无法继续添加！", "添加失败", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                if (!btnSend.Enabled)
                {
                    btnSend.Enabled = true;
                }

                SendRosterList.Add(e);

                // For one-to-one chats a non-empty remark replaces DisplayName on the same args
                // object, which is also the one stored in SendRosterList and shown in the new
                // entry.
                if (e.ChatType == UtilsEnum.ChatType.P2PChat)
                {
                    remarkName = RosterRemarksManager.GetRosterRemarksByJid(e.RosterJid.getBareJid(), string.Empty);

                    if (remarkName != string.Empty)
                    {
                        e.DisplayName = remarkName;
                    }
                }

                UC_FileSendForwardingPerson forwardingPerson = new UC_FileSendForwardingPerson(e);

                forwardingPerson.FileRetransmssionDeleteEvent += new UC_FileSendForwardingPerson.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);

                panelFlow.Controls.Add(forwardingPerson);

                lblUserCount.Text = "转发给以下联系人(" + panelFlow.Controls.Count + ")";
            }
        }

        /// <summary>
        /// Removes the contact from the selection and its entry from the panel, refreshes the
        /// count, and disables send once no entries remain.
        /// </summary>
        private void fileRetran_FileRetransmssionDeleteEvent(UC_FileSendForwardingPerson sender, RosterContactsArgs e)
        {
            if (sender != null)
            {
                SendRosterList.RemoveAll(p => p.RosterJid == e.RosterJid);

                panelFlow.Controls.Remove(sender);

                lblUserCount.Text = "转发给以下联系人(" + panelFlow.Controls.Count + ")";

                if(panelFlow.Controls.Count == 0)
                {
                    btnSend.Enabled = false;
                }
            }
        }
        #endregion

        #region 转发结果（成功、失败）点击
        /// <summary>
        /// Opens, or creates, the chat window for a clicked result item, centered on screen;
        /// nothing happens when no chat is found.
        /// </summary>
        void uc_FileSendForwardingResult_ResultItemClickEvent(RosterContactsArgs args)
        {
            if (args != null)
            {
                Chat chat = UtilsChat.GetChat(args.RosterJid.getBareJid(), args.ChatType);

                if (chat != null)
                {
                    frmChatBase openChatForm = UtilsForm.GetChatCreateForm(chat);
                    openChatForm.StartPosition = FormStartPosition.CenterScreen;
                    openChatForm.Show();
                }
            }
        }

        #endregion

        /// <summary>
        /// Completion callback from the progress control, which may arrive off the UI thread; hence
        /// each control access is marshalled through Invoke when required. It sends, then shows
        /// results, then raises FileForwardCompleted, then re-enables send.
        /// </summary>
        void fileSendForwarding_FileSendCompleted(List<FileTransferArgs> sendList)
        {
            if (_fileSendForwarding != null && !_fileSendForwarding.Disposing && !_fileSendForwarding.IsDisposed)
            {
                _fileSendForwarding.Dispose();
                _fileSendForwarding = null;
            }

            try
            {
                // The note is read on the UI thread because the text box belongs to it; the same
                // trimmed text goes to every recipient.
                string messageText = this.InvokeRequired ? (string)this.Invoke(new Func<string>(() => txtMessageText.Text.Trim())) : txtMessageText.Text.Trim();

                foreach (FileTransferArgs fileArgs in sendList)
                {
                    // Every recipient in each file's group gets a file message followed by a text
                    // message; one file and 3 contacts gives 6 sends.
                    foreach (RosterContactsArgs rosterArgs in fileArgs.FileSendGroupArgs.RosterContactsArgsList)
                    {
                        //发送文件
                        com.vision.smack.packet.XmppMessage xMessage = MessageScheduling.SendFileMessage(rosterArgs, fileArgs);

                        //发送文本
                        com.vision.smack.packet.XmppMessage xmppMessage = MessageScheduling.SendChatMessage(rosterArgs, com.vision.smack.packet.XmppMessageType.Chat, messageText);

                        AddOpenedChatForm(fileArgs, rosterArgs, xmppMessage, xMessage);

                    }
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        try
                        {
                            ShowOrHideMaskLayer(false);
                            ShowForwardingResult();
                        }
                        catch (NullReferenceException nre)
                        {
                            Loger.Error(nre);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    }));
                }
                else
                {
                    ShowOrHideMaskLayer(false);
                    ShowForwardingResult();
                }

                // Raised after ShowForwardingResult, with SendRosterList as it stands then, not
                // with the failed list.
                if (FileForwardCompleted != null)
                {
                    FileForwardCompleted.Invoke(this.SendRosterList, System.IO.Path.GetFileNameWithoutExtension(_filePath));
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        btnSend.Enabled = true;
                        lblUserCount.Text = "转发给以下联系人(0)";
                    }));
                }
                else
                {
                    btnSend.Enabled = true;
                    lblUserCount.Text = "转发给以下联系人(0)";
                }
            }
            catch (NullReferenceException nre)
            {
                Loger.Error(nre);
                lblUserCount.Text = "转发给以下联系人(0)";
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                lblUserCount.Text = "转发给以下联系人(0)";
            }
        }

        /// <summary>
        /// Updates a chat window only if one is already open for the contact. A one-to-one window
        /// gets the file control and the text message, a group room gets only the text message, and
        /// with no open window nothing happens.
        /// </summary>
        private void AddOpenedChatForm(FileTransferArgs fileArgs, RosterContactsArgs rosterArgs, com.vision.smack.packet.XmppMessage xmppMessage, com.vision.smack.packet.XmppMessage sendFileMsg)
        {
            frmChatBase chatForm = UtilsForm.GetChatOpenForm(UtilsChat.GetChat(rosterArgs.RosterJid.getBareJid(), rosterArgs.ChatType));

            if (chatForm != null)
            {
                if (chatForm is frmP2PChat)
                {
                    frmP2PChat chat = (frmP2PChat)chatForm;
                    chat.AddShowSendFileControl(fileArgs, sendFileMsg);

                    if (xmppMessage != null)
                    {
                        chat.AddShowMessage(xmppMessage);
                    }
                }
                else if (chatForm is frmChatRoom)
                {
                    frmChatRoom chat = (frmChatRoom)chatForm;

                    if (xmppMessage != null)
                    {
                        chat.AddShowMessage(xmppMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Cancel removes the progress control, the mask and any result panel, but leaves
        /// SendRosterList and the entries untouched, so the same selection can be sent again.
        /// </summary>
        private void uc_FileSendForwarding_FileSendCancel()
        {
            if (_fileSendForwarding != null && !_fileSendForwarding.Disposing && !_fileSendForwarding.IsDisposed)
            {
                _fileSendForwarding.Dispose();
                _fileSendForwarding = null;
            }

            ShowOrHideMaskLayer(false);

            if(_fileSendForwardingResult != null)
            {
                this.Controls.Remove(_fileSendForwardingResult);
                _fileSendForwardingResult.Dispose();
                _fileSendForwardingResult = null;
            }
        }

        /// <summary>
        /// On an upload error the result view is built from the current lists before the mask is
        /// removed, and these UI steps are marshalled to the UI thread when needed.
        /// </summary>
        private void uc_FileSendForwarding_FileRelayUploadError(Exception ex)
        {
            if (_fileSendForwarding != null && !_fileSendForwarding.Disposing && !_fileSendForwarding.IsDisposed)
            {
                _fileSendForwarding.Dispose();
                _fileSendForwarding = null;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    ShowForwardingResult();
                    ShowOrHideMaskLayer(false);
                }));
            }
            else
            {
                ShowForwardingResult();
                ShowOrHideMaskLayer(false);
            }
        }
       
        #region 发送中视图处理

        #region 发送文件

        /// <summary>
        /// Builds the progress control once, places it near the form's center and wires its three
        /// callbacks. The mask goes on first, then the control is placed above it. With an empty
        /// recipient list it returns after this setup, and no send starts.
        /// </summary>
        private void SendFileList()
        {
            if (_fileSendForwarding == null)
            {
                _fileSendForwarding = new UC_FileSendForwarding();

                _fileSendForwarding.BorderColor = Color.FromArgb(221, 221, 221);
                _fileSendForwarding.IsShowBorder = true;
                _fileSendForwarding.Location = new Point(136, 158);
                _fileSendForwarding.Size = new Size(320, 75);
                _fileSendForwarding.FileSendCompleted += new UC_FileSendForwarding.FileSendCompletedHandler(fileSendForwarding_FileSendCompleted);
                _fileSendForwarding.FileSendCancel += new UC_FileSendForwarding.FileSendCancelHandler(uc_FileSendForwarding_FileSendCancel);
                _fileSendForwarding.FileRelayUploadError += new UC_FileSendForwarding.FileRelayUploadErrorHandler(uc_FileSendForwarding_FileRelayUploadError);

                ShowOrHideMaskLayer(true);

                this.Controls.Add(_fileSendForwarding);
                // Child index 0 is the top of the z-order, so the control draws above the mask and
                // the panels.
                this.Controls.SetChildIndex(_fileSendForwarding, 0);
            }

            if (SendRosterList == null || SendRosterList.Count == 0)
            {
                return;
            }

            _fileSendForwarding.SendFile(SendRosterList, _filePath, _fileSize);
        }

        /// <summary>
        /// Show builds a PictureBox holding a screen capture of the client area; hide removes and
        /// disposes it and does nothing when no mask exists.
        /// </summary>
        void ShowOrHideMaskLayer(bool isShow)
        {
            if (isShow)
            {
                //新建蒙版层
                _picMask = new PictureBox();

                Size picMaskSize = new Size(this.Width - 2, this.Height - Padding.Top);

                // (1, 30) is panelLeft's location in the designer, and the capture starts at
                // panelLeft's screen position, so the picture lines up with the live controls
                // under it.
                _picMask.Location = new Point(1, 30);
                _picMask.Size = picMaskSize;

                //绘制蒙版层
                Bitmap layer = new Bitmap(picMaskSize.Width, picMaskSize.Height);
                Graphics g = Graphics.FromImage(layer);
                Point clientPoint = this.PointToScreen(panelLeft.Location);
                g.CopyFromScreen(clientPoint, new Point(0, 0), picMaskSize, CopyPixelOperation.SourceCopy);
                // Alpha 150 of 255 is about 59% white over the capture, which gives the dimmed
                // look.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Color.White)))
                {
                    g.FillRectangle(brush, 0, 0, this.Width, this.Height);
                }
                g.DrawImage(layer, 0, 0);

                _picMask.Image = layer;

                //释放资源
                g.Dispose();

                //显示蒙版层
                this.Controls.Add(_picMask);
                this.Controls.SetChildIndex(_picMask, 0);
            }
            else
            {
                if (_picMask != null)
                {
                    _picMask.Visible = isShow;
                    this.Controls.Remove(_picMask);
                    _picMask.Dispose();
                    _picMask = null;
                }
            }
        }

        /// <summary>
        /// Replaces the result panel with one that covers the area from the top padding down to the
        /// bottom bar, so the buttons stay usable. LoadData judges SendRosterList and refills the
        /// failed list, and its outcome sets the send caption that btnSend_Click reads.
        /// </summary>
        void ShowForwardingResult()
        {
            if (_fileSendForwardingResult != null)
            {
                this.Controls.Remove(_fileSendForwardingResult);
                _fileSendForwardingResult.Dispose();
                _fileSendForwardingResult = null;
            }

            _fileSendForwardingResult = new UC_FileSendForwardingResult();
            _fileSendForwardingResult.ResultItemClickEvent += new UC_FileSendForwardingResult.ResultItemClickHandler(uc_FileSendForwardingResult_ResultItemClickEvent);
            _fileSendForwardingResult.BackColor = Color.White;
            _fileSendForwardingResult.Location = new Point(1, Padding.Top);
            _fileSendForwardingResult.Size = new Size(this.Width - 2, this.Height - Padding.Top - panelBottom.Height);

            this.Controls.Add(_fileSendForwardingResult);
            this.Controls.SetChildIndex(_fileSendForwardingResult, 0);

            FileSendResult result = _fileSendForwardingResult.LoadData(SendRosterList, out _forwardingListFailed);

            switch (result)
            {
                case FileSendResult.AllSuccess:
                    {
                        btnSend.Text = "继续转发";
                        btnSend.Size = new Size(70, 26);
                        btnSend.Location = new Point(414, 4);
                    }
                    break;

                case FileSendResult.AllFailed:
                    {
                        btnSend.Text = "重新发送";
                        btnSend.Size = new Size(70, 26);
                        btnSend.Location = new Point(414, 4);
                    }
                    break;

                case FileSendResult.PortionFailed:
                    {
                        btnSend.Text = "续发失败联系人";
                        // The longer caption needs a wider button. Width 105 at x 379 keeps the
                        // right edge at 484, the same as width 70 at x 414.
                        btnSend.Size = new Size(105, 26);
                        btnSend.Location = new Point(379, 4);
                    }
                    break;
            }

            // The close caption changes for every outcome, including values the switch does not
            // list.
            btnClose.Text = "关闭";
        }

        #endregion

        #endregion

    }
}
