/*
 * Renders an approval card as a fixed 332×144 control whose text comes from attributes of an XML
 * command string, and reacts to mouse input forwarded by the ChatRichTextBox that hosts it. The
 * host passes its own mouse events plus the character index where the card sits, and MouseDown and
 * MouseMove convert these to card coordinates before hit-testing the same rectangles that the
 * paint handler draws into. Clicking the button area opens a context menu whose three items hand
 * the card's data to other plugins and then minimize the hosting form. Clicking the link area
 * opens the audit plugin.
 */
using RalreRio;
using IMPP.Helper.Utils;
using IMPP.Interface;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Manager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Xml.Linq;

namespace IMPP.Client.Business.ChatManager
{
    public class ApprovalSuperMessage : UserControl, IDisposable
    {
        private RichTextBox _richTextBox;
        private bool _isMouseOn;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem 转至任务协作ToolStripMenuItem;
        private ToolStripMenuItem 转为邮件ToolStripMenuItem;
        private ToolStripMenuItem 添加到日程ToolStripMenuItem;

        /// <summary>
        /// Raw XML given to the constructor, forwarded unchanged to the task plugin by the first
        /// menu item.
        /// </summary>
        private string _command { get; set; }

        /// <summary>
        /// Explicit interface implementation that routes to the inherited Dispose(), which ends in
        /// the Dispose(bool) override below.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Off-screen buffer matching the 332×144 size set in InitializeComponent; every paint
        /// redraws it fully and then copies it to the screen.
        /// </summary>
        private Bitmap _bmp = new Bitmap(332, 144);

        private string _title = "";
        private string _content = "";
        private string _date = "";
        private string _urldetails = "";

        /// <summary>
        /// Both rectangles are in card coordinates and serve as draw targets and as hit areas, so
        /// changing one moves drawing and clicking together. Because Rectangle.Contains excludes
        /// the right and bottom edges, _rcBtn covers x 310–321 and y 123–132.
        /// </summary>
        private Rectangle _rcBtn = new Rectangle(310, 123, 12, 10);
        private Rectangle _rcLink = new Rectangle(10, 121, 70, 20);

        public ApprovalSuperMessage(string command)
        {
            _command = command;            
            // XElement.Parse throws on malformed XML, and a missing title, content, endTime or
            // pcurl attribute makes .Value throw, so construction fails rather than showing a
            // partial card.
            XElement xe = XElement.Parse(command);
            _title = xe.Attribute("title").Value;
            _content = xe.Attribute("content").Value;
            _date = xe.Attribute("endTime").Value;
            _urldetails = xe.Attribute("pcurl").Value;

            InitializeComponent();
        }

        #region 鼠标事件

        /// <summary>
        /// 鼠标按下
        /// </summary>
        public void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // pos is the character index where the card is embedded, and its position in the text
            // box is subtracted from the click. Example: card at (40, 200) and click at (355, 328)
            // give (315, 128), which lies in _rcBtn and opens the menu.
            Point pntpos = richTextBox.GetPositionFromCharIndex(pos);

            // Stored so that the menu handlers can reach the hosting form; they can only run after
            // the menu has been shown from here.
            _richTextBox = richTextBox;
            int x = e.Location.X - pntpos.X;
            int y = e.Location.Y - pntpos.Y;

            if (_rcBtn.Contains(x, y))
            {
                // Show(Point) takes screen coordinates, so the click point is converted from
                // text-box coordinates first.
                Point point = richTextBox.PointToScreen(new Point(e.X, e.Y));
                cmsMenu.Show(point);
            }
            else if (_rcLink.Contains(x, y))
            {
                // The pcurl value is passed to the audit plugin with a "jump" prefix.
                string url = "jump" + _urldetails;
                AbsPlugin.AppContextManager.ShowPluginForm("plugins.audit", url);
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        public void MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // Uses the same coordinate translation as MouseDown. Only the link area is tested, and
            // the result drives the underline in the paint handler.
            Point pntpos = richTextBox.GetPositionFromCharIndex(pos);
            _richTextBox = richTextBox;

            int x = e.Location.X - pntpos.X;
            int y = e.Location.Y - pntpos.Y;

            if (_rcLink.Contains(x, y))
            {
                _isMouseOn = true;
                // The cursor is set on this control. Invalidate runs on every move, so the card
                // repaints even when the hover state has not changed.
                this.Cursor = Cursors.Hand;
                this.Invalidate();
            }
            else
            {
                _isMouseOn = false;
                this.Cursor = Cursors.Default;
                this.Invalidate();
            }
        }

        #endregion 鼠标事件

        #region 绘制超级消息

