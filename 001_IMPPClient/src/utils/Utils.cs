using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IMPP.Client.utils
{
    /// <summary>
    /// 热键触发时查找当前激活窗口、显示窗口所用的 Windows API
    /// </summary>
    public static class Utils
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }

    /// <summary>
    /// 全局热键按下（参数为注册时的热键ID）
    /// </summary>
    public delegate void HotkeyEventHandler(int hotKeyID);
}
