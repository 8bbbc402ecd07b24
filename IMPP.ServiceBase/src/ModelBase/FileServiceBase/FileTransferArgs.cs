/*
 * Base for transfer results and notifications: it stores a status, the parameters of the transfer
 * and optional error details, set once by the constructor and read-only after.
 */
using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 文件传输结果基类
    /// </summary>
    [Serializable]
    public abstract class FileTransferArgs : EventArgs
    {
        /// <summary>
        /// No argument is checked, so any of them, the parameters and error included, may be null.
        /// </summary>
        protected FileTransferArgs(FileTransferStatus status, FileTransferParaBase transferPara, TransferErrorInfo errorInfo)
        {
            this.Status = status;
            this.TransferPara = transferPara;
            this.ErrorInfo = errorInfo;
        }

        /// <summary>
        /// 文件传输状态
        /// </summary>
        public FileTransferStatus Status { get; private set; }
        /// <summary>
        /// 文件传输参数
        /// </summary>
        public FileTransferParaBase TransferPara { get; private set; }
        /// <summary>
        /// 出错信息
        /// </summary>
        public TransferErrorInfo ErrorInfo { get; private set; }
    }
}
