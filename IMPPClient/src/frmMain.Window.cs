/*
 * Sets up and tears down the client's main window. InitWindow sizes the form, places the
 * customer-service labels, starts plugin loading on its own thread and launches several background
 * workers for rosters, work groups, sensitive words and unread messages. ModifyUIbyIMPPOnly or
 * HideWorkGroup then rearrange the tab icon rectangles _rc0 to _rc4. The shared _Quit_Type field,
 * set by the token-timeout and login-conflict handlers, tells OnClosing whether to hide to the
 * tray, restart the executable or fully shut down through OnFrmClosedEvent. Other members handle
 * panel switching, status menus, window-message forwarding and opening the web console.
 */
using IMPP.Client.Business.OnlineState.Classes;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.utils;
using IMPP.Client.VideoChat;
using IMPP.Client.Business.Logon;
using IMPP.Client.control;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.vnc;
using IMPP.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.SafetyProtection;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Interface;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using com.vision.smack;
using com.vision.smack.filter;
using com.vision.smack.packet;
using com.vision.smack.status;
using Microsoft.Win32;
using Utilities.Lib.Base.NLog;
using IMPP.Client.MultiplayerAV.AVRoom;
using System.Collections;

namespace IMPP.Client
{
    public partial class frmMain : CCSkinMain
    {
        /// <summary>
        /// 初始化窗体外观
        /// </summary>
        public void InitWindow()
        {
            // Any exception in this block is logged and skips the remaining setup steps, including
            // the background workers. The search-button text and the two tasks after the catch
            // still run.
            try
            {

                lblUserName.Visible = true;
                // With the right business panel shown, the form keeps its current width and the
                // expand button shows the "open" image. Otherwise the form shrinks to its minimum
                // width and shows the "close" image.
                if (panelRightVisible)
                {
                    updateFormSize(base.Width);
                    toolDownOpenBusiness.Image = Business.ResourceManage.ResManager<Image>.Resource("tool_main_expand_open");
                }
                else
                {
                    updateFormSize(this.MinimumSize.Width);
                    toolDownOpenBusiness.Image = Business.ResourceManage.ResManager<Image>.Resource("tool_main_expand_close");
                }
                // Creates the stacking alert form and hooks the tray icon's MouseMove before any
                // message alerts can be raised from the workers started below.
                InitMessageAlert();
                int GroupLimit = 300;
                GroupLimit = IMPP.Client.Config.BaseConfig.GroupLimit();
                // The group size read from configuration becomes MucManager's default member
                // limit.
                IMPPManager.Instance.MucManager.DefaultMemberLimit = GroupLimit;
                Loger.Debug("初始化弹窗提醒窗体");
                //保存主界面窗体句柄供C#调用
                Business.Logon.MvpLogin.SetMainWindowFlag(base.Handle);
                // Prepares the fuzzy-query search control.
                ucFuzzyQuery1.InitFuzzyQuery();
                Loger.Debug("加载模糊查询控件");
                //设置门户客服
                toolTipInfo.SetToolTip(linkLabelService, "点击可联系客服人员");

                //获取门户客服帐号
                serviceAccount = getServiceAccount();

                // The phone label and service link are positioned only when the right panel is
                // visible and a phone number is configured. The link also needs a non-empty
                // service account.
                if (panelRightVisible)
                {
                    skinLabelServiceTel.Text = IMPP.Client.Config.BaseConfig.CustomerPhone();
                    if (!String.IsNullOrEmpty(skinLabelServiceTel.Text))
                    {
                        Font font = skinLabelServiceTel.Font;
                        SizeF sizeF;
                        // Uses a throwaway 1x1 bitmap only to get a Graphics object for measuring
                        // the phone text in the label's font.
                        using (Graphics graphics = Graphics.FromImage(new Bitmap(1, 1)))
                        {
                            sizeF = graphics.MeasureString(skinLabelServiceTel.Text, font);
                        }
                        // Right-aligns the phone text with an 89-pixel margin. For example, text
                        // measuring 100 px on a 600-px-wide form gives location 189, so the label
                        // goes to x=411 and the link sits directly to its left at 411 minus the
                        // link width.
                        int location = (int)sizeF.Width + 89;
                        skinLabelServiceTel.Location = new Point(base.Width - location, 7);
                        if (!String.IsNullOrEmpty(serviceAccount))
                        {
                            linkLabelService.Location = new Point(base.Width - location - linkLabelService.Width, 7);
                            linkLabelService.Visible = true;
                        }
                    }
                }

                // Plugin setup runs on a separate thread, so InitWindow does not wait for
                // InitPlugins to finish.
                Thread thrPlugin = new Thread(InitPlugin);
                thrPlugin.Start();

                // IM-only mode hides the business button and lays the tabs out in index order.
                // Otherwise, when work groups are not to be displayed, only the tab order changes.
                if (CheckMVPVersion())
                {
                    ModifyUIbyIMPPOnly();
                }
                else if (!IMPP.Client.Config.BaseConfig.IsWorkGroupDisplay)
                {
                    HideWorkGroup();
                }

                // Disables WinForms cross-thread access checks for the whole process. Control
                // accesses from the worker and plugin threads therefore no longer raise
                // InvalidOperationException.
                Control.CheckForIllegalCrossThreadCalls = false;

                // Gives the status cache the same XMPP connection the rest of the client uses.
                StatusCachePool.GetInstance().Connection = IMPPManager.Instance.Connection;

                // The workers below start back to back and run concurrently, so their completion
                // order is not fixed. Because they are created on the UI thread, their
                // RunWorkerCompleted handlers are raised on that thread.
                BackgroundWorker initListBw = new BackgroundWorker();
                initListBw.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                initListBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                initListBw.RunWorkerAsync();

                BackgroundWorker initWorkGroupListBw = new BackgroundWorker();
                initWorkGroupListBw.DoWork += new DoWorkEventHandler(bgwWorkGroupRoster_DoWork);
                initWorkGroupListBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwWorkGroupRoster_RunWorkerCompleted);
                initWorkGroupListBw.RunWorkerAsync();

                BackgroundWorker initOtherBw = new BackgroundWorker();
                initOtherBw.DoWork += new DoWorkEventHandler(bgwOther_DoWork);
                initOtherBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwOther_RunWorkerCompleted);
                initOtherBw.RunWorkerAsync();

