using Xilium.CefGlue;

namespace IMPP.Cef4CSharp.EventArgs
{
    /// <summary>
    /// A process message that arrived from the other process, with the browser it belongs to.
    /// </summary>
    public class ProcessMessageEventArgs : System.EventArgs
    {
        public ProcessMessageEventArgs(CefBrowser browser, CefProcessMessage message)
        {
            Browser = browser;
            Message = message;
        }

        public CefBrowser Browser { get; private set; }
        public CefProcessMessage Message { get; private set; }
    }

    /// <summary>
    /// A frame finished loading, with the page's HTTP status.
    /// </summary>
    public class LoadEndEventArgs : System.EventArgs
    {
        public LoadEndEventArgs(CefFrame frame, int httpStatusCode)
        {
            Frame = frame;
            HttpStatusCode = httpStatusCode;
        }

        public CefFrame Frame { get; private set; }
        public int HttpStatusCode { get; private set; }
    }

    /// <summary>
    /// The page's context menu is about to show; items may be added to its model.
    /// </summary>
    public class BeforeContextMenuEventArgs : System.EventArgs
    {
        public BeforeContextMenuEventArgs(CefMenuModel menuModel)
        {
            MenuModel = menuModel;
        }

        public CefMenuModel MenuModel { get; private set; }
    }

    /// <summary>
    /// An item of the page's context menu was chosen.
    /// </summary>
    public class ContextMenuCommandEventArgs : System.EventArgs
    {
        public ContextMenuCommandEventArgs(int commandId)
        {
            CommandId = commandId;
        }

        public int CommandId { get; private set; }
    }
}
