namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// Complete, Cancel, Error and None are the states that IFileTransfer.GetStatus describes as
    /// final.
    /// </summary>
    public enum FileTransferStatus
    {
        /// <summary>
        /// 准备状态
        /// </summary>
        Prepare = 0,
        /// <summary>
        /// 上传状态
        /// </summary>
        Uploading = 1,
        /// <summary>
        /// 下载状态
        /// </summary>
        Downloading = 2,
        /// <summary>
        /// 上传或下载已经完成
        /// </summary>
        Complete = 3,
        /// <summary>
        /// 上传或下载被取消
        /// </summary>
        Cancel = 4,
        /// <summary>
        /// 上传或下载失败
        /// </summary>
        Error = 5,
        /// <summary>
        /// 请求等待
        /// </summary>
        Repeat = 6,
        /// <summary>
        /// 请求不存在
        /// </summary>
        None = 7
    }
}
