using System;
using System.Drawing;

namespace IMPP.Client.Business.CustomEffigy
{
    /// <summary>
    /// 默认头像控件信息
    /// </summary>
    public class DefaultHeadImageUIInfo
    {
        /// <summary>
        /// 图片路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 图片文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public Image Img { get; set; }

        /// <summary>
        /// 图片类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 图片显示的UI区域
        /// </summary>
        public Rectangle RCImg { get; set; }
    }
}
