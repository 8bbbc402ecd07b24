using System.Drawing;
using System.Windows.Forms;
using IMPP.Cef4CSharp.Win;
using IMPP.Interface;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// A plug-in's tab in a chat window (declared by the plug-in's "userChatTab" entries): a
    /// borderless form holding a browser, shown inside a tab page of the chat window.
    /// </summary>
    public class UserChatTabControlItem : CCSkinMain
    {
        private readonly WinCefBrowser _cefBrowser;

        public UserChatTabControlItem()
        {
            _cefBrowser = new WinCefBrowser();
            _cefBrowser.Dock = DockStyle.Fill;
            _cefBrowser.Name = "cefBrowser";
            BackColor = Color.White;
            Controls.Add(_cefBrowser);
        }

        /// <summary>The tab's caption.</summary>
        public string TabName { get; set; }

        /// <summary>The plug-in the tab belongs to.</summary>
        public AbsPlugin MainPluginObject { get; set; }

        /// <summary>The browser that shows the plug-in's page.</summary>
        public WinCefBrowser CefBrowser
        {
            get { return _cefBrowser; }
        }
    }
}
