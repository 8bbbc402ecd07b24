namespace IMPP.Client.Business.ChatManager.AutoOpration.Classes
{
    /// <summary>
    /// 自动化运维标签
    /// </summary>
    public class AutoOprationMsg
    {
        /// <summary>
        /// 消息类型，无作用
        /// </summary>
        public string msgtype { get; set; }
        /// <summary>
        ///消息标题，无作用
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 消息主体文本内容
        /// </summary>
        public string[] content { get; set; }

        /// <summary>
        /// 自动化指令集合
        /// </summary>
        public AutoOprationCmd cmd { get; set; }

        /// <summary>
        /// 消息底部备注
        /// </summary>
        public string[] advice { get; set; }
    }
}
