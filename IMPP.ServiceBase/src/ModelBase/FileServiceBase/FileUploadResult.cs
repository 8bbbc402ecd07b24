using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件上传的结果
    /// </summary>
    [Serializable]
    public class FileUploadResult : FileTransferArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="status"></param>
        /// <param name="transferPara">文件传输参数</param>
        /// <param name="errorInfo">错误信息</param>
        /// <param name="fileID">文件唯一标识 </param>
        /// <param name="url">文件的url</param>
        public FileUploadResult(FileTransferStatus status, FileTransferParaBase transferPara, TransferErrorInfo errorInfo, string fileID, string url)
            : base(status, transferPara, errorInfo)
        {
            // The file ID and URL are stored unchecked and may be null, for example when the
            // upload failed.
            this.FileID = fileID;
            this.Url = url;
        }

        /// <summary>
        /// 文件唯一标识
        /// </summary>
        public string FileID { get; private set; }
        /// <summary>
        /// 文件的url
        /// </summary>
        public string Url { get; private set; }
    }
}
