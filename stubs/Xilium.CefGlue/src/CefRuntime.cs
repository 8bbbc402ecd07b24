// Stand-in for Xilium.CefGlue's runtime, app and handler classes. A browser process keeps the
// settings given to Initialize; a render subprocess (started with --type=renderer) reads process
// messages from its standard input, one line each, hands them to the app's render process handler
// (a loaded page's scripts it runs itself, in the frame's script context), and writes the messages it
// sends back to its standard output.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Xilium.CefGlue
{
    public sealed class CefMainArgs
    {
        public CefMainArgs(string[] args)
        {
            Args = args ?? new string[0];
        }

        public string[] Args { get; private set; }
    }

    public sealed class CefSettings
    {
        public string BrowserSubprocessPath { get; set; }
        public bool MultiThreadedMessageLoop { get; set; }
    }

    public sealed class CefBrowserSettings
    {
    }

    public struct CefPoint
    {
        public CefPoint(int x, int y) { X = x; Y = y; }
        public int X;
        public int Y;
    }

    public struct CefRectangle
    {
        public CefRectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }

    public abstract class CefApp
    {
        protected virtual CefRenderProcessHandler GetRenderProcessHandler()
        {
            return null;
        }

        internal CefRenderProcessHandler RenderProcessHandler { get { return GetRenderProcessHandler(); } }
    }

    public abstract class CefRenderProcessHandler
    {
        protected virtual bool OnProcessMessageReceived(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            return false;
        }

        internal bool Receive(CefBrowser browser, CefProcessId sourceProcess, CefProcessMessage message)
        {
            return OnProcessMessageReceived(browser, sourceProcess, message);
        }
    }

    public static class CefRuntime
    {
        internal static CefSettings Settings { get; private set; }

        public static void Load()
        {
        }

        /// <summary>Runs a subprocess and returns its exit code, or -1 in the browser process.</summary>
        public static int ExecuteProcess(CefMainArgs args, CefApp application, IntPtr windowsSandboxInfo)
        {
            if (!args.Args.Contains("--type=renderer"))
                return -1;
            var output = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true };
            var browser = new CefBrowser(null, output);
            var handler = application.RenderProcessHandler;
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (line.Length == 0) continue;
                var message = CefProcessMessage.FromLine(line);
                if (message.Name == CefBrowser.PageScriptsMessage)
                    browser.GetMainFrame().V8Context.RunPageScripts(message.Arguments.GetString(0));
                else if (handler != null)
                    handler.Receive(browser, CefProcessId.Browser, message);
            }
            return 0;
        }

        public static void Initialize(CefMainArgs args, CefSettings settings, CefApp application, IntPtr windowsSandboxInfo)
        {
            Settings = settings;
        }

        public static void Shutdown()
        {
            CefBrowser.CloseAll();
        }
    }
}
