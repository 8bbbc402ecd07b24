using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The local stand-in server (stubs/server), started once in-process on free loopback ports for every class of the
    /// "StubServer" collection, from a temp copy of its data file. The copy adds AutoPatchTests' update patches; the server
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
                data.Root.Add(new XElement("patch", new XAttribute("version", "9.9"), new XAttribute("patch", patch), new XAttribute("file", "autopatch_99" + patch + ".zip"), new XAttribute("description", "notes 99" + patch)));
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

        /// <summary>Logs the client's own managers (IMPPManager.Instance) in as the user, as frmLogin leaves them; the message
        /// center is made after the log-in, as the program makes it (one made before is hooked to no chat manager).</summary>
        public IMPP.Client.IMPPManager LoginClient(string resource, string user = "alice", string password = "alice123", string name = "Alice")
        {
            IMPP.Client.IMPPManager manager = IMPP.Client.IMPPManager.Instance;
            manager.Init();
            typeof(IMPP.Client.IMPPManager).GetProperty("MessageCenter").SetValue(manager, null);
            manager.UpdateUserInfo(new IMPP.Common.UserInfo { Id = user, Jid = user + "@im.local", Name = name });
            manager.Connection.UpdateToken = () => new IMPP.Common.Authentication.AuthenticationResult { access_token = password, userId = user };
            manager.Connection.OnRaiseUpdateToken();
            Assert.True(manager.Connection.Connect("127.0.0.1", Server.XmppPort));
            Assert.Equal("认证成功", manager.Connection.LoginVerify(resource, "在线", false));
            return manager;
        }

        /// <summary>The client's web service proxy, made while the "test connection" address names the stand-in.</summary>
        public void UseWebService()
        {
            lock (typeof(IMPP.Common.ServiceManager))
            {
                string before = IMPP.Common.ServiceManager.connTest;
                IMPP.Common.ServiceManager.connTest = "127.0.0.1:" + Server.HttpPort;
                try { IMPP.Common.ServiceManager.webService = new IMPP.Common.ElveRexService(); }
                finally { IMPP.Common.ServiceManager.connTest = before; }
            }
        }

        /// <summary>Sends the user's available presence and waits one round trip: the server has taken it before the test
        /// goes on (presences and room messages reach available sessions only, and each session is read on its own thread).</summary>
        public static void Online(com.vision.smack.SmarkManager smack)
        {
            smack.PresenceManager.sendPresence(new com.vision.smack.packet.Presence(null, null, null, null, "chat", "在线", null));
            smack.Connection.QueryLastActivity();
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
}
