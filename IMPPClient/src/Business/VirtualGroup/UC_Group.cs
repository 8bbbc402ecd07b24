/*
 * Draws one group tile: a 32-pixel head image, a one-line group name with an optional account
 * number, an optional grey department line, and a close icon shown on hover. The texts are filled
 * lazily on the first paint from the RosterContactsArgs passed in. CalculateCanvas then shortens
 * and measures them once, builds the tooltip and fixes every rectangle and the off-screen bitmap.
 * Each later paint redraws into that bitmap and copies it to the screen. Pressing the close icon
 * raises GroupDeletedEvent with the tile's args, and clicks raise SetFocusEvent.
 */
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.FileTransferEngine;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using com.vision.smack.muc;
using IMPP.Common;
using com.vision.smack;

namespace IMPP.Client.Business.VirtualGroup
{
    public class UC_Group : UserControl
    {
        /// <summary>
        /// Source of the name, account number, department and head image; also passed to
        /// GroupDeletedEvent subscribers.
        /// </summary>
        private RosterContactsArgs _fileForwardingArgs;

        private ToolTip toolTip;

        private Font _font = new Font("微软雅黑", 9f);

        private Image _headImage;

        private Point _headImageLocation = Point.Empty;

        private string _displayName = string.Empty;

        private string _displayCount = string.Empty;

        private string _displayDepartment = string.Empty;

        /// <summary>
        /// Tooltip text: the full name with its count, then a newline and the full department,
        /// gathered before either is shortened.
        /// </summary>
        private string _displayContent = string.Empty;

        private bool _isShowAcctNo;

        private bool _isShowDepartment = true;

        /// <summary>
        /// Set once CalculateCanvas has run; shortening and layout are not redone after that, even
        /// if the control is resized.
        /// </summary>
        private bool _isCalculateCanvas;

        /// <summary>
        /// Off-screen buffer sized to the control when the canvas is calculated; OnPaint draws into
        /// it and then copies it to the screen.
        /// </summary>
        private Bitmap _bmpContent;

        private Rectangle _fontRect = Rectangle.Empty;

        private Rectangle _depRect = Rectangle.Empty;

        private Color _backColor = Color.FromArgb(221, 240, 255);

        private Color _foreColor = Color.FromArgb(51, 51, 51);

        /// <summary>
        /// Stays empty unless the type is Close and error drawing is on, so OnMouseDown cannot hit
        /// it otherwise.
        /// </summary>
        private Rectangle _closeImageRect = Rectangle.Empty;

        private bool _isMouseEnter;

        /// <summary>
        /// When false, no close icon is laid out or drawn.
        /// </summary>
        private bool _drawError = true;

        private Image _closeImage;

        private FileForwardingCtrlType _ctrlType = FileForwardingCtrlType.Close;

        /// <summary>
        /// Set when the department reads "NULL", so it is not derived again on later paints.
        /// </summary>
        private bool _calcDepartment;

        private IContainer components;

        public event GroupDeletedHandler GroupDeletedEvent;

        public event Action SetFocusEvent;

        public object Tag
        {
            get;set;
        }

        public RosterContactsArgs Roster
        {
            get;
            set;
        }

        public FileForwardingCtrlType CtrlType
        {
            get
            {
                return this._ctrlType;
            }
            set
            {
                this._ctrlType = value;
            }
        }

