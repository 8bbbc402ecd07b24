/*
 * Collects a phone number, name, password, sex and a picture code, then registers the user through
 * a web service. BtnRegistered_Click checks every field; if all pass, a new thread runs
 * RegisterSet, which stores the service reply in RegisteredSsuccess and then calls
 * RegisteCallback. RegisteCallback moves back to the UI thread and acts on that reply string. The
 * text-changed and key-press handlers show or hide a warning picture beside each field. On
 * success, the phone and password go to the login form, and timerClose closes the window; closing
 * clears the login form's reference to this window and disposes it.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
namespace IMPP.Client.Business.UserRegistration
{
    public partial class UserRegistration : CCSkinMain
    {
        #region  变量

        //界面访问类
        private frmLogin _frmLogin = null;
        //性别
        string Sex;
        // 注册成功接收信息
        string RegisteredSsuccess;
        /// <summary>
        /// Sex holds an enum name turned into a string, "man" or "woman", and that string is sent
        /// to the service.
        /// </summary>
        enum sex { man, woman }
        #endregion
        #region 窗体事件
        /// <summary>
        /// Sets the login form's field to null before Dispose, so it no longer points at this
        /// window.
        /// </summary>
        private void UserRegistration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmLogin != null)
            {
                _frmLogin.userRegistration = null;
            }
            Dispose();
        }
        //男性
        private void RbtnMan_CheckedChanged(object sender, EventArgs e)
        {
            // sex.man + "" gives "man".
            Sex = sex.man + ""; ;
        }
        //女性
        private void RbtnWoman_CheckedChanged(object sender, EventArgs e)
        {
            Sex = sex.woman + "";
        }
        //注册事件
        private void BtnRegistered_Click(object sender, EventArgs e)
        {
            // The picture code is compared without regard to case, so "bs4k" matches "BS4K". The
            // password must be 6 to 15 characters. The agreement box starts checked and hidden, so
            // it passes unless code elsewhere changes it.
            if (!string.IsNullOrWhiteSpace(skinTxtboxUser.Text) && txtCode.Text.ToLower() == CodeImg.CodeStr.ToLower() && IMPP.Common.RegValue.RegMobile(skinTxtboxphone.Text) && (skinTxtboxPassword.Text.Length >= 6 && skinTxtboxPassword.Text.Length <= 15) && txtCode.Text.ToLower() == CodeImg.CodeStr.ToLower() && skinCkBoxAgreement.Checked == true)
            {
                // Runs the web call off the UI thread so the window stays responsive; the reply
                // comes back through RegisteCallback.
                new Thread(() =>
                {
                    RegisterSet(RegisteCallback);
                }).Start();
            }
            else
            {
                // Each failing field gets its own warning picture. A failed agreement check has no
                // marker.
                if (string.IsNullOrWhiteSpace(skinTxtboxUser.Text))
                {
                    PicUser.Visible = true;
                    PicUser.Image = ResManager<Image>.Resource("Menu_Main_About");
                }
                if (!IMPP.Common.RegValue.RegMobile(skinTxtboxphone.Text))
                {
                    PicPhone.Visible = true;
                    PicPhone.Image = ResManager<Image>.Resource("Menu_Main_About");
                }
                // The box's MaxLength of 15 means only the lower bound can fail here.
                if (skinTxtboxPassword.Text.Length < 6 || string.IsNullOrEmpty(skinTxtboxPassword.Text))
                {
                    PicPassword.Visible = true;
                    PicPassword.Image = ResManager<Image>.Resource("Menu_Main_About");
                }
                if (txtCode.Text.ToLower() != CodeImg.CodeStr.ToLower())
                {
                    PicCode.Visible = true;
                    PicCode.Image = ResManager<Image>.Resource("Menu_Main_About");
                }
                // Any failure makes a new picture code and clears the entry, so the user must read
                // and type the code again.
                CodeImg.NewCode();
                txtCode.Clear();
                txtCode.Focus();
                return;
            }
        }

        //用户姓名为空出现警报标记
        private void skinTxtboxUser_TextChanged(object sender, EventArgs e)
        {
            // A name of only spaces hides the marker here but still fails the submit check, which
            // uses IsNullOrWhiteSpace.
            if (skinTxtboxUser.Text != "")
            {
                PicUser.Visible = false;
            }
            else
            {
                PicUser.Visible = true;
            }
        }
        //帐号不正确出现警报标记
        private void skinTxtboxphone_TextChanged(object sender, EventArgs e)
        {
            if (RegValue.RegMobile(skinTxtboxphone.Text))
            {
                PicPhone.Visible = false;
            }
            else
            {
                PicPhone.Visible = true;
            }
        }
        //密码不正确出现警报标记
        private void skinTxtboxPassword_TextChanged(object sender, EventArgs e)
        {
            // Uses the same 6 to 15 range as the submit check.
            if (skinTxtboxPassword.Text.Length >= 6 && skinTxtboxPassword.Text.Length <= 15)
            {
                PicPassword.Visible = false;
            }
            else
            {
                PicPassword.Visible = true;
            }
        }
        //需要判断是否输入了字母或者超过12个字符出现警报标记
        private void skinTxtboxUser_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires before the key reaches Text, so this sees the old text. When the
            // first character is typed into an empty box, the marker shows, then TextChanged hides
            // it.
            if (skinTxtboxUser.Text != "")
            {
                PicUser.Visible = false;
            }
            else
            {
                PicUser.Visible = true;
            }
        }
        private void skinTxtboxphone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 8 is Backspace. Any other key that is not a digit is dropped by setting Handled.
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            // This handler can only show the marker; hiding it is left to
            // skinTxtboxphone_TextChanged, which runs after the key is applied.
            if (!IMPP.Common.RegValue.RegMobile(skinTxtboxphone.Text))
            {
                PicPhone.Visible = true;
            }
        }
        //需要判断是否输入了字母或者超过12个字符出现警报标记
        private void skinTxtboxPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (skinTxtboxUser.Text != "")
            {
                PicPassword.Visible = false;
            }
            else
            {
                PicPassword.Visible = true;
            }
        }

        //验证码出现警报标记
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            // Compares without regard to case, the same way as the submit check.
            if (txtCode.Text.ToLower() == CodeImg.CodeStr.ToLower())
            {
                PicCode.Visible = false;
            }
            else
            {
                PicCode.Visible = true;
            }
        }
        //验证码回车确认
        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 13 is Enter. It is swallowed so the multiline box gets no line break; it does not
            // submit.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
            }
            if (txtCode.Text.ToLower() == CodeImg.CodeStr.ToLower())
            {
                PicCode.Visible = false;
            }
            else
            {
                PicCode.Visible = true;
            }
        }
        #endregion
        //关闭信息提示3秒后
        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Close raises FormClosing, which disposes the form.
            Close();
        }
        #region 方法
        //构造函数
        public UserRegistration(CCSkinMain frm)
        {
            // Only a frmLogin owner is kept; any other form leaves _frmLogin null.
            if (frm is frmLogin)
            {
                _frmLogin = (frmLogin)frm;
            }
            InitializeComponent();
            // The picture code is drawn once here: the checks compare against CodeImg.CodeStr,
            // which has no value until a code has been made.
            CodeImg.NewCode();
            // Replaces the button colour set in the designer with the form's background colour.
            this.BtnRegistered.BackColor = this.BackColor;
            // Matches RbtnMan, which starts checked.
            Sex = sex.man + "";
        }
        //注册
        void RegisterSet(CallBack sendMessage)
        {
            try
            {
             
                    // If the call throws, RegisteredSsuccess keeps its earlier value, which is
                    // null before the first reply.
                    RegisteredSsuccess = ServiceManager.webService.signEmployee(skinTxtboxphone.Text, skinTxtboxUser.Text, Sex,skinTxtboxPassword.Text);
            }

            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            // Runs after success or failure, so the UI always gets a chance to respond.
            sendMessage();
        }
        void RegisteCallback()
        {
            // Skips the update if the window was closed or never shown while the call was running.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            try
            {
            // Invoke runs the block on the UI thread and blocks this worker until it finishes.
            this.Invoke(new Action(() =>
            {
                switch (RegisteredSsuccess)
                {
                    // On success the button is disabled so the same data cannot be sent twice, and
                    // the login form is given the new account's phone and password.
                    case "success":
                        {
                            this.BtnRegistered.Enabled = false;
                            skinLblPrompt.Text = "恭喜您，注册成功！";
                            skinLblPrompt.Visible = true;
                            _frmLogin.UserName(skinTxtboxphone.Text);
                            _frmLogin.Userriddle(skinTxtboxPassword.Text);
                            timerClose.Start();
                            // Changing Interval on a running System.Windows.Forms.Timer restarts
                            // it, so the window closes about 3 seconds later.
                            this.timerClose.Interval = 3000;
                            break;
                        }
                    // The reply means the phone number is already registered.
                    case "error1":
                        {
                          
                                skinLblPrompt.Text = "手机号重复！";
                                skinLblPrompt.Visible = true;
                            CodeImg.NewCode();
                            txtCode.Clear();
                            txtCode.Focus();
                            break;
                        }
                    // Like error1, this gives a new picture code so the next attempt needs fresh
                    // input.
                    case "error2":
                        {
                            skinLblPrompt.Text = "授权未通过！";
                            skinLblPrompt.Visible = true;
                            CodeImg.NewCode();
                            txtCode.Clear();
                            txtCode.Focus();
                            break;
                        }
                    // Any other reply, including null after an exception, changes nothing, and the
                    // button stays enabled.
                    default:
                        {
                          
                            break;
                        }
                }
            }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // Rethrows only if the form is still alive. An exception raised because the window
                // went away during Invoke is ignored.
                if (!this.IsDisposed && this.IsHandleCreated) throw;
            }
           
        }
        #endregion

    }
}