        private void ApprovalSuperMessage_Paint(object sender, PaintEventArgs e)
        {
            // Everything is drawn into _bmp and copied to e.Graphics at the end. The outline uses
            // 10×10 corner boxes (5-pixel arcs joined by straight edges) inset to 331×143, so the
            // one-pixel pen stays inside the bitmap.
            Graphics g = Graphics.FromImage(_bmp);
            Font font1 = new Font("宋体", 10.5f);
            Font font2 = new Font("微软雅黑", 9f);
            Font font3 = new Font("微软雅黑", 9f, FontStyle.Underline);
            SolidBrush brush1 = new SolidBrush(Color.FromArgb(78, 169, 233));
            SolidBrush brush2 = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush brush3 = new SolidBrush(Color.FromArgb(34, 153, 238));
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            Rectangle rectangle = new Rectangle(0, 0, _bmp.Width, _bmp.Height);
            g.FillRectangle(Brushes.White, rectangle);

            GraphicsPath gp = new GraphicsPath();
            float left = 0f, right = 331f, top = 0f, bottom = 143f;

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

            // In the header band only the top corners are rounded, using 8×8 boxes. right is reset
            // to 332 so the fill spans the full width, and the band ends at y = 32.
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
            g.DrawString("审批", font1, Brushes.White, 9, 8);

            // Title and content are clipped to 270-pixel-wide boxes with ellipsis trimming. This
            // leaves the right side free for the 50×50 status image drawn at Width - 58.
            Rectangle rect1 = new Rectangle(10, 44, 270, 25);
            g.DrawString(_title, font1, brush2, rect1, stringFormat);

            Rectangle rect2 = new Rectangle(10, 70, 270, 30);
            g.DrawString(_content, font2, brush2, rect2, stringFormat);

            Point l = new Point(10, 111);
            Point m = new Point(this.Width - 10, 111);
            g.DrawLine(Pens.LightGray, l, m);

            Rectangle rect5 = new Rectangle(this.Width - 58, 51, 50, 50);
            g.DrawImage(ResManager<Image>.Resource("sm_approval_pass"), rect5);

            // The hover state set by MouseMove selects the underlined font for the link text.
            if (_isMouseOn)
            {
                g.DrawString("查看详情", font3, brush3, _rcLink);
            }
            else
            {
                g.DrawString("查看详情", font2, brush3, _rcLink);
            }

            g.DrawImage(ResManager<Image>.Resource("sm_approval_more_normal"), _rcBtn);

            e.Graphics.DrawImage(_bmp, rectangle);

            font1.Dispose();
            font2.Dispose();
            brush1.Dispose();
            brush2.Dispose();
            stringFormat.Dispose();
            font3.Dispose();
            brush3.Dispose();
        }

        #endregion 绘制超级消息

        #region 我的办公弹窗

        /// <summary>
        /// 添加到任务协作
        /// </summary>
        private void 添加到待办ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hands the original XML command to the task plugin, then minimizes the form hosting
            // the chat box.
            AbsPlugin.AppContextManager.ShowPluginForm("plugins.taskcooper", _command);
            (_richTextBox.TopLevelControl as Form).WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 添加到日程
        /// </summary>
        private void 添加到日程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The schedule plugin receives title and content joined with no separator as chat
            // text.
            string chatinforcommand = _title + _content;
            ChatInfo chatinfo = new ChatInfo();
            chatinfo.ChatText = chatinforcommand;          

            PluginManager.GetInstance().GetPlugin("plugins.schedule").ChatContextMenuItem_Click(null, chatinfo);
            (_richTextBox.TopLevelControl as Form).WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 转为邮件
        /// </summary>
        private void 转为邮件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string message = @"<Message from=""plugins.appraisal"" to=""plugins.emaillib"" type=""deault"" id=""{0}""><Body command=""SendEmail""><email title=""{1}"" content=""{2}""><addresses/><ccs/></email></Body></Message>";
            // SecurityElement.Escape makes title and content fit inside XML attribute values, and
            // a new GUID fills the message id.
            message = string.Format(message, Guid.NewGuid(), SecurityElement.Escape(_title), SecurityElement.Escape(_content));
            AbsPlugin.AppContextManager.ShowPluginForm("plugins.emaillib", message);
            (_richTextBox.TopLevelControl as Form).WindowState = FormWindowState.Minimized;
        }

        #endregion 我的办公弹窗

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // _bmp comes from a field initializer rather than the designer container, so it is
                // released here separately. The components container owns cmsMenu.
                _bmp.Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsMenu = new ContextMenuStrip(this.components);
            this.转至任务协作ToolStripMenuItem = new ToolStripMenuItem();
            this.转为邮件ToolStripMenuItem = new ToolStripMenuItem();
            this.添加到日程ToolStripMenuItem = new ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new ToolStripItem[] {
            this.转至任务协作ToolStripMenuItem,
            this.转为邮件ToolStripMenuItem,
            this.添加到日程ToolStripMenuItem});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new Size(153, 92);
            // 
            // 转至任务协作ToolStripMenuItem
            // 
            this.转至任务协作ToolStripMenuItem.Name = "转至任务协作ToolStripMenuItem";
            this.转至任务协作ToolStripMenuItem.Size = new Size(152, 22);
            this.转至任务协作ToolStripMenuItem.Text = "转至任务协作";
            this.转至任务协作ToolStripMenuItem.Click += new EventHandler(this.添加到待办ToolStripMenuItem_Click);
            // 
            // 转为邮件ToolStripMenuItem
            // 
            this.转为邮件ToolStripMenuItem.Name = "转为邮件ToolStripMenuItem";
            this.转为邮件ToolStripMenuItem.Size = new Size(152, 22);
            this.转为邮件ToolStripMenuItem.Text = "转为邮件";
            this.转为邮件ToolStripMenuItem.Click += new EventHandler(this.转为邮件ToolStripMenuItem_Click);
            // 
            // 添加到日程ToolStripMenuItem
            // 
            this.添加到日程ToolStripMenuItem.Name = "添加到日程ToolStripMenuItem";
            this.添加到日程ToolStripMenuItem.Size = new Size(152, 22);
            this.添加到日程ToolStripMenuItem.Text = "添加到日程";
            this.添加到日程ToolStripMenuItem.Click += new EventHandler(this.添加到日程ToolStripMenuItem_Click);
            // 
            // ApprovalSuperMessage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(249, 249, 249);
            this.Name = "ApprovalSuperMessage";
            this.Size = new Size(332, 144);
            this.Paint += new PaintEventHandler(this.ApprovalSuperMessage_Paint);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
