namespace IMPP.Common
{
    /// <summary>
    /// 本地消息记录的消息类型，以名称存入消息表的 MsgType 列
    /// </summary>
    public enum MessageType
    {
        PERSON,
        IMG,
        FILE,
        FILE_INFO,
        FILE_SEND_OK,
        Folder,
        OFFLINE_FILE,
        VOICE,
        OFFLINE_VOICE,
        REPLYMESSAGE,
        SUPERMESSAGE
    }
}
