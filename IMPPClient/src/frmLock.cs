/*
 * Shows a lock window that asks for the signed-in user's password before the main window and its
 * other forms are brought back. The constructor fills in the user name, the window title, a bottom
 * text line and a logo. Unlock compares the typed text with the stored login password and, on a
 * match, shows the main window and the other open forms again. It then clears the shared lock flag
 * that Activated sets. Closing the window asks for confirmation, then saves the login info and
 * exits the whole program.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager;
using IMPP.UI;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client
{
    public partial class frmLock : CCSkinMain
    {
        public frmLock()
        {
            InitializeComponent();
            // The manager may not exist yet, so the name is set only when it does; a blank display
            // name falls back to the login trait.
            if (IMPPManager.Instance != null)
            {
                this.labUserName.Text = string.IsNullOrWhiteSpace(IMPPManager.Instance.LoginShowName) ? Config.LoginInfo.Trait : IMPPManager.Instance.LoginShowName;
            }
            if (!string.IsNullOrWhiteSpace(Config.OrganizeName))
            {
                this.Text = Config.OrganizeName;
            }

            ShowTelNum();
            int lw = (this.Width - this.lblProductName.Width) / 2;
            this.lblProductName.Location = new Point(lw, this.lblProductName.Location.Y);
            // Only this second assignment counts: the label is centred within the panel, so with
            // the panel 268 wide and a label 100 wide, X is (268 - 100) / 2 = 84.
            this.lblProductName.Location = new Point((skinPanel1.Width - this.lblProductName.Width) / 2, this.lblProductName.Location.Y);

            this.imgLoadding.Image=Config.Logo;

            Point p = new Point();
            p.X = (this.Width / 2) - (this.imgLoadding.Width / 2);
            // The box is centred on the point (form centre, 111); with a form 270 wide and the 60
            // by 61 box, its corner lands at (105, 81).
            p.Y = 111 - (this.imgLoadding.Height / 2);
            this.imgLoadding.Location = p;
            this.btnUnlock.Font = new Font("微软雅黑", 12F);
        }

        private void ShowTelNum()
        {
            // A record number takes priority over the customer phone and gets a smaller font, 8
            // instead of 9 points.
            string recordNo = GetRecordNo();
            string strTelNum = !String.IsNullOrWhiteSpace(recordNo) ? recordNo : Config.BaseConfig.CustomerPhone();
            float Size = 9f;
            if (!String.IsNullOrWhiteSpace(recordNo))
            {
                Size = 8f;
            }
            // When both values are empty, the label keeps its designer settings and shows no text.
            if (!String.IsNullOrEmpty(strTelNum))
            {
                Color color = Color.FromArgb(187, 187, 187);

                this.lblProductName.ForeColor = color;
                this.lblProductName.BackColor = Color.Transparent;
                this.lblProductName.Font = new Font("微软雅黑", Size);
                
                this.lblProductName.Text = strTelNum;

                int lw = (this.Width - this.lblProductName.Width) / 2;
                this.lblProductName.Location = new Point(lw, this.lblProductName.Location.Y);
                // The label is centred again here because setting new text and a new font can
                // change its width.
                this.lblProductName.Location = new Point((skinPanel1.Width - this.lblProductName.Width) / 2, this.lblProductName.Location.Y);
            }
        }

        /// <summary>
        /// 获取登录页录音工号
        /// </summary>
        /// <returns></returns>
        private string GetRecordNo()
        {
            // Returns the configured record number as it is, so the result may be null or empty.
            string result = Config.BaseConfig.RecordNo();
            if (result != null)
            {
                result = result.ToString();
                if (!String.IsNullOrEmpty(result))
                {
                    result = result.ToString();
                }
            }
            return result;
        }
        private void frmLock_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult d = global::IMPP.UI.MessageBoxEx.Show("系统处于锁定状态，可能有消息待处理，您确定要退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Only OK saves the login info and ends the program; any other answer cancels the
            // close, so the lock window stays open.
            if (d == DialogResult.OK)
            {
                List<ConfigLoginModel> config = new List<ConfigLoginModel>();

                ConfigLoginModel model = new ConfigLoginModel();
                model.IsAutoLogin = false;
                model.IsKeepRiddle = false;
                model.LoginTrait = Config.LoginInfo.TrueTraid;
                model.LoginRiddle = Config.LoginInfo.Riddle;
                model.LoginState = Config.LoginInfo.Status;

                config.Add(model);

                Config.SaveLoginInfo(Config.LoginInfo, false);
                ImppEnvironment.Instance.Exit();
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            if (this.txtPwd.Text == "")
            {
                global::IMPP.UI.MessageBoxEx.Show("登录密码不能为空，请输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtPwd.Focus();
                return;
            }
            // The typed text must equal the stored login password exactly; a wrong entry clears
            // the box so the user must type it again.
            if (this.txtPwd.Text != Config.LoginInfo.Riddle)
            {
                global::IMPP.UI.MessageBoxEx.Show("登录密码输入错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtPwd.Text = "";
                this.txtPwd.Focus();
                return;
            }

            // When no main window exists, a correct password does nothing further and the lock
            // stays in place.
            if (IMPPManager.Instance.frmMain != null)
            {
                IMPPManager.Instance.frmMain.Visible = true;

                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    // These schedule forms are shown again only when their Tag is false, and the
                    // cast requires each of them to hold a bool in Tag.
                    if (Application.OpenForms[i].Name.Equals("frmNewSchedule") || Application.OpenForms[i].Name.Equals("frmShareScheduleInfo") || Application.OpenForms[i].Name.Equals("frmDatePicker") || Application.OpenForms[i].Name.Equals("frmRemindType") || Application.OpenForms[i].Name.Equals("frmRepeatCycle"))
                    {
                        //日程Form
                        if (!((bool)Application.OpenForms[i].Tag))
                        {
                            Application.OpenForms[i].Show();
                        }
                    }
                    else if (Application.OpenForms[i].Name != "frmLogin" && Application.OpenForms[i].Name != "ImagePopup"
                        && Application.OpenForms[i].Name != "FrmTips" && Application.OpenForms[i].Name != "frmNotify" && Application.OpenForms[i].Name != "frmUserInfoShow" && Application.OpenForms[i].Name != "FrmStacking" && Application.OpenForms[i].Name != "FrmReConnection" && Application.OpenForms[i].Name != "frmSettings")
                    {
                        Application.OpenForms[i].Show();
                    }
                }

                IMPPManager.Instance.frmMain.notifyIcon.Visible = true;

                if (IMPPManager.Instance.frmLock != null)
                {
                    IMPPManager.Instance.frmLock.Hide();
                    this.txtPwd.Text = "";
                }

                // This clears the flag that frmLock_Activated sets, marking the program as
                // unlocked.
                IMPPManager.Instance.frmLockFlag = false;

                if (!ChatRecoverManager.Execute)
                {
                    // The flag is set before recovery runs, so later unlocks skip it.
                    ChatRecoverManager.Execute = true;
                    ChatRecoverManager.RecoverPosition();
                }

            }
        }

        private void frmLock_Activated(object sender, EventArgs e)
        {
            IMPPManager.Instance.frmLockFlag = true;
        }

        private void imgLoadding_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse presses on the logo, the panel and the label are passed to the base form's
            // handler, as if they were made on the form itself.
            base.MouseDownUpdateForm(this,e);
        }

        private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            base.MouseDownUpdateForm(this, e);
        }

        private void skinLabel1_MouseDown(object sender, MouseEventArgs e)
        {
            base.MouseDownUpdateForm(this, e);
        }

        private void frmLock_Paint(object sender, PaintEventArgs e)
        {
            Point p = new Point();
            p.X = (this.Width / 2) - 30;
            p.Y = 73;
            // The logo is drawn at 60 by 60, centred horizontally at Y 73, with a local image used
            // when no configured logo is set.
            if (imgLoadding.Image != null)
            {
                e.Graphics.DrawImage(imgLoadding.Image, p.X, p.Y, 60, 60);
            }
            else
            {
                e.Graphics.DrawImage(ResManager<Image>.LocalImage("sys_Logo_BackImg"), p.X, p.Y, 60, 60);
            }
        }

    }
}
