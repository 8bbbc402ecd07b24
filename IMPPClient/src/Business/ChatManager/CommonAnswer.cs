/*
 * Displays one or more answer texts under a colored title band and sizes its own height to the
 * measured text. The constructor runs designer setup first, so Width is 332 when InitControl
 * splits the message, measures each answer and stores its rectangle. The paint handler then only
 * draws from those stored rectangles, into a bitmap created at the final size. CommonQuestion
 * creates this control when one of its options is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client.Business.ChatManager
{
    public class CommonAnswer : UserControl
    {
        private Bitmap _bmp;
        private System.ComponentModel.IContainer components;
        private string _title = "";
        private List<Answer> _answerList = new List<Answer>();

        public CommonAnswer(string title, string message)
        {
            InitializeComponent();
            InitControl(title, message);
        }

        private void InitControl(string title, string message)
        {
            // A title that splits into exactly two parts on '.' shows only the second part. For
            // example, "3.Reset password" shows "Reset password", while "a.b.c" or a title with no
            // dot is kept whole.
            _title = title;
            string[] arrTitles = title.Split('.');
            if (arrTitles.Length == 2) _title = arrTitles[1];
            // Answers are separated by '~'. A lone answer gets seven leading spaces instead of a
            // number. With several answers the text starts at x = 25, which leaves 20 pixels on
            // its left for the number.
            string[] arrAns = message.Split('~');
            foreach (string message2 in arrAns)
            {
                Answer ans = new Answer();
                ans.Text = message2;
                if (arrAns.Length == 1)
                {
                    ans.Text = "       " + message2;
                }
                _answerList.Add(ans);
            }

            int top = 50;
            int left = 10;
            if (_answerList.Count != 1)
            {
                left = 25;
            }

            //计算答案文字高度
            Font MsgFont = new Font("微软雅黑", 10f);
            Graphics g = this.CreateGraphics();
            for (int i = 0; i < _answerList.Count; i++)
            {
                Answer ans = _answerList[i];
                string strData = ans.Text;

                // Each whole answer is measured in a box as wide as the answer area and up to 2000
                // pixels tall, so wrapped lines add to the measured height.
                CharacterRange[] characterRanges = { new CharacterRange(0, strData.Length) };
                RectangleF rf = new RectangleF(left, 0, this.Width - left - 5, 2000);

                StringFormat strFormat = new StringFormat();
                strFormat.SetMeasurableCharacterRanges(characterRanges);
                Region[] rs = g.MeasureCharacterRanges(strData, MsgFont, rf, strFormat);
                RectangleF measureRect = new RectangleF(0, 0, 0, 0);
                if (rs.Count() > 0)
                {
                    measureRect = rs[0].GetBounds(g);
                }
                // Rectangles stack downward from y = 50 with 5 pixels between them. Example:
                // measured heights 18 and 36 give rectangles at y = 50 and 73; top ends at 114,
                // and the control height becomes 129.
                ans.Rect = new RectangleF(left, top, this.Width - left - 5, measureRect.Height);
                top += Convert.ToInt32(measureRect.Height) + 5;
                // When the measured height is exactly 18, TrimStart with an empty array strips
                // leading white space, removing the seven-space pad. The rectangle already stored
                // is left as it is.
                if (measureRect.Height == 18f)
                {
                    ans.Text = ans.Text.TrimStart(new char[] { });
                }
            }
            MsgFont.Dispose();
            g.Dispose();

            this.Height = top + 15;
            // The bitmap is created only after the height is final, because the paint handler
            // copies it at its own size.
            _bmp = new Bitmap(this.Width, this.Height);
        }

        private void CommonQuestion_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = Graphics.FromImage(_bmp);
            Font font1 = new Font("宋体", 10.5f);
            Font font2 = new Font("微软雅黑", 10f);
            Font font3 = new Font("微软雅黑", 9f, FontStyle.Underline);
            SolidBrush brush1 = new SolidBrush(Color.FromArgb(106, 182, 103));
            SolidBrush brush2 = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush brush4 = new SolidBrush(Color.FromArgb(1, 1, 1));
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            Rectangle rectangle = new Rectangle(0, 0, _bmp.Width, _bmp.Height);
            g.FillRectangle(Brushes.White, rectangle);

            GraphicsPath gp = new GraphicsPath();
            float left = 0f, right = this.Width - 1, top = 0f, bottom = this.Height - 1;

            RectangleF reLT = new RectangleF(left, top, 10f, 10f);
            RectangleF reRT = new RectangleF(right - 10f, top, 10f, 10f);
            RectangleF reRB = new RectangleF(right - 10f, bottom - 10f, 10f, 10f);
            RectangleF reLB = new RectangleF(left, bottom - 10f, 10f, 10f);

            gp.AddLine(left + 5, top, right - 5, top);
            gp.AddArc(reRT, -90, 90);
            gp.AddLine(right, top + 5, right, bottom - 5);
            gp.AddArc(reRB, 0, 90);
            gp.AddLine(right - 5, bottom, left + 5, bottom);
            gp.AddArc(reLB, 90, 90);
            gp.AddLine(left, bottom - 5, left, top + 5);
            gp.AddArc(reLT, 180, 90);
            g.DrawPath(Pens.LightGray, gp);

            GraphicsPath gp2 = new GraphicsPath();

            // The header band uses a fixed right edge of 332, matching the width set in
            // InitializeComponent. The outline, by contrast, follows the current Width and Height.
            right = 332;
            reLT = new RectangleF(left, top, 8f, 8f);
            reRT = new RectangleF(right - 8f, top, 8f, 8f);

            gp2.AddArc(reLT, 180, 90);
            gp2.AddLine(left + 4, top, right - 4, top);
            gp2.AddArc(reRT, -90, 90);
            gp2.AddLine(right, top + 4, right, 32);
            gp2.AddLine(right, 32, left, 32);
            gp2.AddLine(left, 32, left, top + 4);
            g.FillPath(brush1, gp2);
            g.DrawString(_title, font1, Brushes.White, 9, 8);


            for (int i = 0; i < _answerList.Count; i++)
            {
                Answer ans = _answerList[i];
                // Numbers start at 1 and sit in a 20×20 box just left of each answer, one pixel
                // higher. They are skipped when there is only one answer.
                if (_answerList.Count != 1)
                {
                    RectangleF numRect = new RectangleF(ans.Rect.X - 20f, ans.Rect.Y - 1f, 20f, 20f);
                    g.DrawString((i + 1).ToString() + ".", font2, brush4, numRect);
                }
                g.DrawString(ans.Text, font2, brush4, ans.Rect);
            }
            e.Graphics.DrawImage(_bmp, rectangle);

            font1.Dispose();
            font2.Dispose();
            brush1.Dispose();
            brush2.Dispose();
            stringFormat.Dispose();
            brush4.Dispose();
            font3.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CommonAnswer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "CommonAnswer";
            this.Size = new Size(332, 144);
            this.Paint += new PaintEventHandler(this.CommonQuestion_Paint);
            this.ResumeLayout(false);
        }
    }

    #region 定义答案类
    /// <summary>
    /// Holds one answer's display text and the layout rectangle computed once in InitControl.
    /// </summary>
    internal class Answer
    {
        public string Text { get; set; }

        public RectangleF Rect { get; set; }
    }
    #endregion 定义答案类
}
