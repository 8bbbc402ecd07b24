/*
 * Shows one forwarding recipient as a small owner-drawn chip: a 16×16 head image, the contact's
 * display name (truncated, with the full name in a tooltip), and, depending on CtrlType, a
 * success/failed prompt image and/or a close image. On the first paint, CalculateCanvas lays out
 * every rectangle once, sets the control's width to fit, and creates an off-screen bitmap. OnPaint
 * then redraws that bitmap on each paint and copies it to the screen. Pressing on the close image
 * raises FileRetransmssionDeleteEvent, and any click raises FileRetransmssionClickEvent, both
 * carrying the contact's RosterContactsArgs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client.Business;
using IMPP.Client.Business.RosterContacts;

namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 选择撤回文件的联系人、结果显示的ctrl
    /// </summary>
    [ToolboxItem(false)]
    public partial class UC_FileSendForwardingPerson : UserControl
    {
        /// <summary>
        /// 选择撤回文件的联系人、结果显示的ctrl
        /// </summary>
        public UC_FileSendForwardingPerson(RosterContactsArgs rosterArgs)
        {
            InitializeComponent();
            this.toolTip = new ToolTip();
            _fileForwardingArgs = rosterArgs;
            // The head image is read only here, while DisplayName and SendState are read later, at
            // the first paint.
            _headImage = _fileForwardingArgs.HeadImage;

            // These styles make OnPaint responsible for all drawing, with buffering against
            // flicker; OnPaint also draws its own full background.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // With this style off, a quick second click is delivered as another click instead of a
            // DoubleClick, so FileRetransmssionClickEvent can fire twice.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.SetStyle(ControlStyles.Selectable, true);
            // This replaces the Padding(3, 0, 6, 3) margin set in InitializeComponent, so chips in
            // a flow panel sit 1 pixel apart.
            this.Margin = new Padding(1, 1, 1, 1);
        }

        /// <summary>
        /// 关闭图片区域
        /// </summary>
        private Rectangle _closeImageRect = Rectangle.Empty;

        /// <summary>
        /// Area where the display name is drawn; CalculateCanvas sets it, and the prompt and close
        /// images are placed to its right.
        /// </summary>
        private Rectangle _fontRect = Rectangle.Empty;

        /// <summary>
        /// 控件类型
        /// </summary>
        private FileForwardingCtrlType _ctrlType = FileForwardingCtrlType.Close;


        /// <summary>
        /// Must be set before the first paint: CalculateCanvas runs only once, so a later change
        /// does not move or load the prompt and close images.
        /// </summary>
        public FileForwardingCtrlType CtrlType
        {
            set { _ctrlType = value; }
            get { return _ctrlType; }
        }

        /// <summary>
        /// 显示字体
        /// </summary>
        private Font _font = new Font("微软雅黑", 9f);

        /// <summary>
        /// Background used while the mouse is over the control; otherwise it is white.
        /// </summary>
        private Color _backColor = Color.FromArgb(248, 248, 248);
        private Color _foreColor = Color.Black;

        /// <summary>
        /// 提示内容
        /// </summary>
        private Bitmap _bmpContent;

        /// <summary>
        /// 鼠标是否进入
        /// </summary>
        private bool _isMouseEnter;

        /// <summary>
        /// 事件--点击关闭图片
        /// </summary>
        public event FileSendForwardingDeleteHandler FileRetransmssionDeleteEvent;

        /// <summary>
        /// 事件--单击事件
        /// </summary>
        public event FileSendForwardingClickHandler FileRetransmssionClickEvent;

        private RosterContactsArgs _fileForwardingArgs;
        private Image _closeImage;
        /// <summary>
        /// Picked into _promptImage by CalculateCanvas according to SendState (Success or Failed).
        /// </summary>
        private Image _successImage = Business.ResourceManage.ResManager<Image>.Resource("file_transfer_forwarding_success_16");
        private Image _failedImage = Business.ResourceManage.ResManager<Image>.Resource("file_transfer_forwarding_failed_16");

        private Image _promptImage;
        private Image _headImage;

        private ToolTip toolTip;

        /// <summary>
        /// Static, so every instance shares it and each layout overwrites it with its own width
        /// just before sizing its bitmap.
        /// </summary>
        private static int _controlWidth = 103;
        /// <summary>
        /// Height used to centre the head image, text and close image vertically: (30 - 16) / 2 = 7
        /// for a 16-pixel image.
        /// </summary>
        private static int _controlHeight = 30;


        private Rectangle _promptImageRect = Rectangle.Empty;
        private Point _headImageLocation = Point.Empty;
        /// <summary>
        /// Set once CalculateCanvas has run, so the layout and bitmap are built only on the first
        /// paint.
        /// </summary>
        private bool _isCalculateCanvas;
        private string _displayName = String.Empty;

        /// <summary>
        /// 重绘，根据状态显示不同背景颜色
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Any failure during painting is logged and swallowed, so the paint message never
            // throws.
            try
            {
                // The name starts empty and is filled from the args here; CalculateCanvas may then
                // replace it with a truncated form.
                if (String.IsNullOrWhiteSpace(_displayName))
                {
                    _displayName = _fileForwardingArgs.DisplayName;
                }
                if (!_isCalculateCanvas)
                {
                    CalculateCanvas(this.CreateGraphics());
                }
                Graphics g = Graphics.FromImage(_bmpContent);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                if (_isMouseEnter)
                {
                    // BackColor is switched during painting so the hover state controls the fill
                    // colour below.
                    this.BackColor = _backColor;
                }
                else
                {
                    this.BackColor = Color.White;
                }
                Brush backgroundBrush = new SolidBrush(this.BackColor);
                g.FillRectangle(backgroundBrush, 0, 0, this.Width, this.Height);
                //绘制头像
                g.DrawImage(_headImage, _headImageLocation.X, _headImageLocation.Y, 16, 16);

                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                Brush b = new SolidBrush(_foreColor);
                g.DrawString(_displayName, _font, b, _fontRect, format);
                if (_promptImage != null)
                {
                    g.DrawImage(_promptImage, _promptImageRect);
                }
                // The close image appears only on hover and never for Prompt type; _isMouseEnter
                // can only become true once _closeImage is loaded.
                if (_ctrlType != FileForwardingCtrlType.Prompt && _closeImage != null && _isMouseEnter)
                {
                    g.DrawImage(_closeImage, _closeImageRect);
                }
                e.Graphics.DrawImage(_bmpContent, 0, 0);
                b.Dispose();
                backgroundBrush.Dispose();
                g.Dispose();
            }
            catch (NullReferenceException nullEx)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nullEx);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 计算绘图区域
        /// </summary>
        /// <param name="g"></param>
        private String CalculateCanvas(Graphics g)
        {
            var length = UtilsText.GetStringLenght(_fileForwardingArgs.DisplayName);
            // Without a prompt image, the width stays at its current value, which for Close type
            // leaves the close image placed but not counted in the width.
            int promptWidth = this.Width;
            _headImageLocation = new Point(3, (_controlHeight - 16) / 2);

            string resName = string.Empty;
            resName = _displayName;
            // If truncation returns an empty string, the untruncated name is kept; a tooltip is
            // added only when the text actually changed.
            String captureString = UtilsText.CaptureString(resName, 50, 1, _font);
            if (captureString.Length > 0)
            {
                this._displayName = captureString;
                if (_displayName != _fileForwardingArgs.DisplayName)
                {
                    toolTip.SetToolTip(this, _fileForwardingArgs.DisplayName);
                }
            }
            SizeF textSize = g.MeasureString(_displayName, _font);
            // Example: a name measuring 60×17 gives fontY = (30 - 17) / 2 = 6 and _fontRect = (25,
            // 6, 62, 17); the 25-pixel offset leaves room for the 3-pixel margin and the 16-pixel
            // head image.
            int fontY = (_controlHeight - (int)textSize.Height) / 2;
            _fontRect = new Rectangle(25, fontY, (int)textSize.Width + 2, (int)textSize.Height);

            if (_ctrlType == FileForwardingCtrlType.Prompt || _ctrlType == FileForwardingCtrlType.PromptAndClose)
            {
                // Continuing the example: the prompt image sits at (87, 6), so the width becomes
                // 87 + 16 = 103.
                _promptImageRect = new Rectangle(_fontRect.X + _fontRect.Width, _fontRect.Y, 16, 16);
                promptWidth = _promptImageRect.X + _promptImageRect.Width;
                // NotStarted leaves _promptImage null, so no prompt image is drawn.
                switch (_fileForwardingArgs.SendState)
                {
                    case FileSendState.NotStarted:
                        break;
                    case FileSendState.Success:
                        _promptImage = _successImage;
                        break;
                    case FileSendState.Failed:
                        _promptImage = _failedImage;
                        break;
                    default:
                        break;
                }
            }

            if (_ctrlType == FileForwardingCtrlType.Close || _ctrlType == FileForwardingCtrlType.PromptAndClose)
            {
                if (_ctrlType == FileForwardingCtrlType.Close)
                {
                    _closeImageRect = new Rectangle(_fontRect.X + _fontRect.Width, _headImageLocation.Y, 16, 16);
                }
                else
                {
                    // For PromptAndClose, the close image goes 1 pixel after the prompt image (104
                    // in the example) and the width grows to 120.
                    _closeImageRect = new Rectangle(_promptImageRect.X + _promptImageRect.Width + 1, _headImageLocation.Y, 16, 16);
                    promptWidth = _closeImageRect.X + _closeImageRect.Width;
                }
                _closeImage = Business.ResourceManage.ResManager<Image>.Resource("file_transfer_forwarding_close");
            }

            // The control is resized to the computed width, and the bitmap below is created at
            // that width with a fixed height of 30.
            this.Width = promptWidth;
            _controlWidth = promptWidth;
            _bmpContent = new Bitmap(_controlWidth, _controlHeight);
            _isCalculateCanvas = true;
            return _displayName;
        }

        /// <summary>
        /// 处理关闭图片的鼠标按下事件
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //处理关闭图片的鼠标按下事件
            if (_closeImageRect.Contains(e.X, e.Y) && this.FileRetransmssionDeleteEvent != null)
            {
                // For Prompt type, _closeImageRect stays Rectangle.Empty, which contains no point,
                // so the delete event is raised only for Close types; the same press also leads to
                // OnMouseClick.
                FileRetransmssionDeleteEvent(this, _fileForwardingArgs);
            }
        }

        /// <summary>
        /// The hand cursor is always shown, but hover highlighting and repainting happen only when
        /// a close image was loaded.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.Cursor != Cursors.Hand)
            {
                this.Cursor = Cursors.Hand;
            }
            if (_closeImage != null)
            {
                _isMouseEnter = true;
                this.Refresh();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
            }
            if (_closeImage != null)
            {
                _isMouseEnter = false;
                this.Refresh();
            }
        }

        /// <summary>
        /// 鼠标单击后，触发单击事件
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // This fires for a click anywhere on the control, including on the close image.
            if (this.FileRetransmssionClickEvent != null)
            {
                FileRetransmssionClickEvent(_fileForwardingArgs);
            }
        }

        /// <summary>
        /// 点击关闭图片的删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="rosterArgs">联系人</param>
        public delegate void FileSendForwardingDeleteHandler(UC_FileSendForwardingPerson sender, RosterContactsArgs rosterArgs);

        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="rosterArgs"></param>
        public delegate void FileSendForwardingClickHandler(RosterContactsArgs rosterArgs);
    }
}
