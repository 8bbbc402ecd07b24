using IMPP.ServiceBase.ModelBase.FileServiceBase;
using System;

namespace IMPP.ServiceBase.Interface
{
    /// <summary>
    /// 定义文件下载上传
    /// </summary>
    public interface IFileTransfer:IDisposable
    {
        /// <summary>
        /// 获取或设置文件上传最大并发数
        /// </summary>
        int FileUploadMaxCount { get; set; }
        /// <summary>
        /// 获取或设置文件下载最大并发数
        /// </summary>
        int FileDownloadMaxCount { get; set; }

        /// <summary>
        /// 设置或获取 上传或者下载文件失败时,尝试多少次
        /// </summary>
        int RepeatCount { get; set; }

        /// <summary>
        /// 设置或获取 上传或者下载文件失败时,每次尝试时间间隔,单位:毫秒
        /// </summary>
        int RepeatInterval { get; set; }

        /// <summary>
        /// 获取等待上传(包含当前正在上传的)的任务总数
        /// </summary>
        int FileUploadCount { get; }
        /// <summary>
        /// 获取等待下载(包含当前正在下载的)的任务总数
        /// </summary>
        int FileDownloadCount { get; }

        /// <summary>
        /// 获取或设置文件传输进度变化的精度
        /// </summary>
        int Digits { get; set; }

        /// <summary>
        /// 获取或设置文件传输进度的偏移量,取值范围[0-100)
        /// </summary>
        float ProgressPercentOffset { get; set; }

        /// <summary>
        /// 获取文件传输的状态
        /// 当状态为Complete或Cancel或Error或None时,可以用于查看当前文件传输状态
        /// </summary>
        /// <exception cref="ObjectDisposedException">文件传输对象已经被释放</exception>
        FileTransferStatus GetStatus(FileTransferParaBase para);

        /// <summary>
        /// 取消该文件请求
        /// </summary>
        /// <exception cref="ObjectDisposedException">文件传输对象已经被释放</exception>
        /// <exception cref="ArgumentNullException">para指向null</exception>
        /// <exception cref="ArgumentException">para是不支持的类型</exception>
        void Cancel(FileTransferParaBase para);

        /// <summary>
        /// 文件同步上传
        /// </summary>
        /// <param name="para">文件上传参数</param>
        /// <returns>文件上传结果</returns>
        /// <exception cref="ObjectDisposedException">文件传输对象已经被释放</exception>
        /// <exception cref="ArgumentNullException">para指向null</exception>
        FileUploadResult FileUpload(FileUploadPara para);

        /// <summary>
        /// 文件异步上传
        /// </summary>
        /// <param name="para">文件上传参数</param>
        /// <exception cref="ObjectDisposedException">文件传输对象已经被释放</exception>
        /// <exception cref="ArgumentNullException">para指向null</exception>
        void AsynFileUpload(FileUploadPara para);

        /// <summary>
        /// 文件同步下载
        /// </summary>
        /// <param name="para">文件下载参数</param>
        /// <returns>文件下载结果</returns>
        /// <exception cref="ObjectDisposedException">文件传输对象已经被释放</exception>
        /// <exception cref="ArgumentNullException">para指向null</exception>
        FileDownloadResult FileDownload(FileDownPara para);

        /// <summary>
        /// 文件异步下载
        /// </summary>
        /// <param name="para">文件下载参数</param>
        /// <exception cref="ObjectDisposedException">文件传输对象已经被释放</exception>
        /// <exception cref="ArgumentNullException">para指向null</exception>
        void AsynFileDownload(FileDownPara para);
    }
}
