using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using IMPP.Client.Business.Authentication;
using IMPP.Common;
using IMPP.Common.Authentication;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's log-in (001, UnifiedAuthenticationCenter: the gateway's /login and clock) and the self-registration
    /// the log-in window's 用户注册 link opens (ElveRexService.signEmployee, as Business/UserRegistration calls it)
    /// against the stand-in server.
    /// </summary>
    [Collection("StubServer")]
    public class Part001LoginTests
    {
        private readonly StubServerFixture _server;

        public Part001LoginTests(StubServerFixture server)
        {
            _server = server;
        }

        private AuthenticationResult Authenticate(string baseUrl, string user, string password)
        {
            lock (typeof(WinCommand))
            {
                string before = WinCommand.WebServiceBaseUrl;
                WinCommand.WebServiceBaseUrl = baseUrl;
                try { return new UnifiedAuthenticationCenter().Authentication("10001", user, password); }
                finally { WinCommand.WebServiceBaseUrl = before; }
            }
        }

        [Fact]
        public void LogIn_RightPasswordOpensTheGatewaySession()
        {
            AuthenticationResult result = Authenticate(_server.BaseUrl, "alice", "alice123");

            Assert.Equal(HttpStatusCode.OK, result.StatusCode);
            Assert.Equal("alice", result.userId);
            Assert.Equal(result.access_token, ServiceManager.UnifiedAuthentication.token);
        }

        [Fact]
        public void LogIn_WrongPasswordGivesTheClientsText()
        {
            AuthenticationResult result = Authenticate(_server.BaseUrl, "alice", "alice124");

            Assert.Equal(HttpStatusCode.Unauthorized, result.StatusCode);
            Assert.Equal("系统中不存在此帐号或密码不正确", result.error_description);
        }

        [Fact]
        public void LogIn_NoServerGivesTheNetworkText()
        {
            // a loopback port nothing listens on
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            AuthenticationResult result = Authenticate("http://127.0.0.1:" + port, "alice", "alice123");

            Assert.NotEqual(HttpStatusCode.OK, result.StatusCode);
            Assert.Equal("连接远程服务器失败，请检查网络连接或重试", result.error_description);
        }

        [Fact]
        public void Register_NewPhoneLogsInAndCantRegisterTwice()
        {
            lock (typeof(ServiceManager))
            {
                // the field, not the property (the property makes a proxy from ConnSel.xml); the proxy is made for
                // the fixture's address, as the log-in window's connection test does
                FieldInfo field = typeof(ServiceManager).GetField("_webService", BindingFlags.NonPublic | BindingFlags.Static);
                object before = field.GetValue(null);
                string tested = ServiceManager.connTest;
                ServiceManager.connTest = "127.0.0.1:" + _server.Server.HttpPort;
                try
                {
                    ServiceManager.webService = new ElveRexService();
                    string phone = "1390000" + (DateTime.Now.Ticks % 10000).ToString("0000");

                    Assert.Equal("success", ServiceManager.webService.signEmployee(phone, "Erin", "woman", "erin1234"));
                    Assert.Equal("error1", ServiceManager.webService.signEmployee(phone, "Erin", "woman", "erin1234"));

                    AuthenticationResult result = Authenticate(_server.BaseUrl, phone, "erin1234");
                    Assert.Equal(HttpStatusCode.OK, result.StatusCode);
                    Assert.Equal(phone, result.userId);
                }
                finally
                {
                    ServiceManager.connTest = tested;
                    field.SetValue(null, before);
                }
            }
        }
    }
}
