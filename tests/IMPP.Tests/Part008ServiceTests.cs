using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IMPP.Service;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// 008 IMPP.Service: FileTransfer uploads a file and downloads it again from a loopback file server.
    /// </summary>
    public class Part008ServiceTests
    {
        /// <summary>Keeps the uploaded file part and serves it back under the id it answered.</summary>
        private sealed class FileServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public readonly int Port;
            public byte[] Stored;
            public string UploadToken;
            public int Downloads;

            public FileServer()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                _listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); } catch (Exception) { return; }
                    byte[] answer;
                    if (context.Request.Url.AbsolutePath == "/FS/resource/upload")
                    {
                        var body = new MemoryStream();
                        context.Request.InputStream.CopyTo(body);
                        byte[] all = body.ToArray();
                        string text = Encoding.GetEncoding("ISO-8859-1").GetString(all);
                        string boundary = context.Request.ContentType.Split('=')[1];
                        UploadToken = text.Split(new[] { "name=\"token\"\r\n\r\n" }, StringSplitOptions.None)[1].Split('\r')[0];
                        int start = text.IndexOf("\r\n\r\n", text.IndexOf("filename=", StringComparison.Ordinal), StringComparison.Ordinal) + 4;
                        int end = text.LastIndexOf("\r\n--" + boundary + "--", StringComparison.Ordinal);
                        Stored = all.Skip(start).Take(end - start).ToArray();
                        answer = Encoding.UTF8.GetBytes("{\"State\":1,\"Data\":\"f-1\"}\n");
                    }
                    else
                    {
                        Interlocked.Increment(ref Downloads);
                        string url = Uri.UnescapeDataString(context.Request.RawUrl);
                        answer = url.Contains("fileInfo['f-1']=") ? Stored : new byte[0];
                        if (answer.Length == 0)
                        {
                            context.Response.AddHeader("FS_ERROR", "404");
                        }
                    }
                    context.Response.ContentLength64 = answer.Length;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                _listener.Close();
            }
        }

        [Fact]
        public void FileTransfer_UploadsThenDownloadsTheSameBytes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Part008Service", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "report.bin");
            var bytes = new byte[10000];
            new Random(8).NextBytes(bytes);
            File.WriteAllBytes(source, bytes);

            using (var server = new FileServer())
            using (var service = new IMPPService())
            {
                var upload = service.FileTransfer.FileUpload(new FileUploadPara("127.0.0.1", (ushort)server.Port, null, source, 4096, 10000, false, "tok"));
                Assert.Equal(FileTransferStatus.Success, upload.Status);
                Assert.Equal("f-1", upload.FileID);
                Assert.Equal("tok", server.UploadToken);
                Assert.Equal(bytes, server.Stored);

                // The queued download (AsynQueue + NThread) reports its end through FileTransferNodity.
                string target = Path.Combine(dir, "down", "report.bin");
                var para = new FileDownPara("127.0.0.1", (ushort)server.Port, null, target, upload.FileID, timeout: 10000, token: "tok");
                var done = new ManualResetEventSlim();
                FileTransferStatus last = FileTransferStatus.None;
                para.FileTransferNodity += (s, e) =>
                {
                    if (e.Status == FileTransferStatus.Success || e.Status == FileTransferStatus.Error || e.Status == FileTransferStatus.Cancel)
                    {
                        last = e.Status;
                        done.Set();
                    }
                };
                service.FileTransfer.AsynFileDownload(para);
                Assert.True(done.Wait(20000));
                Assert.Equal(FileTransferStatus.Success, last);
                Assert.Equal(bytes, File.ReadAllBytes(target));
            }
        }

        [Fact]
        public void FileTransfer_MissingFile_ErrorAfterRepeats_PartialFileRemoved()
        {
            string target = Path.Combine(Path.GetTempPath(), "Part008Service", Guid.NewGuid().ToString("N"), "gone.bin");
            using (var server = new FileServer())
            using (var service = new IMPPService())
            {
                service.FileTransfer.RepeatCount = 2;
                var para = new FileDownPara("127.0.0.1", (ushort)server.Port, null, target, "expired", timeout: 10000);
                int repeats = 0;
                para.FileTransferNodity += (s, e) => { if (e.Status == FileTransferStatus.Repeat) Interlocked.Increment(ref repeats); };

                var result = service.FileTransfer.FileDownload(para);

                Assert.Equal(FileTransferStatus.Error, result.Status);
                Assert.Equal(2, server.Downloads);
                Assert.Equal(1, repeats);
                Assert.False(File.Exists(target));
            }
        }
    }
}
