/*
 * Uploads and downloads files over HTTP, either synchronously on the caller's thread or through
 * two background queues that start one worker thread per item, with a limit on how many run in
 * each direction. Both paths go through SyncFileTransfer, which calls Upload or Download again
 * while the result is Error, up to the retry setting. Upload streams a hand-built
 * multipart/form-data body in fixed-size chunks and parses the first line of the reply. Download
 * streams the response body into a local file. Each stage is reported through the parameter's
 * notify callback. While a transfer runs, its TransferParaInfo sits in a shared dictionary so
 * GetStatus and Cancel can reach it, and cancellation is cooperative, checked between chunks;
 * Dispose disposes both queues and the two events that gate worker start-up.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Threading;
using IMPP.Service.Model.FileService;
using IMPP.ServiceBase.Interface;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Utilities.Lib.Base.NExtend;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base.NStruct;
using Utilities.Lib.Base.NThreading;

namespace IMPP.Service.BLL
{
    /// <summary>
    /// 文件传输
    /// </summary>
    internal class FileTransfer : IFileTransfer, IDisposable
    {
        /// <summary>
        /// 正在上传的文件总数
        /// </summary>
        private int _fileUploadCount;

        /// <summary>
        /// 正在下载文件的总数
        /// </summary>
        private int _fileDownloadCount;

        /// <summary>
        /// 文件上传队列
        /// </summary>
        private readonly AsynQueue<TransferParaInfo> _fileUploadQueue = new AsynQueue<TransferParaInfo>("文件上传队列");

        /// <summary>
        /// 文件下载队列
        /// </summary>
        private readonly AsynQueue<TransferParaInfo> _fileDownloadQueue = new AsynQueue<TransferParaInfo>("文件下载队列");

        /// <summary>
        /// 正在上传或下载文件参数集合
        /// </summary>
        private readonly ConcurrentDictionary<FileTransferParaBase, TransferParaInfo> _fileTransferParas =
            new ConcurrentDictionary<FileTransferParaBase, TransferParaInfo>();

        /// <summary>
        /// 上传文件线程信号
        /// </summary>
        private readonly AutoResetEvent _uploadThreadsAutoResetEvent = new AutoResetEvent(false);

        /// <summary>
        ///     下载文件线程信号
        /// </summary>
        private readonly AutoResetEvent _downloadThreadsAutoResetEvent = new AutoResetEvent(false);

        /// <summary>
        ///     文件上传最大项数
        /// </summary>
        private int _fileUploadMaxCount = 5;

        /// <summary>
        ///     文件下载最大项数
        /// </summary>
        private int _fileDownloadMaxCount = 5;

        /// <summary>
        /// 上传或下载失败后的重试次数
        /// </summary>
        private int _repeatCount;

        /// <summary>
        /// 重试间隔时间
        /// </summary>
        private int _repeatInterval = 10;

        /// <summary>
        /// 进度百分比小数位数
        /// </summary>
        private int _digits = 2;

        /// <summary>
        /// 进度通知偏移值(缓存块的数据量占文件大小的百分比)
        /// </summary>
        private float _progressPercentOffset = 1;

        public FileTransfer()
        {
            // Handlers are assigned before Start, so they are in place when the queues begin
            // running; AsynFileUpload and AsynFileDownload only enqueue, and these two methods
            // take the items from there.
            _fileUploadQueue.ProcessAction = AsynQueueUpload;
            _fileDownloadQueue.ProcessAction = AsynQueueDownload;

            _fileUploadQueue.Start();
            _fileDownloadQueue.Start();

        }

        /// <summary>
        /// 文件异步队列下载
        /// </summary>
        /// <param name="transferParaInfo">文件传输参数信息</param>
        private void AsynQueueDownload(TransferParaInfo transferParaInfo)
        {
            // Starting the worker is guarded so a failure here is logged instead of escaping into
            // the queue's processing.
            try
            {
                // When running downloads have reached the limit, this blocks until a finished
                // worker signals the event, and only then starts another thread. With the default
                // limit of 5 and five downloads running, a sixth item waits here until one of them
                // ends.
                if (_fileDownloadCount >= _fileDownloadMaxCount)
                {
                    _downloadThreadsAutoResetEvent.WaitOne();
                }
                // Each download gets its own thread, named from a prefix and the local file name.
                // The counter goes up inside the thread and down after SyncFileTransfer returns,
                // so FileDownloadCount covers the whole transfer including retries.
                NThread.Start(token =>
                {
                    Interlocked.Increment(ref _fileDownloadCount);
                    SyncFileTransfer(transferParaInfo, false);
                    Interlocked.Decrement(ref _fileDownloadCount);

                    // Dispose disposes this event while a worker may still be finishing;
                    // signalling it then throws ObjectDisposedException, which is ignored here.
                    try
                    {
                        _downloadThreadsAutoResetEvent.Set();
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }).Name = "下载" + Path.GetFileName(transferParaInfo.Para.LocalFilePath);
            }
            //捕获处理异常
            catch (IOException ex)
            {
                // Both handlers only log: the item is dropped and SyncFileTransfer never runs for
                // it, so the caller gets no notification from this path.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        /// <summary>
        /// 文件异步队列上传
        /// </summary>
        /// <param name="transferParaInfo">文件传输参数信息</param>
        private void AsynQueueUpload(TransferParaInfo transferParaInfo)
        {
            // Same structure as AsynQueueDownload but with the upload counter, limit and event, so
            // uploads and downloads never wait on each other's slots.
            try
            {
                // Blocks on the upload event until a running upload finishes, when the upload
                // limit is already reached.
                if (_fileUploadCount >= _fileUploadMaxCount)
                {
                    _uploadThreadsAutoResetEvent.WaitOne();
                }
                // The upload thread is named from a prefix and the local file name; the counter
                // brackets the whole SyncFileTransfer call, retries included.
                NThread.Start(token =>
                {
                    Interlocked.Increment(ref _fileUploadCount);
                    SyncFileTransfer(transferParaInfo, true);
                    Interlocked.Decrement(ref _fileUploadCount);

                    // Tolerates Dispose having already disposed the event.
                    try
                    {
                        _uploadThreadsAutoResetEvent.Set();
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }).Name = "上传" + Path.GetFileName(transferParaInfo.Para.LocalFilePath);
            }
            //捕获处理异常
            catch (IOException ex)
            {
                // Errors in starting the thread are logged, and the queued item is lost without a
                // result.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        /// <summary>
        /// 文件上传最大项数
        /// </summary>
        public int FileUploadMaxCount
        {
            get { return _fileUploadMaxCount; }
            // Accepted range is 1 to 50. The value is read each time a queued upload is handed
            // out, so lowering it does not stop transfers that are already running.
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException(
                        string.Format("文件上传最大项数不能小于1,值{0}无效",
                            value));
                }
                if (value > 50)
                {
                    throw new ArgumentException(
                        string.Format("文件上传最大项数不能大于50,值{0}无效",
                            value));
                }
                _fileUploadMaxCount = value;
            }
        }

        /// <summary>
        /// 文件下载最大项数
        /// </summary>
        public int FileDownloadMaxCount
        {
            get { return _fileDownloadMaxCount; }
            // Same 1-to-50 range for downloads; AsynQueueDownload compares it with the running
            // count for each queued item.
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException(
                        string.Format("文件下载最大项数不能小于1,值{0}无效",
                            value));
                }
                if (value > 50)
                {
                    throw new ArgumentException(
                        string.Format("文件下载最大项数不能大于50,值{0}无效",
                            value));
                }
                _fileDownloadMaxCount = value;
            }
        }

        /// <summary>
        /// 正在上传的文件总数
        /// </summary>
        public int FileUploadCount
        {
            // Read without a lock while worker threads change it through Interlocked, so the value
            // is only a snapshot.
            get { return _fileUploadCount; }
        }

        /// <summary>
        /// 正在下载文件的总数
        /// </summary>
        public int FileDownloadCount
        {
            get { return _fileDownloadCount; }
        }

        /// <summary>
        /// 上传或下载失败后的重试次数
        /// </summary>
        public int RepeatCount
        {
            get { return _repeatCount; }
            // Range 0 to 50. SyncFileTransfer counts failed attempts and stops once the count
            // reaches this value, so 0 and 1 both mean a single attempt and 3 means at most three
            // attempts in total.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(
                        string.Format("上传或下载失败后的重试次数不能小于0,值{0}无效",
                            value));
                }
                if (value > 50)
                {
                    throw new ArgumentException(
                        string.Format("上传或下载失败后的重试次数不能大于50,值{0}无效",
                            value));
                }
                _repeatCount = value;
            }
        }

        /// <summary>
        /// 重试间隔时间
        /// </summary>
        public int RepeatInterval
        {
            get { return _repeatInterval; }
            // Milliseconds passed to Thread.Sleep between attempts. A value of 0 skips the pause,
            // and there is no upper limit.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(
                        string.Format("重试间隔时间不能小于0,值{0}无效",
                            value));
                }
                _repeatInterval = value;
            }
        }

        /// <summary>
        /// 文件进度百分比的小数位数默认2位
        /// </summary>
        public int Digits
        {
            get { return _digits; }
            // Number of decimals passed to Math.Round for progress percentages; with 2, a third of
            // a file is reported as 33.33.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(
                        string.Format("进度百分比小数位数不能小于0,值{0}无效",
                            value));
                }
                if (value > 10)
                {
                    throw new ArgumentException(
                        string.Format("进度百分比小数位数不能大于10,值{0}无效",
                            value));
                }
                _digits = value;
            }
        }

        /// <summary>
        /// 进度通知偏移值(缓存块的数据量占文件大小的百分比)
        /// </summary>
        public float ProgressPercentOffset
        {
            get { return _progressPercentOffset; }
            // A progress event fires only when the percentage has grown by strictly more than this
            // value since the last one reported. A value of 0 reports every increase; 100
            // suppresses every in-loop report, so a file of known size only gets the final 100
            // event.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(
                        string.Format("进度通知偏移值不能小于0,值{0}无效",
                            value));
                }
                if (value > 100)
                {
                    throw new ArgumentException(
                        string.Format("进度通知偏移值不能大于100,值{0}无效",
                            value));
                }
                _progressPercentOffset = value;
            }
        }

        /// <summary>
        /// 获取文件传输状态
        /// </summary>
        /// <param name="para">文件传输参数</param>
        /// <returns>传输状态</returns>
        public FileTransferStatus GetStatus(FileTransferParaBase para)
        {
            // Returns the live status only while Upload or Download is running for this parameter.
            // Entries are added when a transfer begins and removed in its finally block, so
            // queued, finished and unknown parameters all report Invalid.
            TransferParaInfo transferParaInfo;
            return _fileTransferParas.TryGetValue(para, out transferParaInfo)
                ? transferParaInfo.Status
                : FileTransferStatus.Invalid;
        }

        /// <summary>
        /// 取消文件传输（异步进行）
        /// </summary>
        /// <param name="para">文件传输参数</param>
        public void Cancel(FileTransferParaBase para)
        {
            TransferParaInfo transferParaInfo;
            // A running transfer is cancelled by changing its status. The upload or download loop
            // checks the status before each chunk, stops, and reports Cancel itself.
            if (_fileTransferParas.TryGetValue(para, out transferParaInfo))
            {
                transferParaInfo.Status = FileTransferStatus.Cancel;

                return;
            }
            // The transfer is not running yet, so the pending item is searched for in the queue
            // that matches the parameter type; any type other than FileUploadPara is searched for
            // in the download queue. If the parameter is in neither place, the call does nothing.
            var queue = (para is FileUploadPara)
                ? _fileUploadQueue
                : _fileDownloadQueue;
            // The SyncRoot lock is held for the whole scan, including the notification raised for
            // a match.
            lock (queue.SyncRoot)
            {
                //如果还是等待状态则直接通知对象
                foreach (TransferParaInfo info in queue)
                {
                    // Matching is by reference to the same parameter object, not by equal values.
                    if (!ReferenceEquals(info.Para, para))
                    {
                        continue;
                    }
                    // The item stays in the queue and the listener is told at once. When the item
                    // is dequeued later, Upload or Download sees Cancel first and returns a Cancel
                    // result without touching the network.
                    info.Status = FileTransferStatus.Cancel;
                    info.Para.OnRaiseFileTransferNodity(new FileTransferNodityArgs(info.Status, info.Para));
                    return;
                }
            }
        }

        /// <summary>
        /// 文件上传（同步进行）
        /// </summary>
        /// <param name="para">上传参数</param>
        /// <returns>文件上传结果</returns>
        public FileUploadResult FileUpload(FileUploadPara para)
        {
            if (para == null)
            {
                throw new ArgumentNullException("para");
            }

            // Runs on the caller's thread with retries, outside the queue and the concurrency
            // limit. Cancel can reach this transfer only after Upload has registered it.
            return SyncFileTransfer(new TransferParaInfo(para), true) as FileUploadResult;
        }

        /// <summary>
        /// 文件上传（异步进行）
        /// </summary>
        /// <param name="para">上传参数</param>
        public void AsynFileUpload(FileUploadPara para)
        {
            // Only enqueues; GetStatus reports Invalid for this parameter until a worker begins
            // the upload.
            _fileUploadQueue.Enqueue(new TransferParaInfo(para));
        }

        /// <summary>
        /// 文件下载（同步进行）
        /// </summary>
        /// <param name="para">下载参数</param>
        /// <returns>文件下载结果</returns>
        public FileDownloadResult FileDownload(FileDownPara para)
        {
            if (para == null)
            {
                throw new ArgumentNullException("para");
            }

            // Synchronous download on the caller's thread with retries, bypassing the download
            // limit.
            return SyncFileTransfer(new TransferParaInfo(para), false) as FileDownloadResult;
        }

        /// <summary>
        /// 文件下载（异步进行）
        /// </summary>
        /// <param name="para">下载参数</param>
        public void AsynFileDownload(FileDownPara para)
        {
            // Queued download, handed to AsynQueueDownload once the queue processes it.
            _fileDownloadQueue.Enqueue(new TransferParaInfo(para));
        }

        /// <summary>
        /// 文件传输（同步进行）
        /// </summary>
        /// <param name="transferParaInfo">文件传输参数信息</param>
        /// <param name="isUpload">true:上传 false:下载</param>
        /// <returns>文件传输结果</returns>
        private FileTransferArgs SyncFileTransfer(TransferParaInfo transferParaInfo, bool isUpload)
        {
            // Counts failed attempts only; successful or cancelled attempts end the loop before it
            // is used.
            var repeatCounter = 0;
            FileTransferArgs result = null;
            while (true)
            {
                // Each attempt reuses the same TransferParaInfo. After a failure its status is
                // Error, which Upload and Download do not treat as cancelled, so the next attempt
                // starts again from the beginning.
                if (isUpload)
                {
                    result = Upload(transferParaInfo);
                }
                else
                {
                    result = Download(transferParaInfo);
                }
                // Any result other than Error ends the loop at once, including Cancel and Invalid;
                // only Error is retried.
                if (result.Status != FileTransferStatus.Error)
                {
                    break;
                }
                repeatCounter++;
                //如果没有启用异常重试，或者达到重试的上限则退出循环
                if (repeatCounter >= _repeatCount)
                {
                    // Trace with _repeatCount = 2: the first failure makes the counter 1 and
                    // retries, the second makes it 2 and stops, so there are two attempts in all.
                    // With 0, the first failure stops the loop.
                    break;
                }
                //重试
                transferParaInfo.Para.OnRaiseFileTransferNodity(new FileTransferNodityArgs(FileTransferStatus.Repeat, transferParaInfo.Para));
                // Listeners have just been told about the Repeat; the pause runs on the
                // transferring thread, which for FileUpload and FileDownload is the caller's own
                // thread.
                if (_repeatInterval > 0)
                {
                    Thread.Sleep(_repeatInterval);
                }
            }
            // The last attempt's result is returned, so after retries run out the caller gets the
            // final Error with its error info.
            return result;
        }

        /// <summary>
        /// 文件上传（同步进行）
        /// </summary>
        /// <param name="transferParaInfo">文件传输参数信息</param>
        /// <returns>文件上传结果</returns>
        private FileUploadResult Upload(TransferParaInfo transferParaInfo)
        {
            //直接取消的情况
            if (transferParaInfo.Status == FileTransferStatus.Cancel)
            {
                // An item cancelled while queued stops here, before registration, so it gets no
                // Start notification and GetStatus never sees it.
                return new FileUploadResult(FileTransferStatus.Cancel, transferParaInfo.Para, null, null, null);
            }
            var fileUploadPara = (FileUploadPara)transferParaInfo.Para;
            // Registration makes the transfer reachable by GetStatus and Cancel, and the outer
            // finally removes it on every exit. If the same parameter is already registered,
            // TryAdd leaves the existing entry in place.
            _fileTransferParas.TryAdd(fileUploadPara, transferParaInfo);
            try
            {
                transferParaInfo.Status = FileTransferStatus.Start;
                fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status, fileUploadPara));
                // The URL is the host and port, then Domain as given (or nothing when it is null),
                // then the upload path.
                var uploadApi = string.Format("http://{0}:{1}{2}/FS/resource/upload", fileUploadPara.Host,
                    fileUploadPara.Port,
                    (fileUploadPara.Domain == null) ? "" : fileUploadPara.Domain);
                FileTransferNodityArgs nodityArgs;
                var fileInfo = new FileInfo(fileUploadPara.LocalFilePath);
                // A missing local file is reported as Error, so SyncFileTransfer retries it
                // according to RepeatCount.
                if (!fileInfo.Exists)
                {
                    transferParaInfo.Status = FileTransferStatus.Error;
                    nodityArgs = new FileTransferNodityArgs(transferParaInfo.Status, fileUploadPara,
                        new TransferErrorInfo(new FileNotFoundException("上传文件失败，找不到指定的文件！")));
                    fileUploadPara.OnRaiseFileTransferNodity(nodityArgs);

                    return new FileUploadResult(transferParaInfo.Status, fileUploadPara, nodityArgs.ErrorInfo, null,
                        uploadApi);
                }
                HttpWebRequest httpRequest = null;
                FileUploadResult fileUploadResult = null;
                try
                {
                    // FileShare.ReadWrite lets the file be read even while other handles have it
                    // open for reading or writing.
                    using (var fileStream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        var binaryReader = new BinaryReader(fileStream);

                        //p：文件大小float的最大精度是7位小数
                        long p = fileStream.Length;
                        //q：已上传数据量
                        var q = 0L;
                        //C#中float类型默认保留有7位小数
                        //r:上一次的进度值
                        var r = (float)0.0;

                        // The first Loadding event carries size p, zero bytes sent and 0 percent.
                        transferParaInfo.Status = FileTransferStatus.Loadding;
                        fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(
                            transferParaInfo.Status, fileUploadPara, new TransferProgressInfo(p, q, r)));

                        // The boundary is the current tick count in hex after a run of dashes, so
                        // it changes between requests. The closing delimiter adds the trailing
                        // "--" that ends the multipart body.
                        var boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                        var endBoundaryByte = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                        // The header part starts with a CRLF, then adds text fields in this order:
                        // token, an empty fileId, a file field with the full file name, size, an
                        // optional thumbnailsjson, and sysId set to "public". The binary part's
                        // own headers close it.
                        var strBuf = new StringBuilder();
                        strBuf.Append("\r\n");
                        strBuf.Append("--" + boundary);
                        strBuf.Append("\r\n");
                        strBuf.Append("Content-Disposition: form-data; name=\"token\"");
                        strBuf.Append("\r\n\r\n");
                        strBuf.Append(fileUploadPara.Token);
                        strBuf.Append("\r\n");
                        strBuf.Append("--" + boundary);
                        strBuf.Append("\r\n");
                        strBuf.Append("Content-Disposition: form-data; name=\"fileId\"");
                        strBuf.Append("\r\n\r\n");
                        strBuf.Append("");
                        strBuf.Append("\r\n");
                        strBuf.Append("--" + boundary);
                        strBuf.Append("\r\n");
                        strBuf.Append("Content-Disposition: form-data; name=\"file\"");
                        strBuf.Append("\r\n\r\n");
                        strBuf.Append(Path.GetFileName(fileUploadPara.LocalFilePath));
                        strBuf.Append("\r\n");
                        strBuf.Append("--" + boundary);
                        strBuf.Append("\r\n");

                        strBuf.Append("Content-Disposition: form-data; name=\"size\"");
                        strBuf.Append("\r\n\r\n");
                        strBuf.Append(fileInfo.Length);
                        strBuf.Append("\r\n");

                        // For images, the helper's type, width and height go into an extra
                        // thumbnailsjson field as a one-element array; other uploads leave this
                        // field out.
                        string thumbnailImgs;
                        //（判断是否是可以处理的图片文件类型，是的话生成图片格式）
                        if (fileUploadPara.IsImg)
                        {
                            var thumbnail = Thumbnail.GetThumbnailImg(fileInfo.FullName);
                            thumbnailImgs = "[{type:\"" + thumbnail.Type + "\",width:" + thumbnail.Width + ",height:" + thumbnail.Height + "}]";
                            strBuf.Append("--" + boundary);
                            strBuf.Append("\r\n");
                            strBuf.Append("Content-Disposition: form-data; name=\"thumbnailsjson\"");
                            strBuf.Append("\r\n\r\n");
                            strBuf.Append(thumbnailImgs);
                            strBuf.Append("\r\n");
                        }

                        strBuf.Append("--" + boundary);
                        strBuf.Append("\r\n");

                        strBuf.Append("Content-Disposition: form-data; name=\"sysId\"");
                        strBuf.Append("\r\n\r\n");
                        strBuf.Append("public");
                        strBuf.Append("\r\n");
                        strBuf.Append("--" + boundary);
                        strBuf.Append("\r\n");
                        strBuf.Append("Content-Disposition: form-data; name=\"");
                        strBuf.Append("file");
                        strBuf.Append("\"; filename=\"");
                        // The binary part's filename is the local name without its extension,
                        // while the earlier "file" text field carries the name with its extension.
                        strBuf.Append(Path.GetFileNameWithoutExtension(fileUploadPara.LocalFilePath));
                        strBuf.Append("\"");
                        strBuf.Append("\r\n");
                        strBuf.Append("Content-Type: ");
                        strBuf.Append("application/octet-stream");
                        strBuf.Append("\r\n");
                        strBuf.Append("\r\n");
                        var strFormItem = strBuf.ToString();
                        // The header is encoded as UTF-8, so its byte length, not its character
                        // count, goes into the content length.
                        var byteFormItem = Encoding.UTF8.GetBytes(strFormItem);

                        httpRequest = WebRequest.Create(uploadApi) as HttpWebRequest;
                        httpRequest.Method = "POST";
                        // With buffering off, the body goes straight to the connection, so
                        // ContentLength must be set before GetRequestStream. The request also
                        // skips the cache, does not keep the connection alive, and takes its
                        // timeout from the parameter.
                        httpRequest.AllowWriteStreamBuffering = false;
                        httpRequest.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                        httpRequest.KeepAlive = false;
                        httpRequest.Timeout = fileUploadPara.Timeout;
                        httpRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                        // Declared length is file bytes plus header bytes plus closing boundary
                        // bytes. For example, a 1,000-byte file with a 300-byte header and a
                        // 50-byte closing boundary posts 1,350 bytes.
                        var postLength = fileStream.Length + byteFormItem.Length + endBoundaryByte.Length;
                        // p is set again to the file length as FileInfo reported it, parsed back
                        // from its own string form. From here on, p drives the percentage and the
                        // loop's stop condition.
                        if (!string.IsNullOrWhiteSpace(fileInfo.Length.ToString()))
                        {
                            long.TryParse(fileInfo.Length.ToString(), out p);
                        }
                        httpRequest.ContentLength = postLength;

                        //单个数据块大小
                        var cacheSize = fileUploadPara.CacheSize;
                        // The buffer size comes from CacheSize; each pass sends at most that many
                        // bytes and raises at most one progress event.
                        var bufferByte = new Byte[cacheSize];

                        //r:上一次的进度值
                        r = 0;
                        //p：文件大小float的最大精度是7位小数
                        //q：已上传数据量
                        //c:进度
                        var c = (float)0.0;
                        //读取出本地文件的第一个数据块
                        var currentDataNum = binaryReader.Read(bufferByte, 0, cacheSize);
                        // The header bytes go out before any file data. Network failures from here
                        // on are caught by the WebException handler below.
                        using (var postStream = httpRequest.GetRequestStream())
                        {
                            postStream.Write(byteFormItem, 0, byteFormItem.Length);
                            // The loop ends at end of file, or as soon as the status is no longer
                            // Loadding, which is how Cancel stops it.
                            while (currentDataNum > 0 && transferParaInfo.Status == FileTransferStatus.Loadding)
                            {
                                //写入本次数据块内容
                                postStream.Write(bufferByte, 0, currentDataNum);
                                q += currentDataNum;
                                if (p > 0)
                                {
                                    // Percentage example: p = 1,000 and q = 300 give 30, rounded
                                    // to _digits decimals.
                                    c = (float)(q * 100d / p);
                                    //C#中float类型默认保留有7位小数
                                    //小数位数处理
                                    c = (float)Math.Round(c, _digits);
                                }
                                //进度通知
                                if (c - r > _progressPercentOffset)
                                {
                                    // Trace with p = 1,000, 300-byte chunks and an offset of 50:
                                    // 30% is skipped, 60% is reported and becomes r, 90% and 100%
                                    // are skipped, so the final-100 step after the loop fires.
                                    // With an offset of 1, every step is reported, ending with r =
                                    // c = 100.
                                    r = c;
                                    fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                                        fileUploadPara,
                                        new TransferProgressInfo(p, q, c)));
                                }
                                // Stops once at least p bytes have gone out, without reading
                                // further even if the file has grown since its length was taken.
                                if (q >= p)
                                {
                                    break;
                                }
                                //继续读取下一个数据块
                                currentDataNum = binaryReader.Read(bufferByte, 0, cacheSize);
                            }
                            //取消
                            if (transferParaInfo.Status == FileTransferStatus.Cancel)
                            {
                                // When cancelled mid-stream, the listener is told, the result is
                                // Cancel, and the request is aborted without the closing boundary
                                // being written.
                                fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                                    fileUploadPara));
                                fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara, null, null,
                                    uploadApi);
                                AbortHttpWebRequest(httpRequest);
                            }
                            //成功
                            else if (transferParaInfo.Status == FileTransferStatus.Loadding)
                            {
                                // The closing boundary completes the body before the response is
                                // requested.
                                postStream.Write(endBoundaryByte, 0, endBoundaryByte.Length);
                                // A final 100% event is sent only when the offset held back the
                                // last percentage; otherwise 100 was already reported inside the
                                // loop.
                                if (r != c)
                                {
                                    r = 100;
                                    fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                                    fileUploadPara,
                                    new TransferProgressInfo(p, q, r)));
                                }
                                // GetResponse throws WebException for HTTP error statuses, which
                                // ends up in the outer catch and becomes Error.
                                var webresponse = httpRequest.GetResponse();
                                try
                                {
                                    var data = string.Empty;
                                    using (var sr = webresponse.GetResponseStream())
                                    {
                                        var stream = sr;
                                        // Only the first line of the body is read, and it is
                                        // treated as the whole reply.
                                        data = new StreamReader(stream).ReadLine();
                                    }
                                    //返回数据处理
                                    if (string.IsNullOrWhiteSpace(data))
                                    {
                                        Loger.Debug("文件上传异常,服务端未返回任何信息");
                                        transferParaInfo.Status = FileTransferStatus.Error;
                                        fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara,
                                            new TransferErrorInfo(new IOException("文件上传异常,服务端未返回任何信息"),
                                                "文件上传异常,服务端未返回任何信息"), null, uploadApi);
                                        fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(
                                            transferParaInfo.Status, fileUploadPara, fileUploadResult));
                                    }
                                    else
                                    {
                                        // The reply is deserialized into FileUploadResponse, and
                                        // its State picks the outcome below.
                                        var fileUploadResponse = NExtendSerialize.WebScriptDeserializeObject<FileUploadResponse>(data);
                                        //成功
                                        if (fileUploadResponse.State == 1)
                                        {
                                            // State 1 is success, and the response's Data is
                                            // passed into the result.
                                            transferParaInfo.Status = FileTransferStatus.Success;
                                            fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara,
                                                null, fileUploadResponse.Data, uploadApi);
                                            fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(
                                                transferParaInfo.Status, fileUploadPara, fileUploadResult));
                                        }
                                        //失败
                                        else if (fileUploadResponse.State == -1 || data.Equals("error", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // State -1, or a body equal to "error" in any letter
                                            // case, becomes Error carrying the raw text.
                                            transferParaInfo.Status = FileTransferStatus.Error;
                                            nodityArgs = new FileTransferNodityArgs(transferParaInfo.Status, fileUploadPara,
                                                new TransferErrorInfo(data));
                                            fileUploadPara.OnRaiseFileTransferNodity(nodityArgs);
                                            fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara,
                                                nodityArgs.ErrorInfo, null, uploadApi);
                                        }
                                        else
                                        {
                                            // Any other state becomes Error wrapping an
                                            // IOException with the raw text, and is also logged.
                                            Loger.Debug("文件上传异常," + data);
                                            transferParaInfo.Status = FileTransferStatus.Error;
                                            fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara,
                                                new TransferErrorInfo(new IOException(string.Format("文件上传异常，错误代码:{0}", data)),
                                                    data), null, uploadApi);
                                            fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(
                                                transferParaInfo.Status, fileUploadPara, fileUploadResult));
                                        }
                                    }
                                }
                                finally
                                {
                                    if (webresponse != null)
                                    {
                                        // The response is closed whichever branch ran above.
                                        webresponse.Close();
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the status changed to something other than Cancel
                                // or Loadding during the loop. The listener gets the current
                                // status, but the method returns Invalid rather than Error, so
                                // SyncFileTransfer does not retry.
                                Loger.Debug("不正确的逻辑" + transferParaInfo.Status);
                                fileUploadPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                                    fileUploadPara, fileUploadResult));
                                fileUploadResult = new FileUploadResult(FileTransferStatus.Invalid, fileUploadPara, null, null,
                                    uploadApi);
                            }
                        }
                    }
                    // If no branch produced a result, the method returns Invalid instead of null.
                    if (fileUploadResult == null)
                    {
                        Loger.Debug("不正确的逻辑,上传结果为null");
                        fileUploadResult = new FileUploadResult(FileTransferStatus.Invalid, fileUploadPara, null, null,
                            uploadApi);
                    }
                }
                catch (WebException ex)
                {
                    // RequestCanceled follows an Abort, so it is not turned into Error, and any
                    // result built before the abort is kept.
                    if (ex.Status != WebExceptionStatus.RequestCanceled)
                    {
                        // Other network failures become Error: the request is aborted to release
                        // the connection, the listener is notified, and SyncFileTransfer may
                        // retry.
                        transferParaInfo.Status = FileTransferStatus.Error;
                        AbortHttpWebRequest(httpRequest);
                        nodityArgs = new FileTransferNodityArgs(transferParaInfo.Status, fileUploadPara,
                            new TransferErrorInfo(ex));
                        fileUploadPara.OnRaiseFileTransferNodity(nodityArgs);
                        fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara,
                            nodityArgs.ErrorInfo, null, uploadApi);
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure, such as file I/O or reply parsing, is handled the same
                    // way and becomes Error.
                    transferParaInfo.Status = FileTransferStatus.Error;
                    AbortHttpWebRequest(httpRequest);
                    nodityArgs = new FileTransferNodityArgs(transferParaInfo.Status, fileUploadPara,
                        new TransferErrorInfo(ex));
                    fileUploadPara.OnRaiseFileTransferNodity(nodityArgs);
                    fileUploadResult = new FileUploadResult(transferParaInfo.Status, fileUploadPara,
                        nodityArgs.ErrorInfo, null, uploadApi);
                }
                return fileUploadResult;
            }
            finally
            {
                // Runs on every exit after registration, including returns from the nested
                // handlers, so a finished upload drops out of GetStatus and Cancel.
                _fileTransferParas.TryRemove(fileUploadPara, out transferParaInfo);
            }
        }

        /// <summary>
        /// 文件下载（同步进行）
        /// </summary>
        /// <param name="transferParaInfo">文件传输参数信息</param>
        /// <returns>文件下载结果</returns>
        private FileDownloadResult Download(TransferParaInfo transferParaInfo)
        {
            // Same early exit as Upload for items cancelled while queued; no local file is
            // created.
            if (transferParaInfo.Status == FileTransferStatus.Cancel)
            {
                return new FileDownloadResult(FileTransferStatus.Cancel, transferParaInfo.Para);
            }
            var fileDownPara = (FileDownPara)transferParaInfo.Para;
            // Registers the running download for GetStatus and Cancel; the outer finally removes
            // it.
            _fileTransferParas.TryAdd(fileDownPara, transferParaInfo);
            try
            {
                transferParaInfo.Status = FileTransferStatus.Start;
                fileDownPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status, fileDownPara));
                var localFilePath = fileDownPara.LocalFilePath;
                var downloadApi = fileDownPara.FileID;
                // For any host other than the literal "supermessage", the URL is built from the
                // host, port, optional Domain prefix, FileID and token. For that literal host,
                // FileID itself is used as the complete URL.
                if (fileDownPara.Host != "supermessage")
                {
                    downloadApi = string.Format("http://{0}:{1}{2}/FS/resource/download?fileInfo['{3}']=filename&tonken={4}&show=0",
                        fileDownPara.Host, fileDownPara.Port,
                        (fileDownPara.Domain == null) ? "" : fileDownPara.Domain, fileDownPara.FileID,
                        fileDownPara.Token);
                }

                // The FileInfo is only used to reach the parent directory.
                var fileInfo = new FileInfo(localFilePath);
                HttpWebRequest httpRequest = null;
                HttpWebResponse webResponse = null;
                FileDownloadResult fileDownloadResult;

                //r:上一次的进度值
                var r = (float)0.0;
                //c:进度
                var c = r;
                //p：文件大小
                long p = 0;
                //q：已下载数据量
                long q = 0;

                try
                {
                    // Missing parent folders are created so that FileMode.Create below can open
                    // the path.
                    if (fileInfo.Directory != null)
                    {
                        if (!Directory.Exists(fileInfo.Directory.ToString()))
                        {
                            Directory.CreateDirectory(fileInfo.Directory.ToString());
                        }
                    }

                    // FileMode.Create truncates an existing file, so an earlier copy or a partial
                    // attempt is overwritten from the start.
                    using (var fileStream = new FileStream(localFilePath, FileMode.Create))
                    {
                        httpRequest = WebRequest.Create(downloadApi) as HttpWebRequest;
                        httpRequest.Timeout = fileDownPara.Timeout;
                        // Redirects are not followed, and the user agent is a fixed string.
                        httpRequest.AllowAutoRedirect = false;
                        httpRequest.UserAgent = "MSIE 7.0; Windows NT 5.1";
                        httpRequest.KeepAlive = false;
                        httpRequest.Method = "GET";
                        webResponse = (HttpWebResponse)httpRequest.GetResponse();
                        // An FS_ERROR response header is treated as a missing or expired file. It
                        // is thrown as an IOException, which the general catch turns into Error,
                        // and the empty file is deleted.
                        if (webResponse.Headers.AllKeys.Contains("FS_ERROR"))
                        {
                            throw new IOException("404:文件不存在或已过期");
                        }
                        // ContentLength is -1 when the server sends no length. In that case
                        // percentages stay 0 and only the end of the stream stops the loop.
                        p = webResponse.ContentLength;
                        transferParaInfo.Status = FileTransferStatus.Downloadding;
                        fileDownPara.OnRaiseFileTransferNodity(
                            new FileTransferNodityArgs(transferParaInfo.Status, fileDownPara,
                                new TransferProgressInfo(p, q, r)));
                        using (var responseStream = webResponse.GetResponseStream())
                        {
                            var cacheSize = fileDownPara.CacheSize;
                            var bufferByte = new Byte[cacheSize];
                            //读取出第一个数据块
                            var currentDataNum = responseStream.Read(bufferByte, 0, cacheSize);
                            // A Cancel from another thread ends the loop between chunks, because
                            // the status is no longer Downloadding.
                            while (currentDataNum > 0 && transferParaInfo.Status == FileTransferStatus.Downloadding)
                            {
                                q += currentDataNum;

                                //写入本次数据块内容
                                fileStream.Write(bufferByte, 0, currentDataNum);
                                // The percentage is computed only for a known size, so a download
                                // of unknown length reports no progress in between.
                                if (p > 0)
                                {
                                    c = (float)(q * 100d / p);
                                    //C#中float类型默认保留有7位小数
                                    //小数位数处理
                                    c = (float)Math.Round(c, _digits);
                                }
                                // The same offset rule as in Upload decides whether this chunk
                                // raises a progress event.
                                if (c - r > _progressPercentOffset)
                                {
                                    r = c;
                                    fileDownPara.OnRaiseFileTransferNodity(
                                        new FileTransferNodityArgs(transferParaInfo.Status, fileDownPara,
                                            new TransferProgressInfo(p, q, r)));
                                }
                                // With a known length, reading stops once that many bytes have
                                // arrived.
                                if (p > 0 && q >= p)
                                {
                                    break;
                                }
                                //继续读取下一个数据块
                                currentDataNum = responseStream
                                        .Read(bufferByte, 0, bufferByte.Length);
                            }
                        }
                    }
                    // If a stream of known length ends early, for example after 600 of 1,000
                    // bytes, it becomes an IOException. The general catch then marks Error and
                    // deletes the partial file.
                    if (transferParaInfo.Status == FileTransferStatus.Downloadding && p > 0 && q < p)
                    {
                        throw new IOException("文件下载不完整");
                    }
                    // This inner block picks the final result. Its own handlers build an Error
                    // result without changing transferParaInfo.Status.
                    try
                    {
                        if (transferParaInfo.Status == FileTransferStatus.Cancel)
                        {
                            // The request is aborted and the file deleted; the using block has
                            // already closed the file by this point.
                            fileDownloadResult = new FileDownloadResult(transferParaInfo.Status, fileDownPara);
                            AbortHttpWebRequest(httpRequest);
                            DeleteInvalidFile(localFilePath);
                        }
                        else
                        {
                            // Sends a final 100% event, with q set to p, when the offset held back
                            // the last percentage. For an unknown length, r and c are both 0, so
                            // no event is sent.
                            if (r != c)
                            {
                                r = 100;
                                q = p;
                                fileDownPara.OnRaiseFileTransferNodity(
                                    new FileTransferNodityArgs(transferParaInfo.Status, fileDownPara,
                                        new TransferProgressInfo(p, q, r)));
                            }
                            // Not cancelled and no exception: the download is marked Success. For
                            // an unknown length, that simply means the stream ended.
                            transferParaInfo.Status = FileTransferStatus.Success;
                            fileDownloadResult = new FileDownloadResult(FileTransferStatus.Success,
                                fileDownPara);
                        }
                    }
                    catch (WebException ex)
                    {
                        fileDownloadResult = new FileDownloadResult(FileTransferStatus.Error, fileDownPara,
                            new TransferErrorInfo(ex));
                    }
                    catch (Exception ex)
                    {
                        fileDownloadResult = new FileDownloadResult(FileTransferStatus.Error, fileDownPara,
                            new TransferErrorInfo(ex));
                    }
                    // One final notification carries the result for both the cancel and the
                    // success outcomes.
                    fileDownPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                        fileDownPara, fileDownloadResult));
                }
                catch (WebException ex)
                {
                    // RequestCanceled is not treated as an error. The result carries the current
                    // status, the file is kept, and no notification is sent.
                    if (ex.Status != WebExceptionStatus.RequestCanceled)
                    {
                        // Other network failures become Error: the request is aborted, the partial
                        // file deleted and the listener notified. A retry then recreates the file
                        // from scratch.
                        transferParaInfo.Status = FileTransferStatus.Error;
                        AbortHttpWebRequest(httpRequest);
                        fileDownloadResult = new FileDownloadResult(FileTransferStatus.Error, fileDownPara,
                            new TransferErrorInfo(ex));
                        DeleteInvalidFile(localFilePath);
                        fileDownPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                            fileDownPara, fileDownloadResult.ErrorInfo));
                    }
                    else
                    {
                        fileDownloadResult = new FileDownloadResult(transferParaInfo.Status, fileDownPara);
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure, such as the FS_ERROR or incomplete-download IOExceptions
                    // above, is handled the same way as a network error.
                    transferParaInfo.Status = FileTransferStatus.Error;
                    AbortHttpWebRequest(httpRequest);
                    fileDownloadResult = new FileDownloadResult(FileTransferStatus.Error, fileDownPara,
                        new TransferErrorInfo(ex));
                    DeleteInvalidFile(localFilePath);
                    fileDownPara.OnRaiseFileTransferNodity(new FileTransferNodityArgs(transferParaInfo.Status,
                        fileDownPara, fileDownloadResult.ErrorInfo));
                }
                finally
                {
                    // Closing the response is guarded on its own, so a failure there is only
                    // logged and does not replace the result.
                    try
                    {
                        if (webResponse != null)
                        {
                            webResponse.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("webResponse.Close()异常", ex);
                    }
                }
                return fileDownloadResult;
            }
            finally
            {
                // Unregisters the download on every exit, so GetStatus then reports Invalid for
                // it.
                _fileTransferParas.TryRemove(fileDownPara, out transferParaInfo);
            }
        }

        /// <summary>
        /// 取消Web请求
        /// </summary>
        /// <param name="httpRequest">网络请求对象</param>
        private void AbortHttpWebRequest(HttpWebRequest httpRequest)
        {
            // Accepts null because callers can get here before the request exists, for example
            // when opening the local file fails. Exceptions from Abort are only logged at debug
            // level.
            try
            {
                if (httpRequest != null)
                {
                    httpRequest.Abort();
                }
            }
            catch (WebException ex)
            {
                Loger.Debug(ex);
            }
            catch (Exception ex)
            {
                Loger.Debug(ex);
            }
        }

        /// <summary>
        /// 删除无效文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        private void DeleteInvalidFile(string filePath)
        {
            // Delete errors are swallowed, so a file that cannot be deleted stays on disk while
            // the result still reports Error or Cancel.
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
                //暂不处理文件删除异常
            }
        }

        public void Dispose()
        {
            // Passes true, so Dispose always releases both queues and both events.
            Dispose(true);
        }

        protected virtual void Dispose(bool disposed)
        {
            // With false nothing is released. With true, the queues are disposed before the
            // events; workers that are still running may later call Set on a disposed event, which
            // their ObjectDisposedException handlers absorb.
            if (!disposed) return;
            _fileUploadQueue.Dispose();
            _fileDownloadQueue.Dispose();
            _uploadThreadsAutoResetEvent.Dispose();
            _downloadThreadsAutoResetEvent.Dispose();
        }
    }
}
