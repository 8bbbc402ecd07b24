namespace IMPP.Client.MultiplayerAV.Define
{
    /// <summary>
    /// 设备选项设置
    /// </summary>
    public class SelectedDeviceInfo
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public SelectedDeviceInfo()
        {
            // An index of -1 means nothing is selected. The names and the ID start null, and
            // OpenCamera and OpenMic refuse a null or empty name. 640x480 and rate 0 stay until a
            // camera with a kept capability is selected.
            VoiceDevice = -1;
            VideoDevice = -1;
            VideoRate = 0;
            Width = 640;
            Height = 480;

        }

        /// <summary>
        /// 音频
        /// </summary>
        public int VoiceDevice { get; set; }

        /// <summary>
        /// 音频名称
        /// </summary>
        public string VoiceDeviceName { get; set; }

        /// <summary>
        /// 视频ID
        /// </summary>
        public string VideoDeviceID { get; set; }

        /// <summary>
        /// 视频
        /// </summary>
        public int VideoDevice { get; set; }

        /// <summary>
        /// 视频名称
        /// </summary>
        public string VideoDeviceName { get; set; }

        /// <summary>
        /// 帧率
        /// </summary>
        public int VideoRate { get; set; }

        /// <summary>
        /// 视频宽
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 视频高
        /// </summary>
        public int Height { get; set; }
    }
}
