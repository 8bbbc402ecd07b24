using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.TCPFileManage;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.utils;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// The card of a file (or folder) the user sends in a chat. Sent directly, it shows the progress
    /// of the direct transfer; sent offline, it uploads the file (a folder as a zip) to the chat's
    /// file server and then sends the file message "OFFLINE_FILE_TRANSFER;fileId;name;size" under the file's id.
    /// </summary>
    public class UC_FileSend : UC_FileBase
    {
        public delegate void FileSendCancelHandler(UC_FileSend fileSendControl);

        public delegate void FileSendCompletedHandler(UC_FileSend fileSendControl, XmppMessage sendMessage);

        public delegate void FileSendErrorHandler(UC_FileSend fileSendControl, Exception ex);

        public event FileSendCancelHandler FileSendCancel;

        public event FileSendCompletedHandler FileSendCompleted;

        public event FileSendErrorHandler FileSendError;

        /// <summary>The direct transfer was cancelled on the other side.</summary>
        public event Action<UC_FileSend> TcpFileSendCancel;

        private const int UploadTimeout = 1000 * 60 * 60;

        private readonly Chat _chat;
        private readonly TcpSenderInfo _senderInfo;
        private readonly LinkLabel lbtnSend;
        private int _started;
        private volatile bool _canceled;
        private FileUploadPara _uploadPara;

        public UC_FileSend(Chat chat, string filePath, long fileSize, FileTransferType fileType, TcpSenderInfo senderInfo)
        {
            _chat = chat;
            _senderInfo = senderInfo;
            FilePath = filePath;
            FileSize = fileSize;
            FileType = fileType;
            MessageGuid = Guid.NewGuid().ToString();
            ShowFileName = Path.GetFileName(filePath.TrimEnd('\\', '/'));

            lblFileName.Text = IMPP.Common.UtilsText.CaptureFileName(ShowFileName, 15, true);
            lblFileSize.Text = UtilsFile.GetFileSize(fileSize);
            lblTime.Text = UtilsDateTime.GetTime(UtilsDateTime.GetOpenfireDateTime());
            picFileTransferState.Image = ResManager<Image>.Resource("file_transfer_send");
            picFileType.Image = fileType == FileTransferType.Folder || fileType == FileTransferType.Directory
                ? ResManager<Image>.Resource("file_transfer_send_directory")
                : SystemIcon.GetIcon(filePath, true).ToBitmap();
            BackColor = IMPPManager.SessionColor;

            lbtnSend = new LinkLabel();
            lbtnSend.AutoSize = true;
            lbtnSend.Font = lbtnCancel.Font;
            lbtnSend.LinkBehavior = LinkBehavior.NeverUnderline;
            lbtnSend.LinkColor = lbtnCancel.LinkColor;
            lbtnSend.Location = new Point(176, 2);
            lbtnSend.Text = "发送文件";
            lbtnSend.LinkClicked += (sender, e) => SendOffLineFile();
            panelBottom.Controls.Add(lbtnSend);
            lbtnCancel.LinkClicked += lbtnCancel_LinkClicked;
            if (_senderInfo != null)
            {
                // the direct transfer runs from its connection on: its card offers no "send";
                // it reports sizes (its percent is 0): a zero total shows 100.
                lbtnSend.Visible = false;
                _senderInfo.RecvProgress += (percent, allSize, sendSize) => ShowProgress(allSize == 0 ? 100 : Convert.ToInt32(100 * sendSize / allSize));
                _senderInfo.RecvCompeleted += (message, fileId) => RaiseCompleted(message);
                _senderInfo.RecvError += RaiseError;
                _senderInfo.RecvCanceled += () =>
                {
                    Action<UC_FileSend> handler = TcpFileSendCancel;
                    if (handler != null)
                    {
                        handler(this);
                    }
                };
            }
        }

        public long FileSize { get; private set; }

        /// <summary>The file's (or folder's) own name.</summary>
        public string ShowFileName { get; private set; }

        /// <summary>The zip a folder is uploaded as.</summary>
        public string UploadFolderZipPath { get; private set; }

        /// <summary>
        /// Starts the offline upload (once), in the background; a direct transfer needs none (the
        /// card follows it from its creation).
        /// </summary>
        public void SendOffLineFile()
        {
            if (Interlocked.Exchange(ref _started, 1) != 0)
            {
                return;
            }
            lbtnSend.Visible = false;
            if (_senderInfo != null)
            {
                return;
            }
            Thread thread = new Thread(Upload);
            thread.IsBackground = true;
            thread.Start();
        }

        public override void Cancel()
        {
            _canceled = true;
            if (_senderInfo != null)
            {
                _senderInfo.Cancel();
            }
            FileUploadPara uploadPara = _uploadPara;
            if (uploadPara != null)
            {
                IMPPManager.Instance.Service.FileTransfer.Cancel(uploadPara);
            }
            base.Cancel();
        }

        private void lbtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // the sender's own cancel of a direct transfer is told to the receiver
            if (_senderInfo != null)
            {
                _senderInfo.SendCancelSendMsg();
            }
            Cancel();
            FileSendCancelHandler handler = FileSendCancel;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void Upload()
        {
            try
            {
                string uploadFile = FilePath;
                string name = ShowFileName;
                if (Directory.Exists(FilePath))
                {
                    UploadFolderZipPath = ConfigPath.GetCreateTempPath(true) + ShowFileName + ".zip";
                    if (!UtilsFile.CompressedFilesDirectory(FilePath, UploadFolderZipPath))
                    {
                        throw new IOException("文件夹压缩失败：" + FilePath);
                    }
                    uploadFile = UploadFolderZipPath;
                    name = Path.GetFileName(UploadFolderZipPath);
                }
                string domain = FileTransferManager.GetDomain(_chat, "localhost");
                FileUploadPara para = new FileUploadPara(Config.ServerInfo.HTTPFileServer.IP, Convert.ToUInt16(Config.ServerInfo.HTTPFileServer.Port),
                    Config.FileURLDomain(domain), uploadFile, 1024 * 4, UploadTimeout, false, null);
                para.FileTransferNodity += (sender, e) =>
                {
                    if (e.ProgressInfo != null)
                    {
                        ShowProgress((int)e.ProgressInfo.Percent);
                    }
                };
                _uploadPara = para;
                FileUploadResult result = IMPPManager.Instance.Service.FileTransfer.FileUpload(para);
                if (_canceled)
                {
                    return;
                }
                if (result == null || result.Status != FileTransferStatus.Complete || string.IsNullOrEmpty(result.FileID))
                {
                    throw result != null && result.ErrorInfo != null && result.ErrorInfo.Exception != null
                        ? result.ErrorInfo.Exception : new IOException("文件上传失败：" + uploadFile);
                }
                string body = "OFFLINE_FILE_TRANSFER;" + result.FileID + ";" + name + ";" + new FileInfo(uploadFile).Length;
                // the file message goes by the file's id: a room keeps the shared file under it, and the sent card's
                // delete and fetch-back send the message's id as the file's
                MessageGuid = result.FileID;
                XmppMessage message = _chat.sendFileMessage(body, FileTransferType.Upload, MessageGuid, false, XmppMessageType.FileTransfer);
                RaiseCompleted(message);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                RaiseError(ex);
            }
        }

        private void ShowProgress(int percent)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() => progressBar1.Value = Math.Max(0, Math.Min(100, percent))));
        }

        private void RaiseCompleted(XmppMessage message)
        {
            FileSendCompletedHandler handler = FileSendCompleted;
            if (handler != null && !_canceled)
            {
                handler(this, message);
            }
        }

        private void RaiseError(Exception ex)
        {
            FileSendErrorHandler handler = FileSendError;
            if (handler != null && !_canceled)
            {
                handler(this, ex);
            }
        }
    }
}
