using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using AutoPatch;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// AutoPatch: the update core (UpdateManager -> ElveRexService version check -> UpdateServer
    /// download + unzip into the install folder) against the stand-in server, whose data names patches 9.9.0-9.9.2.
    /// </summary>
    [Collection("StubServer")]
    public class AutoPatchTests
    {
        private const string Folder = "AutoPatchTests";
        private readonly StubServerFixture _server;

        public AutoPatchTests(StubServerFixture server)
        {
            _server = server;
            // AutoPatch reads a patch's IMPP.Helper.dll from its bytes (UpdateServer). In this one test process the
            // tests' own IMPP.Helper must be loaded from its file first, with its .config (the dllmap of its native
            // stand-in): a later test would otherwise bind to the copy read from bytes, which has no config.
            _helper = typeof(IMPP.Helper.Utils.UtilsFile).Assembly;
        }

        private readonly System.Reflection.Assembly _helper;

        private static string Base => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Puts patch 9.9.{patch} (files under Folder) on the server, which offers it from then on.</summary>
        private string Publish(string patch, params (string Name, byte[] Bytes)[] files)
        {
            string path = Path.Combine(_server.PatchFolder, "autopatch_99" + patch + ".zip");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                {
                    using (var s = zip.CreateEntry(Folder + "/" + file.Name).Open()) s.Write(file.Bytes, 0, file.Bytes.Length);
                }
            }
            return path;
        }

        private void Clean()
        {
            if (Directory.Exists(Path.Combine(Base, Folder))) Directory.Delete(Path.Combine(Base, Folder), true);
            foreach (var f in Directory.GetFiles(_server.PatchFolder)) File.Delete(f);
            string local = Path.GetDirectoryName(UpdateInfo.GetLocalFileFullPath("x"));
            if (Directory.Exists(local)) foreach (var f in Directory.GetFiles(local, "autopatch_*")) File.Delete(f);
        }

        /// <summary>Points AutoPatch.exe.config (copied beside the test) at the server, as the client does on a server change, and starts the check.</summary>
        private UpdateManager Start(UpdateServer updateServer, EventHandler beforeDownload = null)
        {
            string path = Path.Combine(Base, "AutoPatch.exe.config");
            var doc = new XmlDocument();
            doc.Load(path);
            ((XmlElement)doc.SelectSingleNode("//AutoPatchSection/add[@key='conn']")).SetAttribute("value", _server.BaseUrl + "/ElveRexServerP2/service/ElveRexService");
            doc.Save(path);
            var manager = new UpdateManager(updateServer);
            manager.RequestShowUI += beforeDownload;
            var args = new[] { "pre_down", _server.BaseUrl, "9.9.0", "alice@im.local", "pw", "1000101" };
            Assert.True(UpdateManager.ValidateArguments(args));
            Assert.True(manager.CheckNewArguments(args));
            manager.CheckUpdate(new ArgumentsInfo(args));
            return manager;
        }

        [Fact]
        public void CheckUpdate_AppliesTheNewerPatchesInOrder()
        {
            Clean();
            var a = new byte[200000];
            new Random(16).NextBytes(a);
            Publish("0", ("old.txt", new byte[1]));
            Publish("1", ("a.bin", a), ("b.txt", Encoding.UTF8.GetBytes("one")));
            Publish("2", ("b.txt", Encoding.UTF8.GetBytes("two")));
            var updateServer = new UpdateServer();
            UpdateCompleteEventArgs completed = null;
            var done = new ManualResetEvent(false);
            updateServer.UpdateCompleteEvent += (s, e) => { completed = e; done.Set(); };
            var manager = Start(updateServer);

            Assert.True(done.WaitOne(30000), "update did not complete");
            Assert.True(manager.UpdateFlag);
            Assert.Equal("9.9.2", completed.Version);
            Assert.Equal("notes 992", completed.Description);
            Assert.Equal(a, File.ReadAllBytes(Path.Combine(Base, Folder, "a.bin")));
            Assert.Equal("two", File.ReadAllText(Path.Combine(Base, Folder, "b.txt")));
            Assert.False(File.Exists(Path.Combine(Base, Folder, "old.txt")));
            Assert.Equal("\"alice@im.local\" \"pw\"", manager.GetMainStartArgs());
            Clean();
        }

        [Fact]
        public void FailedDownload_ShowsTheErrorAndRetryCompletesTheUpdate()
        {
            Clean();
            string zip = Publish("1", ("b.txt", Encoding.UTF8.GetBytes("retry")));
            byte[] bytes = File.ReadAllBytes(zip);
            var updateServer = new UpdateServer();
            var failed = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            updateServer.DownloadErrorEvent += (s, e) => failed.Set();
            updateServer.UpdateCompleteEvent += (s, e) => done.Set();
            // the patch leaves the file server between the version check and its download
            Start(updateServer, (s, e) => File.Delete(zip));

            Assert.True(failed.WaitOne(30000), "no download error");
            Assert.False(done.WaitOne(500));
            Assert.False(File.Exists(UpdateInfo.GetLocalFileFullPath("autopatch_991.zip")));
            Assert.False(Directory.Exists(Path.Combine(Base, Folder)));

            File.WriteAllBytes(zip, bytes);
            updateServer.DownloadRetry();
            Assert.True(done.WaitOne(30000), "retry did not complete");
            Assert.Equal("retry", File.ReadAllText(Path.Combine(Base, Folder, "b.txt")));
            Clean();
        }

        /// <summary>The client (IMPP.Client's UpdateServer) leaves the password's place on AutoPatch's command line empty and
        /// writes the password to its standard input, where AutoPatch's arguments read it.</summary>
        [Fact]
        public void ClientArguments_LeaveThePasswordOut_AutoPatchReadsItFromStandardInput()
        {
            IMPP.Client.ServerInfo servers = IMPP.Client.Config.ServerInfo;
            string versionFile = IMPP.Helper.Config.ConfigPath.RootApplicationPath + "version.dat";
            TextReader stdin = Console.In;
            IMPP.Client.Config.ServerInfo = new IMPP.Client.ServerInfo { HTTPFileServer = new IMPP.Client.Server { IP = "127.0.0.1", Port = "8080", Protocol = "http" } };
            IMPP.Client.IMPPManager.Instance.UpdateUserInfo(new IMPP.Common.UserInfo { Id = "alice", Jid = "alice@im.local", PassWord = "alice123", DeptID = "1000101" });
            File.WriteAllText(versionFile, "9.9.0");
            try
            {
                string line = (string)typeof(IMPP.Client.Business.Update.UpdateServer).GetMethod("GetArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                string[] args = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
                Assert.Equal(new[] { "pre_down", "http://127.0.0.1:8080", "9.9.0", "alice", "", "1000101" }, args);

                Console.SetIn(new StringReader("alice123" + Environment.NewLine));
                Assert.Equal("alice123", new ArgumentsInfo(args).Password);
            }
            finally
            {
                Console.SetIn(stdin);
                IMPP.Client.Config.ServerInfo = servers;
                File.Delete(versionFile);
            }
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
