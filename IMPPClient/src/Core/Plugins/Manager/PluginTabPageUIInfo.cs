using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件主窗口tab子页UIInfo结构体
    /// </summary>
    public class PluginTabPageUIInfo
    {
        #region 属性

        /// <summary>应用装载插件实例ID</summary>
        /// <remarks>
        /// 客户端加载时分配的给应用装载插件实例的唯一标识
        /// </remarks>
        public string PluginID { get; set; }

        /// <summary>插件名称</summary>
        public string Name { get; set; }

        /// <summary>内存客户区坐标信息</summary>
        public Rectangle RCClient { get; set; }

        /// <summary>内存图标</summary>
        public Image Img { get; set; }

        /// <summary>内存图标坐标信息</summary>
        public Rectangle RCImg { get; set; }

        /// <summary>内存字符串坐标信息</summary>
        public Rectangle RCText { get; set; }

        /// <summary>内存关闭按钮坐标信息</summary>
        public Rectangle RCClose { get; set; }

        /// <summary>是否选中</summary>
        public bool Selected { get; set; }

        #endregion

        /// <summary>构造方法</summary>
        public PluginTabPageUIInfo()
        {
        }
    }
}
