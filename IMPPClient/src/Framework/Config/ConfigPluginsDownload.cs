/*
 * Reads and writes two plugin lists, recent save folders and file downloads, through ConfigBase's
 * XML helpers at fixed paths from ConfigPath.Plugins. Only saving the download list is locked, so
 * concurrent saves of that file run one after another.
 */
using IMPP.Client.Core.Plugins.FileDownload;
using System.Collections.Generic;
using System.Resources;

namespace IMPP.Client.Framework.Config
{
    public class ConfigPluginsDownload : ConfigBase
    {
        /// <summary>
        /// Static, so one lock object covers every caller in the process.
        /// </summary>
        private static object _lockSaveList = new object();

        /// <summary>
        /// 获取最近保存路径列表
        /// </summary>
        public static List<string> GetRecentSavePathList()
        {
            // Following ReadLocalConfigList, this returns an empty list when the file is missing
            // and null when the XML can't be deserialized.
            return ReadLocalConfigList<List<string>>
                (IMPP.Helper.Config.ConfigPath.Plugins.PluginsDownloadConfigPath);
        }

        /// <summary>
        /// 保存最近保存路径列表
        /// </summary>
        /// <param name="savePathList"></param>
        public static bool SaveRecentSavePathList(List<string> savePathList)
        {
            return SaveLocalConfig<List<string>>
                (IMPP.Helper.Config.ConfigPath.Plugins.PluginsDownloadConfigPath, savePathList);
        }

        /// <summary>
        /// 获取文件下载列表
        /// </summary>
        public static List<FileDownloadArgs> GetFileDownloadList()
        {
            return ReadLocalConfigList<List<FileDownloadArgs>>
                (IMPP.Helper.Config.ConfigPath.Plugins.PluginsFileDownloadList);
        }

        /// <summary>
        /// 保存文件下载列表
        /// </summary>
        /// <param name="fileDownloadList"></param>
        public static bool SaveFileDownloadList(List<FileDownloadArgs> fileDownloadList)
        {
            lock (_lockSaveList)
            {
                return SaveLocalConfig<List<FileDownloadArgs>>
                    (IMPP.Helper.Config.ConfigPath.Plugins.PluginsFileDownloadList, fileDownloadList);
            }
        }
    }
}
