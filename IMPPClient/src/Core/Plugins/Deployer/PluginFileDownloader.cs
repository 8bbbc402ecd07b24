/*
 * Downloads a plugin package from the configured HTTP file server through the shared file-transfer
 * service, and turns the service's status notifications into events that PluginDeployer handles.
 * The constructor picks the mode. Install mode fetches one full package. Patch mode walks the
 * patch list one download at a time in ascending version order, raising a patch-complete event
 * after each file and then starting the next. _curVersion is the state that moves the chain
 * forward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase;

namespace IMPP.Client.Core.Plugins.Deployer
{
    /// <summary>
    /// 应用下载器
    /// </summary>
    class PluginFileDownloader
    {
        private string _pluginID = "";
        /// <summary>
        /// Local path of the temporary download file; completion events report it so the deployer
        /// knows what to unzip and delete.
        /// </summary>
        private string _setpuFilePath = "";
        private List<PluginPatchInfo> _patchInfoList;
        /// <summary>
        /// True selects a full package download, false a patch chain; DownloadPlugin branches on
        /// it.
        /// </summary>
        private bool _IsInstallOrUpdate = true;
        /// <summary>
        /// Starts at the installed version, or 0 when the plugin is not installed. In patch mode it
        /// moves to each patch's version as that download starts, and it is sent as Version in
        /// progress and patch events.
        /// </summary>
        private int _curVersion = 0;

        /// <summary>
        /// 获取应用ID
        /// </summary>
        public string PluginID
        {
            get { return _pluginID; }
        }

        /// <summary>
        /// 文件下载（包含所有文件）中，下载事件，传送下载进度
        /// </summary>
        public event PluginDownloadProgressHandler PluginDownloadProgress;

        /// <summary>
        /// 文件下载（包含所有文件）完成，触发该事件
        /// </summary>
        public event PluginEventHandler PluginInstallDownloadComplete;

        /// <summary>
        /// 文件下载（包含所有文件）完成，触发该事件
        /// </summary>
        public event PluginEventHandler PluginPatchDownloadComplete;

        /// <summary>
        /// 下载文件发生错误，触发事件
        /// </summary>
        public event PluginDownloadErrorHandler PluginDownloadError;

        /// <summary>
        /// 取消下载事件
        /// </summary>
        public event PluginEventHandler PluginDownloadCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        public PluginFileDownloader(string pluginID)
        {
            _pluginID = pluginID;
            _IsInstallOrUpdate = true;

            //获取当前应用的版本号
            PluginLocalInfo localInfo = PluginManager.GetInstance().PluginDeployer.PluginLocalList.Where(p => p.PluginID == _pluginID).FirstOrDefault();
            if (localInfo != null)
            {
                _curVersion = localInfo.Version;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        /// <param name="patchInfoList">更新包信息集合</param>
        public PluginFileDownloader(string pluginID, List<PluginPatchInfo> patchInfoList)
        {
            _pluginID = pluginID;
            _patchInfoList = patchInfoList;
            _IsInstallOrUpdate = false;

            //获取当前应用的版本号
            PluginLocalInfo localInfo = PluginManager.GetInstance().PluginDeployer.PluginLocalList.Where(p => p.PluginID.Equals(_pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (localInfo != null)
            {
                _curVersion = localInfo.Version;
            }
        }

        #region 事件处理

        private void _trans_DownloadProgressEvent(int percent, double allSize, double receiveSize)
        {
            CallPluginDownloadProgressEvent(percent, allSize, receiveSize);
        }

        private void _trans_InstallDownloadCompletedEvent(string saveedFileName)
        {
            PluginLog.DownLoadPluginEnd(_pluginID);
            CallInstallDownloadCompletedEvent();
        }

        /// <summary>
        /// Runs when one patch file has finished. _curVersion already equals that patch's version.
        /// For example, with local version 3 and patches 4, 5 and 6, after patch 4 the versions 5
        /// and 6 remain, so hasNewVersion is true; after patch 6 none remain and the chain ends.
        /// </summary>
        private void _trans_UpdateDownloadCompletedEvent(string saveedFileName)
        {
            //看是否有高于当前版本的更新包，若有，接着下载，若没有，向下传送信号
            var patchs = _patchInfoList.Where(p => p.Version > _curVersion);
            //判读信息是否还有新版本
            bool hasNewVersion = false;
            if (patchs.Count() > 0)
            {
                hasNewVersion = true;
            }

            // The deployer handles the event before the next download starts. That handler unzips
            // the file just received, and UpdateFile then deletes the temporary path before
            // reusing it.
            CallUpdateDownloadCompletedEvent(hasNewVersion);
            if (hasNewVersion)
            {
                UpdateFile();
            }
        }

        private void _trans_DownloadCancelEvent()
        {

            CallDownloadCancelEvent();
        }

        private void _trans_DownloadErrorEvent(Exception exc, string errorFileName)
        {
            CallDownloadErrorEvent(exc);
        }

        #endregion

        #region IDownloader 成员

        /// <summary>
        /// 下载应用
        /// </summary>
        public void DownloadPlugin()
        {
            // Only this entry point starts a transfer; each mode's callback is wired inside the
            // branch it calls.
            if (_IsInstallOrUpdate)
            {
                DownloadFile();
            }
            else
            {
                UpdateFile();
            }
        }

        /// <summary>
        /// 取消下载应用
        /// </summary>
        public void DownloadCancel()
        {
        }
        #endregion

        /// <summary>
        /// 下载文件
        /// </summary>
        private void DownloadFile()
        {

            PluginAuthInfo authInfo=PluginManager.GetInstance().PluginDeployer.PluginAuth.GetPluginAuthInfo(_pluginID);
            //验证http下载路径
            if (!System.IO.Directory.Exists(authInfo.SetupPath))
            {
                System.IO.Directory.CreateDirectory(authInfo.SetupPath);
            }
            string sourceUnSetupFilePath = authInfo.DownloadPath;
            // A null download path returns without raising any event.
            if (sourceUnSetupFilePath == null) return;
            //目标文件
            _setpuFilePath = authInfo.SetupPath + "\\" + PluginDefaultValue.TempDownloadFile;
            long fileSize = authInfo.DownloadFileSize;

            PluginLog.DownLoadPluginBegin(authInfo.PluginID);
            Server fileServer = Config.ServerInfo.HTTPFileServer;
            if (fileServer != null)
            {
                // Item2 is a port string; Convert.ToUInt16 throws when it is not a number from 0
                // to 65535.
                Tuple<string, string> tuple = Config.GetDownloadAddressAndPort(fileServer.Domain);
                //创建下载对象
                FileDownPara downloadPara = new FileDownPara(
                    tuple.Item1,  //文件服务器的IP,不能为NULL
                    Convert.ToUInt16(tuple.Item2),//文件服务器的端口,默认8000
                    null,//文件服务器的虚拟目录名,默认Files
                    _setpuFilePath,//下载到用户工作机的指定路径，
                    sourceUnSetupFilePath, //要下载的服务器文件路径
                    4096, //指定每次下载后写入磁盘的缓存大小，默认为1024B,取值范围[512B,1048576B]
                    1000 * 60 * 60,//指定流式传输过程中通讯超时时间,默认60s,取值范围[60s,7200s]  
                    0,//断点标识
                    null//备用信息
                    );
                //安装包下载事件
                downloadPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(
                                            downloadPara_FileTransferNodityInstall);

                // The transfer reports back through downloadPara_FileTransferNodityInstall, which
                // maps each status to one of this class's events.
                IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);
            }
            else
            {
                Exception ex = new Exception("应用下载过程中获取文件服务节点失败");
                CallDownloadErrorEvent(ex);
            }
 
        }

        /// <summary>
        /// 安装文件回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadPara_FileTransferNodityInstall(object sender, FileTransferNodityArgs e)
        {
            try
            {
                // Complete leads to the install-complete event, while the patch callback below
                // leads to the patch chain step. Both callbacks share the error, cancel and
                // progress paths.
                if (e.Status == FileTransferStatus.Exception) _trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
                else if (e.Status == FileTransferStatus.Complete) _trans_InstallDownloadCompletedEvent(e.TransferPara.LocalFilePath);
                else if (e.Status == FileTransferStatus.Cancel) _trans_DownloadCancelEvent();
                else if (e.Status == FileTransferStatus.Transfering)
                {
                    // Percent is truncated to an int, so 99.7 is reported as 99.
                    _trans_DownloadProgressEvent((int)e.ProgressInfo.Percent, e.ProgressInfo.TotalLength, e.ProgressInfo.ProcessLength);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the whole event chain, including the deployer's handlers, end
                // here and are only logged.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 更新版本下载文件
        /// </summary>
        private void UpdateFile()
        {
            //升级时需要根据patch的version判断，所以如果文件正常解压，需要把对应的version更新到本地
            var patch = _patchInfoList.Where(p => p.Version > _curVersion).OrderBy(p => p.Version).FirstOrDefault();

            if (patch == null)
            {
                return;
            }

            //记录当前版本号
            _curVersion = patch.Version;

            //版本号根据安装包中的XML文件的版本号进行判断(安装包中的version)
            PluginLocalInfo localInfo = PluginManager.GetInstance().PluginDeployer.PluginLocalList.Where(p => p.PluginID.Equals(_pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            // Returns without raising any event when the plugin has no local entry.
            if (localInfo == null)
            {
                return;
            }

            //验证http下载路径
            string sourceUnSetupFilePath = patch.DownloadPatch;
            _setpuFilePath = localInfo.LocalPath + "\\" + PluginDefaultValue.TempDownloadFile;
            // A temporary file left from an earlier patch is removed before the same path is
            // reused.
            UtilsFile.DeleteFile(_setpuFilePath,false);
            long fileSize = patch.DownloadFileSize;

            Server fileServer = Config.ServerInfo.HTTPFileServer;
            if (fileServer != null)
            {
                Tuple<string, string> tuple = Config.GetDownloadAddressAndPort(fileServer.Domain);
                //创建下载对象
                FileDownPara downloadPara = new FileDownPara(
                    tuple.Item1,  //文件服务器的IP,不能为NULL
                    Convert.ToUInt16(tuple.Item2),//文件服务器的端口,默认8000
                    null,//文件服务器的虚拟目录名,默认Files
                    _setpuFilePath,//下载到用户工作机的指定路径，
                    sourceUnSetupFilePath, //要下载的服务器文件路径
                    4096, //指定每次下载后写入磁盘的缓存大小，默认为1024B,取值范围[512B,1048576B]
                    1000 * 60 * 60,//指定流式传输过程中通讯超时时间,默认60s,取值范围[60s,7200s]  
                    0,//断点标识
                    null//备用信息
                    );
                // Patch mode uses its own callback so that completion continues the chain instead
                // of ending an install.
                downloadPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(
                                            downloadPara_FileTransferNodity);

                IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);
            }
            else
            {
                Exception ex = new Exception("应用下载过程中获取文件服务节点失败");
                CallDownloadErrorEvent(ex);
            }
        }

        /// <summary>
        /// 更新文件回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            try
            {
                if (e.Status == FileTransferStatus.Exception) _trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
                else if (e.Status == FileTransferStatus.Complete) _trans_UpdateDownloadCompletedEvent(e.TransferPara.LocalFilePath);
                else if (e.Status == FileTransferStatus.Cancel) _trans_DownloadCancelEvent();
                else if (e.Status == FileTransferStatus.Transfering)
                {
                    _trans_DownloadProgressEvent((int)e.ProgressInfo.Percent, e.ProgressInfo.TotalLength, e.ProgressInfo.ProcessLength);
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }

        }

        #region 触发事件
        private void CallPluginDownloadProgressEvent(int percent, double allSize, double receiveSize)
        {
            if (PluginDownloadProgress != null)
            {
                PluginDownloadProgressEventArgs e = new PluginDownloadProgressEventArgs();
                e.PluginID = _pluginID;
                e.Percent = percent;
                e.AllSize = allSize;
                e.ReceiveSize = receiveSize;
                // Reports _curVersion, which in patch mode is the version of the patch being
                // downloaded.
                e.Version = _curVersion;
                PluginDownloadProgress(this, e);
            }
        }

        private void CallInstallDownloadCompletedEvent()
        {
            if (PluginInstallDownloadComplete != null)
            {
                PluginEventArgs e = new PluginEventArgs();
                e.PluginID = _pluginID;
                e.SetupFilePath = _setpuFilePath;
                // Only ID and file path are set here; the deployer reads the version from the
                // unzipped plugin.xml instead.
                PluginInstallDownloadComplete(this, e);
            }
        }

        private void CallUpdateDownloadCompletedEvent(bool hasNewVersion)
        {
            if (PluginPatchDownloadComplete != null)
            {
                PluginEventArgs e = new PluginEventArgs();
                e.PluginID = _pluginID;
                e.Version = _curVersion;
                e.SetupFilePath = _setpuFilePath;
                e.HasNewVersion = hasNewVersion;
                // HasNewVersion tells the deployer whether to keep the downloader registered or to
                // finish the install.
                PluginPatchDownloadComplete(this, e);
            }
        }

        private void CallDownloadCancelEvent()
        {
            if (PluginDownloadCancel != null)
            {
                PluginEventArgs e = new PluginEventArgs();
                e.PluginID = _pluginID;
                PluginDownloadCancel(this, e);
            }
        }

        private void CallDownloadErrorEvent(Exception exc)
        {
            // The error is logged even when no handler is subscribed.
            PluginLog.DownLoadPluginError(_pluginID, exc);
            if (PluginDownloadError != null)
            {
                PluginDownloadErrorEventArgs e = new PluginDownloadErrorEventArgs();
                e.PluginID = _pluginID;
                e.Exception = exc;

                PluginDownloadError(this, e);
            }
        }
        #endregion

    }
}
