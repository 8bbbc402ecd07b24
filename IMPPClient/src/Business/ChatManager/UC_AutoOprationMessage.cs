/*
 * Renders an automated operation message into a bitmap and turns mouse events forwarded from a
 * ChatRichTextBox into command clicks. The message has a coloured title bar, content lines, a list
 * of command links and advice lines. The constructor measures the text once to fix the bitmap
 * size. Each Paint redraws the whole bitmap, records where every command link landed in _htCMDLink
 * and resizes the control to the bitmap. MouseMove and MouseDown hit-test those recorded
 * rectangles, so they match nothing until the first paint has run. A hit click raises
 * OnCommandItemClick and then switches the control to read-only, so later clicks are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.AutoOpration.Classes;
using System.Drawing;

namespace IMPP.Client.Business.ChatManager
{
    public partial class UC_AutoOprationMessage : UserControl
    {
        private Bitmap _bmp = null;
        private AutoOprationMsg _dataSource = null;
        private RalreRio.ChatRichTextBox _rtx = null;
        private int _bmpWidth = 0;
        private int _bmpMinHeight = 0;
        /// <summary>
        /// Maps each drawn command to its link rectangle in bitmap coordinates, rebuilt on every
        /// paint that draws commands; Dictionary.Add throws ArgumentException if the same OperatCMD
        /// appears twice in the list.
        /// </summary>
        private Dictionary<OperatCMD, RectangleF> _htCMDLink = new Dictionary<OperatCMD, RectangleF>();
        /// <summary>
        /// Fixed layout metrics in pixels, shared by the constructor's height estimate and by
        /// Paint, so both must change together or the bitmap clips or leaves gaps.
        /// </summary>
        private float _titleHeight = 32;
        private float _lineHeight = 25;
        private RectangleF _focusRectangleF;
        private Boolean _IsReadOnly = false;
        /// <summary>
        /// When true, links are drawn grey and MouseDown/MouseMove do nothing; MouseDown sets it
        /// after the first successful click.
        /// </summary>
        public Boolean IsReadOnly
        {
            get { return _IsReadOnly; }
            set { _IsReadOnly = value; }
        }
        public String MsgType { get; private set; }

        public delegate void CommandItemClickHandler(OperatCMD item);
        public event CommandItemClickHandler OnCommandItemClick;

        /// <summary>
        /// pDataSource must not be null, since msgtype is read straight away. Example: width 300,
        /// minHeight 100, one content line measuring 17 px, a warning, a command title and 2
        /// commands give 32+10+17+15+25+50+10 = 159, so the bitmap is 300x159.
        /// </summary>
        public UC_AutoOprationMessage(AutoOprationMsg pDataSource, int width, int minHeight, Boolean isReadOnly = false)
        {
            InitializeComponent();

            _dataSource = pDataSource;
            _bmpWidth = width;
            _bmpMinHeight = minHeight;
            _IsReadOnly = isReadOnly;
            this.MsgType = pDataSource.msgtype;

            // This Graphics is used only for measuring text and is disposed at the end.
            Graphics g = this.CreateGraphics();

            Font font = new Font("微软雅黑", 9f);
            int height = 0;
            height += (int)_titleHeight;
            height += 10;
            if (_dataSource.content != null)
            {
                foreach (String cnt in _dataSource.content)
                {
                    // The height of the text wrapped to the bitmap width is truncated to whole
                    // pixels before it is added.
                    float rHeight = ToFixWidthArray(g, cnt, _bmpWidth, font).Height;
                    height += (int)rHeight;
                }
            }
            if (_dataSource.msgtype == AutoOperatMsgType.warning.ToString())
            {
                // Reserves room for the separator line and gap that Paint draws under the content
                // of warnings.
                height += 15;
            }
            if (_dataSource.cmd != null)
            {
                if (!String.IsNullOrWhiteSpace(_dataSource.cmd.cmdtitle))
                {
                    float rHeight = ToFixWidthArray(g, _dataSource.cmd.cmdtitle, _bmpWidth, font).Height;
                    // A command title always reserves one fixed row, whatever its measured height.
                    height += (int)_lineHeight;
                }
                if (_dataSource.cmd.operatcmd != null)
                {
                    height += (int)(_dataSource.cmd.operatcmd.Count * _lineHeight);
                }
            }
            if (_dataSource.advice != null)
            {
                foreach (String cnt in _dataSource.advice)
                {
                    float rHeight = ToFixWidthArray(g, cnt, _bmpWidth, font).Height;
                    height += (int)rHeight;
                }
            }
            height += 10;
            // Short messages are padded up to minHeight, never shrunk.
            if (height < _bmpMinHeight)
                height = _bmpMinHeight;

            _bmp = new Bitmap(_bmpWidth, height);
            font.Dispose();

            // Subscribed only after _bmp exists, because the handler draws into it.
            this.Paint += UC_AutoOprationMessage_Paint;

            g.Dispose();
        }

        /// <summary>
        /// Redraws the whole bitmap from scratch on every paint and then copies it to the control;
        /// the y1 cursor advances section by section in the same order the constructor measured
        /// them.
        /// </summary>
        private void UC_AutoOprationMessage_Paint(object sender, PaintEventArgs e)
        {
            Font titFont = new Font("微软雅黑", 10.5f);
            SolidBrush titFore = new SolidBrush(Color.FromArgb(255, 255, 255));
            SolidBrush titType;

            Font menuFont = new Font("微软雅黑", 9f);
            SolidBrush linkFore = new SolidBrush(Color.FromArgb(34, 153, 238));
            // Read-only messages show links in the body text colour, so they no longer look
            // clickable.
            if (_IsReadOnly)
                linkFore = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush menuLine = new SolidBrush(Color.FromArgb(215, 220, 226));

            Font otherFont = new Font("微软雅黑", 9f);
            SolidBrush otherBack = new SolidBrush(Color.FromArgb(255, 255, 255));
            SolidBrush otherFore = new SolidBrush(Color.FromArgb(51, 51, 51));

            StringFormat linkFormat = new StringFormat();
            linkFormat.Trimming = StringTrimming.EllipsisCharacter;

            // Title colour follows msgtype: red for warning, green for result, blue for anything
            // else.
            if (_dataSource.msgtype == AutoOperatMsgType.warning.ToString())
                titType = new SolidBrush(Color.FromArgb(241, 107, 107));
            else if (_dataSource.msgtype == AutoOperatMsgType.result.ToString())
                titType = new SolidBrush(Color.FromArgb(106, 183, 102));
            else
                titType = new SolidBrush(Color.FromArgb(34, 153, 238));

            Graphics g = Graphics.FromImage(_bmp);
            Rectangle rect = new Rectangle(0, 0, _bmp.Width, _bmp.Height);
            g.FillRectangle(otherBack, rect);
            // Right and bottom edges sit at size-1 so the 1 px border stays inside the bitmap; 10
            // px corner boxes give 5 px radius arcs joined by lines inset by 5.
            float x1 = 0, x2 = _bmp.Width - 1, y1 = 0, y2 = _bmp.Height - 1, r = 10, rSpace = 10;
            RectangleF rectF1 = new RectangleF(x1, y1, r, r);
            RectangleF rectF2 = new RectangleF(x2 - r, y1, r, r);
            RectangleF rectF3 = new RectangleF(x2 - r, y2 - r, r, r);
            RectangleF rectF4 = new RectangleF(x1, y2 - r, r, r);
            System.Drawing.Drawing2D.GraphicsPath rectPath = new System.Drawing.Drawing2D.GraphicsPath();
            rectPath.AddLine(x1 + 5, y1, x2 - 5, y1);//上直线
            rectPath.AddArc(rectF2, -90, 90);//右上角圆弧
            rectPath.AddLine(x2, y1 + 5, x2, y2 - 5);//右直线
            rectPath.AddArc(rectF3, 0, 90);//右下角圆弧
            rectPath.AddLine(x2 - 5, y2, x1 + 5, y2);//下直线
            rectPath.AddArc(rectF4, 90, 90);//左下角圆弧
            rectPath.AddLine(x1, y2 - 5, x1, y1 + 5);//左直线
            rectPath.AddArc(rectF1, 180, 90);//左上角圆弧
            Pen rectPen = new Pen(menuLine);
            g.DrawPath(rectPen, rectPath);

            System.Drawing.Drawing2D.GraphicsPath titPath = new System.Drawing.Drawing2D.GraphicsPath();
            // The title shape spans the full width with 4 px radius top corners and a flat bottom
            // at _titleHeight, and is filled rather than stroked.
            x2 = _bmp.Width;
            rectF1 = new RectangleF(x1, y1, 8, 8);
            rectF2 = new RectangleF(x2 - 8, y1, 8, 8);
            titPath.AddArc(rectF1, 180, 90);//左上角圆弧
            titPath.AddLine(x1 + 4, y1, x2 - 4, y1);//上直线
            titPath.AddArc(rectF2, -90, 90);//右上角圆弧
            titPath.AddLine(x2, y1 + 4, x2, _titleHeight);//右直线
            titPath.AddLine(x2, _titleHeight, x1, _titleHeight);
            titPath.AddLine(x1, _titleHeight, x1, y1 + 4);
            g.FillPath(titType, titPath);
            SizeF titSizeF = g.MeasureString(_dataSource.title, titFont);
            // Vertically centred: with a 20 px text height in the 32 px bar, the text starts at y
            // 6.
            g.DrawString(_dataSource.title, titFont, titFore, rSpace, (_titleHeight - titSizeF.Height) / 2);

            y1 = _titleHeight + rSpace;
            if (_dataSource.content != null && _dataSource.content.Length > 0)
            {
                foreach (String cnt in _dataSource.content)
                {
                    // Content wraps inside both 10 px margins, so a 300 px bitmap gives a 280 px
                    // text width.
                    SizeF cntSizeF = this.ToFixWidthArray(g, cnt, _bmp.Width - rSpace * 2, otherFont);
                    RectangleF cntRectF = new RectangleF(rSpace, y1, cntSizeF.Width, cntSizeF.Height);
                    g.DrawString(cnt, otherFont, otherFore, cntRectF);
                    y1 = y1 + cntRectF.Height;
                }
            }
            if (_dataSource.msgtype == AutoOperatMsgType.warning.ToString())
            {
                Pen wlp = new Pen(menuLine);
                g.DrawLine(wlp, rSpace, y1, _bmp.Width - rSpace, y1);
                y1 = y1 + 15;
            }
            // The whole command section, title included, is drawn only when there is at least one
            // command.
            if (_dataSource.cmd != null && _dataSource.cmd.operatcmd != null && _dataSource.cmd.operatcmd.Count > 0)
            {
                if (!String.IsNullOrWhiteSpace(_dataSource.cmd.cmdtitle))
                {
                    SizeF linkSizeF = g.MeasureString(_dataSource.cmd.cmdtitle, otherFont);
                    RectangleF linkRectF = new RectangleF(rSpace, y1, linkSizeF.Width, (float)Math.Round(linkSizeF.Height));
                    g.DrawString(_dataSource.cmd.cmdtitle, otherFont, otherFore, linkRectF);
                    y1 = y1 + _lineHeight;
                }
                // Clearing first lets repeated paints re-add the same commands without Add
                // throwing.
                _htCMDLink.Clear();
                foreach (OperatCMD cmd in _dataSource.cmd.operatcmd)
                {
                    // An sn of "1" and content "Restart" give "1.Restart"; a blank sn gives just
                    // "Restart".
                    String linktext = (String.IsNullOrWhiteSpace(cmd.sn) ? "" : cmd.sn + ".") + cmd.content;
                    SizeF linkSizeF = g.MeasureString(linktext, menuFont);
                    float linkWidth = linkSizeF.Width;
                    // Overlong links are clamped to the text area and end in an ellipsis, so the
                    // hit rectangle never exceeds the margins.
                    if (linkWidth > (_bmp.Width - rSpace * 2))
                        linkWidth = _bmp.Width - rSpace * 2;
                    RectangleF linkRectF = new RectangleF(rSpace, y1, linkWidth, (float)Math.Round(linkSizeF.Height));
                    g.DrawString(linktext, menuFont, linkFore, linkRectF, linkFormat);
                    y1 = y1 + _lineHeight;
                    // Rectangles are stored in bitmap coordinates, which match control coordinates
                    // because the bitmap is drawn at the origin.
                    _htCMDLink.Add(cmd, linkRectF);
                }
            }
            if (_dataSource.advice != null)
            {
                foreach (String cnt in _dataSource.advice)
                {
                    SizeF cntSizeF = this.ToFixWidthArray(g, cnt, _bmpWidth - rSpace * 2, otherFont);
                    RectangleF cntRectF = new RectangleF(rSpace, y1, cntSizeF.Width, cntSizeF.Height);
                    g.DrawString(cnt, otherFont, otherFore, cntRectF);
                    y1 = y1 + cntRectF.Height;
                }
            }

            // The copy to the screen must happen after every section has been drawn into the
            // bitmap.
            e.Graphics.DrawImage(_bmp, rect);
            g.Dispose();
            titFont.Dispose();
            titFore.Dispose();
            titType.Dispose();

            menuFont.Dispose();
            linkFore.Dispose();
            menuLine.Dispose();

            otherFont.Dispose();
            otherBack.Dispose();
            otherFore.Dispose();

            // Keeps the control exactly the size of the bitmap, so a host never clips or stretches
            // the drawing.
            this.Width = _bmp.Width;
            this.Height = _bmp.Height;
        }
        /// <summary>
        /// MeasureString with an integer width limit returns the size of the text once wrapped to
        /// that width.
        /// </summary>
        private SizeF ToFixWidthArray(Graphics g, String str, float maxWidth, Font font)
        {
            return g.MeasureString(str, font, (int)maxWidth);
        }
        /// <summary>
        /// Only the first link hit is handled; after it the control is locked until IsReadOnly is
        /// cleared again.
        /// </summary>
        public void MouseDown(RalreRio.ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            if (!_IsReadOnly)
            {
                // Converts the mouse position from rich text box coordinates into this control's
                // coordinates by subtracting the screen position of the character at pos. For
                // example, with the character at (40,120) and a click at (55,165), the hit test
                // uses (15,45).
                Point p = richTextBox.GetPositionFromCharIndex(pos);
                _rtx = richTextBox;
                int rlx = e.Location.X - p.X;
                int rly = e.Location.Y - p.Y;
                foreach (KeyValuePair<OperatCMD, RectangleF> item in _htCMDLink)
                {
                    if (item.Value.Contains(rlx, rly))
                    {
                        if (OnCommandItemClick != null)
                        {
                            this.OnCommandItemClick(item.Key);
                        }
                        _focusRectangleF = new RectangleF();
                        // Locking and invalidating repaints the links in grey, and resetting the
                        // cursor removes the hand shown on hover.
                        _IsReadOnly = true;
                        this.Invalidate();
                        _rtx.Cursor = Cursors.IBeam;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the hand cursor while the pointer is over a command link and restores the I-beam
        /// otherwise, repainting in both cases.
        /// </summary>
        public void MouseMove(RalreRio.ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            if (!_IsReadOnly)
            {
                Point p = richTextBox.GetPositionFromCharIndex(pos);
                _rtx = richTextBox;
                int rlx = e.Location.X - p.X;
                int rly = e.Location.Y - p.Y;
                foreach (KeyValuePair<OperatCMD, RectangleF> item in _htCMDLink)
                {
                    if (item.Value.Contains(rlx, rly))
                    {
                        _focusRectangleF = item.Value;
                        if (_rtx.Cursor != Cursors.Hand)
                        {
                            _rtx.Cursor = Cursors.Hand;
                        }

                        this.Invalidate();
                        return;
                    }
                }
                // Reached only when no link rectangle contains the point, including before the
                // first paint when the map is empty.
                this.Invalidate();
                _focusRectangleF = new RectangleF();
                _rtx.Cursor = Cursors.IBeam;
            }
        }
    }
}