                //敏感词服务
                BackgroundWorker sensitiveWorker = new BackgroundWorker();
                // This worker has no completion handler; its DoWork is the only code it runs.
                sensitiveWorker.DoWork += new DoWorkEventHandler(SensitiveWorker_DoWork);
                sensitiveWorker.RunWorkerAsync();

                BackgroundWorker getunreadmsgworker = new BackgroundWorker();
                getunreadmsgworker.DoWork += new DoWorkEventHandler(GetUnreadMsgWorker_DoWork);
                getunreadmsgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetUnreadMsgWorker_RunWorkerCompleted);
                getunreadmsgworker.RunWorkerAsync();
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            // This sits outside the try block, so it runs even when setup above failed.
            if (!IMPP.Client.Config.BaseConfig.IsWorkGroupDisplay)
            {
                this.toolDownSearch.Text = "查找联系人";
                this.toolDownSearch.ToolTipText = "查找联系人";
            }

            // Both calls run on thread-pool tasks that nobody waits on. The second receives the
            // current window title.
            Task.Factory.StartNew(() => { Business.Update.UpdateServer.CheckDataRecovery(); });
            Task.Factory.StartNew(() => { Business.RaldeRiaAssistant.RaldeRiaManage.FindIMPPRaldeRia(this.Text); });
        }

        #region 通用方法

        /// <summary>
        /// Returns true only when the PCOnlyActiveIM setting equals "yes" ignoring case, so "YES"
        /// counts. A null or any other value gives false.
        /// </summary>
        public bool CheckMVPVersion()
        {
            string ioa = IMPP.Client.Config.BaseConfig.PCOnlyActiveIM();
            if (ioa == null)
            {
                return false;
            }
            if (ioa.ToLower().Equals("yes"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Hides the business expand button and, if the right panel is open, collapses it through
        /// LocationForm(false). It then places the five tab icons 72 px apart from x=26 in index
        /// order 0 to 4.
        /// </summary>
        public void ModifyUIbyIMPPOnly()
        {
            toolDownOpenBusiness.Visible = false;
            if (panelRightVisible)
            {
                LocationForm(false);
            }
            _rc0 = new System.Drawing.Rectangle(26, 7, 21, 20);
            _rc1 = new System.Drawing.Rectangle(98, 7, 21, 20);
            _rc2 = new System.Drawing.Rectangle(170, 7, 21, 20);
            _rc3 = new System.Drawing.Rectangle(242, 7, 21, 20);
            _rc4 = new System.Drawing.Rectangle(314, 7, 21, 20);
        }

        /// <summary>
        /// Uses the same five 72-px slots but moves _rc1 to the last slot (x=314). _rc0, _rc2, _rc3
        /// and _rc4 shift into x=26, 98, 170 and 242.
        /// </summary>
        public void HideWorkGroup()
        {
            _rc0 = new System.Drawing.Rectangle(26, 7, 21, 20);
            _rc2 = new System.Drawing.Rectangle(98, 7, 21, 20);
            _rc3 = new System.Drawing.Rectangle(170, 7, 21, 20);
            _rc4 = new System.Drawing.Rectangle(242, 7, 21, 20);
            _rc1 = new System.Drawing.Rectangle(314, 7, 21, 20);
        }

        /// <summary>
        /// 切换功能项
        /// </summary>
        /// <param name="index"></param>
        public void SwitchPanel(int index)
        {
            // Makes exactly one of the five panels visible: 0 roster, 1 work group, 2 department,
            // 3 recent chat, 4 app store. Any other index leaves every panel's visibility
            // unchanged.
            switch (index)
            {
                case 0:
                    ucPnlRoster1.Visible = true;
                    ucAppStore1.Visible = false;
                    ucRecentChat1.Visible = false;
                    ucDepartment1.Visible = false;
                    ucPnlWorkGroup1.Visible = false;
                    break;
                case 1:
                    ucPnlWorkGroup1.Visible = true;
                    ucAppStore1.Visible = false;
                    ucPnlRoster1.Visible = false;
                    ucRecentChat1.Visible = false;
                    ucDepartment1.Visible = false;
                    break;
                case 2:
                    ucDepartment1.Visible = true;
                    ucAppStore1.Visible = false;
                    ucPnlRoster1.Visible = false;
                    ucRecentChat1.Visible = false;
                    ucPnlWorkGroup1.Visible = false;
                    break;
                case 3:
                    ucRecentChat1.Visible = true;
                    ucAppStore1.Visible = false;
                    ucPnlRoster1.Visible = false;
                    ucDepartment1.Visible = false;
                    ucPnlWorkGroup1.Visible = false;
                    break;
                case 4:
                    ucAppStore1.Visible = true;
                    ucPnlRoster1.Visible = false;
                    ucRecentChat1.Visible = false;
                    ucDepartment1.Visible = false;
                    ucPnlWorkGroup1.Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 账户管理
        /// </summary>
        /// <param name="args"></param>
        public void LoadAccount(PluginStoreEventArgs args)
        {
            // Acts only when the account feature switch in configuration is on. On the first call,
            // before the account control is initialised, setup runs in a background worker that
            // receives args. Later calls refresh the general plugin info synchronously on the
            // calling thread.
            try
            {
                //账户功能开关  门户控制
                if (IMPP.Client.Config.BaseConfig.AccountEnable())
                {
                    if (!ucAccount.IsInitialAccount)
                    {
                        //网页登陆后初始化账户管理
                        BackgroundWorker AccountWorker = new BackgroundWorker();
                        AccountWorker.DoWork += new DoWorkEventHandler(InitAccountWorker_DoWork);
                        AccountWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitAccountWorker_RunWorkerCompleted);
                        AccountWorker.RunWorkerAsync(args);
                    }
                    else
                    {
                        //初始化账户管理
                        //更新门户传来的账户信息（如账户数量）
                        IMPP.Client.Business.Account.GeneralFormManager.InitGeneralPluginInfo();
                    }
                }
                else
                {
                    Loger.Info("LoadAccount:账户功能未开启");
                }
            }
            catch (Exception ex)
            {
                Loger.Error("LoadAccount", ex);
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it blocks in Invoke until the UI thread
        /// has updated the account control. The account type is always Default.
        /// </summary>
        public void AccountSignin(string count, bool hasTask)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    ucAccount.SetAccountInfo(hasTask, IMPP.Client.Business.Account.AccountType.Default, count);
                }));
            }
            else
            {
                ucAccount.SetAccountInfo(hasTask, IMPP.Client.Business.Account.AccountType.Default, count);
            }
        }

        /// <summary>
        /// 显示主窗体
        /// </summary>
        public void ShowWindow()
        {
            try
            {
                // Records whether the form was hidden before Show, for the maximized-state check
                // below.
                bool tempFlag = this.Visible;
                base.Show();
                // Only for a form that was hidden while maximized: the state is toggled through
                // Normal and back to Maximized after Show.
                if (this.WindowState == FormWindowState.Maximized &&
                    tempFlag == false)
                {
                    this.WindowState = FormWindowState.Normal;
                    this.WindowState = FormWindowState.Maximized;
                }

                this.Activate();
                //防止窗体经常性提示收缩
                if (this.Location.Y == (this.Height - 6) * -1)
                {
                    this.Location = new Point(this.Location.X, 10);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("ShowWindow", ex);
            }

        }

        /// <summary>
        /// 窗体退出事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Checks run in a fixed order: the portal check, then leaving any joined audio/video
            // room, then the action chosen by _Quit_Type.
            base.OnClosing(e);

            // While the portal process exists, closing is always cancelled whatever the quit type.
            // _Quit_Type is reset to Normal so the next close attempt is treated as a normal one.
            if (Business.Logon.MvpLogin.PortalProcessExist())
            {
                e.Cancel = true;
                _Quit_Type = QuitType.Normal;
                MessageBoxEx.Show(@"因即时通讯门户客服在线为您服务，所以须退出门户后，才能退出即时通讯。");
                return;
            }

            // 结束音视频会议
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                // Looks up the joined room by its ID and sends a leave request carrying the room
                // ID, the chat room JID and the user's own JID.
                MultiplayerAVRoom avRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (avRoom != null)
                {
                    AVRoomManager.Instance.LeaveRoomRequest(avRoom.RoomID, avRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                }
            }

            switch (_Quit_Type)
            {
                // Normal quit: a close not triggered by the close button either asks through the
                // exit dialog (when IsExitPromptBox is set) or follows IsExitPallet. In both cases
                // the form may only hide and cancel the close. A close-button close goes straight
                // to full shutdown.
                case QuitType.Normal://正常退出
                    if (!isClickCloseButton)
                    {
                        if (ConfigSystemManager.GetSettingsInstance.IsExitPromptBox)
                        {
                            IMPP.Client.Forms.frmExitSetup exit = new IMPP.Client.Forms.frmExitSetup();
                            // Cancel in the exit dialog keeps the window open. Otherwise isClosed
                            // decides between hiding the form and fully shutting down.
                            if (exit.ShowDialog() == DialogResult.Cancel)
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                if (exit.isClosed)
                                {
                                    this.Hide();
                                    e.Cancel = true;
                                }
                                else
                                    this.OnFrmClosedEvent();
                            }
                        }
                        else
                        {
                            if (ConfigSystemManager.GetSettingsInstance.IsExitPallet)
                            {
                                this.Hide();
                                e.Cancel = true;
                            }
                            else
                                this.OnFrmClosedEvent();
                        }
                    }
                    else
                    {
                        this.OnFrmClosedEvent();
                    }
                    break;
                // Starts a new copy of the executable before tearing this instance down, so the
                // user returns to a fresh login.
                case QuitType.ReLogon://重新登录
                    Process.Start(Application.ExecutablePath);
                    this.OnFrmClosedEvent();
                    break;
                case QuitType.ReLogonNoCheckVersion: //不再提示版本更新
                    // Same restart, but passes "/notcheck" to the new process.
                    Process.Start(Application.ExecutablePath, "/notcheck");
                    this.OnFrmClosedEvent();
                    break;
                case QuitType.RepeatLogon://重复登录
                    this.OnFrmClosedEvent();
                    break;
                case QuitType.ReturnLogon:
                    // ReturnLogon only cancels the close and does no teardown.
                    e.Cancel = true; //直接关闭窗口
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Raises MainFormMouseWheel for subscribers after the base handling. Nothing is raised
        /// when there are no subscribers.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (MainFormMouseWheel != null)
            {
                MainFormMouseWheel(this, e);
            }
        }

        #endregion

        #region 窗口消息

        /// <summary>
        /// MvpLogin.DefWndProc sees every message first. When it returns true, the message is
        /// consumed and never reaches the base handler. A WM_MOVE is sent synchronously to each
        /// window handle in m_WindowMoveListeners, with wParam 0 and lParam zero, before normal
        /// processing.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            if (Business.Logon.MvpLogin.DefWndProc(ref m))
            { return; }
            if (m.Msg == NativeMethod.WM_MOVE)
            {
                if (m_WindowMoveListeners != null)
                {
                    foreach (IntPtr hwnd in m_WindowMoveListeners)
                    {
                        NativeMethod.SendMessage(hwnd, NativeMethod.WM_MOVE, 0, IntPtr.Zero);
                    }
                }
            }

            base.DefWndProc(ref m);
        }

        #endregion

        #region 私有方法

        private void UpdateControlsColor()
        {
            //自定义搜索应用列表
            UCFastFind1.BackColor = IMPPManager.BackColor;
            UCFastFind1.ItemColor = IMPPManager.BackColor;
            UCFastFind1.SubItemColor = IMPPManager.BackColor;

            //最近联系人列表
            ucRecentChat1.BackColor = IMPPManager.BackColor;
            ucRecentChat1.ItemColor = IMPPManager.BackColor;
            ucRecentChat1.SubItemColor = IMPPManager.BackColor;
        }

        /// <summary>
        /// 获得门户客服帐号
        /// </summary>
        /// <returns></returns>
        private string getServiceAccount()
        {
            // Returns the configured CustomerCN unchanged when it has visible characters, and
            // string.Empty for null, empty or whitespace-only values such as "  ". InitWindow
            // relies on this when it tests the account with IsNullOrEmpty.
            string customerCN = IMPP.Client.Config.BaseConfig.CustomerCN();
            string serviceAccount = string.Empty;
            if (customerCN != null && !string.IsNullOrWhiteSpace(customerCN))
            {
                serviceAccount = customerCN;
            }
            return serviceAccount;
        }


        /// <summary>
        /// 初始化权限
        /// 通用权限已前置完成
        /// </summary>
        private void InitAuthority()
        {
            //隐藏签名模块
            if (!UserAuthorityManager.HasAuthority(AuthorityName.Signature))
            {
                // The signature control is hidden when the user lacks Signature authority. The
                // console menu's visibility mirrors EnterConsole authority directly.
                ucSignature.HideControl();
            }
            //后台控制台
            menuConsole.Visible = UserAuthorityManager.HasAuthority(AuthorityName.EnterConsole);

            //隐藏新功能菜单项
            //1 客户端配置未开启
            if (!frmNewFunction.GetInstance().ShowMenu)
            {
                // The new-function menu is only ever hidden here, when the frmNewFunction
                // singleton reports ShowMenu as false.
                menuNewFunction.Visible = false;
            }
        }

        /// <summary>
        /// Runs inside a background worker, as its DoWorkEventArgs parameter shows. It subscribes
        /// connection and token handlers, creates the message notifier and fills in the user-name
        /// label, its colour, the head image, the recent-file list and the current status.
        /// OnFrmClosedEvent later removes the connect-error, conflict, reconnect-ok and
        /// token-timeout handlers added here.
        /// </summary>
        private void InitLoad(System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                IMPPManager.Instance.Connection.OnReConnectionSucceed += new EventHandler(frmMain_OnReConnectionSucceed);
                IMPPManager.Instance.Connection.OnReConnectionAuthFailure += new EventHandler(frmMain_OnReConnectionAuthFailure);
                IMPPManager.Instance.Connection.OnConnectError += new XMPPConnection.OnConnectErrorHandler(_connection_OnConnectError);
                IMPPManager.Instance.Connection.XmppConflict += new EventHandler(Connection_XmppConflict);

                IMPPManager.Instance.Connection.OnReConnectOk += new XMPPConnection.OnReConnectOkHandler(OnReConnectOk);

                ServiceManager.TokenTimeOut += new EventHandler(ServiceManager_TokenTimeOut);
                //注册事件
                messageNotify = new MessageNotify(this, this.notifyIcon);

                // Names longer than 6 characters are cut to 6 plus "..". For example, "ABCDEFGH"
                // becomes "ABCDEF..".
                string uName = IMPPManager.Instance.UserInfo.Name;
                //保证长度不超过6个字符
                if (uName.Length > 6)
                {
                    lblUserName.Text = uName.Substring(0, 6) + "..";
                }
                else
                {
                    lblUserName.Text = uName;
                }
                // The colour setting must be exactly three comma-separated parts, for example
                // "255,0,0" for red. A non-numeric part makes int.Parse throw, and a value outside
                // 0 to 255 makes Color.FromArgb throw. Either lands in the catch and skips the
                // rest of InitLoad.
                string names = Config.BaseConfig.FontColor();
                if (names != null && names.Split(',').Length == 3)
                {
                    string[] rgb = names.Split(',');
                    lblUserName.ForeColor = Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                }
                Loger.Debug("获取姓名显示颜色");
                // Places the status icon 5 px inside the right edge of the name label, so the
                // label width must already be set.
                ucUserStatus1.Location = new System.Drawing.Point(lblUserName.Location.X + lblUserName.Width - 5, ucUserStatus1.Location.Y);
                Loger.Debug("设置人员状态图标位置");
                _UserInfo = IMPPManager.Instance.UserInfo;
                if (_UserInfo != null)
                {
                    CustomEffigyManager m = new CustomEffigyManager(_UserInfo, CustomEffigyType.Online_70);
                    panelHeadImg.BackgroundImage = m.CustomEffigyImage;
                }
                //加载最近打开文件列表
                RecentlyFileHelper.InitRecentlyFiles();
                Loger.Debug("初始化头像男女");
                // Leaves the worker result uncancelled.
                e.Cancel = false;

                //生成状态菜单
                List<UserStatusModel> models = StatusManage.GetInstance().StatusGet();
                if (IMPPManager.Instance.Connection.LoginState == "离开")
                {
                    foreach (UserStatusModel userStatusModel in models)
                    {
                        if (userStatusModel.Id == "leave")
                        {
                            StatusManage.GetInstance().userStatusModel = userStatusModel;
                        }
                    }
                }

                // When the login state is "在线", the current model is renamed and both Status and
                // StatusAnswer are zeroed. StatusAnswer 0 is what puts the check mark on the "无回复"
                // item in AddToolStripMenuItem.
                if (IMPPManager.Instance.Connection.LoginState == "在线")
                {
                    StatusManage.GetInstance().userStatusModel.StatusName = "在线";
                    StatusManage.GetInstance().userStatusModel.Status = 0;
                    StatusManage.GetInstance().userStatusModel.StatusAnswer = 0;
                }
                //设置头像提示信息
                toolTipInfo.SetToolTip(panelHeadImg, "编辑个人资料");
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 会话过期强制退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServiceManager_TokenTimeOut(object sender, EventArgs e)
        {
            // The check before and again inside the lock on objShow ensures only the first timeout
            // shows the dialog, even when events arrive on several threads. Setting _Quit_Type to
            // ReLogon makes the Close call below go through OnClosing's restart branch.
            if (isShowMessageBox)
            {
                return;
            }
            lock (objShow)
            {
                if (isShowMessageBox)
                {
                    return;
                }
                isShowMessageBox = true;
            }
            _Quit_Type = QuitType.ReLogon;
            // Invoke marshals to the UI thread and blocks the raising thread until the dialog is
            // dismissed and Close has run.
            this.Invoke(new Action(() =>
            {
                try
                {
                    if (this.notifyIcon != null)
                    {
                        this.notifyIcon.Visible = false;
                    }
                    this.Hide();
                    MessageBoxEx.Show(this, "会话已过期，请重新登录！", "信息提示",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    this.Close();
                }
                catch (ObjectDisposedException ex)
                {
                    Loger.Error(ex);
                }
                catch (Exception ex)
                {
                    Loger.Error("frmMain-QuitUIError", ex);
                }
            }));
        }

        // 登陆冲突
        private void Connection_XmppConflict(object sender, EventArgs e)
        {
            // Reads isShowMessageBox without the lock and does not set it. A conflict raised while
            // the timeout dialog is showing is ignored. RepeatLogon makes the Close below shut
            // down without restarting.
            if (isShowMessageBox)
                return;

            _Quit_Type = QuitType.RepeatLogon;
            this.Invoke(new Action(() =>
            {
                try
                {
                    if (this.notifyIcon != null)
                    {
                        this.notifyIcon.Visible = false;
                    }
                    this.Hide();
                    MessageBoxEx.Show(this, "该帐号已在其他地方登录，您已退出系统！", "信息提示",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    this.Close();
                }
                catch (ObjectDisposedException ex)
                {
                    Loger.Error(ex);
                }
                catch (Exception ex)
                {
                    Loger.Error("frmMain-QuitUIError", ex);
                }
            }));
        }

        /// <summary>
        /// 在线
        /// </summary>
        private void UpdateStateOnLine()
        {
            // Refreshes the head image with the online effigy. It also sets userLineState, which
            // ManualReConn reads.
            Image a = CustomEffigyManager.GetInstance().GetCustomEffigyImage(_UserInfo, CustomEffigyType.Online_70);
            panelHeadImg.BackgroundImage = a;
            panelHeadImg.Refresh();
            userLineState = true;
        }

        private void fnShowTip(Form _oFrm)
        {
            // Shows the form, then passes its handle and 7 to Utils.ShowWindow.
            _oFrm.Show();
            Utils.ShowWindow(_oFrm.Handle, 7);
        }

        /// <summary>
        /// 窗口正常退出时调用
        /// </summary>
        private void OnFrmClosedEvent()
        {
            // Full shutdown in order: hide, unsubscribe handlers, close the connection, close the
            // notifier, stop subsystems, unregister hotkeys, write logout logs, dispose the list
            // panels. Last, it hands any queued unread chat messages to chat forms.
            this.Hide();
            XMPPConnection con = IMPPManager.Instance.Connection;
            con.OnConnectError -= new XMPPConnection.OnConnectErrorHandler(_connection_OnConnectError);
            con.XmppConflict -= new EventHandler(Connection_XmppConflict);
            con.OnReConnectOk -= new XMPPConnection.OnReConnectOkHandler(OnReConnectOk);
            ServiceManager.TokenTimeOut -= new EventHandler(ServiceManager_TokenTimeOut);
            //断开连接
            con.Close();
            // messageNotify stays null when InitLoad failed before creating it.
            if (messageNotify != null)
            {
                messageNotify.Close();
            }
            ImppEnvironment.Instance.HideSystem();
            VncMessageDamon.GetInstance().onAppClose();
            VideoChatDispatcher.GetInstance().OnAppClosing();
            IMPP.Client.AudioChat.AudioChatDispatcher.GetInstance().OnAppClosing();
            PluginManager.GetInstance().Destroy();
            VncMessageDamon.GetInstance().closeVnc();
            // The static hotkey manager may never have been created, so it is checked first.
            if (HotKeyManager.hotKeyManager != null)
            {
                HotKeyManager.hotKeyManager.UnRegisterHotkey();
            }
            // Writes the employee log XML with false for this user, then records a logout entry in
            // the server log.
            EmpLog.WriteXml(false, _UserInfo);
            Business.ServerLog.ServerLog.InsertLog("用户登出成功", "1", "info", "LOGOUT", "", "0");
            // These four panels are disposed before the unread-message pass below.
            ucRecentChat1.Dispose();
            ucPnlRoster1.Dispose();
            ucPnlWorkGroup1.Dispose();
            ucDepartment1.Dispose();
            //关闭后，对未读消息插入历史消息表
            try
            {
                //获取所有的chatmanager
                ArrayList listener = IMPPManager.Instance.Connection.getPacketListeners();
                // Only packet listeners that are ChatManager instances are examined. Each chat
                // with a non-empty UnReadQueue has its messages processed by the form that
                // GetChatCreateForm returns for it.
                if (listener != null)
                {
                    foreach (object o in listener)
                    {
                        ChatManager cm = o as ChatManager;
                        if (cm != null && cm.JidChats != null)
                        {
                            //获取manager中含未读消息的chat
                            foreach (object chatobj in cm.JidChats.Values)
                            {
                                com.vision.smack.Chat chat = chatobj as com.vision.smack.Chat;
                                if (chat != null && chat.UnReadQueue != null && chat.UnReadQueue.Count > 0)
                                {
                                    try
                                    {
                                        //将未读消息交给会话窗体处理
                                        Forms.frmChatBase form = IMPP.Client.Framework.Utils.UtilsForm.GetChatCreateForm(chat, null, false, "");
                                        // Drains the queue until it is empty. A dequeue that
                                        // yields null is skipped. An exception is logged per chat,
                                        // so one failing chat does not stop the rest.
                                        while (chat.UnReadQueue.Count > 0)
                                        {
                                            XmppMessage msg = null;
                                            chat.UnReadQueue.TryDequeue(out msg);
                                            if (msg != null)
                                            {
                                                form.ProccessChatMessage(msg);
                                            }
                                        }
                                    }
                                    catch (NullReferenceException ex)
                                    {
                                        Loger.Error(ex);
                                    }
                                    catch (Exception ex)
                                    {
                                        Loger.Error(ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void mStopAnthor()
        {
            // A top at or above the screen edge sets the Top anchor. TopMost is set only when the
            // form is strictly above the edge and not maximized. For example, Top=-594 in Normal
            // state gives TopMost true, Top=0 gives false, and Top=50 gives anchor None and
            // TopMost false.
            if (this.Top <= 0)
            {
                StopAanhor = AnchorStyles.Top;
                if (this.Top < 0 && this.WindowState != FormWindowState.Maximized)
                {
                    this.TopMost = true;
                }
                else
                {
                    this.TopMost = false;
                }
            }
            else
            {
                StopAanhor = AnchorStyles.None;
                this.TopMost = false;
            }
        }

        private void AddToolStripMenuItem(ToolStripMenuItem toolStripMenuItem, UserStatusModel userStatusModel)
        {
            // The loop simply fixes the order of the items added: an optional information item,
            // then "无回复", then a separator and "编辑自动回复". Each item carries the status model in Tag
            // for its click handler.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        // The information item appears only when Information is not empty. It is
                        // checked when StatusAnswer is 1, its text is shortened by
                        // CapturePersonName using m_nHostHeight, and its tooltip keeps the full
                        // text.
                        if (userStatusModel.Information != string.Empty)
                        {
                            ToolStripMenuItem toolStripMenuItem1 = new ToolStripMenuItem();
                            if (userStatusModel.StatusAnswer == 1)
                            {
                                toolStripMenuItem1.Image = Business.ResourceManage.ResManager<Image>.Resource("status_dropdownitem_selected");
                            }
                            string substring = IMPP.Common.UtilsText.CapturePersonName(userStatusModel.Information, m_nHostHeight);
                            if (substring.Contains(Environment.NewLine))
                            {
                                // Keeps only the first line of the shortened text, so "A\r\nB"
                                // becomes "A".
                                substring = substring.Substring(0, substring.IndexOf(Environment.NewLine, StringComparison.Ordinal));
                            }
                            toolStripMenuItem1.Text = substring;
                            toolStripMenuItem1.Tag = userStatusModel;
                            toolStripMenuItem1.ToolTipText = userStatusModel.Information;
                            toolStripMenuItem1.Click += InformationItem_Click;
                            toolStripMenuItem.DropDownItems.Add(toolStripMenuItem1);
                        }

                        break;
                    case 1:
                        ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
                        // Checked when StatusAnswer is 0, so at most one of the first two items
                        // carries the mark.
                        if (userStatusModel.StatusAnswer == 0)
                        {
                            toolStripMenuItem2.Image = Business.ResourceManage.ResManager<Image>.Resource("status_dropdownitem_selected");
                        }
                        toolStripMenuItem2.Text = "无回复";
                        toolStripMenuItem2.Tag = userStatusModel;
                        toolStripMenuItem2.Click += NoFollowItem_Click;
                        toolStripMenuItem.DropDownItems.Add(toolStripMenuItem2);
                        break;
                    case 2:
                        ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem();
                        toolStripMenuItem3.Text = "编辑自动回复";
                        toolStripMenuItem3.Tag = userStatusModel;
                        toolStripMenuItem3.Click += EditItem_Click;
                        ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                        toolStripMenuItem.DropDownItems.Add(toolStripSeparator);
                        toolStripMenuItem.DropDownItems.Add(toolStripMenuItem3);
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// 手动触发重连并自动断线
        /// </summary>
        private void ManualReConn()
        {
            // Calls SetOffline only when the user is not marked online and no reconnect is already
            // in progress.
            if (!userLineState && !IMPPManager.Instance.Connection.IsReConn)
            {
                IMPPManager.Instance.Connection.SetOffline();
            }
        }
        #endregion

        #region UI事件
        private void skinTabControl1_SelectedIndexChanged(int index)
        {
            // Each tab logs its click code. Any other index logs an empty string.
            string codeID = string.Empty;
            switch (index)
            {
                case 0:
                    codeID = "101102001";//点击通讯录
                    ucPnlRoster1.Focus();
                    break;
                case 1:
                    codeID = "101103001";//点击工作班组
                    ucPnlWorkGroup1.Focus();
                    break;
                case 2:
                    // The department tree loads only on the first visit to this tab;
                    // DepartmentFlag stops later reloads.
                    if (!DepartmentFlag)
                    {
                        ucDepartment1.LoadTree(true);
                        DepartmentFlag = true;
                    }
                    codeID = "101104002";//点击组织机构
                    ucDepartment1.Focus();
                    break;
                case 3:
                    codeID = "101105003";//点击最近联系人
                    ucRecentChat1.Focus();
                    // The recent-chat list reloads on every visit.
                    ucRecentChat1.RepeatLoad();
                    break;
                case 4:
                    codeID = "101106004";//点击应用中心
                    break;
                default:
                    break;
            }
            Loger.Info(codeID);
        }

        private void ResetDownloadListLocation()
        {
            // Keeps the download-list button 60 px in from the right and bottom edges. A 400x700
            // form puts it at (340,640); forms 300 px wide or less leave it where it is.
            if (this.Width > 300)
            {
                int x = this.Width - 60;
                int y = this.Height - 60;
                Point p = new Point(x, y);
                btnDownloadList.Location = p;
            }
        }

        #endregion

        /// <summary>
        /// 初始化插件管理
        /// </summary>
        private void InitPlugin()
        {
            // Runs on the thread started by InitWindow. The completed and failed handlers are
            // subscribed before InitPlugins, so they can receive events raised during it.
            // AskStartPlugin is subscribed only after InitPlugins returns.
            IMPPManager.Instance.Connection.PluginNameLoader = PluginManager.GetInstance().GetPluginName;
            //插件管理器初始化完成事件
            PluginManager.GetInstance().PluginManagerInitCompleted += new EventHandler(frmMain_PluginManagerInitCompleted);
            //插件管理器初始化失败事件
            PluginManager.GetInstance().PluginManagerInitFail += new PluginManagerExceptionHandler(frmMain_PluginManagerInitFail);
            //初始化插件

            PluginManager.GetInstance().InitPlugins(this);
            //插件通知界面启动插件事件
            PluginManager.GetInstance().AskStartPlugin += new PluginManagerEventHandler(frmMain_AskStartPlugin);
        }

        private void InitMessageAlert()
        {
            // Creates the stacking alert form and hooks the tray icon's mouse movement.
            _frmStacking = new Business.MessageAlert.FrmStacking();
            this.notifyIcon.MouseMove += notifyIcon_MouseMove;
        }

        /// <summary>
        /// 菜单-后台管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuConsole_Click(object sender, EventArgs e)
        {
            // Builds the console URL from the gateway's protocol, IP and port and the login
            // account. The login secret and the login type are DES-encoded with a fresh random
            // 8-character IV, which is also sent in the URL. Without login info, nothing opens.
            string webSite = "{0}://{1}:{2}/ElveRexServerP2/user/loginByPC.action?userName={3}&userPwd={4}&DESCode={5}&iv={6}";
            //固定PCLogin，与C端统一处理。
            Server serverInfo = Config.ServerInfo.GateWayServer;
            LoginInfo loginInfo = Config.LoginInfo;
            string riddle = string.Empty;  //秘钥
            string trait = string.Empty; //登录账号

            if (loginInfo != null)
            {
                riddle = loginInfo.Riddle;
                trait = loginInfo.Trait;
            }
            else
            {
                return;
            }
            string loginType = "PCLogin";
            string riv = IMPP.Common.UtilsText.GetRandomString(8);
            string desKey = "YOUR_KEY";//秘钥编码方式——字符串

            // The same key and IV encode both the secret and the login type, and the plain IV goes
            // into the last URL argument.
            string url = string.Format(webSite,
                                serverInfo.Protocol,
                serverInfo.IP,
                serverInfo.Port,
                                trait,
                                Business.SafetyProtection.DESEncryptor.Encode(riddle, desKey, riv),
                                Business.SafetyProtection.DESEncryptor.Encode(loginType, desKey, riv),
                                riv);

            // Reads the default command registered for opening http links. A missing key gives an
            // empty string.
            RegistryKey cmdKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command\");
            string os = cmdKey != null ? Convert.ToString(cmdKey.GetValue("")) : string.Empty;
            // A quoted command keeps only the text between its first two quotes. For example,
            // "C:\Apps\browser.exe" "%1" becomes C:\Apps\browser.exe. An unquoted value is kept
            // whole.
            os = !string.IsNullOrEmpty(os) && os.Substring(1).IndexOf("\"") >= 0 ? os.Substring(1, os.Substring(1).IndexOf("\"")) : os;
            // When that executable exists, the URL goes to the shell's default handler. Otherwise
            // iexplore.exe is started with the URL.
            if (File.Exists(os))
            {
                Process.Start(url);
                return;
            }
            Process.Start("iexplore.exe", url);
        }
    }
}
