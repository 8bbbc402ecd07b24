namespace IMPP.Client.MultiplayerAV.Define
{
    /// <summary>
    /// 本地终端的配置
    /// </summary>
    public class LocalComputer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LocalComputer()
        {
            // Starts in the all-closed state.
            this.Init();
        }

        /// <summary>
        /// 配置初始化
        /// </summary>
        public void Init()
        {
            // -1 for a device and 0 for a channel mean nothing is open. MediaWorker's Open methods
            // require both before opening, and OnEvent calls this on disconnect.
            this.Session = -1;//会话ID
            this.VideoDevice = -1;//视频设备ID
            this.VoiceDevice = -1;//语音设备ID
            this.DeskDevice = -1;//桌面分享设备ID
            this.VideoChannel = 0;//视频通道ID
            this.VoiceChannel = 0;//语音通道ID
            this.DeskChannel = 0;//桌面共享通道ID
        }

        /// <summary>
        /// 会话即呼叫ID
        /// </summary>
        public int Session { get; set; }
        /// <summary>
        /// 视频设备ID
        /// </summary>
        public int VideoDevice { get; set; }
        /// <summary>
        /// 语音设备ID
        /// </summary>
        public int VoiceDevice { get; set; }
        /// <summary>
        /// 桌面分享设备ID
        /// </summary>
        public int DeskDevice { get; set; }
        /// <summary>
        /// 视频通道ID，
        /// 同一个通知至多你一个视频产生
        /// </summary>
        public uint VideoChannel { get; set; }
        /// <summary>
        /// 语音通道ID
        /// 同一个通知至多只能有一个语音产生
        /// </summary>
        public uint VoiceChannel { get; set; }
        /// <summary>
        /// 桌面共享通道ID
        /// 同一个通知至多只能有一个桌面共享
        /// </summary>
        public uint DeskChannel { get; set; }
    }
}
