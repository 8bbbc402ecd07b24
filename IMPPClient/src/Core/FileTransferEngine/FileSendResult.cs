namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 一次文件转发的总结果。
    /// </summary>
    public enum FileSendResult
    {
        AllSuccess,
        PortionFailed,
        AllFailed
    }
}
