/*
 * One layout unit made by MessageBurnedChatRecord.TranslateMessage; its Type decides which members
 * are filled.
 */
using System;
using System.Drawing;
using IMPP.Client.utils;
using Utilities.Lib.Base.NLog;
using IMPP.Helper.Config;
using RalreRio;
using IMPP.Client.Business.ResourceManage;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// 富文本对象
    /// </summary>
    public class RTFItem
    {
        /// <summary>
        /// 当前所有支持解析类型
        /// </summary>
        public RTFItemType Type
        {
            // String and NewLine items use Str, StrColor and Rect, Face items use Face and Rect,
            // and Image items use only image.
            get;
            set;
        }

        /// <summary>
        /// 文字
        /// </summary>
        public string Str
        {
            get;
            set;
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color StrColor
        {
            get;
            set;
        }

        /// <summary>
        /// 图片Rectangle
        /// </summary>
        public RectangleF Rect
        {
            get;
            set;
        }

        /// <summary>
        /// 图片ID
        /// </summary>
        public string ImageID
        {
            // Not assigned by TranslateMessage.
            get;
            set;
        }

        /// <summary>
        /// Face图片
        /// </summary>
        public Image Face
        {
            get;
            set;
        }

        /// <summary>
        /// 图片
        /// </summary>
        public Image image
        {
            // Holds either the decoded picture or the no_img resource.
            get;
            set;
        }
    }
}
