/*
 * Hosts a Chromium browser in a form, with a loading picture shown over it until the page finishes
 * loading. Pages can send a "SendTxtMessage" process message carrying JSON, which is parsed and
 * passed on as a text chat message to a contact, group or discussion. The constructor subscribes
 * both browser handlers and FormClosing detaches them.
 */
using System;
using System.Windows.Forms;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using IMPP.Common.Json;
using IMPP.Helper.Utils;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using Xilium.CefGlue;

namespace IMPP.Client.Core.Plugins.Manager.WindowForm
{
    public partial class frmPluginTabCtrl : CCSkinMain
    {
        /// <summary>
        /// Exposes the designer-created browser to code outside the form.
        /// </summary>
        public WinCefBrowser CefBrowser
        {
            get
            {
                return cefBrowser;
            }
        }

        /// <summary>
        /// Detaches the handlers added in the constructor so the browser stops calling into this
        /// form once it closes.
        /// </summary>
        private void frmPluginTabCtrl_FormClosing(object sender, FormClosingEventArgs e)
        {
            cefBrowser.ProcessMessageReceived -= CefBrowser_ProcessMessageReceived;
            cefBrowser.LoadEnd -= CefBrowser_LoadEnd;
        }

        private void CefBrowser_ProcessMessageReceived(object sender, ProcessMessageEventArgs e)
        {
            CefProcessMessage message = e.Message;
            // Only this message name is handled; any other name is ignored.
            if (message.Name == "SendTxtMessage")
            {
                try
                {
                    // The first argument is a JSON string, e.g.
                    // {"jid":"a","msg":"hi","type":"ChatRoom"} sends "hi" to group "a".
                    string valueString = message.Arguments.GetString(0);
                    dynamic arg = Json.DynamicParse(valueString);
                    // A missing or empty type, or any value other than "ChatRoom" or
                    // "ChatDiscuss", keeps single chat.
                    UtilsEnum.ChatType chatType = UtilsEnum.ChatType.ChatSingle;
                    // Both jid and msg must be non-empty; otherwise the raw payload is logged and
                    // nothing is sent.
                    if (arg != null && !string.IsNullOrEmpty(arg.jid) && !string.IsNullOrEmpty(arg.msg))
                    {
                        if (!string.IsNullOrEmpty(arg.type))
                        {
                            if (arg.type == "ChatRoom")
                            {
                                chatType = UtilsEnum.ChatType.ChatGroup;
                            }
                            else if (arg.type == "ChatDiscuss")
                            {
                                chatType = UtilsEnum.ChatType.ChatDiscuss;
                            }
                        }

                        IMPP.Interface.AbsPlugin.AppContextManager.SendTxtMessageByJid(arg.jid, chatType, arg.msg);
                    }
                    else
                    {
                        Loger.Info("发送消息Cef接口异常：" + valueString);
                    }
                }
                catch (Exception ex)
                {
                    // Parse or send failures are logged here rather than thrown out of the browser
                    // event.
                    Loger.Error("CefBrowser_ProcessMessageReceived", ex);
                }
            }
        }

        private void CefBrowser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            // Hiding the picture reveals the browser beneath it in the same panel.
            picLoading.Visible = false;
        }

        public frmPluginTabCtrl()
        {
            InitializeComponent();
            // Subscribing must follow InitializeComponent, which creates cefBrowser.
            cefBrowser.ProcessMessageReceived += CefBrowser_ProcessMessageReceived;
            cefBrowser.LoadEnd += CefBrowser_LoadEnd;
        }
    }
}
