/*
 * Shows one incoming file in a chat and lets the user accept it into the receive folder, save it
 * elsewhere, or cancel. The constructor looks up a TCP receiver by the message's FileGuid. If one
 * exists, accepting hands the chosen path to that receiver; otherwise an OffLineFileRecv downloads
 * the file on a background thread. Progress, completion, cancellation and errors from either
 * source are forwarded to this control's labels, progress bar and public events. AcceptFile must
 * run before completion, because the completion handlers read the FilePath it sets, and directory
 * transfers arrive as an archive that is unpacked once they complete.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.TCPFileManage;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.offline;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.UI;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 离线文件接收控件
    /// </summary>
    public partial class UC_FileReceive : UC_FileBase
    {
        /// <summary>
        /// 文件接收事件
        /// </summary>
        public event FileReceiveStartHandler FileReceiveStartEvent;
        /// <summary>
        /// Signature of FileReceiveStartEvent, which AcceptFile raises with no arguments right
        /// after it starts either kind of transfer.
        /// </summary>
        public delegate void FileReceiveStartHandler();

        /// <summary>
        /// 文件接收完成事件
        /// </summary>
        public event FileReceiveCompletedHandler FileReceiveCompleted;
        /// <summary>
        /// Completion handlers receive this control itself; FilePath has been set by the time the
        /// event is raised.
        /// </summary>
        public delegate void FileReceiveCompletedHandler(UC_FileReceive fileReceiveControl);

        /// <summary>
        /// 文件接收取消事件
        /// </summary>
        public event FileReceiveCancelHandler FileReceiveCancel;
        /// <summary>
        /// saveCancelTip carries the value of SaveCancelTip at the moment of cancelling, so
        /// subscribers can decide whether to show a cancel notice.
        /// </summary>
        public delegate void FileReceiveCancelHandler(UC_FileReceive fileReceiveControl, bool saveCancelTip);

        /// <summary>
        /// 文件接收异常事件
        /// </summary>
        public event FileReceiveErrorHandler FileReceiveError;
        public delegate void FileReceiveErrorHandler(UC_FileReceive fileReceiveControl, Exception ex);

        /// <summary>
        /// 文件接收拒绝事件
        /// </summary>
        public delegate void FileReceiveRejectHandler(UC_FileReceive fileReceiveControl);

        /// <summary>
        /// 转为离线文件接收事件
        /// </summary>
        public event Action<UC_FileReceive> RecvToOfflineFile;

        /// <summary>
        /// 对方取消发送文件事件
        /// </summary>
        public event Action<UC_FileReceive> RecvCancelSendFile;

        /// <summary>
        /// 文件接收服务端对象
        /// </summary>
        private OffLineFileRecv _fileReceiveControl = null;

        /// <summary>
        /// 发送用户名称
        /// </summary>
        public string SenderNick { get; set; }


        /// <summary>
        /// 文件接受者
        /// </summary>
        private com.vision.smack.Chat _chat { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public com.vision.smack.packet.XmppMessage Message { set; get; }

        /// <summary>
        /// 远端给出的文件名，根据此文件名能获取远端对应的文件
        /// </summary>
        private string _remoteFileName { get; set; }



        /// <summary>
        /// Tcp接受对象;
        /// </summary>
        private TcpReceiverInfo _tcpRecvInfo = null;


        /// <summary>
        /// 显示的文件名
        /// </summary>
        public string ShowFileName { get; private set; }


        /// <summary>
        /// 保存超链接的XMPP消息对象
        /// </summary>
        private com.vision.smack.packet.XmppMessage _msg;

        /// <summary>
        /// 结果取消之后是否提示“对方取消文件发送”或“您已取消文件传输”
        /// </summary>
        public bool SaveCancelTip { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 是否开始下载文件
        /// </summary>
        public bool IsDownloadingStart { get; set; }

        /// <summary>
        /// 对方是否漫游
        /// </summary>
        public bool IsRoam { get; set; }

        /// <summary>
        /// 是否添加接收文件文字到聊天记录富文本框中
        /// </summary>
        public bool IsAddReceiveRichTextBox { get; set; } = true;

        /// <summary>
        /// message must not be null, since its FileType and id are read before the later null
        /// check. Whether this control uses TCP or an offline download is decided here by the
        /// receiver lookup below.
        /// </summary>
        public UC_FileReceive(com.vision.smack.Chat chat, string showFileName, long fileSize, string remoteFileName, string senderNick, com.vision.smack.packet.XmppMessage message)
        {
            this.InitializeComponent();
            this.BackColor = IMPPManager.SessionColor;

            _chat = chat;
            _remoteFileName = remoteFileName;
            this.ShowFileName = showFileName;
            this.FileSize = fileSize;

            this.FileType = message.FileType;
            this.SenderNick = senderNick;
            this.Message = message;
            this.MessageGuid = message.id;

            picFileTransferState.Image = ResManager<Image>.Resource("file_transfer_receive");
            SaveCancelTip = true;

            // The label shows a name shortened with a limit of 28; the full name stays available
            // through the tooltip set below.
            string fileName = UtilsText.CaptureFileName(showFileName, 28, true);
            lblFileName.Text = fileName;
            lblFileSize.Text = UtilsFile.GetFileSize(fileSize);

            lblTime.Text = IMPP.Helper.Utils.UtilsDateTime.GetTime(IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime());


            // Directories get a fixed resource image, and any other type gets the system icon
            // associated with its file name.
            if (FileType == com.vision.smack.packet.FileTransferType.Directory)
            {
                picFileType.Image = ResManager<Image>.Resource("file_transfer_send_directory");
            }
            else
            {
                Icon fileIcon = SystemIcon.GetIcon(showFileName, true);
                picFileType.Image = fileIcon.ToBitmap();
            }

            toolTip1.SetToolTip(lblFileName, showFileName);

            this._msg = message;
            if (this._msg != null)
            {
                if (this._msg is com.vision.smack.packet.TCPManage.TCPFileMessage)
                {
                    com.vision.smack.packet.TCPManage.TCPFileMessage tempMsg = (com.vision.smack.packet.TCPManage.TCPFileMessage)this._msg;

                    // A receiver registered under the message's FileGuid makes this a TCP
                    // transfer, and its events are wired to this control's handlers. With no
                    // match, _tcpRecvInfo stays null and AcceptFile takes the offline path.
                    _tcpRecvInfo = TCPFileManager.GetRecvInfoByGuid(tempMsg.FileGuid);

                    if (_tcpRecvInfo != null)
                    {
                        _tcpRecvInfo.RecvCompeleted += TagRecvTcpInfo_RecvCompeleted;//传输完成
                        _tcpRecvInfo.RecvProgress += TagRecvTcpInfo_RecvProgress;//传输进度变化
                        _tcpRecvInfo.RecvError += TagRecvTcpInfo_RecvError;//传输出错
                        _tcpRecvInfo.RecvCancel += TagRecvInfo_RecvCancel;//传输取消
                        _tcpRecvInfo.RecvToOfflineFile += _tcpRecvInfo_RecvToOfflineFile;
                        _tcpRecvInfo.RecvCancelSendFile += _tcpRecvInfo_RecvCancelSendFile;
                    }
                }
            }
        }

        /// <summary>
        /// 接收文件(双击保存在接收文件夹下)
        /// </summary>
        private void lbtnAccept_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing no path makes AcceptFile use the configured receive folder.
            this.AcceptFile();
            Loger.Info("接收文件");
        }

        /// <summary>
        /// 另存为
        /// </summary>
        private void lbtnSaveAs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveFileDialog saveImageDialog = new SaveFileDialog();
            saveImageDialog.Title = "另存为";
            saveImageDialog.Filter = "所有文件(*.*)|*.*";
            saveImageDialog.FileName = this.ShowFileName;
            // Overwrite prompting is off because AcceptFile never overwrites: it moves to a free
            // name when the chosen file already exists.
            saveImageDialog.OverwritePrompt = false;
            if (saveImageDialog.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(saveImageDialog.FileName))
                {
                    AcceptFile(saveImageDialog.FileName);
                }
                else
                {
                    MessageBoxEx.Show("文件名不能为空！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void lbtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // On the TCP path _fileReceiveControl is null, so Cancel raises FileReceiveCancel
            // itself and the receiver is then cancelled here as well. On the offline path Cancel
            // stops the download and _tcpRecvInfo is null.
            this.Cancel();

            if (_tcpRecvInfo != null)
            {
                _tcpRecvInfo.Cancel();
            }
        }

        /// <summary>
        /// 接收文件
        /// </summary>
        /// <param name="localFilePath">要保存文件的本地路径，格式 D:\ttt\t.doc </param>
        /// <param name="isAutoAccept">是否第二次自动接收</param>
        public void AcceptFile(string localFilePath = null, bool isAutoAccept = false)
        {
            // Both catch blocks only log, so a failure to start is never reported to the caller or
            // through FileReceiveError.
            try
            {
                //未确定保存路径，使用默认接收保存路径
                if (String.IsNullOrWhiteSpace(localFilePath))
                {
                    // Path.GetFileName strips any directory part from the sender's name, so the
                    // file is placed directly in the receive folder.
                    FilePath = ConfigSystemManager.GetReceiveFileSavePath() + Path.GetFileName(this.ShowFileName);
                }
                else
                {
                    FilePath = localFilePath;
                }
                // '*' is not allowed in Windows file names, so it is replaced with '#'.
                FilePath = FilePath != null ? FilePath.Replace('*', '#') : FilePath;

                int i = 0;

                //处理保存路径重名问题
                string oldPath = FilePath;
                FileInfo o = new FileInfo(oldPath);
                // Adds an increasing counter until the path names neither an existing file nor an
                // existing folder. With D:\recv\a.doc and D:\recv\a (1).doc present, the result is
                // D:\recv\a (2).doc; the counter is always applied to the original name, never
                // stacked.
                while ((File.Exists(FilePath) && !String.IsNullOrWhiteSpace(oldPath)) || Directory.Exists(FilePath))
                {
                    i = i + 1;
                    FilePath = o.Directory + "\\" + Path.GetFileNameWithoutExtension(oldPath) + string.Format(" ({0})", i) + o.Extension;
                }

                if (FileType == com.vision.smack.packet.FileTransferType.Directory)
                {
                    // For directory transfers the remote name's extension is appended after the
                    // uniqueness check. For example, the archive is saved as D:\recv\proj.zip when
                    // the remote name ends in .zip, and the completion handlers rely on this path.
                    FilePath += Path.GetExtension(this._remoteFileName);
                }

                //要使用TCP传输接口(TCPFileManager.RequestFileTransfer(...))
                if (_tcpRecvInfo != null)
                {
                    //TCP连接已建立(具体看通道调用方法)
                    this.AcceptTcpFile(isAutoAccept);
                    // As for an offline file, the receive has started and only cancel stays offered.
                    this.IsDownloadingStart = true;
                    // The start is announced and the accept links are hidden even if AcceptTcpFile
                    // failed, because that method discards its exceptions.
                    if (FileReceiveStartEvent != null)
                    {
                        FileReceiveStartEvent();
                    }
                    lbtnAccept.Visible = false;
                    lbtnSaveAs.Visible = false;
                }
                else
                {
                    // Handlers are attached before the thread starts, so no early progress or
                    // completion event is missed.
                    _fileReceiveControl = new OffLineFileRecv(_chat, this._remoteFileName, FilePath, this.FileSize);
                    _fileReceiveControl.FileDownloadProgress += new OffLineFileRecv.FileDownloadProgressHandler(_FileReceiveControl_FileDownloadProgress);
                    _fileReceiveControl.FileDownloadCompleted += new OffLineFileRecv.FileDownloadCompletedHandler(_FileReceiveControl_FileDownloadCompleted);
                    _fileReceiveControl.FileDownloadCancel += new OffLineFileRecv.FileDownloadCancelHandler(_FileReceiveControl_FileDownloadCancel);
                    _fileReceiveControl.FileDownloadError += new OffLineFileRecv.FileDownloadErrorHandler(_FileReceiveControl_FileDownloadError);

                    this.IsDownloadingStart = true;
                    if (FileReceiveStartEvent != null)
                    {
                        FileReceiveStartEvent();
                    }

                    // The download runs on a background STA thread that gets FileSize as its start
                    // argument; because it is a background thread, it does not keep the process
                    // alive at exit.
                    Thread thrdRFile = new Thread(_fileReceiveControl.recvFile);
                    thrdRFile.SetApartmentState(ApartmentState.STA);
                    thrdRFile.IsBackground = true;
                    thrdRFile.Start(this.FileSize);

                    // 添加离线文件消息内容
                    if (this._chat is com.vision.smack.muc.ChatRoom)
                    {
                        // Only group chats have the file message written to the chat record
                        // database here.
                        ChatRecordDbHelper.AddGroupFileMessage(
                                this._chat as com.vision.smack.muc.ChatRoom,
                                 Message);
                    }

                    // Once downloading starts, cancelling is the only action left on offer.
                    lbtnCancel.Text = "取消";
                    lbtnAccept.Visible = false;
                    lbtnSaveAs.Visible = false;
                }

            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Info(ex);
            }
        }


        /// <summary>
        /// 取消文件接收或文件传输
        /// </summary>
        public override void Cancel()
        {
            // Once an offline download exists, cancelling goes through it, and FileReceiveCancel
            // is raised later by its FileDownloadCancel event. Before that, or on the TCP path,
            // the event is raised here directly.
            if (_fileReceiveControl != null)
            {
                _fileReceiveControl.Cancel();
            }
            else//如果是接收文件的时候取消，直接触发相应的方法
            {
                if (FileReceiveCancel != null)
                {
                    FileReceiveCancel(this, this.SaveCancelTip);
                }
            }
        }


        /// <summary>
        /// 文件接收进度更新代理事件处理
        /// </summary>
        /// <param name="percent">传输进度百分比</param>
        /// <param name="allSize">文件大小</param>
        /// <param name="receiveSize">已接收大小</param>
        private void _FileReceiveControl_FileDownloadProgress(int percent, double allSize, double receiveSize)
        {
            // The percent is recomputed from the byte counts and the percent argument is ignored.
            // A zero total shows 100, so the division cannot produce NaN or infinity, which
            // Convert.ToInt32 would reject. For 512 of 2048 bytes the bar reads 25.
            int pressValue = allSize == 0 ? 100 : Convert.ToInt32(100 * receiveSize / allSize);
            string fileSizeValue = UtilsFile.GetFileSize(receiveSize)+"/"+UtilsFile.GetFileSize(allSize);
            fileSizeValue += " ";

            // The downloader calls this from its worker thread, so control updates are marshalled
            // with Invoke, which blocks the worker until the UI thread applies them.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    progressBar1.Value = pressValue;
                    lblFileSize.Text = fileSizeValue;
                }));
            }
            else
            {
                progressBar1.Value = pressValue;
                lblFileSize.Text = fileSizeValue;
            }
        }

        /// <summary>
        /// 接收文件传输完成代理事件处理
        /// </summary>
        private void _FileReceiveControl_FileDownloadCompleted(string saveedFileName)
        {
            // Nothing happens here, including unpacking a directory archive, unless a
            // FileReceiveCompleted subscriber exists. The event itself is raised on the thread
            // that reported completion, not on the UI thread.
            if (FileReceiveCompleted != null)
            {
                if (FileType == com.vision.smack.packet.FileTransferType.Directory)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke((Action)(() =>
                        {
                            lblFileSize.Text = "正在解析文件，请稍后…";
                        }));
                    }
                    else
                    {
                        lblFileSize.Text = "正在解析文件，请稍后…";
                    }

                    try
                    {
                        // For directories the archive is the file at FilePath itself, including
                        // the extension added in AcceptFile.
                        string zipFile = Path.GetDirectoryName(FilePath).TrimEnd('\\') + "\\" + Path.GetFileNameWithoutExtension(FilePath);

                        if (FileType == com.vision.smack.packet.FileTransferType.Directory)
                        {
                            zipFile = Path.GetDirectoryName(FilePath).TrimEnd('\\') + "\\" + Path.GetFileName(FilePath);
                        }

                        //含扩展名的路径
                        string zipFileNew = UtilsFile.GetNewPathForDupes(zipFile);

                        // When GetNewPathForDupes returns a different path, the archive is moved
                        // there first; it is then passed to UncompressFiles with FilePath as the
                        // target argument and deleted.
                        if (zipFile != zipFileNew)
                        {
                            File.Move(zipFile, zipFileNew);
                        }

                        UtilsFile.UncompressFiles(zipFileNew, FilePath, true, true);
                        UtilsFile.DeleteFile(zipFileNew, false);
                    }
                    catch (NullReferenceException ex)
                    {
                        // Extraction failures are reported through FileReceiveError, and execution
                        // still goes on to raise FileReceiveCompleted.
                        if (FileReceiveError != null)
                        {
                            FileReceiveError(this, ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (FileReceiveError != null)
                        {
                            FileReceiveError(this, ex);
                        }
                    }
                }
                else
                {
                    // For plain files, the path reported by the downloader replaces the one chosen
                    // in AcceptFile.
                    FilePath = saveedFileName;
                }

                if (FileReceiveCompleted != null)
                {
                    FileReceiveCompleted(this);
                }
            }
        }

        /// <summary>
        /// 接收文件传输取消代理事件处理
        /// </summary>
        private void _FileReceiveControl_FileDownloadCancel()
        {
            // An offline cancel reaches subscribers with the current SaveCancelTip.
            if (FileReceiveCancel != null)
            {
                FileReceiveCancel(this, SaveCancelTip);
            }
        }

        /// <summary>
        /// 接收文件传输错误代理事件处理
        /// </summary>
        /// <param name="ex">发生异常信息</param>
        private void _FileReceiveControl_FileDownloadError(Exception ex)
        {
            if (FileReceiveError != null)
            {
                FileReceiveError(this, ex);
            }
        }


        /// <summary>
        /// 接收Tcp文件
        /// </summary>
        private void AcceptTcpFile(bool isAutoAccept)
        {
            // Exceptions from the receiver's Accept are discarded here, so AcceptFile goes on as
            // if the transfer had started.
            try
            {
                _tcpRecvInfo.Accept(FilePath, isAutoAccept);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tcp接收取消
        /// </summary>
        private void TagRecvInfo_RecvCancel()
        {
            // A cancel reported by the TCP receiver reaches subscribers the same way as an offline
            // cancel.
            if (FileReceiveCancel != null)
            {
                FileReceiveCancel(this, this.SaveCancelTip);
            }
        }

        /// <summary>
        /// Forwards the receiver's switch to offline delivery; this control does not change its own
        /// state in response.
        /// </summary>
        private void _tcpRecvInfo_RecvToOfflineFile()
        {
            if (RecvToOfflineFile != null)
            {
                RecvToOfflineFile(this);
            }
        }
        /// <summary>
        /// Forwards the sender's cancellation as a separate event, not through FileReceiveCancel.
        /// </summary>
        private void _tcpRecvInfo_RecvCancelSendFile()
        {
            if (RecvCancelSendFile != null)
            {
                RecvCancelSendFile(this);
            }
        }

        /// <summary>
        /// TCP errors surface through the same FileReceiveError event as offline ones.
        /// </summary>
        private void TagRecvTcpInfo_RecvError(Exception ex)
        {
            if (FileReceiveError != null)
            {
                FileReceiveError(this, ex);
            }
        }

        private void TagRecvTcpInfo_RecvProgress(double allSize, double receiveSize)
        {
            // Same calculation as the offline handler: a zero total shows 100, and otherwise the
            // bar shows receiveSize * 100 / allSize rounded to an integer.
            int pressValue = allSize == 0 ? 100 : Convert.ToInt32(100 * receiveSize / allSize);
            string fileSizeValue = UtilsFile.GetFileSize(receiveSize) + "/" + UtilsFile.GetFileSize(allSize);
            fileSizeValue += " ";

            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    progressBar1.Value = pressValue;
                    lblFileSize.Text = fileSizeValue;
                }));
            }
            else
            {
                progressBar1.Value = pressValue;
                lblFileSize.Text = fileSizeValue;
            }
        }

        /// <summary>
        /// 接收文件传输完成代理事件处理
        /// </summary>
        private void TagRecvTcpInfo_RecvCompeleted(string saveedFileName)
        {
            // Mirrors the offline completion handler: directory archives are unpacked, and plain
            // files take the receiver's reported path.
            if (FileReceiveCompleted != null)
            {
                if (FileType == com.vision.smack.packet.FileTransferType.Directory)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke((Action)(() =>
                        {
                            lblFileSize.Text = "正在解析文件，请稍后…";
                        }));
                    }
                    else
                    {
                        lblFileSize.Text = "正在解析文件，请稍后…";
                    }

                    try
                    {

                        // As in the offline handler, for directories the archive path ends up as
                        // FilePath itself.
                        string zipFile = Path.GetDirectoryName(FilePath).TrimEnd('\\') + "\\" + Path.GetFileNameWithoutExtension(FilePath);

                        if (FileType == com.vision.smack.packet.FileTransferType.Directory)
                        {
                            zipFile = Path.GetDirectoryName(FilePath).TrimEnd('\\') + "\\" + Path.GetFileName(FilePath);
                        }

                        //含扩展名的路径
                        string zipFileNew = UtilsFile.GetNewPathForDupes(zipFile);

                        if (zipFile != zipFileNew)
                        {
                            File.Move(zipFile, zipFileNew);
                        }

                        UtilsFile.UncompressFiles(zipFileNew, FilePath, true, true);
                        UtilsFile.DeleteFile(zipFileNew, false);
                    }
                    catch (NullReferenceException ex)
                    {
                        // Extraction errors raise FileReceiveError, and FileReceiveCompleted is
                        // still raised afterwards.
                        if (FileReceiveError != null)
                        {
                            FileReceiveError(this, ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (FileReceiveError != null)
                        {
                            FileReceiveError(this, ex);
                        }
                    }
                }
                else
                {
                    // The path reported by the TCP receiver becomes FilePath.
                    FilePath = saveedFileName;
                }

                if (FileReceiveCompleted != null)
                {
                    FileReceiveCompleted(this);
                }
            }
        }
    }
}
