using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using IMPP.Common;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The local stand-in server (stubs/server), started once in-process on free loopback ports for every class of the
    /// "StubServer" collection, from a temp copy of its data file. The copy adds Part016's update patches; the server
    /// offers each only while its file is in PatchFolder.
    /// </summary>
    public sealed class StubServerFixture : IDisposable
    {
        public readonly IMPP.StubServer.StubServer Server = new IMPP.StubServer.StubServer();
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "StubServerFixture", Guid.NewGuid().ToString("N"));

        public StubServerFixture()
        {
            Directory.CreateDirectory(PatchFolder);
            var data = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            foreach (var patch in new[] { "2", "1", "0" })
                data.Root.Add(new XElement("patch", new XAttribute("version", "9.9"), new XAttribute("patch", patch), new XAttribute("file", "part016_99" + patch + ".zip"), new XAttribute("description", "notes 99" + patch)));
            data.Save(Path.Combine(_dir, "data.xml"));
            Server.Start(Path.Combine(_dir, "data.xml"), 0, 0);
        }

        public string BaseUrl { get { return "http://127.0.0.1:" + Server.HttpPort; } }

        public string PatchFolder { get { return Path.Combine(_dir, "patches"); } }

        /// <summary>Builds a client's managers on a new connection and logs the user in, as frmLogin does (the stand-in takes
        /// the password as the token).</summary>
        public T Login<T>(string user, string token, string resource, string expected = "认证成功") where T : com.vision.smack.SmarkManager, new()
        {
            T smack = new T();
            smack.Init();
            smack.Connection.UpdateToken = () => new IMPP.Common.Authentication.AuthenticationResult { access_token = token, userId = user };
            smack.Connection.OnRaiseUpdateToken();
            Assert.True(smack.Connection.Connect("127.0.0.1", Server.XmppPort));
            Assert.Equal(expected, smack.Connection.LoginVerify(resource, "在线", false));
            return smack;
        }

        /// <summary>Waits up to 10 s for the condition, then asserts it.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(_dir, true);
        }
    }

    [CollectionDefinition("StubServer")]
    public class StubServerCollection : ICollectionFixture<StubServerFixture> { }

    /// <summary>002's SOAP proxies and HTTP login against the stand-in server (007, 008 and 016 use it in their own files).</summary>
    [Collection("StubServer")]
    public class StubServerTests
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

        /// <summary>POST /login as the client sends it (UnifiedAuthenticationCenter): the password is DES(time + password) with its placeholder key.</summary>
        private HttpResult Login(string user, string password)
        {
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            string cipher = Uri.EscapeDataString(IMPP.Client.Business.SafetyProtection.DESEncryptor.EncryptDES(time + password, "<DES_KEY>", "<DES_KEY>"));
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
    }
}
