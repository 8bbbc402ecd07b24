/*
 * Runs the login form's sign-in sequence and the helpers around it. NewUserLogin (or AutoLogin,
 * through Login) checks the input and switches to the waiting panel. It then starts a cancellable
 * BackgroundWorker whose DoWork loads the server configuration, connects to the message server and
 * verifies the account. DoWork goes on to set up logging, tickets, user data and the local
 * database, and leaves a status string in e.Result for the completion handler. The worker and the
 * UI thread share the static Config, the IMPPManager singleton and this form's fields. UI work
 * from the worker is marshalled with Invoke, and LogonSuccessUI builds the main window and the
 * command processors.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;

using IMPP.Client.Framework;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.Framework.Config;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Framework.SystemEvent;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.Account;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.Logon;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.CustomerService;
using IMPP.Client.Business.Update;
using IMPP.Client.Business.URLEnter;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;

using IMPP.Client.Core.Plugins.Command;

using IMPP.Common;
using IMPP.Common.Soap;

using IMPP.UI;
using smack = com.vision.smack;
using possms = com.OffLineMessage;
using IMPP.Helper;
using ConfigPath = IMPP.Helper.Config.ConfigPath;
using IMPP.Util.Log;
using SELTEVIK.IMPP.DAL;
using Utilities.Lib.Base;
using Loger = Utilities.Lib.Base.NLog.Loger;
using IMPP.Client.vnc;

namespace IMPP.Client
{
    public partial class frmLogin : CCSkinMain
    {
        /// <summary>
        /// 登录后台处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Refreshes the local configuration when the saved login belongs to a different
            // organization than the one typed, or when the company list is empty. Any exception
            // here is swallowed so the login attempt still goes ahead.
            try
            {
                LoginInfo tempLoginInfo = Config.LoadLoginInfo();
                if ((tempLoginInfo != null && !string.IsNullOrEmpty(tempLoginInfo.Organize) && tempLoginInfo.Organize != txtOrgID.Text) || (Config.Companys != null && Config.Companys.Count == 0))
                {
                    //先创建目录
                    ConfigPath.InitOrganizationDirectory(txtOrgID.Text);
                    //Config.InitConfig会进行用户信息的同步
                    Config.InitConfig(txtOrgID.Text, false);
                }
            }
            catch (Exception) { }

            try
            {
                // When the organization still has to be checked, the worker blocks until another
                // thread signals _checkEvent. This makes sure Config.OrganizeID is settled before
                // it is read below.
                if (_needCheckOrganize)
                {
                    _checkEvent.WaitOne();
                }
                // Each early exit in this method stores a message string in e.Result and returns.
                // RunWorkerCompleted then receives that string, and a null result is never the
                // outcome of a failed step.
                if (String.IsNullOrEmpty(Config.OrganizeID))
                {
                    e.Result = "请输入正确的机构代码";
                    Loger.Debug(e.Result.ToString());
                    return;
                }

                // Cancellation is polled between each blocking step. A cancel request therefore
                // takes effect at the next checkpoint rather than interrupting a call in progress.
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                ConfigPath.InitOrganizationDirectory(Config.OrganizeID);
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                smack.XMPPConnection con = IMPPManager.Instance.Connection;
                //先获取远程服务器配置
                try
                {
                    //获取公共信息
                    if (Config.BaseConfig == null || Config.ServerInfo == null)
                    {
                        // The base config and server info are fetched only when either one is
                        // still missing. Note that this call uses the organization of
                        // _loginUserOnStart, not Config.OrganizeID.
                        if (!Config.InitConfig(_loginUserOnStart.Organize, true))
                        {
                            e.Result = "连接远程服务器失败，请检查网络连接或重试";
                           
                            Loger.Debug(e.Result.ToString());
                            return;
                        }
                    }
                    // Loads the token key on the connection before connecting. An exception from
                    // here or from InitConfig is reported to the user through ex.Message.
                    con.OnRaiseUpdateToken();   ///加载token秘钥
                }
                catch (Exception ex)
                {
                    e.Result = ex.Message;

                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                    return;
                }

                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                ///如果服务信息后平台管理问题导致消息服务器为空则打印消息中返回此次LOG
                if (Config.ServerInfo == null || Config.ServerInfo.MessageServer == null || string.IsNullOrWhiteSpace(Config.ServerInfo.MessageServer.IP) || Config.ServerInfo.MessageServer.Port == null)
                {
                    e.Result = "消息服务器的配置有误";

                    Loger.Debug(e.Result.ToString());
                    return;
                }
                ///使用当前有文件中存在的ip进行连接
                bool isconnect = con.Connect(Config.ServerInfo.MessageServer.IP, Convert.ToInt32(Config.ServerInfo.MessageServer.Port));
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                //当此次连接的连接状态为未成功时打印LOG
                if (!isconnect)
                {
                    e.Result = "无法连接消息服务器";
                    Loger.Debug(e.Result.ToString());
                    return;
                }

                string version = CommMethod.GetVersion();
                // LoginVerify sends the client version, the chosen status and whether device
                // binding is enabled. It returns a status text, which the following branches match
                // exactly against fixed strings. Any text that matches none of them is treated as
                // a successful login.
                string loginStr = con.LoginVerify(version,_loginUserOnStart.Status, (Config.BaseConfig != null && Config.BaseConfig.DeviceBindEnable()));
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // An authentication failure is reported as a missing account or a wrong password.
                if (loginStr.Equals("认证失败"))
                {
                    e.Result = "系统中不存在此帐号或密码不正确";
                    Loger.Debug(e.Result.ToString());
                    return;
                }
                else if (loginStr.Equals("连接超时"))
                {
                    e.Result = "系统连接远程服务器超时，请稍后重试";
                    Loger.Debug(e.Result.ToString());
                    return;
                }
                else if (loginStr.Equals("连接远程服务器失败，请检查网络连接或重试"))
                {
                    e.Result = loginStr;
                    Loger.Debug(e.Result.ToString());
                    return;
                }
                else if (loginStr.Equals("未绑定"))
                {
                        e.Result = loginStr;
                    if (this.InvokeRequired)
                    {
                            this.Invoke(new Action(() =>
                            {
                                DeviceAuth fm = new DeviceAuth(_rule.Mobile);
                                fm.DeviceCode = _deviceID;
                                fm.OrgId = _loginUserOnStart.Organize;
                                fm.CN = _userId;
                                this.ShowBindUI(fm);
                            }));
                        }
                    else
                        {
                            DeviceAuth fm = new DeviceAuth(_rule.Mobile);
                            fm.DeviceCode = _deviceID;
                            fm.OrgId = _loginUserOnStart.Organize;
                            fm.CN = _userId;
                            this.ShowBindUI(fm);
                        }
                    return;
                }
                else if (loginStr.Equals("绑定设备不一致,仍可自主绑定"))
                {
                    e.Result = loginStr;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            ModifyAuth fm = new ModifyAuth(_rule.Mobile);
                            fm.DeviceCode = _deviceID;
                            fm.OrgId = _loginUserOnStart.Organize;
                            fm.CN = _userId;
                            this.ShowBindUI(fm);
                        }));
                    }
                    else
                    {
                        ModifyAuth fm = new ModifyAuth(_rule.Mobile);
                    fm.DeviceCode = _deviceID;
                    fm.OrgId = _loginUserOnStart.Organize;
                    fm.CN = _userId;
                    this.ShowBindUI(fm);
                }
                    return;
                }
                else if (loginStr.Equals("绑定设备不一致,不可自主绑定"))
                {
                    e.Result ="您正在使用的设备与认证设备不一致，请联系管理员";
                    return;
                }
                else if (loginStr.Equals("绑定规则未知"))
                {
                    e.Result = loginStr;
                    return;
                }

                // Records the connection's JID before the full user record is fetched further
                // down.
                Config.UserInfoBeforeLogin = new UserInfoDTO() { jid = IMPPManager.Instance.Connection.Jid.ToString() };

                //在登录成功后再进行日志格式的初始化
                LogServiceLogAppender.InitExtendLogRecorder();
                LogSetting.Set(new LogInitInfo(ConfigPath.LinkInfo, _loginUserOnStart.TrueTraid, _loginUserOnStart.Organize, typeof(LogServiceLogAppender).AssemblyQualifiedName));
                _loginUserOnStart.ProductName = Config.OrganizeName;
                // Stores the device identifier with the login info, so the next start can compare
                // it in IsDeviceUniqueEqual.
                _loginUserOnStart.UUKey = GetDeviceUnique();

                Config.LoginInfo = _loginUserOnStart;   //将登录信息填入config中（用于记录）

                //写时记录登录信息文件
                Config.SaveLoginInfo(_loginUserOnStart,true);
                IMPPManager.Instance.LogonUser = _loginUserOnStart;

                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                //设置票据服务地址
                string tokenUrl = Config.BaseConfig.CASServerUrl();
                if (tokenUrl != null && !String.IsNullOrWhiteSpace(tokenUrl))
                    Tickets.TokenUrl = tokenUrl;
                try
                {
                    // Every path that reaches this point still has a null e.Result, since all
                    // earlier assignments return. The ticket is therefore requested whenever
                    // IMPPManager already holds user info, with the counter reset first.
                    if (e.Result == null && IMPPManager.Instance.UserInfo != null)
                    {
                        GetTicket.SetUserInfo(IMPPManager.Instance.UserInfo);
                        Tickets.StCount = 0;
                        GetTicket.GetSt(Tickets.TokenUrl);
                    }
                }
                catch
                {
                    // Any failure while obtaining the ticket ends the login with a permission
                    // error.
                    e.Result = "获取权限信息失败，请联系管理员或重试！";
                    Loger.Debug(e.Result.ToString());
                    return;
                }

                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A null last-activity time is stored as 0 seconds.
                IMPPManager.Instance.LastActivitySenconds = (con.LastActivityTime == null ? 0 : con.LastActivityTime.Seconds);

                // The user is looked up by the JID formed as TrueTraid@domain, for example "abc"
                // and domain "d" give "abc@d". A null result is reported as a connection failure.
                IMPP.Common.UserInfo user = UserInfoManager.getUserInfo(_loginUserOnStart.TrueTraid + "@" + Config.ServerInfo.MessageServer.Domain, false);

                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                //用户信息判空
                if (user == null)
                {
                    e.Result = "连接远程服务器失败，请检查网络连接或重试";
                    Loger.Debug(e.Result.ToString());
                    return;
                }

                //记录密码及登录名
                user.PassWord = Config.LoginInfo.Riddle;
                // Appends a "loginName" expansion entry holding the typed account name (Trait)
                // keyed by TrueTraid. It copies any existing entries into a new array, or builds a
                // one-element array when there are none.
                if (user.EmpExArray != null)
                {
                    List<EmployeeExpansionDTO> emarr = user.EmpExArray.ToList();
                    emarr.Add(new EmployeeExpansionDTO()
                    {
                        cn = Config.LoginInfo.TrueTraid,
                        property = "loginName",
                        expansionAttr = Config.LoginInfo.Trait
                    });

                    user.EmpExArray = emarr.ToArray();
                }
                else
                {
                    List<EmployeeExpansionDTO> emarr = new List<EmployeeExpansionDTO>();
                    emarr.Add(new EmployeeExpansionDTO()
                    {
                        cn = Config.LoginInfo.TrueTraid,
                        property = "loginName",
                        expansionAttr = Config.LoginInfo.Trait
                    });

                    user.EmpExArray = emarr.ToArray();
                }
                IMPPManager.Instance.UpdateUserInfo(user, false);

                Config.UserInfo = user; //更新配置信息
                ServerLog.InsertLog("登录成功", "1", "info", "LOGIN", "", "0");
                ConfigPath.InitUserDirectory(_loginUserOnStart.Organize, user.Id);//初始化用户配置文件夹

                string loginIMProtocol = string.Empty;
                if (Config.ServerInfo.GateWayServer != null)   //是否对接信息发送平台
                {
                    loginIMProtocol = Config.ServerInfo.GateWayServer.GetProtocol() + "://" + Config.ServerInfo.GateWayServer.IP + ":" + Config.ServerInfo.GateWayServer.Port;
                }
                IMPPManager.Instance.Connection.offLineMessage.Init(Config.LoginInfo.TrueTraid, loginIMProtocol, ConfigPath.UserPath, IMPPManager.Instance.Connection);
                // The connection is flagged as up only after the offline message handler has been
                // initialised with the user's path and connection.
                IMPPManager.Instance.IsConnected = true;

                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                ///初始化配置文件
                ConfigSystemManager.GetSettingsInit();
                //数据库初始化
                IMPPDAL.Init(ConfigPath.User.MessageDataFilePath, IMPPManager.Instance.UserInfo.Id, IMPPManager.Instance.UserInfo.Domain);

                // A damaged database sets "databasedamaged" and runs DbDamaged on the UI thread,
                // without leaving the method.
                if (IMPPDAL.IsDBDamaged)
                {
                    e.Result = "databasedamaged";
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this.DbDamaged();
                        }));
                    }
                    else
                    {
                        this.DbDamaged();
                    }
                }

                ///文件更新
                UpdateServer.RunAutoPatch();

                ///版本回滚
                if (UpdateServer.NeedFastrollback())
                {
                    if (UpdateServer.RunFastrollback())
                    {
                        e.Result = "rollback";
                        return;
                    }
                }

                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                
                //组织离线信息时间
                try
                {
                    // Converts the newest group record time into milliseconds since the Unix epoch
                    // in local time, stored as a string. For example, a time one second after the
                    // local epoch gives "1000". A blank value, or any parse error, falls back to
                    // "0".
                    String lastTime = ChatRecordDbHelper.GetGroupLastTime();
                    if (String.IsNullOrWhiteSpace(lastTime))
                        possms.WebContent.LastActivitySeconds = "0";
                    else
                    {
                        DateTime longTime = DateTime.Parse(lastTime);
                        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        possms.WebContent.LastActivitySeconds = ((Int64)(longTime - startTime).TotalMilliseconds).ToString();
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    possms.WebContent.LastActivitySeconds = "0";
                }
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Local custom avatars are loaded on a separate thread, and the worker does not
                // wait for it.
                Thread t = new Thread(new ThreadStart(CustomEffigyManager.GetInstance().InitLocalCustomEffigy));
                t.Start();

                // Success is recorded before the read-and-burn objects are created. If either
                // constructor throws, the outer catch replaces it with the connection-failure
                // message.
                e.Result = "sucess";
                //消息焚毁
                IMPPManager.Instance.MsgReadBurnManage = new MessageReadBurnManage();
                IMPPManager.Instance.FrmMessageReadBurnedEntrance = new FrmMessageReadBurnedEntrance();
            }
            catch (Exception ex)
            {
                // Any unexpected exception in the sequence is logged and reported as a generic
                // connection failure.
                Loger.Error(ex);
                e.Result = "连接远程服务器失败，请检查网络连接或重试";
            }
        }

        /// <summary>
        /// 显示相关Form并设置为最外层
        /// </summary>
        /// <param name="form"></param>
        private void ShowBindUI(Form form)
        {
            //隐藏
            this.skinCancle_Click(null, null);
            // Runs the cancel button's handler first, as the comment above says, to hide it. It
            // then shows the binding form modally, on top and centred over this form.
            this.BringToFront();
            form.TopMost = true;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
        }

        #region 各种事件处理

        /// <summary>
        /// 加载本地密码及登录信息
        /// </summary>
        /// <param name="loginInfo">登陆时候涉及到的用户信息</param>
        private void LoadLocalLoginConfig(LoginInfo loginInfo)
        {
            // Fills the login controls from saved login info and swallows any exception, so a
            // malformed record leaves the form partly filled instead of failing.
            try
            {
                // Stays true unless a saved password is restored below, in which case it is
                // cleared to false.
                _isLoadRiddle = true;    //页面加载完毕及密码加载完毕标识

                #region 绑定本地信息

                //产品名称
                this.Text = loginInfo.ProductName;

                // Uses the saved organization when it is set, otherwise Config.OrganizeID. The
                // value "-1" is shown as an empty box, for example a blank saved org with
                // OrganizeID "-1" gives "".
                txtOrgID.Text = string.IsNullOrWhiteSpace(loginInfo.Organize) ? (Config.OrganizeID == "-1" ? "" : Config.OrganizeID) : loginInfo.Organize;

                bool isNeedCheckBind = false;
                if (Config.BaseConfig != null && Config.BaseConfig.DeviceBindEnable())
                {
                    isNeedCheckBind = true;
                }
                if (isNeedCheckBind && string.IsNullOrWhiteSpace(loginInfo.UUKey) || IsDeviceUniqueEqual(loginInfo.UUKey))
                {
                    txtUserTrait.Text = loginInfo.Trait;
                    txtUserTrait.Tag = loginInfo.Trait;
                }
                else
                {
                    txtUserTrait.Text = loginInfo.Trait;
                    txtUserTrait.Tag = loginInfo.Trait;
                }
                // The status text is kept in both Tag and Text. "在线" gets the online image, and
                // any other status gets the away image.
                skinState.Tag = skinState.Text = loginInfo.Status;

                ///标记状态
                if (loginInfo.Status == "在线")
                {
                    skinState.Image = ItemImonline.Image;
                }
                else
                {
                    skinState.Image = ItemAway.Image;
                }
                toolTipInfo.SetToolTip(skinState, "在线状态:" + skinState.Text);

                //更新密码
                if (loginInfo.KeepRiddle)
                {
                    if (isNeedCheckBind && (IsDeviceUniqueEqual(loginInfo.UUKey) || string.IsNullOrWhiteSpace(loginInfo.UUKey)))
                    {
                        txtRiddle.Text = loginInfo.Riddle;
                        txtRiddle.Tag = loginInfo.Riddle;
                        chkSavePwd.Checked = loginInfo.KeepRiddle;
                        chkAutoLogin.Checked = loginInfo.AutoLogin;
                        _isLoadRiddle = false;
                    }
                    else
                    {
                        txtRiddle.Text = loginInfo.Riddle;
                        txtRiddle.Tag = loginInfo.Riddle;
                        chkSavePwd.Checked = loginInfo.KeepRiddle;
                        chkAutoLogin.Checked = loginInfo.AutoLogin;
                        _isLoadRiddle = false;
                    }
                }
                //校验页面数据
                if (string.IsNullOrWhiteSpace(txtUserTrait.Text) || string.IsNullOrWhiteSpace(txtRiddle.Text))
                {
                    loginInfo.AutoLogin = false;
                    chkAutoLogin.Checked = false;
                }

                // With device binding on, a record that has no device key is given the current
                // machine's identifier before it is published to Config.LoginInfo.
                if (isNeedCheckBind && string.IsNullOrWhiteSpace(loginInfo.UUKey))
                {
                    loginInfo.UUKey = GetDeviceUnique();
                }

                Config.LoginInfo = loginInfo;

                //按登录模式显示或隐藏配置服务器按钮和线
                if (MvpLogin.IsShowServeBtn)
                {
                    linkServerSettings.Visible = true;
                    lblBottomLine1.Visible = true;
                }
                else
                {
                    linkServerSettings.Visible = false;
                    lblBottomLine1.Visible = false;
                }
                #endregion

            }
            catch { }
        }

        /// <summary>
        /// 获取以太多主机登陆点的唯一标识码
        /// </summary>
        /// <returns></returns>
        private string GetDeviceUnique()
        {
            // Caches the machine identifier in _deviceUUID and queries WMI only when device
            // binding is enabled and no value is cached yet. The fixed default is assigned first
            // and then replaced by the UUID of each Win32_ComputerSystemProduct row, so the last
            // row wins. If the query throws, the default is kept. With binding disabled, the
            // cached value, possibly empty, is returned unchanged.
            try
            {
                if (string.IsNullOrEmpty(_deviceUUID) && Config.BaseConfig != null && Config.BaseConfig.DeviceBindEnable())
                {
                    _deviceUUID = "16755881-520E-11CB-91FB-E4B7D5225072";
                    using (ManagementObjectSearcher mos = new ManagementObjectSearcher(new SelectQuery("select * from Win32_ComputerSystemProduct")))
                    {
                        foreach (ManagementObject mo in mos.Get())
                        {
                            using (mo)
                            {
                                _deviceUUID = mo["UUID"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                _deviceUUID = "16755881-520E-11CB-91FB-E4B7D5225072";
            }

            return _deviceUUID;
        }
        /// <summary>
        /// Returns true only when the given key is non-blank, a base config exists, device binding
        /// is enabled, and the key equals the current machine identifier exactly (case-sensitive).
        /// </summary>
        private bool IsDeviceUniqueEqual(string userUnique)
        {
            if (string.IsNullOrWhiteSpace(userUnique))
            {
                return false;
            }
            if (Config.BaseConfig != null)
            {
                if (!Config.BaseConfig.DeviceBindEnable())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return GetDeviceUnique().Equals(userUnique);
        }

        /// <summary>
        /// Builds and sizes the main window after a successful login, then starts the singleton
        /// processors for remote desktop, video, audio, recall, group, system, platform, plugin,
        /// account, customer-service and connectivity messages. It finally stops the login
        /// stopwatch and prints the elapsed time.
        /// </summary>
        private void LogonSuccessUI()
        {
            
            ConfigSystemManager.GetSettingsInit();
            Loger.Debug("初始化通用配置文件");

            Thread t = new Thread(new ThreadStart(CustomEffigyManager.GetInstance().InitLocalCustomEffigy));
            t.Start();
            _main = new frmMain(this, this.notifyIcon);
            Loger.Debug("初始化frmMain");

            //加载窗口配置
            IMPP.Client.Framework.Config.ConfigFrmMainRecover frmmain = ConfigRecoverManager.GetFrmMainRecover();
            // A saved width wider than both panes, with a positive height, resizes the right pane.
            // For example, leftWidth 300, rightWidth 500 and a saved width of 1000 give a
            // rightWidth of 700.
            if (frmmain != null)
            {
                if (frmmain.size.Width > _main.rightWidth + _main.leftWidth)
                {
                    if (frmmain.size.Height > 0)
                    {
                        _main.rightWidth = frmmain.size.Width - _main.leftWidth;
                    }
                }
            }

            // The workbench pane is shown only when the setting is on, this is not the MVP
            // version, and the base config does not collapse it. Otherwise the window shrinks to
            // the left pane plus 2 pixels.
            if (ConfigSystemManager.GetSettingsInstance.IsShowWorkbench && !_main.CheckMVPVersion() && !Config.BaseConfig.WorkbenchCollapse())
            {
                _main.MaximizeBox = true;
                _main.panelRightVisible = true;
                _main.Width = _main.leftWidth + _main.rightWidth;
                _main.updateFormSize(_main.leftWidth + _main.rightWidth);
            }
            else
            {
                _main.MaximizeBox = false;
                _main.panelRightVisible = false;
                _main.Width = _main.leftWidth + 2;
                _main.updateFormSize(_main.leftWidth + 2);
            }
            //初始化远程桌面
            VncMessageDamon.GetInstance().init(_main);

            Loger.Debug("远程桌面初始化");
            //视频聊天
            VideoChat.VideoChatDispatcher.GetInstance().Init(_main);
            Loger.Debug("视频聊天初始化");
            //音频聊天
            AudioChat.AudioChatDispatcher.GetInstance().Init(_main);
            Loger.Debug("音频聊天初始化");

            ///单例
            FetchBackProcessor.GetInstance();
            Loger.Debug("撤回处理初始化");
            //工作组应答请求
            GroupMessageManager.GetInstance();
            Loger.Debug("工作组系统消息初始化");
            SysCmdProcessor.GetInstance();
            Loger.Debug("系统通知初始化");
            PlatformCommandProcessor.GetInstance(); //执行平台命令处理
            Loger.Debug("平台命令处理初始化");
            PluginCommandProcessor.GetInstance(); //插件命令处理
            Loger.Debug("插件命令处理初始化");
            AccountProcessor.GetInstance(); //账户系统命令处理
            Loger.Debug("账户命令处理初始化");
            CustomerServiceProcessor.GetInstance(); //客服系统命令处理
            Loger.Debug("客服命令处理初始化");
            ConnectivityProcesser.GetInstance();//互联互通断开
            Loger.Debug("互联互通断开命令初始化");

            _main.BackColor = SkinFormColorTable._back;
            _main.InitWindow();
            //系统事件绑定
            SystemEventHelper.InitSystemEvents();
            _watch.Stop();
            Console.WriteLine("--------------------------------------------------登录时间：    "
                + _watch.Elapsed.ToString());
        }

        private void OrgIDCheckInput()
        {
            try
            {
                // Blocks any key other than digits, '.', backspace and the control characters
                // produced by Ctrl+C, Ctrl+V, Ctrl+X and Ctrl+Z. Marking the event Handled stops
                // the character from being inserted.
                txtOrgID.KeyPress += new KeyPressEventHandler(delegate(object s, KeyPressEventArgs e)
                {
                    if ((e.KeyChar != Convert.ToChar(8)) && (!System.Char.IsDigit(e.KeyChar)) && (e.KeyChar != '.')
                        && (e.KeyChar != Convert.ToChar(3)) && (e.KeyChar != Convert.ToChar(22))
                        && (e.KeyChar != Convert.ToChar(24)) && (e.KeyChar != Convert.ToChar(26)))
                    {
                        //非数字类型 不让输入
                        e.Handled = true;
                    }
                });

                // Reduces the text to its first run of digits, which also cleans pasted input. For
                // example "12.34" becomes "12" and "ab7c" becomes "7". Setting Text raises
                // TextChanged again, but the second pass leaves the value unchanged.
                txtOrgID.TextChanged += new EventHandler(delegate(object s, EventArgs e)
                {
                    String orgText = txtOrgID.Text;
                    String orgPattern = @"[\d]+";
                    txtOrgID.Text = System.Text.RegularExpressions.Regex.Match(orgText, orgPattern).Value;
                });
            }
            catch (Exception ex)
            {
                Loger.Error("OrgIDCheckInput", ex);
            }
        }

        #region 登陆相关
        /// <summary>
        /// 以新用户身份登陆
        /// </summary>
        private void NewUserLogin()
        {

            // Checks, in order, the organization, a non-empty account, illegal characters in the
            // account and a non-empty password. Each failure shows a warning, focuses the field
            // and stops.
            Utilities.Lib.Base.NLog.Loger.Debug("登录");
            // 验证(最简单也最常用的登录验证)
            if (txtOrgID.Text.ToString().Trim() == "")
            {
                MessageBoxEx.Show("请输入机构代码！", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOrgID.Focus();
                return;
            }

            if (txtUserTrait.Text.ToString().Trim() == "")
            {
                MessageBoxEx.Show("帐号不能为空，请输入！", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUserTrait.Focus();
                return;
            }
            if (RegValue.RegStr(txtUserTrait.Text.Trim()))
            {
                MessageBoxEx.Show("帐号中不能包含非法字符，请重新输入！", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUserTrait.Focus();
                return;
            }

            if (txtRiddle.Text.ToString() == "")
            {
                MessageBoxEx.Show("密码不能为空，请输入！", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRiddle.Focus();
                return;
            }
            Utilities.Lib.Base.NLog.Loger.Debug("参数验证");

            //用户名超过22个字符用省略号代替
            if (txtUserTrait.Text.Trim().Length > 22)
            {
                skinlblName.Text = txtUserTrait.Text.Trim().Substring(0, 20) + "...";
            }
            else
            {
                skinlblName.Text = txtUserTrait.Text.Trim();
            }

            Size size = TextRenderer.MeasureText(skinlblName.Text.Trim(), skinlblName.Font);
            //居中显示姓名
            skinlblName.Location = new Point((skinEnterPanel.Width - size.Width) / 2, skinlblName.Location.Y);
            //居中"欢迎您"
            skinLabel3.Location = new Point((skinEnterPanel.Width - skinLabel3.Width) / 2, skinLabel3.Location.Y);

            skinUserPanel.Visible = false;
            skinEnterPanel.Visible = true;
            Utilities.Lib.Base.NLog.Loger.Debug("调整UI");


            // The worker supports cancellation and is stored in the cancel button's Tag. Both
            // DoWork and RunWorkerCompleted are attached before the worker starts.
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            skinCancle.Tag = bgWorker;

            //本次登录用户
            _curloginUser = txtUserTrait.Text;

            bgWorker.RunWorkerAsync(_curloginUser);
        }

        /// <summary>
        /// 自动登录方法
        /// </summary>
        private void AutoLogin()
        {
            //启动窗口自动登录
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    // Source priority is URL entry first, then MVP login, then the saved record.
                    // The saved record is used only when it keeps the password, has auto-login on,
                    // and the MVP flags are off. Invoke is used when the call arrives from a
                    // non-UI thread.
                    if (URLEnter.IsURLEnter)
                    {
                        txtUserTrait.Text = URLEnter.UserName;
                        txtRiddle.Text = URLEnter.UserRiddle;
                        Login();
                    }
                    else if (MvpLogin.IsMvpLogin())
                    {
                        if (!string.IsNullOrEmpty(MvpLogin.UserOrgID))
                        {
                            txtOrgID.Text = MvpLogin.UserOrgID;
                        }
                        txtUserTrait.Text = MvpLogin.UserName;
                        txtRiddle.Text = MvpLogin.UserRiddle;
                        Login();
                    }

                    else if (Config.LoginInfo != null && Config.LoginInfo.KeepRiddle && Config.LoginInfo.KeepRiddle && Config.LoginInfo.AutoLogin && !MvpLogin.IsMvpLogin() && !MvpLogin.NotCheckVersion)
                        Login();
                }));
            }
            else
            {
                if (URLEnter.IsURLEnter)
                {
                    txtUserTrait.Text = URLEnter.UserName;
                    txtRiddle.Text = URLEnter.UserRiddle;
                    Login();
                }
                else if (MvpLogin.IsMvpLogin())
                {
                    // An empty MVP organization ID leaves the organization box as it was.
                    if (!string.IsNullOrEmpty(MvpLogin.UserOrgID))
                    {
                        txtOrgID.Text = MvpLogin.UserOrgID;
                    }
                    txtUserTrait.Text = MvpLogin.UserName;
                    txtRiddle.Text = MvpLogin.UserRiddle;
                    Login();
                }
                else if (Config.LoginInfo != null && Config.LoginInfo.KeepRiddle && Config.LoginInfo.KeepRiddle && Config.LoginInfo.AutoLogin && !MvpLogin.IsMvpLogin() && !MvpLogin.NotCheckVersion)
                    Login();
            }
        }

        #endregion

        private void ShowWindow()
        {
            // Before the main window exists, only the login form is restored from minimized.
            // Afterwards the main window is restored, unless its new-message notification is
            // marked open.
            if (_main == null)
            {
                // 登录窗口显示
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            else
            {
                //登录成功窗口显示
                if ((_main.WindowState == FormWindowState.Minimized) && !_main.messageNotify.isNewMessageOpen)
                {
                    _main.WindowState = FormWindowState.Normal;
                }

            }

        }
        #endregion
    }
}
