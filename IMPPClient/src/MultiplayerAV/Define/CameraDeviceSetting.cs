/*
 * Describes one enumerated camera: the native device ID string, its display name, its enumeration
 * index and the capture modes kept for it, starting from empty strings, index -1 and an empty
 * list.
 */
using System.Collections.Generic;

namespace IMPP.Client.MultiplayerAV.Define
{
    /// <summary>
    /// 视频设置类
    /// </summary>
    public class CameraDeviceSetting
    {
        public string DeviceID { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 摄像头索引
        /// </summary>
        public int CameraDevice { get; set; }

        /// <summary>
        /// 功能列表
        /// </summary>
        public List<VideoCapbilityStruct> VideoCapbilityList { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public CameraDeviceSetting()
        {
            this.DeviceID = string.Empty;
            this.DeviceName = string.Empty;
            // -1 stands for no index; InitCameraDevice replaces it with the native enumeration
            // position of the device.
            this.CameraDevice = -1;
            this.VideoCapbilityList = new List<VideoCapbilityStruct>();
        }
    }
}
