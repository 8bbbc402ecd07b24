using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using IMPP.Client;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Core.Plugins.Manager.WindowForm;
using IMPP.Client.Core.Plugins.MessageCenter;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Interface;
using IMPP.UI;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's plug-ins and app store: the order of the app panel's list, the newer versions a
    /// deployed app is updated to (against the stand-in store), the routing of a plug-in message to its plug-in, and the
    /// desktop assistant's start and its close-for-good switch (RaldeRiaManage).
    /// </summary>
    [Collection("StubServer")]
    public class ClientPluginTests : IDisposable
    {
        private readonly StubServerFixture _server;
        private readonly List<string> _added = new List<string>();

        public ClientPluginTests(StubServerFixture server)
        {
            _server = server;
            // the proxy takes its address from ConnSel.xml, which the test host has not: the tested address stands in
            ServiceManager.connTest = "127.0.0.1:" + server.Server.HttpPort;
            try
            {
                ServiceManager.AppWService = new IAppWService();
            }
            finally
            {
                ServiceManager.connTest = null;
            }
        }

        public void Dispose()
        {
            foreach (var id in _added) PluginManager.GetInstance().RemoveGeneralPluginInfo(id);
            ServiceManager.AppWService = null;
        }

        private class RecordingPlugin : AbsPlugin
        {
            public readonly List<string> Messages = new List<string>();

            public override PluginReturnValue fnInit(UserInfo pLocalUserInfo) { return new PluginReturnValue(PluginReturnValue.ReturnValue.OK, "OK"); }
            public override void fnDestroy() { }
            public override CCSkinMain DoUserAction(string pSelfCmd, UserInfo pUserInfoSelected) { return null; }
            public override CCSkinMain DoGroupAction(string pSelfCmd, UserInfo[] pUserInfoListSelected) { return null; }
            public override CCSkinMain DoMainToolBarAction(string pSelfCmd) { return null; }
            public override CCSkinMain DoNotifyAction(string pSelfCmd, PluginMessage pPluginMessage) { return null; }
            public override CCSkinMain LoadTodoFrm(string pSelfCmd) { return null; }
            public override CCSkinMain DoFileAction(string pSelfCmd, string[] pFilePaths) { return null; }
            public override CCSkinMain DoMessageAction(string pSelfCmd, string pMessage) { return null; }
            public override CCSkinMain DoFileAndMessageAction(string pSelfCmd, string pMessage, string[] pFilePaths) { return null; }
            public override void MessageArrived(string pMessage) { lock (Messages) Messages.Add(pMessage); }
        }

        private RecordingPlugin Add(string id, int order)
        {
            var plugin = new RecordingPlugin { PluginID = id };
            PluginManager.GetInstance().AddGeneralPluginInfo(new IMPlugin { PluginID = id, Order = order, MainPluginObject = plugin }, new AppInfoDTO { appMark = id });
            _added.Add(id);
            return plugin;
        }

        [Fact]
        public void AppPanelList_IsInOrder_AndHoldsOnlyTheAppsTheStorePublishes()
        {
            var manager = PluginManager.GetInstance();
            if (manager.PluginGroupInfo == null) manager.PluginGroupInfo = new List<AppInfoDTO>();
            Add("plugins.client.b", 2);
            Add("plugins.client.a", 1);
            Add("plugins.client.gone", 0);
            // the store names an app in another case; one app is no longer published
            manager.PluginGroupInfo.Single(a => a.appMark == "plugins.client.b").appMark = "PLUGINS.Client.B";
            manager.PluginGroupInfo.RemoveAll(a => a.appMark == "plugins.client.gone");

            var ids = manager.GetPluginList().Select(p => p.PluginID).Where(id => id.StartsWith("plugins.client.")).ToList();
            Assert.Equal(new[] { "plugins.client.a", "plugins.client.b" }, ids);
        }

        [Fact]
        public void PatchList_HoldsTheVersionsNewerThanTheDeployedOne()
        {
            IMPP.Client.IMPPManager.Instance.UpdateUserInfo(new UserInfo { Id = "alice", Jid = "alice@im.local" });
            using (var web = new WebClient())
                Assert.Equal("published", web.DownloadString(_server.BaseUrl + "/appstore/plugins.notes/publish?version=6003"));
            var service = new PluginService();

            var patches = service.RequestPluginPatchList("plugins.notes", 6001);
            Assert.Equal(new[] { 6003 }, patches.Select(p => p.Version));
            Assert.Equal("plugins.notes", patches[0].PluginID);
            Assert.Equal("plugins.notes_6003.zip", patches[0].DownloadPatch);
            Assert.Empty(service.RequestPluginPatchList("plugins.notes", 6003));
        }

        [Fact]
        public void PluginMessage_ReachesThePluginOfItsId_AndIsDroppedForAnAppNotLoaded()
        {
            var notes = Add("plugins.client.notes", 0);
            var other = Add("plugins.client.other", 1);

            MessageDispatcher.Dispatcher("PLUGINS.client.NOTES", "会议改到下午3点");
            MessageDispatcher.Dispatcher("plugins.client.missing", "无人接收");

            Assert.Equal(new[] { "会议改到下午3点" }, notes.Messages);
            Assert.Empty(other.Messages);
        }

        [Fact]
        public void Workbench_OpensItsPageWithTheUsersAuthentication()
        {
            ServiceManager.InitUnifiedAuthentication("alice123", "alice", "10001");
            string page = _server.BaseUrl + "/plugin-workbench/pc/index.html?cn=alice";
            using (var workbench = new FrmCefHomePage { Url = page })
            {
                Assert.StartsWith(page + "&token=alice123&app_key=", workbench.Url);
                Assert.EndsWith("&user_id=alice&org_id=10001&jid=alice&device=pc", workbench.Url);
            }
        }

        [Fact]
        public void Workbench_APageThatFailsToLoad_ShowsTheErrorPage()
        {
            ServiceManager.InitUnifiedAuthentication("alice123", "alice", "10001");
            using (var workbench = new FrmCefHomePage())
            {
                workbench.Show();
                workbench.Url = _server.BaseUrl + "/plugin-workbench/pc/missing.html?cn=alice";
                var frame = workbench.Controls.Find("winCefBrowser1", true).OfType<IMPP.Cef4CSharp.Win.WinCefBrowser>().Single().Browser.GetMainFrame();
                for (var until = DateTime.Now.AddSeconds(10); !frame.Url.EndsWith("ErrorPage.html") && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                Assert.EndsWith("\\Files\\html\\LoadError\\ErrorPage.html", frame.Url);
            }
        }

        /// <summary>The assistant's 永久关闭 and the settings' 登录后显示悬浮球 as the client reads them back (RaldeRiaManage).</summary>
        [Fact]
        public void DesktopAssistant_CloseForGood_IsReadBackAsWritten()
        {
            bool before = RaldeRiaManage.ReadRaldeRiaReportRegistry();
            try
            {
                IMPP.RaldeRia.ButtonManage.ButtonManage.SetRaldeRiaReportRegistry("true");
                Assert.True(RaldeRiaManage.ReadRaldeRiaReportRegistry());
                // the settings save writes its switch's bool (shown: not closed for good)
                RaldeRiaManage.SetRaldeRiaReportRegistry(false.ToString());
                Assert.False(RaldeRiaManage.ReadRaldeRiaReportRegistry());
            }
            finally
            {
                RaldeRiaManage.SetRaldeRiaReportRegistry(before.ToString());
            }
        }

        /// <summary>The tray menu's 桌面助手 (RaldeRiaManage.FindIMPPRaldeRia) starts the assistant beside the client, its data one argument
        /// with the password's place empty (the password goes to its standard input).</summary>
        [Fact]
        public void DesktopAssistant_StartsBesideTheClient_WithTheWholeData()
        {
            BaseConfig config = IMPP.Client.Config.BaseConfig;
            ServerInfo servers = IMPP.Client.Config.ServerInfo;
            IMPP.Client.Config.BaseConfig = new BaseConfig(new Dictionary<string, string> { { "ralderiaassistantenable", "true" }, { "ralderiaassistant", _server.BaseUrl + "/ralderia" } });
            IMPP.Client.Config.ServerInfo = new ServerInfo { HTTPFileServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString(), Protocol = "http" } };
            IMPP.Client.Config.OrganizeID = "10001";
            IMPP.Client.IMPPManager.Instance.UpdateUserInfo(new UserInfo { Id = "alice", Jid = "alice@im.local", PassWord = "alice123" });
            ServiceManager.InitUnifiedAuthentication("alice123", "alice", "10001");
            ConfigPath.Plugins.Init(Path.Combine(Path.GetTempPath(), "ClientPlugin") + "\\");
            // the assistant beside the running exe (here the test host), where the client starts it; its libraries are here
            string assistant = Path.Combine(Application.StartupPath, "IMPP.RaldeRia.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IMPP.RaldeRia.exe"), assistant, true);
            Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
            // a process this test started: its command line as the system got it (the runtime, the exe, its arguments)
            string self = "\nPPid:\t" + Process.GetCurrentProcess().Id + "\n";
            Func<string, string[]> command = d =>
            {
                try { return File.ReadAllText(d + "/status").Contains(self) ? File.ReadAllText(d + "/cmdline").TrimEnd('\0').Split('\0') : new string[0]; }
                catch (IOException) { return new string[0]; } // a process that ended meanwhile
            };
            string started = null;
            try
            {
                RaldeRiaManage.FindIMPPRaldeRia("Example Org", true);
                StubServerFixture.WaitFor(() => (started = Directory.GetDirectories("/proc").FirstOrDefault(d => command(d).Any(a => a.EndsWith("IMPP.RaldeRia.exe")))) != null);
                Assert.Equal(assistant, command(started)[1]);
                string[] fields = command(started).Skip(2).Single().Split(',');
                Assert.Equal(new[] { "imppralderia:10001", "alice", "" }, fields.Take(3));
                Assert.Equal(new[] { "Example Org", "alice@im.local", _server.BaseUrl + "/ralderia" }, fields.Skip(4).Take(3));
                Assert.EndsWith("ClientPlugin\\Plugins", fields[10]);
                Assert.Equal(Color.FromArgb(0, 184, 160).ToArgb().ToString(), fields[11]);
            }
            finally
            {
                IMPP.Client.Config.BaseConfig = config;
                IMPP.Client.Config.ServerInfo = servers;
                Environment.SetEnvironmentVariable("MONO_PATH", null);
                if (started != null) Process.GetProcessById(int.Parse(Path.GetFileName(started))).Kill();
                File.Delete(assistant);
            }
        }
    }
}
