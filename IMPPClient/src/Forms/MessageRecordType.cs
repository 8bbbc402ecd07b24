namespace IMPP.Client.Forms
{
    /// <summary>
    /// 聊天记录窗口的页：全部消息记录，或只看超级消息。
    /// </summary>
    public enum MessageRecordType
    {
        All,
        SuperMessage
    }
}
