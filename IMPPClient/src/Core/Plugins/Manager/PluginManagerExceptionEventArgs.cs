/*
 * Delegate and event data used to report an exception from the plugin manager, which travels in
 * the exc property.
 */
using IMPP.Client.Business;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Common;
using IMPP.UI;
using IMPP.Util;
using System;
using System.Timers;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件管理器初始化失败事件
    /// </summary>
    public delegate void PluginManagerExceptionHandler(object sender, PluginManagerExceptionEventArgs e);

    public class PluginManagerExceptionEventArgs : EventArgs
    {
        public Exception exc { get; set; }
    }
}
