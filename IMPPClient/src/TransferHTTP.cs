/*
 * Uploads and downloads files over HTTP or HTTPS and reports every outcome through events instead
 * of return values. An upload is a hand-built multipart/form-data POST: a text preamble carrying
 * the target name and directory, the raw file bytes streamed in chunks of the configured size,
 * then a closing boundary. The first line of the server's reply chooses between completed, error
 * and token failure. A download builds a URL from the domain's server address and a URL-encoded
 * path, POSTs to it and copies the reply into a local file whose name may be changed to avoid a
 * duplicate. Cancellation works through shared flags: UploadCancel and DownloadCancel clear the
 * flags the copy loops poll, and the trigger flags let each cancel event fire only once per
 * instance.
 */
using SELTEVIK.IMPP.DAL;
using IMPP.Common;
using Soap = IMPP.Common.Soap;
using IMPP.Helper.Utils;
using IMPP.Interface;
using IMPP.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// Http（Post，文件流）传输协议
    /// </summary>
    public class TransferHTTP : ITransportProtocol
    {
        /// <summary>
        /// Cleared by UploadCancel and polled by the upload loop between chunks. Nothing in this
        /// class sets it back to true, so after one cancel every later upload on this instance
        /// aborts its request before sending file data.
        /// </summary>
        private bool isCanUpload = true;
        /// <summary>
        /// Download counterpart: polled by the copy loop in DownloadFileCustom, cleared by
        /// DownloadCancel and never set back.
        /// </summary>
        private bool isCanDownload = true;

        /// <summary>
        /// True only while the download loop is copying. DownloadCancel raises the cancel event
        /// itself only when this is false; otherwise it leaves that to DownloadFileCustom once its
        /// loop stops.
        /// </summary>
        private bool downloading = false;
        /// <summary>
        /// Upload counterpart, set true once the first chunk is written.
        /// </summary>
        private bool uploading = false;
        /// <summary>
        /// These two flags keep each cancel event to a single raise, whichever of the cancel method
        /// or the transfer method reaches it first.
        /// </summary>
        private bool _isTriggerDownloadCancel = false;
        private bool _isTriggerUploadCancel = false;

        /// <summary>
        /// Keeps choosing a free local path and creating the file in one step for threads that
        /// share this instance.
        /// </summary>
        private object _lockNewFileName = new object();

        /// <summary>
        /// 上传文件进度事件
        /// </summary>
        public event UploadProgressHandler UploadProgressEvent;

        /// <summary>
        /// 上传文件结果事件
        /// </summary>
        public event UploadCompletedHandler UploadCompletedEvent;

        /// <summary>
        /// 上传文件失败事件
        /// </summary>
        public event UploadErrorHandler UploadErrorEvent;

        /// <summary>
        /// Raised at most once per instance: by UploadCancel when no chunk is being sent, otherwise
        /// by UploadFileCustom after its loop stops.
        /// </summary>
        public event UploadCancelHandler UploadCancelEvent;

        /// <summary>
        /// Gets the same percentage as UploadProgressEvent, but its third argument is the size of
        /// the chunk just written rather than the running total.
        /// </summary>
        public event BatchUploadProgressHandler BatchUploadProgressEvent;

        /// <summary>
        /// 下载文件进度事件
        /// </summary>
        public event DownloadProgressHandler DownloadProgressEvent;

        /// <summary>
        /// Receives the local path actually written, which GetNewPathForDupes may have changed from
        /// the one requested.
        /// </summary>
        public event DownloadCompletedHandler DownloadCompletedEvent;

        /// <summary>
        /// 下载文件失败事件
        /// </summary>
        public event DownloadErrorHandler DownloadErrorEvent;

        /// <summary>
        /// Like UploadCancelEvent, raised at most once per instance.
        /// </summary>
        public event DownloadCancelHandler DownloadCancelEvent;

        public void UploadFileAsync(ConfigServerModel remoteServerInfo, string remoteFileDirectory, string remoteFileName, string localFileName)
        {
        }

        public void DownloadFileAsync(ConfigServerModel remoteServerInfo, string remoteAddress, string localFileName)
        {
        }

        /// <summary>
        /// 上传文件，使用指定域上的文件服务器上传文件
        /// </summary>
        /// <param name="domain">域（域名）</param>
        /// <param name="remoteFileDirectory">文件服务器上的目录全路径</param>
        /// <param name="remoteFileName">上传到文件服务器后保存的文件名</param>
        /// <param name="localFileName">要上传的文件路径（本地）</param>
        /// <param name="fileSize">要上传的文件大小</param>
        public void UploadFile(String domain, string remoteFileDirectory, string remoteFileName, string localFileName, string fileSize = null)
        {
            // A blank endpoint for the domain is logged and thrown to the caller instead of going
            // through UploadErrorEvent.
            String addr = Config.GetUploadFilePath(domain);

            if (String.IsNullOrWhiteSpace(addr))
            {
                Exception ex = new Exception("上传文件地址为空！");
                // Source carries the call's context into the log entry that Loger.Error writes.
                ex.Source += "\r\n域名：" + domain;
                ex.Source += "\r\n远程文件夹：" + remoteFileDirectory;
                ex.Source += "\r\n远程文件名：" + remoteFileName;

                Loger.Error(ex);

                throw ex;
            }

            UploadFileCustom(addr, remoteFileDirectory, remoteFileName, localFileName, fileSize);
        }

        /// <summary>
        /// 上传文件，使用Http自定义的传输文件地址
        /// </summary>
        /// <param name="httpServerAddress">Http自定义的传输文件地址</param>
        /// <param name="remoteFileDirectory">文件服务器上的目录全路径</param>
        /// <param name="remoteFileName">上传到文件服务器后保存的文件名</param>
        /// <param name="localFileName">要上传的文件路径（本地）</param>
        /// <param name="fileSize">要上传的文件大小</param>
        public void UploadFileCustom(string httpServerAddress, string remoteFileDirectory, string remoteFileName, string localFileName, string fileSize = null)
        {
            // The directory is sent as the "path" form field with a leading slash, so "docs"
            // becomes "/docs". A null directory throws here, before any event is raised.
            if (!remoteFileDirectory.StartsWith("/"))
                remoteFileDirectory = "/" + remoteFileDirectory;

            var strResult = string.Empty;

            // A missing local file is reported through UploadErrorEvent and the method returns
            // without throwing.
            if (!File.Exists(localFileName))
            {
                if (UploadErrorEvent != null)
                {
                    UploadErrorEvent(new Exception("上传文件失败，找不到指定的文件！"));
                }
                return;
            }

            {
                // The file is opened before the try, so a failure to open it throws to the caller.
                // FileShare.ReadWrite allows opening a file that another process still holds open
                // for writing.
                var fileStream = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                Stream stream = null;
                var fileReader = new BinaryReader(fileStream);
                HttpWebRequest httpWebRequest = null;

                uploading = false;
                try
                {
                    // The boundary is the current tick count in hex, so it differs between calls.
                    // Each part is introduced by "--" plus this value.
                    var boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                    var endBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                    var sb = new StringBuilder();
                    // The preamble holds the fields fileFileName and path, then the headers of the
                    // file part. Those headers end with a blank line so the file bytes follow
                    // directly.
                    sb.Append("\r\n");
                    sb.Append("--" + boundary);
                    sb.Append("\r\n");
                    sb.Append("Content-Disposition: form-data; name=\"fileFileName\"");
                    sb.Append("\r\n\r\n");
                    sb.Append(remoteFileName);
                    sb.Append("\r\n");

                    sb.Append("--" + boundary);
                    sb.Append("\r\n");
                    sb.Append("Content-Disposition: form-data; name=\"path\"");
                    sb.Append("\r\n\r\n");
                    sb.Append(remoteFileDirectory);
                    sb.Append("\r\n");

                    sb.Append("--" + boundary);
                    sb.Append("\r\n");
                    sb.Append("Content-Disposition: form-data; name=\"");
                    sb.Append("file");
                    sb.Append("\"; filename=\"");
                    sb.Append(remoteFileName);
                    sb.Append("\"");
                    sb.Append("\r\n");
                    sb.Append("Content-Type: ");
                    sb.Append("application/octet-stream");
                    sb.Append("\r\n");
                    sb.Append("\r\n");

                    string formdataTemplate = sb.ToString();
                    // The preamble is encoded as UTF-8 so non-ASCII names survive, and its byte
                    // count, not its character count, goes into ContentLength.
                    byte[] formUploadFile = System.Text.Encoding.UTF8.GetBytes(formdataTemplate);

                    if (httpServerAddress.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        // ServicePointManager settings are process-wide: this assignment replaces
                        // any existing callback and applies to every later HTTPS request in the
                        // process.
                        ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                        httpWebRequest = WebRequest.Create(httpServerAddress) as HttpWebRequest;
                        httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                    }
                    else
                    {
                        httpWebRequest = WebRequest.Create(httpServerAddress) as HttpWebRequest;
                    }

                    httpWebRequest.Method = "POST";
                    // The User-Agent header carries the value of Soap.Tickets.Ticket, not a
                    // browser identifier.
                    httpWebRequest.UserAgent = Soap.Tickets.Ticket;
                    // With buffering off the body is sent as it is written, so ContentLength has
                    // to be set first and the bytes written must add up to exactly that figure.
                    httpWebRequest.AllowWriteStreamBuffering = false;
                    httpWebRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                    httpWebRequest.KeepAlive = false;
                    // Timeout is in milliseconds: one hour.
                    httpWebRequest.Timeout = 3600000;

                    httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                    // The body length is preamble plus file plus closing boundary. length1 is only
                    // the size shown to listeners: a non-blank fileSize replaces it, and a value
                    // that fails to parse sets it to 0.
                    var length = fileStream.Length + formUploadFile.Length + endBytes.Length;
                    var length1 = fileStream.Length;

                    if (!String.IsNullOrWhiteSpace(fileSize))
                        Int64.TryParse(fileSize, out length1);

                    httpWebRequest.ContentLength = length;
                    int bufferSize = 4096;

                    // The configured buffer size replaces the 4096 default.
                    bufferSize = Config.BaseConfig.PCUploadFileBufferSize();

                    var maxbytes = new byte[bufferSize];
                    Int64 current = 0;
                    // The first chunk is read before the connection opens. An empty file skips the
                    // loop, so only the preamble and the closing boundary are sent.
                    var readBytes = fileReader.Read(maxbytes, 0, bufferSize);

                    stream = httpWebRequest.GetRequestStream();

                    stream.Write(formUploadFile, 0, formUploadFile.Length);

                    while (readBytes > 0 && this.isCanUpload)
                    {
                        uploading = true;
                        stream.Write(maxbytes, 0, readBytes);
                        current += readBytes;

                        // The percentage is measured against the whole body, not the file alone.
                        // For a 1,000-byte file with a 200-byte preamble and a 50-byte ending,
                        // length is 1,250, so the last chunk reports 80. The 100 is raised
                        // separately after the closing boundary.
                        var percent = current * 100.0 / length;

                        if (UploadProgressEvent != null)
                        {
                            UploadProgressEvent((int)percent, length1, current);
                        }

                        if (BatchUploadProgressEvent != null)
                        {
                            BatchUploadProgressEvent((int)percent, length1, readBytes);
                        }

                        readBytes = fileReader.Read(maxbytes, 0, bufferSize);
                    }

                    // Only a loop that reached end of file completes the body and reads a reply.
                    // After a cancel the request is aborted instead.
                    if (this.isCanUpload)
                    {
                        stream.Write(endBytes, 0, endBytes.Length);
                        if (UploadProgressEvent != null)
                        {
                            UploadProgressEvent(100, length1, length1);
                        }
                        // The request stream is closed before GetResponse because the body must be
                        // complete before the reply can be read.
                        stream.Close();
                        stream.Dispose();

                        // The stopwatch times only the wait for the server's reply after the body
                        // is sent, and the result is printed to the console.
                        Stopwatch stopwatch = new Stopwatch();
                        stopwatch.Start();

                        var httpWebResponse = httpWebRequest.GetResponse();
                        var responseStream = httpWebResponse.GetResponseStream();
                        var streamReader = new StreamReader(responseStream);

                        // Only the first line of the reply is compared. An empty body leaves
                        // strResult null, so the comparison throws and the catch raises
                        // UploadErrorEvent. Any other text also raises UploadErrorEvent.
                        strResult = streamReader.ReadLine();
                        stopwatch.Stop();
                        Console.WriteLine("--------------------------------------------------文件传输完成后，请求服务端成功信息：【" + DateTime.Now.ToString() + "】 时长为：【" + stopwatch.Elapsed + "】");

                        if (streamReader != null)
                        {
                            streamReader.Close();
                            streamReader.Dispose();
                        }

                        if (responseStream != null)
                        {
                            responseStream.Close();
                            responseStream.Dispose();
                        }

                        if (httpWebResponse != null)
                        {
                            httpWebResponse.Close();
                        }
                    }
                    else
                    {
                        httpWebRequest.Abort();
                        httpWebRequest = null;
                    }

                    uploading = false;
                    if (fileReader != null)
                    {
                        fileReader.Close();
                        fileReader.Dispose();
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }

                    if (stream != null)
                    {
                        stream.Flush();
                        if (this.isCanUpload)
                        {
                            stream.Close();
                            stream.Dispose();
                        }
                        else
                        {
                            stream = null;
                        }
                    }

                    Console.WriteLine(strResult);

                    // The reply's first line is matched case-insensitively: "success" raises the
                    // completed event, while "error" or any unrecognised text raises a generic
                    // failure. A cancel is checked before the reply, and on that path strResult is
                    // still the empty string.
                    if (this.isCanUpload && strResult.Equals("success", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (UploadCompletedEvent != null)
                        {
                            UploadCompletedEvent();
                        }
                    }
                    else if (!this.isCanUpload)
                    {
                        if (UploadCancelEvent != null && !this._isTriggerUploadCancel)
                        {
                            this._isTriggerUploadCancel = true;
                            UploadCancelEvent();
                        }
                    }
                    else if (strResult.Equals("error", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (UploadErrorEvent != null)
                        {
                            UploadErrorEvent(new Exception("上传文件失败！"));
                        }
                    }
                    else if (strResult.Equals("tokenfailure", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (UploadErrorEvent != null)
                        {
                            try
                            {
                                // On "tokenfailure", Soap.GetTicket.GetSt is called with the token
                                // URL before the error is raised. Listeners get an Exception with
                                // the message "tokenfailure" whether or not that call throws.
                                Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);
                                UploadErrorEvent(new Exception("tokenfailure"));
                            }
                            catch
                            {
                                UploadErrorEvent(new Exception("tokenfailure"));
                            }
                        }
                    }
                    else
                    {
                        if (UploadErrorEvent != null)
                        {
                            UploadErrorEvent(new Exception("上传文件失败！"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure after the file is opened ends here: the handles are closed, the
                    // request is aborted, and the error is logged with the server address and
                    // remote path and then passed to UploadErrorEvent. Nothing is rethrown.
                    uploading = false;
                    if (fileReader != null)
                    {
                        fileReader.Close();
                        fileReader.Dispose();
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }

                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }

                    if (httpWebRequest != null)
                    {
                        httpWebRequest.Abort();
                    }

                    ex.Source += "\r\n请求服务:" + httpServerAddress;
                    ex.Source += "\r\n上传文件:" + remoteFileDirectory + remoteFileName;

                    Loger.Error(ex);
                    if (UploadErrorEvent != null)
                    {
                        UploadErrorEvent(ex);
                    }
                }
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="domain">域（域名）</param>
        /// <param name="remotePathName">文件服务器上的文件路径（目录切分使用的是“/”正斜杠）</param>
        /// <param name="localFileName">下载文件保存在本地的路径（全路径）</param>
        /// <param name="fileSize">要下载的文件大小</param>
        public void DownloadFile(String domain, string remotePathName, string localFileName, string fileSize = null)
        {
            downloading = false;

            // Example: "/docs/a b.txt" yields fileName "a b", filedir "/docs" and filetype ".txt".
            // UrlEncode gives "a+b", and the replace below turns that into "/docs/a%20b.txt".
            var fileName = Path.GetFileNameWithoutExtension(remotePathName);
            // remotePathName must contain "/". Otherwise LastIndexOf returns -1 and Substring
            // throws before any event is raised.
            var filedir = remotePathName.Substring(0, remotePathName.LastIndexOf("/"));
            var filetype = Path.GetExtension(remotePathName);

            var downloadfilepath = filedir.Replace("\\", "/") + "/" + HttpUtility.UrlEncode(fileName, Encoding.UTF8) + filetype;

            if (!String.IsNullOrWhiteSpace(downloadfilepath))
            {
                downloadfilepath = downloadfilepath.Replace("+", "%20");
            }

            String serverAddage = Config.GetRemoteFileServerUrl(domain);

            // The parts are joined with no separator added, so each one has to bring its own
            // slashes.
            String addr = serverAddage + Config.GetDownloadFilePath() + downloadfilepath;

            DownloadFileCustom(addr, localFileName, fileSize);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="downloadFileAddress">Http自定义的传输文件地址</param>
        /// <param name="localFileName">下载文件保存在本地的路径(全路径)</param>
        /// <param name="fileSize">要下载的文件大小</param>
        public void DownloadFileCustom(string downloadFileAddress, string localFileName, string fileSize = null)
        {
            var fileName = Path.GetFileName(localFileName) + FavoriteNum.GetNum(1, 100);
            Stream fileStream = null;
            Stream responseStream = null;
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;

            try
            {
                // The path is chosen and the file created inside one lock, so two downloads on
                // this instance never both create the same chosen path between those two steps.
                lock (_lockNewFileName)
                {
                    localFileName = UtilsFile.GetNewPathForDupes(localFileName);
                    // FileMode.Create truncates any file already at the returned path. The file
                    // exists before the request is sent, so a failed request leaves one behind for
                    // the catch to delete.
                    fileStream = new FileStream(localFileName, FileMode.Create);
                }

                if (downloadFileAddress.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    // These settings are process-wide. Removing the callback before adding it
                    // keeps it from piling up when several downloads run.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                    ServicePointManager.ServerCertificateValidationCallback -= CheckValidationResult;
                    ServicePointManager.ServerCertificateValidationCallback += CheckValidationResult;
                    webRequest = WebRequest.Create(downloadFileAddress) as HttpWebRequest;
                    webRequest.ProtocolVersion = HttpVersion.Version11;
                }
                else
                {
                    webRequest = WebRequest.Create(downloadFileAddress) as HttpWebRequest;
                }

                webRequest.Timeout = 3600000;
                // A redirect reply is not followed.
                webRequest.AllowAutoRedirect = false;
                // Replaced four lines below by the Soap.Tickets.Ticket value.
                webRequest.UserAgent = "MSIE 7.0; Windows NT 5.1";

                webRequest.KeepAlive = false;

                // The download is also a POST, sent with no body.
                webRequest.Method = "POST";
                webRequest.UserAgent = Soap.Tickets.Ticket;

                webResponse = (HttpWebResponse)webRequest.GetResponse();
                // The server's Content-Length is replaced by fileSize when one is given, and a
                // failed parse sets it to 0. This value drives only the progress percentage.
                var contentLength = webResponse.ContentLength;

                if (!String.IsNullOrWhiteSpace(fileSize))
                    Int64.TryParse(fileSize, out contentLength);

                responseStream = webResponse.GetResponseStream();

                Int64 current = 0;

                var buffer = new byte[Config.BaseConfig.PCDownloadFileBufferSize()];
                var realSize = responseStream.Read(buffer, 0, buffer.Length);

                while (realSize > 0 && this.isCanDownload)
                {
                    downloading = true;
                    current += realSize;

                    fileStream.Write(buffer, 0, realSize);
                    // Example: 512 of 2,048 bytes reports 25.
                    var percent = (int)(current * 100.0 / contentLength);
                    if (DownloadProgressEvent != null)
                    {
                        DownloadProgressEvent(percent, contentLength, current);
                    }

                    realSize = responseStream.Read(buffer, 0, buffer.Length);
                }

                downloading = false;

                // Completeness is checked against the server's Content-Length, not fileSize, and
                // only when that header gave a positive length. A short body throws an IOException
                // that the catch turns into file deletion and DownloadErrorEvent.
                if (this.isCanDownload && webResponse.ContentLength > 0 && current < webResponse.ContentLength)
                {
                    throw new IOException("文件下载不完整");
                }

                // Everything is closed before the events run, so the file is flushed and released
                // when handlers receive its path.
                if (webResponse != null)
                {
                    webResponse.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (webRequest != null)
                {
                    webRequest.Abort();
                }

                if (this.isCanDownload)
                {
                    if (DownloadCompletedEvent != null)
                    {
                        DownloadCompletedEvent(localFileName);
                    }
                }
                else
                {
                    // A cancelled download deletes the partial file before raising the cancel
                    // event.
                    if (File.Exists(localFileName))
                    {
                        UtilsFile.DeleteFile(localFileName, false);
                    }
                    
                    if (DownloadCancelEvent != null && !_isTriggerDownloadCancel)
                    {
                        _isTriggerDownloadCancel = true;
                        DownloadCancelEvent();
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by GetResponse for an error status, closes the
                // handles, deletes the partial file and raises DownloadErrorEvent with the local
                // path. Nothing is rethrown.
                if (webResponse != null)
                {
                    webResponse.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (webRequest != null)
                {
                    webRequest.Abort();
                }

                if (File.Exists(localFileName))
                {
                    UtilsFile.DeleteFile(localFileName, false);
                }

                if (DownloadErrorEvent != null)
                {
                    DownloadErrorEvent(ex, localFileName);
                }
                return;
            }
            finally
            {
                // The finally block runs after both returns and closes the handles again.
                if (webResponse != null)
                {
                    webResponse.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }

                if (webRequest != null)
                {
                    webRequest.Abort();
                }
            }
        }

        public void UploadCancel()
        {
            // If no chunk is being sent yet, the cancel event fires here. Otherwise the upload
            // loop sees the cleared flag after its current chunk and UploadFileCustom raises the
            // event.
            this.isCanUpload = false;
            if (!uploading && UploadCancelEvent != null && !_isTriggerUploadCancel)
            {
                _isTriggerUploadCancel = true;
                UploadCancelEvent();
            }

        }

        public void DownloadCancel()
        {
            // Same flow as UploadCancel: the event fires here only when the copy loop is not
            // running.
            this.isCanDownload = false;
            if (!downloading && DownloadCancelEvent != null && !_isTriggerDownloadCancel)
            {
                _isTriggerDownloadCancel = true;
                DownloadCancelEvent();
            }
        }

        /// <summary>
        /// 检查SSL证书
        /// </summary>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender,
                                                  X509Certificate certificate,
                                                  X509Chain chain,
                                                  SslPolicyErrors errors)
        {
            // Installed as the process-wide callback, it accepts a server certificate only when
            // validation found no policy error. A name mismatch, a missing certificate or a chain
            // error each rejects the connection.
            return errors == SslPolicyErrors.None;
        }
    }
}
