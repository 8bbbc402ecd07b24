/*
 * A user control that draws a fixed alert-summary card into an off-screen bitmap and handles
 * clicks on its button. The constructor computes three timestamps once, relative to the current
 * time from UtilsDateTime. Each Paint rebuilds the whole card in _bmp and copies it to the control
 * surface. MouseDown receives mouse events from a ChatRichTextBox along with the character index
 * where the card sits. It converts the point into card coordinates, and a hit on the button sends
 * a work-order request to the "plugins.oamp" plugin.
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
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Core;
using IMPP.Interface;
using IMPP.Helper.Utils;

namespace IMPP.Client.Business.ChatManager
{
    public partial class AlertDetails : UserControl
    {
        /// <summary>
        /// Button rectangle in card coordinates (x 200 to 320, y 251 to 279). Paint draws the
        /// button image here and MouseDown hit-tests against it, so moving it keeps drawing and
        /// clicking in step.
        /// </summary>
        private Rectangle _rcBtn = new Rectangle(200, 251, 120, 28);
        RichTextBox _richTextBox = null;
        /// <summary>
        /// Drawing surface with the same 332x285 size the designer gives the control. Paint reuses
        /// it every time instead of allocating a new bitmap.
        /// </summary>
        Bitmap _bmp = new Bitmap(332, 285);
        /// <summary>
        /// Formatted once in the constructor, so the shown times stay fixed across repaints.
        /// </summary>
        private string _date1 = "";
        private string _date2 = "";
        private string _date3 = "";
        public AlertDetails()
        {
            InitializeComponent();
            // Example: if now is 12:00:00, the three strings become 11:50:00, 11:54:00 and
            // 11:57:00.
            DateTime now = UtilsDateTime.GetOpenfireDateTime();
            DateTime T2 = now.AddMinutes(-10);
            DateTime T3 = now.AddMinutes(-6);
            DateTime T4 = now.AddMinutes(-3);
            _date1 = T2.ToString("yyyy-MM-dd HH:mm:ss");
            _date2 = T3.ToString("yyyy-MM-dd HH:mm:ss");
            _date3 = T4.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #region UI事件 -- 绘制报警内容简报UI
        private void ApprovalSuperMessage_Paint(object sender, PaintEventArgs e)
        {
            // The card is composed in the bitmap and then copied in one DrawImage, so the control
            // never shows a half-drawn card. This Graphics is disposed only after that copy.
            Graphics g = Graphics.FromImage(_bmp);

            Font f = new Font("宋体", 10.5f);
            Font f1 = new Font("微软雅黑", 9.0f);

            SolidBrush brushBlue = new SolidBrush(Color.FromArgb(78, 169, 233));
            SolidBrush brushBlack = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush brushGray = new SolidBrush(Color.FromArgb(34, 153, 238));

            StringFormat sf = new StringFormat();
            // Text that overflows its layout rectangle ends in an ellipsis instead of spilling
            // past it.
            sf.Trimming = StringTrimming.EllipsisCharacter;
            Rectangle rc = new Rectangle(0, 0, _bmp.Width, _bmp.Height);
            // Clears the reused bitmap so nothing from the previous paint shows through.
            g.FillRectangle(Brushes.White, rc);

            // Rounded border: straight edges inset by 5 px, joined by 90-degree arcs in 10x10
            // corner boxes. Right is 331 and bottom is Height-1, so a 1-px pen stays inside the
            // 332-wide bitmap.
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

            // Header band with 8x8 top corner arcs and a flat bottom at y 32. Right is widened to
            // 332 so the fill covers the last pixel column.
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
            g.DrawString("报警内容简报", f, Brushes.White, 9, 8);
            //***************内容**********//
            Rectangle rectContent = new Rectangle(10, 45, 270, 25);
            g.DrawString(_date1, f1, brushBlack, rectContent, sf);
            // This rectangle starts at x 140, inside the date's 10-to-280 rectangle, so the label
            // is drawn on the same row after the date text.
            rectContent = new Rectangle(140, 45, 100, 25);
            g.DrawString("[高温警报]", f1, Brushes.Red, rectContent, sf);
            rectContent = new Rectangle(10, 70, 270, 25);
            g.DrawString("警报编号：GW3K2", f1, brushBlack, rectContent, sf);
            rectContent = new Rectangle(10, 95, 270, 25);
            g.DrawString("报警内容：", f1, brushBlack, rectContent, sf);
            rectContent = new Rectangle(70, 95, 270, 40);
            g.DrawString("3号机房K2机柜温度异常，环境传感器温度35℃，高于报警警戒线。", f1, brushBlack, rectContent, sf);
            // Separators run from x 10 to Width-10 using the control's width, while the text
            // rectangles use fixed widths.
            Point p = new Point(10, 138);
            Point p1 = new Point(this.Width-10, 138);
            g.DrawLine(Pens.LightGray, p, p1);
            rectContent = new Rectangle(10, 145, 270, 25);
            g.DrawString(_date2, f1, brushBlack, rectContent, sf);
            rectContent = new Rectangle(10, 170, 270, 25);
            g.DrawString("李明执行运维助手方案1.启动备用空调设备", f1, brushBlack, rectContent, sf);
            p = new Point(10, 192);
            p1 = new Point(this.Width-10, 192);
            g.DrawLine(Pens.LightGray, p, p1);
            rectContent = new Rectangle(10, 200, 270, 25);
            g.DrawString(_date3, f1, brushBlack, rectContent, sf);
            rectContent = new Rectangle(10, 225, 270, 25);
            g.DrawString("方案1执行成功，备用空调已启动", f1, brushBlack, rectContent, sf);
            p = new Point(10, 247);
            p1 = new Point(this.Width - 10, 247);
            g.DrawLine(Pens.LightGray, p, p1);
            g.DrawImage(ResManager<Image>.Resource("alert_overhaul_normal"), _rcBtn);
            // Copies the finished bitmap onto the control at its origin.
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
            // Subtracting the on-screen position of the character at pos turns the mouse point
            // into card coordinates. Example: character at (50,100) and a click at (260,370) give
            // (210,270), which is inside _rcBtn.
            Point pt = richTextBox.GetPositionFromCharIndex(pos);
            _richTextBox = richTextBox;
            int xx = e.Location.X - pt.X;
            int yy = e.Location.Y - pt.Y;

            if (_rcBtn.Contains(xx, yy))
            {
                PluginMessage message = new PluginMessage();
                // The content is the command prefix, then the current user's Id, then two more
                // fields, all separated by '&'.
                message.Content = "createworkorder|#" + IMPPManager.Instance.UserInfo.Id + "&设备检修单&现场检查设备运行状况";
                PluginManager.GetInstance().DoNotifyAction("plugins.oamp", message);
            }
        }  
    }
}
