// Stand-in for Xilium.CefGlue's context-menu classes: the menu model the handler fills, shown as a
// plain WinForms context menu on the page.
using System.Collections.Generic;

namespace Xilium.CefGlue
{
    public enum CefEventFlags
    {
        None = 0,
    }

    public sealed class CefContextMenuParams
    {
    }

    public sealed class CefMenuModel
    {
        internal readonly List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();

        public bool InsertItemAt(int index, int commandId, string label)
        {
            Items.Insert(System.Math.Min(index, Items.Count), new KeyValuePair<int, string>(commandId, label));
            return true;
        }
    }

    public abstract class CefContextMenuHandler
    {
        protected virtual void OnBeforeContextMenu(CefBrowser browser, CefFrame frame, CefContextMenuParams state, CefMenuModel model) { }

        protected virtual bool OnContextMenuCommand(CefBrowser browser, CefFrame frame, CefContextMenuParams state, int commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        internal void BeforeContextMenu(CefBrowser browser, CefFrame frame, CefContextMenuParams state, CefMenuModel model)
        {
            OnBeforeContextMenu(browser, frame, state, model);
        }

        internal bool ContextMenuCommand(CefBrowser browser, CefFrame frame, CefContextMenuParams state, int commandId, CefEventFlags eventFlags)
        {
            return OnContextMenuCommand(browser, frame, state, commandId, eventFlags);
        }
    }
}

namespace Xilium.CefGlue.Platform.Windows
{
    [System.Flags]
    public enum WindowStyle : uint
    {
        WS_OVERLAPPED = 0x00000000,
        WS_CAPTION = 0x00C00000,
        WS_SYSMENU = 0x00080000,
        WS_THICKFRAME = 0x00040000,
        WS_MINIMIZEBOX = 0x00020000,
        WS_MAXIMIZEBOX = 0x00010000,
        WS_CLIPSIBLINGS = 0x04000000,
        WS_CLIPCHILDREN = 0x02000000,
        WS_VISIBLE = 0x10000000,
        WS_OVERLAPPEDWINDOW = WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX,
        WS_TILEDWINDOW = WS_OVERLAPPEDWINDOW,
    }
}
