/*
 * A ListBox that draws each item as an image thumbnail with a caption below it, in fixed 120-pixel
 * rows. Assigning a list of ResultRecord to Images replaces the items. OnMeasureItem sizes each
 * row, and OnDrawItem paints the selection, the thumbnail and the caption in coordinates relative
 * to the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.WeatherManage.Controls
{
    /// <summary>
    /// 自定义ListBox加载图片格式
    /// </summary>
    public class ListBoxImage : ListBox
    {
        /// <summary>
        /// Keeps the list last assigned to Images; Items holds the same records, and drawing reads
        /// from Items.
        /// </summary>
        private List<ResultRecord> lImage;
        private const int distanceBetweenImages = 7;
        private const int thumbnailSize = 106;
        private System.ComponentModel.IContainer components = null;

        public class ResultRecord
        {
            private Bitmap image;
            private string datetime;

            public string Datetime
            {
                get { return datetime; }
                set { datetime = value; }
            }

            public Bitmap Image
            {
                get { return image; }
                set { image = value; }
            }
        }

        public ListBoxImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 集合
        /// </summary>
        public List<ResultRecord> Images
        {
            get { return lImage; }
            set
            {
                // Items are cleared first, so assigning null leaves the box empty. Invalidate
                // forces a repaint with the new rows.
                Items.Clear();
                lImage = value;
                if (value != null)
                {
                    Items.AddRange(value.ToArray());
                }
                Invalidate();
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            e.DrawBackground();

            // 如果没数据
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }

            // 判断选中状态，刷背景
            Brush selectedItemBrush = new SolidBrush(Color.FromArgb(194, 217, 247));
            // Selected rows get a light blue fill and a black outline; other rows get only a light
            // blue outline.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(selectedItemBrush, e.Bounds);
                e.Graphics.DrawRectangle(new Pen(Color.Black), e.Bounds);
            }
            else
            {
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(194, 217, 247)), e.Bounds);
                e.Graphics.FillRectangle(Brushes.Transparent, e.Bounds);
            }

            // 保存当前绘图中心坐标
            Graphics g = e.Graphics;
            System.Drawing.Drawing2D.Matrix mtxOriginal = g.Transform;
            System.Drawing.Drawing2D.Matrix mtxNew = mtxOriginal.Clone();
            // Translating to the row's top-left corner lets the thumbnail and caption use offsets
            // inside the row. The original transform is restored at the end.
            mtxNew.Translate(e.Bounds.X, e.Bounds.Y);
            g.Transform = mtxNew;

            #region 画图、写文字
            // Every item must be a ResultRecord, as added through Images; any other item type
            // makes this cast throw.
            ResultRecord sr = (ResultRecord)Items[e.Index];
            if (sr.Image != null)
            {
                // Images no larger than 106 pixels on either side are drawn at their own size, 7
                // pixels in from the row's corner.
                if (sr.Image.Width <= thumbnailSize && sr.Image.Height <= thumbnailSize)   // 如果原图本身很小，直接画
                {
                    g.DrawImage(sr.Image,
                        new Rectangle(distanceBetweenImages, distanceBetweenImages,
                            sr.Image.Width, sr.Image.Height));
                }
                else       // 如果原图本身比较大
                {
                    // 图像真实长宽较大时，按比例缩小后再画
                    double resizePercent = (double)thumbnailSize / Math.Max(sr.Image.Width, sr.Image.Height);
                    // The longer side is scaled to 106 pixels and the ratio is kept. For example,
                    // a 212 x 100 image gets factor 0.5 and is drawn at 106 x 50.
                    g.DrawImage(sr.Image,
                        new Rectangle(distanceBetweenImages, distanceBetweenImages,
                            (int)(sr.Image.Width * resizePercent), (int)(sr.Image.Height * resizePercent)));
                }
            }

            // The caption sits at y = 108, just below the thumbnail area and inside the 120-pixel
            // row.
            if (!string.IsNullOrEmpty(sr.Datetime))
            {
                //图片名字
                g.DrawString(sr.Datetime.ToString(), e.Font, Brushes.Black, new Point(distanceBetweenImages, thumbnailSize + 2));
            }
            #endregion

            // 还原绘图中心坐标
            g.Transform = mtxOriginal;
        }

        /// <summary>
        /// 计算高度
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            // Each row is 7 + 106 + 7 = 120 pixels. This is only called when DrawMode is
            // OwnerDrawVariable.
            e.ItemHeight = distanceBetweenImages + thumbnailSize + distanceBetweenImages;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
