using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace IMPP.Client
{
    /// <summary>
    /// The window queries the client makes of the desktop: which window is active, a window's title,
    /// and asking for attention. They answer from the program's own forms, so they hold for any
    /// window system the program runs on; showing a window goes to user32.
    /// </summary>
    public static class Utils
    {
        /// <summary>The active window of the program (zero when none of its windows is active).</summary>
        public static IntPtr GetActiveWindow()
        {
            Form active = Form.ActiveForm;
            return active != null && active.IsHandleCreated ? active.Handle : IntPtr.Zero;
        }

        /// <summary>The foreground window, as far as the program knows it: its active window.</summary>
        public static IntPtr GetForegroundWindow()
        {
            return GetActiveWindow();
        }

        /// <summary>Copies up to maxCount - 1 characters of a window's title; returns how many were copied.</summary>
        public static int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount)
        {
            text.Length = 0;
            Control control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            if (control == null || maxCount <= 0)
            {
                return 0;
            }
            string title = control.Text ?? string.Empty;
            text.Append(title.Length < maxCount ? title : title.Substring(0, maxCount - 1));
            return text.Length;
        }

        /// <summary>Shows or hides a window (user32; under Mono the client's config maps it to a stand-in).</summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Asks for attention to a window that got a message. Answers whether the window was the
        /// active one before the call; a window system without a taskbar to flash shows nothing.
        /// </summary>
        public static bool FlashWindow(IntPtr hWnd, bool bInvert)
        {
            return hWnd != IntPtr.Zero && hWnd == GetActiveWindow();
        }

        /// <summary>
        /// A work-group message the user sent from another device: a room message's resource is the sender's own jid,
        /// whose resource names the device ("imp_pc_..." for this client, see CommMethod.GetVersion).
        /// </summary>
        public static bool IsMobileGroupMessage(string from)
        {
            string member = new com.vision.smack.Jid(from).Resource;
            string device = string.IsNullOrEmpty(member) ? null : new com.vision.smack.Jid(member).Resource;
            return !string.IsNullOrEmpty(device) && !device.StartsWith("imp_pc", StringComparison.OrdinalIgnoreCase);
        }
    }
}
