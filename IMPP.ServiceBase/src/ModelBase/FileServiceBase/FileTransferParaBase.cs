/*
 * Common settings of one upload or download: host, port, domain, local path, buffer size, timeout
 * and a token, validated once in the constructor and read-only after. It also carries the
 * per-transfer notification event, so a caller subscribes on the parameter object and whichever
 * code runs the transfer raises progress and results through OnRaiseFileTransferNodity.
 */
using System;
using Utilities.Lib.Base.NLog;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件传输参数基类
    /// </summary>
    [Serializable]
    public abstract class FileTransferParaBase
    {
        /// <summary>
        /// 默认文件传输缓冲区大小,单位:字节,默认4096字节
        /// </summary>
        internal const int CACHESIZE = 4096;
        /// <summary>
        /// 默认超时时间,单位:毫秒,默认3600000毫秒,1小时
        /// </summary>
        internal const int TIMEOUT = 3600000;
        /// <summary>
        /// 获取服务端主机名称或IP地址
        /// </summary>
        public string Host { get; private set; }
        /// <summary>
        /// 获取服务端端口
        /// </summary>
        public int Port { get; private set; }
        /// <summary>
        /// 获取文件传输域
        /// </summary>
        public string Domain
        {
            get;
            private set;
        }
        /// <summary>
        /// 获取本地文件路径
        /// </summary>
        public string LocalFilePath { get; private set; }
        /// <summary>
        /// 获取文件传输缓冲区大小,单位:字节,默认4096字节
        /// </summary>
        public int CacheSize { get; private set; }
        /// <summary>
        /// 获取请求超时时间,单位:毫秒
        /// </summary>
        public int Timeout { get; private set; }
        /// <summary>
        /// token。该值为Service生成，Portal node不会使用，仅透传
        /// </summary>
        public string Token {
            get;
            private set;
        }

        /// <summary>
        /// Backing delegate for FileTransferNodity; the explicit add and remove only forward to it.
        /// </summary>
        private event EventHandler<FileTransferNodityArgs> _fileTransferNodity;

        /// <summary>
        /// 文件请求通知事件
        /// </summary>
        public event EventHandler<FileTransferNodityArgs> FileTransferNodity
        {
            add { this._fileTransferNodity += value; }
            remove { this._fileTransferNodity -= value; }
        }

        /// <summary>
        /// 触发请求通知事件
        /// </summary>
        public void OnRaiseFileTransferNodity(FileTransferNodityArgs args)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot leave a null to invoke.
            EventHandler<FileTransferNodityArgs> temp = this._fileTransferNodity;
            if (temp != null)
            {
                // Any exception from a handler is logged and swallowed, so a failing subscriber
                // never reaches the transfer code that raised the event; later handlers in the
                // chain are skipped once one throws.
                try
                {
                    temp(this, args);
                }
                catch (NullReferenceException e)
                {
                    Loger.Error(e);
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="host">服务端主机名称或IP地址,不能为空或null或全空格</param>
        /// <param name="port">服务端服务端口</param>
        /// <param name="domain">文件传输域</param>
        /// <param name="localFilePath">本地文件路径,不能为空或null或全空格</param>
        /// <param name="cacheSize">文件传输缓冲区大小,单位:字节,默认4096字节</param>
        /// <param name="timeout">超时时间,单位:毫秒,默认3600000毫秒,1小时</param>
        /// <param name="token">token。该值为Service生成，Portal node不会使用，仅透传</param>
        /// <exception cref="ArgumentNullException">host指向空</exception>
        /// <exception cref="ArgumentOutOfRangeException">cacheSize小于1</exception>
        /// <exception cref="ArgumentNullException">localFilePath指向空</exception>
        /// <exception cref="ArgumentException">timeout小于0</exception>
        public FileTransferParaBase(string host, ushort port, string domain, string localFilePath, int cacheSize, int timeout, string token)
        {
            // Checks run in this order, so with both host and localFilePath blank the host error
            // is thrown first; a zero timeout passes.
            if (string.IsNullOrWhiteSpace(host))
            {
                throw new ArgumentNullException("host", "服务端主机名称或IP不能空或null或全空格");
            }
            // A buffer of 1 byte is the smallest accepted; 0 or negative throws.
            if (cacheSize < 1)
            {
                throw new ArgumentOutOfRangeException("cacheSize", string.Format("文件传输缓冲区大小不能小于1,值{0}无效", cacheSize));
            }
            if (string.IsNullOrWhiteSpace(localFilePath))
            {
                throw new ArgumentNullException("localFilePath", "本地文件存放路径不能空或null或全空格");
            }
            if (timeout < 0)
            {
                throw new ArgumentException("超时时间不能为负数", "timeout ");
            }
            // Null becomes the empty string so Token is never null afterwards; whitespace tokens
            // are kept as given.
            if (token == null)
            {
                token = string.Empty;
            }

            // Domain is stored without any check and may be null or empty.
            this.Domain = domain;
            this.Host = host;
            // The ushort port widens to int, so Port is always in 0 to 65535.
            this.Port = port;
            this.LocalFilePath = localFilePath;
            this.CacheSize = cacheSize;
            this.Timeout = timeout;
            this.Token = token;
        }
    }
}
