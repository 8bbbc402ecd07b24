using System;
using System.Windows.Forms;
using IMPP.Cef4CSharp.EventArgs;
using Xilium.CefGlue;

namespace IMPP.Cef4CSharp.Win
{
    /// <summary>
    /// The browser control of the client's windows: it creates its browser when its window exists,
    /// navigates, runs scripts in the page through the render process, and raises the engine's
    /// events on the UI thread.
    /// </summary>
    public class WinCefBrowser : Control
    {
        private string _pendingUrl;

        public CefBrowser Browser { get; private set; }

        public CefBrowserSettings BrowserSettings { get; set; }

        public event EventHandler<LoadEndEventArgs> LoadEnd;
        public event EventHandler<ProcessMessageEventArgs> ProcessMessageReceived;
        public event EventHandler<BeforeContextMenuEventArgs> BeforeContextMenu;
        public event EventHandler<ContextMenuCommandEventArgs> ContextMenuCommand;

        public void NavigateTo(string url)
        {
            if (Browser == null)
                _pendingUrl = url;
            else
                Browser.GetMainFrame().LoadUrl(url);
        }

        /// <summary>Asks the render process to run the script in the page's main frame.</summary>
        public void ExecuteJS(string jsCode)
        {
            if (Browser == null) return;
            var message = CefProcessMessage.Create("ExecuteJavaScript");
            message.Arguments.SetString(0, jsCode);
            Browser.SendProcessMessage(CefProcessId.Renderer, message);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode || Browser != null) return;
            CefInitialization.Init();
            var windowInfo = CefWindowInfo.Create();
            windowInfo.SetAsChild(Handle, new CefRectangle(0, 0, Width, Height));
            var url = _pendingUrl;
            _pendingUrl = null;
            Browser = CefBrowserHost.CreateBrowserSync(windowInfo, new WebClient(this), BrowserSettings ?? new CefBrowserSettings(), url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Browser != null)
            {
                Browser.Dispose();
                Browser = null;
            }
            base.Dispose(disposing);
        }

        private void Raise(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        internal void OnLoadEnd(CefFrame frame, int httpStatusCode)
        {
            Raise(() => LoadEnd?.Invoke(this, new LoadEndEventArgs(frame, httpStatusCode)));
        }

        internal void OnProcessMessage(CefBrowser browser, CefProcessMessage message)
        {
            Raise(() => ProcessMessageReceived?.Invoke(this, new ProcessMessageEventArgs(browser, message)));
        }

        internal void OnBeforeContextMenu(CefMenuModel model)
        {
            BeforeContextMenu?.Invoke(this, new BeforeContextMenuEventArgs(model));
        }

        internal void OnContextMenuCommand(int commandId)
        {
            ContextMenuCommand?.Invoke(this, new ContextMenuCommandEventArgs(commandId));
        }

        private class WebClient : CefClient
        {
            private readonly WinCefBrowser _owner;
            private readonly WebLoadHandler _loadHandler;
            private readonly WebContextMenuHandler _contextMenuHandler;

            public WebClient(WinCefBrowser owner)
            {
                _owner = owner;
                _loadHandler = new WebLoadHandler(owner);
                _contextMenuHandler = new WebContextMenuHandler(owner);
            }

            protected override CefLoadHandler GetLoadHandler() { return _loadHandler; }

            protected override CefContextMenuHandler GetContextMenuHandler() { return _contextMenuHandler; }

            protected override bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
            {
                _owner.OnProcessMessage(browser, message);
                return true;
            }
        }

        private class WebLoadHandler : CefLoadHandler
        {
            private readonly WinCefBrowser _owner;

            public WebLoadHandler(WinCefBrowser owner) { _owner = owner; }

            protected override void OnLoadEnd(CefBrowser browser, CefFrame frame, int httpStatusCode)
            {
                _owner.OnLoadEnd(frame, httpStatusCode);
            }
        }

        private class WebContextMenuHandler : CefContextMenuHandler
        {
            private readonly WinCefBrowser _owner;

            public WebContextMenuHandler(WinCefBrowser owner) { _owner = owner; }

            protected override void OnBeforeContextMenu(CefBrowser browser, CefFrame frame, CefContextMenuParams state, CefMenuModel model)
            {
                _owner.OnBeforeContextMenu(model);
            }

            protected override bool OnContextMenuCommand(CefBrowser browser, CefFrame frame, CefContextMenuParams state, int commandId, CefEventFlags eventFlags)
            {
                _owner.OnContextMenuCommand(commandId);
                return true;
            }
        }
    }
}
