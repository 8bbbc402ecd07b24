/*
 * Holds the subscription codes compared with a record's isSubscribe field, and PluginAuthInfo, the
 * per-plugin entry that PluginAuth builds from each server record and finds by PluginID.
 */
using System;
namespace IMPP.Client.Core.Plugins.Deployer
{
    internal class SubscribeFlag
    {
        public const string Yes = "1";
        public const string No = "0";
    }

    public class PluginAuthInfo
    {
        public string PluginID { get; set; }
        public int Version { get; set; }
        public string DownloadPath { get; set; }
        public long DownloadFileSize { get; set; }
        public string SetupPath { get; set; }
        public bool IsDefaultPlugin { get; set; }//是否默认安装的插件
        public System.Collections.Generic.Dictionary<string, string> Parameters { get; set; }//插件自定义参数集合
        public bool IsExtended { get; set; }//是否延期
        public string Enable { get; set; }
        /// <summary>
        /// Starts with an empty PluginID and an empty Parameters dictionary, so InitPluginAuthList
        /// can add parameters and log the ID without null checks.
        /// </summary>
        public PluginAuthInfo()
        {
            this.PluginID = "";
            this.Parameters = new System.Collections.Generic.Dictionary<string, string>();
            this.IsExtended = false;
        }
    }
}
