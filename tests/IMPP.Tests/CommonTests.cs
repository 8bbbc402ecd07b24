using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Config;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// A loopback endpoint named by ConnSel.xml beside the test host that answers every call 403 (the stand-in server
    /// never does); ConfigPath.Init() and WinCommand.Init() run once, as Program.Main runs them, so every proxy that
    /// ServiceManager builds points here.
    /// </summary>
    public sealed class ConnSelEndpoint : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly int Port;

        /// <summary>ConnSel.xml beside the running exe (here the test host), where ConfigPath.Init() looks for it.</summary>
        private static string ConnSelPath => System.Windows.Forms.Application.StartupPath + "\\ConnSel.xml";

        public ConnSelEndpoint()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            File.WriteAllText(ConnSelPath,
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Section><conn linktype=\"http\" str=\"127.0.0.1:" + Port + "\" /></Section>");
            ConfigPath.Init();
            WinCommand.Init();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); } catch { return; }
                ctx.Response.StatusCode = 403;
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
            File.Delete(ConnSelPath);
        }
    }

    [CollectionDefinition("ConnSel.xml")]
    public class ConnSelCollection : ICollectionFixture<ConnSelEndpoint> { }

    /// <summary>
    /// IMPP.Common: service addresses from ConnSel.xml, the token time-out on a 403, and the rules of
    /// ServiceManager, UserInfo and Json that the login and chat jobs rest on.
    /// </summary>
    [Collection("ConnSel.xml")]
    public class CommonTests
    {
        private readonly ConnSelEndpoint _endpoint;

        public CommonTests(ConnSelEndpoint endpoint)
        {
            _endpoint = endpoint;
        }

        [Fact]
        public void EveryProxyUrl_IsBuiltFromConnSel()
        {
            lock (typeof(ServiceManager)) EveryProxyUrl();
        }

        private void EveryProxyUrl()
        {
            string root = "http://127.0.0.1:" + _endpoint.Port;
            Assert.Equal("http", WinCommand.LinkType);
            Assert.Equal(root, WinCommand.WebServiceBaseUrl);
            Assert.Equal(root + "/ElveRexServerP2/service/ElveRexService", ServiceManager.webService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/IAppWService", ServiceManager.AppWService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/IFileWebService", ServiceManager.WorkGroupService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/IMUCWService", ServiceManager.MUCWService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/IMessageWService", ServiceManager.MessageService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/ISMSAddressWebService", ServiceManager.SMSAddressService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/IEmailInfoService", ServiceManager.EmailInfoService.Url);
            Assert.Equal(root + "/ElveRexServerP2/service/ILogService", ServiceManager.LogService.Url);
            Assert.Equal(root + "/IMUserServer/service/IMUserService", ServiceManager.UserService.Url);
            Assert.Equal(root + "/plugin-weather/service/IWeatherWService", ServiceManager.WeatherWService.Url);
        }

        [Fact]
        public void TestedAddress_IsUsedWhileConnTestIsSet()
        {
            // frmLogin.testConn sets connTest and builds a new ElveRexService to try a typed address.
            ServiceManager.connTest = "127.0.0.1:1";
            try
            {
                Assert.Equal("http://127.0.0.1:1/ElveRexServerP2/service/ElveRexService", new ElveRexService().Url);
            }
            finally
            {
                ServiceManager.connTest = "";
            }
        }

        [Fact]
        public void HttpsProxies_KeepTls12On_AndAddOneCertificateCheck()
        {
            // Built from the start (SystemDefault, 0), as the first proxies of a run are; each address tried builds a new ElveRexService.
            PropertyInfo linkType = typeof(WinCommand).GetProperty("LinkType");
            linkType.SetValue(null, "https");
            try
            {
                foreach (Func<object> build in new Func<object>[] { () => new ElveRexService(), () => new IFileWebService(), () => new IMessageWService(), () => new ISMSAddressWebService() })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                    build();
                    Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol & SecurityProtocolType.Tls12);
                }
                new ElveRexService();
                Assert.Single(ServicePointManager.ServerCertificateValidationCallback.GetInvocationList().Where(d => d.Method.DeclaringType == typeof(ElveRexService)));
            }
            finally
            {
                linkType.SetValue(null, "http");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }

        [Fact]
        public void ForbiddenReply_RaisesTokenTimeOut()
        {
            int raised = 0;
            EventHandler handler = (s, e) => raised++;
            ServiceManager.TokenTimeOut += handler;
            try
            {
                lock (typeof(ServiceManager)) Assert.ThrowsAny<Exception>(() => ServiceManager.webService.queryOrgIdMultiOrg());
            }
            finally
            {
                ServiceManager.TokenTimeOut -= handler;
            }
            Assert.Equal(1, raised);
        }

        [Fact]
        public void AuthQuery_CarriesTheSignedSecret()
        {
            Assert.Equal(string.Empty, GetAuthUrlFor(null));

            string url = GetAuthUrlFor("t k");
            var auth = ServiceManager.UnifiedAuthentication;
            string secret;
            using (var md5 = MD5.Create())
            {
                secret = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ServiceManager.app_key + auth.time + ServiceManager.app_secret))).Replace("-", "").ToLower();
            }
            Assert.Equal(secret, auth.client_secret);
            Assert.StartsWith("&token=t%20k&app_key=YOUR_APP_KEY&client_secret=", url);
            Assert.EndsWith("&user_id=alice&org_id=10001&jid=alice&device=pc", url);
        }

        private static string GetAuthUrlFor(string token)
        {
            ServiceManager.InitUnifiedAuthentication(token, "alice", "10001");
            return ServiceManager.GetAuthUrl();
        }

        [Fact]
        public void UserInfo_SplitsTheJidAndReadsExpansionsByName()
        {
            var user = new UserInfo(new UserInfoDTO
            {
                jid = "alice@im.local",
                ee = new[] { new EmployeeExpansionDTO { property = "portrait", expansionAttr = "3", cn = "alice" } }
            });
            Assert.Equal("alice", user.Id);
            Assert.Equal("im.local", user.Domain);
            Assert.Equal("0", user.chatAble);
            Assert.Equal("3", user.GetExpansion(UserInfoExpansionType.Portrait));

            user.SetExpansion(UserInfoExpansionType.City, "Beijing");
            Assert.Equal("Beijing", user.GetExpansion("city"));
            Assert.Throws<Exception>(() => new UserInfo(new UserInfoDTO { jid = "alice" }));
        }

        [Fact]
        public void Json_DynamicParseReadsNestedMembers()
        {
            dynamic reply = IMPP.Common.Json.Json.DynamicParse("{\"resultObject\":{\"data\":{\"chatId\":\"c1\",\"list\":[{\"id\":1},{\"id\":2}]}},\"resultCode\":\"100\"}");
            Assert.Equal("c1", (string)reply.resultObject.data.chatId);
            Assert.Equal(2, (int)reply.resultObject.data.list[1].id);
            Assert.True(reply.resultCode == "100");
            // Callers test an absent member against null (FetchBackMessage's Messageid, PacketUtils' tcp IP and Port).
            Assert.Null((object)reply.resultObject.data.Messageid);
            Assert.Null(IMPP.Common.Json.Json.DynamicParse("{not json"));
        }

        [Fact]
        public void RegValue_RejectsSpecialCharactersAndCutsByByteLength()
        {
            // the login window refuses an account with special characters; an e-mail style account passes
            Assert.False(RegValue.RegStr("alice.w@im.local"));
            Assert.True(RegValue.RegStr("alice'--"));
            // a Chinese character counts two: 6 fits "ab中文", "ab中文字" is cut to it
            Assert.Equal("ab中文", RegValue.CutByteString("ab中文", 6, "..."));
            Assert.Equal("ab中文...", RegValue.CutByteString("ab中文字", 6, "..."));
            // the recent list and the alert show an @-mention label as its plain text
            Assert.Equal("hi @Bob and @Carol", RegValue.ReplaceAtStr("hi #label#@Bob\"0#/label# and #label#@Carol\"1#/label#"));
        }

        [Fact]
        public void UtilsText_StyleBlockAndShortFileNames()
        {
            // the chat body as MessageScheduling sends it: the settings' font in the #font# block the receiver parses
            Assert.Equal("hi#font#n=Arial;b=False;i=False;u=False;s=9;st=False;v=False;c=Red#/font#",
                UtilsText.GetMessageStyleBodyText("hi", true, "Arial", 9f, "Red"));
            Assert.Equal("hi", UtilsText.GetMessageStyleBodyText("hi", false, "", 0f, ""));
            // a long name keeps its head, its last two characters and its extension; a short one stays whole
            Assert.Equal("report.txt", UtilsText.CaptureFileName("report.txt", 12, true));
            Assert.Equal("quarter...rt.xlsx", UtilsText.CaptureFileName("quarterly_sales_report.xlsx", 17, true));
            Assert.Equal("report", UtilsText.CaptureFileName("report.txt", 12, false));
        }

        [Fact]
        public void Json_ParseToObjectReadsTheNoticeAndGivesNullForOtherText()
        {
            var notice = "{\"AppId\":\"app.systemmessage\",\"Title\":\"T\",\"Body\":{\"content\":\"hello\"}}".ParseToObject<PluginMessageExtend>();
            Assert.Equal("app.systemmessage", notice.AppId);
            Assert.Equal("hello", notice.Body.content);
            Assert.Null("Unauthorized".ParseToObject<PluginMessageExtend>());
        }
    }
    /// <summary>IMPP.Common's user profiles and service tickets against the stand-in server.</summary>
    [Collection("StubServer")]
    public class UserInfoTests
    {
        private readonly StubServerFixture _fixture;

        public UserInfoTests(StubServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>Runs body while ServiceManager.webService is the stand-in's (live) or a dead address, then puts the old one back.</summary>
        private void WithService(bool live, Action body)
        {
            lock (typeof(ServiceManager))
            {
                // the field, not the property: the property makes a proxy from ConnSel.xml, which this collection has not
                // written; the proxy is made for the address under test, as the log-in window's connection test does
                FieldInfo field = typeof(ServiceManager).GetField("_webService", BindingFlags.NonPublic | BindingFlags.Static);
                object before = field.GetValue(null);
                string tested = ServiceManager.connTest;
                ServiceManager.connTest = "127.0.0.1:" + (live ? _fixture.Server.HttpPort : 1);
                try
                {
                    ServiceManager.webService = new ElveRexService();
                    body();
                }
                finally
                {
                    ServiceManager.connTest = tested;
                    field.SetValue(null, before);
                }
            }
        }

        [Fact]
        public void UserInfoManager_FetchesAProfileOnceThenServesItFromTheCache()
        {
            UserInfo bob = null;
            WithService(true, () => bob = UserInfoManager.getUserInfo("bob@im.local/pc", true));
            Assert.Equal("Bob", bob.Name);
            Assert.Equal("Development", bob.DeptName);
            WithService(false, () =>
            {
                Assert.Same(bob, UserInfoManager.getUserInfo("bob@im.local", true));
                Assert.Same(bob, UserInfoManager.GetUserInfoCache("bob@im.local"));
                // isCache false always asks the service, which is gone
                Assert.Null(UserInfoManager.getUserInfo("bob@im.local", false));
            });
        }

        [Fact]
        public void UserInfoManager_ListAsksOnlyForUncachedUsers()
        {
            WithService(true, () =>
                Assert.Equal(new[] { "Carol", "Dave" }, UserInfoManager.GetUserInfoList("10001", new List<string> { "carol@im.local", "dave@im.local", "nobody@im.local" }).Select(u => u.Name).ToArray()));
            WithService(false, () =>
                Assert.Equal(new[] { "Dave", "Carol" }, UserInfoManager.GetUserInfoList(new List<string> { "dave@im.local", "carol@im.local" }).Select(u => u.Name).ToArray()));
        }

        [Fact]
        public void GetTicket_GetsAServiceTicketForTheUser_AWrongPasswordThrows()
        {
            string before = IMPP.Common.Soap.Tickets.Ticket;
            try
            {
                string tokenUrl = _fixture.BaseUrl + "/cas/v1/tickets";
                IMPP.Common.Soap.GetTicket.SetUserInfo(new UserInfo { Id = "alice", PassWord = "alice123" });
                IMPP.Common.Soap.GetTicket.GetSt(tokenUrl);
                Assert.StartsWith("ST-", IMPP.Common.Soap.Tickets.Ticket);

                IMPP.Common.Soap.GetTicket.SetUserInfo(new UserInfo { Id = "alice", PassWord = "wrong" });
                Assert.ThrowsAny<Exception>(() => IMPP.Common.Soap.GetTicket.GetSt(tokenUrl));
            }
            finally
            {
                IMPP.Common.Soap.Tickets.Ticket = before;
            }
        }
    }
}
