namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// A stored plugin message. MessageXml holds the raw stanza and MessageBody holds the text
    /// taken from it.
    /// </summary>
    public class tblPluginMsg
    {
        /// <summary>
        /// Id消息主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// PluginId插件标识
        /// </summary>
        public string PluginId { get; set; }

        /// <summary>
        /// RecvPersonId接收人Jid
        /// </summary>
        public string RecvPersonId { get; set; }

        /// <summary>
        /// 消息的具体文本消息
        /// </summary>
        public string MessageBody { get; set; }

        /// <summary>
        /// 消息XML
        /// </summary>
        public string MessageXml { get; set; }

        /// <summary>
        /// 消息版本
        /// </summary>
        public string MsgVersion { get; set; }

        /// <summary>
        /// 消息读取状态（0：未读；1：已读）
        /// </summary>
        public string MsgReadStatus { get; set; }
    }
}
