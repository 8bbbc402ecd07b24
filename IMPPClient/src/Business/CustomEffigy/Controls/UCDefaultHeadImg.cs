/*
 * Shows a scrollable gallery of default avatar images, one titled group per subfolder, with a
 * scrollbar drawn by hand. LoadDefauleHeadImg fills the type and image lists and works out the
 * content height and the thumb length. DrawClient paints into an off-screen buffer: it draws the
 * scrollbar, shifts the canvas by the scroll offset, lays out the thumbnails, stores each one's
 * hit rectangle, then copies the buffer to the screen. OnMouseDown offsets the click by that same
 * scroll offset to find the clicked image, which it shows in the skinPB/skinPL controls (these
 * must be assigned beforehand). It also handles thumb drags, track paging and arrow buttons, with
 * a timer that repeats arrow steps and a global message filter that ends a drag outside the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IMPP.UI.SkinClass;
using System.IO;
using IMPP.Helper.Config;
using IMPP.UI.SkinControl;
using System.Drawing.Drawing2D;
using IMPP.Client.Business.ResourceManage;
using System.Linq;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.CustomEffigy.Controls
{
    public class UCDefaultHeadImg : UserControl
    {
        #region 字段

        /// <summary>
        /// Group titles in folder order; DrawClient draws the groups in this order.
        /// </summary>
        private List<string> _typeList = new List<string>();
        /// <summary>
        /// One entry per loaded image; DrawClient writes RCImg on each entry in content
        /// coordinates, before the scroll offset is applied.
        /// </summary>
        private List<DefaultHeadImageUIInfo> _uiInfoList = new List<DefaultHeadImageUIInfo>();

        private SkinPictureBox skinpb;
        private SkinPanel skinpl;

        private Bitmap _bmpContent = null;

        #region 滚动有关的字段

        /// <summary>
        /// Content height in pixels, built up in LoadDefauleHeadImg.
        /// </summary>
        private int _totalHeight = 0;
        /// <summary>
        /// Thumb offset in track pixels, not content pixels; it ranges from 0 to Height −
        /// _scrollHeight − 33.
        /// </summary>
        private int _scrollPos = 0;
        /// <summary>
        /// Thumb length in track pixels.
        /// </summary>
        private int _scrollHeight = 0;

        private Rectangle _rcScrollBack = new Rectangle();

        /// <summary>
        /// True while the thumb is being dragged; only the global left-button-up handler clears it.
        /// </summary>
        private Boolean _isScrollDown = false;
        /// <summary>
        /// Pointer Y and thumb offset captured at the moment the drag begins.
        /// </summary>
        private int _scrollDownY = 0;
        private int _scrollOriPos = 0;

        #endregion

        #region 空间开始节点字段

        /// <summary>
        /// Top-left point of the content, where the first title is drawn.
        /// </summary>
        private int _oriX = 20;
        private int _oriY = 10;

        #endregion

        #region 滚动条有关的字段

        /// <summary>
        /// The thumb rectangle as last drawn; OnMouseDown hit-tests against it.
        /// </summary>
        private Rectangle _rcScroll = new Rectangle(0, 0, 0, 0);

        private Rectangle _rectangleUp = new Rectangle();
        private Rectangle _rectangleDown = new Rectangle();
        private Bitmap _bitMapScrollUp = null;
        private Bitmap _bitMapScrollDown = null;
        private bool _isScrollBtnUpDown = false;
        private bool _isScrollBtnDownDown = false;
        /// <summary>
        /// Set only when the content is taller than the visible area.
        /// </summary>
        private bool _isDrawScroll = false;

        #endregion

        #region 界面有关高度

        /// <summary>
        /// Height of a title row, the step between image rows (a 60 px image plus a 15 px gap), and
        /// the space added after a group's last row.
        /// </summary>
        private int _typeHeight = 25;
        private int _imageHeight = 75;
        private int _imageTypeHeight = 70;

        #endregion

        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();
        private Timer _timer = new Timer();

        #endregion

        #region 构造函数
     
        public UCDefaultHeadImg()
        {
            InitializeComponent();
            // The filter sees mouse moves and button-ups anywhere in the application, so a thumb
            // drag keeps tracking and still ends when the pointer leaves the control. It is
            // removed on dispose.
            GlobalMessageHandler.AddMessageFilter(this._globalMessageHandler);

            this._globalMessageHandler.MouseMove += new MouseEventHandler(_globalMessageHandler_MOUSEMOVE);
            this._globalMessageHandler.LeftButtonUp += new MouseEventHandler(_globalMessageHandler_LBUTTONUP);
            this._timer.Interval = 500;
            _timer.Tick += new EventHandler(_timer_Tick);
        }

        #endregion

        #region 属性

        public SkinPictureBox skinPB
        {
            get { return skinpb; }
            set { skinpb = value; }
        }

        public SkinPanel skinPL
        {
            get { return skinpl; }
            set { skinpl = value; }
        }

        #endregion

        #region GlobalMessageHandler 事件处理
        private void _globalMessageHandler_LBUTTONUP(object sender, MouseEventArgs e)
        {
            _isScrollDown = false;
            _isScrollBtnUpDown  = false;
            _isScrollBtnDownDown = false;
        }

        private void _globalMessageHandler_MOUSEMOVE(object sender, MouseEventArgs e)
        {
            if (_isScrollDown)
            {
                // New offset is the offset at press plus the vertical travel since the press, e.g.
                // press at y 50 with offset 20, move to 80, gives 50.
                _scrollPos = _scrollOriPos + e.Y - _scrollDownY;
                if (_scrollPos < 0)
                {
                    _scrollPos = 0;
                }
                else if (_scrollPos >= this.Height - _scrollHeight - 33)
                {
                    _scrollPos = this.Height - _scrollHeight - 33;
                }

                DrawClient();
            }
        }

        #endregion

        #region Timer 事件处理

        private void _timer_Tick(object sender, EventArgs e)
        {
            // While an arrow stays pressed, the first repeat follows the 500 ms interval and later
            // repeats come every 100 ms; after release, the next tick resets the interval and
            // stops the timer.
            if (_isScrollBtnUpDown)
            {
                _timer.Interval = 100;
                this.mouseScrollMove(-10);
            }
            else if (_isScrollBtnDownDown)
            {
                _timer.Interval = 100;
                this.mouseScrollMove(10);
            }
            else
            {
                _timer.Interval = 500;
                _timer.Stop();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Detaches the tick handler and the global filter only; it neither disposes the timer nor
        /// calls the base Dispose.
        /// </summary>
        public void Dispose()
        {
            _timer.Tick -= new EventHandler(_timer_Tick);
            GlobalMessageHandler.RemoveMessageFilter(this._globalMessageHandler);
        }

        /// <summary>
        /// delta is in scrollbar pixels. Content moves by _totalHeight * _scrollPos / (Height - 33), e.g.
        /// Height 250, total 500, pos 20 gives 46 px.
        /// </summary>
        public void mouseScrollMove(int delta)
        {
            _scrollPos += delta;
            if (_scrollPos < 0)
            {
                _scrollPos = 0;
            }
            else if (_scrollPos >= this.Height - _scrollHeight - 33)
            {
                _scrollPos = this.Height - _scrollHeight - 33;
            }

            this.DrawClient();
        }

        #region 重写事件

        protected override void OnSizeChanged(EventArgs e)
        {
            // Skipped because a Bitmap cannot be created with a zero dimension; the old buffer
            // stays in use.
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }
            // DrawClient draws into this buffer, so painting depends on a size change having
            // happened first.
            this._bmpContent = new Bitmap(this.Width, this.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws through CreateGraphics in DrawClient rather than through e.Graphics.
            DrawClient();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Pressing on the thumb starts a drag; the global mouse-move handler carries it on
                // from here.
                if (!_isScrollDown && _rcScroll.Contains(e.X, e.Y))
                {
                    _isScrollDown = true;
                    _scrollDownY = e.Y;
                    _scrollOriPos = _scrollPos;
                    DrawClient();
                }
                else if (!_isScrollDown && _rcScrollBack.Contains(e.X, e.Y))
                {
                    // A track click below roughly the thumb's bottom pages down by 40 track
                    // pixels; any other track click pages up by 40.
                    if (_scrollPos + _rcScroll.Height < e.Y)
                    {
                        mouseScrollMove(40);
                    }
                    else
                    {
                        mouseScrollMove(-40);
                    }
                }

                Point pt = new Point(e.X, e.Y);
                // Same shift that DrawScroll applies to the canvas, so the point matches the
                // stored RCImg rectangles; with no scrolling it is 0.
                int delta = _totalHeight * _scrollPos / (this.Height - 33);
                pt.Offset(0, delta);
                DefaultHeadImageUIInfo defaultHeadImageUIInfo = this._uiInfoList.Where(p => p.RCImg.Contains(pt.X, pt.Y)).FirstOrDefault();
                if (defaultHeadImageUIInfo != null)
                {
                    // Throws if skinPB or skinPL has not been assigned.
                    this.skinpb.Visible = false;
                    Bitmap bitMap = new Bitmap(defaultHeadImageUIInfo.Path);
                    skinpb.Image = bitMap;
                    skinpl.Invalidate();
                }

                Rectangle upRectangle = GetScrollUpBtnRectangle();
                if (upRectangle.Contains(e.X, e.Y))
                {
                    // Restarting the timer means the first repeat comes a full interval later; the
                    // immediate call gives the first step right away.
                    _isScrollBtnUpDown = true;
                    _timer.Stop();
                    _timer.Start();
                    this.mouseScrollMove(-10);
                }

                Rectangle downRectangle = GetScrollDownBtnRectangle();
                if (downRectangle.Contains(e.X, e.Y))
                {
                    _isScrollBtnDownDown = true;
                    _timer.Stop();
                    _timer.Start();
                    this.mouseScrollMove(10);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Redraws on every move so the arrow buttons can show their hover state.
            DrawClient();
        }
        #endregion

        /// <summary>
        /// 加载默认头像
        /// </summary>
        /// <param name="dirName"></param>
        public void LoadDefauleHeadImg(string dirName)
        {
            // The folder name is appended directly to the configured base path.
            string fileDir = ConfigPath.Common.DefaultCustomFacePath + dirName;
            if (!Directory.Exists(fileDir))
            {
                return;
            }

            // _uiInfoList count at the start of the current folder, used to count that folder's
            // images.
            int positionTypeName = 0;
            // Nothing is cleared first, so each call appends to both lists and adds to
            // _totalHeight.
            foreach (var directoryName in Directory.EnumerateDirectories(fileDir))
            {
                _totalHeight += _typeHeight;
                var splitName = directoryName.Split('\\');
                // Last segment of the path after splitting on backslashes, used as the group
                // title.
                string type = splitName[splitName.Length - 1];
                this._typeList.Add(type);

                foreach (var fileFullName in Directory.EnumerateFiles(directoryName))
                {
                    try
                    {
                        // The image comes from an in-memory copy, so the file itself is not held
                        // open while the image lives.
                        MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileFullName));
                        ms.Position = 0;
                        Image image = Image.FromStream(ms);
                        DefaultHeadImageUIInfo targetInfo = new DefaultHeadImageUIInfo();
                        targetInfo.Type = type;
                        splitName = fileFullName.Split('\\');
                        targetInfo.FileName = splitName[splitName.Length - 1];
                        targetInfo.Path = fileFullName;
                        targetInfo.Img = image;
                        this._uiInfoList.Add(targetInfo);
                    }
                    catch (Exception E)
                    {
                        // A file that fails to load is logged and skipped, and does not count
                        // toward its folder's image total.
                        Loger.Error(E);
                    }
                   
                }

                // Images added for this folder only.
                int typeICount = _uiInfoList.Count - positionTypeName;
                positionTypeName = _uiInfoList.Count;

                // Six per row, as DrawClient wraps at the custom-effigy window's width (475): 8
                // images give 25+75+70 = 170, 6 give 25+75−5 = 95.
                _totalHeight += (typeICount / 6 * _imageHeight);
                if (typeICount % 6 != 0)
                {
                    _totalHeight += _imageTypeHeight;
                }
                else
                {
                    _totalHeight += _imageTypeHeight - _imageHeight;
                }
            }

            // No subfolders leaves the height at 0; returning here also avoids the division below.
            if (_totalHeight <= 0)
            {
                _isDrawScroll = false;
                return;
            }

            // Thumb length is the visible share of the track, e.g. Height 250, total 500 gives
            // 108.
            _scrollHeight = (this.Height - 33) * this.Height / _totalHeight;
            // The thumb is shorter than the track only when the content is taller than the
            // control; a content height of 250 at Height 250 gives 217, the whole track, so no
            // scrollbar is drawn.
            if (_scrollHeight < this.Height - 33)
            {
                _isDrawScroll = true;
            }
            else
            {
                _isDrawScroll = false;
            }
        }


        private void DrawClient()
        {
            Graphics g = Graphics.FromImage(this._bmpContent);
            g.SmoothingMode = SmoothingMode.HighQuality;
            Point ptMouse = new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            // Cursor position in client coordinates, used for the arrow hover images.
            ptMouse = this.PointToClient(ptMouse);

            Font titleText = new Font("微软雅黑", 10);

            Brush backBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
            g.FillRectangle(backBrush, 0, 0, this.Width, this.Height);
            if (_isDrawScroll)
            {
                // DrawScroll also shifts the canvas, so the scrollbar stays fixed and only the
                // content drawn after it scrolls; without a scrollbar nothing is shifted.
                DrawScroll(g, ptMouse);
            }

            Brush tBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
            int posX = 0;

            posX = _oriX;
            int posY = _oriY;

            foreach (string type in _typeList)
            {
                g.DrawString(type, titleText, tBrush, posX, posY);
                posY += _typeHeight;
                var listUsers = _uiInfoList.Where(p => p.Type == type);
                int startX = posX;
                foreach (var user in listUsers)
                {
                    // Wraps before drawing when less than 20 px is left: at width 475 the images
                    // start at x 20, 95, 170, 245, 320 and 395, and 470 leaves 5, so the seventh
                    // image starts a new row.
                    if (this.Width - startX < 20)
                    {
                        startX = posX;
                        posY += _imageHeight;
                    }

                    Rectangle recImage = new Rectangle(startX, posY, 60, 60);
                    // Stored unshifted; OnMouseDown adds the scroll offset to the click point
                    // before comparing.
                    user.RCImg = recImage;
                    g.DrawImage(user.Img, recImage);

                    startX = startX + 60 + 15;
                }

                posY += _imageTypeHeight;
            }

            Graphics graph = this.CreateGraphics();
            graph.DrawImage(this._bmpContent, 0, 0);

            g.Dispose();
            graph.Dispose();
        }

        private void DrawScroll(Graphics g, Point ptMouse)
        {
            if (!_isDrawScroll)
            {
                return;
            }

            _rectangleUp = GetScrollUpBtnRectangle();

            // Button image priority is pressed, then hovered, then normal; the same applies to the
            // down button below.
            if (this._isScrollBtnUpDown)
            {
                _bitMapScrollUp = ResManager<Bitmap>.Resource("customeffigy_up_down");
            }
            else if (_rectangleUp.Contains(ptMouse))
            {
                _bitMapScrollUp = ResManager<Bitmap>.Resource("customeffigy_up_hover");
            }
            else
            {
                _bitMapScrollUp = ResManager<Bitmap>.Resource("customeffigy_up_normal");
            }
            g.DrawImage(_bitMapScrollUp, this._rectangleUp);
            _rectangleDown = GetScrollDownBtnRectangle();

            if (this._isScrollBtnDownDown)
            {
                _bitMapScrollDown = ResManager<Bitmap>.Resource("customeffigy_down_down");
            }
            else if (_rectangleDown.Contains(ptMouse))
            {
                _bitMapScrollDown = ResManager<Bitmap>.Resource("customeffigy_down_hover");
            }
            else
            {
                _bitMapScrollDown = ResManager<Bitmap>.Resource("customeffigy_down_normal");
            }
            g.DrawImage(_bitMapScrollDown, this._rectangleDown);

            // The track is a 10 px column at the right edge, from y 17 with height Height − 32,
            // closed by round caps at y 11 and y Height − 22.
            Rectangle recScrollLineTop = new Rectangle(this.Width - 10, 11, 10, 10);
            g.FillEllipse(new SolidBrush(Color.FromArgb(220, 220, 220)), recScrollLineTop);

            Rectangle recScrollLineBottom = new Rectangle(this.Width - 10, this.Height - 22, 10, 10);
            g.FillEllipse(new SolidBrush(Color.FromArgb(220, 220, 220)), recScrollLineBottom);

            _rcScrollBack = new Rectangle(this.Width - 10, 17, 11, this.Height - 32);
            g.FillRectangle(new SolidBrush(Color.FromArgb(220, 220, 220)), this._rcScrollBack);

            // The thumb is drawn the same way, moved down by _scrollPos, with caps at its two
            // ends.
            Rectangle recScrollTop = new Rectangle(this.Width - 10, _scrollPos + 11, 10, 10);
            g.FillEllipse(new SolidBrush(Color.FromArgb(195, 200, 203)), recScrollTop);

            Rectangle recScrollBottom = new Rectangle(this.Width - 10, _scrollPos + _scrollHeight + 10, 10, 10);
            g.FillEllipse(new SolidBrush(Color.FromArgb(195, 200, 203)), recScrollBottom);

            Rectangle rcScroll = new Rectangle(this.Width - 10, _scrollPos + 17, 11, _scrollHeight);
            g.FillRectangle(new SolidBrush(Color.FromArgb(195, 200, 203)), rcScroll);
            this._rcScroll = rcScroll;

            // Converts the thumb offset to content pixels in proportion to the 33-px-shorter
            // track; OnMouseDown uses the same formula.
            int delta = _totalHeight * _scrollPos / (this.Height - 33);
            g.TranslateTransform(0, -delta);
        }

        private Rectangle GetScrollUpBtnRectangle()
        {
            // Up arrow: a 10×10 square in the top-right corner; the down arrow takes the
            // bottom-right corner.
            return new Rectangle(this.Width - 10, 0, 10, 10);
        }

        private Rectangle GetScrollDownBtnRectangle()
        {
            return new Rectangle(this.Width - 10, this.Height - 10, 10, 10);
        }


        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Does the same detaching as the public Dispose() and also disposes the timer.
            if (disposing)
            {
                _timer.Tick -= new EventHandler(_timer_Tick);
                GlobalMessageHandler.RemoveMessageFilter(this._globalMessageHandler);
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCDefaultHeadImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCDefaultHeadImg";
            this.Size = new System.Drawing.Size(274, 250);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
