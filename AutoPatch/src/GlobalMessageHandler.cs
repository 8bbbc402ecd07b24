/*
 * Watches the application's message queue for mouse messages and raises them as MouseEventArgs
 * events without consuming any message. Once registered through AddMessageFilter, PreFilterMessage
 * unpacks coordinates from LParam and raises the matching event if it has subscribers. The Screen
 * variants also convert the point from the target window's client area to screen coordinates.
 * Every event reports MouseButtons.Left with a click count of 1, and only the wheel event fills
 * the delta.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AutoPatch
{
  public class GlobalMessageHandler : IMessageFilter
  {
    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern bool ClientToScreen(IntPtr intPtr, ref NativeMethods.POINT pt);

    private const int _leftButtonUp = 0x0202;
    private const int _mouseMove = 0x0200;
    private const int _leftButtonDown = 0x0201;
    private const int _rightButtonDown = 0x0204;
    private const int _mouseWheel = 0X020A;

    public event MouseEventHandler LeftButtonUp;
    public event MouseEventHandler MouseMove;
    public event MouseEventHandler MouseMoveScreen;
    public event MouseEventHandler LeftButtonDown;
    public event MouseEventHandler LeftButtonDownScreen;
    public event MouseEventHandler RightButtonDown;
    public event MouseEventHandler MouseWheel;

    /// <summary>
    /// Returning false lets every message, the handled mouse ones included, continue to its window,
    /// so subscribers observe input without intercepting it.
    /// </summary>
    public bool PreFilterMessage(ref Message m)
    {
      if (m.Msg == _leftButtonUp)
      {
        // The low and high words of LParam hold x and y, and casting through short keeps negative
        // values: LParam 0x00C80064 gives (100, 200), and a low word of 0xFFFF gives x = -1.
        var x = (int)(short)(m.LParam.ToInt64() & 0xffff);
        var y = (int)(short)((m.LParam.ToInt64() >> 16) & 0xffff);

        var args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        if (LeftButtonUp != null) { LeftButtonUp(this, args); }
      }
      else if (m.Msg == _mouseMove)
      {
        var x = (int)(short)(m.LParam.ToInt64() & 0xffff);
        var y = (int)(short)((m.LParam.ToInt64() >> 16) & 0xffff);
        var args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        if (MouseMove != null) { MouseMove(this, args); }

        if (MouseMoveScreen != null)
        {
          // The point is converted in place, relative to the window the message was sent to.
          var pt = new NativeMethods.POINT();
          pt.X = x;
          pt.Y = y;
          ClientToScreen(m.HWnd, ref pt);

          var args1 = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
          MouseMoveScreen(this, args1);
        }


      }
      else if (m.Msg == _leftButtonDown)
      {
        var x = m.LParam.ToInt32() & 0xffff;
        var y = m.LParam.ToInt32() / 0x10000;

        var args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        if (LeftButtonDown != null) LeftButtonDown(this, args);

        if (LeftButtonDownScreen != null)
        {
          var pt = new NativeMethods.POINT();
          pt.X = x;
          pt.Y = y;
          ClientToScreen(m.HWnd, ref pt);

          var args1 = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
          LeftButtonDownScreen(this, args1);
        }
      }
      else if (m.Msg == _rightButtonDown)
      {
        var x = m.LParam.ToInt32() & 0xffff;
        var y = m.LParam.ToInt32() / 0x10000;

        var args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        if (RightButtonDown != null) { RightButtonDown(this, args); }
      }
      else if (m.Msg == _mouseWheel)
      {
        var x = m.LParam.ToInt32() & 0Xffff;
        var y = m.LParam.ToInt32() / 0x10000;
        // The wheel delta is the signed high word of WParam, so 0xFF88 becomes -120.
        var delta = (int)(short)((m.WParam.ToInt64() >> 16) & 0xffff);

        var args = new MouseEventArgs(MouseButtons.Left, 1, x, y, delta);
        if (MouseWheel != null) { MouseWheel(this, args); }
      } return false;
    }

    /// <summary>
    /// PreFilterMessage keeps raising events until RemoveMessageFilter is called with the same
    /// instance.
    /// </summary>
    public static void AddMessageFilter(IMessageFilter value)
    {
      Application.AddMessageFilter(value);
    }

    public static void RemoveMessageFilter(IMessageFilter value)
    {
      Application.RemoveMessageFilter(value);
    }
  }
}
