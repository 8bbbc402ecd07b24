/*
 * Shows a question card built from an XML message: a title band, a one-line content text and a
 * list of clickable options. InitControl parses the options and measures each one, which fixes its
 * rectangle and the control height. The hosting ChatRichTextBox forwards mouse events together
 * with the card's character index. MouseMove tracks the hovered option so painting can underline
 * it, and MouseDown runs the clicked option's command. The "nowanswer" command appends a sender
 * line and a CommonAnswer card, built from the option's text and answer, to the same text box.
 */
using RalreRio;
using IMPP.Helper.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace IMPP.Client.Business.ChatManager
{
    public class CommonQuestion : UserControl
    {
        private List<Option> _optionList = new List<Option>();
        private string _title = "";
        private string _content = "";
        private Bitmap _bmp;
        private System.ComponentModel.IContainer components;

        #region 选项类
        /// <summary>
        /// One option parsed from an option element. InitControl fills in Rect, which is used for
        /// both drawing and hit testing.
        /// </summary>
        private class Option
        {
            //鼠标是否在问题上面
            public bool MouseOn { get; set; }

            public string Text { get; set; }

            public string Command { get; set; }

            /// <summary>
            /// 问题显示区域
            /// </summary>
            public System.Drawing.RectangleF Rect { get; set; }

            /// <summary>
            /// 问题显示区域内对应的选项
            /// </summary>
            public string Answer { get; set; }
        }
        #endregion 选项类

        /// <summary>
        /// The last text box that forwarded a mouse event; MouseDown appends to it.
        /// </summary>
        private RichTextBox _richTextBox;

        public CommonQuestion(string message)
        {
            InitializeComponent();
            InitControl(message);
        }

        #region 鼠标事件

        /// <summary>
        /// 鼠标按下
        /// </summary>
        public void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // The card's position, taken from character index pos, is subtracted so the point can
            // be tested against option rectangles held in card coordinates. The first option
            // containing the point is chosen.
            Point pntpos = richTextBox.GetPositionFromCharIndex(pos);
            _richTextBox = richTextBox;
            int x = e.Location.X - pntpos.X;
            int y = e.Location.Y - pntpos.Y;
            Option option = _optionList.Where(p => p.Rect.Contains(x, y)).FirstOrDefault();

            if (option != null)
            {
                string command = option.Command;
                // Only "nowanswer" has an effect; a click on an option with any other command does
                // nothing.
                switch(command)
                {
                    case "nowanswer":     //输出选择的问题和答案
                        string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                        string str = "运维助手 " + time;
                        Color userNameColor = ConfigSystemManager.ChatForm_UserName_Color;
                        #region 插入用户名
                        // Moving the caret to the end with an empty selection makes the color,
                        // font and indent set next apply to the text appended after it.
                        _richTextBox.Select(_richTextBox.TextLength, 0);
                        _richTextBox.SelectionColor = userNameColor;
                        _richTextBox.SelectionFont = new Font(new FontFamily("宋体"), 9);
                        _richTextBox.SelectionIndent = 0;
                        _richTextBox.AppendText(str);
                        _richTextBox.AppendText("\r\n");
                        #endregion
                        // The option text becomes the answer card's title, so "1.Question" is
                        // shown there as "Question". CommonAnswer splits the answer attribute on
                        // '~' into separate answers.
                        Control control = new CommonAnswer(option.Text, option.Answer);
                        (_richTextBox as ChatRichTextBox).InsertControl(control, _richTextBox.SelectionStart);
                        _richTextBox.AppendText("\r\n");
                        _richTextBox.AppendText("\r\n");
                        break;
                }
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        public System.Windows.Forms.Cursor MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // Returns the cursor instead of setting it, so the caller decides where to apply it.
            Point pntpos = richTextBox.GetPositionFromCharIndex(pos);
            _richTextBox = richTextBox;
            int x = e.Location.X - pntpos.X;
            int y = e.Location.Y - pntpos.Y;

            Option option = _optionList.Where(p => p.Rect.Contains(x, y)).FirstOrDefault();
            if (option != null)
            {
                // All flags are cleared before the hovered option is set, so at most one option is
                // underlined at a time.
                foreach (Option option2 in _optionList)
                {
                    option2.MouseOn = false;
                }
                option.MouseOn = true;
                this.Invalidate();

                return System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                // Outside every option, the previously hovered option is cleared and the card
                // repainted only if some option was hovered. Moving over empty areas therefore
                // causes no redraw.
                option = _optionList.Where(p => p.MouseOn).FirstOrDefault();
                if (option != null)
                {
                    option.MouseOn = false;
                    this.Invalidate();
                }
                return System.Windows.Forms.Cursors.Arrow;
            }
        }
        #endregion 鼠标事件

        #region 初始化选项布局
        private void InitControl(string message)
        {
            // Construction throws on malformed XML, and also when the options element or any
            // title, content, text, command or answer attribute is absent. Element and Attribute
            // return null in that case, and the next member access fails.
            XElement xe = XElement.Parse(message);
            _title = xe.Attribute("title").Value;
            _content = xe.Attribute("content").Value;

            //init options
            int top = 70;
            // Options keep document order, which is also their top-to-bottom display order.
            _optionList = xe.Element("options").Elements("option").Select(m => new Option
            {
                Text = m.Attribute("text").Value,
                Command = m.Attribute("command").Value,
                Answer = m.Attribute("answer").Value,
                MouseOn = false
            }).ToList();
            Font MsgFont = new Font("微软雅黑", 10f);
            Graphics g = this.CreateGraphics();
            for (int i = 0; i < _optionList.Count; i++)
            {
                Option option = _optionList[i];
                string strData = option.Text;

                CharacterRange[] characterRanges = { new CharacterRange(0, strData.Length) };
                // Each option is measured in a box inset 10 pixels from both sides and up to 2000
                // pixels tall, so wrapped text yields a taller rectangle.
                RectangleF rf = new RectangleF(10, 0, this.Width - 20, 2000);

                StringFormat strFormat = new StringFormat();
                strFormat.SetMeasurableCharacterRanges(characterRanges);
                Region[] rs = g.MeasureCharacterRanges(strData, MsgFont, rf, strFormat);
                RectangleF measureRect = new RectangleF(0, 0, 0, 0);
                if (rs.Count() > 0)
                {
                    measureRect = rs[0].GetBounds(g);
                }
                // Options stack from y = 70, below the content line drawn at y = 44 with height
                // 20, and sit 5 pixels apart. Example: two options measuring 20 each get
                // rectangles at y = 70 and 95; top ends at 120, and the control height becomes
                // 125.
                option.Rect = new RectangleF(10, top, this.Width - 20, measureRect.Height);
                top += Convert.ToInt32(measureRect.Height) + 5;
            }
            MsgFont.Dispose();
            g.Dispose();

            //calc control height
            this.Height = top + 5;
            // The bitmap is sized only after the height is known. CommonQuestion_Paint draws into
            // it and copies it at this size.
            _bmp = new Bitmap(this.Width, this.Height);
        }
        #endregion 初始化选项布局
        
        #region 绘制超级消息布局
        private void CommonQuestion_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = Graphics.FromImage(_bmp);
            Font font1 = new Font("宋体", 10.5f);
            Font font2 = new Font("微软雅黑", 10f);
            Font font3 = new Font("微软雅黑", 10f, FontStyle.Underline);
            SolidBrush brush1 = new SolidBrush(Color.FromArgb(78, 169, 233));
            SolidBrush brush2 = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush brush3 = new SolidBrush(Color.FromArgb(34, 153, 238));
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

            // The content is limited to one 320×20 box with ellipsis trimming, which is why
            // options start at y = 70.
            Rectangle rect1 = new Rectangle(10, 44, 320, 20);
            g.DrawString(_content, font2, brush2, rect1, stringFormat);

            foreach (Option option in _optionList)
            {
                // A hovered option uses the underlined font. Both states share the color and
                // rectangle, so the text does not shift on hover.
                if (option.MouseOn == true)
                {
                    g.DrawString(option.Text, font3, brush3, option.Rect);
                }
                else
                {
                    g.DrawString(option.Text, font2, brush3, option.Rect);
                }
            }

            e.Graphics.DrawImage(_bmp, rectangle);

            font1.Dispose();
            font2.Dispose();
            brush1.Dispose();
            brush2.Dispose();
            stringFormat.Dispose();
            brush3.Dispose();
            font3.Dispose();
        }
        #endregion 绘制超级消息布局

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
            // CommonQuestion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(249, 249, 249);
            this.Name = "CommonQuestion";
            this.Size = new Size(332, 144);
            this.Paint += new PaintEventHandler(this.CommonQuestion_Paint);
            this.ResumeLayout(false);
        }
    }
}
