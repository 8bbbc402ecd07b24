/*
 * Hosts a CEF browser page in a skinned window and lets the page drive the chat client through
 * process messages. ProcessMessageReceived dispatches each message by name. It can send a text
 * message, build and send an encrypted transfer packet over the XMPP connection, or open a link in
 * a new instance of this window or in the system browser. It can also pass text on to subscribers
 * through three events. The constructor attaches the browser handlers and the closing handler
 * detaches them, while a loading image covers the browser until a page finishes loading.
 */
using IMPP.Cef4CSharp;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using IMPP.Common.Json;
using IMPP.Helper.Utils;
using IMPP.Interface;
using IMPP.UI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using Xilium.CefGlue;

namespace IMPP.Client.Business.RaldeRiaAssistant
{
    public class frmExtendTabCtrl : CCSkinMain
    {
        private System.ComponentModel.IContainer components;
        private UI.SkinControl.SkinPanel pnlMain;
        private WinCefBrowser cefBrowser;
        private UI.SkinControl.SkinPictureBox picLoading;

        public WinCefBrowser CefBrowser
        {
            get
            {
                return this.cefBrowser;
            }
        }

        public string TabUrl { get; set; }

        public string TabName { get; set; }

        // 转移事件
        public event Action<string> TransferEvent;

        // 修改左边消息框内容
        public event Action<string> EditMsgEvent;

        /// <summary>
        /// Raised with the first argument of a "ShowAppraisalMsg" page message.
        /// </summary>
        public event Action<string> ShowAppraisalMsgEvent;

        /// <summary>
        /// Detaches the four handlers the constructor attached, so the browser stops calling into
        /// this form once it is closing.
        /// </summary>
        private void frmPluginTabCtrl_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.cefBrowser.ProcessMessageReceived -= CefBrowser_ProcessMessageReceived;
            this.cefBrowser.LoadEnd -= CefBrowser_LoadEnd;
            this.cefBrowser.ContextMenuCommand -= WinCefBrowser1_ContextMenuCommand;
            this.cefBrowser.BeforeContextMenu -= WinCefBrowser_BeforeContextMenu;
        }

        #region WinCefBrowser事件

        private void CefBrowser_ProcessMessageReceived(object sender, ProcessMessageEventArgs e)
        {
            var message = e.Message;      // 消息命令名称
            // A JSON argument with non-empty jid and msg is required. Anything else is only
            // logged, and parse errors are caught and logged as well.
            if (message.Name == "SendTxtMessage")
            {
                try
                {
                    #region 发送文本信息代码
                    var content = message.Arguments.GetString(0);  // 消息参数
                    dynamic data = IMPP.Common.Json.Json.DynamicParse(content);
                    UtilsEnum.ChatType type = UtilsEnum.ChatType.Work;
                    // The chat type defaults to Work. "ChatRoom" maps to Room and "ChatDiscuss" to
                    // Discuss; any other type value stays Work.
                    if (data != null && !string.IsNullOrEmpty(data.jid) && !string.IsNullOrEmpty(data.msg))
                    {
                        if (!string.IsNullOrEmpty(data.type))
                        {
                            if (data.type == "ChatRoom")
                            {
                                type = UtilsEnum.ChatType.Room;
                            }
                            else if (data.type == "ChatDiscuss")
                            {
                                type = UtilsEnum.ChatType.Discuss;
                            }
                        }
                        AbsPlugin.AppContextManager.SendTxtMessageByJid(data.jid, type, data.msg);
                    }
                    else
                    {
                        Loger.Info("发送消息Cef接口异常：" + content);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Loger.Error("CefBrowser_ProcessMessageReceived", ex);
                }

                // Ends dispatch here. The remaining branches are separate if checks run in
                // sequence on the message name.
                return;
            }
            if (message.Name == "TransferManual")
            {
                var content = message.Arguments.GetString(0);
                RaldeRiaTransferMsg model = Json.ParseToObject<RaldeRiaTransferMsg>(content);

                // Without a non-empty tabCtrl array nothing is sent and no TransferEvent is
                // raised.
                if ((model != null) && (model.tabCtrl != null) && (model.tabCtrl.Length > 0))
                {
                    var sendFrom = IMPPManager.Instance.UserInfo.Jid;  // 由谁发送信息
                    // The domain is appended only when customerJid lacks it. For example,
                    // customerJid "c1" with domain "srv" becomes "c1@srv", while "c1@srv" is kept
                    // as is.
                    var sendTo = (model.customerJid.Contains(IMPPManager.Instance.UserInfo.Domain) ? model.customerJid : (model.customerJid + "@" + IMPPManager.Instance.UserInfo.Domain));  // 由谁接收信息
                    var xmppId = Guid.NewGuid().ToString();
                    var packetType = "chat";
                    // The body carries the whole received JSON, passed through
                    // RaldeRiaManage.DESEncrypt, rather than the parsed model.
                    var xmppBody = new com.vision.smack.packet.XmppMessage.Body(RaldeRiaManage.DESEncrypt(content));
                    
                    com.vision.smack.packet.Packet packet = new com.vision.smack.packet.RaldeRiaTransferXmpp(xmppId, sendFrom,
                        sendTo, packetType, xmppBody, IMPPManager.Instance.Connection);
                    ((com.vision.smack.packet.XmppMessage)packet).body = xmppBody;
                    IMPPManager.Instance.Connection.send(packet.toXML());

                    // Subscribers receive the full jid computed above, not the raw customerJid.
                    PublishTransferEvent(sendTo);
                }
            }

            if (message.Name == "OpenWebBrowser")
            {
                string url = message.Arguments.GetString(0);
                string isDif = message.Arguments.GetString(1);
                string text = message.Arguments.GetString(2);
                // When the second argument is "true" in any letter case, the URL opens in a new
                // instance of this window titled with the third argument. Otherwise it goes to the
                // system handler.
                if (isDif.ToLower() == "true")
                {
                    frmExtendTabCtrl frmSchedule = new frmExtendTabCtrl { Text = text };
                    frmSchedule.CefBrowser.NavigateTo(url);
                    frmSchedule.Show();
                }
                else
                {
                    Uri uri;
                    // Only absolute http or https URLs are started; any other value is ignored
                    // without logging.
                    if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    {
                        System.Diagnostics.Process.Start(url);
                    }
                }
            }

            if (message.Name == "EidtMessage")
            {
                var content = message.Arguments.GetString(0);  // 修改左边消息框文本内容

                PublishEditMsgEvent(content);
            }

            if (message.Name == "ShowAppraisalMsg")
            {
                var content = message.Arguments.GetString(0);

                PublishShowAppraisalMsgEvent(content);
            }
        }

        private void CefBrowser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            // The loading image is hidden on every load end and is not shown again for later
            // navigations.
            this.picLoading.Visible = false;
        }

