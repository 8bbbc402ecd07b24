/*
 * Declares the handler and event data used for plugin manager requests; each event carries the
 * plugin involved and a main skinned form.
 */
using System;
using IMPP.UI;
namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件管理器询问加载、卸载、启动、关闭插件的事件
    /// </summary>
    public delegate void PluginManagerEventHandler(object sender, PluginManagerEventArgs e);

    /// <summary>
    /// 类说明：插件相关的事件参数类
    /// </summary>
    public class PluginManagerEventArgs : EventArgs
    {
        public IMPlugin IMPlugin { get; set; }
        public CCSkinMain FrmMain { get; set; }
    }
}
