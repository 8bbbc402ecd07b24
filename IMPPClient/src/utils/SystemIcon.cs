using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace IMPP.Client.utils
{
    /// <summary>
    /// 系统图标：按文件名（或扩展名）取系统为该类型登记的图标，文件不必存在
    /// </summary>
    public static class SystemIcon
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// 获取文件类型图标
        /// </summary>
        /// <param name="fileName">文件名、路径或扩展名</param>
        /// <param name="isLargeIcon">true 32x32，false 16x16</param>
        public static Icon GetIcon(string fileName, bool isLargeIcon)
        {
            return GetShellIcon(fileName, FILE_ATTRIBUTE_NORMAL, isLargeIcon);
        }

        /// <summary>
        /// 获取文件夹图标
        /// </summary>
        public static Icon GetDirectoryIcon(bool isLargeIcon)
        {
            return GetShellIcon("folder", FILE_ATTRIBUTE_DIRECTORY, isLargeIcon);
        }

        private static Icon GetShellIcon(string path, uint attributes, bool isLargeIcon)
        {
            SHFILEINFO info = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (isLargeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);
            SHGetFileInfo(path ?? string.Empty, attributes, ref info, (uint)Marshal.SizeOf(info), flags);
            // the shell's handle is copied into a managed icon and then given back
            Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }
    }
}
