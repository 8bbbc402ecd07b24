/*
 * Shows one shared file of a group chat room as a row: its shortened name, uploader, upload time,
 * size and type icon, plus download/open, save-as and delete links. The constructor stores the
 * file info and the parent room window and fills the labels on the UI thread. The Load handler
 * then shows the delete link to managers or to the file's sharer. A download subscribes to the
 * parent room's completed, error and cancel events, builds a server-side file name and an
 * offline-file message, and hands both to the parent room, which does the transfer. The event
 * handlers filter on the file id, unsubscribe themselves and reset the links. A delete confirms
 * with the user, calls the share manager and raises FileDeleteCompleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.utils;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Forms;
using IMPP.Model.ChatRecord;
using SELTEVIK.IMPP.DAL;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    /// <summary>
    /// The parent room's receive events are not tied to one file, so each room event handler below
    /// compares the receiving control's MessageGuid with this control's file id before acting.
    /// </summary>
    public class UC_WorkGroupFileDownload : UserControl
    {
        /// <summary>
        /// The room window that runs the actual download, raises the completed, error and cancel
        /// events this control listens to, and is told when a completed download is handled.
        /// </summary>
        private frmReserveChatRoom _parentChatRoom { get; set; }

        /// <summary>
        /// Supplies the room JID used to address the offline-file message and to look up the remote
        /// server domain.
        /// </summary>
        private ChatRoom _chatRoom { get; set; }

        /// <summary>
        /// Together with the sender check in the Load handler, decides whether the delete link is
        /// shown.
        /// </summary>
        private bool _isManagerRole;

        /// <summary>
        /// Set only by a successful completion or by SyncFileDownLoadCompleted;
        /// FileDownloadUnSuccess compares its file name with a failed transfer to decide whether
        /// "打开" can be restored.
        /// </summary>
        private string _downloadedFilePath;

        /// <summary>
        /// Read once in the constructor and passed to both DeleteFile and saveDownloadFileInfo, so
        /// a room change after construction is not seen here.
        /// </summary>
        private string domain;

        /// <summary>
        /// 文件信息。
        /// </summary>
        public FileInfoDTO ServerFileInfo { get; set; }

        /// <summary>
        /// 获取或设置登录用户信息。
        /// </summary>
        private UserInfo _myUserInfo;

        /// <summary>
        /// 初始化群组共享文件下载控件。
        /// </summary>
        /// <param name="chatRoom">远程聊天室服务。</param>
        /// <param name="parentChatRoom">主聊天窗体。</param>
        public UC_WorkGroupFileDownload(ChatRoom chatRoom, frmReserveChatRoom parentChatRoom, FileInfoDTO fileInfo, bool isManagerRole)
        {
            // Must run first: LoadFileInfo and the Load handler write to the labels and links it
            // creates.
            this.InitializeComponent();
            this.ServerFileInfo = fileInfo;
            this._isManagerRole = isManagerRole;
            _parentChatRoom = parentChatRoom;
            _chatRoom = chatRoom;
            // The remaining setup is skipped if the control was disposed during creation.
            if (this.IsDisposed)
            {
                return;
            }
            // Its Jid is compared with the file's sender to show the delete link, and it is sent
            // when a completed download is recorded.
            this._myUserInfo = IMPPManager.Instance.UserInfo;
            domain = IMPP.Client.Framework.Config.ConfigPropertyManager.GetRemoteServerDomain(_chatRoom, ServerPropertyName.REMOTE.ToString());
            // File info is loaded on the UI thread.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the labels are filled before the constructor returns
                // either way.
                this.Invoke(new Action(() =>
                {
                    this.LoadFileInfo();
                }));
            }
            else
            {
                this.LoadFileInfo();
            }
            // The delete button's visibility is decided when the control loads.
            this.Load += new EventHandler(UC_WorkGroupFileDownload_Load);
        }

        private void UC_WorkGroupFileDownload_Load(object sender, EventArgs e)
        {
            // Overrides the designer's gray line colour with the application-wide colour each time
            // the control loads.
            lineBottom.LineColor = IMPPManager.LineColor;
            //仅群组管理员才有文件删除权限。文件分享者能够删除自己分享的文件。
            if (_isManagerRole || ServerFileInfo.sender == _myUserInfo.Jid)
            {
                // This is checked again before touching controls that may already be disposed.
                if (this.IsDisposed)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.lbtnDelete.Visible = true;
                    }));
                }
                else
                {
                    this.lbtnDelete.Visible = true;
                }
            }
        }

        /// <summary>
        /// 加载文件信息并显示。
        /// </summary>
        private void LoadFileInfo()
        {
            // The title label shows a shortened name (limit 25 passed to CaptureFileName); its
            // resulting width later decides where the size label goes.
            string shortFileName = UtilsText.CaptureFileName(this.ServerFileInfo.name, 25);
            lblFileTitle.Text = shortFileName;
            // The full name is split into lines for the tooltip using the title label's font, with
            // the values 250 and 20 passed as they stand.
            List<string> showFileNames = UtilsText.CaptureFileNameList(this.ServerFileInfo.name, 250, 20, lblFileTitle.Font);
            // A tooltip is set only when the split list of name lines is not empty.
            if (showFileNames.Count > 0)
            {
                // Aggregate without a seed throws on an empty list, which is why the count is
                // checked first; for example the lines "ab" and "cd" become "ab", a newline, then
                // "cd".
                toolTip.SetToolTip(lblFileTitle, showFileNames.Aggregate((a, b) => (a + Environment.NewLine + b)));
            }
            // The uploader name is shortened with a limit of 8; comparing lengths below detects
            // whether anything was cut.
            string personName = UtilsText.CapturePersonName(this.ServerFileInfo.senderName, 8);
            lblPersonName.Text = personName;
            // The full uploader name goes in a tooltip only when the shown name was shortened.
            if (this.ServerFileInfo.senderName.Length > personName.Length)
            {
                toolTip.SetToolTip(lblPersonName, this.ServerFileInfo.senderName);
            }
            
            // Replaces the designer placeholder text with the formatted send time from the file
            // info.
            lblUploadTime.Text = UtilsDateTime.getDTimeAll(this.ServerFileInfo.sendertime);
            // The labels are AutoSize, so the text must be set before the widths are read to place
            // the neighbouring label.
            lblUploadTime.Location = new Point(lblPersonName.Location.X + lblPersonName.Width, lblUploadTime.Location.Y);
            // The size text from GetFileSize is wrapped in parentheses before the label is moved
            // next to the title.
            lblFileSize.Text = "(" + UtilsFile.GetFileSize(this.ServerFileInfo.filesize) + ")";//比特--kb到Mb----Gb
            // The size label is placed right after the shortened title.
            lblFileSize.Location = new Point(lblFileTitle.Location.X + lblFileTitle.Width, lblFileSize.Location.Y);
            // The icon is chosen from the file name.
            Icon icon = SystemIcon.GetIcon(this.ServerFileInfo.name, true);//图标
            // The file-type icon replaces the designer's placeholder image in the picture box.
            picFileType.Image = icon.ToBitmap();

            //按钮文字判断
            ReceiveFileRecord record = IMPPDAL.Instance.SearchReceiveFile(this.ServerFileInfo.fileid);
            // With no local record, or a missing file, the button keeps or resets to "下载".
            if (record != null)
            {
                // The stored folder and file name are joined with a backslash.
                string filePath = record.FilePath + "\\" + record.FileName;
                // A local record alone is not enough; the file must still exist at the recorded
                // location for the link to read "打开".
                if (File.Exists(filePath))
                {
                    this.lbtnDownload.Text = "打开";
                    // The open path is kept in the save-as link's Tag and read back by
                    // lbtnDownload_Click; with no record it stays null.
                    this.lbtnSaveAs.Tag = filePath;
                }
                else
                {
                    // A record whose file is gone falls back to "下载", so the next click downloads
                    // again.
                    this.lbtnDownload.Text = "下载";
                }
            }
        }

        /// <summary>
        /// 点击文件下载。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbtnDownload_Click(object sender, EventArgs e)
        {
            if (this.lbtnDownload.Enabled == false)
            {
                return;
            }
            // The button text doubles as state: "打开" means a local copy is known, and
            // lbtnSaveAs.Tag holds its path.
            if (lbtnDownload.Text == "打开")
            {
                // If the text is "打开" but no path was stored in the Tag, the click does nothing.
                if (lbtnSaveAs.Tag != null)
                {
                    string path = lbtnSaveAs.Tag.ToString();
                    if (File.Exists(path))
                    {
                        // The local copy is opened in place; nothing is downloaded in this branch.
                        UtilsFile.OpenFile(path);
                    }
                    else
                    {
                        // The user is asked before anything changes; Cancel leaves the text at
                        // "打开" so the same prompt returns on the next click.
                        DialogResult ret = MessageBoxEx.Show("此文件已不存在，是否重新下载？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (ret == DialogResult.OK)
                        {
                            // This only resets the text, so the next click starts the download.
                            lbtnDownload.Text = "下载";
                        }
                    }
                }
            }
            else
            {
                // An empty path means the file is saved under its original name.
                this.FileDownload(string.Empty);
            }
        }

        /// <summary>
        /// 点击另存为。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbtnSaveAs_Click(object sender, EventArgs e)
        {
            // The dialog suggests the server-side file name and allows any extension.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "另存为";
            saveFileDialog.Filter = "所有文件(*.*)|*.*";
            saveFileDialog.FileName = this.ServerFileInfo.name;
            // Overwrite confirmation is turned off for the chosen path.
            saveFileDialog.OverwritePrompt = false;
            // Cancel does nothing; OK passes the full chosen path, which FileDownload forwards to
            // DownLoadFile as the save path.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.FileDownload(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// 资源文件下载。
        /// </summary>
        /// <param name="saveFilePath">文件另存为的路径。当为空时，则保存为原文件名</param>
        private void FileDownload(string saveFilePath)
        {
            // Save-as stays available while a download runs.
            this.lbtnSaveAs.Enabled = true;
            // Download stays disabled until the completed, error or cancel handler turns it back
            // on. The click handler returns early while it is disabled, so a second click cannot
            // start another transfer.
            this.lbtnDownload.Enabled = false;
            //文件接收事件绑定
            this._parentChatRoom.FileReceiveCompletedEvent += _parentChatRoom_FileReceiveCompletedEvent;
            this._parentChatRoom.FileReceiveErrorEvent += _parentChatRoom_FileReceiveErrorEvent;
            this._parentChatRoom.FileReceiveCancelEvent += _parentChatRoom_FileReceiveCancelEvent;

            // By default the file id itself is sent as the name of the file to fetch.
            string realFileName = ServerFileInfo.fileid;
            // A file id containing "-" is turned into a stored name: filepath + base name + "____"
            // + fileid + extension. For example, name "a.xlsx", fileid "x-1" and filepath "p/"
            // give "p/a____x-1.xlsx". Any other id is passed as it is.
            if (ServerFileInfo.fileid.Contains("-"))
            {
                // FileInfo is used only for Extension, which keeps the leading dot (".xlsx"); a
                // name with no extension adds nothing after the file id.
                FileInfo fi = new FileInfo(ServerFileInfo.name);
                realFileName = ServerFileInfo.filepath + Path.GetFileNameWithoutExtension(ServerFileInfo.name) + "____" + ServerFileInfo.fileid + fi.Extension;
            }
            // The message carries the room and sender addresses plus the path, name and size of
            // the file being requested.
            XmppMessage xmppMessage = this.GetXmppMessage();
            // This control's part ends here; the outcome arrives later through one of the three
            // room events subscribed above.
            this._parentChatRoom.DownLoadFile(this.ServerFileInfo.name, this.ServerFileInfo.filesize, realFileName, this.ServerFileInfo.senderName, xmppMessage, true, false, saveFilePath, true);
        }

        /// <summary>
        /// 文件离线消息
        /// </summary>
        /// <returns></returns>
        private XmppMessage GetXmppMessage()
        {
            //群聊文件消息转发接收方的消息from是：群JID/文件发送方JID；to是：群JID
            string from = _chatRoom.ChatRoomJid.getBareJid() + "/" + new Jid(ServerFileInfo.sender).getBareJid();
            // The message id is the server file id.
            XmppMessage xmppMessage = new XmppMessage(this.ServerFileInfo.fileid, from, _chatRoom.ChatRoomJid.getBareJid(), "groupchat");
            // The timestamp is taken at request time, not from the file's original send time.
            xmppMessage.Time = UtilsDateTime.GetOpenfireTime();
            // The body fields are joined by ";". For example, filepath "p/", name "a.txt" and size
            // 1024 give "OFFLINE_FILE_TRANSFER;p/;a.txt;1024".
            xmppMessage.body.text = "OFFLINE_FILE_TRANSFER;" + this.ServerFileInfo.filepath + ";" + this.ServerFileInfo.name + ";" + this.ServerFileInfo.filesize.ToString();
            return xmppMessage;
        }

        /// <summary>
        /// 下载文件完成事件，接收自远程聊天管理的事件。
        /// </summary>
        /// <param name="fileReceiveControl"></param>
        private void _parentChatRoom_FileReceiveCompletedEvent(UC_FileReceive fileReceiveControl)
        {
            // The room raises this for every file it receives; another file's completion is left
            // to that file's control.
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid != this.ServerFileInfo.fileid)
            {
                // Returning before unsubscribing keeps this handler attached, so the completion
                // for this file can still reach it.
                return;
            }
            // A null receive control skips the link update but still reaches the unsubscribe and
            // the parent notification below.
            if (fileReceiveControl != null)
            {
                string filePath = fileReceiveControl.FilePath;
                // The button switches to "打开" only when the received file really exists on disk.
                if (!string.IsNullOrWhiteSpace(filePath)&&File.Exists(filePath))
                {
                    this.lbtnDownload.Enabled = true;
                    this.lbtnDownload.Text = "打开";
                    // Refresh repaints the link at once instead of waiting for the next paint
                    // cycle.
                    this.lbtnDownload.Refresh();
                    this.lbtnSaveAs.Enabled = true;
                    // Remembered so that a later failed or cancelled transfer of the same name can
                    // restore "打开".
                    this._downloadedFilePath = filePath;
                    this.lbtnSaveAs.Tag = filePath;
                    // The download is recorded on the server under the file id, the current user's
                    // JID and the room's domain.
                    WorkGroupFileShareManager.GetInstance().saveDownloadFileInfo(this.ServerFileInfo.fileid,this._myUserInfo.Jid, domain);
                }
            }
            // Only the completed handler is removed here; the error and cancel handlers stay
            // attached until one of them fires for this file.
            this._parentChatRoom.FileReceiveCompletedEvent -= _parentChatRoom_FileReceiveCompletedEvent;
            // The parent is told the file id and local path once this control has handled
            // completion.
            this._parentChatRoom.PublishDownLoadFileCompletedEvnet(this.ServerFileInfo.fileid, fileReceiveControl.FilePath);
        }

        /// <summary>
        /// 其他地方触发的文件下载完成事件。文件下载按钮同步。
        /// </summary>
        /// <param name="downloadFilePath"></param>
        public void SyncFileDownLoadCompleted(string downloadFilePath)
        {
            // Gives the links the same state a completed download would, but sends no server
            // record and no parent notification; an empty or missing path changes nothing.
            if (!string.IsNullOrWhiteSpace(downloadFilePath) && File.Exists(downloadFilePath))
            {
                this.lbtnDownload.Enabled = true;
                this.lbtnDownload.Text = "打开";
                this.lbtnDownload.Refresh();
                this.lbtnSaveAs.Enabled = true;
                this._downloadedFilePath = downloadFilePath;
                this.lbtnSaveAs.Tag = downloadFilePath;
            }
        }

        /// <summary>
        /// 文件接收出错事件，接收自远程聊天室服务
        /// </summary>
        /// <param name="ex">异常对象</param>
        private void _parentChatRoom_FileReceiveErrorEvent(UC_FileReceive fileReceiveControl, Exception ex)
        {
            // Same file-id filter as the completed handler; a null receive control is treated as
            // belonging to this file.
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid != this.ServerFileInfo.fileid)
            {
                return;
            }
            // The handler removes itself before the links are reset.
            this._parentChatRoom.FileReceiveErrorEvent -= _parentChatRoom_FileReceiveErrorEvent;
            // Error and cancel end in the same link reset, so they behave alike from the user's
            // view.
            this.FileDownloadUnSuccess(fileReceiveControl);
        }

        /// <summary>
        /// 取消接收文件事件，接收自远程聊天室服务。
        /// </summary>
        private void _parentChatRoom_FileReceiveCancelEvent(UC_FileReceive fileReceiveControl)
        {
            // Same file-id filter as the other two room event handlers.
            if (fileReceiveControl != null && fileReceiveControl.MessageGuid != this.ServerFileInfo.fileid)
            {
                return;
            }
            this._parentChatRoom.FileReceiveCancelEvent -= _parentChatRoom_FileReceiveCancelEvent;
            this.FileDownloadUnSuccess(fileReceiveControl);
        }

        /// <summary>
        /// 文件下载失败后恢复【下载】按钮可用
        /// </summary>
        private void FileDownloadUnSuccess(UC_FileReceive fileReceiveControl)
        {
            //在下载还未完成时，其他用户又重新下载了此文件
            if (this.InvokeRequired)
            {
                // The room events may be raised off the UI thread, so the link is re-enabled
                // through Invoke when needed.
                this.Invoke(new Action(() =>
                {
                    this.lbtnDownload.Enabled = true;
                }));
            }
            else
            {
                this.lbtnDownload.Enabled = true;
            }
            // Without a receive control there is no file name to compare, so only the download
            // link is re-enabled.
            if (fileReceiveControl != null)
            {
                string downloadedFilePathFileName = string.Empty;
                // If nothing has been downloaded yet, an empty name is compared, so the button
                // text stays as it is.
                if (!string.IsNullOrWhiteSpace(this._downloadedFilePath))
                {
                    // Only the last path segment is compared, for example "D:\docs\a.txt" gives
                    // "a.txt".
                    downloadedFilePathFileName = Path.GetFileName(this._downloadedFilePath);
                }
                // If the transfer that failed or was cancelled has the same name as the copy
                // already downloaded, that copy is still usable, so "打开" is restored.
                if (object.Equals(downloadedFilePathFileName, fileReceiveControl.ShowFileName))
                {
                    this.lbtnDownload.Text = "打开";
                    this.lbtnDownload.Refresh();
                    this.lbtnSaveAs.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 点击删除文件事件。
        /// </summary>
        public delegate void FileDeleteCompletedHandler(UC_WorkGroupFileDownload fileDownload);

        /// <summary>
        /// 点击删除文件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbtnDelete_Click(object sender, EventArgs e)
        {
            // The default button is Cancel, so pressing Enter does not delete the file.
            if(MessageBoxEx.Show("你确定要删除文件“"+ServerFileInfo.name+"”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // The server deletion uses the file id and the domain read in the constructor.
                WorkGroupFileShareManager.GetInstance().DeleteFile(ServerFileInfo.fileid,domain);
                // Listeners are told once DeleteFile has returned.
                if (FileDeleteCompleted != null)
                {
                    // Subscribers get this control itself as the argument.
                    FileDeleteCompleted(this);
                }
            }             
        }

        /// <summary>
        /// 文件删除成功事件。
        /// </summary>
        public event FileDeleteCompletedHandler FileDeleteCompleted;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so disposing it also
            // releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_WorkGroupFileDownload));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.panelTop = new IMPP.UI.SkinControl.SkinPanel();
            this.panelFileType = new IMPP.UI.SkinControl.SkinPanel();
            this.picFileType = new IMPP.UI.SkinControl.SkinPictureBox();
            this.lblUploadTime = new IMPP.UI.SkinControl.SkinLabel();
            this.lblFileSize = new IMPP.UI.SkinControl.SkinLabel();
            this.lblPersonName = new IMPP.UI.SkinControl.SkinLabel();
            this.lblFileTitle = new IMPP.UI.SkinControl.SkinLabel();
            this.panelBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.lbtnDelete = new IMPP.UI.SkinControl.SkinLabel();
            this.lbtnSaveAs = new IMPP.UI.SkinControl.SkinLabel();
            this.lbtnDownload = new IMPP.UI.SkinControl.SkinLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lineBottom = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            this.panel1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelFileType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picFileType).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panel1.Controls.Add(this.panelTop);
            this.panel1.Controls.Add(this.panelBottom);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DownBack = null;
            this.panel1.Location = new System.Drawing.Point(0, 5);
            this.panel1.MouseBack = null;
            this.panel1.Name = "panel1";
            this.panel1.NormlBack = null;
            this.panel1.Size = new System.Drawing.Size(320, 73);
            this.panel1.TabIndex = 8;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelTop.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelTop.Controls.Add(this.panelFileType);
            this.panelTop.Controls.Add(this.lblUploadTime);
            this.panelTop.Controls.Add(this.lblFileSize);
            this.panelTop.Controls.Add(this.lblPersonName);
            this.panelTop.Controls.Add(this.lblFileTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.DownBack = null;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.MouseBack = null;
            this.panelTop.Name = "panelTop";
            this.panelTop.NormlBack = null;
            this.panelTop.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelTop.Size = new System.Drawing.Size(320, 45);
            this.panelTop.TabIndex = 1;
            // 
            // panelFileType
            // 
            this.panelFileType.BackColor = System.Drawing.Color.Transparent;
            this.panelFileType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelFileType.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelFileType.Controls.Add(this.picFileType);
            this.panelFileType.DownBack = null;
            this.panelFileType.Location = new System.Drawing.Point(8, 5);
            this.panelFileType.Margin = new System.Windows.Forms.Padding(0);
            this.panelFileType.MouseBack = null;
            this.panelFileType.Name = "panelFileType";
            this.panelFileType.NormlBack = null;
            this.panelFileType.Size = new System.Drawing.Size(32, 35);
            this.panelFileType.TabIndex = 0;
            // 
            // picFileType
            // 
            this.picFileType.BackColor = System.Drawing.Color.Transparent;
            this.picFileType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFileType.Image = ((System.Drawing.Image)(resources.GetObject("picFileType.Image")));
            this.picFileType.Location = new System.Drawing.Point(0, 0);
            this.picFileType.Margin = new System.Windows.Forms.Padding(0);
            this.picFileType.Name = "picFileType";
            this.picFileType.Size = new System.Drawing.Size(32, 35);
            this.picFileType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFileType.TabIndex = 8;
            this.picFileType.TabStop = false;
            // 
            // lblUploadTime
            // 
            this.lblUploadTime.AutoSize = true;
            this.lblUploadTime.BackColor = System.Drawing.Color.Transparent;
            this.lblUploadTime.BorderColor = System.Drawing.Color.White;
            this.lblUploadTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUploadTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblUploadTime.Location = new System.Drawing.Point(100, 25);
            this.lblUploadTime.Name = "lblUploadTime";
            this.lblUploadTime.Size = new System.Drawing.Size(126, 17);
            this.lblUploadTime.TabIndex = 1;
            this.lblUploadTime.Text = "2015-01-17 08:45:72";
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.BackColor = System.Drawing.Color.Transparent;
            this.lblFileSize.BorderColor = System.Drawing.Color.White;
            this.lblFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblFileSize.Location = new System.Drawing.Point(172, 4);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(60, 17);
            this.lblFileSize.TabIndex = 1;
            this.lblFileSize.Text = "(1.25MB)";
            // 
            // lblPersonName
            // 
            this.lblPersonName.AutoSize = true;
            this.lblPersonName.BackColor = System.Drawing.Color.Transparent;
            this.lblPersonName.BorderColor = System.Drawing.Color.White;
            this.lblPersonName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPersonName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblPersonName.Location = new System.Drawing.Point(43, 25);
            this.lblPersonName.Name = "lblPersonName";
            this.lblPersonName.Size = new System.Drawing.Size(59, 17);
            this.lblPersonName.TabIndex = 0;
            this.lblPersonName.Text = "西门吹雪.";
            // 
            // lblFileTitle
            // 
            this.lblFileTitle.AutoSize = true;
            this.lblFileTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFileTitle.BorderColor = System.Drawing.Color.White;
            this.lblFileTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileTitle.Location = new System.Drawing.Point(43, 4);
            this.lblFileTitle.Name = "lblFileTitle";
            this.lblFileTitle.Size = new System.Drawing.Size(104, 17);
            this.lblFileTitle.TabIndex = 0;
            this.lblFileTitle.Text = "产中展示说明.xlsx";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBottom.Controls.Add(this.lbtnDelete);
            this.panelBottom.Controls.Add(this.lbtnSaveAs);
            this.panelBottom.Controls.Add(this.lbtnDownload);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.DownBack = null;
            this.panelBottom.Location = new System.Drawing.Point(0, 45);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.MouseBack = null;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.NormlBack = null;
            this.panelBottom.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelBottom.Size = new System.Drawing.Size(320, 25);
            this.panelBottom.TabIndex = 1;
            // 
            // lbtnDelete
            // 
            this.lbtnDelete.BackColor = System.Drawing.Color.Transparent;
            this.lbtnDelete.BorderColor = System.Drawing.Color.White;
            this.lbtnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbtnDelete.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDelete.Location = new System.Drawing.Point(131, 4);
            this.lbtnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnDelete.Name = "lbtnDelete";
            this.lbtnDelete.Size = new System.Drawing.Size(32, 17);
            this.lbtnDelete.TabIndex = 0;
            this.lbtnDelete.TabStop = true;
            this.lbtnDelete.Text = "删除";
            this.lbtnDelete.Visible = false;
            this.lbtnDelete.Click += new System.EventHandler(this.lbtnDelete_Click);
            // 
            // lbtnSaveAs
            // 
            this.lbtnSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.lbtnSaveAs.BorderColor = System.Drawing.Color.White;
            this.lbtnSaveAs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbtnSaveAs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnSaveAs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.Location = new System.Drawing.Point(81, 4);
            this.lbtnSaveAs.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnSaveAs.Name = "lbtnSaveAs";
            this.lbtnSaveAs.Size = new System.Drawing.Size(44, 17);
            this.lbtnSaveAs.TabIndex = 0;
            this.lbtnSaveAs.TabStop = true;
            this.lbtnSaveAs.Text = "另存为";
            this.lbtnSaveAs.Click += new System.EventHandler(this.lbtnSaveAs_Click);
            // 
            // lbtnDownload
            // 
            this.lbtnDownload.AutoSize = true;
            this.lbtnDownload.BackColor = System.Drawing.Color.Transparent;
            this.lbtnDownload.BorderColor = System.Drawing.Color.White;
            this.lbtnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbtnDownload.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownload.Location = new System.Drawing.Point(42, 4);
            this.lbtnDownload.Margin = new System.Windows.Forms.Padding(0);
            this.lbtnDownload.Name = "lbtnDownload";
            this.lbtnDownload.Size = new System.Drawing.Size(32, 17);
            this.lbtnDownload.TabIndex = 0;
            this.lbtnDownload.TabStop = true;
            this.lbtnDownload.Text = "下载";
            this.lbtnDownload.Click += new System.EventHandler(this.lbtnDownload_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lineBottom);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 70);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(320, 3);
            this.panel2.TabIndex = 1;
            // 
            // lineBottom
            // 
            this.lineBottom.BackColor = System.Drawing.Color.Transparent;
            this.lineBottom.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lineBottom.LineHeight = 1;
            this.lineBottom.Location = new System.Drawing.Point(9, 0);
            this.lineBottom.Margin = new System.Windows.Forms.Padding(0);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Size = new System.Drawing.Size(309, 3);
            this.lineBottom.TabIndex = 14;
            // 
            // UC_WorkGroupFileDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CausesValidation = false;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(325, 78);
            this.Name = "UC_WorkGroupFileDownload";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.Size = new System.Drawing.Size(325, 78);
            this.panel1.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelFileType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container created in InitializeComponent; the tooltip is added to it and is released
        /// with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fills the whole control and holds the top info panel, the bottom link panel and the
        /// separator panel.
        /// </summary>
        protected IMPP.UI.SkinControl.SkinPanel panel1;
        private SkinLabel lblFileSize;
        private SkinLabel lblFileTitle;
        private SkinLabel lblUploadTime;
        private SkinLabel lblPersonName;
        private SkinPanel panelBottom;
        private SkinLabel lbtnDelete;
        private SkinLabel lbtnSaveAs;
        /// <summary>
        /// Acts as the download or open link; its Text and Enabled values carry the download state
        /// used by the click handler.
        /// </summary>
        private SkinLabel lbtnDownload;
        private ToolTip toolTip;
        private SkinPictureBox picFileType;
        private SkinPanel panelTop;
        private SkinPanel panelFileType;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Public so its colour can be set from outside; the Load handler also resets it to the
        /// application line colour.
        /// </summary>
        public IMPP.UI.SkinControl.SkinLine.SkinLine lineBottom;

    }
}
