/*
 * Installs, patches and removes plugins on disk, and keeps the in-memory lists of installed
 * plugins and active downloads. InitPluginDeployer must run first: it loads the permission list
 * that every later lookup of setup paths and versions relies on, reads each plugin folder's
 * plugin.xml, then starts installs for missing plugins and patch chains for outdated ones. Each
 * download is a PluginFileDownloader kept in _downloaderList while it runs; its events come back
 * here to unzip into the setup path, reload plugin.xml and decide whether patches follow. Results
 * reach subscribers through this class's own events, and exceptions thrown by subscribers are
 * logged rather than passed on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Helper.Config;
using IMPP.ServiceBase.ModelBase;
using IMPP.Helper.Utils;
namespace IMPP.Client.Core.Plugins.Deployer
{
    /// <summary>
    /// 应用部署类
    /// </summary>
    public class PluginDeployer
    {
        /// <summary>
        /// Name of the descriptor file read from each plugin folder; its root element supplies the
        /// id and version attributes.
        /// </summary>
        private const string _pluginXMLFileName = "plugin.xml";

        private PluginAuth _pluginAuth = new PluginAuth();
        /// <summary>
        /// Installed plugins, built from plugin.xml files. LoadLocalPlugin only appends, so
        /// reinstalling a plugin can leave more than one entry with the same ID; lookups use
        /// FirstOrDefault and get the earliest.
        /// </summary>
        private List<PluginLocalInfo> _localPluginList = new List<PluginLocalInfo>();
        /// <summary>
        /// Downloads in progress, at most one per call to InstallPlugin or UpdatePlugin. An entry
        /// is removed on error, cancel, unzip failure or final completion, and IsDownLoading and
        /// DownloadCancel look it up here.
        /// </summary>
        private List<PluginFileDownloader> _downloaderList = new List<PluginFileDownloader>();

        /// <summary>
        /// 获取应用权限信息
        /// </summary>
        public PluginAuth PluginAuth
        {
            get { return _pluginAuth; }
        }

        /// <summary>
        /// 获取已安装应用信息
        /// </summary>
        public List<PluginLocalInfo> PluginLocalList
        {
            get { return _localPluginList; }
        }

        /// <summary>
        /// 应用安装完成事件
        /// </summary>
        public event PluginEventHandler PluginInstallComplete;

        /// <summary>
        /// 应用下载中事件
        /// </summary>
        public event PluginDownloadProgressHandler PluginDownloadProgress;

        /// <summary>
        /// 应用下载错误事件
        /// </summary>
        public event PluginDownloadErrorHandler PluginDownloadError;

        /// <summary>
        /// 应用下载被取消事件
        /// </summary>
        public event PluginEventHandler PluginDownloadCancel;

        /// <summary>
        /// 部署器删除应用事件
        /// </summary>
        public event PluginEventHandler PluginDelete;

        #region 下载事件处理

        //下载事件处理
        private void downloader_PluginDownloadProgress(object sender, PluginDownloadProgressEventArgs e)
        {
            CallPluginDownloadProgressEvent(e);
        }

        private void downloader_PluginDownloadError(object sender, PluginDownloadErrorEventArgs e)
        {
            // The downloader is dropped before subscribers are told, so IsDownLoading already
            // returns false inside their handlers.
            RemoveDownloader(e.PluginID);
            CallPluginDownloadErrorEvent(e);
        }

        private void downloader_PluginDownloadCancel(object sender, PluginEventArgs e)
        {
            RemoveDownloader(e.PluginID);
            CallPluginDownloadCancelEvent(e);
        }

        /// <summary>
        /// Finishes a full-package download: unzips the temporary package into the setup path,
        /// deletes it, and loads the new plugin.xml. Any patches newer than that version are then
        /// requested, and install completion is raised only when none exist.
        /// </summary>
        private void downloader_PluginDownloadComplete(object sender, PluginEventArgs e)
        {
            PluginLog.InstallPluginBegin(e.PluginID);
            string pluginID = e.PluginID;
            string setupFilePath = e.SetupFilePath;

            // The permission entry was found when InstallPlugin started, so its SetupPath is the
            // same folder that was cleared or created there.
            PluginAuthInfo pluginInfo = _pluginAuth.GetPluginAuthInfo(pluginID);
            string pluginPath = pluginInfo.SetupPath;

            try
            {
                //解压文件
                UnZipRarFile(setupFilePath, pluginPath);
            }
            catch (Exception ex)
            {
                // On an unzip failure the downloader is removed and the package is deleted, so a
                // later InstallPlugin starts from a clean state.
                PluginLog.UnZipError(pluginID, ex);
                RemoveDownloader(pluginID);
                //删除文件
                UtilsFile.DeleteFile(setupFilePath, false);
                //回调函数
                PluginDownloadErrorEventArgs eve = new PluginDownloadErrorEventArgs();
                eve.PluginID = pluginID;
                eve.Exception = ex;
                CallPluginDownloadErrorEvent(eve);
                return;
            }

            //删除文件
            UtilsFile.DeleteFile(setupFilePath, false);
            PluginLog.InstallPluginEnd(e.PluginID);
            // Reading plugin.xml again is what adds the new plugin to _localPluginList; the
            // version it reads is the base for the patch request below.
            LoadLocalPlugin(pluginInfo.SetupPath);
            PluginLocalInfo localPLugin = _localPluginList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            // Reached when the package held no readable plugin.xml or that file lacked an id
            // attribute, because LoadLocalPlugin then adds nothing.
            if (localPLugin == null)
            {
                PluginLog.AddLocalPluginFail(pluginID);
                RemoveDownloader(pluginID);
                PluginDownloadErrorEventArgs eve = new PluginDownloadErrorEventArgs();
                eve.PluginID = pluginID;
                eve.Exception = new Exception(_pluginXMLFileName + " load failed: " + pluginID);
                CallPluginDownloadErrorEvent(eve);
                return;
            }

            // The install downloader is removed before UpdatePlugin registers a patch downloader
            // for the same ID, so at most one entry for the ID stays in the list.
            RemoveDownloader(pluginID);
            //判断该应用的当前版本号是否是最新版，如果是触发下载完成事件，如果不是接着下载更新包
            if (!UpdatePlugin(pluginID, localPLugin.Version))
            {
                PluginLog.InstallPluginComplete(pluginID);
                CallPluginInstallCompleteEvent(pluginID, pluginInfo.SetupPath, e.Version);
            }
        }

        /// <summary>
        /// Raised after each patch in a chain. Every patch is unzipped over the setup path in
        /// ascending version order. The downloader stays registered until the last patch, because
        /// it starts the next download on its own once this handler returns.
        /// </summary>
        private void downloader_PluginPatchDownloadComplete(object sender, PluginEventArgs e)
        {
            string pluginID = e.PluginID;
            string setupFilePath = e.SetupFilePath;
            string pluginPath = _pluginAuth.GetPluginAuthInfo(pluginID).SetupPath;

            try
            {
                //解压文件
                UnZipRarFile(setupFilePath, pluginPath);
            }
            catch (Exception ex)
            {
                PluginLog.UnZipError(pluginID, ex);
                RemoveDownloader(pluginID);
                //删除文件
                UtilsFile.DeleteFile(setupFilePath, false);
                //回调函数
                PluginDownloadErrorEventArgs eve = new PluginDownloadErrorEventArgs();
                eve.PluginID = pluginID;
                eve.Exception = ex;
                CallPluginDownloadErrorEvent(eve);
                return;
            }

            //删除文件
            UtilsFile.DeleteFile(setupFilePath, false);

            //如果还有新的版本就接着下载并解压至更新
            if (e.HasNewVersion)
            {
                // More patches follow, so the downloader is kept and no completion is raised yet.
                // For example, with patches 4, 5 and 6 this returns after 4 and 5 and goes on only
                // after 6.
                return;
            }
            RemoveDownloader(pluginID);

            //触发下载完成事件
            if (PluginInstallComplete != null)
            {
                PluginEventArgs eve = new PluginEventArgs();
                eve.PluginID = pluginID;
                eve.HasNewVersion = false;
                eve.SetupFilePath = pluginPath;
                PluginInstallComplete(this, eve);
            }
        }
        #endregion


        #region IPluginDeployer 成员

        /// <summary>
        /// 初始化应用部署服务
        /// </summary>
        public void InitPluginDeployer()
        {
            //初始化应用权限
            _pluginAuth.InitPluginAuthList();
            //读取应用列表信息
            LoadLocalPluginList();
            //检查是否有未安装应用，将安装应用
            InstallPluginNotinLocal();
            //检查是否有过时的应用版本，将更新
            UpdateLocalPlugins();
        }

        /// <summary>
        /// 安装应用
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        public void InstallPlugin(string pluginID)
        {
            //判断是否是本系统管理的应用，否则该应用如果处于启动状态不好关闭
            PluginAuthInfo pluginInfo = _pluginAuth.GetPluginAuthInfo(pluginID);
            // Plugins without a permission entry are ignored, since their setup path and download
            // path are unknown.
            if (pluginInfo == null)
            { return; }

            //关闭也页面
            PluginManager.GetInstance().UnLoadPlugin(pluginID);

            //判断该文件夹是否存在，token文件是否存在(如果token文件夹都不存在，则说明已删除该应用，应用安装目录下本身没有相关文件夹就清空)
            if (Directory.Exists(pluginInfo.SetupPath))
            {
                //清空文件夹
                ClearPath(pluginInfo.SetupPath);
            }
            else
            {
                Directory.CreateDirectory(pluginInfo.SetupPath);
            }

            //根据pluginID，获取配置文件中应用的下载位置，开始下载处理
            PluginFileDownloader downloader = new PluginFileDownloader(pluginID);

            //创建下载完成事件
            downloader.PluginInstallDownloadComplete += downloader_PluginDownloadComplete;
            downloader.PluginDownloadCancel += downloader_PluginDownloadCancel;
            downloader.PluginDownloadError += downloader_PluginDownloadError;
            downloader.PluginDownloadProgress += downloader_PluginDownloadProgress;

            //添加下载对象
            _downloaderList.Add(downloader);

            //开始下载
            downloader.DownloadPlugin();

            PluginLog.AskForDownLoadPlugin(pluginInfo.PluginID);
        }

        /// <summary>
        /// 更新应用
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        /// <param name="version">当前应用的版本号</param>
        /// <returns>是否需要</returns>
        public bool UpdatePlugin(string pluginID, int version)
        {
            //请求应用更新包信息列表
            PluginService webService = new PluginService();
            // The service is asked for patches newer than the given version. An empty result means
            // the plugin is current, and nothing is unloaded or downloaded.
            List<PluginPatchInfo> patchInfoList = webService.RequestPluginPatchList(pluginID, version);
            if (patchInfoList.Count() == 0)
            {
                return false;
            }

            //关闭也页面
            PluginManager.GetInstance().UnLoadPlugin(pluginID);

            //根据pluginID，获取配置文件中应用的下载位置，开始下载处理
            PluginFileDownloader downloader = new PluginFileDownloader(pluginID, patchInfoList);

            //创建下载完成事件
            downloader.PluginPatchDownloadComplete += downloader_PluginPatchDownloadComplete;
            downloader.PluginDownloadCancel += downloader_PluginDownloadCancel;
            downloader.PluginDownloadError += downloader_PluginDownloadError;
            downloader.PluginDownloadProgress += downloader_PluginDownloadProgress;

            //添加下载对象
            _downloaderList.Add(downloader);

            //开始下载
            downloader.DownloadPlugin();
            // True only means a patch chain was started; the outcome arrives later through the
            // deployer's events.
            return true;
        }

        /// <summary>
        /// 删除应用
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        public void DeletePlugin(string pluginID)
        {
            PluginLog.AskDeletePlugin(pluginID);
            // The ID match ignores case, as it does in the other lookups of _localPluginList.
            PluginLocalInfo pluginInfo = _localPluginList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (pluginInfo == null)
            {
                PluginLog.AskDeletePluginFail(pluginID);
                return;
            }

            //关闭应用页面
            PluginManager.GetInstance().UnLoadPlugin(pluginInfo.PluginID);

            //删除文件
            if (Directory.Exists(pluginInfo.LocalPath))
            {
                //清空文件夹
                try
                {
                    // Folder errors are logged and not rethrown, so the plugin still leaves the
                    // list and the delete event still fires even when some files remain.
                    ClearPath(pluginInfo.LocalPath);
                }
                catch (NullReferenceException ex)
                {
                    PluginLog.DeletePluginError(pluginID, ex);
                }
                catch (Exception ex)
                {
                    PluginLog.DeletePluginError(pluginID, ex);
                }

                //从内存中移除已安装文件
                PluginLog.DeletePlugin(pluginID);
                _localPluginList.Remove(pluginInfo);

                //触发删除应用事件
                CallPluginDeleteEvent(pluginInfo.PluginID, pluginInfo.LocalPath, pluginInfo.Version);
            }
            else
            {
                // When the folder is already gone, the entry stays in _localPluginList and no
                // delete event is raised.
                PluginLog.DeletePluginFail(pluginID, pluginInfo.LocalPath);
            }
        }

        /// <summary>
        /// 取消下载应用
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        public void DownloadCancel(string pluginID)
        {
            // The ID must match exactly here, whereas IsDownLoading ignores case.
            PluginFileDownloader downloader = _downloaderList.Where(p => p.PluginID == pluginID).FirstOrDefault();
            if (downloader == null)
            { return; }

            downloader.DownloadCancel();
        }

        /// <summary>
        /// 获取应用是否正在下载中
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        /// <returns>是否下载中</returns>
        public bool IsDownLoading(string pluginID)
        {
            // The ID match ignores case. True means a downloader is still registered, including
            // one that is between patches of a chain.
            if (_downloaderList.Find(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)) == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取旧版应用的开启状态
        /// </summary>
        /// <param name="pluginId"></param>
        /// <returns></returns>
        public string GetPluginEnableStatusByID(string pluginId) {
            // An empty string is returned when the permission list is absent, the ID has no exact
            // match, or any exception occurs.
            string returnStr="";
            try
            {

                if (_pluginAuth != null && _pluginAuth.PluginAuthInfoList != null)
                {
                    PluginAuthInfo authInfo = _pluginAuth.PluginAuthInfoList.FirstOrDefault((PluginAuthInfo p) => p.PluginID == pluginId);
                    if (authInfo != null)
                        returnStr = authInfo.Enable;
                }
            }
            catch{}
            return returnStr;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 读取本地应用信息
        /// </summary>
        private void LoadLocalPluginList()
        {
            // Each subdirectory of the plugins root is treated as one plugin folder; folders
            // without plugin.xml are logged and skipped.
            string[] pluginIDs = Directory.GetDirectories(ConfigPath.Plugins.PluginsPath);
            foreach (string s in pluginIDs)
            {
                LoadLocalPlugin(s);
            }
            PluginLog.PluginLocalList(_localPluginList);
        }

        /// <summary>
        /// 读取应用本地信息
        /// </summary>
        /// <param name="pluginPath">应用路径</param>
        private void LoadLocalPlugin(string pluginPath)
        {
            try
            {
                // The descriptor is expected directly inside the plugin folder, as
                // <folder>\plugin.xml.
                string plugXmlPath = pluginPath + "\\" + _pluginXMLFileName;
                if (!File.Exists(plugXmlPath))
                {
                    PluginLog.LoadLocalPluginXMLFail(pluginPath);
                    return;
                }

                //读xml文件
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(plugXmlPath);
                XmlElement root = xmlDoc.DocumentElement;

                PluginLocalInfo info = new PluginLocalInfo();
                // A missing id attribute throws NullReferenceException, which the outer catch
                // logs, and the plugin is not added.
                info.PluginID = root.Attributes["id"].Value;
                try
                {
                    // A version that is missing or not an integer falls back to
                    // PluginDefaultValue.Version; for example "12" gives 12, while "1.2" gives the
                    // default.
                    info.Version = Convert.ToInt32(root.Attributes["version"].Value);
                }
                catch
                {
                    info.Version = PluginDefaultValue.Version;
                }
                info.LocalPath = pluginPath;

                _localPluginList.Add(info);
            }
            catch (NullReferenceException ex)
            {
                PluginLog.AddLocalPluginError(pluginPath, ex);
            }
            catch (Exception ex)
            {
                PluginLog.AddLocalPluginError(pluginPath, ex);
            }
        }

        /// <summary>
        /// 安装未安装的应用
        /// </summary>
        private void InstallPluginNotinLocal()
        {
            foreach (PluginAuthInfo pluginInfo in _pluginAuth.PluginAuthInfoList)
            {
                // Permission entries that match no installed plugin ID, ignoring case, are
                // installed fresh.
                if (_localPluginList.Where(p => p.PluginID.Equals(pluginInfo.PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() == null)
                {
                    PluginLog.AskForInstallPlugin(pluginInfo.PluginID);
                    InstallPlugin(pluginInfo.PluginID);
                }
            }
        }

        /// <summary>
        /// 检查应用更新
        /// </summary>
        private void UpdateLocalPlugins()
        {
            foreach (PluginLocalInfo pluginInfo in _localPluginList)
            {
                PluginAuthInfo pluginAuthInfo = _pluginAuth.PluginAuthInfoList.Where(p => p.PluginID.Equals(pluginInfo.PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                // Patches are requested only when the permitted version is higher; for example,
                // permitted 5 and local 3 requests patches newer than 3.
                if (pluginAuthInfo != null && pluginAuthInfo.Version > pluginInfo.Version)
                {
                    UpdatePlugin(pluginAuthInfo.PluginID, pluginInfo.Version);
                }
            }
        }

        /// <summary>
        /// 移除下载器
        /// </summary>
        /// <param name="pluginID">应用ID</param>
        private void RemoveDownloader(string pluginID)
        {
            // When no downloader matches, FirstOrDefault gives null and List.Remove(null) removes
            // nothing.
            PluginFileDownloader downloader = _downloaderList.Where(p => p.PluginID == pluginID).FirstOrDefault();
            //移除下载器
            _downloaderList.Remove(downloader);
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="file">压缩文件路径</param>
        /// <param name="path">解压目标文件夹路径</param>
        private void UnZipRarFile(string file, string path)
        {
            try
            {
                // Exceptions propagate to the completion handlers, which delete the package,
                // remove the downloader and raise the error event.
                UtilsFile.UncompressFiles(file, path, true, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 调用事件

        private void CallPluginDownloadProgressEvent(PluginDownloadProgressEventArgs e)
        {
            // Each Call method catches subscriber exceptions and logs them, so a faulty handler
            // cannot break the download callback that raised it.
            try
            {
                if (PluginDownloadProgress != null)
                {
                    PluginDownloadProgress(this, e);
                }
            }
            catch (NullReferenceException ex)
            {
                PluginLog.CallPluginDownloadProgressEventError(e.PluginID, ex);
            }
            catch (Exception ex)
            {
                PluginLog.CallPluginDownloadProgressEventError(e.PluginID, ex);
            }
        }

        private void CallPluginDownloadErrorEvent(PluginDownloadErrorEventArgs e)
        {
            try
            {
                if (PluginDownloadError != null)
                {
                    PluginDownloadError(this, e);
                }
            }
            catch (NullReferenceException ex)
            {
                PluginLog.CallPluginDownloadErrorEvent(e.PluginID, ex);
            }
            catch (Exception ex)
            {
                PluginLog.CallPluginDownloadErrorEvent(e.PluginID, ex);
            }
        }

        private void CallPluginDownloadCancelEvent(PluginEventArgs e)
        {
            try
            {
                if (PluginDownloadCancel != null)
                {
                    PluginDownloadCancel(this, e);
                }
            }
            catch (Exception ex)
            {
                PluginLog.CallPluginDownloadCancelEventError(e.PluginID, ex);
            }
        }

        /// <summary>
        /// The event arguments carry the setup folder, not the temporary package path.
        /// </summary>
        private void CallPluginInstallCompleteEvent(string pluginID, string setupPath, int version)
        {
            try
            {
                if (PluginInstallComplete != null)
                {
                    PluginEventArgs eve = new PluginEventArgs();
                    eve.PluginID = pluginID;
                    eve.SetupFilePath = setupPath;
                    eve.Version = version;

                    PluginInstallComplete(this, eve);
                }
            }
            catch (NullReferenceException ex)
            {
                PluginLog.CallPluginDownloadCancelEventError(pluginID, ex);
            }
            catch (Exception ex)
            {
                PluginLog.CallPluginDownloadCancelEventError(pluginID, ex);
            }
        }

        private void CallPluginDeleteEvent(string pluginID, string localPath, int version)
        {
            try
            {
                if (PluginDelete != null)
                {
                    PluginEventArgs eve = new PluginEventArgs();
                    eve.PluginID = pluginID;
                    eve.Version = version;
                    eve.SetupFilePath = localPath;

                    PluginDelete(this, eve);
                }
            }
            catch (NullReferenceException ex)
            {
                PluginLog.CallPluginDeleteEventError(pluginID, ex);
            }
            catch (Exception ex)
            {
                PluginLog.CallPluginDeleteEventError(pluginID, ex);
            }
        }

        /// <summary>
        /// Prepares a plugin folder for reinstall. When an Account, msg or Signature subfolder
        /// exists, those three are kept, and every other subfolder and every top-level file is
        /// deleted. Otherwise the whole folder, including itself, is deleted recursively.
        /// </summary>
        private void ClearPath(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);

            // Only the top level of the folder is checked for these names.
            bool bAccountDirExists = Directory.Exists(path + "\\Account");
            bool bMsgDirExists = Directory.Exists(path + "\\msg");
            bool bSignatureDirExists = Directory.Exists(path + "\\Signature");
            if (bAccountDirExists || bMsgDirExists || bSignatureDirExists)
            {
                foreach (DirectoryInfo fi in dir.EnumerateDirectories())
                {
                    if (fi.Name != "Account" && fi.Name != "Signature" && fi.Name != "msg")
                    {
                        fi.Delete(true);
                    }
                }

                foreach (FileInfo fi in dir.EnumerateFiles())
                {
                    fi.Delete();
                }

            }
            else
            {
                dir.Delete(true);
            }
        }

        #endregion

        #endregion
    }
}
