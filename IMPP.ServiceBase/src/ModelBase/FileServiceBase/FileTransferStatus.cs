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
        None = 7,

        // The names below are the ones IMPP.Service (008) and the client use for the same states.
        /// <summary>
        /// 未设置（准备状态）
        /// </summary>
        Null = Prepare,
        /// <summary>
        /// 开始（准备状态）
        /// </summary>
        Start = Prepare,
        /// <summary>
        /// 初始化（准备状态）
        /// </summary>
        Initializing = Prepare,
        /// <summary>
        /// 上传中
        /// </summary>
        Loadding = Uploading,
        /// <summary>
        /// 上传中
        /// </summary>
        Transferring = Uploading,
        /// <summary>
        /// 下载中
        /// </summary>
        Downloadding = Downloading,
        /// <summary>
        /// 下载中
        /// </summary>
        Transfering = Downloading,
        /// <summary>
        /// 下载中
        /// </summary>
        Processing = Downloading,
        /// <summary>
        /// 下载中（已响应）
        /// </summary>
        Respond = Downloading,
        /// <summary>
        /// 成功完成
        /// </summary>
        Success = Complete,
        /// <summary>
        /// 完成
        /// </summary>
        Completed = Complete,
        /// <summary>
        /// 完成
        /// </summary>
        COMPLETED = Complete,
        /// <summary>
        /// 完成
        /// </summary>
        STATUS_COMPLETED = Complete,
        /// <summary>
        /// 完成
        /// </summary>
        TransferCompleted = Complete,
        /// <summary>
        /// 完成
        /// </summary>
        Finish = Complete,
        /// <summary>
        /// 完成
        /// </summary>
        Finished = Complete,
        /// <summary>
        /// 成功完成
        /// </summary>
        FinishSuccess = Complete,
        /// <summary>
        /// 成功完成
        /// </summary>
        Succeed = Complete,
        /// <summary>
        /// 成功完成
        /// </summary>
        EM_SUCCESS = Complete,
        /// <summary>
        /// 失败
        /// </summary>
        ERROR = Error,
        /// <summary>
        /// 失败
        /// </summary>
        Fault = Error,
        /// <summary>
        /// 失败（异常）
        /// </summary>
        Exception = Error,
        /// <summary>
        /// 请求不存在
        /// </summary>
        Invalid = None
    }
}
