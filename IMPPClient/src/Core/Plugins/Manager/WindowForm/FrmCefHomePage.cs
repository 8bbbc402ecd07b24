/*
 * Shows a home page in an embedded CEF browser and appends the value of ServiceManager.GetAuthUrl
 * to the address on every navigation. Setting Url shows a loading picture and navigates. When the
 * load ends, the picture is hidden, and a failed load of the home address is replaced by a local
 * error page. Messages from the page open chats, reload the page, return a token, or start
 * plugins. The context menu gains a home item and has a developer tools command. Handlers attached
 * in the constructor are detached when the form is disposed.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Xilium.CefGlue;
using Xilium.CefGlue.Platform.Windows;
using IMPP.Interface.Plugins;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Helper.Utils;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using IMPP.Common;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Core.Plugins.Manager.WindowForm
{
    public partial class FrmCefHomePage : CCSkinMain
    {
        /// <summary>
        /// Raw address without the auth suffix; CefBrowser_LoadEnd uses it as a prefix to recognise
        /// frames of the home page.
        /// </summary>
        private string _url;

        public string Url
        {
            get
            {
                // Recomputed on each read, so reloads through the menu or CefReload pick up the
                // current suffix.
                return OperationUrl(_url);
            }
            set
            {
                // Blank or whitespace values are ignored, and the previous address and page stay.
                if (!string.IsNullOrWhiteSpace(value))
                {                   
                    _url = value;
                    this.picLoading.Visible = true;
                    winCefBrowser1.NavigateTo(OperationUrl(value));
                }
            }
        }

        public FrmCefHomePage()
        {
            InitializeComponent();
            Disposed += FrmCefHomePage_Disposed;
            winCefBrowser1.LoadEnd += CefBrowser_LoadEnd;
            winCefBrowser1.ProcessMessageReceived += WinCefBrowser_ProcessMessageReceived;
            winCefBrowser1.BeforeContextMenu += WinCefBrowser_BeforeContextMenu;
            winCefBrowser1.ContextMenuCommand += WinCefBrowser1_ContextMenuCommand;
        }

        /// <summary>
        /// Detaches the same four handlers the constructor attaches; any handler added there has to
        /// be removed here as well.
        /// </summary>
        private void FrmCefHomePage_Disposed(object sender, EventArgs e)
        {
            winCefBrowser1.LoadEnd -= CefBrowser_LoadEnd;
            winCefBrowser1.ProcessMessageReceived -= WinCefBrowser_ProcessMessageReceived;
            winCefBrowser1.BeforeContextMenu -= WinCefBrowser_BeforeContextMenu;
            winCefBrowser1.ContextMenuCommand -= WinCefBrowser1_ContextMenuCommand;
        }

        private void WinCefBrowser1_ContextMenuCommand(object sender, ContextMenuCommandEventArgs e)
        {
            // 4663 is the id of the home item inserted in WinCefBrowser_BeforeContextMenu;
            // choosing it navigates to Url again.
            if (e.CommandId == 4663)
            {
                winCefBrowser1.NavigateTo(Url);
                return;
            }
            if (e.CommandId == 200196)
            {
                // Opens developer tools in its own 800 by 600 window at 200,200; a zero parent
                // handle leaves that window unparented.
                CefWindowInfo info = CefWindowInfo.Create();
                info.Style = WindowStyle.WS_OVERLAPPEDWINDOW | WindowStyle.WS_CLIPCHILDREN | WindowStyle.WS_CLIPSIBLINGS | WindowStyle.WS_VISIBLE;
                info.ParentHandle = IntPtr.Zero;
                info.Name = "开发者工具";
                info.X = 200;
                info.Y = 200;
                info.Width = 800;
                info.Height = 600;

                CefBrowserHost host = winCefBrowser1.Browser.GetHost();
                CefBrowserSettings browserSettings = new CefBrowserSettings();

                host.ShowDevTools(info, host.GetClient(), browserSettings, new CefPoint());
            }
           
        }

        private void WinCefBrowser_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
        {
            // Index 0 puts the home item first; its id must match the check in
            // WinCefBrowser1_ContextMenuCommand.
            e.MenuModel.InsertItemAt(0, 4663, "首页");       
        }

       

        public void RefreshPluginContent(string param)
        {
            // The argument is URI-escaped and wrapped in single quotes, so refreshPlugin receives
            // it in escaped form.
            winCefBrowser1.ExecuteJS(string.Format("refreshPlugin('{0}')", Uri.EscapeUriString(param)));
        }

        private void WinCefBrowser_ProcessMessageReceived(object sender, ProcessMessageEventArgs e)
        {
            CefProcessMessage message = e.Message;
            // Names are matched exactly, and unknown names fall through with no effect; the three
            // chat messages differ only in chat type.
            if (message.Name == "ShowChatFrom")
            {
                string openID = message.Arguments.GetString(0);
                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(openID, UtilsEnum.ChatType.Friend); 
            }
            else if (message.Name == "ShowChatRoomFrom")
            {
                string openID = message.Arguments.GetString(0);
                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(openID, UtilsEnum.ChatType.ChatRoom);
            }
            else if (message.Name == "ShowChatDiscussFrom")
            {
                string openID = message.Arguments.GetString(0);
                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(openID, UtilsEnum.ChatType.ChatDiscuss);
            }
            else if (message.Name == "CefReload")
            {
                winCefBrowser1.NavigateTo(Url);
            }
            else if (message.Name == "getTokenParams")
            {
                // The JSON is built by concatenation and then escaped before it is placed inside
                // the script call.
                string jsonParams = "{\"token\":\"" + ServiceManager.GetAuthUrl() + "\"}";
                winCefBrowser1.ExecuteJS(string.Format("getTokenParamsRetBack('{0}')", Uri.EscapeUriString(jsonParams)));
            }
            else if (message.Name == "openComponent")
            {
                string pluginID = message.Arguments.GetString(0);
                string command = message.Arguments.GetString(1);
                // Invoke runs the plugin start and any message box on the form's UI thread, and
                // this handler waits until they finish.
                this.Invoke(new Action(() => 
                    {
                        var returnModel = IMPP.Interface.AbsPlugin.AppContextManager.StartPlugin(new ShowPluginFormArgs() { PluginID = pluginID, Command = command });
                        // Only NoPlugin produces a message; any other return code is silent.
                        if (returnModel.ReturnCode == Interface.Plugins.ReturnValue.ShowPluginForm.NoPlugin)
                        {
                            MessageBoxEx.Show(this.ParentForm, "尚未安装相应的插件，请安装插件后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }     
                    }));
            }
         
                 
         
        }
    

        private void CefBrowser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            // Example: _url "A" is loaded as "A" followed by the suffix, so that frame's address
            // starts with "A"; a non-200 status there loads the error page from the current
            // directory.
            if (e.HttpStatusCode != 200 && e.Frame.Url.StartsWith(_url))
            {
                winCefBrowser1.NavigateTo(string.Format("{0}\\Files\\html\\LoadError\\ErrorPage.html", Environment.CurrentDirectory));
            }            
            // Hidden for successful and failed loads alike.
            this.picLoading.Visible = false;
        } 
        private void FrmCefHomePage_Load(object sender, EventArgs e)
        {
            
        }

        private string OperationUrl(string url)
        {
            // Plain concatenation: "X" with suffix "S" gives "XS", and a null url gives the suffix
            // alone.
            return url + ServiceManager.GetAuthUrl();
        }

      
     
     
    }
}
