/*
 * Holds the outcome of a download; all state lives in the base class, and this type only adds
 * constructors.
 */
using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件下载的结果
    /// </summary>
    [Serializable]
    public class FileDownloadResult : FileTransferArgs
    {
        /// <summary>
        /// Leaves the error details null.
        /// </summary>
        public FileDownloadResult(FileTransferStatus status, FileTransferParaBase transferPara)
            : this(status, transferPara, null)
        { }

        public FileDownloadResult(FileTransferStatus status, FileTransferParaBase transferPara, TransferErrorInfo errorInfo)
            : base(status, transferPara, errorInfo)
        {
        }
    }
}
