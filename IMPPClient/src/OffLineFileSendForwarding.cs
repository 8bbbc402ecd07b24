/*
 * Uploads a local file for offline forwarding through the file-transfer service and re-raises the
 * transfer's progress, error, cancel and completion notifications as its own events. SendFileRelay
 * checks the file name, assigns a unique remote name, builds FileUploadPara from the HTTP file
 * server settings and subscribes to its notifications before calling FileUpload. The
 * FileTransferArgs given to the constructor is updated in place with RemoteFileName and
 * RemoteFolder, and that same object is passed to the completed and error handlers. Cancel passes
 * the stored upload parameters, which stay null until SendFileRelay has built them.
 */
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using System;
using System.IO;

namespace IMPP.Client
{
    /// <summary>
    /// 离线转发文件上传
    /// 复制现有发送文件的流程，尽量独立于现有程序
    /// </summary>
    public class OffLineFileSendForwarding
    {
        /// <summary>
        /// 上传完成的委托
        /// </summary>
        /// <param name="fileArgs"></param>
        public delegate void FileRelayUploadCompletedHandler(Core.FileTransferEngine.FileTransferArgs fileArgs);
        public event FileRelayUploadCompletedHandler FileRelayUploadCompleted;
        /// <summary>
        /// 上传出错的委托
        /// </summary>
        public delegate void FileRelayUploadErrorHandler(Exception ex, Core.FileTransferEngine.FileTransferArgs fileArgs);
        public event FileRelayUploadErrorHandler FileRelayUploadError;
        /// <summary>
        /// 上传取消的委托
        /// </summary>
        public delegate void FileRelayUploadCancelHandler();
        public event FileRelayUploadCancelHandler FileRelayUploadCancel;
        /// <summary>
        /// 上传的进度更新
        /// </summary>
        /// <param name="percent"></param>
        /// <param name="allSize"></param>
        /// <param name="sendSize"></param>
        public delegate void FileRelayUploadProgressHandler(int percent, double allSize, double sendSize);
        public event FileRelayUploadProgressHandler FileRelayUploadProgress;
        /// <summary>
        /// Kept as a field because Cancel must hand this same parameter object back to the transfer
        /// service.
        /// </summary>
        private FileUploadPara uploadPara;//使用Trans通道传输文件的传输参数
        //底层属性
        private Core.FileTransferEngine.FileTransferArgs _fileArgs { get; set; }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="fileArgs"></param>
        public OffLineFileSendForwarding(Core.FileTransferEngine.FileTransferArgs fileArgs)
        {
            _fileArgs = fileArgs;
        }

        /// <summary>
        /// 发送转发聊天离线的文件
        /// 暂不使用轮询方式
        /// </summary>
        public void SendFileRelay()
        {
            try
            {
                string fn = Path.GetFileNameWithoutExtension(_fileArgs.LocalFilePath);
                string str;
                // When the check returns true, its out text is stored in the exception's Data
                // under CustomException and reported through FileRelayUploadError, and no upload
                // starts.
                if (utils.strUtils.VerifyIllegalChar(fn, out str))
                {
                    Exception exx = new Exception();
                    exx.Data.Add(ExceptionType.CustomException, str);
                    if (FileRelayUploadError != null)
                        FileRelayUploadError(exx, _fileArgs);
                    return;
                }
                // The file GUID, placed after four underscores and before the extension, keeps
                // remote names distinct: report.pdf with GUID abc becomes report____abc.pdf.
                _fileArgs.RemoteFileName = fn + "____" + _fileArgs.FileGuid + Path.GetExtension(_fileArgs.LocalFilePath);
                //准备参数
                int UploadPack = 1024 * 4;
                // Uploads go in 4096-byte packets with a send timeout of 3,600,000 ms, which is
                // one hour.
                int sendOverTime = 3600 * 1000;
                string ip = Client.Config.ServerInfo.HTTPFileServer.IP;
                string port = Client.Config.ServerInfo.HTTPFileServer.Port;

                // Convert.ToUInt16 throws for a non-numeric port or one outside 0 to 65535; that
                // exception is caught below and reported as an upload error.
                this.uploadPara = new FileUploadPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(_fileArgs.Domain), _fileArgs.LocalFilePath, UploadPack, sendOverTime, false, null);
                // Subscribed before FileUpload is called, so notifications raised during the call
                // reach the handler.
                uploadPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(uploadPara_FileTransferNodity);

                FileUploadResult result = IMPPManager.Instance.Service.FileTransfer.FileUpload(uploadPara);

                // RemoteFolder is set from the returned FileID here, and is set again when the
                // Completed notification arrives.
                _fileArgs.RemoteFolder = result.FileID;
            }
            catch (Exception ex)
            {
                // Any exception from setup or from the upload call is logged and forwarded to
                // FileRelayUploadError with the same file arguments.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                if (FileRelayUploadError != null)
                    FileRelayUploadError(ex, _fileArgs);
            }
        }

        //在通道上传文件时的回调，展现进度条
        void uploadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            try
            {
                // Initializing is reported as progress too, so listeners can get progress events
                // before any data has been sent.
                if (e.Status == FileTransferStatus.Transferring || e.Status == FileTransferStatus.Initializing)
                {
                    trans_BatchUploadProgressEvent(Convert.ToInt32(e.ProgressInfo.Percent), e.ProgressInfo.TotalLength, e.ProgressInfo.ProcessLength);
                }
                else if (e.Status == FileTransferStatus.Error)
                {
                    trans_UploadRelayErrorEvent(e.ErrorInfo.Exception);
                }
                else if (e.Status == FileTransferStatus.Cancel)
                {
                    trans_UploadRelayCancelEvent();
                }
                else if (e.Status == FileTransferStatus.Completed)
                {
                    // Reads FileID from the transfer result cast to FileUploadResult; a null or
                    // different result throws here and is only logged, in which case Completed is
                    // not raised.
                    _fileArgs.RemoteFolder = ((FileUploadResult)e.FileTransferResult).FileID;
                    trans_RelayUploadCompleted();
                }
                else
                {
                    // Any other status is turned into text and discarded, and no event is raised.
                    string str = e.Status.ToString();
                }
            }
            catch (System.NullReferenceException nullex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nullex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel()
        {
            IMPPManager.Instance.Service.FileTransfer.Cancel(uploadPara);
        }

        #region 抛事件
        //事件转换
        void trans_UploadRelayErrorEvent(Exception ex)
        {
            // Each of these relay methods raises its event only when at least one handler is
            // attached, and passes the shared file arguments where the event takes them.
            if (this.FileRelayUploadError != null)
            {
                this.FileRelayUploadError(ex, _fileArgs);
            }
        }
        void trans_UploadRelayCancelEvent()
        {
            if (this.FileRelayUploadCancel != null)
            {
                this.FileRelayUploadCancel();
            }
        }

        void trans_RelayUploadCompleted()
        {
            if (this.FileRelayUploadCompleted != null)
            {
                this.FileRelayUploadCompleted(_fileArgs);
            }
        }

        void trans_BatchUploadProgressEvent(int percent, double allSize, double sendSize)
        {
            if (this.FileRelayUploadProgress != null)
            {
                this.FileRelayUploadProgress(percent, allSize, sendSize);
            }
        }

        #endregion
    }
}
