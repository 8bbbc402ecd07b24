/*
 * Declares the user32 calls, constants and COPYDATASTRUCT layout that the logon code uses to find
 * sibling instances by window title, tag them through the window user-data slot and pass text
 * between processes with WM_COPYDATA.
 */
using System;
using System.Runtime.InteropServices;

namespace IMPP.Client.Business.Logon
{
    /// <summary>
    /// windows API
    /// </summary>
    public class Native
    {
        #region Window show styles

        /// <summary>
        /// Values for the nCmdShow argument of ShowWindow.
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
        #endregion

        #region Copy Data Msn

        /// <summary>
        /// Win32 index of the per-window user data slot, which is read and written through
        /// GetWindowLong and SetWindowLong.
        /// </summary>
        public const int GWLP_USERDATA = (-21);
        /// <summary>
        /// Marker placed in that slot by MvpLogin.SetMainWindowFlag and compared when searching for
        /// windows.
        /// </summary>
        public const int WINDOW_FLAG = 123654;

        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// WM_USER (0x0400) plus 100 gives a private message number that does not clash with system
        /// messages.
        /// </summary>
        public const int WM_GETACCOUNT = (0x0400 + 100);
        #endregion

        #region FindWindowEx user32.dll

        /// <summary>
        /// A zero parent searches top-level windows, and hwndChildAfter resumes after the given
        /// handle, which lets callers loop over every window with a given title.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        #endregion

        #region GetWindowLong user32.dll

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        #endregion

        #region SetWindowLong user32.dll

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        #region SendMessage user32.dll

        /// <summary>
        /// This overload passes a raw handle as lParam; the ref overload below marshals a pointer
        /// to a COPYDATASTRUCT.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        #endregion

        #region COPYDATASTRUCT struct

        /// <summary>
        /// Field order matches the Win32 COPYDATASTRUCT: a value in dwData, a byte count in cbData,
        /// and a pointer in lpData to data the sender allocates and frees.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
        #endregion

        #region ShowWindow user32.dll

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        #region EmptyClipboard User32

        [DllImport("User32", CharSet = CharSet.None, EntryPoint = "EmptyClipboard", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern bool EmptyClipboard();
        #endregion
    }

}
