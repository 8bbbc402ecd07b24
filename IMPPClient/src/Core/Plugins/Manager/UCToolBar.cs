/*
 * A collapsible plugin bar that draws itself by hand. DrawClient paints a gray background, a
 * centered head image, a work table image and two arrow images into an off-screen bitmap, then
 * copies that bitmap to the screen in one draw. A mouse press moves the whole control up or down
 * by the content height to show or hide the body. On each resize, the control's Region is rebuilt
 * from the head image's opaque pixels plus the full body strip, so only those areas are drawn and
 * receive clicks. The bitmap is recreated on resize to match the control's size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins;
using IMPP.Client.Core.Plugins.Deployer;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件栏
    /// </summary>
    public partial class UCToolBar : UserControl
    {
        /// <summary>
        /// 插件栏头部的宽度
        /// </summary>
        private int _headWidth = 54;

        /// <summary>
        /// 插件栏头部的高度
        /// </summary>
        private int _headHeight = 18;

        /// <summary>
        /// 插件栏内容部分的高度
        /// </summary>
        private int _contentHeight = 90;

        /// <summary>
        /// 容器部分的bitmap
        /// </summary>
        private Bitmap _bmpContent = new Bitmap(100, 100);

        /// <summary>
        /// 插件栏是否收起
        /// </summary>
        private bool _isHide = true;

        /// <summary>
        /// 插件栏工作区的宽度
        /// </summary>
        private int _tableWidth = 531;

        /// <summary>
        /// Height of the work table strip. Together with _tableWidth, it places the table centered
        /// and 10 px above the bottom edge.
        /// </summary>
        private int _tableHeight = 27;

        public UCToolBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ignores e.Graphics and skips base painting. All drawing goes through DrawClient, which
        /// gets its own Graphics from CreateGraphics.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            DrawClient();
        }

        /// <summary>
        /// The region is rebuilt before the size check. The bitmap is replaced only for a non-zero
        /// size, because a Bitmap cannot have a zero dimension. Until the first resize, the bitmap
        /// stays at its 100x100 starting size.
        /// </summary>
        private void UCToolBar_Resize(object sender, EventArgs e)
        {
            SetControlRegion();
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }
            _bmpContent.Dispose();
            _bmpContent = new Bitmap(this.Width, this.Height);
        }

        /// <summary>
        /// Any mouse button toggles the bar. When open (_isHide false), the bar drops by
        /// _contentHeight, for example from Y 288 to 378. When hidden, it rises by the same 90 px.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!_isHide)
            {
                this.Location = new Point(this.Location.X, this.Location.Y + _contentHeight);
            }
            else
            {
                this.Location = new Point(this.Location.X, this.Location.Y - _contentHeight);
            }
            _isHide = !_isHide;
        }

        /// <summary>
        /// 描绘客户区域
        /// </summary>
        private void DrawClient()
        {
            try
            {
                //描绘容器的bitmap
                Graphics memoryGraphics = Graphics.FromImage(_bmpContent);
                // The background fill covers the whole control area before the images are drawn
                // over it.
                using (Brush brush = new SolidBrush(Color.FromArgb(255, 234, 234, 234)))
                {
                    memoryGraphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
                }

                //描绘头部
                Rectangle rcHead = GetHeadRectangle();
                memoryGraphics.DrawImage(ResManager<Image>.Resource("plugin_toolbar_head"), rcHead);

                //描绘工作区
                Rectangle rcWorkTable = GetWorkTableRectangle();
                memoryGraphics.DrawImage(ResManager<Image>.Resource("plugin_ios_table"), rcWorkTable);

                //描绘左箭头
                Rectangle rcLeftArror = GetLeftArrorRectangle();
                memoryGraphics.DrawImage(ResManager<Image>.Resource("plugin_ios_last_normal"), rcLeftArror);

                //描绘右箭头
                Rectangle rcRightArror = GetRightArrorRectangle();
                memoryGraphics.DrawImage(ResManager<Image>.Resource("plugin_ios_next_normal"), rcRightArror);

                // Drawing the finished bitmap in one step avoids showing partly drawn layers.
                using (Graphics screenGraphics = this.CreateGraphics())
                {
                    screenGraphics.DrawImage(_bmpContent, 0, 0);
                }
                memoryGraphics.Dispose();
            }
            catch (NullReferenceException nullEx)
            {
                PluginLog.PaintError("UCToolBar", nullEx);
            }
            catch (Exception ex)
            {
                PluginLog.PaintError("UCToolBar", ex);
            }
        }

        /// <summary>
        /// 获取插件栏头部的矩形区域
        /// </summary>
        /// <returns></returns>
        private Rectangle GetHeadRectangle()
        {
            // Centers the head horizontally with integer division. For example, Width 605 gives
            // 302 - 27 = 275, with a size of 54x18 at the top.
            return new Rectangle(this.Width / 2 - _headWidth / 2, 0, _headWidth, _headHeight);
        }

        /// <summary>
        /// 获取插件栏工作区的矩形区域
        /// </summary>
        /// <returns></returns>
        private Rectangle GetWorkTableRectangle()
        {
            // For Width 605 and Height 108, this gives x = 302 - 265 = 37 and y = 108 - 10 - 27 =
            // 71, for a 531x27 table.
            return new Rectangle(this.Width / 2 - _tableWidth / 2, this.Height - 10 - _tableHeight, _tableWidth, _tableHeight);
        }

        private Rectangle GetLeftArrorRectangle()
        {
            // The arrow sits 15 px left of the table's left edge and 42 px above the table's top.
            // For example, Width 605 and Height 108 give a 40x60 box at (22, 29).
            return new Rectangle(this.Width / 2 - _tableWidth / 2 - 15, this.Height - 10 - _tableHeight - 10 - 32, 40, 60);
        }

        private Rectangle GetRightArrorRectangle()
        {
            // Mirrors the left arrow. The right arrow starts 30 px inside the table's right edge,
            // so Width 605 gives x = 302 + 265 - 30 = 537.
            return new Rectangle(this.Width / 2 + _tableWidth / 2 - 30, this.Height - 10 - _tableHeight - 10 - 32, 40, 60);
        }



        #region 用于设置插件栏形状的方法
        /// <summary>
        /// Pixels with alpha at or below 10 count as transparent when the head's clickable shape is
        /// traced.
        /// </summary>
        private void SetControlRegion()
        {
            Bitmap bmpForTransparent = ResManager<Bitmap>.Resource("plugin_toolbar_head");
            //设定头部区域
            GraphicsPath gp = GetNoneTransparentRegion(bmpForTransparent, 10);
            this.Region = new Region(gp);
        }

        /// <summary>
        /// 获取非透明区域的轨迹
        /// </summary>
        /// <param name="img"></param>
        /// <param name="alpha">小于此值即计为透明</param>
        /// <returns></returns>
        private GraphicsPath GetNoneTransparentRegion(Bitmap img, byte alpha)
        {
            // Scans the image row by row. Each run of opaque pixels becomes a 1 px high rectangle,
            // shifted by the same x offset as GetHeadRectangle so it lines up with the drawn head.
            // Finally, the whole body from y = _headHeight (18) down to 108 is added across the
            // full width.
            int y = img.Height;
            int x = img.Width;
            GraphicsPath gp = new GraphicsPath();
            for (int i = 0; i < y; ++i)
            {
                int j = 0;
                while (j < x)
                {
                    //忽略透明像素
                    while (j < x && img.GetPixel(j, i).A <= alpha)
                    {
                        ++j;
                    } 
                    int start = j + this.Width / 2 - _headWidth / 2;
                    
                    //计算不透明个数
                    while(j < x && img.GetPixel(j, i).A > alpha)
                    {
                        ++j;
                    }
                    int end = j + this.Width / 2 -_headWidth/2;

                    // When the rest of a row is transparent, j reaches the width with no opaque
                    // run. Checking the last pixel skips that empty run.
                    if (img.GetPixel(j - 1, i).A > alpha)
                    {
                        //加入矩形路径
                        gp.AddRectangle(new Rectangle(start, i, end - start, 1));
                    }
                    // Steps past the transparent pixel that ended the run, which needs no test of
                    // its own.
                    ++j;
                }
            }
            //加入插件栏客户区域
            gp.AddRectangle(new Rectangle(0, _headHeight, this.Width, _contentHeight));
            return gp;
        }


        #endregion
    }
}
