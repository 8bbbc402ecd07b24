/*
 * Small chip control that shows one contact's avatar and name, plus a close icon while the mouse
 * is over it. OnPaint draws everything into a reused off-screen bitmap and copies it to the
 * screen. Mouse enter and leave flip the hover flag and force a repaint. A press on the close icon
 * raises the delete event and a click raises the click event; both carry the UserInfo passed to
 * the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.CustomEffigy;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.AddMoreFriends.Contorls
{
    public partial class UserInfoLists : UserControl
    {
        /// <summary>
        /// Sizes the off-screen canvas; all drawing coordinates below assume this 105x30 area.
        /// </summary>
        static int _controlWidth = 105;
        static int _controlHeight = 30;

        private Bitmap _bmpContent = new Bitmap(_controlWidth, _controlHeight);
        /// <summary>
        /// The close icon's hit area, also used to draw it, sits at the right end; the name is
        /// clipped to _fontRect between the avatar and the icon.
        /// </summary>
        private Rectangle _closeRect = new Rectangle(82, 5, 16, 16);
        private Rectangle _fontRect = new Rectangle(25, 5, 55, 24);

        public delegate void FileSendForwardingDeleteHandler(UserInfoLists sender, UserInfo rosterArgs);
        public delegate void FileSendForwardingClickHandler(UserInfo rosterArgs);

        public event FileSendForwardingDeleteHandler FileRetransmssionDeleteEvent;
        public event FileSendForwardingClickHandler FileRetransmssionClickEvent;

        private UserInfo _userInfo = null;
        private UserInfo _fileForwardingArgs;
        private bool _isShowColse = false;
        private ToolTip toolTip;
        /// <summary>
        /// Set by CalculateCanvas so the tooltip setup runs only on the first paint.
        /// </summary>
        private bool _isCalculateCanvas = false;

        public UserInfoLists(UserInfo userInfo)
        {
            _fileForwardingArgs = userInfo;
            InitializeComponent();
            toolTip = new ToolTip();
            _userInfo = userInfo;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (!_isCalculateCanvas) CalculateCanvas();

                // The same bitmap is repainted whole each time, so the background fill must cover
                // every pixel to erase the previous frame.
                Graphics dcBack = Graphics.FromImage(_bmpContent);
                dcBack.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                Color backColor = Color.Empty;
                if (_isShowColse) backColor = Color.FromArgb(248, 248, 248);
                else backColor = Color.White;

                Brush bArea = new SolidBrush(backColor);
                dcBack.FillRectangle(bArea, 0, 0, _controlWidth, _controlHeight);

                string name = _userInfo.Name;
                Image image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(_userInfo, CustomEffigyType.Online_16);

                dcBack.DrawImage(image, 3, 5, image.Width, image.Height);

                Brush fBrush = new SolidBrush(Color.Black);
                StringFormat myF = new StringFormat();
                // Names wider than the 55-pixel _fontRect stay on one line and end in an ellipsis.
                myF.Trimming = StringTrimming.EllipsisCharacter;
                myF.FormatFlags = StringFormatFlags.NoWrap;
                dcBack.DrawString(name, new Font("微软雅黑", 9), fBrush, _fontRect, myF);

                float nameWidth = dcBack.MeasureString(_userInfo.Name, new Font("微软雅黑", 9)).Width;
                float controlWidth = _fontRect.Width;

                if (_isShowColse)
                {
                    Image imageClose = ResManager<Image>.Resource("file_transfer_forwarding_close");
                    dcBack.DrawImage(imageClose, _closeRect);
                }
                e.Graphics.DrawImage(_bmpContent, 0, 0);
                dcBack.Dispose();
                bArea.Dispose();
                myF.Dispose();

            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void CalculateCanvas()
        {
            // For example, a name measuring 10 exceeds maxLength 8, so hovering shows the full
            // name as a tooltip; a name measuring 8 or less gets no tooltip.
            int nameLen = UtilsText.GetStringLenght(_fileForwardingArgs.Name);
            int maxLength = 8;
            string nameText = _fileForwardingArgs.Name;
            if (nameLen > maxLength)
            {
                nameText = UtilsText.CapturePersonName(nameText, maxLength,false);
                toolTip.SetToolTip(this, _fileForwardingArgs.Name);
            }
            _isCalculateCanvas = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press inside the close rectangle raises the delete event here, and releasing it
            // can still raise the click event through OnMouseClick.
            if (_closeRect.Contains(e.X, e.Y))
            {
                if (this.FileRetransmssionDeleteEvent != null)
                {
                    FileRetransmssionDeleteEvent(this, _fileForwardingArgs);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Focus is taken and the click event is raised for any point in the control, the close
            // icon included.
            this.Focus();
            if (this.FileRetransmssionClickEvent != null)
            {
                FileRetransmssionClickEvent(this._fileForwardingArgs);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this._isShowColse = true;
            Refresh();
            if (Cursor != Cursors.Hand) Cursor = Cursors.Hand;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this._isShowColse = false;
            Refresh();
            if (Cursor != Cursors.Default) Cursor = Cursors.Default;
        }
    }
}
