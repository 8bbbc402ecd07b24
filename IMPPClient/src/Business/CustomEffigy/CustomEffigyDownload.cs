/*
 * Downloads one custom avatar file for a given user and reports the result through two events. The
 * constructor stores the domain and both paths, and fills one shared event-args object with the
 * user and the avatar type. DownloadCustomEffigy looks up the server address for the domain,
 * builds a transfer request and hands it to the client's file transfer service. The service's
 * status notification goes to private helpers. On error they delete the file at the given path and
 * raise the error event; on completion they put the saved file's name into the args and raise the
 * completed event. Subscribe to the events before calling DownloadCustomEffigy, because results
 * come only through them.
 */
using System;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Helper.Utils;
using System.IO;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.CustomEffigy
{
    /// <summary>
    /// 自定义头像控件文件下载类
    /// </summary>
    public class CustomEffigyDownload
    {
        private string _domain;

        private string _remoteFilePath;

        private string _localFilePath;

        /// <summary>
        /// One args instance is reused for every event this object raises. FileName is written only
        /// on completion, so error handlers see whatever it already held, which is null on a first
        /// failure.
        /// </summary>
        private CustomEffigyDownloadEventArgs e = new CustomEffigyDownloadEventArgs();

        /// <summary>
        /// 自定义头像下载完成代理
        /// </summary>
        public delegate void CustomEffigyDownloadCompletedHandler(object sender, CustomEffigyDownloadEventArgs e);
        /// <summary>
        /// 自定义头像下载失败代理
        /// </summary>
        public delegate void CustomEffigyDownloadErrorHandler(Exception ex, CustomEffigyDownloadEventArgs args);

        /// <summary>
        /// 自定义头像下载完成事件
        /// </summary>
        public event CustomEffigyDownloadCompletedHandler CustomEffigyDownloadCompleted;

        /// <summary>
        /// 自定义头像下载失败事件
        /// </summary>
        public event CustomEffigyDownloadErrorHandler CustomEffigyDownloadErrorEvent;

        /// <summary>
        /// initiate the CustomEffigyDownload
        /// </summary>
        /// <param name="userinfo"> downloader</param>
        /// <param name="domain"> domain</param>
        /// <param name="remoteFilePath">remote filepath</param>
        /// <param name="localFilePath">local filepath</param>
        /// <param name="customType">custominfo type</param>
        public CustomEffigyDownload(IMPP.Common.UserInfo userinfo, string domain, string remoteFilePath, string localFilePath, CustomEffigyType customType)
        {
            this._domain = domain;
            this._remoteFilePath = remoteFilePath;
            this._localFilePath = localFilePath;
            this.e.DownloadUserInfo = userinfo;
            this.e.CustomType = customType;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public void DownloadCustomEffigy()
        {
            Tuple<string, string> downloadAddress = Config.GetDownloadAddressAndPort(_domain);
            // A null lookup is reported through the error path instead of being thrown. The remote
            // path is passed as the file name that the helper deletes, and the method returns
            // without starting a transfer.
            if (downloadAddress == null)
            {
                NullReferenceException exceptionNullReference = new NullReferenceException("找不到服务器地址和端口号");
                trans_DownloadErrorEvent(exceptionNullReference, _remoteFilePath);
                return;
            }
            // The port arrives as a string and is converted to UInt16, so a non-numeric value or
            // one above 65535, such as "70000", throws out of this method instead of raising the
            // error event.
            FileDownPara downloadPara = new FileDownPara(downloadAddress.Item1,
                System.Convert.ToUInt16(downloadAddress.Item2), Config.FileURLDomain(_domain), _localFilePath, _remoteFilePath, 1024 * 4, 3600000, 0, null);
            // The handler is attached before FileDownload is called, so it is already in place for
            // this request's status notifications.
            downloadPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(downloadPara_FileTransferNodity);
            IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);
        }

        /// <summary>
        /// 文件传输完成代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            // Here the parameter e is the transfer's args and hides the field e. Exceptions thrown
            // by subscribers of either event are caught and logged here, and are not passed back
            // to the transfer service.
            try
            {
                //下载文件发生错误事件
                if (e.Status == FileTransferStatus.ERROR)
                {
                    trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
                }

                //文件下载完成
                if (e.Status == FileTransferStatus.COMPLETED)
                {
                    trans_DownloadCompletedEvent(e.TransferPara.LocalFilePath);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 自定义头像下载失败事件处理
        /// </summary>
        /// <param name="ex">exception info</param>
        /// <param name="errorFileName">download error filepath</param>
        private void trans_DownloadErrorEvent(Exception ex, string errorFileName)
        {
            //Delete File
            UtilsFile.DeleteFile(errorFileName, false);
            if (this.CustomEffigyDownloadErrorEvent != null)
            {
                CustomEffigyDownloadErrorEvent(ex, this.e);
            }
        }

        /// <summary>
        /// 自定义头像下载完成事件处理
        /// </summary>
        /// <param name="saveedFileName"></param>
        private void trans_DownloadCompletedEvent(string saveedFileName)
        {
            if (this.CustomEffigyDownloadCompleted != null)
            {
                // Only the name part of the saved path is kept, so cache/42.png becomes 42.png. It
                // is computed only when there is a subscriber.
                string fileName = Path.GetFileName(saveedFileName);
                this.e.FileName = fileName;
                CustomEffigyDownloadCompleted(this, this.e);
            }
        }
    }
}
