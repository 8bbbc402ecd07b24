/*
 * Wraps the native vie_voe_api library for multi-party audio, video and desktop sharing, and
 * mirrors its state into the Define singleton. The lazily built singleton waits for any pending
 * release, registers two callback delegates, enumerates cameras and microphones into
 * Define.Instance lists, picks defaults and starts a five-second timer that re-enumerates when a
 * device count changes. Connect sets _status to 1, and only the native connect callback in OnEvent
 * sets 2, which every open method requires. Opens record device and channel in LocalComputer,
 * blocking a second open of that kind until it is closed.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using IMPP.Client.MultiplayerAV.Define;
using System.Windows.Forms;
using System.Timers;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using System.Threading;
using System.ComponentModel;

namespace IMPP.Client.MultiplayerAV.Media
{
    using Define = IMPP.Client.MultiplayerAV.Define.Define;

    /// <summary>
    /// 多人音视频
    /// </summary>
    public class MediaWorker
    {
        /// <summary>
        /// Connection phase: 0 idle or failed, 1 after Connect has called AVConnect, 2 once OnEvent
        /// receives a successful connect event; Disconnect and the native disconnect event both
        /// return it to 0.
        /// </summary>
        private int _status; // 0 初始，1 已经创建会话 2 已经连接
        /// <summary>
        /// Single shared worker; set by the Instance getter and cleared by ReleaseInstance.
        /// </summary>
        private static MediaWorker _instance;
        /// <summary>
        /// Device polling timer; created at the end of Init, stopped and dropped in Uninit, and
        /// never created when Init stops on a missing native library.
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// Unset while a native release queued by Uninit is still running.
        /// </summary>
        private static readonly ManualResetEvent _releaseDone = new ManualResetEvent(true);

        public const int MEDIA_SERVER = 1;

        /// <summary>
        /// 会话标识
        /// </summary>
        public uint _session;

        /// <summary>
        /// 媒体事件回调
        /// </summary>
        public MEDIA_RECV_CB Callback;

        /// <summary>
        /// USB摄像头回调
        /// </summary>
        public USB_CAM_CB USBCallback;

        /// <summary>
        /// Serialises the check-and-connect step in Connect; no other member takes this lock, so
        /// the other writers of _status run without it.
        /// </summary>
        private object _connectLock = new Object();

        #region 事件

        /// <summary>
        /// Receives true only when the native connect event reports a success byte of 1, and runs
        /// after _status has been updated.
        /// </summary>
        public event MeidaConnectHadler OnMeidaConnect;
        /// <summary>
        /// Raised after _status is reset and LocalComputer has been re-initialised.
        /// </summary>
        public event MeidaDisconnectHadler OnMeidaDisconnect;
        public event MediaEventHandler OnMediaEventSuccess;
        public event MediaEventHandler OnMediaEventError;
        /// <summary>
        /// Raised from CheckDeviceState, which runs on the polling timer's thread-pool thread,
        /// after the device lists and any default selection have been refreshed.
        /// </summary>
        public event DeviceChangedHandler OnDeviceChanged;
        /// <summary>
        /// Raised only for device add and remove events, carrying the device ID in lower case.
        /// </summary>
        public event USBMediaEventHandler OnUSBDeviceChanged;

        #endregion 事件

        #region 方法

        /// <summary>
        /// 多人音视频初始化
        /// </summary>
        /// <param name="callback">回调</param>
        /// <param name="usbcall">回调</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVInitialize")]
        public static extern byte AVInitialize(MEDIA_RECV_CB callback, USB_CAM_CB usbcall);

        /// <summary>
        /// 退出
        /// </summary>
        [DllImport("vie_voe_api", EntryPoint = "AVRelease")]
        public static extern void AVRelease();

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="achIP">ip地址</param>
        /// <param name="port">端口</param>
        /// <param name="type">类型1主动连接2被动连接</param>
        /// <returns>会话id</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVConnect")]
        public static extern uint AVConnect(string achIP, uint port, int type);

        /// <summary>
        /// 断开
        /// </summary>
        /// <param name="sessionID">会话标识</param>
        /// <param name="type">类型1主动连接2被动连接</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVDisconnect")]
        public static extern byte AVDisconnect(uint sessionID, int type);

        /// <summary>
        /// 设置本地语音输入等级
        /// </summary>
        /// <param name="volume">语音输入等级</param>
        [DllImport("vie_voe_api", EntryPoint = "AVSetMicVolume")]
        public static extern void AVSetMicVolume(int volume);

        /// <summary>
        /// 获取本地语音输入等级
        /// </summary>
        /// <returns>语音输入等级</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetMicVolume")]
        public static extern int AVGetMicVolume();

        /// <summary>
        /// 设置语音输出等级
        /// </summary>
        /// <param name="volume">语音输出等级</param>
        [DllImport("vie_voe_api", EntryPoint = "AVSetSpeakerVolume")]
        public static extern void AVSetSpeakerVolume(int volume);

        /// <summary>
        /// 获取语音输出等级
        /// </summary>
        /// <returns>语音输出等级</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetSpeakerVolume")]
        public static extern int AVGetSpeakerVolume();

        /// <summary>
        /// 获取视频设备数量
        /// </summary>
        /// <returns>视频设备数量</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVideoDevNum")]
        public static extern int AVGetVideoDevNum();

        /// <summary>
        /// 获取视频设备的名字
        /// </summary>
        /// <param name="deviceIndex">视频设备索引</param>
        /// <param name="deviceName">视频设备的名字</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVideoDevInfo")]
        public static extern byte AVGetVideoDevInfo(int deviceIndex, byte[] deviceName);

        /// <summary>
        /// 获取音频设备数量
        /// </summary>
        /// <returns>音频设备数量</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVoiceDevNum")]
        public static extern int AVGetVoiceDevNum();

        /// <summary>
        /// 获取音频设备的名字
        /// </summary>
        /// <param name="deviceIndex">音频设备索引</param>
        /// <param name="deviceName">音频设备的名字</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVoiceDevInfo")]
        public static extern byte AVGetVoiceDevInfo(int deviceIndex, byte[] deviceName);

        /// <summary>
        /// 获取摄像头能力个数
        /// </summary>
        /// <param name="deviceIndex">摄像头索引</param>
        /// <returns>摄像头能力个数</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVideoAblityNum")]
        public static extern int AVGetVideoAblityNum(int deviceIndex);

        /// <summary>
        /// 获取摄像头能力数据
        /// </summary>
        /// <param name="deviceIndex">摄像头索引</param>
        /// <param name="index">数据索引</param>
        /// <param name="info">数据结构</param>
        /// <returns>摄像头能力数据</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVideoAblity")]
        public static extern int AVGetVideoAblity(int deviceIndex, int index, ref VideoCapbilityStruct info);

        /// <summary>
        /// 打开摄像头
        /// </summary>
        /// <param name="deviceIndex">摄像头索引</param>
        /// <param name="width">视频宽</param>
        /// <param name="height">视频高</param>
        /// <param name="frameRate">视频帧率</param>
        /// <param name="window">显示窗口</param>
        /// <returns>视频通道标识</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVOpenCamera")]
        public static extern uint AVOpenCamera(int deviceIndex, uint width, uint height, uint frameRate, IntPtr window);

        /// <summary>
        /// 关闭摄像头
        /// </summary>
        /// <param name="deviceIndex">摄像头索引</param>
        /// <param name="channelID">视频通道标识</param>
        [DllImport("vie_voe_api", EntryPoint = "AVCloseCamera")]
        public static extern void AVCloseCamera(int deviceIndex, uint channelID);

        /// <summary>
        /// 打开桌面共享
        /// </summary>
        /// <param name="tInfo">共享信息</param>
        /// <param name="window">显示窗口</param>
        /// <param name="type">视频类型</param>
        /// <returns>视频通道标识</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVOpenScreen")]
        public static extern uint AVOpenScreen(ref tDesktop tInfo, IntPtr window, int type);

        /// <summary>
        /// 关闭桌面共享
        /// </summary>
        /// <param name="nDevIndex">桌面共享索引</param>
        /// <param name="uChannelID">视频通道标识</param>
        [DllImport("vie_voe_api", EntryPoint = "AVCloseScreen")]
        public static extern void AVCloseScreen(int nDevIndex, uint uChannelID);

        /// <summary>
        /// 打开麦克风
        /// </summary>
        /// <param name="deviceIndex">麦克风索引</param>
        /// <returns>音频通道标识</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVOpenMic")]
        public static extern uint AVOpenMic(int deviceIndex);

        /// <summary>
        /// 关闭麦克风
        /// </summary>
        /// <param name="channelID">音频通道标识</param>
        [DllImport("vie_voe_api", EntryPoint = "AVCloseMic")]
        public static extern void AVCloseMic(uint channelID);

        /// <summary>
        /// 发送视频请求
        /// </summary>
        /// <param name="channelID">视频通道标识</param>
        /// <param name="window">显示窗口</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVRequestVideo")]
        public static extern byte AVRequestVideo(uint channelID, IntPtr window);

        /// <summary>
        /// 拒绝视频请求
        /// </summary>
        /// <param name="channelID">视频通道标识</param>
        [DllImport("vie_voe_api", EntryPoint = "AVRefuseVideo")]
        public static extern void AVRefuseVideo(uint channelID);

        /// <summary>
        /// 发送语音请求
        /// </summary>
        /// <param name="channelID">音频通道标识</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVRequestVoice")]
        public static extern byte AVRequestVoice(uint channelID);

        /// <summary>
        /// 拒绝语音请求
        /// </summary>
        /// <param name="channelID">音频通道标识</param>
        [DllImport("vie_voe_api", EntryPoint = "AVRefuseVoice")]
        public static extern void AVRefuseVoice(uint channelID);

        /// <summary>
        /// 静音
        /// </summary>
        /// <param name="channelID">音频通道标识</param>
        /// <param name="mute">true忙碌状态静音其他时候取消静音false取消静音true静音</param>
        [DllImport("vie_voe_api", EntryPoint = "AVAudioMute")]
        public static extern void AVAudioMute(uint channelID, bool mute);
        /// <summary>
        /// 改变窗口
        /// </summary>
        /// <param name="videoChannelID">视频通道标识</param>
        /// <param name="win">窗口</param>
        /// <param name="local">true本地0远程</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVChangeWin")]
        public static extern byte AVChangeWin(uint videoChannelID, IntPtr win, byte local);

        /// <summary>
        /// 获取某设备的名字,ID
        /// </summary>
        /// <param name="index">设备索引</param>
        /// <param name="deviceName">设备名字</param>
        /// <param name="deviceID">设备ID</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVGetVideoDevInfoC_Sharp")]
        public static extern byte AVGetVideoDevInfoEx(int index, byte[] deviceName, byte[] deviceID);

        /// <summary>
        /// 用ID打开摄像头
        /// </summary>
        /// <param name="deviceID">摄像头ID</param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        /// <param name="rate">帧率</param>
        /// <param name="window">窗口句柄</param>
        /// <returns>摄像头标识</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVOpenCameraEx")]
        public static extern uint AVOpenCameraEx(string deviceID, uint width, uint height, uint rate, IntPtr window);

        /// <summary>
        /// 用ID打开麦克
        /// </summary>
        /// <param name="deviceID">麦克ID</param>
        /// <returns>麦克标识</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVOpenMicEx")]
        public static extern uint AVOpenMicEx(string deviceID);

        [DllImport("vie_voe_api", EntryPoint = "AVSwitchCamEx")]
        public static extern uint AVSwitchCamEx(string deviceID, uint channelID, IntPtr window);

        /// <summary>
        /// 用ID发送语音请求
        /// </summary>
        /// <param name="deviceID">语音ID</param>
        /// <param name="channelID">语音通道标识</param>
        /// <returns>成功失败</returns>
        [DllImport("vie_voe_api", EntryPoint = "AVRequestVoiceEx")]
        public static extern byte AVRequestVoiceEx(string deviceID, uint channelID);

        /// <summary>
        /// 设置本端是否播放远端音频
        /// </summary>
        /// <param name="mute">是否播放</param>
        [DllImport("vie_voe_api", EntryPoint = "AVTrackPlay")]
        public static extern void AVTrackPlay(bool mute);

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="data">数据</param>
        /// <param name="success">成功失败</param>
        public void OnEvent(int eventType, uint data, byte success)
        {
            // Dispatches native media events by type; event types not listed here are ignored.
            switch (eventType)
            {
                case (int)MediaEvent.AV_EVENT_CONNECT:
                    // Only a success byte of 1 counts as connected; any other value returns to
                    // idle so that Connect will call AVConnect again.
                    if (success == 1)
                        _status = 2;
                    else
                        _status = 0;

                    if (this.OnMeidaConnect != null)
                        this.OnMeidaConnect(success == 1 ? true : false);

                    break;

                case (int)MediaEvent.AV_EVENT_DISCONNECT:
                    _status = 0;
                    // Resetting LocalComputer to -1 devices and 0 channels lets OpenCamera,
                    // OpenMic and OpenDeskShare pass their guards on the next connection.
                    Define.Instance.LocalComputer.Init();
                    if (this.OnMeidaDisconnect != null)
                        this.OnMeidaDisconnect();

                    break;

                // Request and acknowledgement events are routed by the success byte to the success
                // or error event, passing the native data value on unchanged.
                case (int)MediaEvent.AV_EVENT_VIDEO_REQ:
                case (int)MediaEvent.AV_EVENT_VIDEO_ACK:
                case (int)MediaEvent.AV_EVENT_VOICE_REQ:
                case (int)MediaEvent.AV_EVENT_VOICE_ACK://有变化
                    if (success == 1 && OnMediaEventSuccess != null)
                    {
                        OnMediaEventSuccess((MediaEvent)eventType, data);
                    }
                    else
                    {
                        if (this.OnMediaEventError != null)
                            this.OnMediaEventError((MediaEvent)eventType, data);
                    }
                    break;

                // Refusal events always go to the success handler; the success byte is not
                // examined.
                case (int)MediaEvent.AV_EVENT_VIDEO_REF:
                case (int)MediaEvent.AV_EVENT_VOICE_REF://没有变化
                    if (this.OnMediaEventSuccess != null)
                        this.OnMediaEventSuccess((MediaEvent)eventType, data);
                    break;
            }
        }

        /// <summary>
        /// USB摄像头事件
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="deviceID">摄像头ID</param>
        public void OnUsbCamEvent(int eventType, IntPtr deviceID)
        {
            // The native ANSI string is copied into managed text and lower-cased, so subscribers
            // always receive a lower-case ID.
            string id = Marshal.PtrToStringAnsi(deviceID).ToLower();
            if (this.OnUSBDeviceChanged != null)
            {
                // Other USB event types are dropped without notice.
                if (eventType == (int)MediaEvent.AV_EVENT_DEVICE_ADD || eventType == (int)MediaEvent.AV_EVENT_DEVICE_REMOVE)
                {
                    this.OnUSBDeviceChanged((MediaEvent)eventType, id);
                }
            }
        }

        /// <summary>
        /// First access builds the worker, whose constructor initialises the native library, fills
        /// the device lists and starts polling; later calls return the same object until
        /// ReleaseInstance clears it.
        /// </summary>
        public static MediaWorker Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new MediaWorker();

                return _instance;
            }
        }

        public static void ReleaseInstance()
        {
            // Does nothing when no instance exists, so a second call in a row has no effect.
            if(_instance!=null)
            {
                _instance.Uninit();
                // Clearing the field lets the next Instance access create a new worker, whose Init
                // blocks on _releaseDone until this release finishes.
                _instance=null;
            }
        }

        /// <summary>
        /// Returns without waiting for the native release; event subscribers and the Define device
        /// lists are left as they are.
        /// </summary>
        public void Uninit()
        {
            // 停止并清理定时器
            if (_timer != null)
                _timer.Stop();
            // With the reference dropped, polling only resumes through a new instance's Init.
            _timer = null;

            // 开启一个线程池线程，执行后台操作
            BackgroundWorker man = new BackgroundWorker();
            man.DoWork += new DoWorkEventHandler(Worker_DoWork);
            // Reset happens before the worker starts, so any Init that runs from now on waits for
            // this release.
            _releaseDone.Reset();
            // AVRelease runs on a thread-pool thread, so the caller is not blocked by it.
            man.RunWorkerAsync();
        }
        
        /// <summary>
        /// Runs on the BackgroundWorker's thread-pool thread, away from the thread that called
        /// Uninit.
        /// </summary>
        private void Worker_DoWork(object sender,DoWorkEventArgs e)
        {
            try
            {
                // Any exception from the release is logged and swallowed; the release is not
                // retried.
                AVRelease();//可能有崩溃问题
                
            }
            catch(AccessViolationException ex)
            {
                Loger.Error(ex);
            }
            catch(Exception ex)
            {
                Loger.Error(ex);
            }
            finally
            {
                // Signalling in finally keeps a later Init from waiting forever even when
                // AVRelease throws.
                _releaseDone.Set();
            }
        }

        /// <summary>
        /// A pending connection with status 1 reads as not connected.
        /// </summary>
        public bool IsConnect
        {
            get { return _status == 2; }
        }

        /// <summary>
        /// Returns true in every path; the real outcome arrives later through OnMeidaConnect.
        /// Calling it while already connected does nothing.
        /// </summary>
        public bool Connect(string ip, uint port)
        {
            if (!IsConnect)
            {
                lock(_connectLock)
                {
                    // Checked again inside the lock because another thread may have changed the
                    // state between the first check and taking the lock.
                    if (!IsConnect)
                    {
                        // Status 1 is set before the native call; it becomes 2 or 0 only when
                        // OnEvent receives the connect event.
                        this._status = 1;
                        // The returned session is kept so that Disconnect can pass it back to
                        // AVDisconnect.
                        this._session = AVConnect(ip, port, 1);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only a completed connection is torn down; while status is 0 or 1 this does nothing.
        /// </summary>
        public void Disconnect()
        {
            if (this._status == 2)
            {
                // LocalComputer is not reset here; that happens only in OnEvent when the native
                // disconnect event arrives.
                AVDisconnect(this._session, 1);
                this._session = 0;
                this._status = 0;
            }
        }

        public void SetMicValue(int value)
        {
            AVSetMicVolume(value);
        }

        public void SetSpeakerValue(int value)
        {
            AVSetSpeakerVolume(value);
        }

        /// <summary>
        /// Reads the native level into the ref argument instead of returning it; GetSpeakerValue
        /// works the same way.
        /// </summary>
        public void GetMicValue(ref int value)
        {
            value = AVGetMicVolume();
        }

        public void GetSpeakerValue(ref int value)
        {
            value = AVGetSpeakerVolume();
        }

        /// <summary>
        /// Rebuilds only the camera list; the selection in Define.Instance.SelectedDevice is left
        /// unchanged until UpdateDefaultCam runs.
        /// </summary>
        public void RefreshCamList()
        {
            InitCameraDevice();
        }

        /// <summary>
        /// Re-picks the defaults for both the camera and the microphone, not only the camera.
        /// </summary>
        public void UpdateDefaultCam()
        {
            SetDefalutDevice();
        }

        /// <summary>
        /// 打开摄像头
        /// </summary>
        /// <param name="hWnd">控件句柄</param>
        /// <param name="video">视频标识</param>
        /// <returns>成功失败</returns>
        public bool OpenCamera(IntPtr hWnd, ref uint video)
        {
            // Fails unless connected and no camera is recorded as open, so CloseCamera must run
            // before a second open.
            if (this._status != 2 ||
                Define.Instance.LocalComputer.VideoDevice != -1 ||
                Define.Instance.LocalComputer.VideoChannel != 0 )
            {
                return false;
            }

            //摄像头打开顺序按选择打开，只打开一个
            SelectedDeviceInfo selectDevice = Define.Instance.SelectedDevice;

            // Needs a selected camera index of 0 or more and a non-empty name; the camera is then
            // opened by its ID string, not by that index.
            if (selectDevice != null && selectDevice.VideoDevice > -1 && !string.IsNullOrEmpty(selectDevice.VideoDeviceName))
            {
                //打开ID
                video = AVOpenCameraEx(selectDevice.VideoDeviceID, (uint)selectDevice.Width, (uint)selectDevice.Height, (uint)selectDevice.VideoRate, hWnd);
                // Native returns of 0 and 0xFFFFFFFF both mean failure; on failure nothing is
                // recorded, though video still holds the returned value.
                if (video != 0 & video != 0xFFFFFFFF)
                {
                    // The enumeration index is stored because CloseCamera later passes it to
                    // AVCloseCamera.
                    Define.Instance.LocalComputer.VideoDevice = selectDevice.VideoDevice;
                    Define.Instance.LocalComputer.VideoChannel = video;
                    return true;
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// 关闭摄像头
        /// </summary>
        /// <param name="video">视频标识</param>
        /// <returns>成功失败</returns>
        public bool CloseCamera(uint video)
        {
            // Acts only when OpenCamera recorded a camera; the native close gets the channel
            // passed in, not the stored one.
            if (Define.Instance.LocalComputer.VideoDevice != -1)
            {
                AVCloseCamera(Define.Instance.LocalComputer.VideoDevice, video);
                Define.Instance.LocalComputer.VideoDevice = -1;
                Define.Instance.LocalComputer.VideoChannel = 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 打开桌面共享
        /// </summary>
        /// <param name="hWnd">桌面共享句柄</param>
        /// <param name="deskChannel">桌面共享标识</param>
        /// <returns>成功失败</returns>
        public bool OpenDeskShare(IntPtr hWnd, ref uint deskChannel)
        {
            // Same connection and single-open guards as OpenCamera, applied to the desktop-sharing
            // slot.
            if (2 != this._status ||
                -1 != Define.Instance.LocalComputer.DeskDevice ||
                Define.Instance.LocalComputer.DeskChannel != 0)
            {
                return false;
            }

            // capid 0, viecapid -1 and type 1 go in; the structure is passed by reference, and its
            // viecapid after the call becomes DeskDevice.
            tDesktop tInfo = new tDesktop();
            tInfo.capid = 0;
            tInfo.viecapid = -1;
            tInfo.type = 1;

            deskChannel = AVOpenScreen(ref tInfo, hWnd, 1);
            // 0 and 0xFFFFFFFF are treated as failure, as for cameras.
            if (deskChannel != 0 & 0xFFFFFFFF != deskChannel)
            {
                // CloseDeskShare acts only when this stored value is not -1.
                Define.Instance.LocalComputer.DeskDevice = tInfo.viecapid;
                Define.Instance.LocalComputer.DeskChannel = deskChannel;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes with the stored device value and the caller's channel, then clears both
        /// LocalComputer fields; returns false when nothing is recorded.
        /// </summary>
        public bool CloseDeskShare(uint deskChannel)
        {
            if (-1 != Define.Instance.LocalComputer.DeskDevice)
            {
                AVCloseScreen(Define.Instance.LocalComputer.DeskDevice, deskChannel);
                Define.Instance.LocalComputer.DeskDevice = -1;
                Define.Instance.LocalComputer.DeskChannel = 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 打开麦
        /// </summary>
        /// <param name="voice">音频标识</param>
        /// <returns>成功失败</returns>
        public bool OpenMic(ref uint voice)
        {
            // Same connection and single-open guards as OpenCamera, applied to the voice slot.
            if (this._status != 2 ||
                Define.Instance.LocalComputer.VoiceDevice != -1 ||
                Define.Instance.LocalComputer.VoiceChannel != 0)
            {
                return false;
            }

            SelectedDeviceInfo selectDevice = Define.Instance.SelectedDevice;

            // Needs a selected microphone index of 0 or more and a non-empty name.
            if (selectDevice != null && selectDevice.VoiceDevice > -1 && !string.IsNullOrEmpty(selectDevice.VoiceDeviceName))
            {
                // Unlike OpenCamera, the microphone is opened by its enumeration index rather than
                // an ID.
                voice = AVOpenMic(selectDevice.VoiceDevice);
                // 0 and 0xFFFFFFFF mean failure; the device and channel are recorded only on
                // success.
                if (voice != 0 && 0xFFFFFFFF != voice)
                {
                    Define.Instance.LocalComputer.VoiceDevice = selectDevice.VoiceDevice;
                    Define.Instance.LocalComputer.VoiceChannel = voice;
                    return true;
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// 关闭麦
        /// </summary>
        /// <param name="voice">音频标识</param>
        /// <returns>成功失败</returns>
        public bool CloseMic(uint voice)
        {
            // The native close gets the caller's channel; the stored channel is only cleared.
            if (Define.Instance.LocalComputer.VoiceDevice != -1)
            {
                AVCloseMic(voice);
                Define.Instance.LocalComputer.VoiceDevice = -1;
                Define.Instance.LocalComputer.VoiceChannel = 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 发送视频请求
        /// </summary>
        /// <param name="video">视频标识</param>
        /// <param name="hWnd">窗口句柄</param>
        /// <returns>成功失败</returns>
        public bool RequestVideo(uint video, IntPtr hWnd)
        {
            // Only a native result of 1 counts as success.
            if (AVRequestVideo(video, hWnd) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拒绝视频请求
        /// </summary>
        /// <param name="video">视频标识</param>
        /// <returns>成功失败</returns>
        public bool RefuseVideo(uint video)
        {
            // Returns true whatever happens natively, since the native call reports no result.
            AVRefuseVideo(video);
            return true;
        }


        /// <summary>
        /// 发送语音请求
        /// </summary>
        /// <param name="voice">语音标识</param>
        /// <returns>成功失败</returns>
        public bool RequestVoice(uint voice)
        {
            // Only a native result of 1 counts as success.
            if (AVRequestVoice(voice) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拒绝语音请求
        /// </summary>
        /// <param name="voice">语音标识</param>
        /// <returns>成功失败</returns>
        public bool RefuseVoice(uint voice)
        {
            // Always returns true; the native call reports no result.
            AVRefuseVoice(voice);
            return true;
        }

        /// <summary>
        /// 静音
        /// </summary>
        /// <param name="mute">true忙碌状态静音其他时候取消静音false取消静音true静音</param>
        public void AVAudioMute(Boolean mute)
        {
            // Resolves to the native (uint, bool) overload and uses the channel stored by OpenMic;
            // with no microphone open that channel is 0.
            AVAudioMute(Define.Instance.LocalComputer.VoiceChannel, mute);
        }

        /// <summary>
        /// Passes the flag straight to the native AVTrackPlay.
        /// </summary>
        public void SetTrackPlay(Boolean mute)
        {
            AVTrackPlay(mute);
        }
        /// <summary>
        /// 改变窗口
        /// </summary>
        /// <param name="video">视频标识</param>
        /// <param name="hWnd">窗口句柄</param>
        /// <param name="isLocal">本地远程</param>
        public void ChangeWin(uint video, IntPtr hWnd, bool isLocal)
        {
            // The native call takes a byte flag: 1 for the local view, 0 for a remote one.
            byte local = 0;
            if (isLocal)
            {
                local = 1;
            }
            else
            {
                local = 0;
            }
            // The native success byte is ignored.
            AVChangeWin(video, hWnd, local);
        }

        #endregion 方法

        /// <summary>
        /// 初始化
        /// </summary>
        private MediaWorker()
        {
            // Runs the full setup; a missing native library leaves the object created but without
            // enumeration or polling.
            Init();
        }

        private void Init()
        {
            try
            {
                //摄像头回调机制

                this.Callback = new MEDIA_RECV_CB(OnEvent);
                // Both delegates are held in fields so they stay reachable while native code keeps
                // their function pointers.
                this.USBCallback = new USB_CAM_CB(OnUsbCamEvent);
                // Blocks until any AVRelease queued by an earlier Uninit has finished; the event
                // starts signalled, so the first instance does not wait.
                _releaseDone.WaitOne();
                AVInitialize(this.Callback, this.USBCallback);
                this._status = 0;
                // Cameras and microphones are enumerated before defaults are chosen, because
                // SetDefalutDevice reads both lists.
                InitCameraDevice();
                InitMicDevice();
                SetDefalutDevice();

                //打开状态检测定时器
                _timer = new System.Timers.Timer();
                // Five seconds between device checks.
                _timer.Interval = 5000.0;
                _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                _timer.Start();
            }
            catch (DllNotFoundException ex)
            {
                // Only DllNotFoundException is caught, and the user is told; any other exception
                // leaves the constructor and reaches the Instance caller.
                Loger.Error("缺少多人音视频依赖的程序集", ex);
                MessageBoxEx.Show("缺少多人音视频依赖的程序集。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 定时检测设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping before the checks and restarting afterwards keeps a slow check from
            // overlapping the next tick, since Elapsed runs on the thread pool.
            _timer.Stop();
            CheckDeviceState(DeviceTypeEnum.Camera);
            CheckDeviceState(DeviceTypeEnum.Mic);
            _timer.Start();
        }

        /// <summary>
        /// 初始化视频设备
        /// </summary>
        private void InitCameraDevice()
        {
            // Clearing first means the list always mirrors the latest native enumeration.
            Define.Instance.CameraSettingList.Clear();
            // 128-byte buffers are reused for every device; only the text up to the first zero
            // character is read from them.
            byte[] nameData = new byte[128];
            byte[] idData = new byte[128];
            //摄像头枚举
            int deviceCount = AVGetVideoDevNum();
            for (int i = 0; i < deviceCount; i++)
            {
                // A device whose info call fails is left out while later ones keep their native
                // index i, so list position and CameraDevice can differ.
                if (AVGetVideoDevInfoEx(i, nameData, idData) == 1)
                {
                    //名字
                    string deviceName = Encoding.UTF8.GetString(nameData);
                    // Keeps the text before the first '\0'; a buffer holding "Cam\0" followed by
                    // leftover bytes yields "Cam".
                    int end = deviceName.IndexOf('\0');
                    deviceName = deviceName.Substring(0, end);

                    //ID
                    string deviceID = Encoding.UTF8.GetString(idData);
                    end = deviceID.IndexOf('\0');
                    deviceID = deviceID.Substring(0, end);

                    CameraDeviceSetting cameraDevice = new CameraDeviceSetting();
                    cameraDevice.DeviceID = deviceID;
                    cameraDevice.CameraDevice = i;
                    cameraDevice.DeviceName = deviceName;

                    // Capabilities are queried per device index; any entry whose query returns -1
                    // is skipped.
                    int abilityCount = AVGetVideoAblityNum(i);

                    for (int j = 0; j < abilityCount; j++)
                    {
                        VideoCapbilityStruct ability = new VideoCapbilityStruct();

                        if (AVGetVideoAblity(i, j, ref ability) != -1)
                        {
                            // Only 320x240, 640x480, 1280x720 and 1920x1080 modes are kept, in
                            // native order; a camera with none of them is still listed, with an
                            // empty capability list.
                            if ((ability.height == 240u
                                && ability.width == 320u)
                                ||

                                (ability.height == 480u
                                && ability.width == 640u)
                                ||

                                (ability.height == 720u
                                && ability.width == 1280u)

                                ||

                                (ability.height == 1080u
                                && ability.width == 1920u))
                            {
                                cameraDevice.VideoCapbilityList.Add(ability);
                            }

                        }
                    }
                    Define.Instance.CameraSettingList.Add(cameraDevice);
                }
            }
        }

        /// <summary>
        /// 初始化音频设备
        /// </summary>
        private void InitMicDevice()
        {
            // Same clear-and-rebuild as for cameras, using one name buffer and no ID.
            Define.Instance.MicSettingList.Clear();

            byte[] byteData = new byte[128];

            int deviceCount = AVGetVoiceDevNum();
            for (int i = 0; i < deviceCount; i++)
            {
                // Devices whose info call does not return 1 are left out, so list position and
                // MicDevice can differ.
                if (AVGetVoiceDevInfo(i, byteData) == 1)
                {

                    string deviceName = Encoding.UTF8.GetString(byteData);

                    int end = deviceName.IndexOf('\0');
                    deviceName = deviceName.Substring(0, end);

                    MicDeviceSetting micDevcie = new MicDeviceSetting();

                    micDevcie.MicDevice = i;
                    // Microphone names are trimmed and camera names are not; CheckDeviceState
                    // compares selections against these stored forms.
                    micDevcie.DeviceName = deviceName.Trim();
                    Define.Instance.MicSettingList.Add(micDevcie);
                }
            }
        }

        /// <summary>
        /// 设置默认视频和音频设备
        /// </summary>
        private void SetDefalutDevice()
        {
            // Configured camera index from settings; a negative value or an empty camera list
            // clears the camera selection.
            int i = ConfigSystemManager.GetSettingsInstance.CameraDevice;
            if (Define.Instance.CameraSettingList.Count > 0
                && i >= 0)
            {
                int device = 0;
                // An index past the end falls back to the first camera: with three cameras, a
                // setting of 5 selects entry 0 and a setting of 1 selects entry 1.
                if (i <= Define.Instance.CameraSettingList.Count - 1)
                {
                    device = i;
                }
                Define.Instance.SelectedDevice.VideoDeviceID = Define.Instance.CameraSettingList[device].DeviceID;
                Define.Instance.SelectedDevice.VideoDevice = Define.Instance.CameraSettingList[device].CameraDevice;
                Define.Instance.SelectedDevice.VideoDeviceName = Define.Instance.CameraSettingList[device].DeviceName;

                // Width, height and rate come from the last kept capability; with 320x240 then
                // 640x480 kept, 640x480 and its maxRate are chosen. With none kept, the earlier
                // values stay.
                if (Define.Instance.CameraSettingList[device].VideoCapbilityList.Count > 0)
                {
                    Define.Instance.SelectedDevice.Width = (int)Define.Instance.CameraSettingList[device].VideoCapbilityList.Last().width;
                    Define.Instance.SelectedDevice.Height = (int)Define.Instance.CameraSettingList[device].VideoCapbilityList.Last().height;
                    Define.Instance.SelectedDevice.VideoRate = (int)Define.Instance.CameraSettingList[device].VideoCapbilityList.Last().maxRate;
                }
            }
            else
            {
                // Only the camera identity is cleared; width, height and rate keep their earlier
                // values.
                Define.Instance.SelectedDevice.VideoDevice = -1;
                Define.Instance.SelectedDevice.VideoDeviceID = string.Empty;
                Define.Instance.SelectedDevice.VideoDeviceName = string.Empty;
            }

            // The microphone default is always the first listed device; no configured index is
            // consulted.
            if (Define.Instance.MicSettingList.Count > 0)
            {
                Define.Instance.SelectedDevice.VoiceDevice = Define.Instance.MicSettingList[0].MicDevice;
                Define.Instance.SelectedDevice.VoiceDeviceName = Define.Instance.MicSettingList[0].DeviceName;
            }
            else
            {
                Define.Instance.SelectedDevice.VoiceDevice = -1;
                Define.Instance.SelectedDevice.VoiceDeviceName = string.Empty;
            }
        }

        /// <summary>
        /// 设备状态检测
        /// </summary>
        /// <param name="deviceType">设备类型</param>
        private void CheckDeviceState(DeviceTypeEnum deviceType)
        {
            // Stored counts are taken before re-enumeration and compared with the native count to
            // tell an addition from a removal.
            int deviceCount = 0;
            int existDevice = 0;
            if (deviceType == DeviceTypeEnum.Camera)
            {
                deviceCount = Define.Instance.CameraSettingList.Count;
                existDevice = AVGetVideoDevNum();
            }
            else
            {
                deviceCount = Define.Instance.MicSettingList.Count;
                existDevice = AVGetVoiceDevNum();
            }
            // Only a change in device count triggers any work; equal counts return at once,
            // without re-enumerating.
            if (( deviceType == DeviceTypeEnum.Camera && Define.Instance.CameraSettingList.Count == existDevice )
                || ( deviceType == DeviceTypeEnum.Mic && Define.Instance.MicSettingList.Count == existDevice )
                )
            {
                return;
            }

            DeviceStateEnum deviceState = DeviceStateEnum.Add;

            // More stored than present means a removal: 2 stored and 1 reported gives Remove.
            if (deviceCount > existDevice)
            {
                deviceState = DeviceStateEnum.Remove;
            }

            int count = 0;
            if (deviceType == DeviceTypeEnum.Camera)
            {
                InitCameraDevice();
                // Checks whether the selected device still appears with the same name and index
                // after re-enumeration.
                count = Define.Instance.CameraSettingList.Count(c => c.DeviceName == Define.Instance.SelectedDevice.VideoDeviceName && c.CameraDevice == Define.Instance.SelectedDevice.VideoDevice);
            }
            else
            {
                InitMicDevice();
                count = Define.Instance.MicSettingList.Count(c => c.DeviceName == Define.Instance.SelectedDevice.VoiceDeviceName && c.MicDevice == Define.Instance.SelectedDevice.VoiceDevice);
            }

            // When the selection has vanished, the defaults for both camera and microphone are
            // re-picked and the state becomes the Default variant; removing the selected second
            // camera of two yields RemoveAndDefault.
            if (count < 1)
            {
                SetDefalutDevice();
                if (deviceState == DeviceStateEnum.Add)
                {
                    deviceState = DeviceStateEnum.AddAndDefault;
                }
                else
                {
                    deviceState = DeviceStateEnum.RemoveAndDefault;
                }
            }


            // Raised for every count change, whether or not the selection changed.
            if (this.OnDeviceChanged != null)
            {
                this.OnDeviceChanged(deviceType, deviceState);
            }
        }
    }
}
