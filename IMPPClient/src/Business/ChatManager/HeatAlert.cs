/*
 * Shows an alert card built from an XML description inside a chat rich text box, with clickable
 * options that append replies to the chat. HeatAlert reads a title, a code, content text and a
 * list of options from XML in its constructor. Its Paint handler draws everything into an
 * off-screen bitmap and, while doing so, assigns each option's hit rectangle. The hosting
 * ChatRichTextBox calls MouseMove and MouseDown with the character index where the card sits, and
 * these hit-test those rectangles, so options can only react after the first paint. Clicking an
 * option may insert a HeatAlertAnswer card, which shows one text and then swaps to a second once a
 * background worker completes.
 */
namespace IMPP.Client.Business.ChatManager
{
    using RalreRio;
    using IMPP.Client.Core.Plugins.Manager;
    using IMPP.Helper.Utils;
    using IMPP.Interface;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public class HeatAlert : UserControl
    {
        private IContainer components;
        private string _command = "";
        private string _content = "";
        private string _title = "";
        /// <summary>
        /// Off-screen buffer the Paint handler draws a whole frame into before copying it to the
        /// screen; 0x14c by 260 is 332x260, the same size InitializeComponent gives the control.
        /// </summary>
        private Bitmap _bmp = new Bitmap(0x14c, 260);
        private string _code = "";
        /// <summary>
        /// Each option's Rect is filled in only by the Paint handler, and its MouseOn flag, set by
        /// MouseMove, decides whether the option is drawn underlined.
        /// </summary>
        private List<Option> _optionList = new List<Option>();
        /// <summary>
        /// The box most recently passed to MouseDown or MouseMove; the command branches append
        /// their header and answer card to this box.
        /// </summary>
        private RichTextBox _richTextBox;

        /// <summary>
        /// Expects a root element with title, code and content attributes and an options child
        /// holding option elements, each with text and command attributes. Malformed XML makes
        /// XElement.Parse throw, and a missing element or attribute returns null, so reading .Value
        /// on it throws. For example, &lt;a title="T" code="C"
        /// content="X"&gt;&lt;options&gt;&lt;option text="Go"
        /// command="restart"/&gt;&lt;/options&gt;&lt;/a&gt; yields one option whose Command is
        /// "restart".
        /// </summary>
        public HeatAlert(string command)
        {
            this.InitializeComponent();
            this._command = command;
            XElement element = XElement.Parse(command);
            // Rect is left at its default empty value here, so no option can be hit until the
            // control has been painted once.
            this._optionList = (from m in element.Element("options").Elements("option") select new Option { Text = m.Attribute("text").Value, Command = m.Attribute("command").Value, MouseOn = false }).ToList<Option>();
            this._title = element.Attribute("title").Value;
            this._code = element.Attribute("code").Value;
            this._content = element.Attribute("content").Value;
        }

        /// <summary>
        /// The card is embedded in the box at character index pos, so subtracting that character's
        /// position from the mouse location gives card-local coordinates. For example, with the
        /// card at (20,100) and a click at (35,230), the local point is (15,130), which lands
        /// inside the first option's rectangle, which spans y 125 to 145.
        /// </summary>
        public void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point positionFromCharIndex = richTextBox.GetPositionFromCharIndex(pos);
            this._richTextBox = richTextBox;
            int x = e.Location.X - positionFromCharIndex.X;
            int y = e.Location.Y - positionFromCharIndex.Y;
            // Option rectangles are 23 px apart and 20 px tall, so they never overlap and at most
            // one can match.
            Option option = (from p in this._optionList
                where p.Rect.Contains(x, y)
                select p).FirstOrDefault<Option>();
            if (option != null)
            {
                string command = option.Command;
                if (command != null)
                {
                    Control control;
                    string str2;
                    Color chatForm_UserName_Color;
                    ChatRichTextBox box;
                    // The three commands startairconditioning, restart and closesystem each append
                    // a header line and insert an answer card. "default" closes the window that
                    // holds the box, "overhaul" sends a plugin message, and any other command does
                    // nothing.
                    if (!(command == "startairconditioning"))
                    {
                        if (!(command == "restart"))
                        {
                            if (command == "closesystem")
                            {
                                // Selecting a zero-length range at TextLength puts the caret at
                                // the end, so the colour, font and indent set next apply to the
                                // appended header text, which is a fixed prefix followed by the
                                // current time.
                                string str8 = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                                string s = "运维助手 " + str8;
                                Color color4 = ConfigSystemManager.ChatForm_UserName_Color;
                                this._richTextBox.Select(this._richTextBox.TextLength, 0);
                                this._richTextBox.SelectionColor = color4;
                                this._richTextBox.SelectionFont = new Font("宋体", 9f);
                                this._richTextBox.SelectionIndent = 0;
                                this._richTextBox.AppendText(s);
                                this._richTextBox.AppendText("\r\n");
                                // The cast succeeds because _richTextBox was just assigned from
                                // the ChatRichTextBox parameter.
                                ChatRichTextBox box3 = this._richTextBox as ChatRichTextBox;
                                Control control3 = new HeatAlertAnswer("执行处理方案3", "服务器关闭中", "服务器已关闭。");
                                // After AppendText the caret sits at the end, so the card goes
                                // below the header line; the two line breaks that follow separate
                                // it from later output.
                                box3.InsertControl(control3, box3.SelectionStart);
                                box3.AppendText("\r\n");
                                box3.AppendText("\r\n");
                            }
                            else if (command == "default")
                            {
                                (this._richTextBox.TopLevelControl as Form).Close();
                            }
                            else if (command == "overhaul")
                            {
                                // The content is built by concatenation: the current user's id
                                // sits between "|#" and the first "&", and two fixed fields
                                // follow.
                                PluginMessage message = new PluginMessage {
                                    Content = "createworkorder|#" + IMPPManager.Instance.UserInfo.Id + "&设备检修单&现场检查设备运行状况"
                                };
                                // The message is passed to the plugin manager under the
                                // "plugins.oamp" key; nothing is written to the chat box in this
                                // branch.
                                PluginManager.GetInstance().DoNotifyAction("plugins.oamp", message);
                            }
                        }
                        else
                        {
                            // Same steps as the other two answer branches; only the three texts
                            // given to HeatAlertAnswer differ.
                            string str4 = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                            string str5 = "运维助手 " + str4;
                            Color color3 = ConfigSystemManager.ChatForm_UserName_Color;
                            this._richTextBox.Select(this._richTextBox.TextLength, 0);
                            this._richTextBox.SelectionColor = color3;
                            this._richTextBox.SelectionFont = new Font("宋体", 9f);
                            this._richTextBox.SelectionIndent = 0;
                            this._richTextBox.AppendText(str5);
                            this._richTextBox.AppendText("\r\n");
                            ChatRichTextBox box2 = this._richTextBox as ChatRichTextBox;
                            Control control2 = new HeatAlertAnswer("执行处理方案2", "服务器重启中", "服务器重启完毕。");
                            box2.InsertControl(control2, box2.SelectionStart);
                            box2.AppendText("\r\n");
                            box2.AppendText("\r\n");
                        }
                    }
                    else
                    {
                        str2 = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                        string str3 = "运维助手 " + str2;
                        chatForm_UserName_Color = ConfigSystemManager.ChatForm_UserName_Color;
                        this._richTextBox.Select(this._richTextBox.TextLength, 0);
                        this._richTextBox.SelectionColor = chatForm_UserName_Color;
                        this._richTextBox.SelectionFont = new Font("宋体", 9f);
                        this._richTextBox.SelectionIndent = 0;
                        this._richTextBox.AppendText(str3);
                        this._richTextBox.AppendText("\r\n");
                        box = this._richTextBox as ChatRichTextBox;
                        // The second text contains line breaks, so HeatAlertAnswer grows taller
                        // when it swaps to this text after its worker completes.
                        control = new HeatAlertAnswer("执行处理方案1", "启用空调设备，方案执行中", "备用空调设备全部开启！\r\n知识库中关于高温预警的建议：\r\n请检修人员至现场检查设备及确认散热情况。");
                        box.InsertControl(control, box.SelectionStart);
                        box.AppendText("\r\n");
                        box.AppendText("\r\n");
                    }
                }
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(0x1f40);
        }

        private void worker_DoWork1(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(0x1f40);
        }

        private void worker_DoWork2(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(0x1f40);
        }

        /// <summary>
        /// Returns the cursor for the host to show: Hand over an option, otherwise Arrow. It
        /// repaints on every move over an option, but on leaving it repaints only if an option was
        /// still marked as hovered.
        /// </summary>
        public Cursor MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point positionFromCharIndex = richTextBox.GetPositionFromCharIndex(pos);
            this._richTextBox = richTextBox;
            int x = e.Location.X - positionFromCharIndex.X;
            int y = e.Location.Y - positionFromCharIndex.Y;
            Option option = (from p in this._optionList
                where p.Rect.Contains(x, y)
                select p).FirstOrDefault<Option>();
            if (option != null)
            {
                // Clearing every flag first ensures that only the option under the pointer is
                // drawn underlined.
                foreach (Option option2 in this._optionList)
                {
                    option2.MouseOn = false;
                }
                option.MouseOn = true;
                base.Invalidate();
                return Cursors.Hand;
            }
            // No option is under the pointer, so this removes any hover state left from the last
            // move, which drops the underline once and then stops further repaints.
            option = (from p in this._optionList
                where p.MouseOn
                select p).FirstOrDefault<Option>();
            if (option != null)
            {
                option.MouseOn = false;
                base.Invalidate();
            }
            return Cursors.Arrow;
        }

