/*
 * Closes the external VNC server and viewer by finding their top-level windows by class name and
 * sending WM_CLOSE, and sends an application message to a chat window.
 */
using System;
using System.Runtime.InteropServices;

namespace IMPP.Client.vnc
{
    /// <summary>
    /// 远程协助工具类
    /// </summary>
    public class VncUtil
    {
        /// <summary>
        /// WM_CLOSE and WM_DESTROY are standard Win32 message ids; WM_VIEWER_RETURN lies above
        /// WM_USER and is used only by SendViewerReturn.
        /// </summary>
        public const int WM_CLOSE = 0x010;
        public const int WM_DESTROY = 0x002;
        public const int WM_VIEWER_RETURN = 0x590;

        [DllImport("User32.dll", SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = false, CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, uint wParam, uint lParam);

        /// <summary>
        /// 关闭WinVNC服务端
        /// </summary>
        public static void CloseWinVnc()
        {
            // FindWindow matches by class name only, since the title is null; SendMessage blocks
            // until the target window's procedure has handled the message.
            IntPtr vncServer = FindWindow("TvnWindowsApplicationClass", null);
            VncUtil.SendMessage(vncServer, WM_CLOSE, 0, 0);
        }

        /// <summary>
        /// 关闭VNCViewer
        /// </summary>
        public static void CloseVncViewer()
        {
            IntPtr vncClient = FindWindow("VNCviewer", null);
            VncUtil.SendMessage(vncClient, VncUtil.WM_CLOSE, 0, 0);

        }


        public static void SendViewerReturn(IntPtr chatWnd)
        {
            VncUtil.SendMessage(chatWnd, WM_VIEWER_RETURN, 0, 0);
        }
    }
}
