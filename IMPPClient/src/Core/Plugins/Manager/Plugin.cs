/*
 * Plain data holders and a status enum for the plugin panel and the app store.
 * PluginAppStoreUIInfo carries one store entry: its download and setup data, the rectangles for
 * drawing its icon and text, and its install progress and error flags. PluginTypeUIInfo holds a
 * type's tab rectangle and paging counters. PluginOrderUIInfo holds one row of an ordering list.
 * None of these types holds behaviour beyond property storage and the defaults set by one
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins;
using IMPP.Client.Core.Plugins.Deployer;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// One app as listed in the store. It holds both the data used to download and install the app
    /// and the live UI state: progress, installing or installed flags, and the PictureBox it draws
    /// into.
    /// </summary>
    public class PluginAppStoreUIInfo
    {
        public string PluginID { get; set; }

        public int Version { get; set; }

        public string Date { get; set; }

        public string Description { get; set; }

        public string DownloadPath { get; set; }

        public long DownloadFileSize { get; set; }

        public string SetupPath { get; set; }

        public Image Img { get; set; }

        public string Name { get; set; }

        public Rectangle RCImage { get; set; }
        
        public Rectangle RCText { get; set; }

        public string Type { get; set; }

        public bool IsInstalling { get; set; }

        public bool IsInstalled { get; set; }

        public int Progress { get; set; }

        public PictureBox PicBox { get; set; }

        public bool DownloadError { get; set; }

        public string Limit { get; set; }

        public Dictionary<string, string> Parameters { get; set; }

        public string IsNewApp { get; set; }

        public string Enable { get; set; }

        /// <summary>
        /// Parameters starts as an empty dictionary, so callers can add keys without a null check.
        /// Limit starts as the string "0", and DownloadError starts false.
        /// </summary>
        public PluginAppStoreUIInfo()
        {
            this.DownloadError = false;
            this.Parameters = new Dictionary<string, string>();
            this.Limit = "0";
        }
    }

    /// <summary>
    /// Paging state for one plugin type tab. It holds the tab's hit rectangle with the maximum,
    /// page count and current page values.
    /// </summary>
    public class PluginTypeUIInfo
    {
        public string Type { get; set; }

        public Rectangle RCType { get; set; }

        public int MaxCount { get; set; }

        public int PageCount { get; set; }

        public int PageNum { get; set; }
    }

    /// <summary>
    /// 应用面板与应用商店的加载状态
    /// </summary>
    public enum PluginFormStatus
    {
        Loading,
        NoApp,
        Normal,
        Error
    }

    /// <summary>
    /// Data holder for one row of the app order list, with its drawing rectangles and whether the
    /// app is shown.
    /// </summary>
    public class PluginOrderUIInfo
    {
        public string PluginID { get; set; }

        public string Name { get; set; }

        public Image Img { get; set; }

        /// <summary>
        /// Bounds of the whole row. RCImage and RCCheckBox are the sub-areas for the icon and the
        /// check box.
        /// </summary>
        public Rectangle Rect { get; set; }

        public Rectangle RCImage { get; set; }

        public Rectangle RCCheckBox { get; set; }

        public bool IsSelected { get; set; }
    }
}
