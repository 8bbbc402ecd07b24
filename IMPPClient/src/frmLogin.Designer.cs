namespace IMPP.Client
{
    partial class frmLogin
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.ItemAway = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemImonline = new System.Windows.Forms.ToolStripMenuItem();
            this.menuState = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.toolShow = new System.Windows.Forms.ToolTip(this.components);
            this.menuLogin = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.menuLogin_ShowLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLogin_About = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLogin_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.linkServerSettings = new IMPP.UI.SkinControl.SkinLabel();
            this.skinOK = new IMPP.UI.SkinControl.SkinButton();
            this.lblProductName = new IMPP.UI.SkinControl.SkinLabel();
            this.txtUserTrait = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.txtRiddle = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinUserPanel = new IMPP.UI.SkinControl.SkinPanel();
            this.btnQuickMark = new IMPP.UI.SkinControl.SkinButton();
            this.btnAccount = new IMPP.UI.SkinControl.SkinButton();
            this.pnlChange = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlQuick = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlAccount = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlQuickMark = new System.Windows.Forms.Panel();
            this.pnlQuickMarkBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlInnerBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.webBrowserPic = new System.Windows.Forms.WebBrowser();
            this.lblQuickMarkError = new IMPP.UI.SkinControl.SkinLabel();
            this.picQuickMark = new System.Windows.Forms.PictureBox();
            this.labHint = new System.Windows.Forms.Label();
            this.btnBackToUserPnl = new IMPP.UI.SkinControl.SkinButton();
            this.panelBindTip2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelIP = new System.Windows.Forms.Panel();
            this.picIP = new System.Windows.Forms.PictureBox();
            this.btnIPCancel = new IMPP.UI.SkinControl.SkinButton();
            this.btnIPOK = new IMPP.UI.SkinControl.SkinButton();
            this.skinLine2 = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            this.txtPort = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinPBPort = new IMPP.UI.SkinControl.SkinPictureBox();
            this.txtAddress = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinPBIp = new IMPP.UI.SkinControl.SkinPictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labError = new System.Windows.Forms.Label();
            this.skinLine1 = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            this.txtOrgID = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.chkSavePwd = new IMPP.UI.SkinControl.SkinCheckBox();
            this.chkAutoLogin = new IMPP.UI.SkinControl.SkinCheckBox();
            this.lblBottomLine1 = new IMPP.UI.SkinControl.SkinLabel();
            this.labScanLogin = new IMPP.UI.SkinControl.SkinLabel();
            this.linkFindPassWord = new IMPP.UI.SkinControl.SkinLabel();
            this.lblBottomLine2 = new IMPP.UI.SkinControl.SkinLabel();
            this.linkUserRegister = new IMPP.UI.SkinControl.SkinLabel();
            this.btnQuickMarkShow = new IMPP.UI.SkinControl.SkinButton();
            this.skinState = new IMPP.UI.SkinControl.SkinButton();
            this.skinEnterPanel = new IMPP.UI.SkinControl.SkinPanel();
            this.panelBindTip = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.skinPictureBox2 = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinlblName = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinCancle = new IMPP.UI.SkinControl.SkinButton();
            this.skinLoadPanel = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPBload = new IMPP.UI.SkinControl.SkinPictureBox();
            this.picCompanyLogo = new System.Windows.Forms.PictureBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.menuState.SuspendLayout();
            this.menuLogin.SuspendLayout();
            this.skinUserPanel.SuspendLayout();
            this.pnlChange.SuspendLayout();
            this.pnlQuickMark.SuspendLayout();
            this.pnlQuickMarkBorder.SuspendLayout();
            this.pnlInnerBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQuickMark)).BeginInit();
            this.panelBindTip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBIp)).BeginInit();
            this.skinEnterPanel.SuspendLayout();
            this.panelBindTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox2)).BeginInit();
            this.skinLoadPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompanyLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemAway
            // 
            this.ItemAway.AutoSize = false;
            this.ItemAway.Image = ((System.Drawing.Image)(resources.GetObject("ItemAway.Image")));
            this.ItemAway.Name = "ItemAway";
            this.ItemAway.Size = new System.Drawing.Size(105, 22);
            this.ItemAway.Tag = "离开";
            this.ItemAway.Text = "离开";
            this.ItemAway.Click += new System.EventHandler(this.Item_Click);
            // 
            // ItemImonline
            // 
            this.ItemImonline.AutoSize = false;
            this.ItemImonline.Image = ((System.Drawing.Image)(resources.GetObject("ItemImonline.Image")));
            this.ItemImonline.Name = "ItemImonline";
            this.ItemImonline.Size = new System.Drawing.Size(105, 22);
            this.ItemImonline.Tag = "在线";
            this.ItemImonline.Text = "在线";
            this.ItemImonline.Click += new System.EventHandler(this.Item_Click);
            // 
            // menuState
            // 
            this.menuState.Arrow = System.Drawing.Color.Black;
            this.menuState.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.menuState.BackRadius = 4;
            this.menuState.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.menuState.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.menuState.Fore = System.Drawing.Color.Black;
            this.menuState.HoverFore = System.Drawing.Color.White;
            this.menuState.ImageScalingSize = new System.Drawing.Size(11, 11);
            this.menuState.ItemAnamorphosis = false;
            this.menuState.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.menuState.ItemBorderShow = false;
            this.menuState.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.menuState.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.menuState.ItemRadius = 4;
            this.menuState.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.menuState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItemImonline,
            this.ItemAway});
            this.menuState.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.menuState.Name = "MenuState";
            this.menuState.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.menuState.Size = new System.Drawing.Size(101, 48);
            this.menuState.SkinAllColor = true;
            this.menuState.TitleAnamorphosis = false;
            this.menuState.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.menuState.TitleRadius = 4;
            this.menuState.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // menuLogin
            // 
            this.menuLogin.Arrow = System.Drawing.Color.Black;
            this.menuLogin.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.menuLogin.BackRadius = 4;
            this.menuLogin.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.menuLogin.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.menuLogin.Fore = System.Drawing.Color.Black;
            this.menuLogin.HoverFore = System.Drawing.Color.White;
            this.menuLogin.ItemAnamorphosis = false;
            this.menuLogin.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.menuLogin.ItemBorderShow = false;
            this.menuLogin.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.menuLogin.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.menuLogin.ItemRadius = 4;
            this.menuLogin.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.menuLogin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLogin_ShowLogin,
            this.menuLogin_About,
            this.Separator4,
            this.menuLogin_Exit});
            this.menuLogin.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.menuLogin.Name = "menuLogin";
            this.menuLogin.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.menuLogin.Size = new System.Drawing.Size(149, 76);
            this.menuLogin.SkinAllColor = true;
            this.menuLogin.TitleAnamorphosis = false;
            this.menuLogin.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.menuLogin.TitleRadius = 4;
            this.menuLogin.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.menuLogin.Opening += new System.ComponentModel.CancelEventHandler(this.menuLogin_Opening);
            // 
            // menuLogin_ShowLogin
            // 
            this.menuLogin_ShowLogin.Name = "menuLogin_ShowLogin";
            this.menuLogin_ShowLogin.Size = new System.Drawing.Size(148, 22);
            this.menuLogin_ShowLogin.Text = "隐藏登录窗体";
            this.menuLogin_ShowLogin.Click += new System.EventHandler(this.menuLogin_ShowLogin_Click);
            // 
            // menuLogin_About
            // 
            this.menuLogin_About.Name = "menuLogin_About";
            this.menuLogin_About.Size = new System.Drawing.Size(148, 22);
            this.menuLogin_About.Text = "关于";
            this.menuLogin_About.Visible = false;
            this.menuLogin_About.Click += new System.EventHandler(this.menuLogin_About_Click);
            // 
            // Separator4
            // 
            this.Separator4.Name = "Separator4";
            this.Separator4.Size = new System.Drawing.Size(145, 6);
            // 
            // menuLogin_Exit
            // 
            this.menuLogin_Exit.Name = "menuLogin_Exit";
            this.menuLogin_Exit.Size = new System.Drawing.Size(148, 22);
            this.menuLogin_Exit.Text = "退出";
            this.menuLogin_Exit.Click += new System.EventHandler(this.menuLogin_Exit_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipText = "合创圈——统一协作聚合平台";
            this.notifyIcon.BalloonTipTitle = "合创圈——统一协作聚合平台";
            this.notifyIcon.ContextMenuStrip = this.menuLogin;
            this.notifyIcon.Text = "合创圈——统一协作聚合平台";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            this.notifyIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseMove);
            // 
            // linkServerSettings
            // 
            this.linkServerSettings.AutoSize = true;
            this.linkServerSettings.BackColor = System.Drawing.Color.Transparent;
            this.linkServerSettings.BorderColor = System.Drawing.Color.White;
            this.linkServerSettings.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkServerSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.linkServerSettings.Location = new System.Drawing.Point(7, 354);
            this.linkServerSettings.Name = "linkServerSettings";
            this.linkServerSettings.Size = new System.Drawing.Size(68, 17);
            this.linkServerSettings.TabIndex = 59;
            this.linkServerSettings.Text = "服务器设置";
            this.linkServerSettings.Visible = false;
            this.linkServerSettings.Click += new System.EventHandler(this.linkLabIP_Click);
            this.linkServerSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkLabIP_MouseDown);
            this.linkServerSettings.MouseEnter += new System.EventHandler(this.linkLabIP_MouseEnter);
            this.linkServerSettings.MouseLeave += new System.EventHandler(this.linkLabIP_MouseLeave);
            // 
            // skinOK
            // 
            this.skinOK.BackColor = System.Drawing.Color.Transparent;
            this.skinOK.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.skinOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinOK.DownBack = ((System.Drawing.Image)(resources.GetObject("skinOK.DownBack")));
            this.skinOK.DrawNarrowImage = null;
            this.skinOK.DrawNarrowText = null;
            this.skinOK.DrawRightCircle = false;
            this.skinOK.DrawRightCircleText = null;
            this.skinOK.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.skinOK.EnableMouse = null;
            this.skinOK.ForeColor = System.Drawing.Color.White;
            this.skinOK.ImageSize = new System.Drawing.Size(70, 26);
            this.skinOK.IsShowToolText = false;
            this.skinOK.IsToolText = null;
            this.skinOK.Location = new System.Drawing.Point(29, 217);
            this.skinOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinOK.MouseBack")));
            this.skinOK.Name = "skinOK";
            this.skinOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinOK.NormlBack")));
            this.skinOK.Size = new System.Drawing.Size(213, 38);
            this.skinOK.TabIndex = 0;
            this.skinOK.TabStop = false;
            this.skinOK.Text = "登 录";
            this.skinOK.UseCompatibleTextRendering = true;
            this.skinOK.UseVisualStyleBackColor = false;
            this.skinOK.Click += new System.EventHandler(this.skinOK_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.BorderColor = System.Drawing.Color.White;
            this.lblProductName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProductName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(144)))));
            this.lblProductName.Location = new System.Drawing.Point(58, 324);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(0, 17);
            this.lblProductName.TabIndex = 56;
            this.lblProductName.Visible = false;
            // 
            // txtUserTrait
            // 
            this.txtUserTrait.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.txtUserTrait.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(116)))), ((int)(((byte)(111)))));
            this.txtUserTrait.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserTrait.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtUserTrait.ForeColor = System.Drawing.Color.Black;
            this.txtUserTrait.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtUserTrait.Location = new System.Drawing.Point(73, 102);
            this.txtUserTrait.MaxLength = 50;
            this.txtUserTrait.Multiline = true;
            this.txtUserTrait.Name = "txtUserTrait";
            this.txtUserTrait.Size = new System.Drawing.Size(163, 18);
            this.txtUserTrait.TabIndex = 2;
            this.txtUserTrait.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.txtUserTrait.WaterText = "帐号/邮箱地址/手机号";
            this.txtUserTrait.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserTrait.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserName_KeyDown);
            // 
            // txtRiddle
            // 
            this.txtRiddle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.txtRiddle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(116)))), ((int)(((byte)(111)))));
            this.txtRiddle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRiddle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRiddle.ForeColor = System.Drawing.Color.Black;
            this.txtRiddle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtRiddle.Location = new System.Drawing.Point(73, 153);
            this.txtRiddle.MaxLength = 30;
            this.txtRiddle.Multiline = false;
            this.txtRiddle.Name = "txtRiddle";
            this.txtRiddle.PasswordChar = '*';
            this.txtRiddle.ShortcutsEnabled = false;
            this.txtRiddle.Size = new System.Drawing.Size(163, 18);
            this.txtRiddle.TabIndex = 3;
            this.txtRiddle.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.txtRiddle.WaterText = "密码";
            // 
            // skinUserPanel
            // 
            this.skinUserPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.skinUserPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("skinUserPanel.BackgroundImage")));
            this.skinUserPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinUserPanel.Controls.Add(this.btnQuickMark);
            this.skinUserPanel.Controls.Add(this.btnAccount);
            this.skinUserPanel.Controls.Add(this.pnlChange);
            this.skinUserPanel.Controls.Add(this.pnlQuickMark);
            this.skinUserPanel.Controls.Add(this.panelBindTip2);
            this.skinUserPanel.Controls.Add(this.panelIP);
            this.skinUserPanel.Controls.Add(this.txtRiddle);
            this.skinUserPanel.Controls.Add(this.txtUserTrait);
            this.skinUserPanel.Controls.Add(this.txtOrgID);
            this.skinUserPanel.Controls.Add(this.lblProductName);
            this.skinUserPanel.Controls.Add(this.skinOK);
            this.skinUserPanel.Controls.Add(this.chkSavePwd);
            this.skinUserPanel.Controls.Add(this.chkAutoLogin);
            this.skinUserPanel.Controls.Add(this.linkServerSettings);
            this.skinUserPanel.Controls.Add(this.lblBottomLine1);
            this.skinUserPanel.Controls.Add(this.labScanLogin);
            this.skinUserPanel.Controls.Add(this.linkFindPassWord);
            this.skinUserPanel.Controls.Add(this.lblBottomLine2);
            this.skinUserPanel.Controls.Add(this.linkUserRegister);
            this.skinUserPanel.Controls.Add(this.btnQuickMarkShow);
            this.skinUserPanel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinUserPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinUserPanel.DownBack = null;
            this.skinUserPanel.Location = new System.Drawing.Point(1, 191);
            this.skinUserPanel.MouseBack = null;
            this.skinUserPanel.Name = "skinUserPanel";
            this.skinUserPanel.NormlBack = null;
            this.skinUserPanel.Size = new System.Drawing.Size(268, 378);
            this.skinUserPanel.TabIndex = 0;
            this.skinUserPanel.Visible = false;
            this.skinUserPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
            // 
            // btnQuickMark
            // 
            this.btnQuickMark.BackColor = System.Drawing.Color.Transparent;
            this.btnQuickMark.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnQuickMark.DownBack = ((System.Drawing.Image)(resources.GetObject("btnQuickMark.DownBack")));
            this.btnQuickMark.DrawNarrowImage = null;
            this.btnQuickMark.DrawNarrowText = null;
            this.btnQuickMark.DrawRightCircle = false;
            this.btnQuickMark.DrawRightCircleText = null;
            this.btnQuickMark.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnQuickMark.EnableMouse = null;
            this.btnQuickMark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnQuickMark.IsShowToolText = false;
            this.btnQuickMark.IsToolText = null;
            this.btnQuickMark.Location = new System.Drawing.Point(147, 10);
            this.btnQuickMark.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnQuickMark.MouseBack")));
            this.btnQuickMark.Name = "btnQuickMark";
            this.btnQuickMark.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnQuickMark.NormlBack")));
            this.btnQuickMark.Size = new System.Drawing.Size(75, 20);
            this.btnQuickMark.TabIndex = 50;
            this.btnQuickMark.Text = "扫码登录";
            this.btnQuickMark.UseCompatibleTextRendering = true;
            this.btnQuickMark.UseVisualStyleBackColor = false;
            this.btnQuickMark.Visible = false;
            this.btnQuickMark.Click += new System.EventHandler(this.btnQuickMark_Click);
            // 
            // btnAccount
            // 
            this.btnAccount.BackColor = System.Drawing.Color.Transparent;
            this.btnAccount.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAccount.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAccount.DownBack")));
            this.btnAccount.DrawNarrowImage = null;
            this.btnAccount.DrawNarrowText = null;
            this.btnAccount.DrawRightCircle = false;
            this.btnAccount.DrawRightCircleText = null;
            this.btnAccount.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnAccount.EnableMouse = null;
            this.btnAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnAccount.IsShowToolText = false;
            this.btnAccount.IsToolText = null;
            this.btnAccount.Location = new System.Drawing.Point(51, 10);
            this.btnAccount.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAccount.MouseBack")));
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAccount.NormlBack")));
            this.btnAccount.Size = new System.Drawing.Size(75, 20);
            this.btnAccount.TabIndex = 50;
            this.btnAccount.Text = "帐号登录";
            this.btnAccount.UseCompatibleTextRendering = true;
            this.btnAccount.UseVisualStyleBackColor = false;
            this.btnAccount.Visible = false;
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // pnlChange
            // 
            this.pnlChange.BackColor = System.Drawing.Color.Transparent;
            this.pnlChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlChange.Controls.Add(this.pnlQuick);
            this.pnlChange.Controls.Add(this.pnlAccount);
            this.pnlChange.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlChange.DownBack = null;
            this.pnlChange.Location = new System.Drawing.Point(40, 30);
            this.pnlChange.MouseBack = null;
            this.pnlChange.Name = "pnlChange";
            this.pnlChange.NormlBack = null;
            this.pnlChange.Size = new System.Drawing.Size(192, 2);
            this.pnlChange.TabIndex = 51;
            this.pnlChange.Visible = false;
            // 
            // pnlQuick
            // 
            this.pnlQuick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnlQuick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlQuick.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlQuick.DownBack = null;
            this.pnlQuick.Location = new System.Drawing.Point(96, 0);
            this.pnlQuick.MouseBack = null;
            this.pnlQuick.Name = "pnlQuick";
            this.pnlQuick.NormlBack = null;
            this.pnlQuick.Size = new System.Drawing.Size(96, 2);
            this.pnlQuick.TabIndex = 0;
            // 
            // pnlAccount
            // 
            this.pnlAccount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(201)))), ((int)(((byte)(245)))));
            this.pnlAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlAccount.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlAccount.DownBack = null;
            this.pnlAccount.Location = new System.Drawing.Point(0, 0);
            this.pnlAccount.MouseBack = null;
            this.pnlAccount.Name = "pnlAccount";
            this.pnlAccount.NormlBack = null;
            this.pnlAccount.Size = new System.Drawing.Size(96, 2);
            this.pnlAccount.TabIndex = 0;
            // 
            // pnlQuickMark
            // 
            this.pnlQuickMark.BackColor = System.Drawing.Color.White;
            this.pnlQuickMark.Controls.Add(this.pnlQuickMarkBorder);
            this.pnlQuickMark.Controls.Add(this.labHint);
            this.pnlQuickMark.Controls.Add(this.btnBackToUserPnl);
            this.pnlQuickMark.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlQuickMark.Location = new System.Drawing.Point(0, 35);
            this.pnlQuickMark.Name = "pnlQuickMark";
            this.pnlQuickMark.Size = new System.Drawing.Size(268, 283);
            this.pnlQuickMark.TabIndex = 54;
            this.pnlQuickMark.Visible = false;
            // 
            // pnlQuickMarkBorder
            // 
            this.pnlQuickMarkBorder.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuickMarkBorder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlQuickMarkBorder.BorderShowColor = true;
            this.pnlQuickMarkBorder.Controls.Add(this.pnlInnerBorder);
            this.pnlQuickMarkBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlQuickMarkBorder.DownBack = null;
            this.pnlQuickMarkBorder.Location = new System.Drawing.Point(34, 28);
            this.pnlQuickMarkBorder.Margin = new System.Windows.Forms.Padding(0);
            this.pnlQuickMarkBorder.MouseBack = null;
            this.pnlQuickMarkBorder.Name = "pnlQuickMarkBorder";
            this.pnlQuickMarkBorder.NormlBack = null;
            this.pnlQuickMarkBorder.Size = new System.Drawing.Size(200, 200);
            this.pnlQuickMarkBorder.TabIndex = 54;
            // 
            // pnlInnerBorder
            // 
            this.pnlInnerBorder.BackColor = System.Drawing.Color.Transparent;
            this.pnlInnerBorder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlInnerBorder.BorderShowColor = true;
            this.pnlInnerBorder.Controls.Add(this.webBrowserPic);
            this.pnlInnerBorder.Controls.Add(this.lblQuickMarkError);
            this.pnlInnerBorder.Controls.Add(this.picQuickMark);
            this.pnlInnerBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlInnerBorder.DownBack = null;
            this.pnlInnerBorder.Location = new System.Drawing.Point(1, 1);
            this.pnlInnerBorder.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInnerBorder.MouseBack = null;
            this.pnlInnerBorder.Name = "pnlInnerBorder";
            this.pnlInnerBorder.NormlBack = null;
            this.pnlInnerBorder.Size = new System.Drawing.Size(198, 198);
            this.pnlInnerBorder.TabIndex = 54;
            // 
            // webBrowserPic
            // 
            this.webBrowserPic.Location = new System.Drawing.Point(14, 14);
            this.webBrowserPic.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowserPic.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPic.Name = "webBrowserPic";
            this.webBrowserPic.Size = new System.Drawing.Size(170, 170);
            this.webBrowserPic.TabIndex = 54;
            this.webBrowserPic.Visible = false;
            // 
            // lblQuickMarkError
            // 
            this.lblQuickMarkError.BackColor = System.Drawing.Color.Transparent;
            this.lblQuickMarkError.BorderColor = System.Drawing.Color.White;
            this.lblQuickMarkError.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuickMarkError.Image = ((System.Drawing.Image)(resources.GetObject("lblQuickMarkError.Image")));
            this.lblQuickMarkError.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblQuickMarkError.Location = new System.Drawing.Point(5, 90);
            this.lblQuickMarkError.Margin = new System.Windows.Forms.Padding(0);
            this.lblQuickMarkError.Name = "lblQuickMarkError";
            this.lblQuickMarkError.Size = new System.Drawing.Size(210, 20);
            this.lblQuickMarkError.TabIndex = 55;
            this.lblQuickMarkError.Text = "网络异常，请检查网络后重试！";
            this.lblQuickMarkError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblQuickMarkError.Visible = false;
            // 
            // picQuickMark
            // 
            this.picQuickMark.BackColor = System.Drawing.Color.White;
            this.picQuickMark.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("ipload_2");
            this.picQuickMark.Location = new System.Drawing.Point(14, 14);
            this.picQuickMark.Margin = new System.Windows.Forms.Padding(0);
            this.picQuickMark.Name = "picQuickMark";
            this.picQuickMark.Size = new System.Drawing.Size(170, 170);
            this.picQuickMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picQuickMark.TabIndex = 54;
            this.picQuickMark.TabStop = false;
            // 
            // labHint
            // 
            this.labHint.AutoSize = true;
            this.labHint.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.labHint.Location = new System.Drawing.Point(77, 240);
            this.labHint.Name = "labHint";
            this.labHint.Size = new System.Drawing.Size(116, 17);
            this.labHint.TabIndex = 54;
            this.labHint.Text = "手机合创圈扫码登录";
            this.labHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBackToUserPnl
            // 
            this.btnBackToUserPnl.BackColor = System.Drawing.Color.Transparent;
            this.btnBackToUserPnl.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.btnBackToUserPnl.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnBackToUserPnl.DownBack = ((System.Drawing.Image)(resources.GetObject("btnBackToUserPnl.DownBack")));
            this.btnBackToUserPnl.DrawNarrowImage = null;
            this.btnBackToUserPnl.DrawNarrowText = null;
            this.btnBackToUserPnl.DrawRightCircle = false;
            this.btnBackToUserPnl.DrawRightCircleText = null;
            this.btnBackToUserPnl.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.btnBackToUserPnl.EnableMouse = null;
            this.btnBackToUserPnl.ForeColor = System.Drawing.Color.White;
            this.btnBackToUserPnl.IsShowToolText = false;
            this.btnBackToUserPnl.IsToolText = null;
            this.btnBackToUserPnl.Location = new System.Drawing.Point(28, 281);
            this.btnBackToUserPnl.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnBackToUserPnl.MouseBack")));
            this.btnBackToUserPnl.Name = "btnBackToUserPnl";
            this.btnBackToUserPnl.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnBackToUserPnl.NormlBack")));
            this.btnBackToUserPnl.Size = new System.Drawing.Size(212, 38);
            this.btnBackToUserPnl.TabIndex = 54;
            this.btnBackToUserPnl.Text = "返 回";
            this.btnBackToUserPnl.UseCompatibleTextRendering = true;
            this.btnBackToUserPnl.UseVisualStyleBackColor = false;
            this.btnBackToUserPnl.Visible = false;
            this.btnBackToUserPnl.Click += new System.EventHandler(this.btnBackToUserPnl_Click);
            // 
            // panelBindTip2
            // 
            this.panelBindTip2.BackColor = System.Drawing.Color.Transparent;
            this.panelBindTip2.Controls.Add(this.label5);
            this.panelBindTip2.Controls.Add(this.pictureBox2);
            this.panelBindTip2.Location = new System.Drawing.Point(27, 261);
            this.panelBindTip2.Name = "panelBindTip2";
            this.panelBindTip2.Size = new System.Drawing.Size(203, 37);
            this.panelBindTip2.TabIndex = 68;
            this.panelBindTip2.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(157)))), ((int)(((byte)(238)))));
            this.label5.Location = new System.Drawing.Point(59, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "该设备已通过安全认证";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImageLocation = "";
            this.pictureBox2.Location = new System.Drawing.Point(27, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // panelIP
            // 
            this.panelIP.BackColor = System.Drawing.Color.White;
            this.panelIP.Controls.Add(this.picIP);
            this.panelIP.Controls.Add(this.btnIPCancel);
            this.panelIP.Controls.Add(this.btnIPOK);
            this.panelIP.Controls.Add(this.skinLine2);
            this.panelIP.Controls.Add(this.txtPort);
            this.panelIP.Controls.Add(this.skinPBPort);
            this.panelIP.Controls.Add(this.txtAddress);
            this.panelIP.Controls.Add(this.skinPBIp);
            this.panelIP.Controls.Add(this.label1);
            this.panelIP.Controls.Add(this.label3);
            this.panelIP.Controls.Add(this.label4);
            this.panelIP.Controls.Add(this.labError);
            this.panelIP.Controls.Add(this.skinLine1);
            this.panelIP.Location = new System.Drawing.Point(0, 212);
            this.panelIP.Margin = new System.Windows.Forms.Padding(0);
            this.panelIP.Name = "panelIP";
            this.panelIP.Size = new System.Drawing.Size(267, 166);
            this.panelIP.TabIndex = 57;
            this.panelIP.Visible = false;
            this.panelIP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelIP_MouseDown);
            // 
            // picIP
            // 
            this.picIP.Image = ((System.Drawing.Image)(resources.GetObject("picIP.Image")));
            this.picIP.Location = new System.Drawing.Point(14, 134);
            this.picIP.Name = "picIP";
            this.picIP.Size = new System.Drawing.Size(24, 24);
            this.picIP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picIP.TabIndex = 11;
            this.picIP.TabStop = false;
            this.picIP.Visible = false;
            // 
            // btnIPCancel
            // 
            this.btnIPCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnIPCancel.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.btnIPCancel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnIPCancel.DownBack = ((System.Drawing.Image)(resources.GetObject("btnIPCancel.DownBack")));
            this.btnIPCancel.DrawNarrowImage = null;
            this.btnIPCancel.DrawNarrowText = null;
            this.btnIPCancel.DrawRightCircle = false;
            this.btnIPCancel.DrawRightCircleText = null;
            this.btnIPCancel.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.btnIPCancel.EnableMouse = null;
            this.btnIPCancel.ImageSize = new System.Drawing.Size(70, 26);
            this.btnIPCancel.IsShowToolText = false;
            this.btnIPCancel.IsToolText = null;
            this.btnIPCancel.Location = new System.Drawing.Point(182, 125);
            this.btnIPCancel.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnIPCancel.MouseBack")));
            this.btnIPCancel.Name = "btnIPCancel";
            this.btnIPCancel.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnIPCancel.NormlBack")));
            this.btnIPCancel.Size = new System.Drawing.Size(70, 26);
            this.btnIPCancel.TabIndex = 9;
            this.btnIPCancel.Text = "取消(&C)";
            this.btnIPCancel.UseCompatibleTextRendering = true;
            this.btnIPCancel.UseVisualStyleBackColor = false;
            this.btnIPCancel.Click += new System.EventHandler(this.btnIPCancel_Click);
            // 
            // btnIPOK
            // 
            this.btnIPOK.BackColor = System.Drawing.Color.Transparent;
            this.btnIPOK.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.btnIPOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnIPOK.DownBack = ((System.Drawing.Image)(resources.GetObject("btnIPOK.DownBack")));
            this.btnIPOK.DrawNarrowImage = null;
            this.btnIPOK.DrawNarrowText = null;
            this.btnIPOK.DrawRightCircle = false;
            this.btnIPOK.DrawRightCircleText = null;
            this.btnIPOK.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.btnIPOK.EnableMouse = null;
            this.btnIPOK.ImageSize = new System.Drawing.Size(70, 26);
            this.btnIPOK.IsShowToolText = false;
            this.btnIPOK.IsToolText = null;
            this.btnIPOK.Location = new System.Drawing.Point(102, 125);
            this.btnIPOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnIPOK.MouseBack")));
            this.btnIPOK.Name = "btnIPOK";
            this.btnIPOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnIPOK.NormlBack")));
            this.btnIPOK.Size = new System.Drawing.Size(70, 26);
            this.btnIPOK.TabIndex = 9;
            this.btnIPOK.Text = "确定(&O)";
            this.btnIPOK.UseCompatibleTextRendering = true;
            this.btnIPOK.UseVisualStyleBackColor = false;
            this.btnIPOK.Click += new System.EventHandler(this.btnIPOK_Click);
            // 
            // skinLine2
            // 
            this.skinLine2.BackColor = System.Drawing.Color.Transparent;
            this.skinLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.skinLine2.LineHeight = 1;
            this.skinLine2.Location = new System.Drawing.Point(168, 57);
            this.skinLine2.Name = "skinLine2";
            this.skinLine2.Size = new System.Drawing.Size(84, 2);
            this.skinLine2.TabIndex = 58;
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.txtPort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(116)))), ((int)(((byte)(111)))));
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPort.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPort.ForeColor = System.Drawing.Color.Black;
            this.txtPort.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtPort.Location = new System.Drawing.Point(198, 85);
            this.txtPort.MaxLength = 5;
            this.txtPort.Multiline = true;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(51, 17);
            this.txtPort.TabIndex = 57;
            this.txtPort.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.txtPort.WaterText = "";
            // 
            // skinPBPort
            // 
            this.skinPBPort.BackColor = System.Drawing.Color.Transparent;
            this.skinPBPort.Image = ((System.Drawing.Image)(resources.GetObject("skinPBPort.Image")));
            this.skinPBPort.Location = new System.Drawing.Point(196, 81);
            this.skinPBPort.Name = "skinPBPort";
            this.skinPBPort.Size = new System.Drawing.Size(56, 26);
            this.skinPBPort.TabIndex = 56;
            this.skinPBPort.TabStop = false;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.txtAddress.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(116)))), ((int)(((byte)(111)))));
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAddress.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAddress.ForeColor = System.Drawing.Color.Black;
            this.txtAddress.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtAddress.Location = new System.Drawing.Point(49, 85);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(102, 16);
            this.txtAddress.TabIndex = 55;
            this.txtAddress.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.txtAddress.WaterText = "";
            // 
            // skinPBIp
            // 
            this.skinPBIp.BackColor = System.Drawing.Color.Transparent;
            this.skinPBIp.Image = ((System.Drawing.Image)(resources.GetObject("skinPBIp.Image")));
            this.skinPBIp.Location = new System.Drawing.Point(44, 81);
            this.skinPBIp.Name = "skinPBIp";
            this.skinPBIp.Size = new System.Drawing.Size(112, 26);
            this.skinPBIp.TabIndex = 54;
            this.skinPBIp.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(99, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "服务器设置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(11, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "地址";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(164, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "端口";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labError
            // 
            this.labError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labError.Location = new System.Drawing.Point(11, 110);
            this.labError.Name = "labError";
            this.labError.Size = new System.Drawing.Size(246, 19);
            this.labError.TabIndex = 10;
            // 
            // skinLine1
            // 
            this.skinLine1.BackColor = System.Drawing.Color.Transparent;
            this.skinLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.skinLine1.LineHeight = 1;
            this.skinLine1.Location = new System.Drawing.Point(13, 57);
            this.skinLine1.Name = "skinLine1";
            this.skinLine1.Size = new System.Drawing.Size(83, 2);
            this.skinLine1.TabIndex = 49;
            // 
            // txtOrgID
            // 
            this.txtOrgID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.txtOrgID.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(116)))), ((int)(((byte)(111)))));
            this.txtOrgID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOrgID.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtOrgID.ForeColor = System.Drawing.Color.Black;
            this.txtOrgID.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtOrgID.Location = new System.Drawing.Point(73, 54);
            this.txtOrgID.MaxLength = 50;
            this.txtOrgID.Multiline = true;
            this.txtOrgID.Name = "txtOrgID";
            this.txtOrgID.Size = new System.Drawing.Size(163, 18);
            this.txtOrgID.TabIndex = 1;
            this.txtOrgID.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.txtOrgID.WaterText = "机构代码";
            this.txtOrgID.Leave += new System.EventHandler(this.txtOrgID_Leave);
            // 
            // chkSavePwd
            // 
            this.chkSavePwd.AutoSize = true;
            this.chkSavePwd.BackColor = System.Drawing.Color.Transparent;
            this.chkSavePwd.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.chkSavePwd.DownBack = null;
            this.chkSavePwd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkSavePwd.ForeColor = System.Drawing.Color.Black;
            this.chkSavePwd.Location = new System.Drawing.Point(28, 188);
            this.chkSavePwd.MouseBack = null;
            this.chkSavePwd.Name = "chkSavePwd";
            this.chkSavePwd.NormlBack = null;
            this.chkSavePwd.SelectedDownBack = null;
            this.chkSavePwd.SelectedMouseBack = null;
            this.chkSavePwd.SelectedNormlBack = null;
            this.chkSavePwd.Size = new System.Drawing.Size(75, 21);
            this.chkSavePwd.TabIndex = 4;
            this.chkSavePwd.TabStop = false;
            this.chkSavePwd.Text = "记住密码";
            this.chkSavePwd.UseVisualStyleBackColor = false;
            this.chkSavePwd.CheckedChanged += new System.EventHandler(this.chkSavePwd_CheckedChanged);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.chkAutoLogin.DownBack = null;
            this.chkAutoLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkAutoLogin.ForeColor = System.Drawing.Color.Black;
            this.chkAutoLogin.Location = new System.Drawing.Point(174, 188);
            this.chkAutoLogin.MouseBack = null;
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.NormlBack = null;
            this.chkAutoLogin.SelectedDownBack = null;
            this.chkAutoLogin.SelectedMouseBack = null;
            this.chkAutoLogin.SelectedNormlBack = null;
            this.chkAutoLogin.Size = new System.Drawing.Size(75, 21);
            this.chkAutoLogin.TabIndex = 5;
            this.chkAutoLogin.TabStop = false;
            this.chkAutoLogin.Text = "自动登录";
            this.chkAutoLogin.UseVisualStyleBackColor = false;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // lblBottomLine1
            // 
            this.lblBottomLine1.AutoSize = true;
            this.lblBottomLine1.BackColor = System.Drawing.Color.Transparent;
            this.lblBottomLine1.BorderColor = System.Drawing.Color.White;
            this.lblBottomLine1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBottomLine1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.lblBottomLine1.Location = new System.Drawing.Point(73, 354);
            this.lblBottomLine1.Name = "lblBottomLine1";
            this.lblBottomLine1.Size = new System.Drawing.Size(11, 17);
            this.lblBottomLine1.TabIndex = 53;
            this.lblBottomLine1.Text = "|";
            this.lblBottomLine1.Visible = false;
            // 
            // labScanLogin
            // 
            this.labScanLogin.AutoSize = true;
            this.labScanLogin.BackColor = System.Drawing.Color.Transparent;
            this.labScanLogin.BorderColor = System.Drawing.Color.White;
            this.labScanLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labScanLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.labScanLogin.Location = new System.Drawing.Point(191, 263);
            this.labScanLogin.Name = "labScanLogin";
            this.labScanLogin.Size = new System.Drawing.Size(56, 17);
            this.labScanLogin.TabIndex = 54;
            this.labScanLogin.Text = "扫码登录";
            this.labScanLogin.Visible = false;
            this.labScanLogin.Click += new System.EventHandler(this.labScanLogin_Click);
            this.labScanLogin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labScanLogin_MouseDown);
            this.labScanLogin.MouseEnter += new System.EventHandler(this.labScanLogin_MouseEnter);
            this.labScanLogin.MouseLeave += new System.EventHandler(this.labScanLogin_MouseLeave);
            // 
            // linkFindPassWord
            // 
            this.linkFindPassWord.AutoSize = true;
            this.linkFindPassWord.BackColor = System.Drawing.Color.Transparent;
            this.linkFindPassWord.BorderColor = System.Drawing.Color.White;
            this.linkFindPassWord.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkFindPassWord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.linkFindPassWord.Location = new System.Drawing.Point(82, 354);
            this.linkFindPassWord.Name = "linkFindPassWord";
            this.linkFindPassWord.Size = new System.Drawing.Size(56, 17);
            this.linkFindPassWord.TabIndex = 65;
            this.linkFindPassWord.Text = "找回密码";
            this.linkFindPassWord.Visible = false;
            this.linkFindPassWord.Click += new System.EventHandler(this.linkFindPassWord_Click);
            this.linkFindPassWord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkFindPassWord_MouseDown);
            this.linkFindPassWord.MouseEnter += new System.EventHandler(this.linkFindPassWord_MouseEnter);
            this.linkFindPassWord.MouseLeave += new System.EventHandler(this.linkFindPassWord_MouseLeave);
            // 
            // lblBottomLine2
            // 
            this.lblBottomLine2.AutoSize = true;
            this.lblBottomLine2.BackColor = System.Drawing.Color.Transparent;
            this.lblBottomLine2.BorderColor = System.Drawing.Color.White;
            this.lblBottomLine2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBottomLine2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.lblBottomLine2.Location = new System.Drawing.Point(137, 354);
            this.lblBottomLine2.Name = "lblBottomLine2";
            this.lblBottomLine2.Size = new System.Drawing.Size(11, 17);
            this.lblBottomLine2.TabIndex = 53;
            this.lblBottomLine2.Text = "|";
            this.lblBottomLine2.Visible = false;
            // 
            // linkUserRegister
            // 
            this.linkUserRegister.AutoSize = true;
            this.linkUserRegister.BackColor = System.Drawing.Color.Transparent;
            this.linkUserRegister.BorderColor = System.Drawing.Color.White;
            this.linkUserRegister.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkUserRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.linkUserRegister.Location = new System.Drawing.Point(147, 354);
            this.linkUserRegister.Name = "linkUserRegister";
            this.linkUserRegister.Size = new System.Drawing.Size(56, 17);
            this.linkUserRegister.TabIndex = 66;
            this.linkUserRegister.Text = "用户注册";
            this.linkUserRegister.Visible = false;
            this.linkUserRegister.Click += new System.EventHandler(this.linkLabRegistered_Click);
            this.linkUserRegister.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkLabRegistered_MouseDown);
            this.linkUserRegister.MouseEnter += new System.EventHandler(this.linkLabRegistered_MouseEnter);
            this.linkUserRegister.MouseLeave += new System.EventHandler(this.linkLabRegistered_MouseLeave);
            // 
            // btnQuickMarkShow
            // 
            this.btnQuickMarkShow.BackColor = System.Drawing.Color.Transparent;
            this.btnQuickMarkShow.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.btnQuickMarkShow.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnQuickMarkShow.DownBack = ((System.Drawing.Image)(resources.GetObject("btnQuickMarkShow.DownBack")));
            this.btnQuickMarkShow.DrawNarrowImage = null;
            this.btnQuickMarkShow.DrawNarrowText = null;
            this.btnQuickMarkShow.DrawRightCircle = false;
            this.btnQuickMarkShow.DrawRightCircleText = null;
            this.btnQuickMarkShow.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.btnQuickMarkShow.EnableMouse = null;
            this.btnQuickMarkShow.IsShowToolText = false;
            this.btnQuickMarkShow.IsToolText = null;
            this.btnQuickMarkShow.Location = new System.Drawing.Point(236, 350);
            this.btnQuickMarkShow.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnQuickMarkShow.MouseBack")));
            this.btnQuickMarkShow.Name = "btnQuickMarkShow";
            this.btnQuickMarkShow.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnQuickMarkShow.NormlBack")));
            this.btnQuickMarkShow.Size = new System.Drawing.Size(22, 22);
            this.btnQuickMarkShow.TabIndex = 67;
            this.btnQuickMarkShow.TabStop = false;
            this.btnQuickMarkShow.UseCompatibleTextRendering = true;
            this.btnQuickMarkShow.UseVisualStyleBackColor = false;
            this.btnQuickMarkShow.Visible = false;
            this.btnQuickMarkShow.Click += new System.EventHandler(this.btnQuickMarkShow_Click);
            // 
            // skinState
            // 
            this.skinState.BackColor = System.Drawing.Color.Transparent;
            this.skinState.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(159)))), ((int)(((byte)(215)))));
            this.skinState.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.skinState.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinState.DownBack = null;
            this.skinState.DrawNarrowImage = null;
            this.skinState.DrawNarrowText = null;
            this.skinState.DrawRightCircle = false;
            this.skinState.DrawRightCircleText = null;
            this.skinState.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.skinState.EnableMouse = null;
            this.skinState.ForeColor = System.Drawing.Color.Black;
            this.skinState.Image = ((System.Drawing.Image)(resources.GetObject("skinState.Image")));
            this.skinState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinState.ImageSize = new System.Drawing.Size(14, 14);
            this.skinState.IsShowToolText = false;
            this.skinState.IsToolText = null;
            this.skinState.Location = new System.Drawing.Point(105, 145);
            this.skinState.Margin = new System.Windows.Forms.Padding(0);
            this.skinState.MouseBack = null;
            this.skinState.Name = "skinState";
            this.skinState.NormlBack = null;
            this.skinState.Size = new System.Drawing.Size(55, 24);
            this.skinState.TabIndex = 0;
            this.skinState.TabStop = false;
            this.skinState.Tag = "";
            this.skinState.Text = "在线";
            this.skinState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.skinState.UseCompatibleTextRendering = true;
            this.skinState.UseVisualStyleBackColor = false;
            this.skinState.Click += new System.EventHandler(this.skinState_Click);
            // 
            // skinEnterPanel
            // 
            this.skinEnterPanel.BackColor = System.Drawing.Color.White;
            this.skinEnterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinEnterPanel.Controls.Add(this.panelBindTip);
            this.skinEnterPanel.Controls.Add(this.skinPictureBox2);
            this.skinEnterPanel.Controls.Add(this.skinlblName);
            this.skinEnterPanel.Controls.Add(this.skinLabel3);
            this.skinEnterPanel.Controls.Add(this.skinCancle);
            this.skinEnterPanel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinEnterPanel.DownBack = null;
            this.skinEnterPanel.Location = new System.Drawing.Point(1, 191);
            this.skinEnterPanel.MouseBack = null;
            this.skinEnterPanel.Name = "skinEnterPanel";
            this.skinEnterPanel.NormlBack = null;
            this.skinEnterPanel.Size = new System.Drawing.Size(268, 378);
            this.skinEnterPanel.TabIndex = 47;
            this.skinEnterPanel.Visible = false;
            this.skinEnterPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel2_MouseDown);
            // 
            // panelBindTip
            // 
            this.panelBindTip.BackColor = System.Drawing.Color.Transparent;
            this.panelBindTip.Controls.Add(this.label2);
            this.panelBindTip.Controls.Add(this.pictureBox1);
            this.panelBindTip.Location = new System.Drawing.Point(29, 322);
            this.panelBindTip.Name = "panelBindTip";
            this.panelBindTip.Size = new System.Drawing.Size(212, 33);
            this.panelBindTip.TabIndex = 53;
            this.panelBindTip.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(157)))), ((int)(((byte)(238)))));
            this.label2.Location = new System.Drawing.Point(59, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "该设备已通过安全认证";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImageLocation = "";
            this.pictureBox1.Location = new System.Drawing.Point(27, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // skinPictureBox2
            // 
            this.skinPictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox2.Image")));
            this.skinPictureBox2.Location = new System.Drawing.Point(80, 149);
            this.skinPictureBox2.Name = "skinPictureBox2";
            this.skinPictureBox2.Size = new System.Drawing.Size(108, 8);
            this.skinPictureBox2.TabIndex = 52;
            this.skinPictureBox2.TabStop = false;
            // 
            // skinlblName
            // 
            this.skinlblName.AutoSize = true;
            this.skinlblName.BackColor = System.Drawing.Color.Transparent;
            this.skinlblName.BorderColor = System.Drawing.Color.White;
            this.skinlblName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinlblName.Location = new System.Drawing.Point(93, 96);
            this.skinlblName.Name = "skinlblName";
            this.skinlblName.Size = new System.Drawing.Size(0, 17);
            this.skinlblName.TabIndex = 50;
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinLabel3.Location = new System.Drawing.Point(110, 119);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(56, 17);
            this.skinLabel3.TabIndex = 51;
            this.skinLabel3.Text = "正在登录";
            // 
            // skinCancle
            // 
            this.skinCancle.BackColor = System.Drawing.Color.Transparent;
            this.skinCancle.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Norml;
            this.skinCancle.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinCancle.DownBack = ((System.Drawing.Image)(resources.GetObject("skinCancle.DownBack")));
            this.skinCancle.DrawNarrowImage = null;
            this.skinCancle.DrawNarrowText = null;
            this.skinCancle.DrawRightCircle = false;
            this.skinCancle.DrawRightCircleText = null;
            this.skinCancle.DrawType = IMPP.UI.SkinControl.DrawStyle.Norml;
            this.skinCancle.EnableMouse = null;
            this.skinCancle.ForeColor = System.Drawing.Color.White;
            this.skinCancle.IsShowToolText = false;
            this.skinCancle.IsToolText = null;
            this.skinCancle.Location = new System.Drawing.Point(29, 189);
            this.skinCancle.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinCancle.MouseBack")));
            this.skinCancle.Name = "skinCancle";
            this.skinCancle.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinCancle.NormlBack")));
            this.skinCancle.Size = new System.Drawing.Size(212, 38);
            this.skinCancle.TabIndex = 0;
            this.skinCancle.Text = "取 消";
            this.skinCancle.UseCompatibleTextRendering = true;
            this.skinCancle.UseVisualStyleBackColor = false;
            this.skinCancle.Visible = false;
            this.skinCancle.Click += new System.EventHandler(this.skinCancle_Click);
            // 
            // skinLoadPanel
            // 
            this.skinLoadPanel.BackColor = System.Drawing.Color.White;
            this.skinLoadPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinLoadPanel.Controls.Add(this.skinPBload);
            this.skinLoadPanel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinLoadPanel.DownBack = null;
            this.skinLoadPanel.Location = new System.Drawing.Point(1, 191);
            this.skinLoadPanel.MouseBack = null;
            this.skinLoadPanel.Name = "skinLoadPanel";
            this.skinLoadPanel.NormlBack = null;
            this.skinLoadPanel.Size = new System.Drawing.Size(268, 375);
            this.skinLoadPanel.TabIndex = 48;
            this.skinLoadPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinLoadPanel_MouseDown);
            // 
            // skinPBload
            // 
            this.skinPBload.BackColor = System.Drawing.Color.Transparent;
            this.skinPBload.Image = ((System.Drawing.Image)(resources.GetObject("skinPBload.Image")));
            this.skinPBload.Location = new System.Drawing.Point(60, 90);
            this.skinPBload.Name = "skinPBload";
            this.skinPBload.Size = new System.Drawing.Size(150, 40);
            this.skinPBload.TabIndex = 0;
            this.skinPBload.TabStop = false;
            // 
            // picCompanyLogo
            // 
            this.picCompanyLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picCompanyLogo.BackColor = System.Drawing.Color.Transparent;
            this.picCompanyLogo.Location = new System.Drawing.Point(97, 58);
            this.picCompanyLogo.Name = "picCompanyLogo";
            this.picCompanyLogo.Size = new System.Drawing.Size(60, 61);
            this.picCompanyLogo.TabIndex = 49;
            this.picCompanyLogo.TabStop = false;
            this.picCompanyLogo.Visible = false;
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 100;
            // 
            // frmLogin
            // 
            this.AcceptButton = this.skinOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BorderPalace = null;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(270, 570);
            this.CloseBoxSize = new System.Drawing.Size(24, 24);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseNormlBack")));
            this.Controls.Add(this.picCompanyLogo);
            this.Controls.Add(this.skinState);
            this.Controls.Add(this.skinEnterPanel);
            this.Controls.Add(this.skinUserPanel);
            this.Controls.Add(this.skinLoadPanel);
            this.MaxDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxDownBack")));
            this.MaximizeBox = false;
            this.MaxMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxMouseBack")));
            this.MaxNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxNormlBack")));
            this.MaxSize = new System.Drawing.Size(24, 24);
            this.MiniDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniDownBack")));
            this.MiniMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniMouseBack")));
            this.MinimumSize = new System.Drawing.Size(270, 570);
            this.MiniNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniNormlBack")));
            this.MiniSize = new System.Drawing.Size(24, 24);
            this.Name = "frmLogin";
            this.Padding = new System.Windows.Forms.Padding(1, 224, 1, 1);
            this.Radius = 1;
            this.RestoreDownBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreDownBack")));
            this.RestoreMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreMouseBack")));
            this.RestoreNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreNormlBack")));
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleColor = System.Drawing.Color.Black;
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLogin_FormClosed);
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmLogin_Paint);
            this.menuState.ResumeLayout(false);
            this.menuLogin.ResumeLayout(false);
            this.skinUserPanel.ResumeLayout(false);
            this.skinUserPanel.PerformLayout();
            this.pnlChange.ResumeLayout(false);
            this.pnlQuickMark.ResumeLayout(false);
            this.pnlQuickMark.PerformLayout();
            this.pnlQuickMarkBorder.ResumeLayout(false);
            this.pnlInnerBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picQuickMark)).EndInit();
            this.panelBindTip2.ResumeLayout(false);
            this.panelBindTip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelIP.ResumeLayout(false);
            this.panelIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBIp)).EndInit();
            this.skinEnterPanel.ResumeLayout(false);
            this.skinEnterPanel.PerformLayout();
            this.panelBindTip.ResumeLayout(false);
            this.panelBindTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox2)).EndInit();
            this.skinLoadPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinPBload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompanyLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
