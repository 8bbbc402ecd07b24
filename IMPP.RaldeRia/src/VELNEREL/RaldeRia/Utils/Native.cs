/*
 * Declares user32 functions and constants for finding a window, reading and writing its per-window
 * long values, sending it messages (including a WM_COPYDATA payload described by COPYDATASTRUCT)
 * and changing how it is shown.
 */
using System;
using System.Runtime.InteropServices;

namespace IMPP.RaldeRia.Utils
{
    public class Native
    {
        /// <summary>
        /// Show-state values passed as nCmdShow to ShowWindow; some names share a value, for
        /// example SW_NORMAL and SW_SHOWNORMAL are both 1.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_SHOWNORMAL = 1;
        public const int SW_NORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_MAXIMIZE = 3;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_SHOW = 5;
        public const int SW_MINIMIZE = 6;
        public const int SW_SHOWMINNOACTIVE = 7;
        public const int SW_SHOWNA = 8;
        public const int SW_RESTORE = 9;
        public const int SW_SHOWDEFAULT = 10;
        public const int SW_FORCEMINIMIZE = 11;
        public const int SW_MAX = 11;

        public const int GWLP_USERDATA = -21;
        public const int WINDOW_FLAG = 123654;
        public const int WM_COPYDATA = 0x4A;
        /// <summary>
        /// Lies above WM_USER (0x0400), in the range applications define for their own messages.
        /// </summary>
        public const int WM_GETACCOUNT = 0x0464;

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            /// <summary>
            /// Byte length of the buffer that lpData points to.
            /// </summary>
            public int cbData;
            public IntPtr lpData;
        }
    }
}
