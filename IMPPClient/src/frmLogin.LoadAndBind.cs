/*
 * Builds and prepares the login window: a background task loads local and server-side settings,
 * initializes the messaging singletons, lays out controls and starts auto or QR-code login. Every
 * step that touches controls from that task goes through Invoke. The form gives the shared
 * connection three callbacks: UpdateToken to re-authenticate, GetBindType to check device binding
 * and AutoBind to register this machine. GetBindType stores the user and device IDs that AutoBind
 * later sends, so binding only works after a check has run. Organization checks run on a worker
 * that signals _checkEvent when it finishes, whatever the outcome.
 */
using com.vision.Bind;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.Authentication;
using IMPP.Client.Business.Help;
using IMPP.Client.Business.Logon;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.MessageCenter;
using IMPP.Client.MultiplayerAV.AVRoomMessage;
using IMPP.Common;
using IMPP.Common.Authentication;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Interface;
using IMPP.Model;
using IMPP.Service;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    public partial class frmLogin : CCSkinMain
    {
        private bool _conStatus = true;
        private string _connStr = "";
        private string _oldconnStr = "";
        private string _queryID = "";
        private string _curloginUser = "";
        private Stopwatch _watch = new Stopwatch();
        /// <summary>
        /// Auto-reset event set in the finally block of Checkorganize_DoWork, so each completed
        /// organization check releases one waiter, even when the check failed.
        /// </summary>
        private AutoResetEvent _checkEvent = new AutoResetEvent(false);

        private string _param = "\"portrait\":\"{0}\",\"showname\":\"{1}\",\"account\":\"{2}\",\"riddle\":\"{3}\",\"token\":\"{4}\"";

        string _token = "";
        string _deviceUUID = string.Empty;
        private BackgroundWorker _getQuickMarkWorker = new BackgroundWorker();
        private string _qID = "";

        private string _userId = string.Empty;
        private string _deviceID = string.Empty;

        /// <summary>
        /// Records whether the local socket repair ran. frmLogin_Load later logs a confirmation
        /// when it did.
        /// </summary>
        public frmLogin()
        {
            this.InitializeComponent();
            Loger.Debug("构建登录窗体控件");
            _isHintWinsocketRepaired = WinsoketManage.WinsocketRepair();
            Loger.Debug("winsocket修复检测");
        }

        #region BindAccount
        /// <summary>
        /// Sends a bind request for this machine, using the user and device IDs that GetBindType
        /// stored, not the userId argument. Name, CPU ID and OS type come from BindInfoHelper. A
        /// failed request is only logged, so the login continues unbound.
        /// </summary>
        private void AutoBind(string userId)
        {
            DeviceBindModel model = new DeviceBindModel();
            model.CN = _userId;
            model.OrgId = _loginUserOnStart.Organize;
            model.Code = "1234";
            model.DeviceCode = _deviceID;
            model.DeviceName = BindInfoHelper.GetComputerName();
            model.DeviceType = BindInfoHelper.GetCpuID();
            model.DeviceVer = BindInfoHelper.GetSystemType();
            DeviceBindService bind = new DeviceBindService(Config.GetGateWayAddress());
            try
            {
                bind.BindDevice(model);
            }
            catch (Exception ex)
            {

                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Reports false whenever the bind service throws, so a gateway error reads as "not bound"
        /// instead of stopping the login.
        /// </summary>
        private bool IsDeviceBind(string deviceID, DeviceBindService bindService)
        {
            bool isBindSuccess = false;
            try
            {
                isBindSuccess = bindService.IsDeviceBind(deviceID);
            }
            catch (ArgumentException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return isBindSuccess;
        }

        /// <summary>
        /// Sets isBind only when a gateway address is configured. With no gateway, or a failed
        /// query, both bind-tip panels are hidden. It also subscribes a handler that shows both
        /// panels on a later successful SMS bind. That handler sets the controls directly, without
        /// Invoke.
        /// </summary>
        private void SetBindInfo()
        {
            bool isBind = false;
            string gateWayAddr = Config.GetGateWayAddress();
            if (!string.IsNullOrEmpty(gateWayAddr))
            {
                DeviceBindService service = new DeviceBindService(gateWayAddr);
                string deviceUnique = GetDeviceUnique();
                isBind = IsDeviceBind(deviceUnique, service);

            }
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    panelBindTip.Visible = isBind;
                    panelBindTip2.Visible = isBind;
                }));
            }
            else
            {
                panelBindTip.Visible = isBind;
                panelBindTip2.Visible = isBind;
            }
            WinSMS.BindSuccess += () =>
             {
                 panelBindTip.Visible = true;
                 panelBindTip2.Visible = true;
             };
        }

        //验证账户是否已经绑定
        private EnumBindType GetBindType(string userId)
        {
            // Stores the user and device IDs in fields before the server call, so AutoBind can use
            // them even when the rule lookup fails.
            _userId = userId;
            string deviceUnique = GetDeviceUnique();
            _deviceID = deviceUnique;
            try
            {

                DeviceBindService bind = new DeviceBindService(Config.GetGateWayAddress());
                // Keeps the returned rule in _rule. Its RuleCode is cast straight to EnumBindType,
                // so the server's codes must match the enum's values.
                _rule = bind.GetBindRule(userId, _loginUserOnStart.Organize, deviceUnique);
            }
            catch (ArgumentException ex)
            {
                Loger.Error(ex);
                // Any failure to fetch the rule is treated as NoBind, which lets the login
                // continue.
                return EnumBindType.NoBind;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return EnumBindType.NoBind;
            }
            return (EnumBindType)_rule.RuleCode;
        }
        #endregion

        #region Connection
        /// <summary>
        /// After a reconnect, passes the connection's new token to the shared manager so later
        /// calls use the current token.
        /// </summary>
        void Connection_OnReConnectOk(XMPPConnection con, long seconds)
        {
            IMPPManager.Instance.UpdateToken(con.Token);
        }

        /// <summary>
        /// Authenticates with the organization, account and the password box text. While the only
        /// failure is the fixed connection-failure description, it retries once a second. A hidden
        /// cancel button means the user gave up: the pending worker is cancelled and a blank OK
        /// result is returned. The third failed attempt runs the socket repair and throws.
        /// </summary>
        private AuthenticationResult UpdateToken()
        {
            UnifiedAuthenticationCenter ua = new UnifiedAuthenticationCenter();
            AuthenticationResult res = new AuthenticationResult { StatusCode = HttpStatusCode.OK, error_description = "" };
            while ((res = ua.Authentication(_loginUserOnStart.Organize, _loginUserOnStart.Trait, txtRiddle.Text)).StatusCode != HttpStatusCode.OK && res.error_description == "连接远程服务器失败，请检查网络连接或重试")
            {
                // _curAuthTime is a field, and this method only ever increases it.
                _curAuthTime = _curAuthTime + 1;
                if (!skinCancle.Visible)
                {
                    if (skinCancle.Tag != null)
                    {
                        BackgroundWorker bg = skinCancle.Tag as BackgroundWorker;
                        if (bg != null)
                        {
                            bg.CancelAsync();
                        }
                    }
                    return new AuthenticationResult { StatusCode = HttpStatusCode.OK, error_description = "" };
                }
                if (_curAuthTime >= 3)
                {
                    WinsocketRepair(); Loger.Debug("执行WinsocketRepair程序");
                    throw new WebException(res.error_description);
                }
                Thread.Sleep(1000);
            }
            // User status "1" or "2" marks the password as one that must be changed. The flag is
            // set whether or not authentication succeeded.
            if (res.userStatus == "1" || res.userStatus == "2")
            {
                _isChangeRiddle = true;
            }
            // Each failure is logged to the server first. A 401 becomes an AuthenticationException
            // so callers can tell bad credentials from network trouble; every other failure
            // becomes a WebException.
            if (res.StatusCode != HttpStatusCode.OK)
            {
                ServerLog.InsertLoginFailLog(res.error_description, res.httpStatus, _loginUserOnStart.Organize, _loginUserOnStart.Trait);
                if (res.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new AuthenticationException(res.error_description);
                }
                else if (res.StatusCode != HttpStatusCode.Unauthorized && res.StatusCode != HttpStatusCode.Forbidden && res.error_description == "连接远程服务器失败，请检查网络连接或重试")
                {
                    WinsocketRepair(); Loger.Debug("执行WinsocketRepair程序");
                    throw new WebException(res.error_description);
                }
                else
                {
                    throw new WebException(res.error_description);
                }
            }
            // On success the server's token is kept in _token. The returned access_token is
            // replaced by the saved password, or by the Openfire auth token when unified
            // certification is on. The connection therefore receives that value, not the server
            // token.
            _loginUserOnStart.TrueTraid = res.userId;
            _token = res.access_token;
            res.access_token = _loginUserOnStart.Riddle;
            if (Config.BaseConfig.OpenUnifiedCertification())
            {
                res.access_token = ServiceManager.GetOpenfireAuthToken();
            }
            return res;
        }

        #endregion

        #region 回调

        /// <summary>
        /// Attaches the clear-log and logo-loaded handlers only when none is attached yet, so
        /// repeated calls do not stack handlers. Each handler first reads Handle to force the
        /// window handle into existence, so the Invoke that follows has a target. Errors are
        /// logged, not thrown.
        /// </summary>
        private void AttachCallBack()
        {
            if (Config.ClearLog == null)
            {
                Config.ClearLog += () =>
                    {
                        try
                        {
                            IntPtr temp1 = this.Handle;
                        }
                        catch { }
                        try
                        {
                            this.Invoke(new Action(() =>
                            {
                                try
                                {
                                    // Takes the image off the picture box before disposing it, so
                                    // the control never paints a disposed image.
                                    Image obg = picCompanyLogo.Image;
                                    picCompanyLogo.Image = null;
                                    if (obg != null)
                                    {
                                        obg.Dispose();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Loger.Error(ex);
                                    //UI执行异常捕获
                                }
                            }));
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    };
            }
            if (Config.LogoLoaded == null)
            {
                Config.LogoLoaded += new Action<Image>((Image im) =>
                    {
                        try
                        {
                            IntPtr temp1 = this.Handle;
                        }
                        catch { }
                        this.Invoke(new Action(() =>
                            {
                                try
                                {
                                    picCompanyLogo.Image = null;
                                    picCompanyLogo.Image = im;
                                    this.Refresh();
                                    this.Update();
                                }
                                catch (Exception ex)
                                {
                                    Loger.Error(ex);
                                    //UI执行异常捕获
                                }
                            }));
                    });
            }
        }

        /// <summary>
        /// A string result is the QR-code image location. Showing it starts a thread that runs
        /// CheckHadLoginSucceed to watch for a scan login. Any other result, or an exception, hides
        /// the picture and shows the error label.
        /// </summary>
        private void GetQuickMarkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null && e.Result is String)
                {
                    this.picQuickMark.ImageLocation = (string)e.Result;
                    this.picQuickMark.SizeMode = PictureBoxSizeMode.Zoom;
                    _checkLoginStatus = new Thread(CheckHadLoginSucceed);
                    _checkLoginStatus.Start();
                }
                else
                {
                    this.picQuickMark.Visible = false;
                    this.lblQuickMarkError.Visible = true;
                }
            }
            catch (Exception ex)
            {
                this.picQuickMark.Visible = false;
                this.lblQuickMarkError.Visible = true;
                Loger.Error("GetQuickMarkWorker_RunWorkerCompleted:" + ex.Message + "  Param:" + e.Result);
            }
        }

        private void txtOrgID_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on a worker. It looks up the organization entered by the user and applies the
        /// result only if Config.OrganizeID still equals that input, so a lookup that finished
        /// after the user changed the ID is discarded. An unknown organization clears the ID and
        /// deletes the saved company-ID file. A known one stores its ID, name and config version
        /// and prepares its directory.
        /// </summary>
        private void Checkorganize_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string organize = e.Argument.ToString();
                OrganizeDTO organ = ServiceManager.UserService.queryOrgId(organize);
                if (!Config.OrganizeID.Equals(organize))
                {
                    return;
                }
                if (organ == null)
                {
                    Config.OrganizeID = "";
                    string comFile = ConfigPath.UserCompanyID;
                    if (File.Exists(comFile))
                    {
                        File.Delete(comFile);
                    }
                }
                else
                {
                    Config.OrganizeID = organ.orgId;
                    Config.OrganizeName = organ.orgName;
                    Config.ServerVersion = Config.Server.GetConfigVersion(organize);
                    ConfigPath.InitOrganizationDirectory(organize);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            finally
            {
                // Runs on every path, including the early return and exceptions, so anyone waiting
                // on _checkEvent is always released and the check is no longer marked as pending.
                _checkEvent.Set();
                _needCheckOrganize = false;
            }
        }
        #endregion

        /// <summary>
        /// Auto-login needs a saved password, so clearing "save password" also clears "auto login".
        /// </summary>
        private void chkSavePwd_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkSavePwd.Checked)
            {
                this.chkAutoLogin.Checked = false;
            }
        }

        /// <summary>
        /// The whole load runs on a thread-pool task so network calls do not freeze the window. The
        /// order matters. Configuration and the managers must be ready before LoadUI and the
        /// organization-ID check. The connection callbacks are assigned before AutoLogin, which may
        /// use them at once.
        /// </summary>
        private void frmLogin_Load(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (_isHintWinsocketRepaired)
                {
                    Loger.Debug("本地网络套接字信息配置完成。");
                }
                Config.LogoDownCompletedEvent += new LogoDownCompletedHandler(Config_LogoDownCompletedEvent);
                LoadPersonality();
                Loger.Debug("初始化个性功能");
                LoadLocalConfig();
                Loger.Debug("初始化登录配置");
                InitManager();
                Loger.Debug("初始化管理类");
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        LoadUI();
                    }));
                }
                else
                {
                    LoadUI();
                }
                Loger.Debug("刷新登录界面");
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        OrgIDCheckInput();
                    }));
                }
                else
                {
                    OrgIDCheckInput();
                }
                //验证
                IMPPManager.Instance.Connection.UpdateToken = UpdateToken;
                IMPPManager.Instance.Connection.ValidateBind = GetBindType;
                IMPPManager.Instance.Connection.AutoBind = AutoBind;
                IMPPManager.Instance.Connection.OnReConnectOk += Connection_OnReConnectOk;
                if (Config.BaseConfig != null && Config.BaseConfig.DeviceBindEnable())
                {
                    SetBindInfo();
                }
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        skinUserPanel.Visible = true;
                    }));
                }
                else
                {
                    skinUserPanel.Visible = true;
                }
                EcoSphere();
                QuickMarkLogin();//二维码快速登录
                // Disposes the old logo before Config.UpdateLogo replaces it, then shows
                // Config.Logo and clears the flag so this swap happens once.
                if (Config.needToChangeLogo)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            var oImg = picCompanyLogo.Image;
                            picCompanyLogo.Image = null;
                            if (oImg != null)
                            {
                                oImg.Dispose();
                            }
                        }));
                    }
                    else
                    {
                        var oImg = picCompanyLogo.Image;
                        picCompanyLogo.Image = null;
                        if (oImg != null)
                        {
                            oImg.Dispose();
                        }
                    }
                    Config.UpdateLogo();
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            picCompanyLogo.Image = Config.Logo;
                            this.Refresh();
                            this.Update();
                        }));
                    }
                    else
                    {
                        picCompanyLogo.Image = Config.Logo;
                        this.Refresh();
                        this.Update();
                    }
                    Config.needToChangeLogo = false;
                }
                AutoLogin();

                // Deletes the token folder under the working directory in a separate
                // fire-and-forget task. Failures are only written to the console.
                Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            string tokenPath = Environment.CurrentDirectory + @"\token\";
                            if (Directory.Exists(tokenPath))
                            {
                                Directory.Delete(tokenPath, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex);
                        }
                    });
            });
        }
    
        /// <summary>
        /// Highlights the account tab and greys the QR tab, then reuses the back-to-user-panel
        /// handler to switch views.
        /// </summary>
        private void btnAccount_Click(object sender, EventArgs e)
        {
            this.pnlAccount.BackColor = Color.FromArgb(137, 201, 245);
            this.pnlQuick.BackColor = Color.FromArgb(244, 244, 244);
            btnBackToUserPnl_Click(this, new EventArgs());
        }

        /// <summary>
        /// Does the reverse of btnAccount_Click, then reuses the scan-login handler to show the QR
        /// panel.
        /// </summary>
        private void btnQuickMark_Click(object sender, EventArgs e)
        {
            this.pnlAccount.BackColor = Color.FromArgb(244, 244, 244);
            this.pnlQuick.BackColor = Color.FromArgb(137, 201, 245);
            labScanLogin_Click(this, new EventArgs());
        }

        /// <summary>
        /// Stores the server time offset, shows the operations phone number from app settings when
        /// one is set, and adapts the layout for a single-organization install.
        /// </summary>
        private void LoadPersonality()
        {
            try
            {
                ServiceManager.TimeSpan = new UnifiedAuthenticationCenter().GetServerTimeSpan();
                string phone = ConfigurationSettings.AppSettings["operations_phone"];
                if (!string.IsNullOrWhiteSpace(phone))
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            ShowTelNum(phone);
                        }));
                    }
                    else
                    {
                        ShowTelNum(phone);
                    }
                }
                Loger.Debug("显示客服电话");
                Loger.Debug("是否是多企业登录");
                Config.IsSingleOrg = Config.IsSingleCompany();
                if (Config.IsSingleOrg)
                {
                    // With the organization box hidden, the remaining controls move up to fixed
                    // coordinates, and the box is filled with the configured ID so the login still
                    // carries it.
                    Action arrangeSingleOrg = () =>
                    {
                        skinUserPanel.BackgroundImage = ResManager<Image>.Resource("login_backimg");
                        txtOrgID.Visible = false;
                        txtOrgID.Text = Config.OrganizeID;
                        txtUserTrait.Location = new Point(73, 54);
                        txtRiddle.Location = new Point(73, 105);
                        chkSavePwd.Location = new Point(27, 145);
                        chkAutoLogin.Location = new Point(174, 145);
                        skinOK.Location = new Point(29, 212);
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(arrangeSingleOrg);
                    }
                    else
                    {
                        arrangeSingleOrg();
                    }
                    Loger.Debug("单企业登录");
                    // For an MVP launch, the organization suffix is removed from the passed-in
                    // user name. For example, "user_1001" with organization "1001" becomes "user".
                    // The organization's configuration is then loaded.
                    if (MvpLogin.IsMvpLogin())
                    {
                        ConfigPath.InitOrganizationDirectory(Config.OrganizeID);
                        MvpLogin.UserName = MvpLogin.UserName.Replace("_" + Config.OrganizeID, "");
                        Config.InitConfig(Config.OrganizeID, true);
                    }
                }
                else
                {
                    Loger.Debug("多企业登录");
                }
            }
            catch (Exception ex)
            {
                Loger.Error("LoadPersonality", ex);
            }
        }

        /// <summary>
        /// Loads the saved login settings. A missing settings file is first restored from an older
        /// file with the same name and a .dll extension. When neither file exists, it only sets the
        /// state to online and returns, which skips local configuration, unified authentication and
        /// LoadGenerality on that run.
        /// </summary>
        private void LoadLocalConfig()
        {
            try
            {
                string oldConfigPath = "";
                try
                {
                    oldConfigPath = Path.GetDirectoryName(ConfigPath.LoginConfigFilePath) + "\\" + Path.GetFileNameWithoutExtension(ConfigPath.LoginConfigFilePath) + ".dll";
                }
                catch (Exception)
                {
                }
                if (!File.Exists(ConfigPath.LoginConfigFilePath))
                {
                    if (!string.IsNullOrEmpty(oldConfigPath) && File.Exists(oldConfigPath))
                    {
                        // Copies before deleting, so the old file survives if the copy fails.
                        File.Copy(oldConfigPath, ConfigPath.LoginConfigFilePath);
                        File.Delete(oldConfigPath);
                    }
                    else
                    {
                        Action setOnlineState = () =>
                        {
                            skinState.Tag = ItemImonline.Tag;
                            skinState.Text = ItemImonline.Text;
                            // /debug asks for the server-settings link; a first run needs it most
                            // (the rest of the bottom links wait for the server's settings).
                            if (MvpLogin.IsShowServeBtn)
                            {
                                linkServerSettings.Visible = true;
                                lblBottomLine1.Visible = true;
                            }
                        };
                        if (this.InvokeRequired)
                        {
                            this.Invoke(setOnlineState);
                        }
                        else
                        {
                            setOnlineState();
                        }
                        Loger.Debug("设置登录在线状态");
                        return;
                    }
                }
                LoginInfo info = Config.LoadLoginInfo();
                if (MvpLogin.IsMvpLogin())
                {
                    try
                    {
                        // Removes the "_<organization>" suffix from the MVP user name only when
                        // the saved organization is set and the suffix is present. The saved
                        // account and password are then replaced by the MVP ones.
                        if (!string.IsNullOrEmpty(info.Organize) && MvpLogin.UserName.Contains("_" + info.Organize))
                        {
                            MvpLogin.UserName = MvpLogin.UserName.Replace("_" + info.Organize, "");
                        }
                    }
                    catch
                    {
                    }
                    Action applyMvpUser = () =>
                    {
                        info.Trait = MvpLogin.UserName;
                        info.Riddle = MvpLogin.UserRiddle;
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(applyMvpUser);
                    }
                    else
                    {
                        applyMvpUser();
                    }
                }
                Config.InitLocal(info.Organize);
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        LoadLocalLoginConfig(info);
                    }));
                }
                else
                {
                    LoadLocalLoginConfig(info);
                }
                Loger.Debug("加载登录配置");
                // A saved TrueTraid means an earlier login succeeded. Unified authentication and
                // the organization's configuration are set up for that user ahead of the next
                // login.
                if (!string.IsNullOrWhiteSpace(info.TrueTraid))
                {
                    ServiceManager.InitUnifiedAuthentication(string.Empty, info.TrueTraid, info.Organize);
                    Config.InitConfig(info.Organize, true);
                }
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(LoadGenerality));
                }
                else
                {
                    LoadGenerality();
                }
                Loger.Debug("初始化个性功能");
            }
            catch (Exception ex)
            {
                Loger.Error("LoadLocalConfig", ex);
            }
        }

        /// <summary>
        /// Stops early when the connection configuration is not valid. If MvpLogin reports that
        /// this account is already logged in, it exits the whole application. Otherwise it lays out
        /// the bottom links and applies branding, positions the product name, focuses the login
        /// button and shows the QR button only when the help settings allow it.
        /// </summary>
        private void LoadGenerality()
        {
            if (!CheckConnectionConfig())
            {
                return;
            }
            Loger.Debug("检测连接状态");
            if (MvpLogin.IsAccountLoggedIn(this.Handle))
            {
                ImppEnvironment.Instance.Exit();
            }
            Loger.Debug("判断MVP重复登录");
            try
            {
                SynchronizeInitLocalConfig();
            }
            catch (Exception ex)
            {
                Loger.Error("SynchronizeInitLocalConfig", ex);
            }
            SetProductNameLocation();
            skinOK.Focus();
            btnQuickMarkShow.Visible = HelpManager.GetIsQuickMark();
            ShowTelNum(string.Empty);
        }

        /// <summary>
        /// Starts with the offline tray icon and shrinks the form when it is taller than the
        /// primary screen. For example, a height of 900 on an 800-pixel screen becomes 800 - 80 -
        /// 100 = 620. It also centers the product name and creates the 1.5-second timer without
        /// starting it.
        /// </summary>
        private void LoadUI()
        {
            try
            {
                notifyIcon.Icon = ResManager<Icon>.LocalIcon("sys_logo_offline16");
                Loger.Debug("设置托盘图标为 离线图标");
                int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                if (this.Height > screenHeight)
                {
                    this.Height = screenHeight - 80 - (this.Height - screenHeight);
                }
                Loger.Debug("调整窗体高度");
                lblProductName.Location = new Point((skinUserPanel.Width - lblProductName.Width) / 2, lblProductName.Location.Y);
                skinCancle.Font = new Font("微软雅黑", 12f);
                btnBackToUserPnl.Font = new Font("微软雅黑", 12f);
                string quickMarkTip = "查看二维码，扫描下载移动客户端";
                toolTipInfo.SetToolTip(btnQuickMarkShow, quickMarkTip);
                _timer = new System.Windows.Forms.Timer();
                _timer.Interval = 1500;
                _timer.Tick += _timer_Tick;
            }
            catch (Exception ex)
            {
                Loger.Error("LoadUI", ex);
            }
        }

        private void SetUI()
        {
            this.Text = Config.OrganizeName;
            if (Config.Logo != null)
            {
                picCompanyLogo.Image = Config.Logo;
            }
            this.BackColor = Config.GetSkinColor();
        }

        public void Userriddle(string riddle)
        {
            txtRiddle.Text = riddle;
        }

        public void UserName(string username)
        {
            txtUserTrait.Text = username;
        }

        /// <summary>
        /// Fills both fields and starts a login immediately, for callers that pass credentials in.
        /// </summary>
        public void ParamLogin(string userName, string userRiddle)
        {
            txtUserTrait.Text = userName;
            txtRiddle.Text = userRiddle;
            NewUserLogin();
        }

        /// <summary>
        /// MvpLogin sees every window message first. A message it reports as handled never reaches
        /// the base window procedure.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            if (MvpLogin.DefWndProc(ref m))
            {
                return;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Places the find-password link and its separator after the starting point, stepping x
        /// with GetXPoint. The link's URL is built from the gateway's protocol, IP, port and the
        /// configured recovery path. If a recovery path is set but no gateway server is known, both
        /// controls keep their current visibility. The method always returns true.
        /// </summary>
        private bool SynchronizeInitLocalConfig()
        {
            // The bottom links are laid out left to right from the server-settings link's place
            // ((7, 354) as designed). When that link is shown, the start moves past its separator
            // (x = 82 as designed). The places are read from the controls, which the form's font
            // scaling has already moved; design-time numbers would put the links off the line.
            int xPoint = linkServerSettings.Left;
            int yPoint = linkServerSettings.Top;
            if (MvpLogin.IsShowServeBtn)
            {
                linkServerSettings.Visible = true;
                lblBottomLine1.Visible = true;
                xPoint = GetXPoint(lblBottomLine1.Left, lblBottomLine1.Width);
            }
            else
            {
                linkServerSettings.Visible = false;
                lblBottomLine1.Visible = false;
            }
            string recoverUrl = Config.BaseConfig.RiddleRecoverUrl();
            if (!string.IsNullOrWhiteSpace(recoverUrl))
            {
                Server gateWay = Config.ServerInfo == null ? null : Config.ServerInfo.GateWayServer;
                if (gateWay != null)
                {
                    string findUrl = gateWay.GetProtocol() + "://" + gateWay.IP + ":" + gateWay.Port + recoverUrl;
                    linkFindPassWord.Tag = findUrl;
                    linkFindPassWord.Visible = true;
                    linkFindPassWord.Location = new Point(xPoint, yPoint);
                    xPoint = GetXPoint(xPoint, linkFindPassWord.Width);
                    lblBottomLine2.Location = new Point(xPoint, yPoint);
                    xPoint = GetXPoint(xPoint, lblBottomLine2.Width);
                }
            }
            else
            {
                linkFindPassWord.Visible = false;
                lblBottomLine2.Visible = false;
            }
            string productName = Config.BaseConfig.ProductName();
            if (!string.IsNullOrWhiteSpace(productName))
            {
                notifyIcon.Text = productName;
            }
            SetUI();
            return true;
        }

        /// <summary>
        /// Each next control starts 2 pixels before the end of the previous one. For example, x =
        /// 82 and width 60 give 140.
        /// </summary>
        private int GetXPoint(int xPoint, int controlWidth)
        {
            return xPoint + controlWidth - 2;
        }

        /// <summary>
        /// A one-shot handler that unsubscribes itself after the first logo download. A
        /// reset-to-empty update deletes the cached logo and shows the built-in image; otherwise
        /// the downloaded file is shown if it exists.
        /// </summary>
        private void ConfigServerManager_SystemLogoDownloadCompletedEvent(bool isUpdateResetEmpty)
        {
            string logoPath = ConfigPath.Common.LogoFilePath;
            if (isUpdateResetEmpty)
            {
                UtilsFile.DeleteFile(logoPath, false);
                picCompanyLogo.Image = ResManager<Image>.LocalImage("sys_Logo_BackImg");
            }
            else if (File.Exists(logoPath))
            {
                picCompanyLogo.Image = UtilsFile.GetBytesImage(logoPath);
            }
            ConfigServerManager.SystemLogoDownloadCompletedEvent -= new SystemLogoDownloadCompleted(ConfigServerManager_SystemLogoDownloadCompletedEvent);
        }

        /// <summary>
        /// Touches each messaging singleton once, in order, so they exist before login. Reading
        /// AVRoomMessageCenter.Instance only forces its creation. Any failure is logged, and
        /// loading continues.
        /// </summary>
        private void InitManager()
        {
            try
            {
                IMPPManager.Instance.Init();
                IMPPManager.Instance.GetMessageCenter();
                CommandDispatcher.GetInstance().Init();
                PluginMessageDispatcher.GetInstance();
                var avRoomCenter = AVRoomMessageCenter.Instance;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
    }
}
