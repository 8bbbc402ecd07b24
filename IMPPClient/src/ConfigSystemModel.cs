using System;

namespace IMPP.Client
{
    /// <summary>
    /// 基础配置文件
    /// </summary>
    [Serializable]
    public class ConfigSystemModel
    {
        #region 字段属性
        /// <summary>
        /// 快捷键设置(保存的字符)
        /// </summary>
        public string SendMsgKeyPress { get; set; }
        /// <summary>
        /// 部门配置文件同步时间
        /// </summary>
        public string UpdateSectionDate { get; set; }
        #endregion 字段属性

        #region 配置信息
        /// <summary>
        /// 文字字体
        /// </summary>
        public string Font { get; set; }
        /// <summary>
        /// 文字字号
        /// </summary>
        public float Size { get; set; }
        /// <summary>
        /// 文字样式(Regular-常规\Bold-粗体\Italic-斜体\Strikeout-删除线\Underline-下划线
        /// </summary>
        public string FontStyle { get; set; }
        /// <summary>
        /// 文字颜色（16进制表示）
        /// </summary>
        public string Color { get; set; }
        #endregion 配置信息

        #region 文件配置方法
        /// <summary>
        /// 文件保存路径
        /// </summary>
        public string SendFilePath
        {
            // Returns the empty string, not null, until a value is set, because the backing field
            // starts as string.Empty.
            get { return _SendFilePath; }
            // Stores the value as given, with no check. Assigning null here makes later reads
            // return null.
            set { _SendFilePath = value; }
        }
        /// <summary>
        /// 文件大小(MB)
        /// </summary>
        public int SendFileSize { get; set; }
        /// <summary>
        /// 是否使用发送文件前二级配置
        /// </summary>
        public bool SendFileConf { get; set; }
        #endregion 文件配置方法

        #region 自动化设置

        /// <summary>
        /// 自动离开的状态（离开、离线、忙碌、在线）
        /// </summary>
        public string AutoStatus { get; set; }

        /// <summary>
        /// 自动离开的时间
        /// </summary>
        public long AutoStatusTime { get; set; }

        /// <summary>
        /// 截屏时是否要将界面最小化
        /// </summary>
        public bool CutImageHideWindow { get; set; }

        /// <summary>
        /// 是否开启 开机自动运行
        /// </summary>
        public bool IsWinAutoRun { get; set; }

        /// <summary>
        /// 开启 自动登录时是否显示工作台
        /// </summary>
        public bool IsShowWorkbench { get; set; }

        /// <summary>
        /// 是否恢复工具栏聊天记录
        /// </summary>
        public bool IsRecoverChat { get; set; }

        /// <summary>
        /// 退出是否弹出提示框
        /// </summary>
        public bool IsExitPromptBox { get; set; }

        /// <summary>
        /// 退出系统是否退出工具板
        /// </summary>
        public bool IsExitPallet { get; set; }

        /// <summary>
        /// 截屏快捷键
        /// </summary>
        public string ScreenShotHotKey { get; set; }

        /// <summary>
        /// 截屏识字快捷键
        /// </summary>
        public string MegShotHotKey { get; set; }

        /// <summary>
        /// 截屏加锁快捷键
        /// </summary>
        public string LockShotHotKey { get; set; }
        #endregion 自动化设置

        #region 消息提示设置
          /// <summary>
        /// 个人消息最小化闪烁
        /// </summary>
        public bool MinHideFlag { get; set; }
        /// <summary>
        /// 个人消息路径
        /// </summary>
        public string PersonPath { get; set; }
        /// <summary>
        /// 个人消息是否开启
        /// </summary>
        public bool PersonEnable { get; set; }
        /// <summary>
        /// 群组消息路径
        /// </summary>
        public string GroupPath { get; set; }
        /// <summary>
        /// 群组消息是否开启
        /// </summary>
        public bool GroupEnable { get; set; }
        /// <summary>
        /// 系统信息路径
        /// </summary>
        public string SystemPath { get; set; }
        /// <summary>
        /// 系统信息是否开启
        /// </summary>
        public bool SystemEnable { get; set; }
        /// <summary>
        /// 音视频信息路径
        /// </summary>
        public string AudioVideoPath { get; set; }
        /// <summary>
        /// 音视频信息是否开启
        /// </summary>
        public bool AudioVideoEnable { get; set; }

        /// <summary>
        /// 全选状态
        /// </summary>
        public bool AllEnable { get; set; }

        #endregion 消息提示

        #region 音视频设置
        /// <summary>
        /// 选择录音设备
        /// </summary>
        public int LineInDevice { get; set; }

        /// <summary>
        /// 选择扬声器
        /// </summary>
        public int OutPutDevice { get; set; }

        /// <summary>
        /// 麦克风音量
        /// </summary>
        public int MicVolume { get; set; }

        /// <summary>
        /// 扬声器音量
        /// </summary>
        public int SpeakerVolume { get; set; }

        /// <summary>
        /// 摄像头设备ID
        /// </summary>
        public int CameraDevice { get; set; }
        #endregion 音视频设置

        #region 基础变量
        /// <summary>
        /// This starting value is also what remains after XML deserialization when the saved file
        /// has no SendFilePath element.
        /// </summary>
        private string _SendFilePath = string.Empty;
        #endregion 基础变量
    }
}
