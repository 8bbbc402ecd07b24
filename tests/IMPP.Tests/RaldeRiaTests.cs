using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using IMPP.RaldeRia;
using IMPP.RaldeRia.ButtonManage;
using IMPP.RaldeRia.Utils;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The desktop assistant (IMPP.RaldeRia): frmMain started with the argument the client's RaldeRiaManage builds, reading its
    /// buttons from the stand-in server's assistant route (data.xml ballButton entries).
    /// </summary>
    [Collection("StubServer")]
    public class RaldeRiaTests
    {
        private readonly StubServerFixture _server;

        public RaldeRiaTests(StubServerFixture server)
        {
            _server = server;
        }

        private string AssistantUrl => _server.BaseUrl + "/ralderia";

        /// <summary>The argument as RaldeRiaManage.FindIMPPRaldeRia builds it for alice (skin colour 0,184,160 as ToArgb).</summary>
        private string Argument()
        {
            int port = _server.Server.HttpPort;
            return "imppralderia:10001,alice,alice123,&token=t0&app_key=YOUR_APP_KEY&client_secret=s0&time=20240101000000&user_id=alice&org_id=10001&jid=alice&device=pc,"
                + "IMPP,alice@im.local," + AssistantUrl + ",http://127.0.0.1:" + port + "/FS/resource/download?fileInfo['{0}']=filename&tonken=&show=0,"
                + "127.0.0.1," + port + ",\\ralderia\\link\\10001\\Account\\alice\\Plugins," + Color.FromArgb(0, 184, 160).ToArgb();
        }

        private static void Close(frmMain main)
        {
            main.GetNotifyIcon().Visible = false;
            main.Dispose();
        }

        [Fact]
        public void Start_ReadsTheClientsArgument()
        {
            frmMain main = new frmMain(new[] { Argument() });
            try
            {
                Assert.Equal("10001", main.OrgID);
                Assert.Equal("alice", main.Account);
                Assert.Equal("alice123", main.Riddle);
                Assert.StartsWith("&token=t0&app_key=", main.AuthParam);
                Assert.Equal("127.0.0.1", main.FileServerIP);
                Assert.Equal(_server.Server.HttpPort.ToString(), main.FileServerPort);
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ralderia\\link\\10001\\Account\\alice\\Plugins", main.UserPluginsPath);
                Assert.Equal(Color.FromArgb(0, 184, 160).ToArgb(), frmMain.SkinColor.ToArgb());
            }
            finally
            {
                Close(main);
            }
        }

        /// <summary>The client starts the assistant with the password's place empty and the password on its standard input.</summary>
        [Fact]
        public void Start_WithThePasswordPlaceEmpty_ReadsThePasswordFromStandardInput()
        {
            TextReader stdin = Console.In;
            Console.SetIn(new StringReader("alice123" + Environment.NewLine));
            frmMain main = null;
            try
            {
                main = new frmMain(new[] { Argument().Replace(",alice,alice123,", ",alice,,") });
                Assert.Equal("alice123", main.Riddle);
                Assert.Equal("alice", main.Account);
                Assert.StartsWith("&token=t0&app_key=", main.AuthParam);
            }
            finally
            {
                Console.SetIn(stdin);
                if (main != null) Close(main);
            }
        }

        [Fact]
        public void Start_ButtonsFromTheServerAreLaidOutInTheirRingAndTrayOrder()
        {
            // a disabled site button with sort 5: the ring's order puts sorts 5-8 before 1-4; the tray leaves it out
            var site = new XElement("ballButton", new XAttribute("ruleId", "Site"), new XAttribute("title", "常用网站"), new XAttribute("rgb", "rgb(1, 2, 3)"),
                new XAttribute("btnUrl", "none"), new XAttribute("navigationUrl", "http://127.0.0.1/site"), new XAttribute("notifyMenu", "1"), new XAttribute("notifySort", "0"),
                new XAttribute("enabledType", "0"), new XAttribute("sort", "5"));
            _server.Server.Data.BallButtons.Add(site);
            frmMain main = null;
            try
            {
                main = new frmMain(new[] { Argument() });
                main.Show();
                Application.DoEvents();

                Assert.Equal(new[] { "Site", "OneKeyReport", "OneKeyScreenShot", "ScreenRecording", "BusinessConsulting" }, main.BtnList.Select(b => b.BtnID));
                Assert.Same(Brushes.LightGray, main.BtnList[0].BtnColor);
                Assert.Equal(Color.FromArgb(255, 153, 0).ToArgb(), ((SolidBrush)main.BtnList[1].BtnColor).Color.ToArgb());
                Assert.Equal("一键提报", main.BtnList[1].BtnName);
                Assert.Equal(new Size(20, 20), main.BtnList[1].BtnImg.Size);
                Assert.Equal(AssistantUrl + "/pc/client/add?", main.OneKeyReportUrl);
                Assert.Equal(new[] { "一键提报", "一键截图", "一键录屏", "业务咨询", "本次关闭智能小A", "永久关闭智能小A" },
                    main.GetNotifyIcon().ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            }
            finally
            {
                _server.Server.Data.BallButtons.Remove(site);
                if (main != null) Close(main);
            }
        }

        [Fact]
        public void Dock_HiddenAtTheRightEdge_StaysOnTop()
        {
            frmMain main = new frmMain(new[] { Argument() });
            try
            {
                main.Show();
                Application.DoEvents();
                main.TopMost = false;
                main.Location = new Point(Screen.PrimaryScreen.Bounds.Width - main.Width / 2, main.Top);

                Assert.True(main.TopMost);
            }
            finally
            {
                Close(main);
            }
        }

        [Fact]
        public void OneKeyReport_OpensTheReportPageWithTheUsersJid()
        {
            frmMain main = new frmMain(new[] { Argument() });
            try
            {
                ButtonInfo report = main.BtnList.First(b => b.BtnID == frmMain.OneKeyReport);
                main.OneKeyReportClick(report.NavigationUrl, report.BtnName);

                Assert.Equal(AssistantUrl + "/pc/client/add?jid=alice", main.frmOneKeyReport.Url);
                Assert.Equal("一键提报", main.frmOneKeyReport.Text);
                main.frmOneKeyReport.Close();
                Assert.Null(main.frmOneKeyReport);
            }
            finally
            {
                Close(main);
            }
        }

        [Fact]
        public void Screenshot_ToProblem_UploadsThePictureAndOpensTheReportWithItsFileId()
        {
            frmMain main = new frmMain(new[] { Argument() });
            frmScreenshot panel = frmScreenshot.Instance;
            try
            {
                panel.SetImage(new Bitmap(40, 30));
                typeof(frmScreenshot).GetMethod("ToProblem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, null);
                for (int i = 0; i < 300 && main.frmOneKeyReport == null; i++) { Application.DoEvents(); Thread.Sleep(20); }

                string url = main.frmOneKeyReport.Url;
                Assert.StartsWith(AssistantUrl + "/pc/client/add?&files=", url);
                Assert.EndsWith(main.AuthParam, url);
                string fileId = url.Substring((AssistantUrl + "/pc/client/add?&files=").Length, url.Length - (AssistantUrl + "/pc/client/add?&files=").Length - main.AuthParam.Length);
                using (var web = new WebClient())
                using (var picture = new Bitmap(new MemoryStream(web.DownloadData(_server.BaseUrl + "/FS/resource/download?fileInfo['" + fileId + "']=filename&tonken=&show=0"))))
                    Assert.Equal(new Size(40, 30), picture.Size);
                main.frmOneKeyReport.Close();
                Assert.Null(main.frmOneKeyReport);
            }
            finally
            {
                Close(main);
            }
        }

        [Fact]
        public void ScreenRecording_WithoutTheRecorderBesideIt_Warns()
        {
            frmMain main = new frmMain(new[] { Argument() });
            string shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "信息提示");
                if (box == null) return;
                timer.Stop();
                shown = string.Join("|", box.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).Select(c => c.Text));
                box.Close();
            };
            try
            {
                timer.Start();
                main.ScreenRecordingClick();
                Assert.Contains("未检测到录屏工具！", shown);
            }
            finally
            {
                timer.Dispose();
                Close(main);
            }
        }
    }
}
