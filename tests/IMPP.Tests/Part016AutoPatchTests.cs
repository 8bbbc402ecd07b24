using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using AutoPatch;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// 016 AutoPatch: the update core (UpdateManager -> ElveRexService version check -> UpdateServer
    /// download + unzip into the install folder) against a loopback HTTP listener.
    /// </summary>
    public class Part016AutoPatchTests
    {
        private const string Folder = "Part016Patch";

        /// <summary>Answers the version check with one zip patch and serves it; the first `failures` downloads get 404.</summary>
        private sealed class PatchServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly byte[] _zip;
            public int Failures;
            public string SoapRequest;
            public readonly int Port;

            public PatchServer(byte[] zip, int failures)
            {
                _zip = zip;
                Failures = failures;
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
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); } catch { return; }
                    byte[] body;
                    if (ctx.Request.HttpMethod == "POST")
                    {
                        SoapRequest = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        body = Encoding.UTF8.GetBytes(
                            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                            "<checkVersionByAuthorizeResponse xmlns=\"http://www.123.com/\"><out>" +
                            "<UpgradeProgram xmlns=\"http://entity.programManage.systemmanage.elverex.com\"><version>9.9</version><patch>1</patch><status>1</status>" +
                            "<fileName>part016_991.zip</fileName><description>notes 991</description></UpgradeProgram>" +
                            "<UpgradeProgram xmlns=\"http://entity.programManage.systemmanage.elverex.com\"><version>9.9</version><patch>0</patch><status>0</status>" +
                            "<fileName>part016_990.zip</fileName><description>withdrawn</description></UpgradeProgram>" +
                            "</out></checkVersionByAuthorizeResponse></soap:Body></soap:Envelope>");
                        ctx.Response.ContentType = "text/xml; charset=utf-8";
                    }
                    else if (Interlocked.Decrement(ref Failures) >= 0 || !Uri.UnescapeDataString(ctx.Request.RawUrl).Contains("['part016_991.zip']"))
                    {
                        ctx.Response.StatusCode = 404;
                        body = new byte[0];
                    }
                    else
                    {
                        body = _zip;
                    }
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }

            public void Dispose() { _listener.Close(); }
        }

        private static byte[] Zip(byte[] a, byte[] b)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (var item in new[] { Tuple.Create("a.bin", a), Tuple.Create("b.txt", b) })
                {
                    using (var s = zip.CreateEntry(Folder + "/" + item.Item1).Open()) s.Write(item.Item2, 0, item.Item2.Length);
                }
            }
            return ms.ToArray();
        }

        private static string Base => AppDomain.CurrentDomain.BaseDirectory;

        private static void Clean()
        {
            if (Directory.Exists(Path.Combine(Base, Folder))) Directory.Delete(Path.Combine(Base, Folder), true);
            foreach (var f in new[] { "part016_991.zip", "part016_991.zip.tmp" })
                if (File.Exists(UpdateInfo.GetLocalFileFullPath(f))) File.Delete(UpdateInfo.GetLocalFileFullPath(f));
        }

        /// <summary>Points AutoPatch.exe.config (copied beside the test) at the listener, as the client does on a server change.</summary>
        private static void PointConfigAt(int port)
        {
            string path = Path.Combine(Base, "AutoPatch.exe.config");
            var doc = new XmlDocument();
            doc.Load(path);
            ((XmlElement)doc.SelectSingleNode("//AutoPatchSection/add[@key='conn']")).SetAttribute("value", "http://127.0.0.1:" + port + "/ElveRexServerP2/service/ElveRexService");
            doc.Save(path);
        }

        private static UpdateManager Start(PatchServer server, UpdateServer updateServer)
        {
            PointConfigAt(server.Port);
            var manager = new UpdateManager(updateServer);
            var args = new[] { "pre_down", "http://127.0.0.1:" + server.Port, "9.9.0", "alice@im.local", "pw", "1000101" };
            Assert.True(UpdateManager.ValidateArguments(args));
            Assert.True(manager.CheckNewArguments(args));
            manager.CheckUpdate(new ArgumentsInfo(args));
            return manager;
        }

        [Fact]
        public void CheckUpdate_DownloadsTheNewPatchAndUnzipsItIntoTheInstallFolder()
        {
            Clean();
            var rnd = new Random(16);
            var a = new byte[200000]; rnd.NextBytes(a);
            var b = Encoding.UTF8.GetBytes("second file");
            using (var server = new PatchServer(Zip(a, b), 0))
            {
                var updateServer = new UpdateServer();
                UpdateCompleteEventArgs completed = null;
                var done = new ManualResetEvent(false);
                updateServer.UpdateCompleteEvent += (s, e) => { completed = e; done.Set(); };
                var manager = Start(server, updateServer);

                Assert.True(done.WaitOne(30000), "update did not complete");
                Assert.Contains("<currentVersion>9.9.0</currentVersion>", server.SoapRequest);
                Assert.Contains("<cn>alice@im.local</cn>", server.SoapRequest);
                Assert.True(manager.UpdateFlag);
                Assert.Equal("9.9.1", completed.Version);
                Assert.Equal("notes 991", completed.Description);
                Assert.Equal(a, File.ReadAllBytes(Path.Combine(Base, Folder, "a.bin")));
                Assert.Equal(b, File.ReadAllBytes(Path.Combine(Base, Folder, "b.txt")));
                Assert.Equal("\"alice@im.local\" \"pw\"", manager.GetMainStartArgs());
            }
            Clean();
        }

        [Fact]
        public void FailedDownload_ShowsTheErrorAndRetryCompletesTheUpdate()
        {
            Clean();
            var a = new byte[1000];
            var b = Encoding.UTF8.GetBytes("retry");
            using (var server = new PatchServer(Zip(a, b), 1))
            {
                var updateServer = new UpdateServer();
                var failed = new ManualResetEvent(false);
                var done = new ManualResetEvent(false);
                updateServer.DownloadErrorEvent += (s, e) => failed.Set();
                updateServer.UpdateCompleteEvent += (s, e) => done.Set();
                Start(server, updateServer);

                Assert.True(failed.WaitOne(30000), "no download error");
                Assert.False(done.WaitOne(500));
                Assert.False(File.Exists(UpdateInfo.GetLocalFileFullPath("part016_991.zip")));
                Assert.False(Directory.Exists(Path.Combine(Base, Folder)));

                updateServer.DownloadRetry();
                Assert.True(done.WaitOne(30000), "retry did not complete");
                Assert.Equal(b, File.ReadAllBytes(Path.Combine(Base, Folder, "b.txt")));
            }
            Clean();
        }

        [Fact]
        public void OldArguments_WithABadUrl_RaiseTheDataError()
        {
            var updateServer = new UpdateServer();
            var error = new ManualResetEvent(false);
            updateServer.DataResolveErrorEvent += (s, e) => error.Set();
            updateServer.BeginUpdateOld(new[] { "not a url", "p.zip", "9.9", "1", "notes", "alice", "pw" });
            Assert.True(error.WaitOne(0));
        }
    }
}
