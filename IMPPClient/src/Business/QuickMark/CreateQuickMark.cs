/*
 * Renders a QR code bitmap from text and stamps a logo in its center. Create_QRCode encodes the
 * string as UTF-8, loads the local image sys_logo_50 and hands both to CombinImage, which draws
 * onto the QR bitmap in place, so the returned bitmap carries the logo. A logo that is not 50 by
 * 50 is scaled with KiResizeImage and its four corners are painted white with CreateRoundedCorner,
 * then CreateRoundPath outlines a white rounded plate behind it. Most steps log errors through
 * Loger and carry on, while Create_QRCode returns null when encoding fails.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using IMPP.Client.Business.ResourceManage;
using ThoughtWorks.QRCode.Codec;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.QuickMark
{
    public class CreateQuickMark
    {
        #region 生成二维码
        /// <summary>
        /// Any exception, including one from encoding, is logged and turns into a null return, so
        /// callers must check for null.
        /// </summary>
        public static Bitmap Create_QRCode(string codeNumber, int size = 150)
        {
            try
            {
                QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                Bitmap bitmap = qrCodeEncoder.Encode(codeNumber, Encoding.UTF8);
                Image images = ResManager<Image>.LocalImage("sys_logo_50");
                // Without the logo resource the plain QR code is returned.
                if (images != null)
                {
                    CombinImage(bitmap, images);
                }
                return bitmap;
            }
            catch(Exception e)
            {
                Loger.Error("Create_QRCode", e);
                return null;  
            }                      
        }
        #endregion

        #region 二维码中间加入图片
        /// <summary>
        /// Draws destImg onto imgBack and returns that same imgBack object; a failure is logged and
        /// imgBack is returned with whatever was drawn so far.
        /// </summary>
        private static Image CombinImage(Image imgBack, Image destImg, int Lenth = 40)
        {
            try
            {
                Image mImage = destImg;
                // Whatever Lenth is passed, the logo target is always 50 pixels square.
                Lenth = 50;
                // Only a logo of another size is resized and rounded; one already 50 by 50 is
                // drawn with square corners.
                if (mImage.Height != Lenth || mImage.Width != Lenth)
                {
                    mImage = KiResizeImage(mImage, Lenth, Lenth, 0);
                    mImage = CreateRoundedCorner(mImage,"","TopLeft");//左上角  
                    mImage = CreateRoundedCorner(mImage, "", "TopRight");//右上角  
                    mImage = CreateRoundedCorner(mImage, "", "BottomLeft");//左下角  
                    mImage = CreateRoundedCorner(mImage, "", "BottomRight");//右下角 
                }

                Graphics g = Graphics.FromImage(imgBack);

                g.DrawImage(imgBack, 0, 0, imgBack.Width, imgBack.Height);///避免转换过程有模糊问题
                // The same offset serves both x and y, which centers the logo on a square code;
                // for a 200-pixel code and a 50-pixel logo, 100 - 25 = 75, so the logo covers 75
                // to 125 on both axes.
                int width = imgBack.Width / 2 - mImage.Width / 2;
                Rectangle rect = new Rectangle(width, width, mImage.Width, mImage.Height);
                // A white plate with corner radius 10 is filled first, so the logo sits on white
                // rather than on the QR modules.
                GraphicsPath gp = CreateRoundPath(rect, 10, 10);
                g.FillPath(Brushes.White, gp);
                g.DrawImage(mImage, rect);
                GC.Collect();
            }
            catch (Exception e)
            {
                Loger.Error("CombinImage", e);
            }
            return imgBack;

        }

        /// <summary>
        /// Scales the whole source into a new newW by newH bitmap with bicubic interpolation and
        /// disposes the Graphics; any exception gives null.
        /// </summary>
        private static Image KiResizeImage(Image bmp, int newW, int newH, int Mode)
        {
            try
            {
                Image resizedbmp = null;
                Bitmap b = new Bitmap(newW, newH);
                Graphics g = Graphics.FromImage(b);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                g.Dispose();
                resizedbmp = b;
                return resizedbmp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region 圆角
        /// <summary>  
        /// 制作圆角图片  
        /// </summary>  
        /// <param name="image">原图片</param>  
        /// <param name="sDstFilePath">目标图片保存地址及文件名</param>  
        /// <param name="sCornerLocation">圆角位置：TopLeft,TopRight,BottomRight,BottomLeft</param>  
        private static Image CreateRoundedCorner(Image image, string sDstFilePath, string sCornerLocation)
        {

            // Works in place on image: the corner area outside a quarter arc of radius width/10 (5
            // pixels for the 50-pixel logo) is outlined and filled white, and the same image is
            // returned.
            try
            {
                Graphics g = Graphics.FromImage(image);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                GraphicsPath gp = CreateRoundRectanglePath(new Rectangle(0, 0, image.Width, image.Height), image.Width / 10, sCornerLocation);
                Brush b = new SolidBrush(Color.White);
                g.DrawPath(new System.Drawing.Pen(b), gp);
                g.FillPath(b, gp);
                g.Dispose();
            }
            catch (Exception e)
            {
                Loger.Error("CreateRoundedCorner", e);
            }            
            return image;
        }


        /// <summary>
        /// Builds the outline of one corner: a quarter arc plus a line along the edge. The arc's
        /// end joins the line's start, and filling closes back to the arc's start, which encloses
        /// the area between the arc and the true corner. An unknown position gives an empty path.
        /// </summary>
        private static GraphicsPath CreateRoundRectanglePath(Rectangle rect, int radius, string sPosition)
        {
            var path = new GraphicsPath();
            try
            {
                switch (sPosition)
                {
                    case "TopLeft"://左上角
                        // With radius 5: the arc runs from (0,5) to (5,0), (5,0) joins (0,0), and
                        // the line runs down to (0,5).
                        path.AddArc(rect.Left, rect.Top, radius * 2, radius * 2, 180, 90);
                        path.AddLine(rect.Left, rect.Top, rect.Left, rect.Top + radius);
                        break;
                    case "TopRight"://右上角
                        path.AddArc(rect.Right - radius * 2, rect.Top, radius * 2, radius * 2, 270, 90);
                        path.AddLine(rect.Right, rect.Top, rect.Right - radius, rect.Top);
                        break;
                    case "BottomLeft"://左下角
                        path.AddArc(rect.Left, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
                        path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Bottom);
                        break;
                    case "BottomRight"://右下角
                        path.AddArc(rect.Right - radius * 2, rect.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
                        path.AddLine(rect.Right - radius, rect.Bottom, rect.Right, rect.Bottom);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Loger.Error("CreateRoundRectanglePath", e);
            }            
            return path;
        }

        #region 圆角
        #region 方法一
        /// <summary>  
        /// 生成圆角矩阵  
        /// </summary>  
        /// <param name="rect">表示绘制圆角矩阵区域的矩形</param>  
        /// <param name="cornerRadiusL">表示角半径的Int32值,此半径越大，圆角越明显</param>  
        /// <param name="cornerRadiusT">表示角半径的Int32值,此半径越大，圆角越明显</param>  
        public static GraphicsPath CreateRoundPath(Rectangle rect, int cornerRadiusL, int cornerRadiusT)
        {
            // Arcs are cornerRadiusT*2 wide and cornerRadiusL*2 tall, traced clockwise from the
            // top-left corner; the lines link them and CloseFigure joins the last point to the
            // first. With 10 and 10, as CombinImage passes, each corner is a quarter circle of
            // radius 10.
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadiusT * 2, cornerRadiusL * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadiusT, rect.Y, rect.Right - cornerRadiusL * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadiusT * 2, rect.Y, cornerRadiusT * 2, cornerRadiusL * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadiusL * 2, rect.Right, rect.Y + rect.Height - cornerRadiusT * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadiusT * 2, rect.Y + rect.Height - cornerRadiusL * 2, cornerRadiusT * 2, cornerRadiusL * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadiusL * 2, rect.Bottom, rect.X + cornerRadiusL * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadiusL * 2, cornerRadiusT * 2, cornerRadiusL * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadiusT * 2, rect.X, rect.Y + cornerRadiusT * 2);
            roundedRect.CloseFigure();
            return roundedRect;
        }
        #endregion


        #endregion
        #endregion
    }
}
