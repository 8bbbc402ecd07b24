using System;
using System.Runtime.InteropServices;

namespace IMPP.Client.MultiplayerAV.Media
{
    /// <summary>
    /// 设备类型；Video 与 Camera 同为摄像头
    /// </summary>
    public enum DeviceTypeEnum
    {
        Camera,
        Mic,
        Desk,
        Video = Camera
    }

    /// <summary>
    /// 设备数量变化：增加、移除；AndDefault 表示所选设备因此重设为默认设备
    /// </summary>
    public enum DeviceStateEnum
    {
        Add,
        Remove,
        AddAndDefault,
        RemoveAndDefault
    }

    /// <summary>
    /// 媒体引擎（vie_voe_api）回调的事件类型；EVENT_* 为请求与打开结果的别名
    /// </summary>
    public enum MediaEvent
    {
        AV_EVENT_CONNECT = 1,
        AV_EVENT_DISCONNECT = 2,
        AV_EVENT_VIDEO_REQ = 3,
        AV_EVENT_VIDEO_ACK = 4,
        AV_EVENT_VIDEO_REF = 5,
        AV_EVENT_VOICE_REQ = 6,
        AV_EVENT_VOICE_ACK = 7,
        AV_EVENT_VOICE_REF = 8,
        AV_EVENT_DEVICE_ADD = 9,
        AV_EVENT_DEVICE_REMOVE = 10,
        EVNET_REQUEST_VIDEO = AV_EVENT_VIDEO_REQ,
        EVENT_OPEN_VIDEO = AV_EVENT_VIDEO_ACK,
        EVENT_REQUEST_VOICE = AV_EVENT_VOICE_REQ,
        EVENT_OPEN_VOICE = AV_EVENT_VOICE_ACK
    }

    /// <summary>
    /// 媒体事件回调：事件类型、通道（或会话）标识、1 成功 0 失败
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void MEDIA_RECV_CB(int eventType, uint data, byte success);

    /// <summary>
    /// USB 摄像头插拔回调：事件类型、设备ID（ANSI 字符串）
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void USB_CAM_CB(int eventType, IntPtr deviceID);

    public delegate void MeidaConnectHadler(bool success);

    public delegate void MeidaDisconnectHadler();

    public delegate void MediaEventHandler(MediaEvent eventType, uint data);

    public delegate void DeviceChangedHandler(DeviceTypeEnum deviceType, DeviceStateEnum deviceState);

    public delegate void USBMediaEventHandler(MediaEvent eventType, string deviceID);

    /// <summary>
    /// 桌面共享参数（AVOpenScreen）：viecapid 由引擎填写，关闭时传回
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tDesktop
    {
        public int capid;
        public int viecapid;
        public int type;
    }
}

namespace IMPP.Client.MultiplayerAV
{
    /// <summary>
    /// 摄像头能力（AVGetVideoAblity）：分辨率与最大帧率
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VideoCapbilityStruct
    {
        public uint width;
        public uint height;
        public uint maxRate;
    }
}