        /// <summary>
        /// User painting with double buffering lets OnPaint draw the whole tile; standard
        /// double-click handling is turned off.
        /// </summary>
        public UC_Group(int width, int height, RosterContactsArgs rosterArgs, bool showAccNo = false, bool showDepartment = true, bool isDrawError = true)
        {
            this.InitializeComponent();
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.SetStyle(ControlStyles.StandardDoubleClick, false);
            base.SetStyle(ControlStyles.Selectable, true);
            // The tile is 7 narrower than requested. _controlWidth and _controlHeight are static,
            // so each new tile overwrites them; CalculateCanvas sets them again from its own tile.
            base.Width = width - 7;
            UC_Group._controlWidth = base.Width;
            UC_Group._controlHeight = base.Height;
            this._isShowAcctNo = showAccNo;
            this._isShowDepartment = showDepartment;
            this._drawError = isDrawError;
            this.toolTip = new ToolTip();
            this._fileForwardingArgs = rosterArgs;
            // A missing head image falls back to the shared chat_Group resource.
            if (this._fileForwardingArgs.HeadImage != null)
            {
                this._headImage = this._fileForwardingArgs.HeadImage;
            }
            else
            {
                this._headImage = ResManager<Image>.Resource("chat_Group");
            }
            base.Margin = new Padding(1, 1, 1, 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The name comes from DisplayName, otherwise from the room looked up by the bare
                // RosterJid; it is fetched only while the stored name is blank.
                if (string.IsNullOrWhiteSpace(this._displayName) && this._fileForwardingArgs != null)
                {
                    if (!string.IsNullOrEmpty(this._fileForwardingArgs.DisplayName))
                    {
                        this._displayName = this._fileForwardingArgs.DisplayName;
                    }
                    else if (this._fileForwardingArgs.RosterJid != null)
                    {
                        ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, this._fileForwardingArgs.RosterJid.getBareJid(), null, null);
                        this._displayName = chatRoom.Name;
                    }
                }
                if (this._isShowAcctNo && string.IsNullOrWhiteSpace(this._displayCount) && this._fileForwardingArgs.RosterUserInfo != null)
                {
                    this._displayCount = this._fileForwardingArgs.RosterUserInfo.Id;
                }
                if (this._isShowDepartment && !this._calcDepartment && string.IsNullOrWhiteSpace(this._displayDepartment) && this._fileForwardingArgs.RosterUserInfo != null)
                {
                    // Only the part after the first slash is shown, so "A/B/C" becomes "B/C"; with
                    // no slash, or a slash at index 0, the whole string is kept.
                    int num = this._fileForwardingArgs.RosterUserInfo.DeptName.IndexOf("/");
                    if (num > 0)
                    {
                        this._displayDepartment = this._fileForwardingArgs.RosterUserInfo.DeptName.Substring(num + 1);
                    }
                    else
                    {
                        this._displayDepartment = this._fileForwardingArgs.RosterUserInfo.DeptName;
                    }
                    // The text NULL in any letter case counts as no department.
                    if (this._displayDepartment.ToUpper() == "NULL")
                    {
                        this._displayDepartment = string.Empty;
                        this._calcDepartment = true;
                    }
                }
                // Layout depends on the texts gathered above, so it must run after them; it runs
                // once per tile.
                if (!this._isCalculateCanvas)
                {
                    this.CalculateCanvas(base.CreateGraphics());
                }
                Graphics graphics = Graphics.FromImage(this._bmpContent);
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                // Hover gives the light blue background, otherwise white; the fill covers the
                // whole bitmap before anything else is drawn.
                if (this._isMouseEnter)
                {
                    this.BackColor = this._backColor;
                }
                else
                {
                    this.BackColor = Color.White;
                }
                Brush brush = new SolidBrush(this.BackColor);
                graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
                graphics.DrawImage(this._headImage, this._headImageLocation.X, this._headImageLocation.Y, 32, 32);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                // Texts are cut with an ellipsis at their rectangle edge instead of wrapping.
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                Brush brush2 = new SolidBrush(this._foreColor);
                graphics.DrawString(this._displayName, this._font, brush2, this._fontRect, stringFormat);
                Brush brush3 = new SolidBrush(Color.FromArgb(152, 153, 155));
                graphics.DrawString(this._displayDepartment, this._font, brush3, this._depRect, stringFormat);
                brush3.Dispose();
                // The close icon appears only while hovered and only if CalculateCanvas loaded it,
                // which it does for type Close.
                if (this._drawError && this._ctrlType != FileForwardingCtrlType.None && this._closeImage != null && this._isMouseEnter)
                {
                    graphics.DrawImage(this._closeImage, this._closeImageRect);
                }
                e.Graphics.DrawImage(this._bmpContent, 0, 0);
                brush2.Dispose();
                brush.Dispose();
                graphics.Dispose();
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex2)
            {
                Loger.Error(ex2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Hit-testing uses the rectangle from CalculateCanvas; with an empty rectangle nothing
            // matches and the press is ignored.
            if (this._closeImageRect.Contains(e.X, e.Y))
            {
                if (this.GroupDeletedEvent != null)
                {
                    // Removal is left to the subscriber; the tile passes itself and its args, then
                    // asks for focus.
                    this.GroupDeletedEvent(this, this._fileForwardingArgs);
                }
                if (this.SetFocusEvent != null)
                {
                    this.SetFocusEvent();
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (base.Cursor != Cursors.Hand)
            {
                base.Cursor = Cursors.Hand;
            }
            this._isMouseEnter = true;
            // Refresh repaints at once so the hover background and close icon appear without
            // delay.
            base.Refresh();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (base.Cursor != Cursors.Default)
            {
                base.Cursor = Cursors.Default;
            }
            this.BackColor = Color.White;
            this._isMouseEnter = false;
            base.Refresh();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.SetFocusEvent != null)
            {
                this.SetFocusEvent();
            }
        }

        private string CalculateCanvas(Graphics g)
        {
            // Copies this tile's size into the shared static fields used for the layout below.
            UC_Group._controlWidth = base.Width;
            UC_Group._controlHeight = base.Height;
            if (!string.IsNullOrWhiteSpace(this._displayCount))
            {
                // The account number is wrapped in full-width parentheses; this happens once
                // because the canvas is calculated once.
                this._displayCount = "（" + this._displayCount + "）";
            }
            // When CaptureString returns something other than the combined name and count, the
            // full text goes to the tooltip and the returned text is shown; otherwise the count is
            // appended to the shown name. An empty result leaves name and tooltip unchanged.
            string text = UtilsText.CaptureString(this._displayName + this._displayCount, 130, 1, this._font);
            if (text.Length > 0)
            {
                if (this._displayName + this._displayCount != text)
                {
                    this._displayContent = this._displayContent + this._displayName + this._displayCount;
                    this._displayName = text;
                }
                else
                {
                    this._displayName += this._displayCount;
                    this._displayContent += this._displayName;
                }
            }
            // Measured after any shortening, so the rectangle fits the text actually shown.
            SizeF sizeF = g.MeasureString(this._displayName, this._font);
            string shortDepartment = UtilsText.CaptureString(this._displayDepartment, 130, 1, this._font);
            if (shortDepartment.Length > 0)
            {
                if (shortDepartment != this._displayDepartment)
                {
                    // The tooltip keeps the full department on a new line whether or not the shown
                    // one is shortened.
                    this._displayContent = this._displayContent + "\n" + this._displayDepartment;
                    this._displayDepartment = shortDepartment;
                }
                else
                {
                    this._displayContent = this._displayContent + "\n" + this._displayDepartment;
                }
            }
            if (!string.IsNullOrWhiteSpace(this._displayContent))
            {
                this.toolTip.SetToolTip(this, this._displayContent);
            }
            // Text starts at x 46, right of the head image drawn at x 5 with width 32.
            int num = 46;
            if (!string.IsNullOrWhiteSpace(this._displayDepartment))
            {
                // Name and department form a two-line block centred vertically; height 40 and a
                // 17-pixel line give the name y 3 and the department y 20.
                int y = (UC_Group._controlHeight - (int)sizeF.Height * 2) / 2;
                this._fontRect = new Rectangle(num, y, (int)sizeF.Width + 2, (int)sizeF.Height * 2);
                SizeF sizeF2 = g.MeasureString(this._displayDepartment, this._font);
                int y2 = (UC_Group._controlHeight - (int)sizeF.Height * 2) / 2 + (int)sizeF.Height;
                this._depRect = new Rectangle(num, y2, (int)sizeF2.Width + 2, (int)sizeF2.Height);
            }
            else
            {
                // A single line is centred; height 40 and a 17-pixel line give y 11.
                int y3 = (UC_Group._controlHeight - (int)sizeF.Height) / 2;
                this._fontRect = new Rectangle(num, y3, (int)sizeF.Width + 2, (int)sizeF.Height);
            }
            // The head image is centred vertically: height 40 gives y 4.
            this._headImageLocation = new Point(5, (UC_Group._controlHeight - 32) / 2);
            if (this._drawError && this._ctrlType == FileForwardingCtrlType.Close)
            {
                // A 16-pixel icon placed 27 pixels from the right edge; width 200 and height 40
                // put it at x 173, y 12.
                this._closeImageRect = new Rectangle(UC_Group._controlWidth - 27, (base.Height - 16) / 2, 16, 16);
                this._closeImage = ResManager<Image>.Resource("file_transfer_forwarding_close");
            }
            this._bmpContent = new Bitmap(UC_Group._controlWidth, UC_Group._controlHeight);
            this._isCalculateCanvas = true;

            return _displayContent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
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
            this.BackColor = Color.White;
            base.Name = "UC_Group";
            base.Size = new Size(103, 40);
            base.ResumeLayout(false);
        }

        private static int _controlWidth = 103;

        /// <summary>
        /// Starting values before any tile is built; all instances share these fields.
        /// </summary>
        private static int _controlHeight = 41;
    }
}
