/*
 * Win32 message and header-item constants for messages sent to ListView and header controls.
 */
using System;

namespace IMPP.Client.WinLib
{
    public class Win32Msg
    {
        #region 消息定义
        /// <summary>
        /// The ListView messages below are offsets from this base.
        /// </summary>
        public const int LVM_FIRST = 0x1000;      // ListView messages
        public const int LVM_SETGROUPINFO = (LVM_FIRST + 147);
        public const int LVM_GETHEADER = (LVM_FIRST + 31);
        public const int WM_SETFOCUS = 0x0007;
        public const int WM_KILLFOCUS = 0x0008;
        public const Int32 WM_ERASEBKGND = 0x0014;
        public const Int32 WM_PAINT = 0x0F;
        public const int WM_PRINTCLIENT = 0x0318;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_MOUSELEAVE = 0x02A3;
        #endregion
        #region SetColumn
        public const int HDI_ORDER = 0x0080;
        public const int HDI_WIDTH = 0x0001;
        public const int HDI_HEIGHT = 1;

        /// <summary>
        /// The header-control messages below are offsets from this base; HDM_GETITEMA is the ANSI
        /// form of the get-item message.
        /// </summary>
        public const int HDM_FIRST = 0x1200;

        public const int HDM_GETITEMCOUNT = (HDM_FIRST + 0);
        public const int HDM_GETITEMA = (HDM_FIRST + 3);
        public const int HDM_GETITEMRECT = (HDM_FIRST + 7);
        #endregion
    }
}
