using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using com.vision.smack;
using com.vision.smack.filter;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Common;
using IMPP.Common.Authentication;
using IMPP.Service;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>Starts the local stand-in server (stubs/server) in-process on free loopback ports with its shipped data file.</summary>
    public sealed class StubServerFixture : IDisposable
    {
        public readonly IMPP.StubServer.StubServer Server = new IMPP.StubServer.StubServer();

        public StubServerFixture()
        {
            Server.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), 0, 0);
        }

        public string BaseUrl { get { return "http://127.0.0.1:" + Server.HttpPort; } }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>The client's parts against the stand-in server: 002 SOAP proxies and HTTP login, 007 XMPP, 008 file calls, 016 update check and download.</summary>
    public class StubServerTests : IClassFixture<StubServerFixture>
    {
        private readonly StubServerFixture _fixture;

        public StubServerTests(StubServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>A proxy made while the client's "test connection" address (ServiceManager.connTest) names the stand-in.</summary>
        private T Proxy<T>(Func<T> create) where T : System.Web.Services.Protocols.SoapHttpClientProtocol
        {
            lock (typeof(ServiceManager))
            {
                string before = ServiceManager.connTest;
                ServiceManager.connTest = "127.0.0.1:" + _fixture.Server.HttpPort;
                try { return create(); }
                finally { ServiceManager.connTest = before; }
            }
        }

        [Fact]
        public void ElveRexService_GivesOrgIdServersAndRootDept()
        {
            var ws = Proxy(() => new ElveRexService());
            Assert.Equal("10001", ws.queryOrgIdMultiOrg());

            var xmpp = ws.queryOrgSeverInfo("10001").Single(s => s.serverType == "XMPP");
            Assert.Equal("127.0.0.1", xmpp.serverIp);
            Assert.Equal(_fixture.Server.XmppPort.ToString(), xmpp.port);
            Assert.Equal("im.local", xmpp.serverDomain);
            Assert.Equal(_fixture.Server.HttpPort.ToString(), ws.queryOrgSeverInfo("10001").Single(s => s.serverType == "HTTP").port);

            // InitConfig needs the entry whose deptid is the org; an unknown org has none
            Assert.Contains(ws.queryRootDeptsByCompanyID("10001"), d => d.deptid == "10001");
            Assert.Empty(ws.queryRootDeptsByCompanyID("99999") ?? new RootDeptDTO[0]);
            Assert.Contains(ws.getAllSysPropertyForOrg("10001"), p => p.propertyName == "Company_Skin" && p.propertyValue == "0,184,160");
        }

        [Fact]
        public void ElveRexService_ListsDepartmentsUsersAndGroups()
        {
            var ws = Proxy(() => new ElveRexService());
            var depts = ws.querySubDepartment("10001", "10001");
            Assert.Equal(new[] { "Development", "Sales" }, depts.Select(d => d.deptDisplay).ToArray());
            Assert.Equal("2", depts.Single(d => d.deptId == "1000102").countUser);

            var users = ws.queryUserByDeptId("10001", "1000101");
            Assert.Equal(new[] { "alice@im.local", "bob@im.local" }, users.Select(u => u.jid).ToArray());
            Assert.Equal("Bob", ws.queryUserInfo("bob@im.local").name);

            var room = Proxy(() => new IMUCWService()).queryMucInforByJID("reserved10001@conference.im.local");
            Assert.Equal("All Staff", room.naturalname);
            Assert.Equal("alice@im.local", room.administrator.Single().adminJid);
        }

        /// <summary>POST /login as the client sends it: the password is DES(time + password) with its placeholder key.</summary>
        private HttpResult Login(string user, string password)
        {
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            byte[] key = Encoding.UTF8.GetBytes("<DES_KEY>".Substring(0, 8));
            byte[] plain = Encoding.UTF8.GetBytes(time + password);
            string cipher;
            using (var des = new DESCryptoServiceProvider { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            using (var enc = des.CreateEncryptor(key, key))
                cipher = Uri.EscapeDataString(Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length)));
            return new HttpHelper().GetHtml(new HttpItem
            {
                URL = _fixture.BaseUrl + "/login",
                Method = "POST",
                Postdata = $"app_key=<APP_KEY>&org_id=10001&user_name={user}&password={cipher}&time={time}",
                ContentType = "application/x-www-form-urlencoded",
                Encoding = Encoding.UTF8
            });
        }

        [Fact]
        public void Login_RightPasswordGivesToken_WrongOneIsUnauthorized()
        {
            var ok = Login("alice", "alice123");
            Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
            dynamic answer = IMPP.Common.Json.Json.DynamicParse(ok.Html);
            Assert.Equal("alice", (string)answer.userId);
            Assert.False(string.IsNullOrEmpty((string)answer.access_token));

            Assert.Equal(HttpStatusCode.Unauthorized, Login("alice", "alice124").StatusCode);
        }

        private class Smack : SmarkManager
        {
        }

        /// <summary>Logs a user in as frmLogin does: the token from /login, then the XMPP connection to the server the org's info names.</summary>
        private Smack XmppLogin(string user, string password)
        {
            dynamic answer = IMPP.Common.Json.Json.DynamicParse(Login(user, password).Html);
            var smack = new Smack();
            smack.Init();
            var con = smack.Connection;
            con.UpdateToken = () => new AuthenticationResult { access_token = (string)answer.access_token, userId = (string)answer.userId };
            con.OnRaiseUpdateToken();
            Assert.True(con.Connect("127.0.0.1", _fixture.Server.XmppPort));
            Assert.Equal("认证成功", con.LoginVerify("pc", "在线", false));
            return smack;
        }

        [Fact]
        public void SmackConnections_SeePresenceAndExchangeChatAndGroupMessages()
        {
            Smack bob = XmppLogin("bob", "bob123");
            Smack alice = XmppLogin("alice", "alice123");
            try
            {
                Assert.Equal("alice@im.local/pc", alice.Connection.Jid.ToString());
                bob.PresenceManager.sendPresence(new Presence(null, null, null, null, "chat", "在线", null));
                var seen = new PacketCollector(bob.Connection, new PacketPresenceFromFilter("alice@im.local/pc", "bob@im.local/pc"), 10000);
                alice.PresenceManager.sendPresence(new Presence(null, null, null, null, "dnd", "请勿打扰", null));
                var presence = (Presence)seen.nextResult();
                seen.cancel();
                Assert.NotNull(presence);
                Assert.Equal("请勿打扰", presence.status);

                // one-to-one: delivered to bob, and alice's chat gets the server receipt for its id
                var bobGot = new BlockingCollection<XmppMessage>();
                ((P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local")).OnMessageProcessing += m => bobGot.Add(m);
                var aliceChat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local");
                var receipts = new BlockingCollection<string>();
                aliceChat.SendMsgReceipt += (id, time) => receipts.Add(id);
                XmppMessage sent = aliceChat.sendMessage(null, "hello bob", true);
                XmppMessage got;
                Assert.True(bobGot.TryTake(out got, 10000));
                Assert.Equal("hello bob", got.body.text);
                Assert.Equal("alice@im.local/pc", got.from);
                string receipt;
                Assert.True(receipts.TryTake(out receipt, 10000));
                Assert.Equal(sent.id, receipt);

                // group message in the data file's work group
                const string room = "reserved10001@conference.im.local";
                var aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                var bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                var aliceRoomGot = new BlockingCollection<XmppMessage>();
                aliceRoom.OnMessageProcessing += m => aliceRoomGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!aliceRoom.Occupants.ContainsKey("bob@im.local") && DateTime.Now < end) Thread.Sleep(50);
                Assert.True(aliceRoom.Occupants.ContainsKey("bob@im.local"));
                bobRoom.sendMessage(null, "hello all");
                Assert.True(aliceRoomGot.TryTake(out got, 10000));
                Assert.Equal("groupchat", got.type);
                Assert.Equal(room + "/bob@im.local/pc", got.from);
                Assert.Equal("hello all", got.body.text);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ChatToAnOfflineUser_IsDeliveredAsOfflineMessageAtItsLogin()
        {
            Smack carol = XmppLogin("carol", "carol123");
            Smack dave = null;
            try
            {
                XmppMessage sent = ((P2PChat)carol.P2PChatManager.GetChat(carol.Connection, "dave@im.local")).sendMessage(null, "while you were out", true);
                Thread.Sleep(300);
                dave = XmppLogin("dave", "dave123");
                var daveGot = new BlockingCollection<XmppMessage>();
                ((P2PChat)dave.P2PChatManager.GetChat(dave.Connection, "carol@im.local")).OnMessageProcessing += m => daveGot.Add(m);
                dave.PresenceManager.sendPresence(new Presence(null, null, null, null, "chat", "在线", null));
                XmppMessage got;
                Assert.True(daveGot.TryTake(out got, 10000));
                Assert.Equal(sent.id, got.id);
                Assert.Equal("while you were out", got.body.text);
                Assert.True(got.IsOffLineMessage);
            }
            finally
            {
                carol.Connection.Close();
                if (dave != null) dave.Connection.Close();
            }
        }

        [Fact]
        public void FileTransfer_UploadThenDownload_GivesTheSameBytes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "StubServerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "report.bin");
            var bytes = new byte[70000];
            new Random(7).NextBytes(bytes);
            File.WriteAllBytes(source, bytes);
            ushort port = (ushort)_fixture.Server.HttpPort;

            using (var service = new IMPPService())
            {
                var upload = service.FileTransfer.FileUpload(new FileUploadPara("127.0.0.1", port, null, source, 4096, 10000, false, "tok"));
                Assert.Equal(FileTransferStatus.Success, upload.Status);
                Assert.False(string.IsNullOrEmpty(upload.FileID));

                string target = Path.Combine(dir, "down", "report.bin");
                var para = new FileDownPara("127.0.0.1", port, null, target, upload.FileID, timeout: 10000, token: "tok");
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
    
        /// <summary>AutoPatch's version check and patch download, with a patch file in the data file's patch folder.</summary>
        [Fact]
        public void AutoPatch_GetsOnlyNewerPatchesAndDownloadsThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "StubServerPatch", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "patches"));
            var data = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            data.Root.Add(new XElement("patch", new XAttribute("version", "3.9"), new XAttribute("patch", "2"), new XAttribute("file", "patch392.zip"), new XAttribute("description", "notes")));
            data.Save(Path.Combine(dir, "data.xml"));
            var bytes = new byte[3000];
            new Random(3).NextBytes(bytes);
            File.WriteAllBytes(Path.Combine(dir, "patches", "patch392.zip"), bytes);

            var server = new IMPP.StubServer.StubServer();
            server.Start(Path.Combine(dir, "data.xml"), 0, 0);
            try
            {
                string baseUrl = "http://127.0.0.1:" + server.HttpPort;
                var service = new AutoPatch.ElveRexService(baseUrl + "/ElveRexServerP2/service/ElveRexService");
                var newer = Assert.Single(service.checkVersionByAuthorize("IMPP_PC", "3.9.1", "alice@im.local", "1000101"));
                Assert.Equal("patch392.zip", newer.fileName);
                Assert.Equal("1", newer.status);
                Assert.Empty(service.checkVersionByAuthorize("IMPP_PC", "3.9.2", "alice@im.local", "1000101") ?? new AutoPatch.UpgradeProgram[0]);

                string target = Path.Combine(dir, "got.zip");
                Assert.True(new AutoPatch.FileTrans().HttpDownload(baseUrl + "/FS/resource/download?fileInfo['patch392.zip']=filename&tonken=&show=0", target));
                Assert.Equal(bytes, File.ReadAllBytes(target));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
