namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 文件转发给一个联系人（或群）的发送状态。
    /// </summary>
    public enum FileSendState
    {
        NotStarted,
        Success,
        Failed
    }
}
