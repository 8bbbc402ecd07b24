namespace IMPP.Client
{
    partial class frmMain
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLeft = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlHead = new IMPP.UI.SkinControl.SkinPanel();
            this.panelHeadImg = new IMPP.UI.SkinControl.SkinPanel();
            this.lblUserName = new IMPP.UI.SkinControl.SkinLabel();
            this.ucUserStatus1 = new IMPP.Client.control.UCUserStatus();
            this.ucSignature = new IMPP.Client.control.UCSignature();
            this.skinPicBoxWeather = new IMPP.UI.SkinControl.SkinPictureBox();
            this.ucAccount = new IMPP.Client.Business.Account.UCAccount();
            this.ucFuzzyQuery1 = new IMPP.Client.Controls.UCFuzzyQuery();
            this.skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlList = new IMPP.UI.SkinControl.SkinPanel();
            this.UCFastFind1 = new IMPP.Client.UCFastFind();
            this.ucPnlRoster1 = new IMPP.Client.control.UCPnlRoster();
            this.ucPnlWorkGroup1 = new IMPP.Client.control.UCPnlWorkGroup();
            this.ucDepartment1 = new IMPP.Client.control.UCDepartment();
            this.ucRecentChat1 = new IMPP.Client.control.UCRecentChat();
            this.ucAppStore1 = new IMPP.Client.Core.Plugins.Manager.UCAppPanel();
            this.ucQuickStartBar = new IMPP.Client.Core.Plugins.Manager.Controls.UCQuickStartBar();
            this.skinToolStrip1 = new IMPP.UI.SkinControl.SkinToolStrip();
            this.toolDownSystem = new System.Windows.Forms.ToolStripButton();
            this.toolDownMessage = new System.Windows.Forms.ToolStripButton();
            this.toolMessageBox = new System.Windows.Forms.ToolStripLabel();
            this.toolDownSearch = new System.Windows.Forms.ToolStripButton();
            this.toolDownSettings = new System.Windows.Forms.ToolStripButton();
            this.toolDownOpenAudio = new System.Windows.Forms.ToolStripButton();
            this.toolDownOpenVideo = new System.Windows.Forms.ToolStripButton();
            this.toolDownOpenBusiness = new System.Windows.Forms.ToolStripButton();
            this.tsbtn_Contacts = new System.Windows.Forms.ToolStripButton();
            this.pnlRight = new IMPP.UI.SkinControl.SkinPanel();
            this.linkLabelService = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabelServiceTel = new IMPP.UI.SkinControl.SkinLabel();
            this.ucPluginTabControl1 = new IMPP.Client.Core.Plugins.Manager.UCPluginTabControl();
            this.btnDownloadList = new IMPP.UI.SkinControl.SkinButton();
            this.mainMenu = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.menuSwitchUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMailInvitation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuConsole = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNewFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataRecovery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRunState = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.menuOnLine_About = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOnLine_ShowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRunLock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartRaldeRia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOnLine_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorkerDelay = new System.ComponentModel.BackgroundWorker();
            this.pnlLeft.SuspendLayout();
            this.pnlHead.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.skinToolStrip1.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.menuRunState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicBoxWeather)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Controls.Add(this.pnlList);
            this.pnlLeft.Controls.Add(this.ucQuickStartBar);
            this.pnlLeft.Controls.Add(this.skinToolStrip1);
            this.pnlLeft.Controls.Add(this.skinPanel5);
            this.pnlLeft.Controls.Add(this.ucFuzzyQuery1);
            this.pnlLeft.Controls.Add(this.pnlHead);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(1, 24);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(288, 615);
            this.pnlLeft.TabIndex = 0;
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.Transparent;
            this.pnlHead.Controls.Add(this.panelHeadImg);
            this.pnlHead.Controls.Add(this.lblUserName);
            this.pnlHead.Controls.Add(this.ucUserStatus1);
            this.pnlHead.Controls.Add(this.ucSignature);
            this.pnlHead.Controls.Add(this.skinPicBoxWeather);
            this.pnlHead.Controls.Add(this.ucAccount);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new System.Drawing.Size(288, 72);
            this.pnlHead.TabIndex = 0;
            this.pnlHead.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinLabel1_MouseDown);
            // 
            // panelHeadImg
            // 
            this.panelHeadImg.BackColor = System.Drawing.Color.Transparent;
            this.panelHeadImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelHeadImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelHeadImg.Location = new System.Drawing.Point(10, 6);
            this.panelHeadImg.Name = "panelHeadImg";
            this.panelHeadImg.Size = new System.Drawing.Size(56, 56);
            this.panelHeadImg.TabIndex = 0;
            this.panelHeadImg.Click += new System.EventHandler(this.panelHeadImg_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblUserName.Location = new System.Drawing.Point(74, 8);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(0, 22);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Visible = false;
            this.lblUserName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinLabel1_MouseDown);
            // 
            // ucUserStatus1
            // 
            this.ucUserStatus1.Location = new System.Drawing.Point(140, 11);
            this.ucUserStatus1.Name = "ucUserStatus1";
            this.ucUserStatus1.TabIndex = 2;
            // 
            // ucSignature
            // 
            this.ucSignature.BackColor = System.Drawing.Color.Transparent;
            this.ucSignature.Location = new System.Drawing.Point(74, 38);
            this.ucSignature.Name = "ucSignature";
            this.ucSignature.Size = new System.Drawing.Size(150, 20);
            this.ucSignature.TabIndex = 3;
            this.ucSignature.Visible = false;
            // 
            // skinPicBoxWeather
            // 
            this.skinPicBoxWeather.BackColor = System.Drawing.Color.Transparent;
            this.skinPicBoxWeather.Location = new System.Drawing.Point(234, 10);
            this.skinPicBoxWeather.Name = "skinPicBoxWeather";
            this.skinPicBoxWeather.Size = new System.Drawing.Size(44, 44);
            this.skinPicBoxWeather.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.skinPicBoxWeather.TabIndex = 4;
            this.skinPicBoxWeather.TabStop = false;
            this.skinPicBoxWeather.Visible = false;
            this.skinPicBoxWeather.MouseHover += new System.EventHandler(this.skinPicBoxWeather_MouseHover);
            this.skinPicBoxWeather.MouseLeave += new System.EventHandler(this.skinPicBoxWeather_MouseLeave);
            // 
            // ucAccount
            // 
            this.ucAccount.BackColor = System.Drawing.Color.Transparent;
            this.ucAccount.Location = new System.Drawing.Point(208, 10);
            this.ucAccount.Name = "ucAccount";
            this.ucAccount.Size = new System.Drawing.Size(76, 50);
            this.ucAccount.TabIndex = 5;
            this.ucAccount.Visible = false;
            // 
            // ucFuzzyQuery1
            // 
            this.ucFuzzyQuery1.BackColor = System.Drawing.Color.White;
            this.ucFuzzyQuery1.ChatList = this.UCFastFind1;
            this.ucFuzzyQuery1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucFuzzyQuery1.Location = new System.Drawing.Point(0, 72);
            this.ucFuzzyQuery1.Name = "ucFuzzyQuery1";
            this.ucFuzzyQuery1.Size = new System.Drawing.Size(288, 28);
            this.ucFuzzyQuery1.TabIndex = 1;
            this.ucFuzzyQuery1.Visible = false;
            // 
            // skinPanel5
            // 
            this.skinPanel5.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel5.Location = new System.Drawing.Point(0, 100);
            this.skinPanel5.Name = "skinPanel5";
            this.skinPanel5.Size = new System.Drawing.Size(288, 34);
            this.skinPanel5.TabIndex = 2;
            this.skinPanel5.Paint += new System.Windows.Forms.PaintEventHandler(this.skinPanel5_Paint);
            this.skinPanel5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPanel5_MouseClick);
            this.skinPanel5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.skinPanel5_MouseMove);
            this.skinPanel5.MouseLeave += new System.EventHandler(this.skinPanel5_MouseLeave);
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.White;
            this.pnlList.Controls.Add(this.UCFastFind1);
            this.pnlList.Controls.Add(this.ucRecentChat1);
            this.pnlList.Controls.Add(this.ucPnlRoster1);
            this.pnlList.Controls.Add(this.ucPnlWorkGroup1);
            this.pnlList.Controls.Add(this.ucDepartment1);
            this.pnlList.Controls.Add(this.ucAppStore1);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 134);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(288, 418);
            this.pnlList.TabIndex = 3;
            // 
            // UCFastFind1
            // 
            this.UCFastFind1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UCFastFind1.Name = "UCFastFind1";
            this.UCFastFind1.TabIndex = 0;
            this.UCFastFind1.Visible = false;
            // 
            // ucRecentChat1
            // 
            this.ucRecentChat1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRecentChat1.Name = "ucRecentChat1";
            this.ucRecentChat1.TabIndex = 1;
            // 
            // ucPnlRoster1
            // 
            this.ucPnlRoster1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPnlRoster1.Name = "ucPnlRoster1";
            this.ucPnlRoster1.TabIndex = 2;
            this.ucPnlRoster1.Visible = false;
            // 
            // ucPnlWorkGroup1
            // 
            this.ucPnlWorkGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPnlWorkGroup1.Name = "ucPnlWorkGroup1";
            this.ucPnlWorkGroup1.TabIndex = 3;
            this.ucPnlWorkGroup1.Visible = false;
            // 
            // ucDepartment1
            // 
            this.ucDepartment1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDepartment1.Name = "ucDepartment1";
            this.ucDepartment1.TabIndex = 4;
            this.ucDepartment1.Visible = false;
            this.ucDepartment1.MouseDoubleClickSelectEvent += new IMPP.Client.Business.RosterContacts.MouseDoubleClickSelectHandler(this.ucDepartment1_MouseDoubleClickSelectEvent);
            // 
            // ucAppStore1
            // 
            this.ucAppStore1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAppStore1.Name = "ucAppStore1";
            this.ucAppStore1.TabIndex = 5;
            this.ucAppStore1.Visible = false;
            // 
            // ucQuickStartBar
            // 
            this.ucQuickStartBar.BackColor = System.Drawing.Color.Transparent;
            this.ucQuickStartBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucQuickStartBar.Name = "ucQuickStartBar";
            this.ucQuickStartBar.Size = new System.Drawing.Size(288, 32);
            this.ucQuickStartBar.TabIndex = 4;
            this.ucQuickStartBar.Visible = false;
            // 
            // skinToolStrip1
            // 
            this.skinToolStrip1.AutoSize = false;
            this.skinToolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.skinToolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.skinToolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.skinToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDownSystem,
            this.toolDownMessage,
            this.toolMessageBox,
            this.toolDownSearch,
            this.toolDownSettings,
            this.toolDownOpenAudio,
            this.toolDownOpenVideo,
            this.tsbtn_Contacts,
            this.toolDownOpenBusiness});
            this.skinToolStrip1.Name = "skinToolStrip1";
            this.skinToolStrip1.Size = new System.Drawing.Size(288, 31);
            this.skinToolStrip1.TabIndex = 5;
            this.skinToolStrip1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinToolStrip1_MouseDown);
            // 
            // toolDownSystem
            // 
            this.toolDownSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownSystem.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_start");
            this.toolDownSystem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownSystem.Name = "toolDownSystem";
            this.toolDownSystem.ToolTipText = "主菜单";
            this.toolDownSystem.Click += new System.EventHandler(this.toolDownSystem_Click);
            // 
            // toolDownMessage
            // 
            this.toolDownMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownMessage.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_messager");
            this.toolDownMessage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownMessage.Name = "toolDownMessage";
            this.toolDownMessage.ToolTipText = "消息管理器";
            this.toolDownMessage.Click += new System.EventHandler(this.toolDownMessage_Click);
            // 
            // toolMessageBox
            // 
            this.toolMessageBox.ForeColor = System.Drawing.Color.Red;
            this.toolMessageBox.Name = "toolMessageBox";
            this.toolMessageBox.ToolTipText = "未读消息";
            // 
            // toolDownSearch
            // 
            this.toolDownSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownSearch.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_search");
            this.toolDownSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownSearch.Name = "toolDownSearch";
            this.toolDownSearch.Text = "查找联系人、工作组";
            this.toolDownSearch.ToolTipText = "查找联系人、工作组";
            this.toolDownSearch.Click += new System.EventHandler(this.toolDownSearch_Click);
            // 
            // toolDownSettings
            // 
            this.toolDownSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownSettings.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_settings");
            this.toolDownSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownSettings.Name = "toolDownSettings";
            this.toolDownSettings.ToolTipText = "系统设置";
            this.toolDownSettings.Click += new System.EventHandler(this.toolDownSettings_Click);
            // 
            // toolDownOpenAudio
            // 
            this.toolDownOpenAudio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownOpenAudio.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_mic");
            this.toolDownOpenAudio.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownOpenAudio.Name = "toolDownOpenAudio";
            this.toolDownOpenAudio.ToolTipText = "多人语音";
            this.toolDownOpenAudio.Visible = false;
            this.toolDownOpenAudio.Click += new System.EventHandler(this.toolDownOpenAudio_Click);
            // 
            // toolDownOpenVideo
            // 
            this.toolDownOpenVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownOpenVideo.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_contacts");
            this.toolDownOpenVideo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownOpenVideo.Name = "toolDownOpenVideo";
            this.toolDownOpenVideo.ToolTipText = "多人视频";
            this.toolDownOpenVideo.Visible = false;
            this.toolDownOpenVideo.Click += new System.EventHandler(this.toolDownOpenVideo_Click);
            // 
            // tsbtn_Contacts
            // 
            this.tsbtn_Contacts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtn_Contacts.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_contacts");
            this.tsbtn_Contacts.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtn_Contacts.Name = "tsbtn_Contacts";
            this.tsbtn_Contacts.ToolTipText = "企业通讯录";
            this.tsbtn_Contacts.Click += new System.EventHandler(this.tsbtn_Contacts_Click);
            // 
            // toolDownOpenBusiness
            // 
            this.toolDownOpenBusiness.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolDownOpenBusiness.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownOpenBusiness.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("tool_main_expand_close");
            this.toolDownOpenBusiness.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDownOpenBusiness.Name = "toolDownOpenBusiness";
            this.toolDownOpenBusiness.ToolTipText = "工作台";
            this.toolDownOpenBusiness.Click += new System.EventHandler(this.toolDownOpenBusiness_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.Controls.Add(this.btnDownloadList);
            this.pnlRight.Controls.Add(this.ucPluginTabControl1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(289, 24);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(0, 615);
            this.pnlRight.TabIndex = 1;
            this.pnlRight.Visible = false;
            // 
            // linkLabelService
            // 
            this.linkLabelService.AutoSize = true;
            this.linkLabelService.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.linkLabelService.Location = new System.Drawing.Point(0, 7);
            this.linkLabelService.Name = "linkLabelService";
            this.linkLabelService.Size = new System.Drawing.Size(56, 17);
            this.linkLabelService.TabIndex = 0;
            this.linkLabelService.Text = "联系客服";
            this.linkLabelService.Visible = false;
            this.linkLabelService.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabelService_MouseClick);
            // 
            // skinLabelServiceTel
            // 
            this.skinLabelServiceTel.AutoSize = true;
            this.skinLabelServiceTel.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelServiceTel.Location = new System.Drawing.Point(0, 7);
            this.skinLabelServiceTel.Name = "skinLabelServiceTel";
            this.skinLabelServiceTel.Size = new System.Drawing.Size(0, 17);
            this.skinLabelServiceTel.TabIndex = 1;
            this.skinLabelServiceTel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinLabelServiceTel_MouseDown);
            // 
            // ucPluginTabControl1
            // 
            this.ucPluginTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucPluginTabControl1.Location = new System.Drawing.Point(0, 30);
            this.ucPluginTabControl1.Name = "ucPluginTabControl1";
            this.ucPluginTabControl1.Size = new System.Drawing.Size(0, 585);
            this.ucPluginTabControl1.TabIndex = 2;
            // 
            // btnDownloadList
            // 
            this.btnDownloadList.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloadList.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("plugins_download_list_down");
            this.btnDownloadList.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDownloadList.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("plugins_download_list_hover");
            this.btnDownloadList.Name = "btnDownloadList";
            this.btnDownloadList.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("plugins_download_list_normal");
            this.btnDownloadList.Size = new System.Drawing.Size(40, 40);
            this.btnDownloadList.TabIndex = 3;
            this.btnDownloadList.UseVisualStyleBackColor = false;
            this.btnDownloadList.Click += new System.EventHandler(this.btnDownloadList_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSwitchUser,
            this.toolStripSeparator1,
            this.ToolStripMenuItem,
            this.menuSettings,
            this.menuMailInvitation,
            this.menuConsole,
            this.toolStripSeparator2,
            this.menuNewFunction,
            this.menuDataRecovery,
            this.menuAbout,
            this.menuLock,
            this.menuExit});
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(161, 236);
            // 
            // menuSwitchUser
            // 
            this.menuSwitchUser.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_SwitchUser");
            this.menuSwitchUser.Name = "menuSwitchUser";
            this.menuSwitchUser.Size = new System.Drawing.Size(160, 22);
            this.menuSwitchUser.Text = "切换用户";
            this.menuSwitchUser.Click += new System.EventHandler(this.menuSwitchUser_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem.Text = "修改密码";
            this.ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_Settings");
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Size = new System.Drawing.Size(160, 22);
            this.menuSettings.Text = "系统设置";
            this.menuSettings.Click += new System.EventHandler(this.menuSettings_Click);
            // 
            // menuMailInvitation
            // 
            this.menuMailInvitation.Name = "menuMailInvitation";
            this.menuMailInvitation.Size = new System.Drawing.Size(160, 22);
            this.menuMailInvitation.Text = "邮件邀请";
            this.menuMailInvitation.Click += new System.EventHandler(this.menuMailInvitation_Click);
            // 
            // menuConsole
            // 
            this.menuConsole.Name = "menuConsole";
            this.menuConsole.Size = new System.Drawing.Size(160, 22);
            this.menuConsole.Text = "后台管理";
            this.menuConsole.Visible = false;
            this.menuConsole.Click += new System.EventHandler(this.menuConsole_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // menuNewFunction
            // 
            this.menuNewFunction.Name = "menuNewFunction";
            this.menuNewFunction.Size = new System.Drawing.Size(160, 22);
            this.menuNewFunction.Text = "新功能介绍";
            this.menuNewFunction.Click += new System.EventHandler(this.menuNewFunction_Click);
            // 
            // menuDataRecovery
            // 
            this.menuDataRecovery.Name = "menuDataRecovery";
            this.menuDataRecovery.Size = new System.Drawing.Size(160, 22);
            this.menuDataRecovery.Text = "数据迁移";
            this.menuDataRecovery.Click += new System.EventHandler(this.menuDataRecovery_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(160, 22);
            this.menuAbout.Text = "关于";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // menuLock
            // 
            this.menuLock.Name = "menuLock";
            this.menuLock.Size = new System.Drawing.Size(160, 22);
            this.menuLock.Text = "锁定";
            this.menuLock.Click += new System.EventHandler(this.menuLock_Click);
            // 
            // menuExit
            // 
            this.menuExit.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Menu_Main_Exit");
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(160, 22);
            this.menuExit.Text = "退出";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuRunState
            // 
            this.menuRunState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOnLine_About,
            this.menuOnLine_ShowMain,
            this.Separator3,
            this.menuRunLock,
            this.menuStartRaldeRia,
            this.menuOnLine_Exit});
            this.menuRunState.Name = "menuRunState";
            this.menuRunState.Size = new System.Drawing.Size(161, 120);
            this.menuRunState.Opening += new System.ComponentModel.CancelEventHandler(this.menuRunState_Opening);
            // 
            // menuOnLine_About
            // 
            this.menuOnLine_About.Name = "menuOnLine_About";
            this.menuOnLine_About.Size = new System.Drawing.Size(160, 22);
            this.menuOnLine_About.Text = "关于";
            this.menuOnLine_About.Click += new System.EventHandler(this.menuOnLine_About_Click);
            // 
            // menuOnLine_ShowMain
            // 
            this.menuOnLine_ShowMain.Name = "menuOnLine_ShowMain";
            this.menuOnLine_ShowMain.Size = new System.Drawing.Size(160, 22);
            this.menuOnLine_ShowMain.Text = "打开主面板";
            this.menuOnLine_ShowMain.Click += new System.EventHandler(this.menuOnLine_ShowMain_Click);
            // 
            // Separator3
            // 
            this.Separator3.Name = "Separator3";
            this.Separator3.Size = new System.Drawing.Size(157, 6);
            // 
            // menuRunLock
            // 
            this.menuRunLock.Name = "menuRunLock";
            this.menuRunLock.Size = new System.Drawing.Size(160, 22);
            this.menuRunLock.Text = "锁定";
            this.menuRunLock.Click += new System.EventHandler(this.menuRunLock_Click);
            // 
            // menuStartRaldeRia
            // 
            this.menuStartRaldeRia.Name = "menuStartRaldeRia";
            this.menuStartRaldeRia.Size = new System.Drawing.Size(160, 22);
            this.menuStartRaldeRia.Text = "桌面助手";
            this.menuStartRaldeRia.Click += new System.EventHandler(this.menuStartRaldeRia_Click);
            // 
            // menuOnLine_Exit
            // 
            this.menuOnLine_Exit.Name = "menuOnLine_Exit";
            this.menuOnLine_Exit.Size = new System.Drawing.Size(160, 22);
            this.menuOnLine_Exit.Text = "退出";
            this.menuOnLine_Exit.Click += new System.EventHandler(this.menuOnLine_Exit_Click);
            // 
            // backgroundWorkerDelay
            // 
            this.backgroundWorkerDelay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDelay_DoWork);
            this.backgroundWorkerDelay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDelay_RunWorkerCompleted);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.CaptionHeight = 24;
            this.ClientSize = new System.Drawing.Size(290, 640);
            this.Controls.Add(this.linkLabelService);
            this.Controls.Add(this.skinLabelServiceTel);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(290, 500);
            this.Name = "frmMain";
            this.Padding = new System.Windows.Forms.Padding(1, 24, 1, 1);
            this.ShowDrawIcon = false;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.SysBottomClick += new IMPP.UI.CCSkinMain.SysBottomEventHandler(this.frmMain_SysBottomClick);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.LocationChanged += new System.EventHandler(this.frmMain_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.skinToolStrip1.ResumeLayout(false);
            this.skinToolStrip1.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.menuRunState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinPicBoxWeather)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        private IMPP.UI.SkinControl.SkinPanel pnlLeft;
        private IMPP.UI.SkinControl.SkinPanel pnlHead;
        private IMPP.UI.SkinControl.SkinPanel panelHeadImg;
        private IMPP.UI.SkinControl.SkinLabel lblUserName;
        private IMPP.Client.control.UCUserStatus ucUserStatus1;
        private IMPP.Client.control.UCSignature ucSignature;
        private IMPP.UI.SkinControl.SkinPictureBox skinPicBoxWeather;
        public IMPP.Client.Business.Account.UCAccount ucAccount;
        private IMPP.Client.Controls.UCFuzzyQuery ucFuzzyQuery1;
        private IMPP.UI.SkinControl.SkinPanel skinPanel5;
        private IMPP.UI.SkinControl.SkinPanel pnlList;
        public IMPP.Client.UCFastFind UCFastFind1;
        public IMPP.Client.control.UCPnlRoster ucPnlRoster1;
        public IMPP.Client.control.UCPnlWorkGroup ucPnlWorkGroup1;
        public IMPP.Client.control.UCDepartment ucDepartment1;
        public IMPP.Client.control.UCRecentChat ucRecentChat1;
        public IMPP.Client.Core.Plugins.Manager.UCAppPanel ucAppStore1;
        private IMPP.Client.Core.Plugins.Manager.Controls.UCQuickStartBar ucQuickStartBar;
        private IMPP.UI.SkinControl.SkinToolStrip skinToolStrip1;
        private System.Windows.Forms.ToolStripButton toolDownSystem;
        private System.Windows.Forms.ToolStripButton toolDownMessage;
        public System.Windows.Forms.ToolStripLabel toolMessageBox;
        private System.Windows.Forms.ToolStripButton toolDownSearch;
        private System.Windows.Forms.ToolStripButton toolDownSettings;
        private System.Windows.Forms.ToolStripButton toolDownOpenAudio;
        private System.Windows.Forms.ToolStripButton toolDownOpenVideo;
        private System.Windows.Forms.ToolStripButton toolDownOpenBusiness;
        private System.Windows.Forms.ToolStripButton tsbtn_Contacts;
        private IMPP.UI.SkinControl.SkinPanel pnlRight;
        private IMPP.UI.SkinControl.SkinLabel linkLabelService;
        private IMPP.UI.SkinControl.SkinLabel skinLabelServiceTel;
        public IMPP.Client.Core.Plugins.Manager.UCPluginTabControl ucPluginTabControl1;
        private IMPP.UI.SkinControl.SkinButton btnDownloadList;
        private IMPP.UI.SkinControl.SkinContextMenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem menuSwitchUser;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuMailInvitation;
        private System.Windows.Forms.ToolStripMenuItem menuConsole;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuNewFunction;
        private System.Windows.Forms.ToolStripMenuItem menuDataRecovery;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuLock;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private IMPP.UI.SkinControl.SkinContextMenuStrip menuRunState;
        private System.Windows.Forms.ToolStripMenuItem menuOnLine_About;
        private System.Windows.Forms.ToolStripMenuItem menuOnLine_ShowMain;
        private System.Windows.Forms.ToolStripSeparator Separator3;
        private System.Windows.Forms.ToolStripMenuItem menuRunLock;
        private System.Windows.Forms.ToolStripMenuItem menuStartRaldeRia;
        private System.Windows.Forms.ToolStripMenuItem menuOnLine_Exit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDelay;
    }
}
