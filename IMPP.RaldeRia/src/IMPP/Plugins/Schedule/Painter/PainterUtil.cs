/*
 * Static GDI+ helpers for the schedule painters: measuring the height of wrapped text, building a
 * rounded-rectangle path, and outlining a rectangle with highlight borders. Each method measures
 * or draws at once with the caller's Graphics, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Drawing;
using IMPP.UI;
using System.Drawing.Drawing2D;

namespace IMPP.Plugins.Schedule.Painter
{
   public  class PainterUtil
    {
       /// <summary>
       /// 获取多行文本高度
       /// </summary>
       /// <param name="g"></param>
       /// <param name="font"></param>
       /// <param name="width"></param>
       /// <returns></returns>
       public static float GetContentHeight(string content, Graphics graphics, Font font, int width)
       {
           // Null or empty text measures as zero height without touching the Graphics.
           if (string.IsNullOrEmpty(content))
               return 0;

           // One range spanning the whole string makes MeasureCharacterRanges return a single
           // region that covers every wrapped line.
           CharacterRange[] charRange = { new CharacterRange(0, content.Length) };
           // Text wraps at width, and the layout box is 2000 high, so text taller than that is
           // measured only up to 2000.
           RectangleF rectangleF = new RectangleF(0, 0, width, 2000);
           StringFormat sf = new StringFormat();
           sf.SetMeasurableCharacterRanges(charRange);

           Region[] RegionArray = graphics.MeasureCharacterRanges(content, font, rectangleF, sf);
           RectangleF newRectF = new RectangleF(0, 0, 0, 0);
           // With no region, the empty rectangle stays and 0 is returned.
           if (RegionArray.Count() > 0)
               newRectF = RegionArray[0].GetBounds(graphics);
           return newRectF.Height;
       }

       /// <summary>
       /// 构造圆角矩形
       /// </summary>
       /// <param name="rect"></param>
       /// <param name="cornerRadiusL">左边圆角</param>
       /// <param name="cornerRadiusT">上边圆角</param>
       /// <returns></returns>
       public static GraphicsPath CreateRoundPath(Rectangle rect, int cornerRadiusL, int cornerRadiusT)
       {
           // Corner ellipses are cornerRadiusT*2 wide and cornerRadiusL*2 high, and the path runs
           // clockwise from the top-left arc. For rect (0,0,100,50), L=5 and T=10, the top-left
           // arc sits in box (0,0,20,10) and sweeps from 180° to 270°.
           GraphicsPath path = new GraphicsPath();

           path.AddArc(rect.X, rect.Y, cornerRadiusT * 2, cornerRadiusL * 2, 180, 90);
           // Within one figure, GraphicsPath joins each arc's end to the next line's start with a
           // straight segment, so the outline stays connected.
           path.AddLine(rect.X + cornerRadiusT, rect.Y, rect.Right - cornerRadiusL * 2, rect.Y);
           path.AddArc(rect.X + rect.Width - cornerRadiusT * 2, rect.Y, cornerRadiusT * 2, cornerRadiusL * 2, 270, 90);
           path.AddLine(rect.Right, rect.Y + cornerRadiusL * 2, rect.Right, rect.Y + rect.Height - cornerRadiusT * 2);
           path.AddArc(rect.X + rect.Width - cornerRadiusT * 2, rect.Y + rect.Height - cornerRadiusL * 2, cornerRadiusT * 2, cornerRadiusL * 2, 0, 90);
           path.AddLine((rect.Right - cornerRadiusL * 2), rect.Bottom, rect.X + cornerRadiusL * 2, rect.Bottom);
           path.AddArc(rect.X, rect.Bottom - cornerRadiusL * 2, cornerRadiusT * 2, cornerRadiusL * 2, 90, 90);
           path.AddLine(rect.X, rect.Bottom - cornerRadiusT * 2, rect.X, rect.Y + cornerRadiusT * 2);
           // CloseFigure joins the last line back to the first arc so the path can be filled.
           path.CloseFigure();
           return path;
       }

       /// <summary>
       /// 绘制高亮矩形框
       /// </summary>
       /// <param name="g"></param>
       /// <param name="rect"></param>
       public static void DrawHighLightRoundedRectangle(Graphics g, Rectangle rect)
     {
             // Three pens from darker to lighter blue, used for ring 1 (nearest the rectangle)
             // through ring 3 (outermost).
             Pen green = new Pen(Color.FromArgb(141, 196, 251), 1.0f);
             Pen silver = new Pen(Color.FromArgb(189, 222, 251), 1.0f);
             Pen white = new Pen(Color.FromArgb(225, 240, 255), 1.0f);
             Pen[] penArray = { green, silver, white };

             for (int i = 1; i <= 3; i++)
             {
                 // Ring i lies i pixels outside each edge and is shortened by i at both ends. With
                 // rect (10,10,100,50) and i=1, the top line runs from (11,9) to (109,9).
                 Point start_UpLeft = new Point(rect.X + i, rect.Y - i);
                 Point start_UpRight = new Point(rect.Right - i, rect.Y - i);

                 Point start_RightUp = new Point(rect.Right + i, rect.Y + i);
                 Point start_RightBottom = new Point(rect.Right + i, rect.Bottom - i);

                 Point start_BottomRight = new Point(rect.Right - i, rect.Bottom + i);
                 Point start_BottomLeft = new Point(rect.X + i, rect.Bottom + i);

                 Point start_LeftBottom = new Point(rect.X - i, rect.Bottom - i);
                 Point start_LeftUp = new Point(rect.X - i, rect.Y + i);

                 g.DrawLine(penArray[i - 1], start_UpLeft, start_UpRight);
                 g.DrawLine(penArray[i - 1], start_RightUp, start_RightBottom);
                 g.DrawLine(penArray[i - 1], start_BottomRight, start_BottomLeft);
                 g.DrawLine(penArray[i - 1], start_LeftBottom, start_LeftUp);

                 // Only the innermost ring gets diagonal corner strokes, which join the side ends
                 // into beveled corners.
                 if (i == 1)
                 {
                     g.DrawLine(green, start_UpRight, start_RightUp);
                     g.DrawLine(green, start_RightBottom, start_BottomRight);
                     g.DrawLine(green, start_BottomLeft, start_LeftBottom);
                     g.DrawLine(green, start_LeftUp, start_UpLeft);
                 }
             }
         }
       /// <summary>
       /// 绘制高亮矩形框
       /// </summary>
       /// <param name="g"></param>
       /// <param name="rect"></param>
       public static void DrawHighLightRectangle(Graphics g, Rectangle rect)
         {
             // Outlines rect with one light-blue 1-pixel pen; GDI+ DrawRectangle covers Width+1 by
             // Height+1 pixels.
             Pen line = new Pen(Color.FromArgb(143, 204, 243), 1);
             for (int index = 0; index < 3; index++)
             {
                 Rectangle newRect = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
                 g.DrawRectangle(line, newRect);
             }
         }

    }
}
