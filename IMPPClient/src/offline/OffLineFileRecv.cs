/*
 * Downloads one offline file from the file server that belongs to the chat's remote domain,
 * starting at a given byte offset. It reports progress, success, error and cancel to the UI
 * through its events. recvFile builds the download parameters, keeps them in a field, subscribes
 * to their notifications and starts the download. downloadPara_FileTransferNodity turns each
 * notification into the matching event. Error and cancel delete the local file, while success
 * leaves it in place. Cancel reuses the parameters that recvFile stored.
 */
using System;
using System.Collections.Generic;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using com.vision.smack;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Helper.Utils;
using IMPP.Client;
using IMPP.Common;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.offline
{
    public class OffLineFileRecv
    {
        private string _remoteFileName;
        private string _localFilePath;
        private long _fileSize{get;set;}
        Chat _chat;
        FileDownloadResult fileDownloadResult;
        FileDownPara downloadPara;

        public delegate void FileDownloadProgressHandler(int percent, double allSize, double receiveSize);
        public delegate void FileDownloadCompletedHandler(string saveedFileName);
        public delegate void FileDownloadErrorHandler(Exception ex);
        public delegate void FileDownloadCancelHandler();
        public event FileDownloadProgressHandler FileDownloadProgress;
        public event FileDownloadCompletedHandler FileDownloadCompleted;
        public event FileDownloadErrorHandler FileDownloadError;
        public event FileDownloadCancelHandler FileDownloadCancel;


        public OffLineFileRecv(Chat chat, string remoteFileName,
            string localFilePath, long fileSize) 
        {
            _remoteFileName = remoteFileName;
            _localFilePath = localFilePath;
            _chat = chat;
            _fileSize = fileSize;
        }

        /// <summary>
        /// The start offset comes in as object, which suits a thread-start callback.
        /// Convert.ToInt64 accepts a boxed number or a numeric string, and any other value throws
        /// into the catch below.
        /// </summary>
        public void recvFile(object obj)
        {
            try
            {
                long recvStartPoint = Convert.ToInt64(obj);
                string domain = FileTransferManager.GetDomain(_chat, "remote");
                // Index 0 is taken as the address and index 1 as the port, so a list with fewer
                // than two entries throws and is reported through FileDownloadError.
                IList<string> fileServerIpAdessAndPort = Config.GetFileServerIPAddress(domain);
                string fileServerIpAdess = fileServerIpAdessAndPort[0];
                string fileServerPort = fileServerIpAdessAndPort[1];
                
                // The parameters are kept in a field so that Cancel can pass the same instance.
                // Convert.ToUInt16 throws for a port that is not a number or lies outside 0 to
                // 65535.
                downloadPara = new FileDownPara(fileServerIpAdess, Convert.ToUInt16(fileServerPort), Config.FileURLDomain(domain), _localFilePath, _remoteFileName, 4096, 3600000, recvStartPoint, null);
                // The handler is attached before the download starts, so notifications raised
                // during FileDownload reach it.
                downloadPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(downloadPara_FileTransferNodity);
                //跨域跨端文件下载
                fileDownloadResult = IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);
            }
            catch(NullReferenceException ex)
            {
                Loger.Error(ex);
                if (FileDownloadError != null)
                {
                    FileDownloadError(ex);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                if (FileDownloadError != null)
                {
                    FileDownloadError(ex);
                }
            }
        }

        public void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            try
            {
                {
                    // Processing and Respond both count as progress. Statuses other than the five
                    // handled here are ignored.
                    if (e.Status == FileTransferStatus.Processing || e.Status == FileTransferStatus.Respond)
                    {
                        trans_DownloadProgress(System.Convert.ToInt32(e.ProgressInfo.Percent), e.ProgressInfo.TotalLength, e.ProgressInfo.ProcessLength);
                    }

                    else if (e.Status == FileTransferStatus.Error)
                    {
                        trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
                    }
                    else if (e.Status == FileTransferStatus.Cancel)
                    {
                        trans_DownloadCancelEvent();
                    }
                    else if (e.Status == FileTransferStatus.Success)
                    {
                        trans_DownloadCompletedEvent(e.TransferPara.LocalFilePath);
                    }
                }
            }
            catch(NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Subscribers are told first, and then the partial file at the path given to the
        /// constructor is deleted.
        /// </summary>
        void trans_DownloadCancelEvent()
        {
            if (FileDownloadCancel != null)
            {
                FileDownloadCancel();
            }
            UtilsFile.DeleteFile(_localFilePath, false);
        }

        /// <summary>
        /// The file deleted is _localFilePath, not errorFileName.
        /// </summary>
        void trans_DownloadErrorEvent(Exception ex, string errorFileName)
        {
            if (FileDownloadError != null)
            {
                FileDownloadError(ex);
            }
            UtilsFile.DeleteFile(_localFilePath, false);
        }

        /// <summary>
        /// Unlike error and cancel, completion leaves the downloaded file in place.
        /// </summary>
        void trans_DownloadCompletedEvent(string saveedFileName)
        {
            if (FileDownloadCompleted != null)
            {
                FileDownloadCompleted(saveedFileName);
            }
        }

        void trans_DownloadProgress(int percent, double allSize, double receiveSize)
        {
            if (FileDownloadProgress != null)
            {
                FileDownloadProgress(percent, allSize, receiveSize);
            }
        }

        /// <summary>
        /// This must follow recvFile, since it passes the downloadPara that recvFile creates.
        /// </summary>
        public void Cancel()
        {
            IMPPManager.Instance.Service.FileTransfer.Cancel(downloadPara);
        }
    }
}
