/*
 * Declares the delegate types for plugin download, install, cancel, progress and error events. It
 * also declares three EventArgs classes that carry their data: plugin ID, setup file path,
 * version, progress figures and the exception.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using IMPP.Client.utils;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using IMPP.Client.Core.Plugins.Manager;

namespace IMPP.Client.Core.Plugins.Deployer
{
    /// <summary>
    /// 轻应用下载完成时间
    /// </summary>
    public delegate void PluginDownloadCompletedEventHandler(Object sender, PluginEventArgs args);

    /// <summary>
    /// 轻应用安装完成事件
    /// </summary>
    public delegate void PluginInstallCompletedEventHandler(Object sender, PluginEventArgs args);

    /// <summary>
    /// 轻应用下载进度发生变化时间
    /// </summary>

    public delegate void PluginDownloadProgressChangedEventHandler(Object sender, PluginDownloadProgressEventArgs args);

    /// <summary>
    /// 轻应用下载取消时间
    /// </summary>
    public delegate void PluginDownloadCancelEventHandler(Object sender, PluginEventArgs args);

    /// <summary>
    /// 轻应用下载出错事件
    /// </summary>
    public delegate void PluginDownloadErrorEventHandler(Object sender, PluginDownloadErrorEventArgs args);

    /// <summary>
    /// 应用下载、安装、取消、删除及标签页选中事件
    /// </summary>
    public delegate void PluginEventHandler(Object sender, PluginEventArgs e);

    /// <summary>
    /// 应用下载进度事件
    /// </summary>
    public delegate void PluginDownloadProgressHandler(Object sender, PluginDownloadProgressEventArgs e);

    /// <summary>
    /// 应用下载错误事件
    /// </summary>
    public delegate void PluginDownloadErrorHandler(Object sender, PluginDownloadErrorEventArgs e);

    /// <summary>
    /// Pairs the ID of the plugin whose download failed with the exception that caused it.
    /// </summary>
    public class PluginDownloadErrorEventArgs : EventArgs
    {
        public String PluginID { get; set; }

        public Exception Exception { get; set; }
    }

    /// <summary>
    /// Shared by the download-completed, install-completed and cancel handlers. SetupFilePath and
    /// HasNewVersion are only meaningful to the events that set them.
    /// </summary>
    public class PluginEventArgs : EventArgs
    {
        public String PluginID { get; set; }

        public String SetupFilePath { get; set; }

        public int Version { get; set; }

        public bool HasNewVersion { get; set; }
    }

    /// <summary>
    /// Percent is a separate integer and is not computed from AllSize and ReceiveSize in this
    /// class. Senders must keep the three values consistent themselves.
    /// </summary>
    public class PluginDownloadProgressEventArgs : EventArgs
    {
        public String PluginID { get; set; }

        public int Version { get; set; }

        public int Percent { get; set; }

        public double AllSize { get; set; }

        public double ReceiveSize { get; set; }
    }
}
