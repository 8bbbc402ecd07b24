/*
 * Drives the login window of a WinForms client: it validates the organization code, account and
 * password fields, snapshots them into a LoginInfo, and runs the sign-in on a BackgroundWorker
 * whose string result decides whether the form moves to the signed-in state or returns to the
 * account panel with a message. While a login runs, the entry panel replaces the user panel, and
 * the cancel button's Tag carries the worker so the cancel handler can reach it. Side flows read
 * the saved server address from an XML connection file and test a new one on a separate thread.
 * Another flow fetches a QR-code login id over HTTP on a second worker and builds the code image
 * URL from it. Shared flags tie these handlers together; _isLogined is cleared on every login
 * outcome except success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using System.Drawing.Text;
using System.Web;
using IMPP.Helper.Config;
using IMPP.Common.Json;
using IMPP.Client.Framework.Utils;
using System.Data.SqlClient;
using IMPP.Util;
using IMPP.Common;
using IMPP.Client.Business.QuickMarkLogin;
using IMPP.Model;
using System.Text.RegularExpressions;


namespace IMPP.Client
{
    public partial class frmLogin : CCSkinMain
    {
        private frmMain _main = null;
        /// <summary>
        /// _isClear marks that an account edit cleared the password and that txtPwd_GotFocus still
        /// has to run once.
        /// </summary>
        private bool _isClear = false;
        /// <summary>
        /// _isLoadRiddle, when true, stops account edits from clearing the password field.
        /// </summary>
        private bool _isLoadRiddle = false;
        private bool _cancelIPFlag;
        /// <summary>
        /// _tdIPTest is the thread started by btnIPOK_Click to run testConn.
        /// </summary>
        private Thread _tdIPTest;
        /// <summary>
        /// _loginUserOnStart holds the snapshot of the form fields that Login passes to the login
        /// worker.
        /// </summary>
        private LoginInfo _loginUserOnStart = null;
        public Business.UserRegistration.UserRegistration userRegistration;
        private bool configUpgradeState = false;//标记客户端配置库是否需要进行更新
        private bool WrongRiddle = false;//标记是否为错误密码
        private Rectangle _iconRect;
        private System.Windows.Forms.Timer _timer;

        //安全策略
        private bool _needCheckOrganize = false;
        private System.Windows.Forms.Label lblShowTelNum;

        /// <summary>
        /// Puts the configured product name, or a fixed default label when the setting is null or
        /// blank, followed by the major version into lblProductName, then centres the label
        /// horizontally. Both writes go through Invoke when called off the UI thread, so this can
        /// be run from a worker.
        /// </summary>
        private void SetProductNameLocation()
        {
            string productName = Config.BaseConfig.ProductName();
            string srvType = "统一协作聚合平台" + CommMethod.GetVersionMajor();
            if (productName != null && !string.IsNullOrWhiteSpace(productName))
            {
                srvType = productName + CommMethod.GetVersionMajor();
            }
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => 
                {
                    this.lblProductName.Text = srvType;
                }));
            }
            else
            {
                this.lblProductName.Text = srvType;
            }

            
            // Centring uses the label width after the new text is set; e.g. a 430-pixel form and a
            // 200-pixel label give x = 115. A label wider than the form would give a negative x,
            // which is clamped to 0 so the text starts at the left edge.
            int x = (this.Width - this.lblProductName.Width) / 2;
            if (x < 0)
            {
                x = 0;
            }
            Point p = new Point(x, this.lblProductName.Location.Y);
            if(this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.lblProductName.Location = p;
                }));
            }
            else
            {
                this.lblProductName.Location = p;
            }
        }

        /// <summary>
        /// On close, the form and the tray icon are hidden first, then ImppEnvironment is asked to
        /// exit.
        /// </summary>
        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {

            Hide();
            notifyIcon.Visible = false;
            ImppEnvironment.Instance.Exit();

        }
       


        #region 异步登录线程
        bool _isShowFrmReConnection = false;
        /// <summary>
        /// 异步登录线程
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Handles the end of a login run. Outcomes are checked in order: cancellation, an
            // exception from the work handler, then the result string. Cancellation leaves the
            // panels as they are, because skinCancle_Click, which issues the cancel, already swaps
            // them back.
            if (e.Cancelled)
            {
                _isLogined = false;
                return;
            }

            // An exception thrown in the work handler arrives here as e.Error. The user panel is
            // restored, focus goes to the account box, and the exception message is shown as the
            // warning text.
            if (e.Error != null)
            {
                this.skinUserPanel.Visible = true;
                this.skinEnterPanel.Visible = false;
                this.txtUserTrait.Focus();
                MessageBoxEx.Show(e.Error.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _isLogined = false;
                _curAuthTime = 0;
                return;
            }

            // The result is compared by exact string value, so its spelling has to match what the
            // work handler stores, including "sucess".
            string retStr = e.Result as string;

            // For "update" and the two device-binding results, the flags are reset, but no panel
            // is switched back and no message is shown here.
            if (retStr.Equals("update"))
            {
                _isLogined = false;
                _curAuthTime = 0;
                return;
            }
            // A "rollback" result returns to the account panel and tells the user that a newer
            // client exists.
            if (retStr.Equals("rollback"))
            {
                this.skinUserPanel.Visible = true;
                this.skinEnterPanel.Visible = false;
                this.txtUserTrait.Focus();
                MessageBoxEx.Show("客户端有新版本，请联系客服！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _isLogined = false;
                _curAuthTime = 0;
                return;
            }

            if (retStr.Equals("未绑定") || retStr.Equals("绑定设备不一致,仍可自主绑定"))
            {
                _isLogined = false;
                _curAuthTime = 0;
                return;
            }

            //在线用户
            if (retStr.Equals("sucess"))
            {
                // On the success path, _isLogined stays true. The connection's CompanyID is copied
                // from the signed-in user only when both the manager and its connection exist.
                SetUI();
                menuLogin_About.Visible = true;
                LogonSuccessUI(); //隐藏掉登录界面
                if(IMPPManager.Instance != null && IMPPManager.Instance.Connection != null)
                {
                    IMPPManager.Instance.Connection.CompanyID = IMPPManager.Instance.UserInfo.CompanyID;
                }

                // When _isChangeRiddle is set and a main form exists, the tray icon's context menu
                // is detached before the password change window opens modally.
                if (_isChangeRiddle && IMPPManager.Instance.frmMain != null)
                {
                    this.notifyIcon.ContextMenuStrip = null;
                    Forms.FrmChangePassword.OpenModalWindow();
                }

                //v4.5.0.0_B2016050001调整联系人及聊天屏蔽非互联互通单位的信息
                //登录成功时取到的公司对应的域名。
                //有可能通讯录中出现一些其它分支机构对应的域名人员，需过滤掉。
                try
                {
                    // CommUtils.CompanysDomains is replaced by a fresh list holding each non-empty
                    // AppServerDNS from Config.Companys, in list order; duplicates are kept. Any
                    // exception is swallowed, which can leave the list partly filled, and the
                    // login still counts as successful.
                    CommUtils.CompanysDomains = new List<string>();

                    if (Config.Companys != null)
                    {
                        foreach (Company c in Config.Companys)
                        {
                            if (!String.IsNullOrEmpty(c.AppServerDNS))
                            {
                                CommUtils.CompanysDomains.Add(c.AppServerDNS);
                            }
                        }
                    }
                }
                catch { }

                return;
            }

            // Any other result string is taken as a failure message and shown to the user as it
            // is, after returning to the account panel.
            this.skinUserPanel.Visible = true;
            this.skinEnterPanel.Visible = false;
            MessageBoxEx.Show(retStr, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _isLogined = false;
            _curAuthTime = 0;
        }


        /// <summary>
        /// 登陆按钮的点击事件入口
        /// </summary>
        private void skinOK_Click(object sender, EventArgs e)
        {
            this.Login();
        }
        /// <summary>
        /// 用户登录响应函数
        /// </summary>
        private void Login()
        {
            // Validates the inputs in a fixed order and stops at the first problem, with a warning
            // and focus on that field: organization code, account, illegal characters in the
            // trimmed account (RegValue.RegStr returning true rejects it), then password. The
            // password check uses IsNullOrEmpty, so a blank-only password passes here and is later
            // trimmed to an empty string.
            Loger.Debug("登录");
            if (string.IsNullOrWhiteSpace(this.txtOrgID.Text))
            {
                MessageBoxEx.Show("请输入机构代码！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtOrgID.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(this.txtUserTrait.Text))
            {
                MessageBoxEx.Show("帐号不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtUserTrait.Focus();
                return;
            }
            if (IMPP.Common.RegValue.RegStr(this.txtUserTrait.Text.Trim()))
            { 
                MessageBoxEx.Show("帐号中不能包含非法字符，请重新输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtUserTrait.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.txtRiddle.Text))
            {
                MessageBoxEx.Show("密码不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtRiddle.Focus();
                return;
            }

            
            // _isLogined is set once validation passes and is cleared only by
            // bgWorker_RunWorkerCompleted.
            _isLogined = true;
            
            Loger.Debug("参数验证");

            #region 调整UI
            // Accounts longer than 22 characters are cut to their first 20 plus "...". A
            // 25-character account shows as 20 characters and the ellipsis, while one of 21 or 22
            // characters is shown whole.
            if (this.txtUserTrait.Text.Trim().Length > 22)
            {
                this.skinlblName.Text = this.txtUserTrait.Text.Trim().Substring(0, 20) + "...";
            }
            else
            {
                this.skinlblName.Text = this.txtUserTrait.Text.Trim();
            }

            // skinlblName is centred within skinEnterPanel using the measured text width, and
            // skinLabel3 using its own width.
            Size size = TextRenderer.MeasureText(this.skinlblName.Text.Trim(), this.skinlblName.Font);
            this.skinlblName.Location = new Point((this.skinEnterPanel.Width - size.Width) / 2, this.skinlblName.Location.Y);
            this.skinLabel3.Location = new Point((this.skinEnterPanel.Width - this.skinLabel3.Width) / 2, this.skinLabel3.Location.Y);


            // The two panels are swapped so the entry panel stays visible while the worker runs;
            // the completion and cancel handlers swap them back.
            this.skinUserPanel.Visible = false;
            this.skinEnterPanel.Visible = true;
            #endregion

            Loger.Debug("调整UI");

            // LoginInfo snapshots the trimmed field values and checkbox states at this moment, so
            // edits made while the worker runs do not change the attempt. The status text comes
            // from skinState, which Item_Click sets. Config.OrganizeID is written before the
            // worker starts.
            _loginUserOnStart = new LoginInfo();
            _loginUserOnStart.Trait = this.txtUserTrait.Text.Trim();
            _loginUserOnStart.Riddle = this.txtRiddle.Text.Trim();
            _loginUserOnStart.KeepRiddle = this.chkSavePwd.Checked;
            _loginUserOnStart.AutoLogin = this.chkAutoLogin.Checked;
            _loginUserOnStart.Organize = this.txtOrgID.Text.Trim();
            _loginUserOnStart.Status = skinState.Text.Trim();
            Config.OrganizeID = _loginUserOnStart.Organize;

            
            // A new BackgroundWorker is created for every attempt and kept in skinCancle.Tag,
            // which is how skinCancle_Click reaches the current run. WorkerSupportsCancellation
            // must be true, or CancelAsync would throw InvalidOperationException.
            System.ComponentModel.BackgroundWorker b = new System.ComponentModel.BackgroundWorker();
            b.WorkerSupportsCancellation = true;
            b.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            b.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            b.RunWorkerAsync(_loginUserOnStart);
            this.skinCancle.Tag = b;
            this.skinCancle.Visible = true;
        }

        /// <summary>
        /// 取消登录按钮点击响应函数
        /// </summary>
        private void skinCancle_Click(object sender, EventArgs e)
        {
            // Returns to the account panel at once and resets the attempt counter, then requests
            // cancellation of the worker kept in Tag. CancelAsync only raises a request: the
            // completion handler still runs later, and it reports Cancelled only if the work
            // handler acknowledges the request.
            this.skinCancle.Visible = false;
            this.skinUserPanel.Visible = true;
            this.skinEnterPanel.Visible = false;
            _curAuthTime = 0;
            if (this.skinCancle.Tag != null)
            {
                System.ComponentModel.BackgroundWorker bg = this.skinCancle.Tag as System.ComponentModel.BackgroundWorker;
                if (bg != null)
                {
                    bg.CancelAsync();
                }
            }
        }
        #endregion

        private void skinState_Click(object sender, EventArgs e)
        {
            // Drops the status menu just below the button, 5 pixels under its bottom edge.
            menuState.Show(this.skinState, 0, this.skinState.Height + 5);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            // Copies the chosen menu item's image, tag and text onto skinState. Login later reads
            // skinState.Text, so the text is what reaches LoginInfo.Status.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            this.skinState.Image = item.Image;
            this.skinState.Tag = item.Tag;
            this.skinState.Text = item.Text;
            this.toolTipInfo.SetToolTip(this.skinState, "在线状态:" + item.Text);
        }

        private void skinPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            // These surface handlers pass the form itself, not the sender, to MouseDownUpdateForm,
            // so a press on any of them is handled as a press on the form.
            this.MouseDownUpdateForm(this, e);
        }

        private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }
        private void picCompanyLogo_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }

        private void skinLoadPanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }

        private void panelIP_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }

        private void menuLogin_Opening(object sender, CancelEventArgs e)
        {
            // The tray menu label follows the window state each time the menu opens: Normal offers
            // to hide, and anything else, minimized or maximized, offers to show.
            if (this.WindowState == FormWindowState.Normal)
            {
                menuLogin_ShowLogin.Text = "隐藏登录窗体";
            }
            else
            {
                menuLogin_ShowLogin.Text = "显示登录窗体";
            }
        }

        private void menuLogin_ShowLogin_Click(object sender, EventArgs e)
        {
            // Toggles between Normal and Minimized; a maximized window counts as not Normal and is
            // set back to Normal.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
            }
        }

        private void menuLogin_About_Click(object sender, EventArgs e)
        {
            CommMethod.OpenForm(OpenFormType.About,OpenFormLocation.PopupNotModal);
        }

        private void menuLogin_Exit_Click(object sender, EventArgs e)
        {
            ImppEnvironment.Instance.Exit();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Left single clicks and left double clicks on the tray icon both call ShowWindow.
            if (e.Button == MouseButtons.Left)
            {
                ShowWindow();
            }
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowWindow();
            }
        }

        private void txtUserName_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the account box starts Login, with the same validation as the
            // button.
            if (e.KeyCode == Keys.Return)
            {
                this.Login();
            }
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            // Unless _isLoadRiddle is set, any edit of the account clears the password, unticks
            // saving, and arms txtPwd_GotFocus through _isClear.
            if (!_isLoadRiddle)
            {
                this.txtRiddle.Text = "";
                _isClear = true;
                this.chkSavePwd.Checked = false;
                this.txtRiddle.GotFocus += new EventHandler(txtPwd_GotFocus);
            }
            // If the account text matches the stored account in txtUserTrait.Tag and a stored
            // password exists in txtRiddle.Tag, that password is filled back and saving is ticked,
            // so retyping the remembered account restores its password. The comparison only
            // matches when the Tag is a string with the same content.
            if (this.txtUserTrait.Tag != null && !string.IsNullOrWhiteSpace(this.txtUserTrait.Tag.ToString())
                && this.txtUserTrait.Text.Equals(this.txtUserTrait.Tag)
                && this.txtRiddle.Tag != null && !string.IsNullOrWhiteSpace(this.txtRiddle.Tag.ToString()))
            {

                this.txtRiddle.Text = this.txtRiddle.Tag.ToString();
                this.chkSavePwd.Checked = true;
            }
        }

        private void txtPwd_GotFocus(object sender, EventArgs e)
        {
            // Does its work only while armed: it clears the password on focus, restores the stored
            // one when the account still matches the remembered account, then disarms itself by
            // clearing _isClear and unsubscribing.
            if (_isClear)
            {
                this.txtRiddle.Text = "";
                _isClear = false;
                if (this.txtUserTrait.Tag != null && !string.IsNullOrWhiteSpace(this.txtUserTrait.Tag.ToString()) && this.txtUserTrait.Text.Equals(this.txtUserTrait.Tag)
                    && this.txtRiddle.Tag != null && !string.IsNullOrWhiteSpace(this.txtRiddle.Tag.ToString()))
                {
                    this.txtRiddle.Text = this.txtRiddle.Tag.ToString();
                    this.chkSavePwd.Checked = true;
                }
                this.txtRiddle.GotFocus -= new EventHandler(txtPwd_GotFocus);
            }
        }

        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing auto-login forces password saving on; unticking it leaves the save box as
            // it is.
            if (this.chkAutoLogin.Checked)
            {
                this.chkSavePwd.Checked = true;
            }
        }


        #region 网络监测和功能完善
        private void btnIPOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If the address and port, joined as "address:port", equal the value loaded from
                // the connection file, the panel just closes without a test. Otherwise labError
                // shows the first problem found: empty address, empty port, or a port that is not
                // all digits.
                if(this.txtAddress.Text.Trim() + ":" + this.txtPort.Text.Trim() == _oldconnStr)
                {
                    panelIP.Visible = false;
                    return;
                }
                this.labError.ForeColor = Color.Firebrick;
                if (this.txtAddress.Text.Trim() == "")
                {
                    this.txtAddress.Focus();
                    this.labError.Text = "请输入IP地址！";
                    return;
                }
                if (this.txtPort.Text.Trim() == "")
                {
                    this.txtPort.Focus();
                    this.labError.Text = "请输入端口号！";
                    return;
                }
                // ^[0-9]*$ also matches an empty string, which the previous check already rejects.
                // Any digit string, such as 99999, passes.
                Regex reg = new Regex(@"^[0-9]*$");
                if (!reg.IsMatch(this.txtPort.Text.Trim()))
                {
                    this.txtPort.Focus();
                    this.txtPort.SelectAll();
                    this.labError.Text = "端口号格式错误！";
                    return;
                }
                // The new target is stored in _connStr; e.g. host "srv" and port "8080" give
                // "srv:8080". The OK button is disabled and picIP shown while testConn runs on its
                // own thread, and _cancelIPFlag is cleared before the thread starts.
                _connStr = this.txtAddress.Text.Trim() + ":" + this.txtPort.Text.Trim();
                this.labError.Text = "";
                this.btnIPOK.Enabled = false;
                this.picIP.Visible = true;
                _cancelIPFlag = false;
                _tdIPTest = new Thread(new ThreadStart(testConn));
                _tdIPTest.Start();
            }
            catch (Exception ex) { Loger.Error(ex); }
        }
        private void btnIPCancel_Click(object sender, EventArgs e)
        {
            panelIP.Visible = false;
        }
        private void linkLabIP_Click(object sender, EventArgs e)
        {
            try
            {
                // Fills the server panel from the XML connection file. Comments are skipped and
                // every child of the Section root is visited; the last child's str attribute wins,
                // both as the shown value and as _oldconnStr, which btnIPOK_Click compares
                // against.
                this.labError.Text = "";
                this.btnIPOK.Enabled = true;
                string ip = "";
                string _path = ConfigPath.SystemConnectionFilePath;
                if (File.Exists(_path))
                {
                    XmlDocument _doc = new XmlDocument();
                    XmlReaderSettings _settings = new XmlReaderSettings();
                    _settings.IgnoreComments = true;
                    XmlReader _reader = XmlReader.Create(_path, _settings);
                    _doc.Load(_reader);
                    _reader.Close();
                    foreach (XmlNode n in _doc.SelectSingleNode("Section").ChildNodes)
                    {
                        _oldconnStr = ip = (n as XmlElement).GetAttribute("str");
                    }
                    // The value is split at its last colon; e.g. "srv:8080" gives "srv" and
                    // "8080". A value without a colon, or a missing Section root, throws; the
                    // catch logs the error and returns before the panel is shown. When the file
                    // does not exist, the panel opens with whatever the boxes already held.
                    this.txtAddress.Text = ip.Substring(0, ip.LastIndexOf(":"));
                    this.txtPort.Text = ip.Substring(ip.LastIndexOf(":") + 1);
                    this.txtAddress.Focus();
                }
            }
            catch (Exception ex) { Loger.Error(ex); return; }
            this.panelIP.Visible = true;
        }
        private void linkFindPassWord_MouseEnter(object sender, EventArgs e)
        {
            // The hover and press handlers pass a state name to lblFont for their link label. The
            // IP link handlers style linkServerSettings, and the register handlers style
            // linkUserRegister.
            lblFont(this.linkFindPassWord, "Enter");
        }
        private void linkFindPassWord_MouseLeave(object sender, EventArgs e)
        {
            lblFont(this.linkFindPassWord, "Leave");
        }
        private void linkFindPassWord_MouseDown(object sender, MouseEventArgs e)
        {
            lblFont(this.linkFindPassWord, "Down");
        }
        private void linkLabIP_MouseEnter(object sender, EventArgs e)
        {
            lblFont(this.linkServerSettings, "Enter");
        }
        private void linkLabIP_MouseLeave(object sender, EventArgs e)
        {
            lblFont(this.linkServerSettings, "Leave");
        }
        private void linkLabIP_MouseDown(object sender, MouseEventArgs e)
        {
            lblFont(this.linkServerSettings, "Down");
        }
        private void linkLabRegistered_MouseDown(object sender, MouseEventArgs e)
        {
            lblFont(this.linkUserRegister, "Down");
        }
        private void linkLabRegistered_MouseEnter(object sender, EventArgs e)
        {
            lblFont(this.linkUserRegister, "Enter");
        }
        private void linkLabRegistered_MouseLeave(object sender, EventArgs e)
        {
            lblFont(this.linkUserRegister, "Leave");
        }

        private void linkLabRegistered_Click(object sender, EventArgs e)
        {
            // Only one registration window is kept, in userRegistration: the first click creates
            // and shows it, and later clicks bring it to the front.
            if (userRegistration == null)
            {
                userRegistration = new Business.UserRegistration.UserRegistration(this);
                userRegistration.Show();
            }
            else
            {
                userRegistration.Activate();
            }
        }

        private void btnQuickMarkShow_Click(object sender, EventArgs e)
        {
            // The QR-code help window opens modally, owned by this form.
            Business.Help.FrmAboutQuickMark frmAboutQuickMark = new Business.Help.FrmAboutQuickMark();
            frmAboutQuickMark.ShowDialog(this);
        }

        private void Config_LogoDownCompletedEvent(object sender, EventArgs e)
        {
            // Runs only while Config.needToChangeLogo is set, and clears the flag at the end so
            // repeated events do nothing. The old image is detached from picCompanyLogo before it
            // is disposed, so the picture box never holds a disposed image; Config.UpdateLogo then
            // provides the new Config.Logo. The repaint is marshalled with Invoke when the event
            // is raised off the UI thread.
            if (Config.needToChangeLogo)
            {
                Image image = this.picCompanyLogo.Image;
                this.picCompanyLogo.Image = null;
                if (image != null)
                {
                    image.Dispose();
                }
                Config.UpdateLogo();
                this.picCompanyLogo.Image = Config.Logo;
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.Refresh();
                        this.Update();
                    }));
                }
                else
                {
                    this.Refresh();
                    this.Update();
                }
                Config.needToChangeLogo = false;
            }
        }
        #endregion

        #region 扫码登录和账号登录切换
        bool _isHintWinsocketRepaired;
        /// <summary>
        /// There are two sets of QR-code endpoint paths. The plain ones are appended to the
        /// configured QR login server, and the Ralderia ones to the gateway server when
        /// QrcodeScanQrServer is on.
        /// </summary>
        private const string _quickMarkQueryQIDPath = "/asdqrcode/qrcodeauth/rest/qrcode/getQid?callback=rtxcallback";
        private const string _quickMarkQueryQIDPathRalderia = "/auth/scanQrcodeAuth/rest/qrcode/getQid";
        private const string _quickMarkGenerateImg = "/asdqrcode/qrcodeauth/rest/qrcode/generateLoginQRCode";
        private const string _quickMarkGenerateImgRalderia = "/auth/scanQrcodeAuth/rest/qrcode/generateLoginQRCode";
        private const string _quickMarkCheckLoginStatus = "/asdqrcode/qrcodeauth/rest/qrcode/checkRTXQRCodeLogin";
        private const string _quickMarkCheckLoginStatusRalderia = "/auth/scanQrcodeAuth/rest/qrcode/checkRTXQRCodeLogin";
        private const string _quickMarkQueryRiddleByCN = "/searchtmp/";//扫二维码登陆时根据job number带出口令;
        /// <summary>
        /// _isLogined is true from the moment Login passes validation until the completion handler
        /// sees any result other than success.
        /// </summary>
        private bool _isLogined = false;
        private const int _getAuthTime = 3;//尝试验证次数3次
        /// <summary>
        /// The cancel button and every failing completion except a cancelled one reset this counter
        /// to 0.
        /// </summary>
        private int _curAuthTime = 0; //_curAuthTime 标识当前已经尝试验证过的次数
        /// <summary>
        /// _isChangeRiddle, when true at a successful login with a main form present, opens the
        /// password change window.
        /// </summary>
        private bool _isChangeRiddle;
        private BindRule _rule;

        private void btnBackToUserPnl_Click(object sender, EventArgs e)
        {
            // Leaving the QR panel only hides the panel and its error label.
            // _isStartCheckLoginStatusThread is not changed here, so reopening the panel does not
            // fetch a new code while that flag stays true.
            pnlQuickMark.Visible = false;
            lblQuickMarkError.Visible = false;
        }

        private Thread _checkLoginStatus;
        /// <summary>
        /// _isStartCheckLoginStatusThread blocks a second QR fetch. It is set before the worker
        /// starts and cleared only when configuration is missing or the fetch throws.
        /// </summary>
        private bool _isStartCheckLoginStatusThread = false;

        private void labScanLogin_Click(object sender, EventArgs e)
        {
            // Shows the QR panel, and starts the fetch only when no earlier fetch is marked
            // running and the worker is idle; RunWorkerAsync on a busy worker would throw
            // InvalidOperationException.
            pnlQuickMark.Visible = true;
            if (!_isStartCheckLoginStatusThread && !_getQuickMarkWorker.IsBusy)
            {
                _isStartCheckLoginStatusThread = true;
                _getQuickMarkWorker.RunWorkerAsync();
            }
        }

        private void labScanLogin_MouseDown(object sender, MouseEventArgs e)
        {
            lblFont(this.labScanLogin, "Down");
        }

        private void labScanLogin_MouseEnter(object sender, EventArgs e)
        {
            lblFont(this.labScanLogin, "Enter");
        }

        private void labScanLogin_MouseLeave(object sender, EventArgs e)
        {
            lblFont(this.labScanLogin, "Leave");
        }

        /// <summary>
        /// 获取二维码的QID并生成二维码图片地址
        /// </summary>
        private void GetQuickMarkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Server gateWayServer = Config.ServerInfo.GateWayServer;
                string gateWayUrl = gateWayServer.Protocol + "://" + gateWayServer.IP + ":" + gateWayServer.Port;
                bool useGateWay = Config.BaseConfig.QrcodeScanQrServer();
                string loginServerUrl = useGateWay ? gateWayUrl : Config.BaseConfig.QuickMarkLoginServerUrl().TrimEnd('\\');
                string riddleServerUrl = useGateWay ? gateWayUrl : Config.BaseConfig.QuickMarkQueryRiddleByCN().TrimEnd('\\');
                string qidUrl = useGateWay ? loginServerUrl + _quickMarkQueryQIDPathRalderia : loginServerUrl + _quickMarkQueryQIDPath;
                string imgUrl = useGateWay ? loginServerUrl + _quickMarkGenerateImgRalderia : loginServerUrl + _quickMarkGenerateImg;
                if (string.IsNullOrEmpty(loginServerUrl) || string.IsNullOrEmpty(riddleServerUrl))
                {
                    MessageBoxEx.Show("检测到扫码登录功能缺少系统配置信息，请联系管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _isStartCheckLoginStatusThread = false;
                    return;
                }

                // The response may wrap the JSON, for instance in a callback, so only the text
                // from the first '{' to the last '}' is parsed; e.g. cb({"successful":"true"})
                // becomes {"successful":"true"}. Text with no braces is parsed as it is.
                string result = UtilsHttp.Get(qidUrl, -1);
                if (!string.IsNullOrEmpty(result))
                {
                    int start = result.IndexOf("{");
                    int end = result.LastIndexOf("}");
                    if (start >= 0 && end >= 0)
                    {
                        result = result.Substring(start, end - start + 1);
                    }
                    QuickMarkQIDJson qidJson = IMPP.Common.Json.Json.ParseToObject<QuickMarkQIDJson>(result);
                    // The QID is accepted only when successful reads "TRUE" in any letter case and
                    // resultValue is not empty. It is then stored in _qID, and the image URL gets
                    // qid, x=100 and y=100 as its query. If the response is empty or rejected,
                    // e.Result stays null and no error is shown.
                    if (qidJson != null && !string.IsNullOrEmpty(qidJson.resultValue)
                        && !string.IsNullOrEmpty(qidJson.successful) && qidJson.successful.ToUpper() == "TRUE")
                    {
                        _qID = qidJson.resultValue;
                        string param = string.Format("?qid={0}&x=100&y=100", qidJson.resultValue);
                        e.Result = imgUrl.TrimEnd('\\') + param;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception, the QR picture is hidden, the error label is shown, and the
                // guard flag is cleared so the next click on the scan link can try again.
                _isStartCheckLoginStatusThread = false;
                this.picQuickMark.Visible = false;
                this.lblQuickMarkError.Visible = true;
                Loger.Error("GetQuickMarkWorker_DoWork:" + ex.Message);
            }
        }
        #endregion

        #region 控件
        /// <summary>
        /// Control fields of the form. Each login handler that changes skinUserPanel or
        /// skinEnterPanel sets the other to the opposite visibility, and skinCancle.Tag holds the
        /// worker of the current attempt.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem ItemAway;
        private System.Windows.Forms.ToolStripMenuItem ItemImonline;
        private SkinContextMenuStrip menuState;
        private System.Windows.Forms.ToolTip toolShow;
        private SkinContextMenuStrip menuLogin;
        private System.Windows.Forms.ToolStripMenuItem menuLogin_ShowLogin;
        private System.Windows.Forms.ToolStripMenuItem menuLogin_About;
        private System.Windows.Forms.ToolStripMenuItem menuLogin_Exit;
        private System.Windows.Forms.ToolStripSeparator Separator4;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        private SkinLabel linkServerSettings;
        public SkinButton skinOK;
        private SkinLabel lblProductName;
        private SkinWaterTextBox txtUserTrait;
        private SkinWaterTextBox txtRiddle;
        private SkinCheckBox chkSavePwd;
        private SkinCheckBox chkAutoLogin;
        private SkinLabel linkFindPassWord;
        private SkinPanel skinLoadPanel;
        private SkinPictureBox skinPBload;
        private SkinLabel lblBottomLine1;
        public SkinPanel skinUserPanel;
        private System.Windows.Forms.Panel panelIP;
        private System.Windows.Forms.PictureBox picIP;
        private SkinButton btnIPCancel;
        private SkinButton btnIPOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labError;
        private IMPP.UI.SkinControl.SkinLine.SkinLine skinLine1;
        private SkinLabel skinLabel3;
        private SkinLabel skinlblName;
        private SkinPanel skinEnterPanel;
        private SkinPictureBox skinPictureBox2;
        private SkinButton skinCancle;
        private SkinPictureBox skinPBIp;
        private SkinWaterTextBox txtAddress;
        private SkinPictureBox skinPBPort;
        private SkinWaterTextBox txtPort;
        private SkinLabel linkUserRegister;
        private SkinLabel lblBottomLine2;
        private SkinButton btnQuickMarkShow;
        private SkinButton skinState;
        private IMPP.UI.SkinControl.SkinLine.SkinLine skinLine2;
        private System.Windows.Forms.PictureBox picCompanyLogo;
        private System.Windows.Forms.ToolTip toolTipInfo;
        private SkinWaterTextBox txtOrgID;
        private System.Windows.Forms.Panel panelBindTip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelBindTip2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel pnlQuickMark;
        private SkinButton btnBackToUserPnl;
        private System.Windows.Forms.PictureBox picQuickMark;
        private System.Windows.Forms.Label labHint;
        private SkinLabel labScanLogin;
        private SkinPanel pnlQuickMarkBorder;
        private SkinPanel pnlInnerBorder;
        private SkinLabel lblQuickMarkError;
        private System.Windows.Forms.WebBrowser webBrowserPic;
        private SkinButton btnAccount;
        private SkinPanel pnlChange;
        private SkinPanel pnlAccount;
        private SkinPanel pnlQuick;
        private SkinButton btnQuickMark;
        #endregion

    }
}
