using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.WeatherManage;
using IMPP.Client.Business.WeatherManage.Classes;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Helper.Config;
using Xunit;
using ClientUpdateServer = IMPP.Client.Business.Update.UpdateServer;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's settings: the user's settings file (ConfigSystemManager, cspn.xml), the update check
    /// (UpdateServer against checkVersionByAuthorize) and the weather of the user's cities (WeatherManageClass
    /// against IWeatherWService), through the client's own classes and the stand-in server.
    /// </summary>
    [Collection("StubServer")]
    public class ClientConfigTests
    {
        private readonly StubServerFixture _server;

        public ClientConfigTests(StubServerFixture server)
        {
            _server = server;
        }

        /// <summary>A proxy made while the client's "test connection" address names the stand-in.</summary>
        private T Proxy<T>(Func<T> create)
        {
            lock (typeof(ServiceManager))
            {
                string before = ServiceManager.connTest;
                ServiceManager.connTest = "127.0.0.1:" + _server.Server.HttpPort;
                try { return create(); }
                finally { ServiceManager.connTest = before; }
            }
        }

        [Fact]
        public void Settings_SavedInCspnXml_AreReadBackWithTheirTypes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ClientConfig", Guid.NewGuid().ToString("N")) + "\\";
            Directory.CreateDirectory(dir);
            ConfigPath.User.Init(dir);

            var model = new ConfigSystemModel
            {
                SendMsgKeyPress = "CtrlEnter", Font = "宋体", Size = 12.5f, FontStyle = "Bold", Color = "Red",
                SendFilePath = dir + "Files\\", SendFileSize = 20, SendFileConf = false, AutoStatus = "0", AutoStatusTime = 15,
                IsWinAutoRun = true, IsExitPromptBox = false, ScreenShotHotKey = "Q", MegShotHotKey = "W", LockShotHotKey = "L",
                PersonPath = dir + "a.wav", PersonEnable = false, AllEnable = true, MicVolume = 70, SpeakerVolume = 30, CameraDevice = 1
            };
            // true: the cache is read back from the file just written, as a restarted client reads it
            ConfigSystemManager.SaveSettings(model, true);

            Assert.True(File.Exists(dir + "cspn.xml"));
            ConfigSystemModel read = ConfigSystemManager.GetSettingsInstance;
            Assert.NotSame(model, read);
            Assert.Equal(("CtrlEnter", "宋体", 12.5f, "Bold"), (read.SendMsgKeyPress, read.Font, read.Size, read.FontStyle));
            Assert.Equal((20, false, "0", 15L), (read.SendFileSize, read.SendFileConf, read.AutoStatus, read.AutoStatusTime));
            Assert.Equal((true, false, "Q", "W", "L"), (read.IsWinAutoRun, read.IsExitPromptBox, read.ScreenShotHotKey, read.MegShotHotKey, read.LockShotHotKey));
            Assert.Equal((dir + "a.wav", false, true), (read.PersonPath, read.PersonEnable, read.AllEnable));
            Assert.Equal((70, 30, 1), (read.MicVolume, read.SpeakerVolume, read.CameraDevice));
        }

        [Fact]
        public void UpdateCheck_OffersTheHighestNewerPatch_AndNoneWhenUpToDate()
        {
            string versionFile = ConfigPath.RootApplicationPath + "version.dat";
            string[] patches = { "autopatch_990.zip", "autopatch_992.zip" };
            foreach (string p in patches) File.WriteAllBytes(Path.Combine(_server.PatchFolder, p), new byte[0]);
            ServiceManager.webService = Proxy(() => new ElveRexService());
            try
            {
                // 9.9.0 and 9.9.2 are newer than 9.8: the check names the higher one
                File.WriteAllText(versionFile, "9.8");
                Assert.True(ClientUpdateServer.HasNewVersion());
                Assert.Equal("9.9.2", ClientUpdateServer.LastServerVersion);

                File.WriteAllText(versionFile, "9.9.2");
                Assert.False(ClientUpdateServer.HasNewVersion());
            }
            finally
            {
                ServiceManager.webService = null;
                File.Delete(versionFile);
                foreach (string p in patches) File.Delete(Path.Combine(_server.PatchFolder, p));
            }
        }

        [Fact]
        public void Weather_OfTheUsersCities_IsParsedFromTheService()
        {
            // the weather plug-in's address is made from the ConnSel.xml root, not the "test connection" one
            ServiceManager.WeatherWService = new IWeatherWService { Url = _server.BaseUrl + "/plugin-weather/service/IWeatherWService" };
            try
            {
                WeatherManageClass weather = WeatherManageClass.GetInstance();
                weather.GetWeather("北京,上海");

                CityWeather[] cities = weather.attributeCityWether;
                Assert.Equal(new[] { "北京", "上海" }, cities.Select(c => c.citycn).ToArray());
                Assert.Equal(("晴", "26℃", "北风3级"), (cities[0].weather, cities[0].temperature, cities[0].wind));
                Assert.Equal("中雨,阴,多云", cities[1].future_weather);

                // the saved form "cities*index of the current location" gives the cities and the index
                Assert.Equal("北京,上海", weather.StrCityManage("北京,上海*1"));
                Assert.Equal("1", weather.concern);
            }
            finally
            {
                ServiceManager.WeatherWService = null;
            }
        }

        [Fact]
        public void WeatherCityPopup_ASecondCloseWhileItClosesDoesNothing()
        {
            // the city drop-down closes on LostFocus, which its own close raises again under Mono while it is disposed
            FrmWeatherSelect popup = FrmWeatherSelect.OpenWindow(new Rectangle(100, 40, 60, 20), new[] { new CityWeather { citycn = "北京" }, new CityWeather { citycn = "上海" } });
            int closings = 0;
            popup.FormClosing += (s, e) => { if (++closings < 3) popup.Close(); };
            popup.Close();
            Assert.Equal(1, closings);
            Assert.True(popup.IsDisposed);
        }

        /// <summary>The head-image window's 保存 for the user's own picture (btnOK_Click), with handles checked for use from
        /// another thread as Windows checks them under a debugger: the picture goes to the file server on the window's
        /// worker, and the window closes once the upload has completed.</summary>
        [Fact]
        public void AHeadImageSaved_IsUploaded_AndItsWindowCloses()
        {
            IMPPManager client = _server.LoginClient("a9h");
            ServerInfo servers = IMPP.Client.Config.ServerInfo;
            IMPP.Client.Config.ServerInfo = new ServerInfo
            {
                HTTPFileServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString() },
                MessageServer = new Server { Domain = "im.local" }
            };
            // the user's CustomFace folder, where the window saves the picture it uploads
            PropertyInfo faces = typeof(ConfigPath).GetProperty("CustomFacePath");
            string facesBefore = ConfigPath.CustomFacePath;
            string dir = Path.Combine(Path.GetTempPath(), "ClientConfig", Guid.NewGuid().ToString("N")) + "\\";
            Directory.CreateDirectory(dir);
            faces.SetValue(null, dir);
            bool check = Control.CheckForIllegalCrossThreadCalls;
            Control.CheckForIllegalCrossThreadCalls = true;
            var form = new FrmCustomEffigy(client.UserInfo, null);
            try
            {
                form.Show();
                var preview = (PictureBox)typeof(FrmCustomEffigy).GetField("skinPBHeadImg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // the editor hands its cut-out to the preview once it has painted
                ClientMessageTests.Pump(() => preview.Image != null);
                typeof(FrmCustomEffigy).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                ClientMessageTests.Pump(() => form.IsDisposed);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = check;
                form.Dispose();
                IMPP.Client.Config.ServerInfo = servers;
                faces.SetValue(null, facesBefore);
                Directory.Delete(dir, true);
                client.Connection.Close();
            }
        }

        [Fact]
        public void RemoteFileServerUrl_OfAPartnerCompany_IsThatCompanysServer()
        {
            ServerInfo servers = IMPP.Client.Config.ServerInfo;
            List<Company> companys = IMPP.Client.Config.Companys;
            IMPP.Client.Config.ServerInfo = new ServerInfo { HTTPFileServer = new Server { Protocol = "http", IP = "10.0.0.1", Port = "8080" } };
            IMPP.Client.Config.Companys = new List<Company>
            {
                new Company { MessageDNS = "im.local", FileServerIP = "10.0.0.1", FileServerPort = "8080" },
                new Company { MessageDNS = "partner.local", FileServerIP = "10.0.0.2", FileServerPort = "9090" }
            };
            try
            {
                Assert.Equal("http://10.0.0.2:9090", IMPP.Client.Config.GetRemoteFileServerUrl("partner.local"));
            }
            finally
            {
                IMPP.Client.Config.ServerInfo = servers;
                IMPP.Client.Config.Companys = companys;
            }
        }

        /// <summary>UtilsHttp.Post's form body read as the stand-in server reads one (UTF-8, HttpUtility.ParseQueryString).</summary>
        [Fact]
        public void FormPost_AValueWithReservedAndChineseCharacters_ArrivesWhole()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                NameValueCollection form = null;
                var serve = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) form = HttpUtility.ParseQueryString(reader.ReadToEnd());
                    ctx.Response.Close();
                });
                UtilsHttp.Post("http://127.0.0.1:" + port + "/", new Dictionary<string, string> { { "text", "a&b=c d 中文" }, { "n", "1" } }).Close();
                Assert.True(serve.Wait(10000));
                Assert.Equal(("a&b=c d 中文", "1"), (form["text"], form["n"]));
            }
        }

        /// <summary>The user's head-image window, opened and closed: it stops listening for head-image changes, so a later
        /// change reaches no closed window.</summary>
        [Fact]
        public void AClosedHeadImageWindow_NoLongerHearsOfHeadImageChanges()
        {
            var form = new FrmCustomEffigy(new UserInfo { Id = "a9l", Jid = "a9l@im.local", Name = "A" }, null);
            form.Show();
            form.Close();
            var listeners = (Delegate)typeof(CustomEffigyManager).GetField("CustomEffigyPublicChanged", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(form, (listeners == null ? new Delegate[0] : listeners.GetInvocationList()).Select(d => d.Target));
        }

        /// <summary>A work group's head-image window whose upload completes while the group-info service refuses the ticket,
        /// past the retries: the re-login message opens on the window's UI thread, not on the upload worker.</summary>
        [Fact]
        public void AGroupHeadImageUpload_WithTheTicketRefused_TellsSoOnTheUIThread()
        {
            IMPPManager client = _server.LoginClient("a9t");
            ServerInfo servers = IMPP.Client.Config.ServerInfo;
            IMPP.Client.Config.ServerInfo = new ServerInfo
            {
                HTTPFileServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString() },
                MessageServer = new Server { Domain = "im.local" }
            };
            PropertyInfo faces = typeof(ConfigPath).GetProperty("CustomFacePath");
            string facesBefore = ConfigPath.CustomFacePath;
            string dir = Path.Combine(Path.GetTempPath(), "ClientConfig", Guid.NewGuid().ToString("N")) + "\\";
            Directory.CreateDirectory(dir);
            faces.SetValue(null, dir);
            // the group-info service answers with the CAS server's ticket fault, and the retries are used up
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var refusing = new System.Net.HttpListener();
            refusing.Prefixes.Add("http://127.0.0.1:" + port + "/");
            refusing.Start();
            refusing.BeginGetContext(r =>
            {
                var ctx = refusing.EndGetContext(r);
                byte[] fault = System.Text.Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>票据验证失败</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                ctx.Response.StatusCode = 500;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.OutputStream.Write(fault, 0, fault.Length);
                ctx.Response.Close();
            }, null);
            ServiceManager.MUCWService = new IMUCWService { Url = "http://127.0.0.1:" + port + "/ElveRexServerP2/service/IMUCWService" };
            int stCount = IMPP.Common.Soap.Tickets.StCount;
            IMPP.Common.Soap.Tickets.StCount = ServiceTicket.CASRequestCount();
            var room = new ChatRoom(client.Connection, "reserved" + Guid.NewGuid().ToString("N") + "@conference.im.local", "Team", ChatRoom.CHATROOM_RESERVED) { Extend = new ChatRoomExtendInfo(100) };
            var form = new FrmCustomEffigy(room, null, true);
            bool? onUIThread = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "信息提示" && f.Visible);
                if (box == null) return;
                timer.Stop();
                onUIThread = !box.InvokeRequired;
                box.BeginInvoke(new Action(box.Close));
            };
            try
            {
                timer.Start();
                form.Show();
                var preview = (PictureBox)typeof(FrmCustomEffigy).GetField("skinPBHeadImg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ClientMessageTests.Pump(() => preview.Image != null);
                typeof(FrmCustomEffigy).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                ClientMessageTests.Pump(() => form.IsDisposed);
                Assert.True(onUIThread);
            }
            finally
            {
                timer.Dispose();
                form.Dispose();
                refusing.Close();
                ServiceManager.MUCWService = null;
                IMPP.Common.Soap.Tickets.StCount = stCount;
                IMPP.Client.Config.ServerInfo = servers;
                faces.SetValue(null, facesBefore);
                Directory.Delete(dir, true);
                client.Connection.Close();
            }
        }
    }
}
