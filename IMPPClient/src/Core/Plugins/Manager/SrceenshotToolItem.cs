using System.Drawing;
using IMPP.Interface;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件在截图工具栏上的按钮（plugin.xml 的 ScreenshotToolBar 节点）
    /// </summary>
    public class SrceenshotToolItem : ToolButton
    {
        public AbsPlugin MainPluginObject;

        public string MenuName { get; set; }

        public string BtnImgPath { get; set; }

        public Image BtnImage { get; set; }
    }
}
