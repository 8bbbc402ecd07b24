namespace IMPP.Client.Business.UserRegistration
{
    partial class UserRegistration
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private IMPP.UI.SkinControl.SkinPanel skinPanel;
        private IMPP.UI.SkinControl.SkinWaterTextBox skinTxtboxUser;
        private IMPP.UI.SkinControl.SkinWaterTextBox skinTxtboxPassword;
        private IMPP.UI.SkinControl.SkinWaterTextBox skinTxtboxphone;
        private IMPP.UI.SkinControl.SkinLabel skinLabel3;
        private IMPP.UI.SkinControl.SkinLabel skinLabel2;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinRadioButton RbtnMan;
        private IMPP.UI.SkinControl.SkinLabel skinLabel4;
        private IMPP.UI.SkinControl.SkinRadioButton RbtnWoman;
        private IMPP.UI.SkinControl.SkinLabel skinLabel5;
        private IMPP.UI.SkinControl.SkinLabel skinLblPrompt;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtCode;
        private IMPP.UI.SkinControl.SkinCheckBox skinCkBoxAgreement;
        private IMPP.UI.SkinControl.SkinLabel skinLabel7;
        private IMPP.UI.SkinControl.SkinCode CodeImg;
        private IMPP.UI.SkinControl.SkinPictureBox PicPhone;
        private IMPP.UI.SkinControl.SkinPictureBox PicCode;
        private IMPP.UI.SkinControl.SkinPictureBox PicPassword;
        private IMPP.UI.SkinControl.SkinPictureBox PicUser;
        private System.Windows.Forms.Button BtnRegistered;
        private System.Windows.Forms.Timer timerClose;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRegistration));
            this.skinPanel = new IMPP.UI.SkinControl.SkinPanel();
            this.BtnRegistered = new System.Windows.Forms.Button();
            this.PicUser = new IMPP.UI.SkinControl.SkinPictureBox();
            this.PicPhone = new IMPP.UI.SkinControl.SkinPictureBox();
            this.PicCode = new IMPP.UI.SkinControl.SkinPictureBox();
            this.PicPassword = new IMPP.UI.SkinControl.SkinPictureBox();
            this.CodeImg = new IMPP.UI.SkinControl.SkinCode();
            this.skinCkBoxAgreement = new IMPP.UI.SkinControl.SkinCheckBox();
            this.RbtnWoman = new IMPP.UI.SkinControl.SkinRadioButton();
            this.RbtnMan = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinLabel7 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLblPrompt = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel5 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel4 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.txtCode = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinTxtboxPassword = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinTxtboxphone = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinTxtboxUser = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.skinPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPassword)).BeginInit();
            this.SuspendLayout();
            // 
            // skinPanel
            // 
            this.skinPanel.BackColor = System.Drawing.Color.White;
            this.skinPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel.Controls.Add(this.BtnRegistered);
            this.skinPanel.Controls.Add(this.PicUser);
            this.skinPanel.Controls.Add(this.PicPhone);
            this.skinPanel.Controls.Add(this.PicCode);
            this.skinPanel.Controls.Add(this.PicPassword);
            this.skinPanel.Controls.Add(this.CodeImg);
            this.skinPanel.Controls.Add(this.skinCkBoxAgreement);
            this.skinPanel.Controls.Add(this.RbtnWoman);
            this.skinPanel.Controls.Add(this.RbtnMan);
            this.skinPanel.Controls.Add(this.skinLabel7);
            this.skinPanel.Controls.Add(this.skinLblPrompt);
            this.skinPanel.Controls.Add(this.skinLabel5);
            this.skinPanel.Controls.Add(this.skinLabel4);
            this.skinPanel.Controls.Add(this.skinLabel3);
            this.skinPanel.Controls.Add(this.skinLabel2);
            this.skinPanel.Controls.Add(this.skinLabel1);
            this.skinPanel.Controls.Add(this.txtCode);
            this.skinPanel.Controls.Add(this.skinTxtboxPassword);
            this.skinPanel.Controls.Add(this.skinTxtboxphone);
            this.skinPanel.Controls.Add(this.skinTxtboxUser);
            this.skinPanel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel.DownBack = null;
            this.skinPanel.Location = new System.Drawing.Point(1, 30);
            this.skinPanel.MouseBack = null;
            this.skinPanel.Name = "skinPanel";
            this.skinPanel.NormlBack = null;
            this.skinPanel.Size = new System.Drawing.Size(412, 380);
            this.skinPanel.TabIndex = 0;
            this.skinPanel.TabStop = true;
            this.skinPanel.Tag = "";
            // 
            // BtnRegistered
            // 
            this.BtnRegistered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(184)))), ((int)(((byte)(160)))));
            this.BtnRegistered.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnRegistered.FlatAppearance.BorderSize = 0;
            this.BtnRegistered.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnRegistered.ForeColor = System.Drawing.Color.White;
            this.BtnRegistered.Location = new System.Drawing.Point(62, 276);
            this.BtnRegistered.Name = "BtnRegistered";
            this.BtnRegistered.Size = new System.Drawing.Size(292, 38);
            this.BtnRegistered.TabIndex = 0;
            this.BtnRegistered.Text = "注册";
            this.BtnRegistered.UseVisualStyleBackColor = false;
            this.BtnRegistered.Click += new System.EventHandler(this.BtnRegistered_Click);
            // 
            // PicUser
            // 
            this.PicUser.BackColor = System.Drawing.Color.Transparent;
            this.PicUser.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.PicUser.Location = new System.Drawing.Point(374, 69);
            this.PicUser.Name = "PicUser";
            this.PicUser.Size = new System.Drawing.Size(15, 15);
            this.PicUser.TabIndex = 7;
            this.PicUser.TabStop = false;
            this.PicUser.Visible = false;
            // 
            // PicPhone
            // 
            this.PicPhone.BackColor = System.Drawing.Color.Transparent;
            this.PicPhone.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.PicPhone.Location = new System.Drawing.Point(374, 25);
            this.PicPhone.Name = "PicPhone";
            this.PicPhone.Size = new System.Drawing.Size(15, 15);
            this.PicPhone.TabIndex = 7;
            this.PicPhone.TabStop = false;
            this.PicPhone.Visible = false;
            // 
            // PicCode
            // 
            this.PicCode.BackColor = System.Drawing.Color.Transparent;
            this.PicCode.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.PicCode.Location = new System.Drawing.Point(374, 200);
            this.PicCode.Name = "PicCode";
            this.PicCode.Size = new System.Drawing.Size(15, 15);
            this.PicCode.TabIndex = 7;
            this.PicCode.TabStop = false;
            this.PicCode.Visible = false;
            // 
            // PicPassword
            // 
            this.PicPassword.BackColor = System.Drawing.Color.Transparent;
            this.PicPassword.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.PicPassword.Location = new System.Drawing.Point(374, 113);
            this.PicPassword.Name = "PicPassword";
            this.PicPassword.Size = new System.Drawing.Size(15, 15);
            this.PicPassword.TabIndex = 7;
            this.PicPassword.TabStop = false;
            this.PicPassword.Visible = false;
            // 
            // CodeImg
            // 
            this.CodeImg.CodeImg = ((System.Drawing.Image)(resources.GetObject("CodeImg.CodeImg")));
            this.CodeImg.CodeStr = "BS4K";
            this.CodeImg.Color_BackGround = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(254)))), ((int)(((byte)(236))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(248)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(250)))), ((int)(((byte)(246))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))))};
            this.CodeImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CodeImg.Location = new System.Drawing.Point(293, 195);
            this.CodeImg.Name = "CodeImg";
            this.CodeImg.Size = new System.Drawing.Size(75, 25);
            this.CodeImg.TabIndex = 6;
            this.CodeImg.Text = "skinCode2";
            this.CodeImg.VcArray = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "A",
        "B",
        "C",
        "D",
        "E",
        "F",
        "G",
        "H",
        "J",
        "K",
        "M",
        "N",
        "P",
        "Q",
        "R",
        "S",
        "T",
        "U",
        "V",
        "W",
        "X",
        "Y",
        "Z"};
            // 
            // skinCkBoxAgreement
            // 
            this.skinCkBoxAgreement.AutoSize = true;
            this.skinCkBoxAgreement.BackColor = System.Drawing.Color.Transparent;
            this.skinCkBoxAgreement.Checked = true;
            this.skinCkBoxAgreement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.skinCkBoxAgreement.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinCkBoxAgreement.DownBack = ((System.Drawing.Image)(resources.GetObject("skinCkBoxAgreement.DownBack")));
            this.skinCkBoxAgreement.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinCkBoxAgreement.Location = new System.Drawing.Point(94, 333);
            this.skinCkBoxAgreement.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinCkBoxAgreement.MouseBack")));
            this.skinCkBoxAgreement.Name = "skinCkBoxAgreement";
            this.skinCkBoxAgreement.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinCkBoxAgreement.NormlBack")));
            this.skinCkBoxAgreement.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("skinCkBoxAgreement.SelectedDownBack")));
            this.skinCkBoxAgreement.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("skinCkBoxAgreement.SelectedMouseBack")));
            this.skinCkBoxAgreement.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("skinCkBoxAgreement.SelectedNormlBack")));
            this.skinCkBoxAgreement.Size = new System.Drawing.Size(15, 14);
            this.skinCkBoxAgreement.TabIndex = 7;
            this.skinCkBoxAgreement.UseVisualStyleBackColor = false;
            this.skinCkBoxAgreement.Visible = false;
            // 
            // RbtnWoman
            // 
            this.RbtnWoman.AutoSize = true;
            this.RbtnWoman.BackColor = System.Drawing.Color.Transparent;
            this.RbtnWoman.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.RbtnWoman.DownBack = ((System.Drawing.Image)(resources.GetObject("RbtnWoman.DownBack")));
            this.RbtnWoman.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RbtnWoman.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.RbtnWoman.LightEffect = false;
            this.RbtnWoman.Location = new System.Drawing.Point(155, 154);
            this.RbtnWoman.MouseBack = ((System.Drawing.Image)(resources.GetObject("RbtnWoman.MouseBack")));
            this.RbtnWoman.Name = "RbtnWoman";
            this.RbtnWoman.NormlBack = ((System.Drawing.Image)(resources.GetObject("RbtnWoman.NormlBack")));
            this.RbtnWoman.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("RbtnWoman.SelectedDownBack")));
            this.RbtnWoman.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("RbtnWoman.SelectedMouseBack")));
            this.RbtnWoman.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("RbtnWoman.SelectedNormlBack")));
            this.RbtnWoman.Size = new System.Drawing.Size(42, 21);
            this.RbtnWoman.TabIndex = 5;
            this.RbtnWoman.TabStop = true;
            this.RbtnWoman.Text = " 女";
            this.RbtnWoman.UseVisualStyleBackColor = false;
            this.RbtnWoman.CheckedChanged += new System.EventHandler(this.RbtnWoman_CheckedChanged);
            // 
            // RbtnMan
            // 
            this.RbtnMan.AutoSize = true;
            this.RbtnMan.BackColor = System.Drawing.Color.Transparent;
            this.RbtnMan.Checked = true;
            this.RbtnMan.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.RbtnMan.DownBack = ((System.Drawing.Image)(resources.GetObject("RbtnMan.DownBack")));
            this.RbtnMan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RbtnMan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.RbtnMan.LightEffect = false;
            this.RbtnMan.Location = new System.Drawing.Point(95, 154);
            this.RbtnMan.MouseBack = ((System.Drawing.Image)(resources.GetObject("RbtnMan.MouseBack")));
            this.RbtnMan.Name = "RbtnMan";
            this.RbtnMan.NormlBack = ((System.Drawing.Image)(resources.GetObject("RbtnMan.NormlBack")));
            this.RbtnMan.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("RbtnMan.SelectedDownBack")));
            this.RbtnMan.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("RbtnMan.SelectedMouseBack")));
            this.RbtnMan.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("RbtnMan.SelectedNormlBack")));
            this.RbtnMan.Size = new System.Drawing.Size(42, 21);
            this.RbtnMan.TabIndex = 4;
            this.RbtnMan.TabStop = true;
            this.RbtnMan.Text = " 男";
            this.RbtnMan.UseVisualStyleBackColor = false;
            this.RbtnMan.CheckedChanged += new System.EventHandler(this.RbtnMan_CheckedChanged);
            // 
            // skinLabel7
            // 
            this.skinLabel7.AutoSize = true;
            this.skinLabel7.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel7.BorderColor = System.Drawing.Color.White;
            this.skinLabel7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel7.Location = new System.Drawing.Point(114, 331);
            this.skinLabel7.Name = "skinLabel7";
            this.skinLabel7.Size = new System.Drawing.Size(212, 17);
            this.skinLabel7.TabIndex = 1;
            this.skinLabel7.Text = "我已阅读并同意示例平台的《用户协议》";
            this.skinLabel7.Visible = false;
            // 
            // skinLblPrompt
            // 
            this.skinLblPrompt.BackColor = System.Drawing.Color.Transparent;
            this.skinLblPrompt.BorderColor = System.Drawing.Color.White;
            this.skinLblPrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLblPrompt.ForeColor = System.Drawing.Color.Red;
            this.skinLblPrompt.Location = new System.Drawing.Point(114, 247);
            this.skinLblPrompt.Name = "skinLblPrompt";
            this.skinLblPrompt.Size = new System.Drawing.Size(187, 17);
            this.skinLblPrompt.TabIndex = 1;
            this.skinLblPrompt.Text = "手机号已被注册,请输入其他号码 !";
            this.skinLblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.skinLblPrompt.Visible = false;
            // 
            // skinLabel5
            // 
            this.skinLabel5.AutoSize = true;
            this.skinLabel5.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel5.BorderColor = System.Drawing.Color.White;
            this.skinLabel5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel5.Location = new System.Drawing.Point(36, 198);
            this.skinLabel5.Name = "skinLabel5";
            this.skinLabel5.Size = new System.Drawing.Size(56, 17);
            this.skinLabel5.TabIndex = 1;
            this.skinLabel5.Text = "验证码：";
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel4.Location = new System.Drawing.Point(36, 156);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(44, 17);
            this.skinLabel4.TabIndex = 1;
            this.skinLabel4.Text = "性别：";
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.Location = new System.Drawing.Point(36, 113);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(44, 17);
            this.skinLabel3.TabIndex = 1;
            this.skinLabel3.Text = "密码：";
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.Location = new System.Drawing.Point(36, 25);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(44, 17);
            this.skinLabel2.TabIndex = 0;
            this.skinLabel2.Text = "帐号：";
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.Location = new System.Drawing.Point(36, 69);
            this.skinLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(44, 17);
            this.skinLabel1.TabIndex = 1;
            this.skinLabel1.Text = "姓名：";
            // 
            // txtCode
            // 
            this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.ForeColor = System.Drawing.Color.Black;
            this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtCode.Location = new System.Drawing.Point(95, 195);
            this.txtCode.MaxLength = 15;
            this.txtCode.Multiline = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(193, 25);
            this.txtCode.TabIndex = 6;
            this.txtCode.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtCode.WaterText = "请输入验证码";
            this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress);
            // 
            // skinTxtboxPassword
            // 
            this.skinTxtboxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinTxtboxPassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinTxtboxPassword.ForeColor = System.Drawing.Color.Black;
            this.skinTxtboxPassword.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinTxtboxPassword.Location = new System.Drawing.Point(95, 109);
            this.skinTxtboxPassword.MaxLength = 15;
            this.skinTxtboxPassword.Multiline = false;
            this.skinTxtboxPassword.Name = "skinTxtboxPassword";
            this.skinTxtboxPassword.Size = new System.Drawing.Size(273, 25);
            this.skinTxtboxPassword.TabIndex = 3;
            this.skinTxtboxPassword.UseSystemPasswordChar = true;
            this.skinTxtboxPassword.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTxtboxPassword.WaterText = "请输入密码";
            this.skinTxtboxPassword.TextChanged += new System.EventHandler(this.skinTxtboxPassword_TextChanged);
            this.skinTxtboxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxtboxPassword_KeyPress);
            // 
            // skinTxtboxphone
            // 
            this.skinTxtboxphone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinTxtboxphone.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinTxtboxphone.ForeColor = System.Drawing.Color.Black;
            this.skinTxtboxphone.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinTxtboxphone.Location = new System.Drawing.Point(95, 21);
            this.skinTxtboxphone.MaxLength = 11;
            this.skinTxtboxphone.Multiline = true;
            this.skinTxtboxphone.Name = "skinTxtboxphone";
            this.skinTxtboxphone.Size = new System.Drawing.Size(273, 25);
            this.skinTxtboxphone.TabIndex = 1;
            this.skinTxtboxphone.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTxtboxphone.WaterText = "请输入11位手机号";
            this.skinTxtboxphone.TextChanged += new System.EventHandler(this.skinTxtboxphone_TextChanged);
            this.skinTxtboxphone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxtboxphone_KeyPress);
            // 
            // skinTxtboxUser
            // 
            this.skinTxtboxUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinTxtboxUser.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinTxtboxUser.ForeColor = System.Drawing.Color.Black;
            this.skinTxtboxUser.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinTxtboxUser.Location = new System.Drawing.Point(95, 65);
            this.skinTxtboxUser.MaxLength = 10;
            this.skinTxtboxUser.Multiline = true;
            this.skinTxtboxUser.Name = "skinTxtboxUser";
            this.skinTxtboxUser.Size = new System.Drawing.Size(273, 25);
            this.skinTxtboxUser.TabIndex = 2;
            this.skinTxtboxUser.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.skinTxtboxUser.WaterText = "请输入姓名";
            this.skinTxtboxUser.TextChanged += new System.EventHandler(this.skinTxtboxUser_TextChanged);
            this.skinTxtboxUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxtboxUser_KeyPress);
            // 
            // timerClose
            // 
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // UserRegistration
            // 
            this.ClientSize = new System.Drawing.Size(414, 411);
            this.Controls.Add(this.skinPanel);
            this.MaximizeBox = false;
            this.Name = "UserRegistration";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户注册";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserRegistration_FormClosing);
            this.skinPanel.ResumeLayout(false);
            this.skinPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPassword)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
