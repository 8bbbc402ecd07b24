/*
 * A user control that draws a fixed server-log card with a button into an off-screen bitmap. The
 * host ChatRichTextBox forwards mouse events with the character index where the card sits.
 * MouseMove sets a hover flag and invalidates the control, and Paint reads that flag to pick the
 * hover or normal button image. MouseDown opens the "plugins.foura" plugin form when the click
 * lands on the button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreRio;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Framework.Utils;
using com.vision.smack.muc;
using IMPP.Client.Framework.Config;
using IMPP.Interface;

namespace IMPP.Client.Business.ChatManager
{
    public partial class AlertLog : UserControl
    {  
        /// <summary>
        /// Written only by MouseMove and read by Paint. It is the sole state that changes the
        /// card's appearance.
        /// </summary>
        private bool _mouseHover = false;
        /// <summary>
        /// Button rectangle in card coordinates (x 245 to 320, y 227 to 255). It is shared by
        /// drawing and by both hit tests.
        /// </summary>
        private Rectangle _rcBtn = new Rectangle(245, 227, 75, 28);
        RichTextBox _richTextBox = null;
        /// <summary>
        /// Same 332x260 size the designer gives the control. It is reused by every Paint.
        /// </summary>
        Bitmap _bmp = new Bitmap(332, 260);

        public AlertLog()
        {
            InitializeComponent();            
        }

        #region UI事件 -- 绘制服务器日志UI
        private void ApprovalSuperMessage_Paint(object sender, PaintEventArgs e)
        {
            // The card is composed in the bitmap and copied once at the end. This Graphics is
            // disposed after that copy.
            Graphics g = Graphics.FromImage(_bmp);

            Font f = new Font("宋体", 10.5f);
            Font f1 = new Font("微软雅黑", 9.0f);

            SolidBrush brushBlue = new SolidBrush(Color.FromArgb(78, 169, 233));
            SolidBrush brushBlack = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush brushGray = new SolidBrush(Color.FromArgb(34, 153, 238));
            
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            Rectangle rc = new Rectangle(0, 0, _bmp.Width, _bmp.Height);
            // Clears the reused bitmap so the previous button image and text do not remain.
            g.FillRectangle(Brushes.White, rc);

            // Rounded border with radius-5 corners. Right is 331 and bottom is Height-1, which
            // keeps the 1-px outline inside the bitmap.
            GraphicsPath gp = new GraphicsPath();
            float left = 0;
            float right = 331;
            float top = 0;
            float buttom = this.Height - 1;
            RectangleF rectLT = new RectangleF(left, top, 10, 10);
            RectangleF rectTR = new RectangleF(right - 10, top, 10, 10);
            RectangleF rectRB = new RectangleF(right - 10, buttom - 10, 10, 10);
            RectangleF rectBL = new RectangleF(left, buttom - 10, 10, 10);
            gp.AddLine(left + 5, top, right - 5, top);
            gp.AddArc(rectTR, -90, 90);
            gp.AddLine(right, top + 5, right, buttom - 5);
            gp.AddArc(rectRB, 0, 90);
            gp.AddLine(right - 5, buttom, left + 5, buttom);
            gp.AddArc(rectBL, 90, 90);
            gp.AddLine(left, buttom - 5, left, top + 5);
            gp.AddArc(rectLT, 180, 90);
            g.DrawPath(Pens.LightGray, gp);

            // Header band: rounded top corners, flat bottom at y 32, and right widened to 332 to
            // fill the last column.
            GraphicsPath gpbg = new GraphicsPath();
            right = 332;
            rectLT = new RectangleF(left, top, 8, 8);
            rectTR = new RectangleF(right - 8, top, 8, 8);
            gpbg.AddArc(rectLT, 180, 90);
            gpbg.AddLine(left + 4, top, right - 4, top);
            gpbg.AddArc(rectTR, -90, 90);
            gpbg.AddLine(right, top + 4, right, 32);
            gpbg.AddLine(right, 32, left, 32);
            gpbg.AddLine(left, 32, left, top + 4);
            g.FillPath(brushBlue, gpbg);
            g.DrawString("服务器日志", f, Brushes.White, 9, 8);
            //***************内容**********//
            Rectangle rectContent = new Rectangle(10, 45, 310, 25);
            g.DrawString("Mar 30 14:11:47", f1, Brushes.Gray, rectContent, sf);
            // Message rectangles are 50 px tall, so long lines wrap onto a second row before the
            // ellipsis trimming applies.
            rectContent = new Rectangle(10, 65, 310, 50);
            g.DrawString("host01.example qemu-ga: info: guest-file-open, handle: 6", f1, brushBlack, rectContent, sf);
            rectContent = new Rectangle(10, 105, 310, 25);
            g.DrawString("Mar 30 14:11:47 ", f1, Brushes.Gray, rectContent, sf);
            rectContent = new Rectangle(10, 125, 310, 50);
            g.DrawString("host01.example qemu-ga: info: guest-file-close called, handle: 6", f1, brushBlack, rectContent, sf);
            rectContent = new Rectangle(10, 165, 310, 25);
            g.DrawString("Mar 30 14:14:00", f1, Brushes.Gray, rectContent, sf);
            rectContent = new Rectangle(10, 185, 310, 50);
            g.DrawString("host01.example qemu-ga: info: guest-file-open called, filepath: /proc/meminfo, mode: r", f1, brushBlack, rectContent, sf);
            Point p = new Point(10, 223);
            Point p1 = new Point(this.Width-10, 223);
            g.DrawLine(Pens.LightGray, p, p1);
            // The image is chosen from the hover flag at paint time, so a hover change shows up
            // only after an Invalidate.
            if (_mouseHover)
            {
                g.DrawImage(ResManager<Image>.Resource("alert_logdetails_hover"), _rcBtn);
            }
            else
            {
                g.DrawImage(ResManager<Image>.Resource("alert_logdetails_normal"), _rcBtn);
            }
            e.Graphics.DrawImage(_bmp, rc);
            g.Dispose();

            f.Dispose();
            f1.Dispose();
            brushBlue.Dispose();
            brushBlack.Dispose();
            sf.Dispose();
            brushGray.Dispose();
        }
        #endregion
        public void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // Converts the mouse point to card coordinates by subtracting the position of the
            // character at pos. Example: character at (40,80) and a click at (300,320) give
            // (260,240), which is inside _rcBtn.
            Point pt = richTextBox.GetPositionFromCharIndex(pos);
            _richTextBox = richTextBox;
            int xx = e.Location.X - pt.X;
            int yy = e.Location.Y - pt.Y;

            if (_rcBtn.Contains(xx, yy))
            {
                AbsPlugin.AppContextManager.ShowPluginForm("plugins.foura");
            }
        }  
        /// <summary>
        /// Uses the same coordinate conversion as MouseDown. A move inside the button sets hover
        /// and invalidates on every call. A move outside repaints only once, on the change from
        /// hovering to not hovering.
        /// </summary>
        public void MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point pt = richTextBox.GetPositionFromCharIndex(pos);
            _richTextBox = richTextBox;
            int xx = e.Location.X - pt.X;
            int yy = e.Location.Y - pt.Y;
            if (_rcBtn.Contains(xx, yy))
            {
                _mouseHover = true;
                this.Invalidate();
            }
            else
            {
                // This check avoids a repaint on each move outside the button when the image is
                // already the normal one.
                if (_mouseHover)
                {
                    _mouseHover = false;
                    this.Invalidate();
                }
            }
        }
    }
}
