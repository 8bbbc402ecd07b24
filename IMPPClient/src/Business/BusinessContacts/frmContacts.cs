/*
 * Shows the enterprise address book in a single-instance window that hosts an embedded Chromium
 * browser, and acts on commands the page sends back through WM_COPYDATA. GetInstance creates the
 * form on first use. The constructor loads the configured address-book URL with the current user
 * id, and a loading picture covers the panel until the page finishes loading. Incoming messages
 * are decoded to text of the form command^argument and routed either to the e-mail plugin or to a
 * one-to-one chat window. Closing disposes the form and clears the static instance, so the next
 * GetInstance builds a fresh window and page.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.UI;
using IMPP.Util.Log;
 

namespace IMPP.Client.Business.BusinessContacts
{
    public class frmContacts : CCSkinMain
    {
        //企业通讯录单例模式
        private static frmContacts _frmContacts;
        /// <summary>
        /// Lets Show open the window once and afterwards only bring it to the front; an instance
        /// created after a close starts as false again.
        /// </summary>
        private bool _isShow = false;

        //Cef创建对象
        private WinCefBrowser _cefBrowser;

        /// <summary>
        /// Win32 message number of WM_COPYDATA (0x4A), which another window uses to pass a block of
        /// bytes to this form.
        /// </summary>
        private const int WM_COPYDATA = 74;

        #region 构造函数
        private frmContacts()
        {
            InitializeComponent();
            try
            {
                string url = string.Empty;

                string businessContactsUrl = Config.BaseConfig.BusinessContactsURL();
                if (businessContactsUrl != null && !string.IsNullOrWhiteSpace(businessContactsUrl))
                {
                    // The uid is a new 32-hex-digit GUID without hyphens, so each new form
                    // instance requests a different URL.
                    url = businessContactsUrl + "?userid=" + IMPPManager.Instance.UserInfo.Id + "&uid=" + Guid.NewGuid().ToString("N");
                }
                else
                {
                    MessageBoxEx.Show("未从服务器获取到企业通讯录网址！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                _cefBrowser = new WinCefBrowser();        

                // The LoadEnd handler hides the loading picture that fills the panel until the
                // page has loaded.
                _cefBrowser.LoadEnd += _cefBrowser_LoadEnd;
                _cefBrowser.Dock = DockStyle.Fill;
                panelBrowser.Controls.Add(_cefBrowser);
                _cefBrowser.NavigateTo(url);

            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception exx)
            {
                Loger.Error("企业通讯录——打开", exx);
            }
        }

      

        private void _cefBrowser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            this.picLoading.Visible = false;
        }

        private void frmContacts_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Disposing the form and clearing the static reference makes GetInstance build a
                // new form next time instead of returning a disposed one.
                _frmContacts.Dispose();
                _frmContacts = null;

            }
            catch (Exception ex)
            {
                Loger.Error("企业通讯录——关闭", ex);
            }
        }

        #endregion

        #region 弹框显示实例

        public void Show()
        {
            // Calling Show again on the open instance only activates it rather than showing it a
            // second time.
            if (!_isShow)
            {
                _isShow = true;
                base.Show();
            }
            else
            {
                this.Activate();
            }
        }
        #endregion

        #region 返回与企业通讯录连接对象
        public static frmContacts GetInstance()
        {
            // The constructor is private, so this is the only way to obtain the form.
            if (_frmContacts == null)
            {
                _frmContacts = new frmContacts();
            }
            return _frmContacts;
        }
        #endregion

        #region 接收WebBrowser传递的数据
        /// <summary>
        /// 处理从webbrowser中传递过来的数据
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {

            try
            {
                // Only WM_COPYDATA is consumed here; every other message goes to the default
                // handling.
                switch (m.Msg)
                {
                    case WM_COPYDATA:
                        // LParam points at a COPYDATASTRUCT, and the cbData bytes at lpData are
                        // copied into managed memory while the sender's buffer is still valid
                        // during message processing.
                        COPYDATASTRUCT mystr = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                        int dataSize = mystr.cbData;
                        byte[] buffer = new byte[dataSize];
                        System.Runtime.InteropServices.Marshal.Copy(mystr.lpData, buffer, 0, buffer.Length);
                        ProcessIncomingData(buffer);
                        break;
                    default:
                        base.DefWndProc(ref m);
                        break;
                }
            }
            catch (NullReferenceException reex)
            {
                Loger.Error(reex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        #endregion

        #region 处理字符串方法
        private void ProcessIncomingData(byte[] bytesData)
        {
            // The bytes are decoded with the system default code page, so the sending page must
            // use the same encoding.
            try
            {
                //得到byte[]的字符串值
                string jsonStr = Encoding.Default.GetString(bytesData);

                //执行字符串方法
                if (!string.IsNullOrWhiteSpace(jsonStr))
                {
                    // Text is command^argument; e.g. P2PChat^u1 opens a single chat with u1. Fewer
                    // than two parts or an unknown command is ignored, and parts after the second
                    // are dropped.
                    string[] strArr = jsonStr.Split('^');

                    if (strArr != null && strArr.Length > 1)
                    {
                        switch (strArr[0])
                        {
                            case "SendEmail":
                                SendEmail(strArr[1]);
                                break;
                            case "P2PChat":
                                IMPP.Interface.AbsPlugin.AppContextManager.ShowChatFrom(strArr[1],Helper.Utils.UtilsEnum.ChatType.Single);
                                break;

                        }

                    }
                }
            }

            catch (NullReferenceException reex)
            {
                Loger.Error(reex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        #endregion

        #region 调用电子邮箱
        private void SendEmail(string emailAdress)
        {
            // Looks up the e-mail plugin by id on each call; if found, it gets a UserInfo carrying
            // only the address, with the SENDMAIL action.
            var plugin = PluginManager.GetInstance().GetPlugin("plugins.emaillib");
            if (plugin != null)
            {
                UserInfo item = new UserInfo();
                item.Email = emailAdress;
                plugin.DoUserAction("SENDMAIL", item);
            }
            else
            {
                // Without the plugin, the user is asked whether to install it, and OK opens the
                // app store panel, creating that panel on first use.
                if (MessageBoxEx.Show("检测到未安装电子邮箱插件，确定现在打开应用仓库安装吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
                {
                    #region 打开应用仓库
                    if (IMPPManager.Instance.UCAppPanel == null)
                    {
                        IMPPManager.Instance.UCAppPanel = new UCAppPanel();
                    }
                    IMPPManager.Instance.UCAppPanel.OpenAppStroe();
                    #endregion
                }
            }
        }

        #endregion

        /// <summary>
        /// Field order and types mirror the Win32 COPYDATASTRUCT so it can be marshalled from
        /// LParam; dwData is read but not used here.
        /// </summary>
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        #region 设计器代码自动生成
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBrowser = new System.Windows.Forms.Panel();
            this.picLoading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.panelBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBrowser
            // 
            this.panelBrowser.BackColor = System.Drawing.Color.White;
            this.panelBrowser.Controls.Add(this.picLoading);
            this.panelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBrowser.Location = new System.Drawing.Point(1, 30);
            this.panelBrowser.Name = "panelBrowser";
            this.panelBrowser.Size = new System.Drawing.Size(595, 444);
            this.panelBrowser.TabIndex = 1;
            // 
            // picLoading
            // 
            this.picLoading.BackColor = System.Drawing.Color.White;
            this.picLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLoading.Image = ResManager<System.Drawing.Image>.Resource("loading");
            this.picLoading.Location = new System.Drawing.Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(595, 444);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLoading.TabIndex = 3;
            this.picLoading.TabStop = false;
            // 
            // frmContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(597, 475);
            this.Controls.Add(this.panelBrowser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContacts";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "企业通讯录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContacts_FormClosing);
            this.panelBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Panel panelBrowser;
        private IMPP.UI.SkinControl.SkinPictureBox picLoading;

        #endregion
    }
}
