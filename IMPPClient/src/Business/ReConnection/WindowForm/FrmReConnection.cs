/*
 * Shows a borderless, always-on-top popup that tells the user the server connection was lost and
 * offers manual reconnect or cancel. The popup is shaped as a box with a small triangular arrow
 * that points at a status bar, on the top or bottom edge according to StatusEnum, with its tip at
 * CenterX. Every paint and mouse move redraws the whole popup into an off-screen bitmap and copies
 * it to the form, which is how the hover colours update. A click on manual reconnect sets a
 * connecting flag and waits for the connection's error or reconnect-success events, which clear
 * the flag and show or hide the popup again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using IMPP.Client.Business.ReConnection.Classes;
using IMPP.Client.Business.ResourceManage;

using com.vision.smack;

namespace IMPP.Client.Business.ReConnection.WindowForm
{
    /// <summary>
    /// 重连窗口类
    /// </summary>
    public partial class FrmReConnection : Form
    {
        #region 成员变量

        /// <summary>
        /// Fixed popup size in pixels, shared by the bitmap, the window region and the border path;
        /// the height includes the arrow band.
        /// </summary>
        private static int _controlWidth = 213;
        private static int _controlHeight = 100;
        /// <summary>
        /// Height of the arrow band; in the Top layout the body starts this far down and DrawClient
        /// pushes every button rectangle down by the same amount.
        /// </summary>
        private int _verticalOffset = 9;

        /// <summary>
        /// Hit areas for the bottom-arrow layout; a close-button Y of 5 is the marker DrawClient
        /// uses to tell whether the rectangles are currently shifted.
        /// </summary>
        private Rectangle _closeRect = new Rectangle(198, 5, 10, 10);           //关闭窗口矩形
        private Rectangle _connectRect = new Rectangle(112, 67, 54, 16);        //手动重连矩形
        private Rectangle _cancelRect = new Rectangle(176, 67, 30, 16);         //取消矩形

        private SolidBrush _normalBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        private SolidBrush _hoverBrush = new SolidBrush(Color.FromArgb(80, 163, 236));
        private Font _normalFont = new Font("微软雅黑", 9);

        /// <summary>
        /// Off-screen canvas, 213 by 100, that DrawClient fills before copying it to the form in
        /// one call.
        /// </summary>
        private Bitmap _bmpContent;                         //重连窗口内容
        private bool _isShow;                               //窗口是否显示
        private static FrmReConnection _instance = null;    //窗口单实例
        /// <summary>
        /// Set by a click on manual reconnect and cleared by cancel, a connection error or a
        /// successful reconnect; it switches the status text and hides the reconnect link.
        /// </summary>
        private bool _isConnecting;                         //是否处于连接中状态
        #endregion

        #region 成员属性

        /// <summary>
        /// 三角箭头控件的高度
        /// </summary>
        public int ControlHeight
        {
            get
            {
                return _controlHeight;
            }
        }

        /// <summary>
        /// 窗口是否显示
        /// </summary>
        public bool IsShow
        {
            get
            {
                return _isShow;
            }
        }

        /// <summary>
        /// 三角箭头控件的中心点X坐标
        /// </summary>
        public int CenterX
        {
            // X of the arrow tip in client coordinates; the arrow base spans CenterX-6 to
            // CenterX+6, so values from 6 to 207 keep it within the 213-pixel width.
            get;
            set;
        }

        /// <summary>
        /// 状态栏位置
        /// </summary>
        public StatusbarPosition StatusEnum
        {
            // Top puts the arrow on the upper edge pointing up; any other value puts it on the
            // lower edge pointing down.
            get;
            set;
        }

        /// <summary>
        /// 鼠标是否经过窗口
        /// </summary>
        public bool HoverForm
        {
            get;
            set;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Ignores the clip rectangle and repaints the whole window.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawClient();
        }

        /// <summary>
        /// Redrawing on every move lets the close, reconnect and cancel controls change colour as
        /// the pointer passes over them.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            DrawClient();
        }

        /// <summary>
        /// Hit tests use the rectangles as last shifted by DrawClient, so they match the layout for
        /// the current arrow side.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if(_closeRect.Contains(e.Location))
            {
                this.Hide();
            }
            else if (_connectRect.Contains(e.Location))
            {
                _isConnecting = true;
                // Listens for the result of this attempt; OnConnectError and OnReConnectionSucceed
                // both remove the handler again.
                IMPPManager.Instance.Connection.OnConnectError += this.OnConnectError;
                // The offline reset runs only when the main window reports the user offline and no
                // reconnect is already running; otherwise only the flag changes and the next
                // redraw shows the reconnecting text.
                if (!IMPPManager.Instance.frmMain.UserLineState && !IMPPManager.Instance.Connection.IsReConn)//如果用户状态是离线
                {
                    IMPPManager.Instance.Connection.SetOffline();
                }
            }
            else if(_cancelRect.Contains(e.Location))
            {
                // Cancel clears the connecting state, so the next time the popup is shown it
                // offers manual reconnect again.
                _isConnecting = false;
                this.Hide();
            }
            
        }

        private void FrmReConnection_MouseLeave(object sender, EventArgs e)
        {
            HoverForm = false;
        }

        private void FrmReConnection_MouseEnter(object sender, EventArgs e)
        {
            HoverForm = true;
        }

        #endregion

        #region 窗口单例

        /// <summary>
        /// 获取单实例
        /// </summary>
        /// <returns></returns>
        public static FrmReConnection GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FrmReConnection();
            }
            return _instance;
        }

        #endregion

        #region 显示/隐藏窗口

        /// <summary>
        /// 显示窗口
        /// </summary>
        public new void Show()
        {
            // Show and Hide are declared with new, so _isShow stays in step only when they are
            // called through a FrmReConnection reference, not through a Form reference.
            _isShow = true;
            this.TopMost = true;
            base.Show();
        }

        /// <summary>
        /// 隐藏窗口
        /// </summary>
        public new void Hide()
        {
            _isShow = false;
            base.Hide();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 构造函数
        /// </summary>
        private FrmReConnection()
        {
            this.InitializeComponent();

            // No border and no taskbar entry, because the window draws its own frame and close
            // button and is clipped to the callout shape.
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StatusEnum = StatusbarPosition.Bottom;
            // This first region is built while CenterX is still 0; DrawClient rebuilds the region
            // on every redraw.
            GraphicsPath gp = this.GetWindowRegion();
            this.Region = new Region(gp);
            _bmpContent = new Bitmap(_controlWidth, _controlHeight);

            // Subscribed once for the life of the single instance, so any successful reconnect
            // hides the popup, even one the user did not start here.
            IMPPManager.Instance.Connection.OnReConnectionSucceed += this.OnReConnectionSucceed;
        }

        /// <summary>
        /// 绘制窗口
        /// </summary>
        private void DrawClient()
        {
            Graphics g = Graphics.FromImage(this._bmpContent);
            g.SmoothingMode = SmoothingMode.HighQuality;
            GraphicsPath gp = this.GetWindowRegion();
            this.Region = new Region(gp);
            int tem = 0;
            if (this.StatusEnum == StatusbarPosition.Top)
            {
                tem = _verticalOffset;
                // Shifts the buttons only once per change of side. Example: switching to Top moves
                // close from Y 5 to 14 and reconnect and cancel from 67 to 76; switching back
                // subtracts 9 again.
                if (_closeRect.Y == 5)
                {
                    _connectRect.Y = _connectRect.Y + _verticalOffset;
                    _cancelRect.Y = _cancelRect.Y + _verticalOffset;
                    _closeRect.Y = _closeRect.Y + _verticalOffset;
                }
            }
            else
            {
                if (_closeRect.Y != 5)
                {
                    _connectRect.Y = _connectRect.Y - _verticalOffset;
                    _cancelRect.Y = _cancelRect.Y - _verticalOffset;
                    _closeRect.Y = _closeRect.Y - _verticalOffset;
                }
            }
            
            g.FillRectangle(Brushes.White, 0, 0, _controlWidth, _controlHeight);
            Pen borderPen = new Pen(Color.FromArgb(255, 138, 138, 138));
            // The one-pixel inset keeps the outline inside the clipped region so it stays visible.
            GraphicsPath borderGp = this.GetWindowRegion(true);
            g.DrawPath(borderPen, borderGp);

            // Text and divider positions below add tem, which is 9 in the Top layout, so they sit
            // below the arrow band.
            g.DrawImage(ResManager<Image>.Resource("reconnection_icon"), new Point(12, 10 + tem));
            g.DrawString("与服务器连接中断", new Font("微软雅黑", 9, FontStyle.Bold), _normalBrush, new Point(35, 10 + tem));

            if(_isConnecting)
            {
                g.DrawString("正在重连...", _normalFont, _normalBrush, new Point(10, 31 + tem));
            }
            else
            {
                g.DrawString("网络异常，是否手动重连？", _normalFont, _normalBrush, new Point(10, 31 + tem));
            }
            g.DrawLine(new Pen(Color.FromArgb(238, 238, 238)), new Point(1, 59 + tem), new Point(_controlWidth - 2, 59 + tem));

            /////绘制关闭按钮
            if (_closeRect.Contains(this.PointToClient(Cursor.Position)))
            {
                g.DrawImage(ResManager<Image>.Resource("reconnection_close_hover"), _closeRect);
            }
            else
            {
                g.DrawImage(ResManager<Image>.Resource("reconnection_close_normal"), _closeRect);
            }

            //绘制重连按钮
            SolidBrush normalBrush = _normalBrush;
            if (!_isConnecting)
            {
                if (_connectRect.Contains(this.PointToClient(Cursor.Position)))
                {
                    normalBrush = _hoverBrush;
                }
                g.DrawString("手动重连", _normalFont, normalBrush, _connectRect);
            }
            

            //绘制取消按钮
            normalBrush = _normalBrush;
            if (_cancelRect.Contains(this.PointToClient(Cursor.Position)))
            {
                normalBrush = _hoverBrush;
            }
            g.DrawString("取消", _normalFont, normalBrush, _cancelRect);

            // Draws on a new Graphics for the form rather than on the paint event's Graphics,
            // which lets OnMouseMove and the error callback redraw as well.
            Graphics formG = CreateGraphics();
            formG.DrawImage(_bmpContent, 0, 0);

            formG.Dispose();
            g.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// 获取窗口区域
        /// </summary>
        /// <param name="isBorder">是否为窗口边框</param>
        /// <returns></returns>
        private GraphicsPath GetWindowRegion(bool isBorder = false)
        {
            int tem = 0;
            // tem is 1 for the border and 0 for the region; it moves each segment one pixel inward
            // so the drawn outline fits inside the clip.
            if (isBorder)
            {
                tem = 1;
            }
            GraphicsPath gp = new GraphicsPath();
            // Top layout: the body runs from y 9 to 100 and the tip is at (CenterX, 0). Example
            // with CenterX 100: the arrow runs from (106,9) to (100,0) to (94,9).
            if (this.StatusEnum == StatusbarPosition.Top)
            {
                gp.AddLine(0, _verticalOffset + tem, 0, _controlHeight);
                gp.AddLine(0, _controlHeight - tem, _controlWidth, _controlHeight - tem);
                gp.AddLine(_controlWidth - tem, _controlHeight - tem, _controlWidth - tem, _verticalOffset);
                gp.AddLine(_controlWidth + tem, _verticalOffset, (this.CenterX + 6) + tem, _verticalOffset);
                gp.AddLine((this.CenterX + 6) - tem, _verticalOffset - tem, this.CenterX - tem, 0);
                gp.AddLine(this.CenterX - tem, 0, (this.CenterX - 6) + tem, _verticalOffset - tem);
                gp.AddLine(this.CenterX - 6, _verticalOffset, 0, _verticalOffset);
            }
            else
            {
                // Bottom layout: the body runs from y 0 to 91 and the tip is at (CenterX, 100),
                // pointing down.
                gp.AddLine(0, tem, 0, _controlHeight - _verticalOffset - tem);
                gp.AddLine(tem, _controlHeight - _verticalOffset - tem, (this.CenterX - 6) - tem, _controlHeight - _verticalOffset - tem);
                gp.AddLine((this.CenterX - 6) + tem, _controlHeight - _verticalOffset + tem, this.CenterX + tem, _controlHeight + tem);
                gp.AddLine(this.CenterX - tem, _controlHeight + tem, (this.CenterX + 6) - tem, _controlHeight - _verticalOffset + tem);
                gp.AddLine((this.CenterX + 6) + tem, _controlHeight - _verticalOffset - tem, _controlWidth - tem, _controlHeight - _verticalOffset - tem);
                gp.AddLine(_controlWidth - tem, _controlHeight - _verticalOffset - tem, _controlWidth - tem, 0);
                gp.AddLine(_controlWidth - tem, 0, 0, 0);
            }
            return gp;
        }

        /// <summary>
        /// 重连失败回调
        /// </summary>
        private void OnConnectError(int errorCode)
        {
            // Clears the flag and repaints at once, so the prompt text returns before the handler
            // is removed.
            _isConnecting = false;
            DrawClient();
            IMPPManager.Instance.Connection.OnConnectError -= this.OnConnectError;
            // Only error code 0 brings the popup back if it is hidden; any other code just updates
            // the text.
            if (errorCode == 0)
            {
                if (!this._isShow)
                {
                    this.Show();
                }
            }
        }

        /// <summary>
        /// 重连成功回调
        /// </summary>
        private void OnReConnectionSucceed(object sender, EventArgs e)
        {
            _isConnecting = false;
            IMPPManager.Instance.Connection.OnConnectError -= this.OnConnectError;
            this.Hide();
        }

        #endregion
    }
}
