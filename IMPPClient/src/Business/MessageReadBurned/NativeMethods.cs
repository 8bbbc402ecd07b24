using System;
using System.Runtime.InteropServices;

namespace IMPP.Client.Business.MessageReadBurned
{
    /// <summary>
    /// 阅后即焚气泡用到的窗口函数：按标题找已打开的图片预览窗。
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }
}
