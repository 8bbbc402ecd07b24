using System;
using System.IO;
using System.Linq;
using Xilium.CefGlue;

namespace IMPP.Cef4CSharp
{
    /// <summary>
    /// Starts the browser engine: in a render subprocess it runs the subprocess until it ends; in the
    /// browser process it initializes the runtime with IMPlatformClient.Web.exe as the subprocess.
    /// </summary>
    public static class CefInitialization
    {
        public const string SubprocessName = "IMPlatformClient.Web.exe";

        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            if (IsInitialized) return;
            CefRuntime.Load();
            var mainArgs = new CefMainArgs(Environment.GetCommandLineArgs().Skip(1).ToArray());
            var app = new CefWebApp();
            if (CefRuntime.ExecuteProcess(mainArgs, app, IntPtr.Zero) != -1)
                return;
            var settings = new CefSettings
            {
                BrowserSubprocessPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SubprocessName),
                MultiThreadedMessageLoop = true,
            };
            CefRuntime.Initialize(mainArgs, settings, app, IntPtr.Zero);
            IsInitialized = true;
        }
    }

    internal class CefWebApp : CefApp
    {
        private readonly CefWebRenderProcessHandler _renderProcessHandler = new CefWebRenderProcessHandler();

        protected override CefRenderProcessHandler GetRenderProcessHandler()
        {
            return _renderProcessHandler;
        }
    }
}
