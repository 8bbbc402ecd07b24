namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 文件传输方向。
    /// </summary>
    public enum FileTransferMethod
    {
        None,
        Send,
        Receive
    }
}
