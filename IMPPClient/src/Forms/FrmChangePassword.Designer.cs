namespace IMPP.Client.Forms
{
    partial class FrmChangePassword
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChangePassword));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLine1 = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            this.skinLabel7 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel6 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel5 = new IMPP.UI.SkinControl.SkinLabel();
            this.txtRepeatNewPassword = new IMPP.Client.control.UCTextBox();
            this.txtNewPassword = new IMPP.Client.control.UCTextBox();
            this.txtOldPassword = new IMPP.Client.control.UCTextBox();
            this.labRepeatPassword = new IMPP.UI.SkinControl.SkinLabel();
            this.labNewPassword = new IMPP.UI.SkinControl.SkinLabel();
            this.labOldPassword = new IMPP.UI.SkinControl.SkinLabel();
            this.btnKeep = new IMPP.UI.SkinControl.SkinButton();
            this.skinLabel4 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.labID = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel1.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.Controls.Add(this.txtRepeatNewPassword);
            this.skinPanel1.Controls.Add(this.txtNewPassword);
            this.skinPanel1.Controls.Add(this.txtOldPassword);
            this.skinPanel1.Controls.Add(this.labRepeatPassword);
            this.skinPanel1.Controls.Add(this.labNewPassword);
            this.skinPanel1.Controls.Add(this.labOldPassword);
            this.skinPanel1.Controls.Add(this.btnKeep);
            this.skinPanel1.Controls.Add(this.skinLabel4);
            this.skinPanel1.Controls.Add(this.skinLabel3);
            this.skinPanel1.Controls.Add(this.skinLabel2);
            this.skinPanel1.Controls.Add(this.labID);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(515, 320);
            this.skinPanel1.TabIndex = 0;
            this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.CausesValidation = false;
            this.skinPanel2.Controls.Add(this.skinLine1);
            this.skinPanel2.Controls.Add(this.skinLabel7);
            this.skinPanel2.Controls.Add(this.skinLabel6);
            this.skinPanel2.Controls.Add(this.skinLabel5);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 162);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(515, 112);
            this.skinPanel2.TabIndex = 9;
            this.skinPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel2_MouseDown);
            // 
            // skinLine1
            // 
            this.skinLine1.BackColor = System.Drawing.Color.Transparent;
            this.skinLine1.LineColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.skinLine1.LineHeight = 1;
            this.skinLine1.Location = new System.Drawing.Point(19, 36);
            this.skinLine1.Name = "skinLine1";
            this.skinLine1.Size = new System.Drawing.Size(476, 10);
            this.skinLine1.TabIndex = 1;
            // 
            // skinLabel7
            // 
            this.skinLabel7.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel7.BorderColor = System.Drawing.Color.White;
            this.skinLabel7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel7.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel7.Location = new System.Drawing.Point(19, 76);
            this.skinLabel7.Name = "skinLabel7";
            this.skinLabel7.Size = new System.Drawing.Size(504, 17);
            this.skinLabel7.TabIndex = 0;
            this.skinLabel7.Text = "● 为您的信息安全考虑，请设置高强度密码，包含：大写字母，小写字母，数字，特殊字符。";
            // 
            // skinLabel6
            // 
            this.skinLabel6.AutoSize = true;
            this.skinLabel6.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel6.BorderColor = System.Drawing.Color.White;
            this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel6.Location = new System.Drawing.Point(19, 55);
            this.skinLabel6.Name = "skinLabel6";
            this.skinLabel6.Size = new System.Drawing.Size(123, 17);
            this.skinLabel6.TabIndex = 0;
            this.skinLabel6.Text = "● 密码最小长度为8位";
            // 
            // skinLabel5
            // 
            this.skinLabel5.AutoSize = true;
            this.skinLabel5.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel5.BorderColor = System.Drawing.Color.White;
            this.skinLabel5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel5.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel5.Location = new System.Drawing.Point(19, 12);
            this.skinLabel5.Name = "skinLabel5";
            this.skinLabel5.Size = new System.Drawing.Size(80, 17);
            this.skinLabel5.TabIndex = 0;
            this.skinLabel5.Text = "密码强度建议";
            // 
            // txtRepeatNewPassword
            // 
            this.txtRepeatNewPassword.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRepeatNewPassword.Location = new System.Drawing.Point(102, 113);
            this.txtRepeatNewPassword.MaxLength = 20;
            this.txtRepeatNewPassword.Name = "txtRepeatNewPassword";
            this.txtRepeatNewPassword.PasswordChar = '●';
            this.txtRepeatNewPassword.Size = new System.Drawing.Size(192, 26);
            this.txtRepeatNewPassword.TabIndex = 2;
            this.txtRepeatNewPassword.TextChanged += new System.EventHandler(this.TxtRepeatNewPassword_TextChanged);
            this.txtRepeatNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Password_KeyPress);
            this.txtRepeatNewPassword.Leave += new System.EventHandler(this.TxtRepeatNewPassword_Leave);
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNewPassword.Location = new System.Drawing.Point(102, 80);
            this.txtNewPassword.MaxLength = 20;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '●';
            this.txtNewPassword.Size = new System.Drawing.Size(192, 26);
            this.txtNewPassword.TabIndex = 1;
            this.txtNewPassword.TextChanged += new System.EventHandler(this.txtNewPassword_TextChanged);
            this.txtNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Password_KeyPress);
            this.txtNewPassword.Leave += new System.EventHandler(this.TxtNewPassword_Leave);
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOldPassword.Location = new System.Drawing.Point(102, 47);
            this.txtOldPassword.MaxLength = 20;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '●';
            this.txtOldPassword.Size = new System.Drawing.Size(192, 26);
            this.txtOldPassword.TabIndex = 0;
            this.txtOldPassword.TextChanged += new System.EventHandler(this.TxtOldPassword_TextChanged);
            this.txtOldPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Password_KeyPress);
            // 
            // labRepeatPassword
            // 
            this.labRepeatPassword.BackColor = System.Drawing.Color.Transparent;
            this.labRepeatPassword.BorderColor = System.Drawing.Color.White;
            this.labRepeatPassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labRepeatPassword.ForeColor = System.Drawing.Color.Red;
            this.labRepeatPassword.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labRepeatPassword.Location = new System.Drawing.Point(298, 117);
            this.labRepeatPassword.Name = "labRepeatPassword";
            this.labRepeatPassword.Size = new System.Drawing.Size(147, 17);
            this.labRepeatPassword.TabIndex = 7;
            this.labRepeatPassword.Text = "两次密码输入不一致";
            // 
            // labNewPassword
            // 
            this.labNewPassword.BackColor = System.Drawing.Color.Transparent;
            this.labNewPassword.BorderColor = System.Drawing.Color.White;
            this.labNewPassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labNewPassword.ForeColor = System.Drawing.Color.Red;
            this.labNewPassword.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labNewPassword.Location = new System.Drawing.Point(298, 84);
            this.labNewPassword.Name = "labNewPassword";
            this.labNewPassword.Size = new System.Drawing.Size(220, 17);
            this.labNewPassword.TabIndex = 6;
            this.labNewPassword.Text = "密码长度不能小于8个字符";
            // 
            // labOldPassword
            // 
            this.labOldPassword.BackColor = System.Drawing.Color.Transparent;
            this.labOldPassword.BorderColor = System.Drawing.Color.White;
            this.labOldPassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labOldPassword.ForeColor = System.Drawing.Color.Red;
            this.labOldPassword.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labOldPassword.Location = new System.Drawing.Point(298, 50);
            this.labOldPassword.Name = "labOldPassword";
            this.labOldPassword.Size = new System.Drawing.Size(147, 21);
            this.labOldPassword.TabIndex = 5;
            this.labOldPassword.Text = "请输入旧密码";
            // 
            // btnKeep
            // 
            this.btnKeep.BackColor = System.Drawing.Color.Transparent;
            this.btnKeep.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnKeep.DownBack = ((System.Drawing.Image)(resources.GetObject("btnKeep.DownBack")));
            this.btnKeep.DrawNarrowImage = null;
            this.btnKeep.DrawNarrowText = null;
            this.btnKeep.DrawRightCircle = false;
            this.btnKeep.DrawRightCircleText = null;
            this.btnKeep.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnKeep.EnableMouse = null;
            this.btnKeep.ForeColor = System.Drawing.Color.Black;
            this.btnKeep.IsShowToolText = false;
            this.btnKeep.IsToolText = null;
            this.btnKeep.Location = new System.Drawing.Point(434, 284);
            this.btnKeep.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnKeep.MouseBack")));
            this.btnKeep.Name = "btnKeep";
            this.btnKeep.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnKeep.NormlBack")));
            this.btnKeep.Size = new System.Drawing.Size(70, 26);
            this.btnKeep.TabIndex = 4;
            this.btnKeep.Text = "保存";
            this.btnKeep.UseCompatibleTextRendering = true;
            this.btnKeep.UseVisualStyleBackColor = false;
            this.btnKeep.Click += new System.EventHandler(this.BtnKeep_Click);
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel4.Location = new System.Drawing.Point(18, 117);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(75, 17);
            this.skinLabel4.TabIndex = 0;
            this.skinLabel4.Text = "重复新密码 :";
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel3.Location = new System.Drawing.Point(42, 84);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(51, 17);
            this.skinLabel3.TabIndex = 0;
            this.skinLabel3.Text = "新密码 :";
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel2.Location = new System.Drawing.Point(42, 51);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(51, 17);
            this.skinLabel2.TabIndex = 0;
            this.skinLabel2.Text = "旧密码 :";
            // 
            // labID
            // 
            this.labID.AutoSize = true;
            this.labID.BackColor = System.Drawing.Color.Transparent;
            this.labID.BorderColor = System.Drawing.Color.White;
            this.labID.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labID.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.labID.Location = new System.Drawing.Point(99, 21);
            this.labID.Name = "labID";
            this.labID.Size = new System.Drawing.Size(100, 17);
            this.labID.TabIndex = 0;
            this.labID.Text = " 帐号                ";
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel1.Location = new System.Drawing.Point(54, 21);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(39, 17);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = "帐号 :";
            // 
            // FrmChangePassword
            // 
            this.ClientSize = new System.Drawing.Size(517, 351);
            this.Controls.Add(this.skinPanel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(517, 351);
            this.MinimumSize = new System.Drawing.Size(517, 351);
            this.Name = "FrmChangePassword";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmChangePassword_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmChangePassword_FormClosed);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinLabel skinLabel4;
        private IMPP.UI.SkinControl.SkinLabel skinLabel3;
        private IMPP.UI.SkinControl.SkinLabel skinLabel2;
        private IMPP.UI.SkinControl.SkinLabel labID;
        private IMPP.UI.SkinControl.SkinButton btnKeep;
        private IMPP.UI.SkinControl.SkinLabel labRepeatPassword;
        private IMPP.UI.SkinControl.SkinLabel labNewPassword;
        private IMPP.UI.SkinControl.SkinLabel labOldPassword;
        private IMPP.Client.control.UCTextBox txtOldPassword;
        private IMPP.Client.control.UCTextBox txtRepeatNewPassword;
        private IMPP.Client.control.UCTextBox txtNewPassword;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinLabel skinLabel5;
        private IMPP.UI.SkinControl.SkinLine.SkinLine skinLine1;
        private IMPP.UI.SkinControl.SkinLabel skinLabel7;
        private IMPP.UI.SkinControl.SkinLabel skinLabel6;
    }
}
