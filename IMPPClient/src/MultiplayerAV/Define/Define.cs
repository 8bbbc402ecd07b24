using System;
using System.Collections.Generic;

namespace IMPP.Client.MultiplayerAV.Define
{
    /// <summary>
    /// 主相关的定义
    /// </summary>
    public class Define
    {
        /// <summary>
        /// 静态实例
        /// </summary>
        private static Define _instance;

        /// <summary>
        /// 静态实例
        /// </summary>
        public static Define Instance
        {
            get
            {
                // Created on first access. Dispose only clears the static field, so the next
                // access builds a new instance with empty device lists and a reset LocalComputer.
                if (_instance == null)
                    _instance = new Define();
                return _instance;
            }
        }
        /// <summary>
        /// 本地终端参数配置
        /// </summary>
        public LocalComputer LocalComputer
        {
            get;
            set;
        }

        /// <summary>
        /// 设备设置项类
        /// </summary>
        public SelectedDeviceInfo SelectedDevice { get; set; }

        /// <summary>
        /// 摄像头设置列表
        /// </summary>
        public List<CameraDeviceSetting> CameraSettingList { get; set; }

        /// <summary>
        /// 麦克设备设置列表
        /// </summary>
        public List<MicDeviceSetting> MicSettingList { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        private Define()
        {
            // Every member is created here, so none is null after construction unless a setter
            // replaces it.
            this.LocalComputer = new LocalComputer();
            this.SelectedDevice = new SelectedDeviceInfo();
            this.CameraSettingList = new List<CameraDeviceSetting>();
            this.MicSettingList = new List<MicDeviceSetting>();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            _instance = null;
        }

        /// <summary>
        /// 常量
        /// </summary>
        public IntPtr NULL = new IntPtr(0);

        /// <summary>
        /// 最大帧率
        /// </summary>
        public const int MAX_RATE = 20;

        /// <summary>
        /// 最大包
        /// </summary>
        public const int MAX_PACKET = 10240;

        /// <summary>
        /// 不能打开任何摄像头
        /// </summary>
        public const int CAMERA_DISABLED = -2;
    }
}
