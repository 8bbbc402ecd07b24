using IMPP.Client.Framework.Utils;
using System;
using System.Runtime.Serialization.Json;
using System.Drawing;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// 聊天窗口大小配置
    /// </summary>
    [Serializable]
    public class ConfigChatSizeModel
    {
        /// <summary>
        /// 聊天类型1、单聊；2、多人聊天
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 聊天platformId
        /// </summary>
        public string domain { get; set; }

        /// <summary>
        /// 聊天名称
        /// </summary>
        public string chatId { get; set; }

        /// <summary>
        /// 窗口位置
        /// </summary>
        public Point location { get; set; }

        /// <summary>
        /// 窗口大小
        /// </summary>
        public Size size { get; set; }
    }
}
