/*
 * Installs as a Windows Forms message filter that watches mouse messages before they are
 * dispatched and raises them again as MouseEventArgs events. PreFilterMessage reads the
 * coordinates from lParam and raises the client-coordinate event. For move and left-down messages,
 * it also converts the point with ClientToScreen, using the message's window handle, for the
 * SCREEN events. Handlers fire only between the static AddMessageFilter and RemoveMessageFilter
 * calls on an instance. No message is ever consumed.
 */
namespace IMPP.Plugins.Schedule.Native
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Instances hold no state beyond their event subscribers; an instance must be registered with
    /// AddMessageFilter before any of its events fire.
    /// </summary>
    internal class GlobalMessageHandler : System.Windows.Forms.IMessageFilter
    {
        #region 声明外调api函数
        /// <summary>
        /// 将指定点从窗口的客户区坐标转换为屏幕坐标。
        /// </summary>
        /// <param name="hWnd">将执行坐标转换的窗口句柄。</param>
        /// <param name="pt">一个POINT结构，它指定了用于转换的客户端坐标。该对象接收屏幕坐标。</param>
        /// <returns>返回布尔值</returns>
        [System.Runtime.InteropServices.DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT pt);
        #endregion

        /// <summary>
        /// Win32 mouse message IDs compared against Message.Msg; messages with any other ID pass
        /// through with no event raised.
        /// </summary>
        const int WM_LBUTTONUP = 514;
        const int WM_MOUSEMOVE = 512;
        const int WM_LBUTTONDOWN = 513;
        const int WM_RBUTTONDOWN = 516;
        const int WM_MOUSEWHEEL = 522;

        /// <summary>
        /// Subscribers run synchronously on the thread pumping the message, before the message
        /// reaches its window. The plain events carry client coordinates of the window in m.HWnd,
        /// and the SCREEN variants carry that point converted to screen coordinates.
        /// </summary>
        public event MouseEventHandler LBUTTONUP;
        public event MouseEventHandler MOUSEMOVE;
        public event MouseEventHandler MOUSEMOVESCREEN;
        public event MouseEventHandler LBUTTONDOWN;
        public event MouseEventHandler LBUTTONDOWNSCREEN;
        public event MouseEventHandler RBUTTONDOWN;
        public event MouseEventHandler MOUSEWHEEL;
        #region IMessageFilter 成员
        /// <summary>
        /// 预处理消息。
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_LBUTTONUP)//鼠标按钮放开的事件
            {
                int x = (short)(m.LParam.ToInt64() & 0xFFFF);
                // Each word is read as a signed 16-bit value. For example, lParam 0x00320064 gives
                // x=100 and y=50.
                int y = (short)((m.LParam.ToInt64() >> 16) & 0xFFFF);
                // Button and click count are fixed at Left and 1, and the delta is 0.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (this.LBUTTONUP != null)
                {
                    this.LBUTTONUP(this, e);
                }
            }
            else if (m.Msg == WM_MOUSEMOVE)//鼠标移动的事件
            {
                // On move, each word is read as a signed 16-bit value. For example, a low word
                // of 0xFFFB gives x=-5.
                int x = (short)(m.LParam.ToInt64() & 0xFFFF);//实际坐标的x值
                int y = (short)((m.LParam.ToInt64() >> 16) & 0xFFFF);//实际坐标的y值
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (this.MOUSEMOVE != null)
                {
                    this.MOUSEMOVE(this, e);
                }

                // The screen conversion runs only when someone listens, against the window the
                // message was posted to.
                if (this.MOUSEMOVESCREEN != null)
                {
                    POINT pt;
                    pt.X = x;
                    pt.Y = y;

                    ClientToScreen(m.HWnd, ref pt);

                    MouseEventArgs eScreen = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
                    this.MOUSEMOVESCREEN(this, eScreen);
                }
            }
            else if (m.Msg == WM_LBUTTONDOWN)
            {
                // Here x keeps the low word unsigned and y is lParam integer-divided by 0x10000;
                // lParam 0x00320064 gives x=100, y=50.
                int x = m.LParam.ToInt32() & 0xFFFF;
                int y = m.LParam.ToInt32() / 0x10000;
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (this.LBUTTONDOWN != null)
                {
                    this.LBUTTONDOWN(this, e);
                }

                if (this.LBUTTONDOWNSCREEN != null)
                {
                    POINT pt;
                    pt.X = x;
                    pt.Y = y;

                    ClientToScreen(m.HWnd, ref pt);

                    MouseEventArgs eScreen = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
                    this.LBUTTONDOWNSCREEN(this, eScreen);
                }
            }
            else if (m.Msg == WM_RBUTTONDOWN)
            {
                int x = m.LParam.ToInt32() & 0xFFFF;
                int y = m.LParam.ToInt32() / 0x10000;
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (this.RBUTTONDOWN != null)
                {
                    this.RBUTTONDOWN(this, e);
                }
            }
            else if (m.Msg == WM_MOUSEWHEEL)
            {
                // For this message Win32 packs screen coordinates, not client ones, into lParam,
                // so no conversion follows.
                int x = (short)(m.LParam.ToInt64() & 0xFFFF);
                int y = (short)((m.LParam.ToInt64() >> 16) & 0xFFFF);
                // The wheel delta is the signed high word of wParam: 0x0078 gives 120 and 0xFF88
                // gives -120. It is passed on as MouseEventArgs.Delta.
                int value = (short)((m.WParam.ToInt64() >> 16) & 0xFFFF);
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle, 1, x, y, value);
                if (this.MOUSEWHEEL != null)
                {
                    this.MOUSEWHEEL(this, e);
                }
            }
            // Returning false lets each message continue to normal dispatch, so the filter only
            // observes.
            return false;
        }
        #endregion

        /// <summary>
        /// 为应用程序添加消息过滤器。
        /// </summary>
        /// <param name="value">要为其监视消息的消息过滤器。</param>
        public static void AddMessageFilter(IMessageFilter value)
        {
            // Registers the filter with the calling thread's Windows Forms message loop.
            Application.AddMessageFilter(value);
        }

        /// <summary>
        /// 为应用程序移除消息过滤器。
        /// </summary>
        /// <param name="value">要为其监视消息的消息过滤器。</param>
        public static void RemoveMessageFilter(IMessageFilter value)
        {
            Application.RemoveMessageFilter(value);
        }
    }

    /// <summary>
    /// 字符坐标（相对于某每个控件）
    /// </summary>
    internal struct POINT
    {
        /// <summary>
        /// Two sequential ints, matching the Win32 POINT layout that ClientToScreen reads and
        /// writes through ref.
        /// </summary>
        public int X;
        public int Y;

        public POINT(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// 字符坐标（相对于某每个控件）转成 POINT 坐标
        /// </summary>
        /// <param name="pt"></param>
        public static explicit operator POINT(Point pt)
        {
            // Copies X and Y from a System.Drawing.Point.
            return new POINT(pt.X, pt.Y);
        }
    }
}
