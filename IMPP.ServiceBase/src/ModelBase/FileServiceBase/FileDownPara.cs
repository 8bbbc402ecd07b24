using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件下载参数
    /// </summary>
    [Serializable]
    public class FileDownPara : FileTransferParaBase
    {
        /// <summary>
        /// 获取从服务器请求下载的文件ID
        /// </summary>
        public string FileID { get; private set; }

        /// <summary>
        /// 文件长度,当该值大于0时该值有效,需要服务端提前获取才有效,由请求器调用端设置
        /// </summary>
        public long FileLength { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="host">文件服务端主机名称或IP地址,不能为空或null或全空格</param>
        /// <param name="port"></param>
        /// <param name="domain"></param>
        /// <param name="localFilePath">本地文件路径,不能为空或null或全空格</param>
        /// <param name="fileID">获取从服务器请求下载的文件ID,不能为空或null或全空格</param>
        /// <param name="cacheSize">文件请求器传输缓冲区大小,默认大小4096字节</param>
        /// <param name="timeout">请求超时时间,单位:毫秒,默认超时3600000毫秒</param>
        /// <param name="fileLength">文件长度,当该值大于0时该值有效,需要服务端提前获取才有效,由请求器调用端设置</param>
        /// <param name="token">token。该值为Service生成，Portal node不会使用，仅透传</param>
        public FileDownPara(string host, ushort port, string domain, string localFilePath, string fileID, int cacheSize = CACHESIZE, int timeout = TIMEOUT, long fileLength = 0, string token = null)
            : base(host, port, domain, localFilePath, cacheSize, timeout, token)
        {
            // Blank or whitespace-only IDs are rejected as well as null, so a download always
            // names a file.
            if (string.IsNullOrWhiteSpace(fileID))
            {
                throw new ArgumentNullException("fileID", "文件ID不能空或null或全空格");
            }
            // The base constructor has already validated host, path, cache size and timeout by
            // this point.
            this.FileID = fileID;
            // Zero or negative values are stored as given; the length only counts when it is
            // greater than zero.
            this.FileLength = fileLength;
        }
    }
}
