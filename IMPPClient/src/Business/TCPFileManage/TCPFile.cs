using System;
using System.Runtime.InteropServices;
using IMPP.Common;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.filter;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Business.ChatManager.WorkGroup;
using static IMPP.UI.SkinControl.ChatListSubItem;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.TCPFileManage
{
    /// <summary>
    /// 接收信息回调
    /// </summary>
    /// <param name="content">内容</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void RecvCallBack(string content);
    /// <summary>
    /// 接收发送文件进度回调
    /// </summary>
    /// <param name="percent">进度</param>
    /// <param name="allSize">总长度</param>
    /// <param name="curSize">当前已发或已收长度</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Auto)]
    public delegate void SendFilePercent(float percent, uint allSize, uint curSize);


    /// <summary>
    /// Sizes here are Int64, while SendFilePercent uses uint, which caps at 4,294,967,295 bytes.
    /// Native code calls these delegates through function pointers, so each delegate instance must
    /// stay referenced for as long as the native side may call it, or the garbage collector can
    /// collect it. StdCall must match the native callback declaration.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Auto)]
    public delegate void RecvFilePercent(float percent, Int64 allSize, Int64 curSize);
    /// <summary>
    /// 接收文件信息回调
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <param name="fileSize">文件长度</param>
    /// <param name="senderJid">发送者账号</param>
    /// <param name="fileGuid">文件id</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public delegate void RecvFileInfo([MarshalAs(UnmanagedType.LPStr)]string fileName, Int64 fileSize, [MarshalAs(UnmanagedType.LPStr)]string senderJid, [MarshalAs(UnmanagedType.LPStr)]string fileGuid);
    /// <summary>
    /// TCP
    /// </summary>
    /// <param name="socket">此TCP Socket</param>
    /// <param name="tcp">TCP指针</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void CallBack(uint socket, IntPtr tcp);//A structure cannot be used as a function argument when calling from managed code or as a return value when calling to managed code if it contains type that aren't blittable.

    /// <summary>
    /// TCP连接回调
    /// </summary>
    /// <param name="socket">对方Soket</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ConnectedCallBack(uint socket);
}
