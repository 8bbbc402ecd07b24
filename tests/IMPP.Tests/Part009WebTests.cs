using System;
using System.Diagnostics;
using System.Windows.Forms;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using Xunit;

namespace IMPP.Tests
{
    public class Part009WebTests
    {
        // The client's browser control asks the render process (IMPlatformClient.Web.exe, started by the
        // engine as the program's Main subscribes it) to run a script and gets its answer back.
        [Fact]
        public void ExecuteJavaScript_ComesBackFromTheRenderProcess()
        {
            using (var form = new Form())
            {
                var browser = new WinCefBrowser { Dock = DockStyle.Fill };
                form.Controls.Add(browser);
                ProcessMessageEventArgs received = null;
                browser.ProcessMessageReceived += (s, e) => received = e;
                form.Show();

                browser.ExecuteJS("6 * 7");
                Assert.True(Pump(() => received != null));
                Assert.Equal("JavascriptExecutedResult", received.Message.Name);
                Assert.Equal("42", received.Message.Arguments.GetString(0));

                received = null;
                browser.ExecuteJS("missing(");
                Assert.True(Pump(() => received != null));
                Assert.Equal("Exception", received.Message.Name);
                Assert.EndsWith("At Line1", received.Message.Arguments.GetString(0));
            }
        }

        private static bool Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }
    }
}
