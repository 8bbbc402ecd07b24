/*
 * Shows a one-line preview of a quoted reply with a blue "点击查看" link, for use inside a
 * ChatRichTextBox. The constructor measures the preview and the link once and sizes the control to
 * fit both. The host passes in mouse events together with a character index. The control turns
 * these into its own coordinates and checks them against the link rectangle to set the cursor or
 * handle a click. A click removes the control and writes the original message at the caret: a
 * header, the body rebuilt from its markers, and a dashed closing line.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.vision.smack.packet;
using RalreRio;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.MessageRoam;
using IMPP.Client.Business.MessageRoam.Controls;
using IMPP.Helper.Config;
using Utilities.Lib.Base.NLog;
using System.IO;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.utils;

#endregion

namespace IMPP.Client.Controls
{
    public class UCMessageReply : UserControl
    {
        /// <summary>
        /// Both measuring and drawing use this font, so the measured rectangles match the painted
        /// text.
        /// </summary>
        private readonly Font _textFont = new Font("微软雅黑", 9);
        /// <summary>
        /// 消息展示文本
        /// </summary>
        public string ShowText { get; set; }

        public string guid { get; set; }

        /// <summary>
        /// Caps the preview width; text wider than this is cut with an ellipsis when painted.
        /// </summary>
        private float _maxTextWidth = 240;
        private string _detailString = "点击查看";
        /// <summary>
        /// Holds the preview area, which starts at x=0 and y=5.
        /// </summary>
        private RectangleF _textRectangleF;
        /// <summary>
        /// Holds the link area, which begins at the right edge of the preview area. It is the only
        /// area that reacts to the mouse.
        /// </summary>
        private RectangleF _detailRectangleF;
        private Color color = Color.DodgerBlue;
        private bool _showDetail = true;
        public ReplyMessageOrigin Origin;

        private IContainer components;
        private IMPP.UI.SkinControl.SkinLine.SkinLine line_Split;

        public UCMessageReply(string text, ReplyMessageOrigin origin, string id, bool showDetail = true)
        {
            _showDetail = showDetail;
            // Removing line breaks keeps the preview to one line, so its measured height is a
            // single line.
            ShowText = text.Trim().Replace("\r", "").Replace("\n", "");
            Origin = origin;
            guid = id;
            // This has to run before GetTextRectangleF, which sets the width of line_Split, and
            // the link rectangle is built from the text rectangle.
            InitializeComponent();
            _textRectangleF = GetTextRectangleF(ShowText);
            _detailRectangleF = GetDetailRectangleF(_textRectangleF);
            // Each width is rounded up on its own. For example, text measuring 300 is capped at
            // 240; with a link 52.3 wide the control becomes 53 + 240 = 293.
            Width = (int) ((_showDetail? Math.Ceiling(_detailRectangleF.Width):0) + Math.Ceiling(_textRectangleF.Width));
        }

        /// <summary>
        /// Only the width changes; both rectangles keep the values computed in the constructor.
        /// </summary>
        public void SetDetailVisiable(bool visiable)
        {
            _showDetail = visiable;
            Width = (int)((_showDetail ? Math.Ceiling(_detailRectangleF.Width) : 0) + Math.Ceiling(_textRectangleF.Width));
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Text longer than the capped rectangle ends with an ellipsis and is centred
            // vertically.
            e.Graphics.DrawString(ShowText, _textFont, Brushes.Black, _textRectangleF, new StringFormat
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Center
            });
            if (_showDetail)
            {
                e.Graphics.DrawString(_detailString, _textFont, Brushes.DodgerBlue, _detailRectangleF, new StringFormat
                {
                    Trimming = StringTrimming.EllipsisCharacter,
                    LineAlignment = StringAlignment.Center
                });
            }
            base.OnPaint(e);
        }


        /// <summary>
        /// Measures on a Graphics taken from an offscreen bitmap, so it does not depend on the
        /// control's own surface.
        /// </summary>
        private SizeF MeasureText(string text)
        {
            var bmp = new Bitmap(100, 100);
            Graphics g = Graphics.FromImage(bmp);
            var stringSize = g.MeasureString(text, _textFont);
            g.Dispose();
            return stringSize;
        }

        private RectangleF GetTextRectangleF(string text)
        {
            var size = MeasureText(text);
            // Only the width is capped; the height stays the measured single-line height.
            var width = size.Width > _maxTextWidth ? _maxTextWidth : size.Width;
            // The separator line follows the preview width.
            line_Split.Width = (int)width;
            return new RectangleF(0, 5, width, size.Height);
        }

        private RectangleF GetDetailRectangleF(RectangleF text)
        {
            var size = MeasureText(_detailString);
            return new RectangleF(text.Width, 5, size.Width, size.Height);
        }

        /// <summary>
        /// Does nothing while the left button is held, so the cursor is left alone during a drag
        /// selection.
        /// </summary>
        internal void MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            if ((e.Button & MouseButtons.Left) != 0)
            {
                return;
            }
           Point point = richTextBox.GetPositionFromCharIndex(pos);
            // Subtracts the on-screen point of the given character index, giving coordinates
            // relative to the control.
            int X = e.Location.X - point.X;
            int Y = e.Location.Y - point.Y;
            bool isMouseOnControl = _detailRectangleF.Contains(X, Y);
            SetCursor(richTextBox, isMouseOnControl);
        }

        /// <summary>
        /// Uses the same translation as MouseMove; a click outside the link area does nothing.
        /// </summary>
        internal void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point point = richTextBox.GetPositionFromCharIndex(pos);
            int X = e.Location.X - point.X;
            int Y = e.Location.Y - point.Y;
            if (_detailRectangleF.Contains(X, Y))
            {
                DetailClick(richTextBox);
                return;
            }
        }

        /// <summary>
        /// Assigns the cursor only when it differs, switching between the hand over the link and
        /// the normal text I-beam.
        /// </summary>
        private void SetCursor(ChatRichTextBox richTextBox, bool isMouseOnControl)
        {
            if (isMouseOnControl)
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
        /// Java时间戳转换成C#格式时间 
        /// </summary> 
        /// <param name="utc"></param> 
        /// <returns></returns> 
        public static DateTime ConvertIntDatetime(double utc)
        {
            DateTime time = DateTime.MinValue;
            // Converts the 1970-01-01 epoch to local time with the current time zone, then adds
            // the milliseconds. For example, 86400000 gives one day after the local epoch.
            DateTime startTime =
                TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            time = startTime.AddMilliseconds(utc);
            return time;
        }


        private void DetailClick(ChatRichTextBox richTextBox)
        {
            // The control is removed first, so the inserted text takes its place in the box.
            richTextBox.RemoveControl(this);

            try
            {
                // Moves the caret back one character before inserting the header.
                var selectionStart = richTextBox.SelectionStart - 1;
                richTextBox.SelectionStart = selectionStart;
                richTextBox.SelectionColor = Color.Black;
                richTextBox.SelectionFont = new Font("宋体", 9);
                // If sendtime does not parse or Origin is missing, the error is logged and only
                // the header is skipped; the body is still written.
                var sendtime = double.Parse(Origin.sendtime);
                richTextBox.SelectedText = string.Format("“{0} {1}\r\n", Origin.nick, ConvertIntDatetime(sendtime));
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

            string body = Origin.originbody;
            Color faceColor = FrmUtils.getMessageColor(body);
            Font faceFont = FrmUtils.getMessageFont(body);
            int roamCount = 0;
            string textBody = FrmUtils.getMessageContent(body);
            Font fontBody = FrmUtils.getMessageFont(body);
            // Treats ftp markers the same as image markers.
            textBody = textBody.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
            string imgregEx = "#img#([^#]*)#/img#";
            string linkstr = "#label#([^#]*)#/label#";
            var reg = new Regex(imgregEx);
            var labelreg = new Regex(linkstr);
            // Regex.Split keeps the captured group, so pieces alternate between text and marker
            // content. Each piece is then split again by label markers. Example:
            // "a#label#@b#/label#c#img#x#/img#d" becomes a, @b, c, x, d.
            var msgs = reg.Split(textBody);
            string[] at_ids = null;
            List<string> result = new List<string>();//新建集合  
            for (int m = 0; m < msgs.Length; m++)//循环被分割的消息  
            {
                at_ids = labelreg.Split(msgs[m]);
                for (int n = 0; n < at_ids.Length; n++)
                {
                    result.Add(at_ids[n]);
                }
            }
            msgs = result.ToArray();//把List集合转化为数组  

            // Even indices are plain text written in the message colour and font; odd indices are
            // marker contents that become embedded items.
            for (int @as = 0; @as < msgs.Length; @as++)
            {
                if (@as % 2 == 0)
                {
                    richTextBox.SelectionColor = faceColor;
                    richTextBox.SelectionFont = faceFont;
                    richTextBox.SelectedText = msgs[@as];
                }
                else
                {
                    // Main emoticons are loaded from the default emoticons folder.
                    if (msgs[@as].StartsWith("Face_") && msgs[@as].EndsWith("gif"))  //主表情图片
                    {
                        string emoticonPath = ConfigPath.Common.DefaultEmoticonsPath + msgs[@as];
                        richTextBox.InsertImage(emoticonPath, richTextBox.SelectionStart, null);
                    }
                    else if (msgs[@as].StartsWith("@"))
                    {
                        // @ mentions are inserted as label controls.
                        richTextBox.InsertControl(new AtOtherLable(msgs[@as], fontBody), richTextBox.SelectionStart);
                    }
                    else
                    {
                        // An IMG_ name is used as it is, a name containing ";" uses its second
                        // field, and any other name is reduced to its file-name part.
                        string imagePath = null;
                        if (msgs[@as].StartsWith("IMG_"))
                        {
                            imagePath = ConfigPath.User.ImagesPath + msgs[@as];
                        }
                        else if (msgs[@as].Contains(";"))
                        {
                            imagePath = ConfigPath.User.ImagesPath + msgs[@as].Split(';')[1];
                        }
                        else
                        {
                            imagePath = ConfigPath.User.ImagesPath + Path.GetFileName(msgs[@as]);
                        }
                        var fileInfo = new FileInfo(imagePath);
                        var fileInfo0 = new FileInfo(ConfigPath.User.ImagesPath +
                                                                    Path.GetFileName(msgs[@as]));
                        // The computed path is tried first, then the plain file name of the
                        // marker.
                        if (fileInfo.Exists)
                        {
                            richTextBox.InsertImage(imagePath, richTextBox.SelectionStart, null);
                        }
                        else if (fileInfo0.Exists)
                        {
                            richTextBox.InsertImage(
                                ConfigPath.User.ImagesPath + Path.GetFileName(msgs[@as]),
                                richTextBox.SelectionStart, null);
                        }
                        else if (reg.Split(body).Length > 1)
                        {
                            var ctrl = new UCNoImg();
                            ctrl.BackColor = richTextBox.BackColor;
                            ctrl.Width = 63;
                            ctrl.Height = 48;
                            ctrl.BackgroundImageLayout = ImageLayout.None;
                            ctrl.BackgroundImage = ResManager<Image>.Resource("no_img");
                            richTextBox.InsertControl(ctrl, richTextBox.SelectionStart);
                        }
                        else
                        {
                            // Otherwise a roam-image control is inserted with the body, sender and
                            // message id.
                            RoamImg roamImg = new RoamImg();
                            roamImg.Body = body;
                            roamImg.MsgFrom = Origin.from;
                            roamImg.MsgId = Origin.id;
                            // Numbers the roam controls 1, 2, … within this click.
                            roamCount++;
                            roamImg.RoamCount = roamCount;
                            richTextBox.InsertControl(roamImg, richTextBox.SelectionStart);
                        }
                    }
                }
            }
            // Resets the style, then closes the quoted block with a dashed line.
            richTextBox.SelectionColor = Color.Black;
            richTextBox.SelectionFont = new Font("宋体", 9);
            richTextBox.SelectedText = "\r\n------------------------------------------------";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Only the designer container is disposed here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts a 1px silver separator at y=30 under the text. Its width and the control's width
        /// are later overridden by the measured sizes.
        /// </summary>
        private void InitializeComponent()
        {
            line_Split = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            SuspendLayout();
            line_Split.BackColor = Color.Transparent;
            line_Split.LineColor = Color.Silver;
            line_Split.LineHeight = 1;
            line_Split.Location = new Point(0, 30);
            line_Split.Name = "line_Split";
            line_Split.Size = new Size(280, 2);
            line_Split.TabIndex = 1;
            line_Split.Text = "skinLine1";
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = SystemColors.Control;
            Controls.Add(line_Split);
            DoubleBuffered = true;
            Name = "UCMessageReply";
            Size = new Size(350, 39);
            ResumeLayout(false);
        }
    }
}
