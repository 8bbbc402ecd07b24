using System.IO;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件上传参数
    /// </summary>
    [System.Serializable]
    public class FileUploadPara : FileTransferParaBase
    {
        /// <summary>
        /// 获取是否为图片文件
        /// </summary>
        public bool IsImg { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="host">文件服务端主机名称或IP地址,不能为空或null或全空格</param>
        /// <param name="port"></param>
        /// <param name="domain"></param>
        /// <param name="localFilePath">本地文件路径,不能为空或null或全空格</param>
        /// <param name="cacheSize">文件请求器传输缓冲区大小,默认大小4096字节</param>
        /// <param name="timeout">请求超时时间,单位:毫秒,默认超时3600000毫秒</param>
        /// <param name="isImg">是否为图片文件,true表示是图片，false表示不是图片</param>
        /// <param name="token">token。该值为Service生成，Portal node不会使用，仅透传</param>
        /// <exception cref="System.IO.FileNotFoundException">localFilePath指向的文件不存在</exception>
        public FileUploadPara(string host, ushort port, string domain, string localFilePath, int cacheSize, int timeout, bool isImg, string token = null)
            : base(host, port, domain, localFilePath, cacheSize, timeout, token)
        {
            // The base checks that the path is not blank, and this adds that the file exists when
            // the object is built. The file can still be removed before the upload runs.
            if (!File.Exists(localFilePath))
            {
                throw new FileNotFoundException("上传的文件不存在", localFilePath);
            }
            this.IsImg = isImg;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="host">文件服务端主机名称或IP地址,不能为空或null或全空格</param>
        /// <param name="port">端口</param>
        /// <param name="domain"></param>
        /// <param name="localFilePath">本地文件路径,不能为空或null或全空格</param>
        /// <param name="isImg">是否为图片文件,true表示是图片，false表示不是图片</param>
        public FileUploadPara(string host, ushort port, string domain, string localFilePath, bool isImg)
            : this(host, port, domain, localFilePath, CACHESIZE, TIMEOUT, isImg, null)
        {
        }
    }
}
