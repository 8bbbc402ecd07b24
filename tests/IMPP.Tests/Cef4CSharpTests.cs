using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using Xunit;

namespace IMPP.Tests
{
    public class Cef4CSharpTests
    {
        // An app's window opens its page in the client's browser control, and a script it then runs through the
        // render process calls a function of that page (the notes app's summary()); a broken one comes back as an error.
        [Fact]
        public void PageScript_RunsInTheRenderProcess_WithThePageLoaded()
        {
            string page = Path.Combine(Path.GetTempPath(), "cef_" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(page, "<html><head><script>var notes = ['a', 'b'];\nfunction summary(name) { return name + ':' + notes.length; }</script>"
                + "<script src=\"missing.js\"></script></head><body></body></html>");
            try
            {
                using (var form = new Form())
                {
                    var browser = new WinCefBrowser { Dock = DockStyle.Fill };
                    form.Controls.Add(browser);
                    LoadEndEventArgs loaded = null;
                    ProcessMessageEventArgs received = null;
                    browser.LoadEnd += (s, e) => loaded = e;
                    browser.ProcessMessageReceived += (s, e) => received = e;
                    browser.NavigateTo(page);
                    form.Show();

                    Assert.True(Pump(() => loaded != null));
                    Assert.Equal(200, loaded.HttpStatusCode);
                    browser.ExecuteJS("summary('alice')");
                    Assert.True(Pump(() => received != null));
                    Assert.Equal("JavascriptExecutedResult", received.Message.Name);
                    Assert.Equal("alice:2", received.Message.Arguments.GetString(0));

                    // a script error comes back as the render process's "Exception" message with its line
                    received = null;
                    browser.ExecuteJS("missing(");
                    Assert.True(Pump(() => received != null));
                    Assert.Equal("Exception", received.Message.Name);
                    Assert.EndsWith("At Line1", received.Message.Arguments.GetString(0));
                }
            }
            finally
            {
                File.Delete(page);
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
