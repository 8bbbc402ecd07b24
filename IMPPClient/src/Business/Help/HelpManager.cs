/*
 * Fetches the QR code image for downloading the mobile client, which the about dialog shows. The
 * configured URL both turns the feature on and names the cached file. LoadQuickMarkImage serves
 * the image from the local cache folder when it is there, and otherwise downloads it synchronously
 * through the message server's file service. It reports the outcome through LoadQuickMarkEvent or
 * LoadQuickMarkErrorEvent.
 */
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using System;
using System.IO;
using System.Drawing;
using IMPP.UI.SkinControl;
using System.Net;
using IMPP.Helper.Config;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.Help
{
    public class HelpManager
    {
        /// <summary>
        /// Returns true only when the configured download URL is non-blank; a null, empty or
        /// whitespace value means no QR code is offered.
        /// </summary>
        public static bool GetIsQuickMark()
        {
            bool isQuickMark = false;
            string sourceServerIp = Config.BaseConfig.PCQuickMarkDownloadMobileUrl();
            if (sourceServerIp != null && !string.IsNullOrWhiteSpace(sourceServerIp))
                isQuickMark = true;
            return isQuickMark;
        }

        public delegate void LoadQuickMarkHandler(Image quickMarkImage);
        /// <summary>
        /// 加载完QR码
        /// </summary>
        public event LoadQuickMarkHandler LoadQuickMarkEvent;
        /// <summary>
        /// 加载失败
        /// </summary>
        public event Action  LoadQuickMarkErrorEvent;

        /// <summary>
        /// 加载QR图
        /// </summary>
        public void LoadQuickMarkImage()
        {
            string sourceServerIp = Config.BaseConfig.PCQuickMarkDownloadMobileUrl();
            if (sourceServerIp != null && !string.IsNullOrWhiteSpace(sourceServerIp))
            {
                string fileUrlPath = sourceServerIp;
                // The cache name is the text after the URL's last slash, so two URLs ending in the
                // same file name share one cached file.
                string saveFilePath = ConfigPath.QuickMarkPath + System.IO.Path.GetFileName(fileUrlPath);
                //本地存在
                if (File.Exists(saveFilePath))
                {
                    // With no success subscriber the cached image is not read, and the error event
                    // is raised instead.
                    if (LoadQuickMarkEvent != null)
                    {
                        var image = UtilsFile.GetBytesImage(saveFilePath);
                        LoadQuickMarkEvent(image);
                    }
                    else
                    {
                        if (LoadQuickMarkErrorEvent != null)
                            LoadQuickMarkErrorEvent();
                    }
                }
                else
                {
                    //下载
                
                    Server server = Config.ServerInfo.MessageServer;
                    // With no message server configured, nothing is downloaded and neither event
                    // is raised.
                    if (server != null)
                    {
                        string fileServerDomain = server.Domain;
                        Tuple<string, string> downloadAddressAndPort = Config.GetDownloadAddressAndPort(fileServerDomain);
                        // The port text is converted before the try block, so a non-numeric port
                        // or one above 65535 throws to the caller instead of raising the error
                        // event.
                        FileDownPara fileDownPara = new FileDownPara(
                            downloadAddressAndPort.Item1,
                            Convert.ToUInt16(downloadAddressAndPort.Item2),
                            Config.FileURLDomain(fileServerDomain),
                            saveFilePath,
                            fileUrlPath, 4096, 3600000, 0, null);
                        try
                        {
                            // The call blocks until the transfer ends. Only the Finished status
                            // counts as success; any other status raises the error event and logs
                            // the result's exception.
                            FileDownloadResult fileDownloadResult = IMPPManager.Instance.Service.FileTransfer.FileDownload(fileDownPara);
                            if (fileDownloadResult.Status == FileTransferStatus.Finished)
                            {
                                trans_DownloadCompletedEvent(fileDownloadResult.TransferPara.LocalFilePath);
                            }
                            else
                            {
                                if (LoadQuickMarkErrorEvent != null)
                                    LoadQuickMarkErrorEvent();
                                Loger.Error(saveFilePath, fileDownloadResult.ErrorInfo.Exception);
                            }
                        }
                        catch (System.Net.WebException ex)
                        {
                            if (LoadQuickMarkErrorEvent != null)
                                LoadQuickMarkErrorEvent();
                            Loger.Error(ex);
                        }
                        catch (Exception ex1)
                        {
                            if (LoadQuickMarkErrorEvent != null)
                                LoadQuickMarkErrorEvent();
                            Loger.Error(ex1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the downloaded file and raises the success event; when the path is blank or the
        /// file is missing, no event is raised at all.
        /// </summary>
        private void trans_DownloadCompletedEvent(string saveedFileName)
        {
            if (!string.IsNullOrWhiteSpace(saveedFileName) && File.Exists(saveedFileName))
            {
                Image image = UtilsFile.GetBytesImage(saveedFileName);
                LoadQuickMarkEvent(image);
            }
        }
    }
}
