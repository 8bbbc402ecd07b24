/*
 * Reads an image's pixel size from disk and works out thumbnail display dimensions, capping sides
 * at 700 and marking results that must be centered instead of shown whole.
 */
using System;
using System.Drawing;

namespace IMPP.Service.Model.FileService
{
    /// <summary>
    /// 缩略图
    /// </summary>
    public class Thumbnail
    {
        private const int THUMBNAIL_MAX_SIZE = 700;
        private const int THUMBNAIL_SMALL_SIZE = 100;
        
        public const string TYPE_NORMAL = "normal";
        public const string TYPE_CENTER = "center";

        /// <summary>
        /// 按长宽计算的类型
        /// 有normal和center两种
        /// center时对其居中返回
        /// </summary>
        public string Type { get; internal set; }

        /// <summary>
        /// 缩略图的宽度
        /// </summary>
        public int Width { get; internal set; }

        /// <summary>
        /// 缩略图的高度
        /// </summary>
        public int Height { get; internal set; }
        

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="path">文件路径</param>
        public static Thumbnail GetThumbnailImg(string path)
        {
            int width;
            int height;
            // The image is disposed right after its size is read, so the file is not held locked.
            using (Image myImage = Image.FromFile(path))
            {
                //获取图片宽度和高度
                width = myImage.Width;
                height = myImage.Height;
            }

            //准备需要转换的长宽
            var resultThumbnail = new Thumbnail();
            resultThumbnail.Width = width;
            resultThumbnail.Height = height;
            resultThumbnail.Type = Thumbnail.TYPE_NORMAL;

            //按照比例缩小实际图片大小 最大边以700为准
            if (width > THUMBNAIL_MAX_SIZE && height > THUMBNAIL_MAX_SIZE)
            {
                var maxSize = Math.Max(width, height);
                var rate = (float)THUMBNAIL_MAX_SIZE / maxSize;

                resultThumbnail.Width = (int)(width * rate);
                resultThumbnail.Height = (int)(height * rate);
                resultThumbnail.Type = Thumbnail.TYPE_NORMAL;

                //如果小于一定数值
                if (resultThumbnail.Width < THUMBNAIL_SMALL_SIZE)
                {
                    resultThumbnail.Width = THUMBNAIL_SMALL_SIZE;
                    resultThumbnail.Height = THUMBNAIL_MAX_SIZE;
                    resultThumbnail.Type = Thumbnail.TYPE_CENTER;
                }
                else if (resultThumbnail.Height < THUMBNAIL_SMALL_SIZE)
                {
                    resultThumbnail.Width = THUMBNAIL_MAX_SIZE;
                    resultThumbnail.Height = THUMBNAIL_SMALL_SIZE;
                    resultThumbnail.Type = Thumbnail.TYPE_CENTER;
                }
            }
            else if (width > THUMBNAIL_MAX_SIZE || height > THUMBNAIL_MAX_SIZE)
            {
                if (width > THUMBNAIL_MAX_SIZE)
                {
                    resultThumbnail.Width = THUMBNAIL_MAX_SIZE;
                }
                if (height > THUMBNAIL_MAX_SIZE)
                {
                    resultThumbnail.Height = THUMBNAIL_MAX_SIZE;
                }
                resultThumbnail.Type = Thumbnail.TYPE_CENTER;
            }

            // Images with both sides at most 700 keep their original size and the normal type.
            return resultThumbnail;
            
        }
    }
}
