/*
 * Pairs file transfer parameters with a status that starts as Start and can be changed later; the
 * volatile field makes status writes from one thread visible to others.
 */
using IMPP.ServiceBase.ModelBase.FileServiceBase;

namespace IMPP.Service.Model.FileService
{

    /// <summary>
    /// 文件传输参数信息
    /// </summary>
    internal class TransferParaInfo
    {
        /// <summary>
        /// 参数信息
        /// </summary>
        public FileTransferParaBase Para { get; private set; }

        /// <summary>
        /// 当前状态
        /// </summary>
        public FileTransferStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// The constructor overwrites Null, so a new instance reports Start until its status is
        /// set.
        /// </summary>
        private volatile FileTransferStatus _status = FileTransferStatus.Null;

        public TransferParaInfo(FileTransferParaBase para)
        {
            Para = para;
            _status = FileTransferStatus.Start;
        }
    }
}
