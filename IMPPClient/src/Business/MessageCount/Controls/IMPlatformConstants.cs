namespace IMPP.Client.Business.MessageCount.Controls
{
    /// <summary>
    /// 消息正文的前缀常量。
    /// </summary>
    public static class IMPlatformConstants
    {
        /// <summary>离线文件消息正文前缀</summary>
        public const string OFFLINE_FILE_TRANSFER = "OFFLINE_FILE_TRANSFER";

        /// <summary>离线语音消息正文前缀</summary>
        public const string OFFLINE_VOICE_TRANSFER = "OFFLINE_VOICE_TRANSFER";
    }

    /// <summary>
    /// 本地消息记录的类型标记（库中 MsgType 列的值）。
    /// </summary>
    public static class MSGTAG
    {
        /// <summary>单聊消息</summary>
        public const string PERSON = "PERSON";

        /// <summary>回复（引用）消息</summary>
        public const string REPLYMESSAGE = "REPLYMESSAGE";
    }
}
