/*
 * Shows a change-password dialog for the connected user, checks the three password boxes as the
 * user types, and sends the change to the gateway over HTTP. A static field keeps at most one open
 * instance: OpenWindow shows it without blocking, while OpenModalWindow shows it as a dialog and
 * marks the change as forced, so closing it calls the environment's Exit. The text-changed, leave
 * and save handlers call the three Cue methods, which set the hint labels and turn the save button
 * on or off. Save starts a BackgroundWorker whose DoWork runs ChangePassword back on the UI
 * thread. On success, auto-login is turned off, the main form's quit type becomes ReLogon, and
 * FormClosed closes the main form on a one-second timer.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.control;
using IMPP.Client.Core;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Common.Soap;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ServerLog;

namespace IMPP.Client.Forms
{
    /// <summary>
    ///  修改密码界面类
    /// </summary>
    public partial class FrmChangePassword : CCSkinMain
    {
        /// <summary>
        /// 加密密码所用的公钥
        /// </summary>
        private const string PasswordPublicKey = "YOUR_RSA_PUBLIC_KEY";

        /// <summary>
        /// 记录修改密码返回的信息
        /// </summary>
        private string _passwordMassage;

        /// <summary>
        /// 记录当前修改密码用户所具有的权限
        /// </summary>
        private string _idAttribute;

        /// <summary>
        /// FrmChangePassword类对象
        /// </summary>
        private static FrmChangePassword changeRiddle;

        /// <summary>
        /// 是否强制修改密码的标识
        /// </summary>
        private bool _isForcedChangeRiddle;

        /// <summary>
        /// 有修改权限的用户 
        /// </summary>
        private string _riddleChangedJurisdiction = "2";

        // 修改密码后台对象
        private BackgroundWorker ModifyBw = new BackgroundWorker();

        /// <summary>
        /// 初始化 FrmChangePassword 类的实例
        /// </summary>
        public FrmChangePassword()
        {
            // InitializeComponent has to run first because InIt writes to the labels, boxes and
            // button it creates.
            InitializeComponent();
            InIt();
        }

        /// <summary>
        /// 打开修改口令窗体
        /// </summary>
        /// <returns>返回 FrmChangePassword 的一个实例</returns>
        public static FrmChangePassword OpenWindow()
        {
            // If an instance is already open, it is returned without being shown again. FormClosed
            // resets the field, so a new form is built only after the previous one has closed.
            if (changeRiddle == null)
            {
                changeRiddle = new FrmChangePassword();
                changeRiddle.Show();
            }
            return changeRiddle;
        }

        /// <summary>
        ///  打开修改密码的模式窗体
        /// </summary>
        /// <returns>返回 FrmChangePassword 的一个实例</returns>
        public static FrmChangePassword OpenModalWindow()
        {
            if (changeRiddle == null)
            {
                changeRiddle = new FrmChangePassword();
                changeRiddle.ShowInTaskbar = false;
                // Turns the inputs and save button back on even if InIt turned them off because of
                // the user's Enable value, so a forced change can always be entered.
                changeRiddle.btnKeep.Enabled = true;
                changeRiddle.txtOldPassword.Enabled = true;
                changeRiddle.txtNewPassword.Enabled = true;
                changeRiddle.txtRepeatNewPassword.Enabled = true;
                changeRiddle.MinimizeBox = false;

                // The form is registered as the main form's current modal form only when a main
                // form exists.
                if (IMPPManager.Instance.frmMain != null)
                {
                    IMPPManager.Instance.frmMain.CurrentModalForm = changeRiddle;
                }

                // 强制修改密码 标识 
                changeRiddle._isForcedChangeRiddle = true;

                // ShowDialog blocks until the dialog closes. By then FormClosed has already set
                // changeRiddle to null, and the return below reads that field.
                changeRiddle.ShowDialog();
            }

            return changeRiddle;
        }

        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        /// <param name="e">窗体关闭事件参数</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 提升到窗体关闭原因 
            var reason = e.CloseReason;

            // Only the task-manager close reason gets special handling; every other reason goes
            // straight to the base handler.
            switch (reason)
            {
                // 任务管理器强制关闭进程
                // 窗体有强制修改密码事件  直接退出系统 
                case CloseReason.TaskManagerClosing:
                    if (this._isForcedChangeRiddle)
                    {
                        ImppEnvironment.Instance.Exit();
                    }
                    break;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InIt()
        {
            // Clears the designer's sample hint texts so that no red text shows until a validator
            // runs.
            labOldPassword.Text = "";
            labNewPassword.Text = "";
            labRepeatPassword.Text = "";

            // The handler is attached once, in the constructor; attaching it again would run
            // ChangePassword twice for each start.
            ModifyBw.DoWork += ModifyBw_DoWork;

            ModifyBw.WorkerSupportsCancellation = true;

            // The worker was just created and has not been started, so this branch runs every time
            // a form is built.
            if (!ModifyBw.IsBusy)
            {
                // Tag keeps the full account name, suffix included, and DoWork sends it as the cn
                // parameter; Text only affects what is displayed.
                labID.Tag = IMPPManager.Instance.Connection.Jid.Name;

                string sufidx = "_" + IMPPManager.Instance.Connection.CompanyID;

                // Example: for the name "abc_42" with CompanyID 42, the suffix is "_42", so the
                // label shows "abc" and the Tag keeps "abc_42".
                if (IMPPManager.Instance.Connection.Jid.Name.EndsWith(sufidx))
                {
                    // 显示的时候去掉单位后缀 
                    labID.Text = IMPPManager.Instance.Connection.Jid.Name.Substring(0, IMPPManager.Instance.Connection.Jid.Name.Length - sufidx.Length);
                }
                else
                {
                    labID.Text = IMPPManager.Instance.Connection.Jid.Name;
                }

                _idAttribute = IMPPManager.Instance.UserInfo.Enable;

                // Any Enable value other than "2" turns off all inputs and the save button,
                // leaving the form read-only unless OpenModalWindow turns them back on.
                if (_idAttribute != _riddleChangedJurisdiction)
                {
                    btnKeep.Enabled = false;
                    txtOldPassword.Enabled = false;
                    txtNewPassword.Enabled = false;
                    txtRepeatNewPassword.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 新密码失去焦点
        /// </summary>
        /// <param name="sender">发起事件的对象</param>
        /// <param name="e">事件参数</param>
        private void TxtNewPassword_Leave(object sender, EventArgs e)
        {
           CueNewPassword();
        }

        /// <summary>
        /// 重复新密码失去焦点事件
        /// </summary>
        /// <param name="sender">发起事件的对象</param>
        /// <param name="e">事件参数</param>
        private void TxtRepeatNewPassword_Leave(object sender, EventArgs e)
        {
            CueRepatPassword();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender">发起事件的对象</param>
        /// <param name="e">事件参数</param>
        private void BtnKeep_Click(object sender, EventArgs e)
        {
            // All three validators run so that every hint label is refreshed, even when an earlier
            // check fails.
            CueOldPassword();
            CueNewPassword();
            CueRepatPassword();

            // The conditions are checked again here instead of relying on btnKeep.Enabled. The
            // IsBusy test stops a second click from starting the worker while a request is still
            // running.
            if (txtNewPassword.Text == txtRepeatNewPassword.Text && txtNewPassword.Text.Length >= 8 && txtOldPassword.Text != "" && !ModifyBw.IsBusy)
            {
                ModifyBw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 验证旧密码
        /// </summary>
        private void CueOldPassword()
        {
            if (txtOldPassword.Text == "")
            {
                labOldPassword.Image = null;
                labOldPassword.ForeColor = Color.Red;
                labOldPassword.Text = "请输入旧密码";
                // Each validator sets Enabled on its own, so the button ends in the state left by
                // the last one called. For example, CueNewPassword passing after this line turns
                // the button back on.
                btnKeep.Enabled = false;
            }
            else
            {
                labOldPassword.Text = "";
            }
        }

        /// <summary>
        /// 设置新密码正则表达式
        /// </summary>
        private void CueNewPassword()
        {
            //只允许长度不小于8位的密码
            if (txtNewPassword.Text.Length < 8)
            {
                labNewPassword.Image = null;
                labNewPassword.ForeColor = Color.Red;
                labNewPassword.Text = "长度不能小于8个字符";
                btnKeep.Enabled = false;
            }
            else if (!Regex.IsMatch(txtNewPassword.Text, @"^(?=.*[a-z])(?=.*[A-Z])(?=.*\d).{8,}$"))
            {
                labNewPassword.Image = null;
                labNewPassword.ForeColor = Color.Red;
                labNewPassword.Text = "必须大小写字母、数字、特殊字符组合";
                btnKeep.Enabled = false;
            }
            else
            {
                labNewPassword.Text = "";
                // An empty label text is what CueRepatPassword reads as "new password is valid",
                // so this validator must run before that one.
                labNewPassword.Image = ResManager<Image>.Resource("receipt_success");
                btnKeep.Enabled = true;
            }
        }

        /// <summary>
        /// 重复新密码验证
        /// </summary>
        private void CueRepatPassword()
        {
            // The four checks are separate ifs applied in order, so later ones overwrite earlier
            // ones. Example: with both boxes empty, the first check is skipped, the second clears
            // the hint and disables save, the third clears it again, and the fourth is skipped,
            // leaving save off with no hint shown.
            if (txtNewPassword.Text != txtRepeatNewPassword.Text)
            {
                labRepeatPassword.Image = null;
                labRepeatPassword.ForeColor = Color.Red;
                labRepeatPassword.Text = "两次密码输入不一致";
                btnKeep.Enabled = false;
            }

            if (string.IsNullOrWhiteSpace(txtRepeatNewPassword.Text) && string.IsNullOrWhiteSpace(txtNewPassword.Text))
            {
                labRepeatPassword.Image = null;
                labRepeatPassword.Text = "";
                btnKeep.Enabled = false;
            }

            if (txtNewPassword.Text == txtRepeatNewPassword.Text)
            {
                labRepeatPassword.Image = null;
                labRepeatPassword.Text = "";
            }

            // The success icon appears only when the boxes match, neither is blank, and
            // CueNewPassword has already cleared its label.
            if (txtNewPassword.Text == txtRepeatNewPassword.Text && !string.IsNullOrWhiteSpace(txtRepeatNewPassword.Text) && !string.IsNullOrWhiteSpace(txtNewPassword.Text) && labNewPassword.Text == string.Empty)
            {
                labRepeatPassword.Text = "";
                labRepeatPassword.Image = ResManager<Image>.Resource("receipt_success");
                btnKeep.Enabled = true;
            }
        }

        /// <summary>
        /// 修改口令操作
        /// </summary>
        /// <param name="userid">用户名</param>
        /// <param name="oldPassword">旧密码</param>
        /// <param name="newPassword">新密码</param>
        /// <returns>状态码</returns>
        private string ChangePassword(string userid, string oldPassword, string newPassword)
        {
            try
            {
                #region 修改开始

                HttpItem httpItem = ServiceManager.GetAuthHttpItem();
                var baseUrl = String.Format("{0}://{1}:{2}/IMUserServer/v1/api/userinfo/pass/update", Config.ServerInfo.GateWayServer.GetProtocol(), Config.ServerInfo.GateWayServer.IP,
                                 Config.ServerInfo.GateWayServer.Port);
                httpItem.URL = baseUrl;
                string oldpass = oldPassword;
                string newpass = newPassword;
                // Both passwords are RSA-encrypted with the public-key constant, and only the
                // encrypted text goes into the request body.
                oldpass = RSAForJava.EncryptByPublicKey(oldPassword, PasswordPublicKey);

                newpass = RSAForJava.EncryptByPublicKey(newPassword, PasswordPublicKey);

                //设置转码
                oldpass = Uri.EscapeDataString(oldpass);
                // The body is form-encoded, so characters such as '+', '=' or '&' in the encrypted
                // text would otherwise be read as spaces or separators.
                newpass = Uri.EscapeDataString(newpass);
                // 拼接请求参数
                string Jsonstr = string.Format("cn={0}&oldpass={1}&newpass={2}", userid, oldpass, newpass);

                //Post
                httpItem.Postdata = Jsonstr;
                httpItem.Method = "POST";
                HttpHelper helper = new HttpHelper();
                string v = helper.GetHtml(httpItem).Html;
                // A null parse result is shown as a plain failure message, without a server log
                // entry.
                PasswordChangeResult changePassword = Json.WebScriptDeserializeObject<PasswordChangeResult>(v);

                if (changePassword == null)
                {
                    MessageBoxEx.Show("密码修改失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (changePassword.code != "200")
                {
                    // The code is compared as the string "200"; any other code shows the server's
                    // msg text and logs a failure.
                    MessageBoxEx.Show(changePassword.msg + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ServerLog.InsertLog("修改密码失败！", "0", "info", "UPDATE", "", "0");
                }
                else
                {
                    MessageBoxEx.Show("密码修改成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ServerLog.InsertLog("密码修改成功！", "1", "info", "UPDATE", "", "0");
                    
                    // 改变当前用户 AutoLogin 为 false 。
                    // 刷新配置文件。 
                    PluginManager.GetInstance().ClearPlugins();
                    var loginInfo = Config.LoginInfo;
                    loginInfo.AutoLogin = false;
                    loginInfo.KeepRiddle = false;
                    Config.SaveLoginInfo(loginInfo, true);

                    // The quit type must be set to ReLogon before Close, so that FormClosed sees
                    // it and schedules closing the main form.
                    IMPPManager.Instance.frmMain._Quit_Type = frmMain.QuitType.ReLogon;
                    this.Close();
                }

                // "500" stands for a response that could not be parsed. DoWork does not use this
                // return value.
                return changePassword != null ? changePassword.code : "500";

                #endregion
            }
            catch (WebException web)
            {
                // A WebException is only logged, with no message box, and execution falls through
                // to return the _passwordMassage field.
                Loger.Error(web);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);

                // On this message the ticket counter is increased and a new ticket is requested
                // from the token URL. The re-login prompt appears only once the counter exceeds
                // CASRequestCount, whether or not fetching the ticket throws.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }

                // Shown for every exception other than WebException, including after the ticket
                // branch above.
                MessageBoxEx.Show("密码修改失败，请检查网络！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return _passwordMassage;
        }

        /// <summary>
        /// 重复新密码文本改变事件
        /// </summary>
        /// <param name="sender">发起事件的对象</param>
        /// <param name="e">事件参数</param>
        private void TxtRepeatNewPassword_TextChanged(object sender, EventArgs e)
        {
            // All three validators run because whether the boxes match depends on both of them.
            CueOldPassword();
            CueNewPassword();
            CueRepatPassword();
        }

        /// <summary>
        /// 新密码文本改变事件
        /// </summary>
        /// <param name="sender">发起事件的对象</param>
        /// <param name="e">事件参数</param>
        private void txtNewPassword_TextChanged(object sender, EventArgs e)
        {
            // Changing the new password does not re-run the repeat check; that hint is refreshed
            // only on a repeat-box change, on leaving the repeat box, or on save.
            CueOldPassword();
            CueNewPassword();
        }

        /// <summary>
        /// 旧密码文本改变事件
        /// </summary>
        /// <param name="sender">发起事件的对象</param>
        /// <param name="e">事件参数</param>
        private void TxtOldPassword_TextChanged(object sender, EventArgs e)
        {
            // Runs only when the box is not empty, so clearing it does not bring the red hint back
            // until save or another box's handler runs.
            if (txtOldPassword.Text != "")
            {
                CueOldPassword();
            }
        }

        // 窗体移动
        private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }

        // 窗体移动
        private void skinPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }

        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        /// <param name="sender"> 窗体</param>
        /// <param name="e">窗体关闭事件参数</param>
        private void FrmChangePassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resetting the field lets the next OpenWindow or OpenModalWindow call build a fresh
            // form.
            changeRiddle = null;
            if (IMPPManager.Instance.frmMain != null && IMPPManager.Instance.frmMain._Quit_Type == frmMain.QuitType.ReLogon)
            {
                System.Timers.Timer timerCloseMain = new System.Timers.Timer();

                timerCloseMain.Interval = 1000;
                // SynchronizingObject makes Elapsed fire on the main form's UI thread, so closing
                // that form from the handler is done on its own thread.
                timerCloseMain.SynchronizingObject = IMPPManager.Instance.frmMain;

                timerCloseMain.Elapsed += (obj, args) =>
                {
                    // The timer stops and closes itself on its first tick, so the main form is
                    // closed once, about one second after this dialog.
                    timerCloseMain.Stop();
                    timerCloseMain.Close();
                    timerCloseMain = null;

                    PluginManager.GetInstance().ClearPlugins();

                    IMPPManager.Instance.frmMain.Close();
                };

                timerCloseMain.Start(); ;
            }

            // 强制修改密码 
            // 关闭 自动退出 
            if (_isForcedChangeRiddle)
            {
                ImppEnvironment.Instance.Exit();
            }
        }

        /// <summary>
        /// 密码输入时屏蔽空格和回车
        /// </summary>
        /// <param name="sender">发起对象</param>
        /// <param name="e">对象</param>
        private void Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The test is true only for the space character, whether typed by itself or with other
            // keys.
            if (" ".IndexOf(e.KeyChar) != -1)
            {
                e.Handled = true;
            }

            // Enter is also swallowed, so it never reaches the text box.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender">发起者</param>
        /// <param name="e">事件参数</param>
        private void FrmChangePassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ModifyBw.IsBusy)
            {
                // Cancellation only matters before the Invoke in DoWork, because that is the only
                // place CancellationPending is checked.
                ModifyBw.CancelAsync();
            }

            ModifyBw.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// 异步执行修改口令的 后台操作
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void ModifyBw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // DoWork runs on a pool thread, so InvokeRequired is true. Invoke then runs
                // ChangePassword on the UI thread and blocks the worker until it finishes, which
                // lets ChangePassword show message boxes and close the form.
                if (!ModifyBw.CancellationPending && this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        ChangePassword(labID.Tag.ToString(), txtOldPassword.Text, txtNewPassword.Text);
                    }));
                }
            }
            catch (Exception)
            {
                // Any exception from the invoked call is swallowed here; the only effect is a
                // cancellation request while the worker still counts as busy.
                if (!ModifyBw.CancellationPending && ModifyBw.IsBusy)
                {
                    ModifyBw.CancelAsync();
                }
            }
        }

        /// <summary>
        /// 退出类型
        /// </summary>
        private enum QuitType
        {
            Normal = 0,
            ReLogon = 1,
            RepeatLogon = 2,
        }
    }
}