        private void WinCefBrowser1_ContextMenuCommand(object sender, ContextMenuCommandEventArgs e)
        {
            if (e.CommandId == 200196)
            {
                var windowInfo = CefWindowInfo.Create();
                windowInfo.Style = Xilium.CefGlue.Platform.Windows.WindowStyle.WS_OVERLAPPEDWINDOW | Xilium.CefGlue.Platform.Windows.WindowStyle.WS_CLIPCHILDREN | Xilium.CefGlue.Platform.Windows.WindowStyle.WS_CLIPSIBLINGS | Xilium.CefGlue.Platform.Windows.WindowStyle.WS_VISIBLE;
                // A zero parent handle makes the developer tools a top-level window at 200,200
                // with size 800 by 600, using this browser's client.
                windowInfo.ParentHandle = IntPtr.Zero;
                windowInfo.Name = "开发者工具";
                windowInfo.X = 200;
                windowInfo.Y = 200;
                windowInfo.Width = 800;
                windowInfo.Height = 600;

                var host = cefBrowser.Browser.GetHost();
                host.ShowDevTools(windowInfo, host.GetClient(), new CefBrowserSettings(), new CefPoint());
            }
        }

        private void WinCefBrowser_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
        {
            // Adds an entry with id 4663 at the top of every context menu. ContextMenuCommand
            // handles only id 200196, so this entry triggers nothing there.
            e.MenuModel.InsertItemAt(0, 4663, "首页");
        }

        #endregion

        public frmExtendTabCtrl()
        {
            InitializeComponent();

            // These four subscriptions are undone in frmPluginTabCtrl_FormClosing. Any handler
            // added here must be removed there too.
            this.cefBrowser.ProcessMessageReceived += CefBrowser_ProcessMessageReceived;
            this.cefBrowser.LoadEnd += CefBrowser_LoadEnd;

            // 监听WinCefBrowser自带菜单命令
            this.cefBrowser.ContextMenuCommand += WinCefBrowser1_ContextMenuCommand;
            this.cefBrowser.BeforeContextMenu += WinCefBrowser_BeforeContextMenu;
        }

        private void PublishTransferEvent(string customerJid)
        {
            // With no subscribers the event is null and nothing happens. The same pattern holds
            // for the two publishers below.
            if (this.TransferEvent != null)
            {
                this.TransferEvent(customerJid);
            }
        }

        private void PublishEditMsgEvent(string content)
        {
            if (this.EditMsgEvent != null)
            {
                this.EditMsgEvent(content);
            }
        }


        private void PublishShowAppraisalMsgEvent(string content)
        {
            if (this.ShowAppraisalMsgEvent != null)
            {
                this.ShowAppraisalMsgEvent(content);
            }
        }


        // 加密
        private string DESEncrypt(string content)
        {
            try
            {
                // A fresh 8-character random string is passed with the content to
                // Encryption.Encode on each call. If encoding throws, the content is returned
                // unchanged.
                var random = IMPP.Common.UtilsText.GetRandomString(8);
                return IMPP.Common.Encryption.Encode(content, "YOUR_KEY", random);
            }
            catch (Exception)
            {
                return content;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// picLoading is added to pnlMain before cefBrowser, so both fill the panel and the loading
        /// image sits in front until CefBrowser_LoadEnd hides it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExtendTabCtrl));
            this.pnlMain = new IMPP.UI.SkinControl.SkinPanel();
            this.picLoading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.cefBrowser = new IMPP.Cef4CSharp.Win.WinCefBrowser();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlMain.Controls.Add(this.picLoading);
            this.pnlMain.Controls.Add(this.cefBrowser);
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
            this.picLoading.BackColor = System.Drawing.Color.Transparent;
            this.picLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLoading.Image = ((System.Drawing.Image)(resources.GetObject("picLoading.Image")));
            this.picLoading.Location = new System.Drawing.Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(858, 539);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLoading.TabIndex = 1;
            this.picLoading.TabStop = false;
            // 
            // cefBrowser
            // 
            this.cefBrowser.BrowserSettings = null;
            this.cefBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cefBrowser.Location = new System.Drawing.Point(0, 0);
            this.cefBrowser.Name = "cefBrowser";
            this.cefBrowser.Size = new System.Drawing.Size(858, 539);
            this.cefBrowser.TabIndex = 0;
            // 
            // frmExtendTabCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 570);
            this.Controls.Add(this.pnlMain);
            this.Name = "frmExtendTabCtrl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "插件配置选项卡";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPluginTabCtrl_FormClosing);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
