using System;
using System.Net;
using System.Net.Sockets;
using IMPP.Client.Business.Authentication;
using IMPP.Common;
using IMPP.Common.Authentication;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's log-in (001, UnifiedAuthenticationCenter: the gateway's /login and clock) against the stand-in server.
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
    }
}
