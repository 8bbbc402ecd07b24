using System;
using IMPP.Cef4CSharp.EventArgs;
using Xilium.CefGlue;

namespace IMPP.Cef4CSharp
{
    /// <summary>
    /// The render process's handler: every process message from the browser process is raised as
    /// <see cref="RenderProcessMessageReceived"/>.
    /// </summary>
    public class CefWebRenderProcessHandler : CefRenderProcessHandler
    {
        public static event EventHandler<ProcessMessageEventArgs> RenderProcessMessageReceived;

        protected override bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            var handler = RenderProcessMessageReceived;
            if (handler == null) return false;
            handler(this, new ProcessMessageEventArgs(browser, message));
            return true;
        }
    }
}
