// Stand-in for Xilium.CefGlue's browser, frame, host and client classes. A browser's page is a
// plain label inside the parent control, whose inline scripts run in the render process; messages for
// the renderer go to a render subprocess
// (CefSettings.BrowserSubprocessPath, run with --type=renderer) and its answers come back to the
// client's OnProcessMessageReceived.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xilium.CefGlue.Platform.Windows;

namespace Xilium.CefGlue
{
    public sealed class CefWindowInfo
    {
        private CefWindowInfo() { }

        public WindowStyle Style { get; set; }
        public IntPtr ParentHandle { get; set; }
        public string Name { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public static CefWindowInfo Create()
        {
            return new CefWindowInfo();
        }

        public void SetAsChild(IntPtr parentHandle, CefRectangle rect)
        {
            ParentHandle = parentHandle;
            X = rect.X;
            Y = rect.Y;
            Width = rect.Width;
            Height = rect.Height;
        }
    }

    public abstract class CefClient
    {
        protected virtual CefLoadHandler GetLoadHandler() { return null; }

        protected virtual CefContextMenuHandler GetContextMenuHandler() { return null; }

        protected virtual bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            return false;
        }

        internal CefLoadHandler LoadHandler { get { return GetLoadHandler(); } }
        internal CefContextMenuHandler ContextMenuHandler { get { return GetContextMenuHandler(); } }

        internal bool Receive(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            return OnProcessMessageReceived(browser, sourceProcess, message);
        }
    }

    public abstract class CefLoadHandler
    {
        protected virtual void OnLoadEnd(CefBrowser browser, CefFrame frame, int httpStatusCode) { }

        internal void LoadEnd(CefBrowser browser, CefFrame frame, int httpStatusCode)
        {
            OnLoadEnd(browser, frame, httpStatusCode);
        }
    }

    public sealed class CefFrame
    {
        private readonly CefBrowser _browser;
        private CefV8Context _v8Context;

        internal CefFrame(CefBrowser browser)
        {
            _browser = browser;
        }

        public string Url { get; internal set; }

        public CefV8Context V8Context
        {
            get { return _v8Context ?? (_v8Context = new CefV8Context()); }
        }

        /// <summary>
        /// Loads the page, as the engine does, on a thread of its own: a file or an http(s) address, whose status the
        /// load handler receives. The page's inline scripts run in the render process first, in this frame's
        /// script context.
        /// </summary>
        public void LoadUrl(string url)
        {
            Url = url;
            _browser.ShowPage(url);
            ThreadPool.QueueUserWorkItem(_ => Load(url));
        }

        private void Load(string url)
        {
            string page;
            int status = Load(url, out page);
            string scripts = ScriptsOf(page);
            if (scripts.Length > 0) _browser.RunPageScripts(scripts);
            var handler = _browser.Client == null ? null : _browser.Client.LoadHandler;
            if (handler != null) handler.LoadEnd(_browser, this, status);
        }

        /// <summary>The text of the page's script elements that have no src, in page order.</summary>
        internal static string ScriptsOf(string page)
        {
            if (string.IsNullOrEmpty(page)) return "";
            var scripts = Regex.Matches(page, @"<script(?![^>]*\bsrc\s*=)[^>]*>(.*?)</script\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            return string.Join(";\n", scripts.Cast<Match>().Select(m => m.Groups[1].Value).Where(s => s.Trim().Length > 0));
        }

        private static int Load(string url, out string page)
        {
            page = null;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile)
            {
                string path = uri != null ? uri.LocalPath : url;
                if (!File.Exists(path)) return 404;
                page = File.ReadAllText(path);
                return 200;
            }
            try
            {
                using (var response = (HttpWebResponse)WebRequest.Create(uri).GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    page = reader.ReadToEnd();
                    return (int)response.StatusCode;
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                return response == null ? 0 : (int)response.StatusCode;
            }
        }
    }

    public sealed class CefBrowserHost : IDisposable
    {
        private readonly CefBrowser _browser;

        internal CefBrowserHost(CefBrowser browser)
        {
            _browser = browser;
        }

        public static CefBrowser CreateBrowserSync(CefWindowInfo windowInfo, CefClient client, CefBrowserSettings settings, string url)
        {
            var browser = new CefBrowser(client, null);
            browser.Attach(windowInfo.ParentHandle);
            if (!string.IsNullOrEmpty(url)) browser.GetMainFrame().LoadUrl(url);
            return browser;
        }

        public CefClient GetClient()
        {
            return _browser.Client;
        }

        /// <summary>The engine would close its pop-ups before the window moves; the stand-in page has none.</summary>
        public void NotifyMoveOrResizeStarted()
        {
        }

