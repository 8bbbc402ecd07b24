/*
 * Tracks one participant of a multi-user audio/video room: the member's JID, camera and microphone
 * device numbers, channel numbers for video, desktop sharing and voice, permission flags and the
 * member's state in the room. The constructor runs Init, which sets both devices to -1, the video
 * and voice channels to 0 and the state to WaitJoin. Before zeroing the video or voice channel,
 * Init passes it to MediaWorker.AVRefuseVoice if it is nonzero. SetDeviceAndChannel is where
 * device reports land: it marks the member Joined and routes the device and channel by device
 * type.
 */
using IMPP.Client.MultiplayerAV.Media;

namespace IMPP.Client.MultiplayerAV.AVRoom
{
    public class MemberInfo
    {
        private string _jid = string.Empty;

        private uint _videoChannel = 0;
        private uint _deskChannel = 0;
        private uint _voiceChannel = 0;

        /// <summary>
        /// -2 is only the value before Init runs. The Camera and Mic setters reject -2 and below,
        /// so once Init has set -1 these fields can't go back to -2.
        /// </summary>
        private int _camera = -2;
        private int _mic = -2;

        private MemberStateEnum _memberState = MemberStateEnum.WaitJoin;

        private bool _bannedSpeak = false;
        private bool _isBannedVideo = false;
        private bool _isSignIn = false;
        private bool _cameraJurisdiction = false;

        private string _rate;
        /// <summary>
        /// Order starts at -1, and Init does not reset it, so a member keeps its position across
        /// resets.
        /// </summary>
        private int _order = -1;
        private string _resource;

        /// <summary>
        /// 获取成员JID
        /// </summary>
        public string JID { get { return _jid; } }
        /// <summary>
        /// 成员使用的摄像头
        /// </summary>
        public int Camera 
        {
            get
            {
                return _camera;
            }
            set
            {
                // Values of -2 or less are dropped silently. For example, assigning -3 leaves the
                // previous device, such as -1, in place.
                if (value > -2)
                {
                    _camera = value;
                }
            }
        }

        public int Mic
        {
            get
            {
                return _mic;
            }
            set
            {
                // Same rule as Camera: only values above -2 are stored.
                if (value > -2)
                {
                    _mic = value;
                }
            }
        }

        /// <summary>
        /// 视频大头像
        /// </summary>
        public uint VideoChannel
        {
            get { return _videoChannel; }
            set { _videoChannel = value; }
        }

        /// <summary>
        /// 桌面分享
        /// </summary>
        public uint DeskChannel
        {
            get { return _deskChannel; }
            set { _deskChannel = value; }
        }

        /// <summary>
        /// 音频小头像
        /// </summary>
        public uint VoiceChannel
        {
            get { return _voiceChannel; }
            set { _voiceChannel = value; }
        }

        /// <summary>
        /// 成员于房间内的状态
        /// </summary>
        public MemberStateEnum MemberState
        {
            get { return _memberState; }
            // NotSet is ignored, so assigning it keeps the current state.
            set { if(value != MemberStateEnum.NotSet)
                _memberState = value; }
        }
        
        /// <summary>
        /// 禁止发言
        /// </summary>
        public bool BannedSpeak
        { 
            get{ return _bannedSpeak;}
            set { _bannedSpeak = value; }
        }
        /// <summary>
        /// 禁止视频
        /// </summary>
        public bool BannedVideo
        { 
            get{ return _isBannedVideo;}
            set { _isBannedVideo = value; }
        }

        /// <summary>
        /// 是否已经登录过。用来判断用户如果没有连接，是否显示其在线状态
        /// </summary>
        public bool IsSignIn
        {
            get { return _isSignIn; }
            set { _isSignIn = value; }
        }

        /// <summary>
        /// 摄像头权限
        /// </summary>
        public bool CameraJurisdiction
        {
            get { return _cameraJurisdiction; }
            set { _cameraJurisdiction = value; }
        }

        /// <summary>
        /// 线路
        /// </summary>
        public string Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        /// <summary>
        /// 成员出现的位置。 -1 表示在solution中位置未定
        /// </summary>
        public int Order
        { 
            get { return _order; }
            set { _order = value; }
        }

        public string Resource
        {
            get { return _resource; }
            set { _resource = value; }
        }
        
        public MemberInfo(string jid)
        {
            _jid = jid;
            Init();
        }

        /// <summary>
        /// 成员初始化
        /// </summary>
        public void Init()
        {
            _camera = -1;
            _mic = -1;

            // Only a nonzero channel is passed to MediaWorker.AVRefuseVoice; 0 is the value Init
            // leaves when there is no channel.
            if (_videoChannel > 0)
            {
                MediaWorker.AVRefuseVoice(_videoChannel);
            }
            _videoChannel = 0;

            if (_voiceChannel > 0)
            {
                MediaWorker.AVRefuseVoice(_voiceChannel);
            }
            _voiceChannel = 0;

            // DeskChannel, Rate, BannedSpeak, BannedVideo, IsSignIn and Order keep their values
            // through Init.
            _memberState = MemberStateEnum.WaitJoin;
            _cameraJurisdiction = false;
        }

        /// <summary>
        /// 根据DeviceType设置对应的设备对应的通道
        /// </summary>
        /// <param name="deviceTyp">摄像头 or 麦克风</param>
        /// <param name="device">设备ID</param>
        /// <param name="channel">通道参数</param>
        public void SetDeviceAndChannel(DeviceTypeEnum deviceTyp, int device, uint channel, string rate = "")
        {
            // This goes through the MemberState setter, so every report marks the member Joined,
            // even one whose device number the Camera or Mic setter rejects.
            MemberState = MemberStateEnum.Joined;
            if (deviceTyp == DeviceTypeEnum.Video)
            {
                // Camera uses its setter, so a device of -2 or below is ignored while the channel
                // and rate are still stored.
                Camera = device;
                VideoChannel =  channel;
                Rate = rate;
            }
            else if (deviceTyp == DeviceTypeEnum.Desk)
            {
                // Desk reports share the Camera field with Video, so a desktop report overwrites
                // the camera device number.
                Camera = device;
                DeskChannel =  channel;
                Rate = rate;
            }
            else
            {
                // Any device type other than Video or Desk is treated as the microphone, and Rate
                // is left unchanged for it.
                Mic = device;
                VoiceChannel =  channel;
            }
        }
    }
}
