/*
 * Hosts a CEF browser page inside a skinned form and acts on the named process messages the page
 * sends. The constructor builds the designer layout, docks a WinCefBrowser over the panel, hooks
 * load, message and context-menu events, and then navigates; FormClosing unhooks the same four
 * handlers. A loading picture covers the panel until the first LoadEnd. Page messages open
 * plugins, chats, built-in or external browser windows, or the customer-service chat, and one of
 * them returns an auth token to the page through a JavaScript call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Cef4CSharp;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using IMPP.Client;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Interface.Plugins;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Xilium.CefGlue;
using Xilium.CefGlue.Platform.Windows;

namespace IMPP.Client.Business.Account
{
    public class frmGeneral : CCSkinMain
    {
        /// <summary>
        /// Created in the constructor and used by every handler; its Browser stays null until CEF
        /// has created it.
        /// </summary>
        private WinCefBrowser _cefBrowser = null;

        public frmGeneral(string url)
        {
            // Runs first so that pnlMain exists before the browser is added; the handlers are
            // attached before NavigateTo so that the first LoadEnd and the first page messages
            // reach this form.
            InitializeComponent();
            _cefBrowser = new WinCefBrowser();
            _cefBrowser.LoadEnd += _cefBrowser_LoadEnd;
            _cefBrowser.ProcessMessageReceived += _cefBrowser_ProcessMessageReceived;
            _cefBrowser.ContextMenuCommand += WinCefBrowser1_ContextMenuCommand;
            _cefBrowser.BeforeContextMenu += WinCefBrowser_BeforeContextMenu;
            _cefBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Controls.Add(_cefBrowser);
            _cefBrowser.NavigateTo(url);
            this.Padding = new Padding(0);
            this.RegWindowMoveEvent = true;

            this.FormClosing += FrmGeneral_FormClosing;
        }

        #region 事件处理

        /// <summary>
        /// Win32 WM_MOVE, which Windows sends after a window has moved.
        /// </summary>
        private static int WM_MOVE = 0x03;//移动

        protected override void WndProc(ref Message Msg)
        {
            //接收当前窗口的移动通知，以便解决弹窗定位问题
            if (Msg.Msg == WM_MOVE)
            {
                // Browser and host are both checked, so a move that arrives before CEF has created
                // the browser does nothing; the base WndProc still runs for every message.
                if (_cefBrowser.Browser != null)
                {
                    CefBrowserHost host = _cefBrowser.Browser.GetHost();
                    if (host != null)
                    {
                        host.NotifyMoveOrResizeStarted();
                    }
                }
            }
            base.WndProc(ref Msg);
        }


        /// <summary>
        /// 页面加载结束，将前面正在加载的蒙层隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cefBrowser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            // picLoading was added to pnlMain in InitializeComponent before the browser, so it
            // sits in front of the browser and hides the page until the first load finishes.
            this.picLoading.Visible = false;
        }
        /// <summary>
        /// 接收页面传递的消息，处理如下消息
        /// 1、OpenPluginsByID：打开插件，传递插件id。id用来打开具体的插件应用；在没有找到插件的情况下，提醒用户到应用仓库下载。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cefBrowser_ProcessMessageReceived(object sender, ProcessMessageEventArgs e)
        {
            CefProcessMessage chefProcessMessage = e.Message;
            // Argument 0 is read for every message name, but only the OpenPluginsByID branch
            // checks it for null.
            string msginfo = chefProcessMessage.Arguments.GetString(0);
            if (chefProcessMessage.Name == "OpenPluginsByID" && msginfo != null)
            {
                //在子页面打开插件
                this.Invoke(new Action(() =>
                {
                    //msginfo为已安装的插件pluginsid
                    PluginManager manager = PluginManager.GetInstance();

                    // The plugin start and the warning box run through Invoke on the form's
                    // thread. On failure, the plugin list is searched for an entry whose appMark
                    // equals the id so the message can name the app; with no match the generic
                    // text is shown.
                    if (!manager.StartPlugin(msginfo))
                    {
                        string message = "未检测到\"{0}\"应用，请先到应用仓库下载！";
                        string mess = "未检测到该应用，请先到应用仓库下载！";

                        AppInfoDTO plugInfo = GeneralFormManager.PluginsInfo.Find(delegate (AppInfoDTO p) { return p.appMark == msginfo; });
                        IMPP.UI.MessageBoxEx.Show(plugInfo != null ? string.Format(message, plugInfo.appName) : mess, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }));
            }
            else if (chefProcessMessage.Name == "ShowChatFrom")
            {
                string jid = chefProcessMessage.Arguments.GetString(0);
                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(jid, IMPP.Helper.Utils.UtilsEnum.ChatType.Chat);
            }
            else if (chefProcessMessage.Name == "ShowChatRoomFrom")
            {
                string jid = chefProcessMessage.Arguments.GetString(0);
                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(jid, IMPP.Helper.Utils.UtilsEnum.ChatType.IMPPChatRoom);
            }
            else if (chefProcessMessage.Name == "ShowChatDiscussFrom")
            {
                string jid = chefProcessMessage.Arguments.GetString(0);
                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(jid, IMPP.Helper.Utils.UtilsEnum.ChatType.IMPPDiscuss);
            }
            else if (chefProcessMessage.Name == "getTokenParams")
            {
                // Builds JSON of the form {"token":"<auth url>"}, percent-encodes it with
                // EscapeUriString, and passes it as a single-quoted argument to the page's
                // getTokenParamsRetBack, so the page receives the encoded text.
                string strtokenParam = "{\"token\":\"" + ServiceManager.GetAuthUrl() + "\"}";
                _cefBrowser.ExecuteJS(string.Format("getTokenParamsRetBack('{0}')", Uri.EscapeUriString(strtokenParam)));
            }
            else if (chefProcessMessage.Name == "openComponent")
            {
                // Argument 0 is the plugin id and argument 1 the command. The start runs on the
                // form's thread, and only a NoPlugin return code shows the error box, which is
                // owned by ParentForm.
                string pluginID = chefProcessMessage.Arguments.GetString(0);
                string command = chefProcessMessage.Arguments.GetString(1);
                var shwoPluginName = new ShowPluginFormArgs();
                shwoPluginName.PluginID = pluginID;
                shwoPluginName.Command = command;
                this.Invoke(new Action(() =>
                {
                    if (IMPP.Interface.AbsPlugin.AppContextManager.StartPlugin(shwoPluginName).ReturnCode ==
                        ReturnValue.ShowPluginForm.NoPlugin)
                    {
                        IMPP.UI.MessageBoxEx.Show(this.ParentForm, "尚未安装相应的插件，请安装插件后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
            }
            //外部Web浏览器打开
            else if (chefProcessMessage.Name == "OpenWebBrowser")
            {
                string strParam = chefProcessMessage.Arguments.GetString(0);
                string buildIn = chefProcessMessage.Arguments.GetString(1);
                string title = chefProcessMessage.Arguments.GetString(2);

                if (buildIn.ToLower() == "true")
                {
                    var frm = new frmExtendTabCtrl();
                    frm.Text = title;
                    frm.CefBrowser.NavigateTo(strParam);
                    frm.Show();

                }
                else
                {
                    Uri webUri;
                    if (Uri.TryCreate(strParam, UriKind.Absolute, out webUri)
                        && (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
                    {
                        System.Diagnostics.Process.Start(strParam);
                    }
                }
            }
            else if (chefProcessMessage.Name == "OpenAdvertisement")
            {
                string strParam = chefProcessMessage.Arguments.GetString(0);

                // Opens the URL in a maximized built-in window with a fixed title.
                var frm = new frmExtendTabCtrl();
                frm.Text = "示例资讯";
                frm.WindowState = FormWindowState.Maximized;
                frm.CefBrowser.NavigateTo(strParam);
                frm.Show();
            }
            else if (chefProcessMessage.Name == "OpenCustomer")
            {
                //判断是否存在I云客，存在开启I云客会话界面
                if (Config.BaseConfig.RaldeRiaAssistantEnable())
                {
                    RaldeRiaManage.BusinessConsult();
                }
                else
                {
                    var connection = IMPPManager.Instance.Connection;
                    string customer = Config.BaseConfig.CustomerCN();
                    // The account is CustomerCN when that is non-blank and empty otherwise,
                    // followed by "@" and the HTTP file server's domain. For example, "svc" with
                    // domain "d" gives "svc@d", and a blank setting gives "@d". The chat comes
                    // from the P2P chat manager for the current connection.
                    string jid = string.Empty;
                    if (customer != null && !string.IsNullOrWhiteSpace(customer))
                    {
                        jid = customer;
                    }
                    string name = jid + "@" + Config.ServerInfo.HTTPFileServer.Domain;
                    var chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(connection, name, null, null);
                    UtilsForm.ShowChatFrmLevel(chat, false);
                }
            }
        }

        private void WinCefBrowser1_ContextMenuCommand(object sender, ContextMenuCommandEventArgs e)
        {
            // The DevTools window is a visible top-level overlapped window with no parent, placed
            // at (200, 200) with a size of 800×600, and it reuses the page host's client with
            // default browser settings.
            if (e.CommandId == 200196)//显示开发者工具
            {
                CefWindowInfo windowInfo = CefWindowInfo.Create();
                windowInfo.Style = WindowStyle.WS_OVERLAPPEDWINDOW | WindowStyle.WS_CLIPCHILDREN | WindowStyle.WS_CLIPSIBLINGS | WindowStyle.WS_VISIBLE;
                windowInfo.ParentHandle = IntPtr.Zero;
                windowInfo.Name = "开发者工具";
                windowInfo.X = 200;
                windowInfo.Y = 200;
                windowInfo.Width = 800;
                windowInfo.Height = 600;

                var host = _cefBrowser.Browser.GetHost();
                host.ShowDevTools(windowInfo, host.GetClient(), new CefBrowserSettings(), new CefPoint(0, 0));
            }

        }


        /// <summary>
        /// 在右键菜单首位插入“首页”菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinCefBrowser_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
        {
            // Called each time the menu is built, so the item with command id 0x1237 is inserted
            // at index 0 on every right-click.
            e.MenuModel.InsertItemAt(0, 0x1237, "首页");
        }
        #endregion

        private void FrmGeneral_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the four handlers hooked in the constructor, so browser events raised
            // during or after closing no longer reach this form.
            _cefBrowser.ProcessMessageReceived -= _cefBrowser_ProcessMessageReceived;
            _cefBrowser.LoadEnd -= _cefBrowser_LoadEnd;
            _cefBrowser.ContextMenuCommand -= WinCefBrowser1_ContextMenuCommand;
            _cefBrowser.BeforeContextMenu -= WinCefBrowser_BeforeContextMenu;
        }

        #region  UI布局

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit Dispose, then lets the base
            // form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new IMPP.UI.SkinControl.SkinPanel();
            this.picLoading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlMain.Controls.Add(this.picLoading);
            this.pnlMain.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.DownBack = null;
            this.pnlMain.Location = new System.Drawing.Point(1, 30);
            this.pnlMain.MouseBack = null;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.NormlBack = null;
            this.pnlMain.Size = new System.Drawing.Size(858, 539);
            this.pnlMain.TabIndex = 0;
            // 
            // picLoading
            // 
            this.picLoading.BackColor = System.Drawing.Color.White;
            this.picLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLoading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("loading");
            this.picLoading.Location = new System.Drawing.Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(858, 539);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLoading.TabIndex = 0;
            this.picLoading.TabStop = false;
            // 
            // frmGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 570);
            this.Controls.Add(this.pnlMain);
            this.Name = "frmGeneral";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmGeneral";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Fills the form and holds both the loading picture and the browser.
        /// </summary>
        private SkinPanel pnlMain = null;

        private IContainer components = null;
        private SkinPictureBox picLoading;

        #endregion
    }
}
