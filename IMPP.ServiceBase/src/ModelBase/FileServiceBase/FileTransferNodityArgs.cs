/*
 * Event data for transfer notifications, adding an optional progress snapshot and an optional
 * nested result to the base status, parameters and error. Each public constructor fills at most
 * one of progress, error or result and leaves the others null, and all of them route through the
 * protected constructor.
 */
using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件传输通知的参数
    /// </summary>
    [Serializable]
    public class FileTransferNodityArgs : FileTransferArgs
    {
        /// <summary>
        /// 文件传输进度
        /// </summary>
        public TransferProgressInfo ProgressInfo { get; private set; }

        /// <summary>
        /// 文件传输结果
        /// </summary>
        public FileTransferArgs FileTransferResult { get; private set; }

        /// <summary>
        /// The cast picks the progress overload, since a bare null would match the progress, error
        /// and result overloads alike.
        /// </summary>
        public FileTransferNodityArgs(FileTransferStatus status, FileTransferParaBase transferPara)
            : this(status, transferPara, (TransferProgressInfo)null)
        { }

        public FileTransferNodityArgs(FileTransferStatus status, FileTransferParaBase transferPara, FileTransferArgs fileTransferResult)
            : this(status, transferPara, null, null, fileTransferResult)
        { }

        public FileTransferNodityArgs(FileTransferStatus status, FileTransferParaBase transferPara, TransferProgressInfo progressInfo)
            : this(status, transferPara, progressInfo, null, null)
        {

        }

        public FileTransferNodityArgs(FileTransferStatus status, FileTransferParaBase transferPara, TransferErrorInfo errorInfo)
            : this(status, transferPara, null, errorInfo, null)
        { }

        /// <summary>
        /// Subclasses may set all three at once; the error goes to the base class.
        /// </summary>
        protected FileTransferNodityArgs(FileTransferStatus status, FileTransferParaBase transferPara, TransferProgressInfo progressInfo, TransferErrorInfo errorInfo, FileTransferArgs fileTransferResult)
            : base(status, transferPara, errorInfo)
        {
            this.FileTransferResult = fileTransferResult;
            this.ProgressInfo = progressInfo;
        }
    }
}