        /// <summary>
        /// The layout is a rounded light-grey border, a red header band down to y 32 with the title
        /// at (9,8), the code in a 320x25 box at y 44, the content in a 320x50 box at y 70 cut off
        /// with an ellipsis, and then the options.
        /// </summary>
        private void ApprovalSuperMessage_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = Graphics.FromImage(this._bmp);
            Font font = new Font("宋体", 10.5f);
            Font font2 = new Font("微软雅黑", 10f);
            Font font5 = new Font("微软雅黑", 10f, FontStyle.Underline);
            SolidBrush brush = new SolidBrush(Color.FromArgb(0xf1, 0x6b, 0x6a));
            SolidBrush brush2 = new SolidBrush(Color.FromArgb(0x33, 0x33, 0x33));
            SolidBrush brush3 = new SolidBrush(Color.FromArgb(0x22, 0x99, 0xee));
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            Rectangle rect = new Rectangle(0, 0, this._bmp.Width, this._bmp.Height);
            graphics.FillRectangle(Brushes.White, rect);
            GraphicsPath path = new GraphicsPath();
            float x = 0f;
            // The right edge is 331, one pixel less than the 332 width, so the border's stroke
            // stays inside the bitmap; the bottom edge uses Height - 1 for the same reason.
            float right = 331f;
            float y = 0f;
            float bottom = base.Height - 1;
            // The 10x10 corner squares give arcs with a 5 px radius, which is why each straight
            // edge starts and ends 5 px in from the corners.
            RectangleF rectangle = new RectangleF(x, y, 10f, 10f);
            RectangleF ef5 = new RectangleF(right - 10f, y, 10f, 10f);
            RectangleF ef6 = new RectangleF(right - 10f, bottom - 10f, 10f, 10f);
            RectangleF ef7 = new RectangleF(x, bottom - 10f, 10f, 10f);
            path.AddLine((float) (x + 5f), y, (float) (right - 5f), y);
            path.AddArc(ef5, -90f, 90f);
            path.AddLine(right, (float) (y + 5f), right, (float) (bottom - 5f));
            path.AddArc(ef6, 0f, 90f);
            path.AddLine((float) (right - 5f), bottom, (float) (x + 5f), bottom);
            path.AddArc(ef7, 90f, 90f);
            path.AddLine(x, (float) (bottom - 5f), x, (float) (y + 5f));
            path.AddArc(rectangle, 180f, 90f);
            graphics.DrawPath(Pens.LightGray, path);
            GraphicsPath path2 = new GraphicsPath();
            // The header band uses 8x8 squares, giving a 4 px radius, and reaches x 332 so it
            // fills the full width. Only its top corners are rounded; its bottom edge is straight
            // at y 32.
            right = 332f;
            rectangle = new RectangleF(x, y, 8f, 8f);
            ef5 = new RectangleF(right - 8f, y, 8f, 8f);
            path2.AddArc(rectangle, 180f, 90f);
            path2.AddLine((float) (x + 4f), y, (float) (right - 4f), y);
            path2.AddArc(ef5, -90f, 90f);
            path2.AddLine(right, (float) (y + 4f), right, 32f);
            path2.AddLine(right, 32f, x, 32f);
            path2.AddLine(x, 32f, x, (float) (y + 4f));
            graphics.FillPath(brush, path2);
            graphics.DrawString(this._title, font, Brushes.White, (float) 9f, (float) 8f);
            Rectangle layoutRectangle = new Rectangle(10, 0x2c, 320, 0x19);
            graphics.DrawString(this._code, font2, brush2, layoutRectangle, format);
            Rectangle rectangle4 = new Rectangle(10, 70, 320, 50);
            graphics.DrawString(this._content, font2, brush2, rectangle4, format);
            // Options start at y 125 (0x7d) and step by 23 (0x17) with a height of 20, which
            // leaves a 3 px gap. For example, three options sit at y 125, 148 and 171, and the
            // last one ends at 191.
            int optionTop = 0x7d;
            foreach (Option option in this._optionList)
            {
                SizeF ef8 = graphics.MeasureString(option.Text, font2);
                // This is the only place option hit areas are set. The width is the measured text
                // width plus 5, so the clickable area follows the font metrics.
                option.Rect = new RectangleF(10f, optionTop, ef8.Width + 5f, 20f);
                optionTop += 0x17;
                if (option.MouseOn)
                {
                    graphics.DrawString(option.Text, font5, brush3, option.Rect);
                }
                else
                {
                    graphics.DrawString(option.Text, font2, brush3, option.Rect);
                }
            }
            // The finished frame is copied in one call, so the card is not shown half-drawn.
            e.Graphics.DrawImage(this._bmp, rect);
            font.Dispose();
            font2.Dispose();
            brush.Dispose();
            brush2.Dispose();
            format.Dispose();
            brush3.Dispose();
            font5.Dispose();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
            string header = "运维助手 " + time;
            Color chatForm_UserName_Color = ConfigSystemManager.ChatForm_UserName_Color;
            this._richTextBox.Select(this._richTextBox.TextLength, 0);
            this._richTextBox.SelectionColor = chatForm_UserName_Color;
            this._richTextBox.SelectionFont = new Font("宋体", 9f);
            this._richTextBox.SelectionIndent = 0;
            this._richTextBox.AppendText(header);
            this._richTextBox.AppendText("  方案1执行成功，备用空调设备全部开启！\r\n  知识库中关于高温预警的建议：请检修人员至现场检查设备及确认散热情况。\r\n");
        }

        private void worker_RunWorkerCompleted1(object sender, RunWorkerCompletedEventArgs e)
        {
            string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
            string header = "运维助手 " + time;
            Color chatForm_UserName_Color = ConfigSystemManager.ChatForm_UserName_Color;
            this._richTextBox.Select(this._richTextBox.TextLength, 0);
            this._richTextBox.SelectionColor = chatForm_UserName_Color;
            this._richTextBox.SelectionFont = new Font("宋体", 9f);
            this._richTextBox.SelectionIndent = 0;
            this._richTextBox.AppendText(header);
            this._richTextBox.AppendText("  服务器重启完毕。\r\n");
        }

        private void worker_RunWorkerCompleted2(object sender, RunWorkerCompletedEventArgs e)
        {
            string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
            string header = "运维助手 " + time;
            Color chatForm_UserName_Color = ConfigSystemManager.ChatForm_UserName_Color;
            this._richTextBox.Select(this._richTextBox.TextLength, 0);
            this._richTextBox.SelectionColor = chatForm_UserName_Color;
            this._richTextBox.SelectionFont = new Font("宋体", 9f);
            this._richTextBox.SelectionIndent = 0;
            this._richTextBox.AppendText(header);
            this._richTextBox.AppendText("  服务器已关闭。\r\n");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Paint handler and sets the 332x260 size that _bmp was created to match.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf9, 0xf9, 0xf9);
            base.Name = "HeatAlert";
            base.Size = new Size(0x14c, 260);
            base.Paint += new PaintEventHandler(this.ApprovalSuperMessage_Paint);
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// An answer card with two phases. It first shows its title and content text; when its worker
    /// completes, it re-runs InitControl with the second text as content, resizes to fit and
    /// repaints.
    /// </summary>
    public class HeatAlertAnswer : UserControl
    {
        private IContainer components;
        private string _content = "";
        /// <summary>
        /// The area the content text is drawn into. InitControl computes it and the Paint handler
        /// reads it, so both use the same wrapping width.
        /// </summary>
        private RectangleF _rect;
        /// <summary>
        /// Text shown after the worker completes; it is cleared at that moment, so it is only used
        /// once.
        /// </summary>
        private string _switchContent = "";
        private string _title = "";
        private Bitmap _bmp;

        /// <summary>
        /// InitializeComponent must run first, because InitControl measures the text against the
        /// control's Width, which is 332 at that point.
        /// </summary>
        public HeatAlertAnswer(string title, string content, string switchContent)
        {
            this.InitializeComponent();
            this.InitControl(title, content, switchContent);
            // RunWorkerCompleted is raised through the synchronisation context captured when
            // RunWorkerAsync is called, which on the UI thread lets the completion handler resize
            // and invalidate the control directly.
            BackgroundWorker worker = new BackgroundWorker();
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// For example, given ("T","A","B"), the card first shows A, then switches to B with an
        /// empty second text, and grows or shrinks to fit B's measured height.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.InitControl(this._title, this._switchContent, "");
            base.Invalidate();
        }

        /// <summary>
        /// Measures the content wrapped to a width of Width - 15 (10 px left offset plus 5 px
        /// margin), with a 2000 px height limit. It places _rect at y 50 and sets the control
        /// height to 50 + measured height + 5 + 15. For example, a measured height of 40 gives
        /// height 95 and a control Height of 110.
        /// </summary>
        private void InitControl(string title, string content, string switchContent)
        {
            this._title = title;
            this._content = content;
            this._switchContent = switchContent;
            int height = 50;
            int x = 10;
            Font font = new Font("微软雅黑", 10f);
            Graphics graphics = base.CreateGraphics();
            string text = content;
            CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(0, text.Length) };
            RectangleF layoutRect = new RectangleF(x, 0f, (base.Width - x) - 5, 2000f);
            StringFormat stringFormat = new StringFormat();
            stringFormat.SetMeasurableCharacterRanges(ranges);
            Region[] regionArray = graphics.MeasureCharacterRanges(text, font, layoutRect, stringFormat);
            RectangleF ef3 = new RectangleF(0f, 0f, 0f, 0f);
            // If no region comes back, the measured height stays 0, which gives height 55 and a
            // control Height of 70.
            if (regionArray.Count<Region>() > 0)
            {
                ef3 = regionArray[0].GetBounds(graphics);
            }
            this._rect = new RectangleF(x, height, (base.Width - x) - 5, ef3.Height);
            height += Convert.ToInt32(ef3.Height) + 5;
            font.Dispose();
            base.Height = height + 15;
            // InitControl runs twice per card, so the previous bitmap is released before it is
            // replaced with one of the new size.
            if (this._bmp != null)
            {
                this._bmp.Dispose();
            }
            // The bitmap matches the resized control, so the Paint handler's full-bitmap rectangle
            // covers the whole card.
            this._bmp = new Bitmap(base.Width, base.Height);
            graphics.Dispose();
        }

        /// <summary>
        /// Same drawing steps as HeatAlert's Paint handler, but with a green header band and the
        /// content wrapped inside _rect in a near-black brush.
        /// </summary>
        private void CommonQuestion_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = Graphics.FromImage(this._bmp);
            Font font = new Font("宋体", 10.5f);
            Font font2 = new Font("微软雅黑", 10f);
            Font font5 = new Font("微软雅黑", 9f, FontStyle.Underline);
            SolidBrush brush = new SolidBrush(Color.FromArgb(0x6a, 0xb6, 0x67));
            SolidBrush brush2 = new SolidBrush(Color.FromArgb(0x33, 0x33, 0x33));
            SolidBrush brush3 = new SolidBrush(Color.FromArgb(1, 1, 1));
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            Rectangle rect = new Rectangle(0, 0, this._bmp.Width, this._bmp.Height);
            graphics.FillRectangle(Brushes.White, rect);
            GraphicsPath path = new GraphicsPath();
            float x = 0f;
            // Unlike HeatAlert, the border follows the control's current Width and Height, so it
            // tracks the height InitControl sets on each swap.
            float right = base.Width - 1;
            float y = 0f;
            float bottom = base.Height - 1;
            RectangleF rectangle = new RectangleF(x, y, 10f, 10f);
            RectangleF ef5 = new RectangleF(right - 10f, y, 10f, 10f);
            RectangleF ef6 = new RectangleF(right - 10f, bottom - 10f, 10f, 10f);
            RectangleF ef7 = new RectangleF(x, bottom - 10f, 10f, 10f);
            path.AddLine((float) (x + 5f), y, (float) (right - 5f), y);
            path.AddArc(ef5, -90f, 90f);
            path.AddLine(right, (float) (y + 5f), right, (float) (bottom - 5f));
            path.AddArc(ef6, 0f, 90f);
            path.AddLine((float) (right - 5f), bottom, (float) (x + 5f), bottom);
            path.AddArc(ef7, 90f, 90f);
            path.AddLine(x, (float) (bottom - 5f), x, (float) (y + 5f));
            path.AddArc(rectangle, 180f, 90f);
            graphics.DrawPath(Pens.LightGray, path);
            GraphicsPath path2 = new GraphicsPath();
            // The header band still ends at a fixed 332, regardless of the control's width.
            right = 332f;
            rectangle = new RectangleF(x, y, 8f, 8f);
            ef5 = new RectangleF(right - 8f, y, 8f, 8f);
            path2.AddArc(rectangle, 180f, 90f);
            path2.AddLine((float) (x + 4f), y, (float) (right - 4f), y);
            path2.AddArc(ef5, -90f, 90f);
            path2.AddLine(right, (float) (y + 4f), right, 32f);
            path2.AddLine(right, 32f, x, 32f);
            path2.AddLine(x, 32f, x, (float) (y + 4f));
            graphics.FillPath(brush, path2);
            graphics.DrawString(this._title, font, Brushes.White, (float) 9f, (float) 8f);
            // With no StringFormat, the text wraps within _rect's width, which matches the width
            // InitControl measured with, so the measured height fits the drawn text.
            graphics.DrawString(this._content, font2, brush3, this._rect);
            e.Graphics.DrawImage(this._bmp, rect);
            font.Dispose();
            font2.Dispose();
            brush.Dispose();
            brush2.Dispose();
            format.Dispose();
            brush3.Dispose();
            font5.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "HeatAlertAnswer";
            base.Size = new Size(0x14c, 260);
            base.Paint += new PaintEventHandler(this.CommonQuestion_Paint);
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Per-option record shared by HeatAlert's members. Text and Command come from the XML, Rect is
    /// set during painting, and MouseOn is toggled by MouseMove.
    /// </summary>
    internal class Option
    {
        public string Answer { get; set; }

        public string Command { get; set; }

        public bool MouseOn { get; set; }

        /// <summary>
        /// Stored in card-local coordinates, the same space MouseDown and MouseMove convert the
        /// mouse location into.
        /// </summary>
        public RectangleF Rect { get; set; }

        public string Text { get; set; }
    }
}
