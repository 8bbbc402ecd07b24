using System;
using IMPP.UI;
namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 类说明：插件相关的事件参数类
    /// </summary>
    public class PluginManagerEventArgs : EventArgs
    {
        /// <summary>
        /// Carries a plugin and a form to handlers of plugin events.
        /// </summary>
        public IMPlugin IMPlugin { get; set; }
        public CCSkinMain FrmMain { get; set; }
    }
}
