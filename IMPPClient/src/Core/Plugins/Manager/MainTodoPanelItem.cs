using IMPP.Common;
using IMPP.Interface;
using System.Windows.Forms;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// MainTodoPanel
    /// </summary>
    public class MainTodoPanelItem
    {
        /// <summary>
        /// 插件主对象
        /// </summary>
        public AbsPlugin MainPluginObject;

        /// <summary>
        /// 菜单命令
        /// </summary>
        public string MenuCommand { get; set; }

    }
}
