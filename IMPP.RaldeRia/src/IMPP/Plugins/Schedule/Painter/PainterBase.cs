using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IMPP.Plugins.Schedule.Native;

namespace IMPP.Plugins.Schedule.Painter
{
    /// <summary>
    /// 画板元素基类：挂到一个面板上（MountPanel），在面板的绘制中画自己的区域（Location、Size），
    /// 面板上的鼠标移动重绘（悬停状态在 OnDraw 中由 GetMousePos 判断），鼠标按下和程序内任意位置的左键抬起转给子类。
    /// </summary>
    public abstract class PainterBase : IDisposable
    {
        private Control _host;
        private GlobalMessageHandler _globalMsg;

        public Point Location { get; set; }

        public Size Size { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visable { get; set; }

        /// <summary>
        /// 绘制前是否先用面板背景色擦除自己的区域
        /// </summary>
        public bool IsEraseChild { get; set; }

        /// <summary>
        /// 所在的容器元素（无则为 null）
        /// </summary>
        public PainterBase Parent { get; protected set; }

        /// <summary>
        /// 容器的滚动位置
        /// </summary>
        public int ScrollPos { get; set; }

        /// <summary>
        /// 挂到面板上
        /// </summary>
        public void MountPanel(Control panel)
        {
            _host = panel;
            panel.Paint += Host_Paint;
            panel.MouseMove += Host_MouseChanged;
            panel.MouseLeave += Host_MouseChanged;
            panel.MouseDown += Host_MouseDown;
            _globalMsg = new GlobalMessageHandler();
            _globalMsg.LBUTTONUP += GlobalMsg_LButtonUp;
            GlobalMessageHandler.AddMessageFilter(_globalMsg);
        }

        public void Show()
        {
            Visable = true;
            Invalidate();
        }

        public void Invalidate()
        {
            if (_host != null)
            {
                _host.Invalidate(new Rectangle(Location, Size));
            }
        }

        /// <summary>
        /// 鼠标在本元素坐标中的位置
        /// </summary>
        public Point GetMousePos()
        {
            Point pt = _host.PointToClient(Cursor.Position);
            pt.Offset(-Location.X, -Location.Y);
            return pt;
        }

        /// <summary>
        /// 本元素坐标转屏幕坐标
        /// </summary>
        public Point PointToScreen(int x, int y)
        {
            return _host.PointToScreen(new Point(Location.X + x, Location.Y + y));
        }

        public void Dispose()
        {
            if (_host != null)
            {
                _host.Paint -= Host_Paint;
                _host.MouseMove -= Host_MouseChanged;
                _host.MouseLeave -= Host_MouseChanged;
                _host.MouseDown -= Host_MouseDown;
                GlobalMessageHandler.RemoveMessageFilter(_globalMsg);
                _host = null;
            }
            OnDispose();
        }

        protected virtual void OnDraw(Graphics g) { }

        protected virtual void OnMouseDown(MouseEventArgs e) { }

        protected virtual void OnGlobalMouseUp(MouseEventArgs e) { }

        protected virtual void OnDispose() { }

        private void Host_Paint(object sender, PaintEventArgs e)
        {
            if (!Visable)
            {
                return;
            }
            GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(Location.X, Location.Y);
            e.Graphics.SetClip(new Rectangle(Point.Empty, Size));
            if (IsEraseChild)
            {
                using (Brush br = new SolidBrush(_host.BackColor))
                {
                    e.Graphics.FillRectangle(br, new Rectangle(Point.Empty, Size));
                }
            }
            OnDraw(e.Graphics);
            e.Graphics.Restore(state);
        }

        private void Host_MouseChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Host_MouseDown(object sender, MouseEventArgs e)
        {
            if (Visable && new Rectangle(Location, Size).Contains(e.Location))
            {
                OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X - Location.X, e.Y - Location.Y, e.Delta));
            }
        }

        private void GlobalMsg_LButtonUp(object sender, MouseEventArgs e)
        {
            if (Visable && _host != null)
            {
                Point pt = GetMousePos();
                OnGlobalMouseUp(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
            }
        }
    }
}
