using System;
using System.Windows.Forms;
using IMPP.Interface;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件在托盘图标右键菜单中的菜单项（plugin.xml 的 MainNotifyIconContextMenu 节点）：点击时以菜单名为命令
    /// 调用插件的主工具栏动作，显示插件返回的窗体。
    /// </summary>
    public class NotifyIconContextMenuItem : ToolStripMenuItem
    {
        public AbsPlugin MainPluginObject;

        public string MenuName { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            CCSkinMain frm = MainPluginObject.DoMainToolBarAction(MenuName);
            if (frm != null)
            {
                frm.Show();
                frm.Activate();
            }
        }
    }
}
