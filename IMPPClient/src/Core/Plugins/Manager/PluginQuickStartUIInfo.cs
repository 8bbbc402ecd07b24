using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 快捷启动栏UIInfo结构体
    /// </summary>
    internal class PluginQuickStartUIInfo
    {
        // 插件名称
        public string Name { get; set; }

        // 插件ID
        public string PluginID { get; set; }

        // 图标位置坐标
        public Rectangle RCImage { get; set; }

        // 插件图标指令（用于打开插件面板）
        public string Command { get; set; }

        // 插件图标
        public Image Img { get; set; }

        // 鼠标是否按下
        public bool IsMouseDown { get; set; }

        // 消息数目
        public int MessageCount { get; set; }

        // 是否为 PluginView 下扩展的图标
        public bool IsExtended { get; set; }

        // 构造方法
        public PluginQuickStartUIInfo()
        {
        }
    }
}
