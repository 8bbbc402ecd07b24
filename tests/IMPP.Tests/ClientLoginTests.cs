using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IMPP.Client;
using IMPP.Client.Business.Authentication;
using IMPP.Common;
using IMPP.Common.Authentication;
using IMPP.Helper.Config;
using System.Xml.Serialization;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's log-in (UnifiedAuthenticationCenter: the gateway's /login and clock) and the self-registration
    /// the log-in window's 用户注册 link opens (ElveRexService.signEmployee, as Business/UserRegistration calls it)
    /// against the stand-in server; the lock hot key (HotKeyManager) changed as the settings save it.
    /// </summary>
    [Collection("StubServer")]
    public class ClientLoginTests
    {
        private readonly StubServerFixture _server;

        public ClientLoginTests(StubServerFixture server)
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

        [Fact]
        public void RememberedLogIn_KeptInLoginXml_IsReadBackForAutoLogInAndUnlock()
        {
            // login.xml keeps "remember password / auto login" for the next start; the lock window compares the typed
            // password with the Riddle read back. Read here as Config.LoadLoginInfo reads it (its error path names
            // WPF's MessageBox, whose stand-in the test host lacks), through the same GetLoginModel.
            PropertyInfo pathProperty = typeof(ConfigPath).GetProperty("LoginConfigFilePath");
            string before = ConfigPath.LoginConfigFilePath;
            string path = Path.Combine(Path.GetTempPath(), "ClientLogin", Guid.NewGuid().ToString("N"), "login.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            pathProperty.SetValue(null, path);
            try
            {
                IMPP.Client.Config.SaveLoginInfo(new IMPP.Client.LoginInfo
                {
                    Trait = "alice", Riddle = "alice123", KeepRiddle = true, AutoLogin = true, Organize = "10001", Status = "在线"
                }, false);
            }
            finally
            {
                pathProperty.SetValue(null, before);
            }

            Assert.DoesNotContain("alice123", File.ReadAllText(path));
            List<IMPP.Client.SettingsFiled> fields;
            using (var stream = File.OpenRead(path))
            {
                fields = (List<IMPP.Client.SettingsFiled>)new XmlSerializer(typeof(List<IMPP.Client.SettingsFiled>)).Deserialize(stream);
            }
            var read = (IMPP.Client.LoginInfo)typeof(IMPP.Client.Config).GetMethod("GetLoginModel", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { fields });
            Assert.Equal(("alice", "alice123", true, true, "10001"), (read.Trait, read.Riddle, read.KeepRiddle, read.AutoLogin, read.Organize));
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, int isPress, UIntPtr delay);

        /// <summary>Ctrl+Alt+key pressed and released on the X display, as the user's keyboard does (XTest).</summary>
        private static void PressCtrlAlt(char key)
        {
            IntPtr display = XOpenDisplay(null);
            uint[] keys = { 0xFFE3 /* Control_L */, 0xFFE9 /* Alt_L */, key };
            foreach (uint keysym in keys) XTestFakeKeyEvent(display, XKeysymToKeycode(display, (UIntPtr)keysym), 1, UIntPtr.Zero);
            foreach (uint keysym in keys) XTestFakeKeyEvent(display, XKeysymToKeycode(display, (UIntPtr)keysym), 0, UIntPtr.Zero);
            XCloseDisplay(display);
        }

        [Fact]
        public void LockHotKey_ChangedAndSaved_WorksAtOnce_AndTheOldKeyNoLonger()
        {
            var fired = new List<int>();
            HotKeyManager manager = new HotKeyManager();
            using (Form main = new Form { ShowInTaskbar = false })
            {
                main.Shown += (sender, e) =>
                {
                    // as the main window registers it at its load, and the settings' save registers a changed key
                    HotKeyManager.keyIDs = new System.Collections.Hashtable();
                    manager.RegisterHotkey("K", "Lock", main.Handle);
                    manager.UnRegisterHotkey();
                    manager.RegisterHotkey("L", "Lock", main.Handle);
                    HotKeyManager.hotkeyHelper.OnHotkey += id => fired.Add(id);
                    Task.Run(() =>
                    {
                        PressCtrlAlt('K');
                        PressCtrlAlt('L');
                        Thread.Sleep(1000);
                        main.BeginInvoke(new Action(main.Close));
                    });
                };
                Application.Run(main);
            }
            manager.UnRegisterHotkey();
            Assert.Equal(new[] { manager.captureKey_Lock }, fired);
        }
    }
}
