using System.Drawing;

namespace IMPP.Plugins.Schedule.Painter
{
    /// <summary>
    /// 图片按钮的外观：正常、悬停、按下三态图片
    /// </summary>
    public class PnImageButtonUIInfo
    {
        public Image ImgNormal { get; set; }

        public Image ImgHover { get; set; }

        public Image ImgDown { get; set; }

        /// <summary>
        /// 初始化为无图片
        /// </summary>
        public void InitUIInfo()
        {
            ImgNormal = null;
            ImgHover = null;
            ImgDown = null;
        }
    }
}
