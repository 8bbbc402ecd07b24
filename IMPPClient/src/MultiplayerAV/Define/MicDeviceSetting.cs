namespace IMPP.Client.MultiplayerAV.Define
{
    /// <summary>
    /// 音频设置
    /// </summary>
    public class MicDeviceSetting
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 麦克风索引
        /// </summary>
        public int MicDevice { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public MicDeviceSetting()
        {
            DeviceName = string.Empty;
            // -1 until InitMicDevice stores the enumeration position that AVOpenMic receives.
            MicDevice = -1;
        }
    }
}