        /// <summary>Shows the page's address in a window of its own, where the engine would show its developer tools.</summary>
        public void ShowDevTools(CefWindowInfo windowInfo, CefClient client, CefBrowserSettings browserSettings, CefPoint inspectElementAt)
        {
            var form = new Form { Text = windowInfo.Name ?? "DevTools", Width = windowInfo.Width > 0 ? windowInfo.Width : 480, Height = windowInfo.Height > 0 ? windowInfo.Height : 160 };
            form.Controls.Add(new Label { Dock = DockStyle.Fill, Text = _browser.GetMainFrame().Url });
            form.Show();
        }

        public void Dispose()
        {
        }
    }

    public sealed class CefBrowser : IDisposable
    {
        private static readonly List<CefBrowser> Open = new List<CefBrowser>();
        private readonly TextWriter _toBrowser;
        private readonly CefFrame _mainFrame;
        private Process _renderer;
        private Label _page;

        internal CefBrowser(CefClient client, TextWriter toBrowser)
        {
            Client = client;
            _toBrowser = toBrowser;
            _mainFrame = new CefFrame(this);
            lock (Open) Open.Add(this);
        }

        internal CefClient Client { get; private set; }

        /// <summary>The engine's own message that carries a loaded page's scripts to the render process.</summary>
        internal const string PageScriptsMessage = "cef-page-scripts";

        internal void RunPageScripts(string scripts)
        {
            var message = CefProcessMessage.Create(PageScriptsMessage);
            message.Arguments.SetString(0, scripts);
            SendProcessMessage(CefProcessId.Renderer, message);
        }

        public CefFrame GetMainFrame()
        {
            return _mainFrame;
        }

        public CefBrowserHost GetHost()
        {
            return new CefBrowserHost(this);
        }

        public bool SendProcessMessage(CefProcessId target, CefProcessMessage message)
        {
            if (target == CefProcessId.Browser)
            {
                if (_toBrowser == null) return Client != null && Client.Receive(this, CefProcessId.Browser, message);
                lock (_toBrowser) _toBrowser.WriteLine(message.ToLine());
                return true;
            }
            var renderer = Renderer();
            lock (renderer) renderer.StandardInput.WriteLine(message.ToLine());
            return true;
        }

        private Process Renderer()
        {
            lock (Open)
            {
                if (_renderer != null && !_renderer.HasExited) return _renderer;
                string exe = CefRuntime.Settings != null && CefRuntime.Settings.BrowserSubprocessPath != null
                    ? CefRuntime.Settings.BrowserSubprocessPath : Assembly.GetEntryAssembly().Location;
                bool onMono = Type.GetType("Mono.Runtime") != null;
                var info = new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + "--type=renderer")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    CreateNoWindow = true,
                };
                _renderer = Process.Start(info);
                _renderer.StandardInput.AutoFlush = true;
                var renderer = _renderer;
                renderer.OutputDataReceived += (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(e.Data) && Client != null)
                        Client.Receive(this, CefProcessId.Renderer, CefProcessMessage.FromLine(e.Data));
                };
                renderer.BeginOutputReadLine();
                return renderer;
            }
        }

        internal void Attach(IntPtr parentHandle)
        {
            var parent = parentHandle == IntPtr.Zero ? null : Control.FromHandle(parentHandle);
            if (parent == null) return;
            _page = new Label { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.White, UseMnemonic = false };
            _page.MouseUp += Page_MouseUp;
            parent.Controls.Add(_page);
        }

        internal void ShowPage(string url)
        {
            if (_page == null) return;
            Action show = () => _page.Text = url;
            if (_page.InvokeRequired) _page.BeginInvoke(show); else show();
        }

        private void Page_MouseUp(object sender, MouseEventArgs e)
        {
            var handler = Client == null ? null : Client.ContextMenuHandler;
            if (e.Button != MouseButtons.Right || handler == null) return;
            var model = new CefMenuModel();
            var parameters = new CefContextMenuParams();
            handler.BeforeContextMenu(this, _mainFrame, parameters, model);
            var menu = new ContextMenuStrip();
            foreach (var item in model.Items)
            {
                int commandId = item.Key;
                menu.Items.Add(item.Value, null, (s, a) => handler.ContextMenuCommand(this, _mainFrame, parameters, commandId, CefEventFlags.None));
            }
            menu.Show(_page, e.Location);
        }

        internal static void CloseAll()
        {
            CefBrowser[] open;
            lock (Open) open = Open.ToArray();
            foreach (var browser in open) browser.Dispose();
        }

        public void Dispose()
        {
            lock (Open)
            {
                Open.Remove(this);
                if (_renderer != null && !_renderer.HasExited)
                {
                    _renderer.StandardInput.Close();
                    if (!_renderer.WaitForExit(2000)) _renderer.Kill();
                }
                _renderer = null;
            }
        }
    }
}
