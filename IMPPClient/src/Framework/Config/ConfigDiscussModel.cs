using IMPP.Client.Framework.Utils;
using System;
using System.Runtime.Serialization.Json;

namespace IMPP.Client.Framework.Config
{  
    /// <summary>
    /// 讨论组数据模型
    /// </summary>

    [Serializable]
    public class ConfigDiscussModel
    {
        /// <summary>
        /// 聊天类型1、单聊；2、多人聊天
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 聊天platformId
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 聊天名称
        /// </summary>
        public string ChatID { get; set; }
    }
}
