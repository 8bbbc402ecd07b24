using System;
using System.IO;
using System.Threading;
using IMPP.Service;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// IMPP.Service: FileTransfer uploads a file and downloads it again from the stand-in file server.
    /// </summary>
    [Collection("StubServer")]
    public class ServiceTests
    {
        private readonly ushort _port;

        public ServiceTests(StubServerFixture server)
        {
            _port = (ushort)server.Server.HttpPort;
        }

        [Fact]
        public void FileTransfer_UploadsThenDownloadsTheSameBytes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ServiceTransfer", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "report.bin");
            var bytes = new byte[10000];
            new Random(8).NextBytes(bytes);
            File.WriteAllBytes(source, bytes);

            using (var service = new IMPPService())
            {
                var upload = service.FileTransfer.FileUpload(new FileUploadPara("127.0.0.1", _port, null, source, 4096, 10000, false, "tok"));
                Assert.Equal(FileTransferStatus.Success, upload.Status);

                // The queued download (AsynQueue + NThread) reports its end through FileTransferNodity.
                string target = Path.Combine(dir, "down", "report.bin");
                var para = new FileDownPara("127.0.0.1", _port, null, target, upload.FileID, timeout: 10000, token: "tok");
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
            string target = Path.Combine(Path.GetTempPath(), "ServiceTransfer", Guid.NewGuid().ToString("N"), "gone.bin");
            using (var service = new IMPPService())
            {
                service.FileTransfer.RepeatCount = 2;
                var para = new FileDownPara("127.0.0.1", _port, null, target, "expired", timeout: 10000);
                int repeats = 0;
                para.FileTransferNodity += (s, e) => { if (e.Status == FileTransferStatus.Repeat) Interlocked.Increment(ref repeats); };

                var result = service.FileTransfer.FileDownload(para);

                Assert.Equal(FileTransferStatus.Error, result.Status);
                Assert.Equal(1, repeats);
                Assert.False(File.Exists(target));
            }
        }

        [Fact]
        public void FileTransfer_ServerClosingBeforeTheAnnouncedLength_IsAnError()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    stream.Read(new byte[4096], 0, 4096);
                    var head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 10000\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(new byte[4000], 0, 4000);
                }
            }) { IsBackground = true }.Start();
            string target = Path.Combine(Path.GetTempPath(), "ServiceTransfer", Guid.NewGuid().ToString("N"), "cut.bin");
            using (var service = new IMPPService())
            {
                service.FileTransfer.RepeatCount = 1;
                var para = new FileDownPara("127.0.0.1", (ushort)((System.Net.IPEndPoint)listener.LocalEndpoint).Port, null, target, "cut", timeout: 10000);

                var result = service.FileTransfer.FileDownload(para);

                Assert.Equal(FileTransferStatus.Error, result.Status);
                Assert.False(File.Exists(target));
            }
            listener.Stop();
        }
    }
}
