/*
 * Draws a structured message card inside a chat rich-text box, with a coloured header, a title,
 * label and image rows, an optional detail link and action buttons. The constructor and
 * ReDrawMessage first call MeasureTotalHeight, which stores layout rectangles on the entity and
 * sets the section-height fields. OnPaint and the Draw methods then only read those values. The
 * host passes mouse events with the control's character index, and MouseMove and MouseDown
 * hit-test the same rectangles. Button clicks post to the gateway on a background task.
 * ShowOperateResult returns the result to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using IMPP.Client.Business.ResourceManage;
using com.vision.smack.packet;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
using System.Runtime.Serialization;
using IMPP.Common.Json;
using IMPP.Interface.Plugins;
using IMPP.Interface;
using IMPP.UI;
using IMPP.ServiceBase.ModelBase;

namespace IMPP.Client.Controls
{
    public class UCSuperMessage : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The entity being shown. MeasureTotalHeight writes its layout rectangles (TextSize,
        /// TitleSize, FontSize, ButtonSize), so it must be measured before it is painted or
        /// hit-tested.
        /// </summary>
        public com.vision.smack.packet.SuperMessageEntity SuperMessage { get; set; }

        #region 可变变量

        /// <summary>
        /// Section heights. They are recomputed on every MeasureTotalHeight call, so these starting
        /// values only hold before the first measure.
        /// </summary>
        private float _pluginHeight = 30;

        private float _titleHeight = 30;

        private float _contentsHeight = 100;

        private float _detailHeight = 30;

        private float _buttonsHeight = 30;

        /// <summary>
        /// Left inset for image rows; half of it (6, by integer division) is the vertical gap
        /// between buttons.
        /// </summary>
        private int _margin = 12;

        /// <summary>
        /// Together with _contentValueWidth this gives the 270 px cap on drawn image width in
        /// DrawContents.
        /// </summary>
        private int _contentNameWidth = 70;

        private int _contentValueWidth = 200;

        /// <summary>
        /// GetCompressImage uses this as both the thumbnail target width and the maximum height
        /// before cropping.
        /// </summary>
        private int _imageHeight = 266;

        private int _imageWidth = 266;
        /// <summary>
        /// 附件图标
        /// </summary>
        private int _attachWidth = 20;

        /// <summary>
        /// Measured in MeasureTotalHeight to size the detail hit rectangle, and drawn by
        /// DrawDetail, so both use the same text.
        /// </summary>
        private string _detailString = "查看详情";

        #endregion

        #region 不变变量

        private readonly Font _fontPlugin = new Font("微软雅黑", 9);

        private readonly Font _fontTitle = new Font("微软雅黑", 10.5f, FontStyle.Bold);

        private readonly Font _fontButton = new Font("微软雅黑", 9);

        private readonly Font _fontContent = new Font("微软雅黑", 9);

        private readonly Font _fontDetail = new Font("微软雅黑", 9);

        /// <summary>
        /// Dark text brush for titles and label values; the grey brush below is for names, buttons
        /// and the detail link.
        /// </summary>
        private readonly SolidBrush _brush0X33 = new SolidBrush(Color.FromArgb(0X33, 0X33, 0X33));

        private readonly SolidBrush _brush0X99 = new SolidBrush(Color.FromArgb(0X99, 0X99, 0X99));

        private readonly Pen _linepen = new Pen(new SolidBrush(Color.FromArgb(231, 231, 231)));

        #endregion

        private string _syncMsgStatus = "";

        /// <summary>
        /// The sync flag and status are copied before layout, because MeasureTotalHeight reads
        /// _isSyncMsg to decide whether the detail row gets space.
        /// </summary>
        public UCSuperMessage(com.vision.smack.packet.SuperXmppMessage messgae)
        {
            _isSyncMsg = messgae.IsSyncMsg;
            _syncMsgStatus = messgae.SyncStatus;
            this.SuperMessage = messgae.Entity;
            // InitializeComponent sets the width to 290 px. That must happen before measuring,
            // since every text width is derived from this.Width (for example, 290 - 20 = 270 for
            // the title).
            InitializeComponent();

            this.Height = (int)MeasureTotalHeight(this.SuperMessage);
        }

        /// <summary>
        /// True while a button request is in flight. It makes MouseDown return early, keeps the
        /// cursor as an I-beam and makes DrawLoading draw its overlay.
        /// </summary>
        private bool _isLoading = false;

        /// <summary>
        /// 是否为googleTalk推送过来的非实时消息
        /// </summary>
        private bool _isSyncMsg = false;

        /// <summary>
        /// Sections are painted top to bottom, and the loading overlay is painted last so it covers
        /// everything else.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            DrawBorder(e.Graphics);
            DrawPlugin(e.Graphics, this.SuperMessage.plugin);
            DrawTitle(e.Graphics, this.SuperMessage.title);
            DrawContents(e.Graphics, this.SuperMessage.contents);
            bool flag = false;
            // This condition must match step 4 of MeasureTotalHeight. Otherwise the detail text
            // would be drawn at a rectangle that was never computed.
            if (SuperMessage.detail != null && SuperMessage.detail.pc != null
                && !string.IsNullOrEmpty(SuperMessage.detail.pc.url) && !_isSyncMsg)
            {
                DrawDetail(e.Graphics, SuperMessage.detail.pc);
                flag = true;
            }
            if (SuperMessage.buttons != null && SuperMessage.buttons.Count > 0)
            {
                DrawButton(e.Graphics, SuperMessage.buttons);
                flag = true;
            }
            // The separator is drawn only when a detail link or buttons follow the contents.
            if (flag)
            {
                // Sits 4 px below the contents. With the default heights that is 30 + 30 + 100 + 4
                // = 164.
                DrawLine(e.Graphics, _pluginHeight + _titleHeight + _contentsHeight + 4);
            }
            DrawLoading(e.Graphics);
        }

        /// <summary>
        /// Re-measures because image rows can change size once their file exists. It also clears
        /// the loading state so the overlay disappears.
        /// </summary>
        public void ReDrawMessage(SuperMessageEntity entity)
        {
            this.SuperMessage = entity;
            _isLoading = false;
            this.Height = (int)this.MeasureTotalHeight(this.SuperMessage);
            this.Invalidate();
        }

        #region 鼠标事件

        internal void MouseMove(RalreRio.ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // While the left button is held (a text-selection drag), hover states and the cursor
            // are left unchanged.
            if ((e.Button & MouseButtons.Left) != 0)
            {
                return;
            }
            // pos is the text-box character index where this control is embedded. Subtracting its
            // client position turns text-box coordinates into control coordinates for the hit
            // tests.
            var point = richTextBox.GetPositionFromCharIndex(pos);
            int xPosInRtf = e.Location.X - point.X;
            int yPosInRtf = e.Location.Y - point.Y;

            bool isMouseOnControl = (this.SuperMessage.detail != null && this.SuperMessage.detail.pc != null) ?
                this.SuperMessage.detail.pc.FontSize.Contains(xPosInRtf, yPosInRtf) : false;

            if (this.SuperMessage.contents != null)
            {
                foreach (var content in this.SuperMessage.contents)
                {
                    // A content row counts as clickable only while its image source is set but not
                    // yet loaded, because clicking it starts the download.
                    if (content.TextSize.Contains(xPosInRtf, yPosInRtf))
                    {
                        if (!string.IsNullOrWhiteSpace(content.src) && content.Image == null)
                        {
                            isMouseOnControl = true;
                        }
                    }
                }
            }

            if (this.SuperMessage.buttons != null)
            {
                foreach (var button in this.SuperMessage.buttons)
                {
                    // Only enabled buttons get the hover state. Every button's rectangle is
                    // repainted on each move so an old hover is cleared.
                    if (button.ButtonSize.Contains(xPosInRtf, yPosInRtf) && button.Enable)
                    {
                        button.MouseState = MouseState.Hover;
                        this.Invalidate(new Rectangle((int)button.ButtonSize.X, (int)button.ButtonSize.Y,
                        (int)button.ButtonSize.Width, (int)button.ButtonSize.Height));

                        isMouseOnControl = true;

                    }
                    else
                    {
                        button.MouseState = MouseState.Normal;
                        this.Invalidate(new Rectangle((int)button.ButtonSize.X, (int)button.ButtonSize.Y,
                        (int)button.ButtonSize.Width, (int)button.ButtonSize.Height));
                    }
                }
            }

            SetCursor(richTextBox, isMouseOnControl);
        }

        /// <summary>
        /// The cursor is assigned only when it changes. The loading state always wins and forces
        /// the I-beam.
        /// </summary>
        private void SetCursor(RalreRio.ChatRichTextBox richTextBox, bool isMouseOnControl)
        {
            if (isMouseOnControl && !_isLoading)
            {
                if (richTextBox.Cursor != Cursors.Hand)
                {
                    richTextBox.Cursor = Cursors.Hand;
                }
            }
            else
            {
                if (richTextBox.Cursor != Cursors.IBeam)
                {
                    richTextBox.Cursor = Cursors.IBeam;
                }
            }

        }

        /// <summary>
        /// Format placeholders are protocol, host, port and the XML-escaped button URL, filled from
        /// the gateway server settings in ButtonClick.
        /// </summary>
        const string CallBackAddress = "{0}://{1}:{2}/ElveRexServerP2/restApi/v1/message/callBack/{3}";

        /// <summary>
        /// Order of precedence: the detail link first, then the first button hit, then image
        /// downloads. Each handled case returns before the later ones.
        /// </summary>
        internal void MouseDown(RalreRio.ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            if (_isLoading)
            {
                return;
            }
            var point = richTextBox.GetPositionFromCharIndex(pos);
            int xPosInRtf = e.Location.X - point.X;
            int yPosInRtf = e.Location.Y - point.Y;

            if (this.SuperMessage.detail != null && this.SuperMessage.detail.pc != null)
            {

                if (this.SuperMessage.detail.pc.FontSize.Contains(xPosInRtf, yPosInRtf))
                {
                    DetailClick(this.SuperMessage.detail.pc);
                    return;
                }
            }

            if (this.SuperMessage.buttons != null)
            {
                foreach (var button in this.SuperMessage.buttons)
                {
                    if (button.ButtonSize.Contains(xPosInRtf, yPosInRtf))
                    {
                        // The Click state is set even for disabled or already-operated buttons,
                        // which are then skipped by the checks below.
                        button.MouseState = MouseState.Click;
                        this.Invalidate(new Rectangle((int)button.ButtonSize.X, (int)button.ButtonSize.Y,
                        (int)button.ButtonSize.Width, (int)button.ButtonSize.Height));

                        // isOperated becomes "true" only after the server reports success in
                        // ShowOperateResult, which stops the same action from being sent twice.
                        if (!button.Enable || button.isOperated == "true")
                        {
                            continue;
                        }

                        // Any confirm value other than "N", including null, asks for confirmation,
                        // showing the button text followed by a question mark.
                        if (button.confirm != "N" && MessageBoxEx.Show(this.ParentForm, button.value + "？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                        {
                            continue;
                        }

                        ButtonClick(button, richTextBox);
                        return;
                    }
                    else
                    {
                        // Buttons not under the pointer are reset, but only those reached before a
                        // handled hit, because ButtonClick is followed by return.
                        button.MouseState = MouseState.Normal;
                        this.Invalidate(new Rectangle((int)button.ButtonSize.X, (int)button.ButtonSize.Y,
                            (int)button.ButtonSize.Width, (int)button.ButtonSize.Height));
                    }

                }
            }

            // Reached for any click not handled above. It starts a download for every pending
            // image on the card, not only the one under the pointer.
            if (this.SuperMessage.contents != null)
            {
                foreach (var content in this.SuperMessage.contents)
                {
                    if (!string.IsNullOrWhiteSpace(content.src) && content.Image == null)
                    {
                        DownLoadImage(content);
                    }
                }
            }
        }

        #region 绘制主函数

        /// <summary>
        /// 绘制加载遮罩
        /// </summary>
        /// <param name="g"></param>
        protected void DrawLoading(Graphics g)
        {
            if (!_isLoading)
            {
                return;
            }

            // White at alpha 150 washes out the card while the request runs.
            Brush brush = new SolidBrush(Color.FromArgb(150, 0XFF, 0XFF, 0XFF));
            Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            g.FillRectangle(brush, rect);

            var image = ResManager<Image>.Resource("OperateLoading");
            // Centres the loading image. For example, a 290 px wide card and a 32 px image give x
            // = 145 - 16 = 129.
            Rectangle imageRect = new Rectangle(this.Size.Width / 2 - image.Width / 2, this.Size.Height / 2 - image.Height / 2, image.Width, image.Height);
            g.DrawImage(image, imageRect);
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        private void DrawBorder(System.Drawing.Graphics g)
        {
            // Rounded rectangle with a 5 px corner radius (10x10 arc boxes), drawn clockwise from
            // the top edge. Width and height are reduced by 1 so the right and bottom edges stay
            // inside the client area.
            System.Drawing.Drawing2D.GraphicsPath shape = new System.Drawing.Drawing2D.GraphicsPath();
            const int borderRange = 5;
            float X = 0, xR = this.Width - 1;
            float Y = 0, yB = this.Height - 1;

            RectangleF arcRect1 = new RectangleF(X, Y, borderRange * 2, borderRange * 2);
            RectangleF arcRect2 = new RectangleF(xR - borderRange * 2, Y, borderRange * 2, borderRange * 2);
            RectangleF arcRect3 = new RectangleF(xR - borderRange * 2, yB - borderRange * 2, borderRange * 2, borderRange * 2);
            RectangleF arcRect4 = new RectangleF(X, yB - borderRange * 2, borderRange * 2, borderRange * 2);

            shape.AddLine(X + borderRange, Y, xR - borderRange, Y);
            shape.AddArc(arcRect2, -90, 90);

            shape.AddLine(xR, Y + borderRange, xR, yB - borderRange);
            shape.AddArc(arcRect3, 0, 90);

            shape.AddLine(xR - borderRange, yB, X + borderRange, yB);
            shape.AddArc(arcRect4, 90, 90);

            shape.AddLine(X, yB - borderRange, X, Y + borderRange);
            shape.AddArc(arcRect1, 180, 90);
            g.DrawPath(System.Drawing.Pens.LightGray, shape);
            shape.Dispose();
        }

        /// <summary>
        /// 绘制头部标题
        /// </summary>
        /// <param name="g"></param>
        /// <param name="plugin"></param>
        private void DrawPlugin(Graphics g, Plugin plugin)
        {
            // Fills the header band with the plugin colour. The top corners are rounded with a 4
            // px radius, and the bottom edge is square at _pluginHeight.
            SolidBrush brush = new SolidBrush(plugin.BackgroundColor);
            GraphicsPath graphpath = new System.Drawing.Drawing2D.GraphicsPath();
            const int borderRange = 4;
            float X = 0, Y = 0;
            int W = this.Width - 1;
            RectangleF arcRect1 = new RectangleF(X, Y, borderRange * 2, borderRange * 2);
            RectangleF arcRect2 = new RectangleF(W - borderRange * 2, Y, borderRange * 2, borderRange * 2);
            graphpath.AddArc(arcRect1, 200, 90);
            graphpath.AddLine(X + borderRange, Y, W - borderRange, Y);
            graphpath.AddArc(arcRect2, -90, 90);
            graphpath.AddLine(W, Y + borderRange, W, _pluginHeight);
            graphpath.AddLine(W, _pluginHeight, X, _pluginHeight);
            graphpath.AddLine(X, _pluginHeight, X, Y + borderRange);
            g.FillPath(brush, graphpath);



            // Uses the rectangle from step 1 of MeasureTotalHeight (10 px insets, full header
            // height), with white text, vertical centring and an ellipsis when the text is too
            // long.
            g.DrawString(plugin.value, _fontPlugin, Brushes.White, plugin.TextSize, new StringFormat()
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Center
            });

            brush.Dispose();
            graphpath.Dispose();
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="g"></param>
        /// <param name="title"></param>
        private void DrawTitle(Graphics g, Title title)
        {
            if (title == null || string.IsNullOrWhiteSpace(title.value))
            {
                return;
            }
            // LineLimit draws only whole lines that fit in TitleSize, which MeasureTotalHeight
            // caps at four lines.
            g.DrawString(title.value, _fontTitle, _brush0X33, title.TitleSize, new StringFormat()
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Center,
                FormatFlags = StringFormatFlags.LineLimit
            });

            if (title.attachNum > 0)
            {
                // The attachment icon sits 2 px after the measured title width. MeasureTotalHeight
                // narrows that width by _attachWidth so the icon stays on the card.
                g.DrawImage(ResManager<Image>.Resource("supermessage_accessory"), 10 + title.TitleSize.Width + 2, _pluginHeight + 10);
            }
        }

        /// <summary>
        /// 绘制内容
        /// </summary>
        /// <param name="g"></param>
        /// <param name="contents"></param>
        private void DrawContents(Graphics g, List<Contents> contents)
        {
            if (contents == null)
            {
                return;
            }

            foreach (var tmp in contents)
            {
                // Label rows draw the name in grey and the value in dark text. The value uses
                // LineLimit because its height is capped at three lines.
                if (tmp.type == "label")
                {
                    g.DrawString(tmp.name, _fontContent, _brush0X99, tmp.NameSize, new StringFormat()
                    {
                        Trimming = StringTrimming.EllipsisCharacter
                    });
                    g.DrawString(tmp.text, _fontContent, _brush0X33, tmp.TextSize, new StringFormat()
                    {
                        Trimming = StringTrimming.EllipsisCharacter,
                        FormatFlags = StringFormatFlags.LineLimit
                    });
                }
                else if (tmp.type == "image")
                {
                    // Loaded on demand because the file appears only after DownLoadImage finishes.
                    if (tmp.Image == null)
                    {
                        tmp.Image = GetCompressImage(tmp.localImageSavePath);
                    }

                    if (tmp.Image == null)
                    {
                        // Shows a waiting placeholder in the 100x100 slot that MeasureTotalHeight
                        // reserves when no file exists.
                        g.DrawImage(ResManager<Image>.Resource("RoamImg_Wait"), tmp.TextSize.X, tmp.TextSize.Y);
                    }
                    else
                    {
                        // The width is clamped to 270 px while the height stays as is. A 300x150
                        // image is drawn 270x150.
                        int width = tmp.Image.Width > _contentNameWidth + _contentValueWidth ?
                            _contentNameWidth + _contentValueWidth : tmp.Image.Width;

                        g.DrawImage(tmp.Image, tmp.TextSize.X, tmp.TextSize.Y, width, tmp.Image.Height);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制详情
        /// </summary>
        /// <param name="g"></param>
        /// <param name="detail"></param>
        private void DrawDetail(Graphics g, DetailInfo detail)
        {
            // The icon goes at x = 10, and the text starts at 10 plus the rounded text height (set
            // in MeasureTotalHeight), which leaves a square gap for the icon.
            g.DrawImage(ResManager<Image>.Resource("hand_pointer_nor"), 10, detail.FontSize.Y + 1);
            g.DrawString(_detailString, _fontDetail, _brush0X99, detail.FontSize.X, detail.FontSize.Y);
        }

        /// <summary>
        /// 绘制按钮
        /// </summary>
        /// <param name="g"></param>
        /// <param name="buttons"></param>
        private void DrawButton(Graphics g, List<Buttons> buttons)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            foreach (var button in buttons)
            {
                // A 14x14 icon is placed left of the button text. Its image shows whether the
                // button is enabled.
                Rectangle imgrect = new Rectangle(10, (int)button.ButtonSize.Y + 1, 14, 14);
                g.DrawImage(button.Enable ? ResManager<Image>.Resource("hand_pointer_nor") : ResManager<Image>.Resource("hand_pointer_dis"), imgrect);
                sf.Trimming = StringTrimming.EllipsisCharacter;
                switch (button.MouseState)
                {
                    case MouseState.Normal:
                        g.DrawString(button.value, _fontButton, _brush0X99, button.ButtonSize, sf);
                        break;
                    case MouseState.Hover:
                        g.DrawString(button.value, _fontButton, _brush0X99, button.ButtonSize, sf);
                        break;
                    case MouseState.Click:
                        g.DrawString(button.value, _fontButton, _brush0X99, button.ButtonSize, sf);
                        break;
                }

                // A null isOperated is normalised to an empty string during painting.
                if (button.isOperated == null)
                {
                    button.isOperated = "";
                }
            }
        }

        /// <summary>
        /// 绘制分割线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="heightPosion"></param>
        private void DrawLine(Graphics g, float heightPosion)
        {
            // The separator is inset 10 px from both sides of the card.
            Point starPoint = new Point(10, (int)heightPosion);
            Point endPoint = new Point(this.Width - 10, (int)heightPosion);
            g.DrawLine(_linepen, starPoint, endPoint);
        }

        #endregion

        #region 计算主函数

        /// <summary>
        /// Each section's y position is the sum of the heights already computed, so the steps must
        /// run in this order. The bitmap-backed Graphics is used only for measuring text.
        /// </summary>
        private float MeasureTotalHeight(SuperMessageEntity entity)
        {
            Graphics g = System.Drawing.Graphics.FromImage(new Bitmap(100, 100));

            //1.计算plugin高度
            _pluginHeight = 30;
            // The header text area spans the card width minus 10 px on each side.
            entity.plugin.TextSize = new RectangleF(10, 0, this.Width - 20, _pluginHeight);

            //2.计算title高度
            if (entity.title != null && entity.title.value != null)
            {
                // Measuring a short sample gives one line's height, which caps the title at four
                // lines. With a 19 px line and 95 px of wrapped text, titleheight becomes 76 and
                // _titleHeight becomes 84.
                SizeF sizeTest = g.MeasureString("标题", _fontTitle);
                SizeF size = g.MeasureString(entity.title.value, _fontTitle, this.Width - 20);

                float titleheight = size.Height;
                if (sizeTest.Height * 4 < size.Height)
                {
                    titleheight = sizeTest.Height * 4;
                }

                // Leaves _attachWidth of room to the right for the attachment icon.
                float titleWidth = size.Width > this.Width - _attachWidth - 20 ? this.Width - _attachWidth - 20 : size.Width;
                entity.title.TitleSize = new RectangleF(10, _pluginHeight + 8, titleWidth, titleheight);

                _titleHeight = (float)Math.Ceiling((double)titleheight) + 8;

            }
            else
            {
                _titleHeight = 30;
            }

            //3.计算contents高度
            if (entity.contents != null)
            {
                // Starts with 4 px of top padding inside the contents section.
                float contensHeight = 4;

                foreach (var tmp in entity.contents)
                {
                    if (tmp.type == "label")
                    {
                        // The sample label's width is the minimum name-column width, so short
                        // names still line up. Its height is the line height for the three-line
                        // cap on values.
                        SizeF sizeTest = g.MeasureString("问题描述：", _fontContent);

                        SizeF namesize = g.MeasureString(tmp.name, _fontContent);
                        if (sizeTest.Width > namesize.Width)
                        {
                            namesize = new SizeF(sizeTest.Width, namesize.Height);
                        }
                        // The value wraps in whatever width remains after the name column.
                        SizeF textsize = g.MeasureString(tmp.text, _fontContent, this.Width - 20 - (int)namesize.Width);
                        double contentheight = Math.Ceiling((double)textsize.Height);
                        // For example, with a 17 px line a value measuring 68 px is cut to 51 px
                        // (three lines).
                        if (sizeTest.Height * 3 < contentheight)
                        {
                            contentheight = sizeTest.Height * 3;
                            textsize = new SizeF(textsize.Width, (float)contentheight);
                        }

                        float nameWidth = namesize.Width > this.Width - 20 ? this.Width - 20 : namesize.Width;
                        float textWidth = this.Width - 20 - namesize.Width;

                        tmp.NameSize = new RectangleF(new PointF(10, _pluginHeight + _titleHeight + contensHeight),
                            new SizeF(nameWidth, namesize.Height));
                        tmp.TextSize = new RectangleF(new PointF(10 + nameWidth, _pluginHeight + _titleHeight + contensHeight),
                            new SizeF(textWidth, textsize.Height));

                        // Each label row advances by its capped value height.
                        contensHeight += (float)contentheight;
                    }
                    else if (tmp.type == "image")
                    {
                        // The image is reloaded from disk on every measure, so a newly downloaded
                        // file gets its real size.
                        tmp.Image = GetCompressImage(tmp.localImageSavePath);
                        SizeF size;
                        if (tmp.Image == null)
                        {
                            // When the file is missing, a 100x100 slot is reserved for the
                            // placeholder image.
                            size = new SizeF();
                            size.Width = 100;
                            size.Height = 100;
                        }
                        else
                        {
                            size = new SizeF(tmp.Image.Width, tmp.Image.Height);
                        }
                        // Image rows are placed at x = _margin (12), while label rows use x = 10.
                        tmp.TextSize = new RectangleF(new PointF(_margin, _pluginHeight + _titleHeight + contensHeight), size);

                        contensHeight += tmp.TextSize.Height;
                    }
                }

                // Adds 4 px of bottom padding; with no contents the section is a fixed 5 px.
                _contentsHeight = contensHeight + 4;
            }
            else
            {
                _contentsHeight = 5;
            }

            //4.计算detail阅读高度
            if (entity.detail != null && entity.detail.pc != null
                && !string.IsNullOrEmpty(entity.detail.pc.url) && !_isSyncMsg)
            {
                SizeF sizeDetail = g.MeasureString(_detailString, _fontDetail);

                double detailHeight = Math.Ceiling((double)sizeDetail.Height);
                // The detail rectangle is 8 px below the contents and shifted right by its own
                // rounded height to make room for the icon. MouseMove and MouseDown hit-test this
                // same rectangle.
                entity.detail.pc.FontSize =
                    new RectangleF(new PointF(10 + (float)detailHeight,
                                               _pluginHeight + _titleHeight + _contentsHeight + 8),
                                               sizeDetail);

                //分割线距离，4+，字高，4+
                _detailHeight = (float)Math.Ceiling((double)sizeDetail.Height) + 8;

            }
            else
            {
                // Without a detail link, only 8 px of spacing is kept.
                _detailHeight = 8;
            }

            //5.计算buttons高度
            if (entity.buttons != null)
            {
                // Button text may not be wider than the card minus the insets and the icon width.
                // Longer text is trimmed with an ellipsis in DrawButton.
                int buttonWidth = (this.Width - 20 - ResManager<Image>.Resource("hand_pointer_nor").Width);
                // Starts at 6 px. Each button then adds its rounded text height plus another 6 px.
                float buttonsHeight = _margin / 2;
                for (int i = 0; i < entity.buttons.Count; i++)
                {
                    Buttons button = entity.buttons[i];
                    SizeF textSize = g.MeasureString(button.value, _fontButton);

                    double height = Math.Ceiling((double)textSize.Height);
                    double width = Math.Ceiling((double)textSize.Width);

                    // Button text starts right after the icon, and its y follows every earlier
                    // section.
                    button.ButtonSize = new RectangleF(10 + ResManager<Image>.Resource("hand_pointer_nor").Width,
                        _pluginHeight + _titleHeight + _contentsHeight + _detailHeight + buttonsHeight,
                        width > buttonWidth ? buttonWidth : (float)width, (float)height);

                    // Two buttons with 17 px text give 6 + 23 + 23 = 52.
                    buttonsHeight += (float)height + _margin / 2;
                }

                _buttonsHeight = buttonsHeight;
            }
            else
            {
                _buttonsHeight = 5;
            }

            g.Dispose();

            // The returned total becomes the control height in the constructor and in
            // ReDrawMessage.
            return _pluginHeight + _titleHeight + _contentsHeight + _detailHeight + _buttonsHeight;
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be loaded, which callers treat as "not
        /// downloaded yet".
        /// </summary>
        private Image GetCompressImage(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            try
            {
                // The original is disposed when the block ends; the returned thumbnail is a
                // separate bitmap.
                using (Image original = Image.FromFile(path))
                {
                    // First scales to 266 px wide and keeps the aspect ratio. A result taller than
                    // 266 px is then centre-cropped. For example, 532x1064 becomes 266x532 and
                    // then 266x266, with y = 133.
                    Image thumbnail = MakeThumbnail(original, _imageHeight, _imageHeight, "W");
                    if (thumbnail.Height > _imageHeight)
                    {
                        thumbnail = MakeThumbnail(thumbnail, _imageHeight, _imageHeight, "Cut");
                    }
                    return thumbnail;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="originalImage">原图片</param>
        /// <param name="width">缩略图宽</param>
        /// <param name="height">缩略图高</param>
        /// <param name="mode">缩放模式</param>
        /// <returns></returns>
        public System.Drawing.Image MakeThumbnail(Image originalImage, int width, int height, string mode)
        {
            int towidth = width;
            int toheight = height;

            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;

            switch (mode)
            {
                case "W"://指定宽，高按比例
                    // Integer arithmetic truncates: 400x300 at width 266 gives a height of 79800 /
                    // 400 = 199.
                    toheight = originalImage.Height * width / originalImage.Width;
                    break;
                case "H"://指定高，宽按比例
                    towidth = originalImage.Width * height / originalImage.Height;
                    break;
                case "Cut"://指定高宽裁减（不变形)
                    // When the source is relatively wider than the target, the sides are cropped
                    // equally. Otherwise the top and bottom are cropped around the centre.
                    if (originalImage.Width / (double)originalImage.Height > towidth / (double)toheight)
                    {
                        oh = originalImage.Height;
                        ow = originalImage.Height * towidth / toheight;
                        y = 0;
                        x = (originalImage.Width - ow) / 2;
                    }
                    else
                    {
                        ow = originalImage.Width;
                        oh = originalImage.Width * height / towidth;
                        x = 0;
                        y = (originalImage.Height - oh) / 2;
                    }
                    break;
                case "HW"://指定高宽缩放（可能变形）                
                default:
                    break;
            }
            // The result is always a new bitmap of the target size. The source rectangle (x, y,
            // ow, oh) selects the crop area, which is drawn into that bitmap.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(towidth, toheight);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.Clear(System.Drawing.Color.Transparent);
            g.DrawImage(originalImage, new System.Drawing.Rectangle(0, 0, towidth, toheight),
                new System.Drawing.Rectangle(x, y, ow, oh),
                System.Drawing.GraphicsUnit.Pixel);
            g.Dispose();

            return bitmap;
        }

        #endregion

        #endregion

        #region 业务函数

        /// <summary>
        /// 查看详情
        /// </summary>
        /// <param name="detail"></param>
        public void DetailClick(DetailInfo detail)
        {
            // With no plugin, only absolute http or https URLs are opened in the default browser.
            // Any other value does nothing.
            if (string.IsNullOrWhiteSpace(detail.plugin))
            {
                Uri detailUri;
                if (Uri.TryCreate(detail.url, UriKind.Absolute, out detailUri)
                    && (detailUri.Scheme == Uri.UriSchemeHttp || detailUri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(detailUri.AbsoluteUri);
                }
            }
            else
            {
                // Asks the plugin host to show the plugin given by the detail's plugin ID, passing
                // the URL as its command.
                var ret = (PluginInterfaceReturnValue)AbsPlugin.AppContextManager.StartPlugin(new ShowPluginFormArgs()
                  {
                      PluginID = detail.plugin,
                      Command = detail.url
                  });

                // When the plugin exists, the main window is brought to the front.
                if (ret.ReturnCode == ReturnValue.ShowPluginForm.NoPlugin)
                {
                    MessageBoxEx.Show(this.ParentForm, "尚未安装相应的插件，请安装插件后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    IMPPManager.Instance.frmMain.BringToFront();
                }
            }
        }

        /// <summary>
        /// 请求服务器，进行按钮处理
        /// </summary>
        /// <param name="button"></param>
        public void ButtonClick(Buttons button, RalreRio.ChatRichTextBox richTextBox)
        {
            // Set before the task starts so MouseDown ignores further clicks and SetCursor keeps
            // the I-beam until ShowOperateResult clears it.
            _isLoading = true;
            var f = Task.Factory.StartNew(() =>
            {
                try
                {
                    var ser = Config.ServerInfo.GateWayServer;
                    string url = string.Format(CallBackAddress, ser.GetProtocol(), ser.IP, ser.Port,
                                                com.vision.smack.util.StringUtils.escapeToXML(button.url));
                    IMPP.Common.HttpItem item = ServiceManager.GetAuthHttpItem();
                    item.URL = url; //URL     必需项
                    item.Method = "POST";//URL     可选项 默认为Get

                    HttpHelper h = new HttpHelper();

                    // Runs on a pool thread; any exception is logged and reported as a failed
                    // result, which also clears the loading state.
                    HttpResult httpResult = h.GetHtml(item);

                    // The response body is expected to be JSON with a state and a data field, as
                    // described by HandResult.
                    HandResult handResult = IMPP.Common.Json.Json.ParseToObject<HandResult>(httpResult.Html);
                    ShowOperateResult(handResult, button);

                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    ShowOperateResult(null, button);
                }
            });
        }

        private void ShowOperateResult(HandResult result, Buttons button)
        {
            // The worker thread calls this method. Invoke re-runs it on the UI thread and blocks
            // the worker until it returns.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new Action(() =>
                    {
                        ShowOperateResult(result, button);
                    })
                );
                return;
            }
            // The overlay is cleared whatever the outcome, so the card is usable again.
            _isLoading = false;
            this.Invalidate();
            if (result != null)
            {
                if (result.state == 0)
                {
                    MessageBoxEx.Show(this.ParentForm, "连接远程服务器失败，请检查网络连接或重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // State 1 marks the button operated and saves the whole entity as JSON under its
                // message ID, so the operated state is kept when the message is loaded again.
                // States 0, -1, -2 and a null result show the same error message, and any other
                // state shows nothing.
                if (result.state == 1)
                {
                    button.isOperated = "true";
                    SELTEVIK.IMPP.DAL.IMPPDAL.Instance.UpdateSuperMsgBtnStatus(SuperMessage.MessageID, SuperMessage.ToJson());
                }
                else if (result.state == -1)
                {
                    MessageBoxEx.Show(this.ParentForm, "连接远程服务器失败，请检查网络连接或重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result.state == -2)
                {
                    MessageBoxEx.Show(this.ParentForm, "连接远程服务器失败，请检查网络连接或重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBoxEx.Show(this.ParentForm, "连接远程服务器失败，请检查网络连接或重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="content"></param>
        public void DownLoadImage(Contents content)
        {
            // Timeout value passed unchanged to the download parameters.
            int timeOut = 300000;
            if (string.IsNullOrWhiteSpace(content.localImageSavePath))
            {
                return;
            }

            // The download writes to localImageSavePath, which is the same path GetCompressImage
            // later reads.
            IMPP.ServiceBase.ModelBase.FileServiceBase.FileDownPara para = new ServiceBase.ModelBase.FileServiceBase.FileDownPara("supermessage", 0,
                null,
                content.localImageSavePath,
                content.src,
                4096, timeOut);
            // Each call subscribes a new handler and starts a new asynchronous download.
            para.FileTransferNodity += new EventHandler<ServiceBase.ModelBase.FileServiceBase.FileTransferNodityArgs>(DownloadPara_FileTransferNodity);
            IMPPManager.Instance.Service.FileTransfer.AsynFileDownload(para);
        }

        /// <summary>
        /// 文件下载通知
        /// </summary>
        private void DownloadPara_FileTransferNodity(object sender, ServiceBase.ModelBase.FileServiceBase.FileTransferNodityArgs e)
        {
            // Only a finished download triggers a re-measure and repaint on the UI thread. Other
            // statuses are ignored.
            if (e.Status == ServiceBase.ModelBase.FileServiceBase.FileTransferStatus.Finish)
            {
                this.Invoke(
                    new Action(() =>
                    {
                        ReDrawMessage(this.SuperMessage);
                    })
                );
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The fonts, brushes and pen are owned by this control and are released only on
            // explicit disposal.
            if (disposing)
            {
                _fontPlugin.Dispose();
                _fontTitle.Dispose();
                _fontButton.Dispose();
                _fontContent.Dispose();
                _fontDetail.Dispose();
                _brush0X33.Dispose();
                _brush0X99.Dispose();
                _linepen.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCSuperMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCSuperMessage";
            this.Size = new System.Drawing.Size(290, 240);
            this.ResumeLayout(false);

        }
        #endregion
    }
}


namespace IMPP.Client.Controls
{
    /// <summary>
    /// Shape of the callback response read by ButtonClick. ShowOperateResult interprets state, and
    /// data is not used in this file.
    /// </summary>
    public class HandResult
    {
        [DataMember(Name = "state")]
        public int state { get; set; }

        [DataMember(Name = "data")]
        public string data { get; set; }
    }
}
