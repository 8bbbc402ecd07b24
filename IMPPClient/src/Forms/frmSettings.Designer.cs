using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Forms
{
	/// <summary>
	/// 系统设置
	/// </summary>
	public partial class frmSettings : CCSkinMain
	{
		#region 窗体设计器生成的代码
		/// <summary>
		/// Builds all six settings tabs; event handlers bind here, so renaming a handler breaks
		/// wiring.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
			this.skinTabControl1 = new IMPP.UI.SkinControl.SkinTabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pnlTabpage = new System.Windows.Forms.Panel();
			this.pnlRaldeRiaSet = new IMPP.UI.SkinControl.SkinPanel();
			this.skinlblRaldeRiaSet = new IMPP.UI.SkinControl.SkinLabel();
			this.cBoxWinAutoRun = new IMPP.UI.SkinControl.SkinCheckBox();
			this.cBoxShowWorkbench = new IMPP.UI.SkinControl.SkinCheckBox();
			this.skinlblEnterSet = new IMPP.UI.SkinControl.SkinLabel();
			this.skinLabel6 = new IMPP.UI.SkinControl.SkinLabel();
			this.cBoxExitPromptBox = new IMPP.UI.SkinControl.SkinCheckBox();
			this.cBoxMinHide = new IMPP.UI.SkinControl.SkinCheckBox();
			this.skinLabel7 = new IMPP.UI.SkinControl.SkinLabel();
			this.cBoxExitWindow = new IMPP.UI.SkinControl.SkinRadioButton();
			this.cBoxExitSet = new IMPP.UI.SkinControl.SkinRadioButton();
			this.cBoxLeaveStatusEnable = new IMPP.UI.SkinControl.SkinCheckBox();
			this.skinLabel8 = new IMPP.UI.SkinControl.SkinLabel();
			this.cBoxAutoLogin = new IMPP.UI.SkinControl.SkinCheckBox();
			this.txtLeaveStatusTime = new IMPP.UI.SkinControl.SkinNumericUpDown();
			this.coboxState = new IMPP.UI.SkinControl.SkinComboBox();
			this.skinlblPanelSet = new IMPP.UI.SkinControl.SkinLabel();
			this.skinlblStateSet = new IMPP.UI.SkinControl.SkinLabel();
			this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
			this.coboxEnterState = new IMPP.UI.SkinControl.SkinComboBox();
			this.cBoxRecoverChat = new IMPP.UI.SkinControl.SkinCheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
			this.skinLabel23 = new IMPP.UI.SkinControl.SkinLabel();
			this.rbtnLockShotHotKey2 = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnLockShotHotKey = new IMPP.UI.SkinControl.SkinRadioButton();
			this.comBoxLockShotHotKey = new IMPP.UI.SkinControl.SkinComboBox();
			this.skinLabel16 = new IMPP.UI.SkinControl.SkinLabel();
			this.skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
			this.skinLabel22 = new IMPP.UI.SkinControl.SkinLabel();
			this.rbtnMegShotHotKey2 = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnMegShotHotKey = new IMPP.UI.SkinControl.SkinRadioButton();
			this.comBoxMegShotHotKey = new IMPP.UI.SkinControl.SkinComboBox();
			this.skinLabel14 = new IMPP.UI.SkinControl.SkinLabel();
			this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
			this.skinLabel21 = new IMPP.UI.SkinControl.SkinLabel();
			this.rbtnScreenShotHotKey2 = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnScreenShotHotKey = new IMPP.UI.SkinControl.SkinRadioButton();
			this.comBoxScreenShotHotKey = new IMPP.UI.SkinControl.SkinComboBox();
			this.skinLabel11 = new IMPP.UI.SkinControl.SkinLabel();
			this.skinlblLockSystem = new IMPP.UI.SkinControl.SkinLabel();
			this.skinlblGetMessage = new IMPP.UI.SkinControl.SkinLabel();
			this.skinlblCutScreen = new IMPP.UI.SkinControl.SkinLabel();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel6 = new System.Windows.Forms.Panel();
			this.skinButton6 = new IMPP.UI.SkinControl.SkinButton();
			this.chk_All = new IMPP.UI.SkinControl.SkinCheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.skinTxtSystem = new IMPP.UI.SkinControl.SkinWaterTextBox();
			this.skinSystemSound = new IMPP.UI.SkinControl.SkinButton();
			this.skinTxtAudioVideo = new IMPP.UI.SkinControl.SkinWaterTextBox();
			this.skinButton3 = new IMPP.UI.SkinControl.SkinButton();
			this.label21 = new System.Windows.Forms.Label();
			this.skinButton10 = new IMPP.UI.SkinControl.SkinButton();
			this.skinButton12 = new IMPP.UI.SkinControl.SkinButton();
			this.skinAudioVideoSound = new IMPP.UI.SkinControl.SkinButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.skinButton5 = new IMPP.UI.SkinControl.SkinButton();
			this.label15 = new System.Windows.Forms.Label();
			this.skinGroupSound = new IMPP.UI.SkinControl.SkinButton();
			this.skinButton2 = new IMPP.UI.SkinControl.SkinButton();
			this.skinTxtGroup = new IMPP.UI.SkinControl.SkinWaterTextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.skinButton4 = new IMPP.UI.SkinControl.SkinButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.skinTxtPerson = new IMPP.UI.SkinControl.SkinWaterTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.skinlblSoundSet = new IMPP.UI.SkinControl.SkinLabel();
			this.label14 = new System.Windows.Forms.Label();
			this.skinPersonSound = new IMPP.UI.SkinControl.SkinButton();
			this.skinButton1 = new IMPP.UI.SkinControl.SkinButton();
			this.lblHideAudioVideo = new System.Windows.Forms.Label();
			this.lblHidePerson = new System.Windows.Forms.Label();
			this.lblHideSystem = new System.Windows.Forms.Label();
			this.lblHideGroup = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.skinPanel6 = new IMPP.UI.SkinControl.SkinPanel();
			this.txtSendFilePath = new IMPP.UI.SkinControl.SkinWaterTextBox();
			this.txtSendFileSize = new IMPP.UI.SkinControl.SkinTextBox();
			this.skinlblSetFile = new IMPP.UI.SkinControl.SkinLabel();
			this.cBoxSendFileConf = new IMPP.UI.SkinControl.SkinCheckBox();
			this.skinLabel4 = new IMPP.UI.SkinControl.SkinLabel();
			this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
			this.btnManageDirectory = new IMPP.UI.SkinControl.SkinButton();
			this.btnChangeDirectory = new IMPP.UI.SkinControl.SkinButton();
			this.skinLabel10 = new IMPP.UI.SkinControl.SkinLabel();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.skinlblSound = new IMPP.UI.SkinControl.SkinLabel();
			this.skinlblScreen = new IMPP.UI.SkinControl.SkinLabel();
			this.trackSpeaker = new IMPP.UI.SkinControl.SkinTrackBar();
			this.trackMic = new IMPP.UI.SkinControl.SkinTrackBar();
			this.cmbCameraDevice = new IMPP.UI.SkinControl.SkinComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.skinPictureBox2 = new IMPP.UI.SkinControl.SkinPictureBox();
			this.skinPictureBox1 = new IMPP.UI.SkinControl.SkinPictureBox();
			this.label22 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.skinPanel12 = new IMPP.UI.SkinControl.SkinPanel();
			this.BtnRecMsgShowNum = new IMPP.UI.SkinControl.SkinRadioButton();
			this.BtnRecMsgReminder = new IMPP.UI.SkinControl.SkinRadioButton();
			this.BtnRecMsgPopup = new IMPP.UI.SkinControl.SkinRadioButton();
			this.skinLabel13 = new IMPP.UI.SkinControl.SkinLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.skinPanel11 = new IMPP.UI.SkinControl.SkinPanel();
			this.BtnNeedCheckingGroup = new IMPP.UI.SkinControl.SkinRadioButton();
			this.BtnPermitAny = new IMPP.UI.SkinControl.SkinRadioButton();
			this.skinLabel12 = new IMPP.UI.SkinControl.SkinLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.sknLblLoadContacts = new IMPP.UI.SkinControl.SkinLabel();
			this.skinPanel10 = new IMPP.UI.SkinControl.SkinPanel();
			this.BtnNeedChecking = new IMPP.UI.SkinControl.SkinRadioButton();
			this.BtnPermitAnybody = new IMPP.UI.SkinControl.SkinRadioButton();
			this.skinPanel9 = new IMPP.UI.SkinControl.SkinPanel();
			this.rbtnRecMsgShowNum = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnRecMsgReminder = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnRecMsgPopup = new IMPP.UI.SkinControl.SkinRadioButton();
			this.skinPanel8 = new IMPP.UI.SkinControl.SkinPanel();
			this.rbtnNeedCheckingGroup = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnPermitAny = new IMPP.UI.SkinControl.SkinRadioButton();
			this.skinPanel7 = new IMPP.UI.SkinControl.SkinPanel();
			this.rbtnPermitAnybody = new IMPP.UI.SkinControl.SkinRadioButton();
			this.rbtnNeedChecking = new IMPP.UI.SkinControl.SkinRadioButton();
			this.label17 = new System.Windows.Forms.Label();
			this.skinLabel9 = new IMPP.UI.SkinControl.SkinLabel();
			this.skinLabel5 = new IMPP.UI.SkinControl.SkinLabel();
			this.skinLblLoadContacts = new IMPP.UI.SkinControl.SkinLabel();
			this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
			this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
			this.btnClose = new IMPP.UI.SkinControl.SkinButton();
			this.btnSave = new IMPP.UI.SkinControl.SkinButton();
			this.labMessage = new IMPP.UI.SkinControl.SkinLabel();
			this.BaseText = new IMPP.UI.SkinControl.SkinWaterTextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.cBoxReloginShowRaldeRia = new IMPP.UI.SkinControl.SkinCheckBox();
			this.skinTabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlTabpage.SuspendLayout();
			this.pnlRaldeRiaSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLeaveStatusTime)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.skinPanel5.SuspendLayout();
			this.skinPanel4.SuspendLayout();
			this.skinPanel3.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.skinPanel6.SuspendLayout();
			this.txtSendFileSize.SuspendLayout();
			this.tabPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackSpeaker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackMic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skinPictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
			this.tabPage7.SuspendLayout();
			this.panel3.SuspendLayout();
			this.skinPanel12.SuspendLayout();
			this.panel2.SuspendLayout();
			this.skinPanel11.SuspendLayout();
			this.panel1.SuspendLayout();
			this.skinPanel10.SuspendLayout();
			this.skinPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// skinTabControl1
			// 
			this.skinTabControl1.Alignment = System.Windows.Forms.TabAlignment.Left;
			this.skinTabControl1.BackColor = System.Drawing.Color.FromArgb(214, 214, 214);
			this.skinTabControl1.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.skinTabControl1.Controls.Add(this.tabPage2);
			this.skinTabControl1.Controls.Add(this.tabPage3);
			this.skinTabControl1.Controls.Add(this.tabPage1);
			this.skinTabControl1.Controls.Add(this.tabPage4);
			this.skinTabControl1.Controls.Add(this.tabPage6);
			this.skinTabControl1.Controls.Add(this.tabPage7);
			this.skinTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skinTabControl1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinTabControl1.HeadBack = null;
			this.skinTabControl1.ImgTxtOffset = new System.Drawing.Point(0, 0);
			this.skinTabControl1.ItemSize = new System.Drawing.Size(37, 100);
			this.skinTabControl1.Location = new System.Drawing.Point(1, 30);
			this.skinTabControl1.Multiline = true;
			this.skinTabControl1.Name = "skinTabControl1";
			this.skinTabControl1.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowDown")));
			this.skinTabControl1.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowHover")));
			this.skinTabControl1.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageCloseHover")));
			this.skinTabControl1.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageCloseNormal")));
			this.skinTabControl1.PageDown = ResManager<Image>.Resource("systemsetting_tab_down");
			this.skinTabControl1.PageFontColorDown = System.Drawing.Color.FromArgb(78, 169, 233);
			this.skinTabControl1.PageFontColorNormal = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinTabControl1.PageHover = ResManager<Image>.Resource("systemsetting_tab_hover");
			this.skinTabControl1.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
			this.skinTabControl1.PageNorml = ResManager<Image>.Resource("systemsetting_tab_normal");
			this.skinTabControl1.SelectedIndex = 0;
			this.skinTabControl1.Size = new System.Drawing.Size(556, 345);
			this.skinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.skinTabControl1.TabIndex = 0;
			this.skinTabControl1.SelectedIndexChanged += new System.EventHandler(this.skinTabControl1_SelectedIndexChanged);
			this.skinTabControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTabControl_MouseDown);
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tabPage2.Controls.Add(this.pnlTabpage);
			this.tabPage2.Location = new System.Drawing.Point(100, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(456, 345);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "基本设置";
			this.tabPage2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTabControl_MouseDown);
			// 
			// pnlTabpage
			// 
			this.pnlTabpage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTabpage.AutoScroll = true;
			this.pnlTabpage.Controls.Add(this.pnlRaldeRiaSet);
			this.pnlTabpage.Controls.Add(this.skinlblRaldeRiaSet);
			this.pnlTabpage.Controls.Add(this.cBoxWinAutoRun);
			this.pnlTabpage.Controls.Add(this.cBoxShowWorkbench);
			this.pnlTabpage.Controls.Add(this.skinlblEnterSet);
			this.pnlTabpage.Controls.Add(this.skinLabel6);
			this.pnlTabpage.Controls.Add(this.cBoxExitPromptBox);
			this.pnlTabpage.Controls.Add(this.cBoxMinHide);
			this.pnlTabpage.Controls.Add(this.skinLabel7);
			this.pnlTabpage.Controls.Add(this.cBoxExitWindow);
			this.pnlTabpage.Controls.Add(this.cBoxExitSet);
			this.pnlTabpage.Controls.Add(this.cBoxLeaveStatusEnable);
			this.pnlTabpage.Controls.Add(this.skinLabel8);
			this.pnlTabpage.Controls.Add(this.cBoxAutoLogin);
			this.pnlTabpage.Controls.Add(this.txtLeaveStatusTime);
			this.pnlTabpage.Controls.Add(this.coboxState);
			this.pnlTabpage.Controls.Add(this.skinlblPanelSet);
			this.pnlTabpage.Controls.Add(this.skinlblStateSet);
			this.pnlTabpage.Controls.Add(this.skinLabel1);
			this.pnlTabpage.Controls.Add(this.coboxEnterState);
			this.pnlTabpage.Controls.Add(this.cBoxRecoverChat);
			this.pnlTabpage.Location = new System.Drawing.Point(0, 0);
			this.pnlTabpage.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTabpage.Name = "pnlTabpage";
			this.pnlTabpage.Size = new System.Drawing.Size(463, 345);
			this.pnlTabpage.TabIndex = 25;
			// 
			// pnlRaldeRiaSet
			// 
			this.pnlRaldeRiaSet.BackColor = System.Drawing.Color.Transparent;
			this.pnlRaldeRiaSet.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.pnlRaldeRiaSet.Controls.Add(this.cBoxReloginShowRaldeRia);
			this.pnlRaldeRiaSet.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.pnlRaldeRiaSet.DownBack = null;
			this.pnlRaldeRiaSet.Location = new System.Drawing.Point(10, 381);
			this.pnlRaldeRiaSet.MouseBack = null;
			this.pnlRaldeRiaSet.Name = "pnlRaldeRiaSet";
			this.pnlRaldeRiaSet.NormlBack = null;
			this.pnlRaldeRiaSet.Size = new System.Drawing.Size(427, 40);
			this.pnlRaldeRiaSet.TabIndex = 28;
			// 
			// skinlblRaldeRiaSet
			// 
			this.skinlblRaldeRiaSet.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblRaldeRiaSet.BorderColor = System.Drawing.Color.White;
			this.skinlblRaldeRiaSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblRaldeRiaSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblRaldeRiaSet.Location = new System.Drawing.Point(7, 350);
			this.skinlblRaldeRiaSet.Name = "skinlblRaldeRiaSet";
			this.skinlblRaldeRiaSet.Size = new System.Drawing.Size(432, 28);
			this.skinlblRaldeRiaSet.TabIndex = 25;
			this.skinlblRaldeRiaSet.Text = "   悬浮球";
			this.skinlblRaldeRiaSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.skinlblRaldeRiaSet.Visible = false;
			// 
			// cBoxWinAutoRun
			// 
			this.cBoxWinAutoRun.AutoSize = true;
			this.cBoxWinAutoRun.BackColor = System.Drawing.Color.Transparent;
			this.cBoxWinAutoRun.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxWinAutoRun.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxWinAutoRun.DownBack")));
			this.cBoxWinAutoRun.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxWinAutoRun.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxWinAutoRun.Location = new System.Drawing.Point(27, 41);
			this.cBoxWinAutoRun.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxWinAutoRun.MouseBack")));
			this.cBoxWinAutoRun.Name = "cBoxWinAutoRun";
			this.cBoxWinAutoRun.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxWinAutoRun.NormlBack")));
			this.cBoxWinAutoRun.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxWinAutoRun.SelectedDownBack")));
			this.cBoxWinAutoRun.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxWinAutoRun.SelectedMouseBack")));
			this.cBoxWinAutoRun.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxWinAutoRun.SelectedNormlBack")));
			this.cBoxWinAutoRun.Size = new System.Drawing.Size(135, 21);
			this.cBoxWinAutoRun.TabIndex = 0;
			this.cBoxWinAutoRun.Text = "开机时自动启动系统";
			this.cBoxWinAutoRun.UseVisualStyleBackColor = false;
			// 
			// cBoxShowWorkbench
			// 
			this.cBoxShowWorkbench.AutoSize = true;
			this.cBoxShowWorkbench.BackColor = System.Drawing.Color.Transparent;
			this.cBoxShowWorkbench.ControlState = IMPP.UI.SkinClass.ControlState.Focused;
			this.cBoxShowWorkbench.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxShowWorkbench.DownBack")));
			this.cBoxShowWorkbench.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxShowWorkbench.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxShowWorkbench.Location = new System.Drawing.Point(27, 68);
			this.cBoxShowWorkbench.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxShowWorkbench.MouseBack")));
			this.cBoxShowWorkbench.Name = "cBoxShowWorkbench";
			this.cBoxShowWorkbench.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxShowWorkbench.NormlBack")));
			this.cBoxShowWorkbench.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxShowWorkbench.SelectedDownBack")));
			this.cBoxShowWorkbench.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxShowWorkbench.SelectedMouseBack")));
			this.cBoxShowWorkbench.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxShowWorkbench.SelectedNormlBack")));
			this.cBoxShowWorkbench.Size = new System.Drawing.Size(123, 21);
			this.cBoxShowWorkbench.TabIndex = 0;
			this.cBoxShowWorkbench.Text = "登录后显示工作台";
			this.cBoxShowWorkbench.UseVisualStyleBackColor = false;
			// 
			// skinlblEnterSet
			// 
			this.skinlblEnterSet.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblEnterSet.BorderColor = System.Drawing.Color.White;
			this.skinlblEnterSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblEnterSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblEnterSet.Location = new System.Drawing.Point(7, 5);
			this.skinlblEnterSet.Name = "skinlblEnterSet";
			this.skinlblEnterSet.Size = new System.Drawing.Size(432, 28);
			this.skinlblEnterSet.TabIndex = 4;
			this.skinlblEnterSet.Text = "   登录";
			this.skinlblEnterSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinLabel6
			// 
			this.skinLabel6.AutoSize = true;
			this.skinLabel6.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel6.BorderColor = System.Drawing.Color.White;
			this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel6.Location = new System.Drawing.Point(24, 138);
			this.skinLabel6.Name = "skinLabel6";
			this.skinLabel6.Size = new System.Drawing.Size(56, 17);
			this.skinLabel6.TabIndex = 5;
			this.skinLabel6.Text = "窗口风格";
			// 
			// cBoxExitPromptBox
			// 
			this.cBoxExitPromptBox.AutoSize = true;
			this.cBoxExitPromptBox.BackColor = System.Drawing.Color.Transparent;
			this.cBoxExitPromptBox.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxExitPromptBox.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.DownBack")));
			this.cBoxExitPromptBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxExitPromptBox.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxExitPromptBox.Location = new System.Drawing.Point(27, 161);
			this.cBoxExitPromptBox.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.MouseBack")));
			this.cBoxExitPromptBox.Name = "cBoxExitPromptBox";
			this.cBoxExitPromptBox.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.NormlBack")));
			this.cBoxExitPromptBox.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.SelectedDownBack")));
			this.cBoxExitPromptBox.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.SelectedMouseBack")));
			this.cBoxExitPromptBox.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.SelectedNormlBack")));
			this.cBoxExitPromptBox.Size = new System.Drawing.Size(147, 21);
			this.cBoxExitPromptBox.TabIndex = 6;
			this.cBoxExitPromptBox.Text = "关闭主窗口出现提示框";
			this.cBoxExitPromptBox.UseVisualStyleBackColor = false;
			// 
			// cBoxMinHide
			// 
			this.cBoxMinHide.AutoSize = true;
			this.cBoxMinHide.BackColor = System.Drawing.Color.Transparent;
			this.cBoxMinHide.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxMinHide.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxMinHide.DownBack")));
			this.cBoxMinHide.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxMinHide.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxMinHide.Location = new System.Drawing.Point(184, 161);
			this.cBoxMinHide.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxMinHide.MouseBack")));
			this.cBoxMinHide.Name = "cBoxMinHide";
			this.cBoxMinHide.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxMinHide.NormlBack")));
			this.cBoxMinHide.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxMinHide.SelectedDownBack")));
			this.cBoxMinHide.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxMinHide.SelectedMouseBack")));
			this.cBoxMinHide.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxMinHide.SelectedNormlBack")));
			this.cBoxMinHide.Size = new System.Drawing.Size(219, 21);
			this.cBoxMinHide.TabIndex = 6;
			this.cBoxMinHide.Text = "主窗口在任务栏显示（重启后生效）";
			this.cBoxMinHide.UseVisualStyleBackColor = false;
			this.cBoxMinHide.Click += new System.EventHandler(this.cBoxMinHide_Click);
			// 
			// skinLabel7
			// 
			this.skinLabel7.AutoSize = true;
			this.skinLabel7.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel7.BorderColor = System.Drawing.Color.White;
			this.skinLabel7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel7.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel7.Location = new System.Drawing.Point(24, 188);
			this.skinLabel7.Name = "skinLabel7";
			this.skinLabel7.Size = new System.Drawing.Size(56, 17);
			this.skinLabel7.TabIndex = 7;
			this.skinLabel7.Text = "关闭设置";
			// 
			// cBoxExitWindow
			// 
			this.cBoxExitWindow.AutoSize = true;
			this.cBoxExitWindow.BackColor = System.Drawing.Color.Transparent;
			this.cBoxExitWindow.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxExitWindow.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitWindow.DownBack")));
			this.cBoxExitWindow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxExitWindow.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxExitWindow.LightEffect = false;
			this.cBoxExitWindow.Location = new System.Drawing.Point(242, 211);
			this.cBoxExitWindow.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitWindow.MouseBack")));
			this.cBoxExitWindow.Name = "cBoxExitWindow";
			this.cBoxExitWindow.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitWindow.NormlBack")));
			this.cBoxExitWindow.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitWindow.SelectedDownBack")));
			this.cBoxExitWindow.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitWindow.SelectedMouseBack")));
			this.cBoxExitWindow.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitWindow.SelectedNormlBack")));
			this.cBoxExitWindow.Size = new System.Drawing.Size(74, 21);
			this.cBoxExitWindow.TabIndex = 8;
			this.cBoxExitWindow.Text = "退出程序";
			this.cBoxExitWindow.UseVisualStyleBackColor = false;
			// 
			// cBoxExitSet
			// 
			this.cBoxExitSet.AutoSize = true;
			this.cBoxExitSet.BackColor = System.Drawing.Color.Transparent;
			this.cBoxExitSet.Checked = true;
			this.cBoxExitSet.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxExitSet.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitSet.DownBack")));
			this.cBoxExitSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxExitSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxExitSet.LightEffect = false;
			this.cBoxExitSet.Location = new System.Drawing.Point(27, 211);
			this.cBoxExitSet.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitSet.MouseBack")));
			this.cBoxExitSet.Name = "cBoxExitSet";
			this.cBoxExitSet.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitSet.NormlBack")));
			this.cBoxExitSet.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitSet.SelectedDownBack")));
			this.cBoxExitSet.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitSet.SelectedMouseBack")));
			this.cBoxExitSet.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitSet.SelectedNormlBack")));
			this.cBoxExitSet.Size = new System.Drawing.Size(182, 21);
			this.cBoxExitSet.TabIndex = 9;
			this.cBoxExitSet.TabStop = true;
			this.cBoxExitSet.Text = "隐藏到通知区域，不退出程序";
			this.cBoxExitSet.UseVisualStyleBackColor = false;
			// 
			// cBoxLeaveStatusEnable
			// 
			this.cBoxLeaveStatusEnable.AutoSize = true;
			this.cBoxLeaveStatusEnable.BackColor = System.Drawing.Color.Transparent;
			this.cBoxLeaveStatusEnable.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxLeaveStatusEnable.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxLeaveStatusEnable.DownBack")));
			this.cBoxLeaveStatusEnable.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxLeaveStatusEnable.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxLeaveStatusEnable.Location = new System.Drawing.Point(27, 312);
			this.cBoxLeaveStatusEnable.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxLeaveStatusEnable.MouseBack")));
			this.cBoxLeaveStatusEnable.Name = "cBoxLeaveStatusEnable";
			this.cBoxLeaveStatusEnable.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxLeaveStatusEnable.NormlBack")));
			this.cBoxLeaveStatusEnable.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxLeaveStatusEnable.SelectedDownBack")));
			this.cBoxLeaveStatusEnable.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxLeaveStatusEnable.SelectedMouseBack")));
			this.cBoxLeaveStatusEnable.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxLeaveStatusEnable.SelectedNormlBack")));
			this.cBoxLeaveStatusEnable.Size = new System.Drawing.Size(111, 21);
			this.cBoxLeaveStatusEnable.TabIndex = 11;
			this.cBoxLeaveStatusEnable.Text = "鼠标键盘无动作";
			this.cBoxLeaveStatusEnable.UseVisualStyleBackColor = false;
			this.cBoxLeaveStatusEnable.CheckedChanged += new System.EventHandler(this.cBoxLeaveStatusEnable_CheckedChanged);
			// 
			// skinLabel8
			// 
			this.skinLabel8.AutoSize = true;
			this.skinLabel8.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel8.BorderColor = System.Drawing.Color.White;
			this.skinLabel8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel8.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel8.Location = new System.Drawing.Point(190, 314);
			this.skinLabel8.Name = "skinLabel8";
			this.skinLabel8.Size = new System.Drawing.Size(140, 17);
			this.skinLabel8.TabIndex = 12;
			this.skinLabel8.Text = "分钟后，状态自动切换至";
			// 
			// cBoxAutoLogin
			// 
			this.cBoxAutoLogin.AutoSize = true;
			this.cBoxAutoLogin.BackColor = System.Drawing.Color.Transparent;
			this.cBoxAutoLogin.ControlState = IMPP.UI.SkinClass.ControlState.Focused;
			this.cBoxAutoLogin.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxAutoLogin.DownBack")));
			this.cBoxAutoLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxAutoLogin.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxAutoLogin.Location = new System.Drawing.Point(184, 41);
			this.cBoxAutoLogin.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxAutoLogin.MouseBack")));
			this.cBoxAutoLogin.Name = "cBoxAutoLogin";
			this.cBoxAutoLogin.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxAutoLogin.NormlBack")));
			this.cBoxAutoLogin.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxAutoLogin.SelectedDownBack")));
			this.cBoxAutoLogin.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxAutoLogin.SelectedMouseBack")));
			this.cBoxAutoLogin.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxAutoLogin.SelectedNormlBack")));
			this.cBoxAutoLogin.Size = new System.Drawing.Size(135, 21);
			this.cBoxAutoLogin.TabIndex = 14;
			this.cBoxAutoLogin.Text = "启动系统时自动登录";
			this.cBoxAutoLogin.UseVisualStyleBackColor = false;
			// 
			// txtLeaveStatusTime
			// 
			this.txtLeaveStatusTime.BaseColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.txtLeaveStatusTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtLeaveStatusTime.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtLeaveStatusTime.Location = new System.Drawing.Point(138, 310);
			this.txtLeaveStatusTime.Name = "txtLeaveStatusTime";
			this.txtLeaveStatusTime.Size = new System.Drawing.Size(52, 23);
			this.txtLeaveStatusTime.TabIndex = 13;
			this.txtLeaveStatusTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtLeaveStatusTime.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// coboxState
			// 
			this.coboxState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.coboxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coboxState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.coboxState.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.coboxState.FormattingEnabled = true;
			this.coboxState.Items.AddRange(new object[] { "离开", "锁定" });
			this.coboxState.Location = new System.Drawing.Point(330, 310);
			this.coboxState.Name = "coboxState";
			this.coboxState.Size = new System.Drawing.Size(69, 24);
			this.coboxState.TabIndex = 19;
			this.coboxState.WaterText = "";
			// 
			// skinlblPanelSet
			// 
			this.skinlblPanelSet.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblPanelSet.BorderColor = System.Drawing.Color.White;
			this.skinlblPanelSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblPanelSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblPanelSet.Location = new System.Drawing.Point(7, 99);
			this.skinlblPanelSet.Name = "skinlblPanelSet";
			this.skinlblPanelSet.Size = new System.Drawing.Size(432, 28);
			this.skinlblPanelSet.TabIndex = 20;
			this.skinlblPanelSet.Text = "   主窗口";
			this.skinlblPanelSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinlblStateSet
			// 
			this.skinlblStateSet.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblStateSet.BorderColor = System.Drawing.Color.White;
			this.skinlblStateSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblStateSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblStateSet.Location = new System.Drawing.Point(7, 244);
			this.skinlblStateSet.Name = "skinlblStateSet";
			this.skinlblStateSet.Size = new System.Drawing.Size(432, 28);
			this.skinlblStateSet.TabIndex = 21;
			this.skinlblStateSet.Text = "   状态";
			this.skinlblStateSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinLabel1
			// 
			this.skinLabel1.AutoSize = true;
			this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel1.BorderColor = System.Drawing.Color.White;
			this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel1.Location = new System.Drawing.Point(24, 284);
			this.skinLabel1.Name = "skinLabel1";
			this.skinLabel1.Size = new System.Drawing.Size(80, 17);
			this.skinLabel1.TabIndex = 22;
			this.skinLabel1.Text = "登录后状态为";
			// 
			// coboxEnterState
			// 
			this.coboxEnterState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.coboxEnterState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coboxEnterState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.coboxEnterState.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.coboxEnterState.FormattingEnabled = true;
			this.coboxEnterState.Items.AddRange(new object[] { "在线", "离开" });
			this.coboxEnterState.Location = new System.Drawing.Point(105, 280);
			this.coboxEnterState.Name = "coboxEnterState";
			this.coboxEnterState.Size = new System.Drawing.Size(69, 24);
			this.coboxEnterState.TabIndex = 23;
			this.coboxEnterState.WaterText = "";
			// 
			// cBoxRecoverChat
			// 
			this.cBoxRecoverChat.AutoSize = true;
			this.cBoxRecoverChat.BackColor = System.Drawing.Color.Transparent;
			this.cBoxRecoverChat.ControlState = IMPP.UI.SkinClass.ControlState.Focused;
			this.cBoxRecoverChat.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxRecoverChat.DownBack")));
			this.cBoxRecoverChat.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxRecoverChat.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxRecoverChat.Location = new System.Drawing.Point(184, 68);
			this.cBoxRecoverChat.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxRecoverChat.MouseBack")));
			this.cBoxRecoverChat.Name = "cBoxRecoverChat";
			this.cBoxRecoverChat.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxRecoverChat.NormlBack")));
			this.cBoxRecoverChat.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxRecoverChat.SelectedDownBack")));
			this.cBoxRecoverChat.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxRecoverChat.SelectedMouseBack")));
			this.cBoxRecoverChat.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxRecoverChat.SelectedNormlBack")));
			this.cBoxRecoverChat.Size = new System.Drawing.Size(183, 21);
			this.cBoxRecoverChat.TabIndex = 24;
			this.cBoxRecoverChat.Text = "登录后弹出上次未关闭的会话";
			this.cBoxRecoverChat.UseVisualStyleBackColor = false;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tabPage3.Controls.Add(this.skinPanel5);
			this.tabPage3.Controls.Add(this.skinPanel4);
			this.tabPage3.Controls.Add(this.skinPanel3);
			this.tabPage3.Controls.Add(this.skinlblLockSystem);
			this.tabPage3.Controls.Add(this.skinlblGetMessage);
			this.tabPage3.Controls.Add(this.skinlblCutScreen);
			this.tabPage3.Location = new System.Drawing.Point(72, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(128, 100);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "热键设置";
			this.tabPage3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTabControl_MouseDown);
			// 
			// skinPanel5
			// 
			this.skinPanel5.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel5.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel5.Controls.Add(this.skinLabel23);
			this.skinPanel5.Controls.Add(this.rbtnLockShotHotKey2);
			this.skinPanel5.Controls.Add(this.rbtnLockShotHotKey);
			this.skinPanel5.Controls.Add(this.comBoxLockShotHotKey);
			this.skinPanel5.Controls.Add(this.skinLabel16);
			this.skinPanel5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel5.DownBack = null;
			this.skinPanel5.Location = new System.Drawing.Point(10, 254);
			this.skinPanel5.MouseBack = null;
			this.skinPanel5.Name = "skinPanel5";
			this.skinPanel5.NormlBack = null;
			this.skinPanel5.Size = new System.Drawing.Size(439, 85);
			this.skinPanel5.TabIndex = 42;
			this.skinPanel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel_MouseDown);
			// 
			// skinLabel23
			// 
			this.skinLabel23.AutoSize = true;
			this.skinLabel23.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel23.BorderColor = System.Drawing.Color.White;
			this.skinLabel23.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel23.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel23.Location = new System.Drawing.Point(123, 17);
			this.skinLabel23.Name = "skinLabel23";
			this.skinLabel23.Size = new System.Drawing.Size(85, 17);
			this.skinLabel23.TabIndex = 44;
			this.skinLabel23.Text = "Ctrl + Alt + K";
			// 
			// rbtnLockShotHotKey2
			// 
			this.rbtnLockShotHotKey2.AutoSize = true;
			this.rbtnLockShotHotKey2.BackColor = System.Drawing.Color.Transparent;
			this.rbtnLockShotHotKey2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnLockShotHotKey2.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey2.DownBack")));
			this.rbtnLockShotHotKey2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnLockShotHotKey2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.rbtnLockShotHotKey2.LightEffect = false;
			this.rbtnLockShotHotKey2.Location = new System.Drawing.Point(19, 51);
			this.rbtnLockShotHotKey2.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey2.MouseBack")));
			this.rbtnLockShotHotKey2.Name = "rbtnLockShotHotKey2";
			this.rbtnLockShotHotKey2.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey2.NormlBack")));
			this.rbtnLockShotHotKey2.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey2.SelectedDownBack")));
			this.rbtnLockShotHotKey2.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey2.SelectedMouseBack")));
			this.rbtnLockShotHotKey2.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey2.SelectedNormlBack")));
			this.rbtnLockShotHotKey2.Size = new System.Drawing.Size(90, 21);
			this.rbtnLockShotHotKey2.TabIndex = 45;
			this.rbtnLockShotHotKey2.Text = "自定义热键 ";
			this.rbtnLockShotHotKey2.UseVisualStyleBackColor = false;
			this.rbtnLockShotHotKey2.CheckedChanged += new System.EventHandler(this.rbtnHotKey_CheckedChanged);
			// 
			// rbtnLockShotHotKey
			// 
			this.rbtnLockShotHotKey.AutoSize = true;
			this.rbtnLockShotHotKey.BackColor = System.Drawing.Color.Transparent;
			this.rbtnLockShotHotKey.Checked = true;
			this.rbtnLockShotHotKey.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnLockShotHotKey.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey.DownBack")));
			this.rbtnLockShotHotKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnLockShotHotKey.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.rbtnLockShotHotKey.LightEffect = false;
			this.rbtnLockShotHotKey.Location = new System.Drawing.Point(19, 15);
			this.rbtnLockShotHotKey.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey.MouseBack")));
			this.rbtnLockShotHotKey.Name = "rbtnLockShotHotKey";
			this.rbtnLockShotHotKey.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey.NormlBack")));
			this.rbtnLockShotHotKey.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey.SelectedDownBack")));
			this.rbtnLockShotHotKey.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey.SelectedMouseBack")));
			this.rbtnLockShotHotKey.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnLockShotHotKey.SelectedNormlBack")));
			this.rbtnLockShotHotKey.Size = new System.Drawing.Size(74, 21);
			this.rbtnLockShotHotKey.TabIndex = 43;
			this.rbtnLockShotHotKey.TabStop = true;
			this.rbtnLockShotHotKey.Text = "默认热键";
			this.rbtnLockShotHotKey.UseVisualStyleBackColor = false;
			// 
			// comBoxLockShotHotKey
			// 
			this.comBoxLockShotHotKey.BackColor = System.Drawing.Color.White;
			this.comBoxLockShotHotKey.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comBoxLockShotHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comBoxLockShotHotKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comBoxLockShotHotKey.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.comBoxLockShotHotKey.FormattingEnabled = true;
			this.comBoxLockShotHotKey.Items.AddRange(new object[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" });
			this.comBoxLockShotHotKey.Location = new System.Drawing.Point(194, 49);
			this.comBoxLockShotHotKey.Name = "comBoxLockShotHotKey";
			this.comBoxLockShotHotKey.Size = new System.Drawing.Size(38, 24);
			this.comBoxLockShotHotKey.TabIndex = 42;
			this.comBoxLockShotHotKey.WaterText = "";
			this.comBoxLockShotHotKey.SelectedIndexChanged += new System.EventHandler(this.rbtnHotKey_CheckedChanged);
			// 
			// skinLabel16
			// 
			this.skinLabel16.AutoSize = true;
			this.skinLabel16.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel16.BorderColor = System.Drawing.Color.White;
			this.skinLabel16.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel16.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel16.Location = new System.Drawing.Point(123, 53);
			this.skinLabel16.Name = "skinLabel16";
			this.skinLabel16.Size = new System.Drawing.Size(73, 17);
			this.skinLabel16.TabIndex = 43;
			this.skinLabel16.Text = "Ctrl + Alt +";
			// 
			// skinPanel4
			// 
			this.skinPanel4.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel4.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel4.Controls.Add(this.skinLabel22);
			this.skinPanel4.Controls.Add(this.rbtnMegShotHotKey2);
			this.skinPanel4.Controls.Add(this.rbtnMegShotHotKey);
			this.skinPanel4.Controls.Add(this.comBoxMegShotHotKey);
			this.skinPanel4.Controls.Add(this.skinLabel14);
			this.skinPanel4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel4.DownBack = null;
			this.skinPanel4.Location = new System.Drawing.Point(10, 145);
			this.skinPanel4.MouseBack = null;
			this.skinPanel4.Name = "skinPanel4";
			this.skinPanel4.NormlBack = null;
			this.skinPanel4.Size = new System.Drawing.Size(439, 73);
			this.skinPanel4.TabIndex = 41;
			this.skinPanel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel_MouseDown);
			// 
			// skinLabel22
			// 
			this.skinLabel22.AutoSize = true;
			this.skinLabel22.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel22.BorderColor = System.Drawing.Color.White;
			this.skinLabel22.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel22.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel22.Location = new System.Drawing.Point(123, 12);
			this.skinLabel22.Name = "skinLabel22";
			this.skinLabel22.Size = new System.Drawing.Size(86, 17);
			this.skinLabel22.TabIndex = 37;
			this.skinLabel22.Text = "Ctrl + Alt + D";
			// 
			// rbtnMegShotHotKey2
			// 
			this.rbtnMegShotHotKey2.AutoSize = true;
			this.rbtnMegShotHotKey2.BackColor = System.Drawing.Color.Transparent;
			this.rbtnMegShotHotKey2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnMegShotHotKey2.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey2.DownBack")));
			this.rbtnMegShotHotKey2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnMegShotHotKey2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.rbtnMegShotHotKey2.LightEffect = false;
			this.rbtnMegShotHotKey2.Location = new System.Drawing.Point(19, 44);
			this.rbtnMegShotHotKey2.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey2.MouseBack")));
			this.rbtnMegShotHotKey2.Name = "rbtnMegShotHotKey2";
			this.rbtnMegShotHotKey2.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey2.NormlBack")));
			this.rbtnMegShotHotKey2.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey2.SelectedDownBack")));
			this.rbtnMegShotHotKey2.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey2.SelectedMouseBack")));
			this.rbtnMegShotHotKey2.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey2.SelectedNormlBack")));
			this.rbtnMegShotHotKey2.Size = new System.Drawing.Size(90, 21);
			this.rbtnMegShotHotKey2.TabIndex = 34;
			this.rbtnMegShotHotKey2.Text = "自定义热键 ";
			this.rbtnMegShotHotKey2.UseVisualStyleBackColor = false;
			this.rbtnMegShotHotKey2.CheckedChanged += new System.EventHandler(this.rbtnHotKey_CheckedChanged);
			// 
			// rbtnMegShotHotKey
			// 
			this.rbtnMegShotHotKey.AutoSize = true;
			this.rbtnMegShotHotKey.BackColor = System.Drawing.Color.Transparent;
			this.rbtnMegShotHotKey.Checked = true;
			this.rbtnMegShotHotKey.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnMegShotHotKey.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey.DownBack")));
			this.rbtnMegShotHotKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnMegShotHotKey.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.rbtnMegShotHotKey.LightEffect = false;
			this.rbtnMegShotHotKey.Location = new System.Drawing.Point(19, 10);
			this.rbtnMegShotHotKey.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey.MouseBack")));
			this.rbtnMegShotHotKey.Name = "rbtnMegShotHotKey";
			this.rbtnMegShotHotKey.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey.NormlBack")));
			this.rbtnMegShotHotKey.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey.SelectedDownBack")));
			this.rbtnMegShotHotKey.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey.SelectedMouseBack")));
			this.rbtnMegShotHotKey.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnMegShotHotKey.SelectedNormlBack")));
			this.rbtnMegShotHotKey.Size = new System.Drawing.Size(74, 21);
			this.rbtnMegShotHotKey.TabIndex = 36;
			this.rbtnMegShotHotKey.TabStop = true;
			this.rbtnMegShotHotKey.Text = "默认热键";
			this.rbtnMegShotHotKey.UseVisualStyleBackColor = false;
			// 
			// comBoxMegShotHotKey
			// 
			this.comBoxMegShotHotKey.BackColor = System.Drawing.Color.White;
			this.comBoxMegShotHotKey.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comBoxMegShotHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comBoxMegShotHotKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comBoxMegShotHotKey.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.comBoxMegShotHotKey.FormattingEnabled = true;
			this.comBoxMegShotHotKey.Items.AddRange(new object[] { "A", "B", "C", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" });
			this.comBoxMegShotHotKey.Location = new System.Drawing.Point(194, 43);
			this.comBoxMegShotHotKey.Name = "comBoxMegShotHotKey";
			this.comBoxMegShotHotKey.Size = new System.Drawing.Size(38, 24);
			this.comBoxMegShotHotKey.TabIndex = 35;
			this.comBoxMegShotHotKey.WaterText = "";
			this.comBoxMegShotHotKey.SelectedIndexChanged += new System.EventHandler(this.rbtnHotKey_CheckedChanged);
			// 
			// skinLabel14
			// 
			this.skinLabel14.AutoSize = true;
			this.skinLabel14.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel14.BorderColor = System.Drawing.Color.White;
			this.skinLabel14.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel14.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel14.Location = new System.Drawing.Point(123, 47);
			this.skinLabel14.Name = "skinLabel14";
			this.skinLabel14.Size = new System.Drawing.Size(73, 17);
			this.skinLabel14.TabIndex = 36;
			this.skinLabel14.Text = "Ctrl + Alt +";
			// 
			// skinPanel3
			// 
			this.skinPanel3.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel3.Controls.Add(this.skinLabel21);
			this.skinPanel3.Controls.Add(this.rbtnScreenShotHotKey2);
			this.skinPanel3.Controls.Add(this.rbtnScreenShotHotKey);
			this.skinPanel3.Controls.Add(this.comBoxScreenShotHotKey);
			this.skinPanel3.Controls.Add(this.skinLabel11);
			this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel3.DownBack = null;
			this.skinPanel3.Location = new System.Drawing.Point(10, 36);
			this.skinPanel3.MouseBack = null;
			this.skinPanel3.Name = "skinPanel3";
			this.skinPanel3.NormlBack = null;
			this.skinPanel3.Size = new System.Drawing.Size(439, 74);
			this.skinPanel3.TabIndex = 40;
			this.skinPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel_MouseDown);
			// 
			// skinLabel21
			// 
			this.skinLabel21.AutoSize = true;
			this.skinLabel21.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel21.BorderColor = System.Drawing.Color.White;
			this.skinLabel21.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel21.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel21.Location = new System.Drawing.Point(123, 13);
			this.skinLabel21.Name = "skinLabel21";
			this.skinLabel21.Size = new System.Drawing.Size(84, 17);
			this.skinLabel21.TabIndex = 31;
			this.skinLabel21.Text = "Ctrl + Alt + P";
			// 
			// rbtnScreenShotHotKey2
			// 
			this.rbtnScreenShotHotKey2.AutoSize = true;
			this.rbtnScreenShotHotKey2.BackColor = System.Drawing.Color.Transparent;
			this.rbtnScreenShotHotKey2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnScreenShotHotKey2.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey2.DownBack")));
			this.rbtnScreenShotHotKey2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnScreenShotHotKey2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.rbtnScreenShotHotKey2.LightEffect = false;
			this.rbtnScreenShotHotKey2.Location = new System.Drawing.Point(19, 45);
			this.rbtnScreenShotHotKey2.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey2.MouseBack")));
			this.rbtnScreenShotHotKey2.Name = "rbtnScreenShotHotKey2";
			this.rbtnScreenShotHotKey2.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey2.NormlBack")));
			this.rbtnScreenShotHotKey2.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey2.SelectedDownBack")));
			this.rbtnScreenShotHotKey2.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey2.SelectedMouseBack")));
			this.rbtnScreenShotHotKey2.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey2.SelectedNormlBack")));
			this.rbtnScreenShotHotKey2.Size = new System.Drawing.Size(90, 21);
			this.rbtnScreenShotHotKey2.TabIndex = 28;
			this.rbtnScreenShotHotKey2.Text = "自定义热键 ";
			this.rbtnScreenShotHotKey2.UseVisualStyleBackColor = false;
			this.rbtnScreenShotHotKey2.CheckedChanged += new System.EventHandler(this.rbtnHotKey_CheckedChanged);
			// 
			// rbtnScreenShotHotKey
			// 
			this.rbtnScreenShotHotKey.AutoSize = true;
			this.rbtnScreenShotHotKey.BackColor = System.Drawing.Color.Transparent;
			this.rbtnScreenShotHotKey.Checked = true;
			this.rbtnScreenShotHotKey.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnScreenShotHotKey.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey.DownBack")));
			this.rbtnScreenShotHotKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnScreenShotHotKey.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.rbtnScreenShotHotKey.LightEffect = false;
			this.rbtnScreenShotHotKey.Location = new System.Drawing.Point(19, 11);
			this.rbtnScreenShotHotKey.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey.MouseBack")));
			this.rbtnScreenShotHotKey.Name = "rbtnScreenShotHotKey";
			this.rbtnScreenShotHotKey.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey.NormlBack")));
			this.rbtnScreenShotHotKey.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey.SelectedDownBack")));
			this.rbtnScreenShotHotKey.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey.SelectedMouseBack")));
			this.rbtnScreenShotHotKey.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnScreenShotHotKey.SelectedNormlBack")));
			this.rbtnScreenShotHotKey.Size = new System.Drawing.Size(74, 21);
			this.rbtnScreenShotHotKey.TabIndex = 27;
			this.rbtnScreenShotHotKey.TabStop = true;
			this.rbtnScreenShotHotKey.Text = "默认热键";
			this.rbtnScreenShotHotKey.UseVisualStyleBackColor = false;
			// 
			// comBoxScreenShotHotKey
			// 
			this.comBoxScreenShotHotKey.BackColor = System.Drawing.Color.White;
			this.comBoxScreenShotHotKey.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comBoxScreenShotHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comBoxScreenShotHotKey.FormattingEnabled = true;
			this.comBoxScreenShotHotKey.Items.AddRange(new object[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" });
			this.comBoxScreenShotHotKey.Location = new System.Drawing.Point(194, 45);
			this.comBoxScreenShotHotKey.Name = "comBoxScreenShotHotKey";
			this.comBoxScreenShotHotKey.Size = new System.Drawing.Size(38, 24);
			this.comBoxScreenShotHotKey.TabIndex = 29;
			this.comBoxScreenShotHotKey.WaterText = "";
			this.comBoxScreenShotHotKey.SelectedIndexChanged += new System.EventHandler(this.rbtnHotKey_CheckedChanged);
			// 
			// skinLabel11
			// 
			this.skinLabel11.AutoSize = true;
			this.skinLabel11.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel11.BorderColor = System.Drawing.Color.White;
			this.skinLabel11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel11.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel11.Location = new System.Drawing.Point(123, 47);
			this.skinLabel11.Name = "skinLabel11";
			this.skinLabel11.Size = new System.Drawing.Size(73, 17);
			this.skinLabel11.TabIndex = 30;
			this.skinLabel11.Text = "Ctrl + Alt +";
			// 
			// skinlblLockSystem
			// 
			this.skinlblLockSystem.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblLockSystem.BorderColor = System.Drawing.Color.White;
			this.skinlblLockSystem.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblLockSystem.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblLockSystem.Location = new System.Drawing.Point(7, 221);
			this.skinlblLockSystem.Name = "skinlblLockSystem";
			this.skinlblLockSystem.Size = new System.Drawing.Size(442, 28);
			this.skinlblLockSystem.TabIndex = 33;
			this.skinlblLockSystem.Text = "   锁定系统";
			this.skinlblLockSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinlblGetMessage
			// 
			this.skinlblGetMessage.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblGetMessage.BorderColor = System.Drawing.Color.White;
			this.skinlblGetMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblGetMessage.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblGetMessage.Location = new System.Drawing.Point(7, 113);
			this.skinlblGetMessage.Name = "skinlblGetMessage";
			this.skinlblGetMessage.Size = new System.Drawing.Size(442, 28);
			this.skinlblGetMessage.TabIndex = 27;
			this.skinlblGetMessage.Text = "   提取消息";
			this.skinlblGetMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinlblCutScreen
			// 
			this.skinlblCutScreen.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblCutScreen.BorderColor = System.Drawing.Color.White;
			this.skinlblCutScreen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblCutScreen.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblCutScreen.Location = new System.Drawing.Point(7, 5);
			this.skinlblCutScreen.Name = "skinlblCutScreen";
			this.skinlblCutScreen.Size = new System.Drawing.Size(442, 28);
			this.skinlblCutScreen.TabIndex = 21;
			this.skinlblCutScreen.Text = "   截取屏幕";
			this.skinlblCutScreen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tabPage1.Controls.Add(this.panel6);
			this.tabPage1.Controls.Add(this.panel5);
			this.tabPage1.Controls.Add(this.panel4);
			this.tabPage1.Controls.Add(this.lblHideAudioVideo);
			this.tabPage1.Controls.Add(this.lblHidePerson);
			this.tabPage1.Controls.Add(this.lblHideSystem);
			this.tabPage1.Controls.Add(this.lblHideGroup);
			this.tabPage1.Location = new System.Drawing.Point(108, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(92, 100);
			this.tabPage1.TabIndex = 5;
			this.tabPage1.Text = "声音设置";
			this.tabPage1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTabControl_MouseDown);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.skinButton6);
			this.panel6.Controls.Add(this.chk_All);
			this.panel6.Controls.Add(this.label16);
			this.panel6.Controls.Add(this.skinTxtSystem);
			this.panel6.Controls.Add(this.skinSystemSound);
			this.panel6.Controls.Add(this.skinTxtAudioVideo);
			this.panel6.Controls.Add(this.skinButton3);
			this.panel6.Controls.Add(this.label21);
			this.panel6.Controls.Add(this.skinButton10);
			this.panel6.Controls.Add(this.skinButton12);
			this.panel6.Controls.Add(this.skinAudioVideoSound);
			this.panel6.Location = new System.Drawing.Point(0, 136);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(456, 115);
			this.panel6.TabIndex = 83;
			// 
			// skinButton6
			// 
			this.skinButton6.BackColor = System.Drawing.Color.Transparent;
			this.skinButton6.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton6.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton6.DownBack")));
			this.skinButton6.DrawNarrowImage = null;
			this.skinButton6.DrawNarrowText = null;
			this.skinButton6.DrawRightCircle = false;
			this.skinButton6.DrawRightCircleText = null;
			this.skinButton6.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton6.EnableMouse = null;
			this.skinButton6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton6.IsShowToolText = false;
			this.skinButton6.IsToolText = null;
			this.skinButton6.Location = new System.Drawing.Point(183, 41);
			this.skinButton6.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton6.MouseBack")));
			this.skinButton6.Name = "skinButton6";
			this.skinButton6.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton6.NormlBack")));
			this.skinButton6.Size = new System.Drawing.Size(54, 26);
			this.skinButton6.TabIndex = 56;
			this.skinButton6.UseCompatibleTextRendering = true;
			this.skinButton6.UseVisualStyleBackColor = false;
			this.skinButton6.Click += new System.EventHandler(this.skinButton6_Click);
			// 
			// chk_All
			// 
			this.chk_All.AutoSize = true;
			this.chk_All.BackColor = System.Drawing.Color.Transparent;
			this.chk_All.ControlState = IMPP.UI.SkinClass.ControlState.Focused;
			this.chk_All.DownBack = ((System.Drawing.Image)(resources.GetObject("chk_All.DownBack")));
			this.chk_All.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.chk_All.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chk_All.Location = new System.Drawing.Point(22, 89);
			this.chk_All.MouseBack = ((System.Drawing.Image)(resources.GetObject("chk_All.MouseBack")));
			this.chk_All.Name = "chk_All";
			this.chk_All.NormlBack = ((System.Drawing.Image)(resources.GetObject("chk_All.NormlBack")));
			this.chk_All.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("chk_All.SelectedDownBack")));
			this.chk_All.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("chk_All.SelectedMouseBack")));
			this.chk_All.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("chk_All.SelectedNormlBack")));
			this.chk_All.Size = new System.Drawing.Size(99, 21);
			this.chk_All.TabIndex = 41;
			this.chk_All.Text = "关闭所有声音";
			this.chk_All.UseVisualStyleBackColor = false;
			this.chk_All.CheckedChanged += new System.EventHandler(this.chk_All_CheckedChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label16.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.label16.Location = new System.Drawing.Point(19, 45);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(56, 17);
			this.label16.TabIndex = 50;
			this.label16.Text = "系统消息";
			// 
			// skinTxtSystem
			// 
			this.skinTxtSystem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.skinTxtSystem.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.skinTxtSystem.Location = new System.Drawing.Point(257, 45);
			this.skinTxtSystem.Name = "skinTxtSystem";
			this.skinTxtSystem.Size = new System.Drawing.Size(142, 23);
			this.skinTxtSystem.TabIndex = 80;
			this.skinTxtSystem.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.skinTxtSystem.WaterText = "";
			this.skinTxtSystem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxt_KeyPress);
			// 
			// skinSystemSound
			// 
			this.skinSystemSound.BackColor = System.Drawing.Color.Transparent;
			this.skinSystemSound.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinSystemSound.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinSystemSound.DownBack = ((System.Drawing.Image)(resources.GetObject("skinSystemSound.DownBack")));
			this.skinSystemSound.DrawNarrowImage = null;
			this.skinSystemSound.DrawNarrowText = null;
			this.skinSystemSound.DrawRightCircle = false;
			this.skinSystemSound.DrawRightCircleText = null;
			this.skinSystemSound.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinSystemSound.EnableMouse = null;
			this.skinSystemSound.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinSystemSound.IsShowToolText = false;
			this.skinSystemSound.IsToolText = null;
			this.skinSystemSound.Location = new System.Drawing.Point(410, 47);
			this.skinSystemSound.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinSystemSound.MouseBack")));
			this.skinSystemSound.Name = "skinSystemSound";
			this.skinSystemSound.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinSystemSound.NormlBack")));
			this.skinSystemSound.Size = new System.Drawing.Size(22, 22);
			this.skinSystemSound.TabIndex = 62;
			this.skinSystemSound.UseCompatibleTextRendering = true;
			this.skinSystemSound.UseVisualStyleBackColor = false;
			this.skinSystemSound.Click += new System.EventHandler(this.skinSystemSound_Click);
			// 
			// skinTxtAudioVideo
			// 
			this.skinTxtAudioVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.skinTxtAudioVideo.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.skinTxtAudioVideo.Location = new System.Drawing.Point(257, 10);
			this.skinTxtAudioVideo.Name = "skinTxtAudioVideo";
			this.skinTxtAudioVideo.Size = new System.Drawing.Size(142, 23);
			this.skinTxtAudioVideo.TabIndex = 79;
			this.skinTxtAudioVideo.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.skinTxtAudioVideo.WaterText = "";
			this.skinTxtAudioVideo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxt_KeyPress);
			// 
			// skinButton3
			// 
			this.skinButton3.BackColor = System.Drawing.Color.Transparent;
			this.skinButton3.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton3.DownBack = ResManager<Image>.Resource("systemsetting_volume_down");
			this.skinButton3.DrawNarrowImage = null;
			this.skinButton3.DrawNarrowText = null;
			this.skinButton3.DrawRightCircle = false;
			this.skinButton3.DrawRightCircleText = null;
			this.skinButton3.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton3.EnableMouse = null;
			this.skinButton3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton3.ImageSize = new System.Drawing.Size(22, 19);
			this.skinButton3.IsShowToolText = false;
			this.skinButton3.IsToolText = null;
			this.skinButton3.Location = new System.Drawing.Point(130, 43);
			this.skinButton3.MouseBack = ResManager<Image>.Resource("systemsetting_volume_hover");
			this.skinButton3.Name = "skinButton3";
			this.skinButton3.NormlBack = ResManager<Image>.Resource("systemsetting_volume_normal");
			this.skinButton3.Size = new System.Drawing.Size(22, 22);
			this.skinButton3.TabIndex = 66;
			this.skinButton3.UseCompatibleTextRendering = true;
			this.skinButton3.UseVisualStyleBackColor = false;
			this.skinButton3.Click += new System.EventHandler(this.skinButton3_Click);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label21.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.label21.Location = new System.Drawing.Point(19, 10);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(80, 17);
			this.label21.TabIndex = 70;
			this.label21.Text = "语音视频呼叫";
			// 
			// skinButton10
			// 
			this.skinButton10.BackColor = System.Drawing.Color.Transparent;
			this.skinButton10.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton10.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton10.DownBack = ResManager<Image>.Resource("systemsetting_volume_down");
			this.skinButton10.DrawNarrowImage = null;
			this.skinButton10.DrawNarrowText = null;
			this.skinButton10.DrawRightCircle = false;
			this.skinButton10.DrawRightCircleText = null;
			this.skinButton10.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton10.EnableMouse = null;
			this.skinButton10.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton10.ImageSize = new System.Drawing.Size(22, 19);
			this.skinButton10.IsShowToolText = false;
			this.skinButton10.IsToolText = null;
			this.skinButton10.Location = new System.Drawing.Point(130, 8);
			this.skinButton10.MouseBack = ResManager<Image>.Resource("systemsetting_volume_hover");
			this.skinButton10.Name = "skinButton10";
			this.skinButton10.NormlBack = ResManager<Image>.Resource("systemsetting_volume_normal");
			this.skinButton10.Size = new System.Drawing.Size(22, 22);
			this.skinButton10.TabIndex = 74;
			this.skinButton10.UseCompatibleTextRendering = true;
			this.skinButton10.UseVisualStyleBackColor = false;
			this.skinButton10.Click += new System.EventHandler(this.skinButton10_Click);
			// 
			// skinButton12
			// 
			this.skinButton12.BackColor = System.Drawing.Color.Transparent;
			this.skinButton12.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton12.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton12.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton12.DownBack")));
			this.skinButton12.DrawNarrowImage = null;
			this.skinButton12.DrawNarrowText = null;
			this.skinButton12.DrawRightCircle = false;
			this.skinButton12.DrawRightCircleText = null;
			this.skinButton12.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton12.EnableMouse = null;
			this.skinButton12.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton12.IsShowToolText = false;
			this.skinButton12.IsToolText = null;
			this.skinButton12.Location = new System.Drawing.Point(183, 6);
			this.skinButton12.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton12.MouseBack")));
			this.skinButton12.Name = "skinButton12";
			this.skinButton12.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton12.NormlBack")));
			this.skinButton12.Size = new System.Drawing.Size(54, 26);
			this.skinButton12.TabIndex = 71;
			this.skinButton12.UseCompatibleTextRendering = true;
			this.skinButton12.UseVisualStyleBackColor = false;
			this.skinButton12.Click += new System.EventHandler(this.skinButton12_Click);
			// 
			// skinAudioVideoSound
			// 
			this.skinAudioVideoSound.BackColor = System.Drawing.Color.Transparent;
			this.skinAudioVideoSound.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinAudioVideoSound.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinAudioVideoSound.DownBack = ((System.Drawing.Image)(resources.GetObject("skinAudioVideoSound.DownBack")));
			this.skinAudioVideoSound.DrawNarrowImage = null;
			this.skinAudioVideoSound.DrawNarrowText = null;
			this.skinAudioVideoSound.DrawRightCircle = false;
			this.skinAudioVideoSound.DrawRightCircleText = null;
			this.skinAudioVideoSound.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinAudioVideoSound.EnableMouse = null;
			this.skinAudioVideoSound.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinAudioVideoSound.IsShowToolText = false;
			this.skinAudioVideoSound.IsToolText = null;
			this.skinAudioVideoSound.Location = new System.Drawing.Point(410, 12);
			this.skinAudioVideoSound.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinAudioVideoSound.MouseBack")));
			this.skinAudioVideoSound.Name = "skinAudioVideoSound";
			this.skinAudioVideoSound.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinAudioVideoSound.NormlBack")));
			this.skinAudioVideoSound.Size = new System.Drawing.Size(22, 22);
			this.skinAudioVideoSound.TabIndex = 73;
			this.skinAudioVideoSound.UseCompatibleTextRendering = true;
			this.skinAudioVideoSound.UseVisualStyleBackColor = false;
			this.skinAudioVideoSound.Click += new System.EventHandler(this.skinAudioVideoSound_Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.skinButton5);
			this.panel5.Controls.Add(this.label15);
			this.panel5.Controls.Add(this.skinGroupSound);
			this.panel5.Controls.Add(this.skinButton2);
			this.panel5.Controls.Add(this.skinTxtGroup);
			this.panel5.Location = new System.Drawing.Point(0, 101);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(456, 36);
			this.panel5.TabIndex = 82;
			// 
			// skinButton5
			// 
			this.skinButton5.BackColor = System.Drawing.Color.Transparent;
			this.skinButton5.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton5.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton5.DownBack")));
			this.skinButton5.DrawNarrowImage = null;
			this.skinButton5.DrawNarrowText = null;
			this.skinButton5.DrawRightCircle = false;
			this.skinButton5.DrawRightCircleText = null;
			this.skinButton5.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton5.EnableMouse = null;
			this.skinButton5.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton5.IsShowToolText = false;
			this.skinButton5.IsToolText = null;
			this.skinButton5.Location = new System.Drawing.Point(183, 6);
			this.skinButton5.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton5.MouseBack")));
			this.skinButton5.Name = "skinButton5";
			this.skinButton5.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton5.NormlBack")));
			this.skinButton5.Size = new System.Drawing.Size(54, 26);
			this.skinButton5.TabIndex = 55;
			this.skinButton5.UseCompatibleTextRendering = true;
			this.skinButton5.UseVisualStyleBackColor = false;
			this.skinButton5.Click += new System.EventHandler(this.skinButton5_Click);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label15.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.label15.Location = new System.Drawing.Point(19, 10);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(97, 17);
			this.label15.TabIndex = 49;
			this.label15.Text = "工作/讨论组消息";
			// 
			// skinGroupSound
			// 
			this.skinGroupSound.BackColor = System.Drawing.Color.Transparent;
			this.skinGroupSound.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinGroupSound.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinGroupSound.DownBack = ((System.Drawing.Image)(resources.GetObject("skinGroupSound.DownBack")));
			this.skinGroupSound.DrawNarrowImage = null;
			this.skinGroupSound.DrawNarrowText = null;
			this.skinGroupSound.DrawRightCircle = false;
			this.skinGroupSound.DrawRightCircleText = null;
			this.skinGroupSound.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinGroupSound.EnableMouse = null;
			this.skinGroupSound.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinGroupSound.IsShowToolText = false;
			this.skinGroupSound.IsToolText = null;
			this.skinGroupSound.Location = new System.Drawing.Point(410, 11);
			this.skinGroupSound.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinGroupSound.MouseBack")));
			this.skinGroupSound.Name = "skinGroupSound";
			this.skinGroupSound.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinGroupSound.NormlBack")));
			this.skinGroupSound.Size = new System.Drawing.Size(22, 22);
			this.skinGroupSound.TabIndex = 61;
			this.skinGroupSound.UseCompatibleTextRendering = true;
			this.skinGroupSound.UseVisualStyleBackColor = false;
			this.skinGroupSound.Click += new System.EventHandler(this.skinGroupSound_Click);
			// 
			// skinButton2
			// 
			this.skinButton2.BackColor = System.Drawing.Color.Transparent;
			this.skinButton2.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton2.DownBack = ResManager<Image>.Resource("systemsetting_volume_down");
			this.skinButton2.DrawNarrowImage = null;
			this.skinButton2.DrawNarrowText = null;
			this.skinButton2.DrawRightCircle = false;
			this.skinButton2.DrawRightCircleText = null;
			this.skinButton2.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton2.EnableMouse = null;
			this.skinButton2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton2.ImageSize = new System.Drawing.Size(22, 19);
			this.skinButton2.IsShowToolText = false;
			this.skinButton2.IsToolText = null;
			this.skinButton2.Location = new System.Drawing.Point(130, 8);
			this.skinButton2.MouseBack = ResManager<Image>.Resource("systemsetting_volume_hover");
			this.skinButton2.Name = "skinButton2";
			this.skinButton2.NormlBack = ResManager<Image>.Resource("systemsetting_volume_normal");
			this.skinButton2.Size = new System.Drawing.Size(22, 22);
			this.skinButton2.TabIndex = 65;
			this.skinButton2.UseCompatibleTextRendering = true;
			this.skinButton2.UseVisualStyleBackColor = false;
			this.skinButton2.Click += new System.EventHandler(this.skinButton2_Click);
			// 
			// skinTxtGroup
			// 
			this.skinTxtGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.skinTxtGroup.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.skinTxtGroup.Location = new System.Drawing.Point(257, 10);
			this.skinTxtGroup.Name = "skinTxtGroup";
			this.skinTxtGroup.Size = new System.Drawing.Size(142, 23);
			this.skinTxtGroup.TabIndex = 78;
			this.skinTxtGroup.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.skinTxtGroup.WaterText = "";
			this.skinTxtGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxt_KeyPress);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.skinButton4);
			this.panel4.Controls.Add(this.label10);
			this.panel4.Controls.Add(this.label11);
			this.panel4.Controls.Add(this.label12);
			this.panel4.Controls.Add(this.skinTxtPerson);
			this.panel4.Controls.Add(this.label13);
			this.panel4.Controls.Add(this.skinlblSoundSet);
			this.panel4.Controls.Add(this.label14);
			this.panel4.Controls.Add(this.skinPersonSound);
			this.panel4.Controls.Add(this.skinButton1);
			this.panel4.Location = new System.Drawing.Point(0, 1);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(456, 100);
			this.panel4.TabIndex = 81;
			// 
			// skinButton4
			// 
			this.skinButton4.BackColor = System.Drawing.Color.Transparent;
			this.skinButton4.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton4.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton4.DownBack")));
			this.skinButton4.DrawNarrowImage = null;
			this.skinButton4.DrawNarrowText = null;
			this.skinButton4.DrawRightCircle = false;
			this.skinButton4.DrawRightCircleText = null;
			this.skinButton4.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton4.EnableMouse = null;
			this.skinButton4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton4.IsShowToolText = false;
			this.skinButton4.IsToolText = null;
			this.skinButton4.Location = new System.Drawing.Point(183, 71);
			this.skinButton4.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton4.MouseBack")));
			this.skinButton4.Name = "skinButton4";
			this.skinButton4.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton4.NormlBack")));
			this.skinButton4.Size = new System.Drawing.Size(54, 26);
			this.skinButton4.TabIndex = 54;
			this.skinButton4.UseCompatibleTextRendering = true;
			this.skinButton4.UseVisualStyleBackColor = false;
			this.skinButton4.Click += new System.EventHandler(this.skinButton4_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(19, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(56, 17);
			this.label10.TabIndex = 44;
			this.label10.Text = "声音类型";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(127, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(32, 17);
			this.label11.TabIndex = 45;
			this.label11.Text = "试听";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(181, 40);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 17);
			this.label12.TabIndex = 46;
			this.label12.Text = "状态";
			// 
			// skinTxtPerson
			// 
			this.skinTxtPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.skinTxtPerson.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.skinTxtPerson.Location = new System.Drawing.Point(257, 75);
			this.skinTxtPerson.Name = "skinTxtPerson";
			this.skinTxtPerson.Size = new System.Drawing.Size(142, 23);
			this.skinTxtPerson.TabIndex = 77;
			this.skinTxtPerson.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.skinTxtPerson.WaterText = "";
			this.skinTxtPerson.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxt_KeyPress);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(255, 40);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 17);
			this.label13.TabIndex = 47;
			this.label13.Text = "声音文件";
			// 
			// skinlblSoundSet
			// 
			this.skinlblSoundSet.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblSoundSet.BorderColor = System.Drawing.Color.White;
			this.skinlblSoundSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblSoundSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblSoundSet.Location = new System.Drawing.Point(7, 5);
			this.skinlblSoundSet.Name = "skinlblSoundSet";
			this.skinlblSoundSet.Size = new System.Drawing.Size(442, 28);
			this.skinlblSoundSet.TabIndex = 76;
			this.skinlblSoundSet.Text = "   声音设置";
			this.skinlblSoundSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label14.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.label14.Location = new System.Drawing.Point(19, 74);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 17);
			this.label14.TabIndex = 48;
			this.label14.Text = "联系人消息";
			// 
			// skinPersonSound
			// 
			this.skinPersonSound.BackColor = System.Drawing.Color.Transparent;
			this.skinPersonSound.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinPersonSound.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPersonSound.DownBack = ((System.Drawing.Image)(resources.GetObject("skinPersonSound.DownBack")));
			this.skinPersonSound.DrawNarrowImage = null;
			this.skinPersonSound.DrawNarrowText = null;
			this.skinPersonSound.DrawRightCircle = false;
			this.skinPersonSound.DrawRightCircleText = null;
			this.skinPersonSound.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinPersonSound.EnableMouse = null;
			this.skinPersonSound.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinPersonSound.IsShowToolText = false;
			this.skinPersonSound.IsToolText = null;
			this.skinPersonSound.Location = new System.Drawing.Point(410, 74);
			this.skinPersonSound.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinPersonSound.MouseBack")));
			this.skinPersonSound.Name = "skinPersonSound";
			this.skinPersonSound.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinPersonSound.NormlBack")));
			this.skinPersonSound.Size = new System.Drawing.Size(22, 22);
			this.skinPersonSound.TabIndex = 60;
			this.skinPersonSound.UseCompatibleTextRendering = true;
			this.skinPersonSound.UseVisualStyleBackColor = false;
			this.skinPersonSound.Click += new System.EventHandler(this.skinPersonSound_Click);
			// 
			// skinButton1
			// 
			this.skinButton1.BackColor = System.Drawing.Color.Transparent;
			this.skinButton1.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
			this.skinButton1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinButton1.DownBack = ResManager<Image>.Resource("systemsetting_volume_down");
			this.skinButton1.DrawNarrowImage = null;
			this.skinButton1.DrawNarrowText = null;
			this.skinButton1.DrawRightCircle = false;
			this.skinButton1.DrawRightCircleText = null;
			this.skinButton1.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.skinButton1.EnableMouse = null;
			this.skinButton1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinButton1.ImageSize = new System.Drawing.Size(22, 19);
			this.skinButton1.IsShowToolText = false;
			this.skinButton1.IsToolText = null;
			this.skinButton1.Location = new System.Drawing.Point(130, 72);
			this.skinButton1.MouseBack = ResManager<Image>.Resource("systemsetting_volume_hover");
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.NormlBack = ResManager<Image>.Resource("systemsetting_volume_normal");
			this.skinButton1.Size = new System.Drawing.Size(22, 22);
			this.skinButton1.TabIndex = 64;
			this.skinButton1.UseCompatibleTextRendering = true;
			this.skinButton1.UseVisualStyleBackColor = false;
			this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
			// 
			// lblHideAudioVideo
			// 
			this.lblHideAudioVideo.AutoSize = true;
			this.lblHideAudioVideo.Location = new System.Drawing.Point(424, 310);
			this.lblHideAudioVideo.Name = "lblHideAudioVideo";
			this.lblHideAudioVideo.Size = new System.Drawing.Size(0, 17);
			this.lblHideAudioVideo.TabIndex = 75;
			this.lblHideAudioVideo.Visible = false;
			// 
			// lblHidePerson
			// 
			this.lblHidePerson.AutoSize = true;
			this.lblHidePerson.Location = new System.Drawing.Point(424, 310);
			this.lblHidePerson.Name = "lblHidePerson";
			this.lblHidePerson.Size = new System.Drawing.Size(0, 17);
			this.lblHidePerson.TabIndex = 69;
			this.lblHidePerson.Visible = false;
			// 
			// lblHideSystem
			// 
			this.lblHideSystem.AutoSize = true;
			this.lblHideSystem.Location = new System.Drawing.Point(424, 310);
			this.lblHideSystem.Name = "lblHideSystem";
			this.lblHideSystem.Size = new System.Drawing.Size(0, 17);
			this.lblHideSystem.TabIndex = 68;
			this.lblHideSystem.Visible = false;
			// 
			// lblHideGroup
			// 
			this.lblHideGroup.AutoSize = true;
			this.lblHideGroup.Location = new System.Drawing.Point(424, 310);
			this.lblHideGroup.Name = "lblHideGroup";
			this.lblHideGroup.Size = new System.Drawing.Size(0, 17);
			this.lblHideGroup.TabIndex = 67;
			this.lblHideGroup.Visible = false;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tabPage4.Controls.Add(this.skinPanel6);
			this.tabPage4.Controls.Add(this.txtSendFileSize);
			this.tabPage4.Controls.Add(this.skinlblSetFile);
			this.tabPage4.Controls.Add(this.cBoxSendFileConf);
			this.tabPage4.Controls.Add(this.skinLabel4);
			this.tabPage4.Controls.Add(this.skinLabel3);
			this.tabPage4.Controls.Add(this.btnManageDirectory);
			this.tabPage4.Controls.Add(this.btnChangeDirectory);
			this.tabPage4.Controls.Add(this.skinLabel10);
			this.tabPage4.Location = new System.Drawing.Point(144, 0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(56, 100);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "传输文件";
			this.tabPage4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTabControl_MouseDown);
			// 
			// skinPanel6
			// 
			this.skinPanel6.BackColor = System.Drawing.Color.White;
			this.skinPanel6.BorderColor = System.Drawing.Color.FromArgb(221, 221, 221);
			this.skinPanel6.BorderShowColor = true;
			this.skinPanel6.Controls.Add(this.txtSendFilePath);
			this.skinPanel6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel6.DownBack = null;
			this.skinPanel6.Location = new System.Drawing.Point(22, 79);
			this.skinPanel6.MouseBack = null;
			this.skinPanel6.Name = "skinPanel6";
			this.skinPanel6.NormlBack = null;
			this.skinPanel6.Size = new System.Drawing.Size(423, 26);
			this.skinPanel6.TabIndex = 78;
			// 
			// txtSendFilePath
			// 
			this.txtSendFilePath.BackColor = System.Drawing.Color.White;
			this.txtSendFilePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSendFilePath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtSendFilePath.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtSendFilePath.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtSendFilePath.Location = new System.Drawing.Point(1, 5);
			this.txtSendFilePath.Name = "txtSendFilePath";
			this.txtSendFilePath.Size = new System.Drawing.Size(421, 16);
			this.txtSendFilePath.TabIndex = 18;
			this.txtSendFilePath.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.txtSendFilePath.WaterText = "";
			// 
			// txtSendFileSize
			// 
			this.txtSendFileSize.BackColor = System.Drawing.Color.Transparent;
			this.txtSendFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtSendFileSize.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtSendFileSize.Icon = null;
			this.txtSendFileSize.IconIsButton = false;
			this.txtSendFileSize.IconMouseState = IMPP.UI.SkinClass.ControlState.Normal;
			this.txtSendFileSize.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtSendFileSize.Location = new System.Drawing.Point(69, 142);
			this.txtSendFileSize.Margin = new System.Windows.Forms.Padding(0);
			this.txtSendFileSize.MinimumSize = new System.Drawing.Size(28, 28);
			this.txtSendFileSize.MouseBack = null;
			this.txtSendFileSize.MouseState = IMPP.UI.SkinClass.ControlState.Normal;
			this.txtSendFileSize.Name = "txtSendFileSize";
			this.txtSendFileSize.NormlBack = null;
			this.txtSendFileSize.Padding = new System.Windows.Forms.Padding(5);
			this.txtSendFileSize.Size = new System.Drawing.Size(41, 28);
			// 
			// txtSendFileSize.BaseText
			// 
			this.txtSendFileSize.SkinTxt.BackColor = System.Drawing.SystemColors.Window;
			this.txtSendFileSize.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSendFileSize.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtSendFileSize.SkinTxt.Location = new System.Drawing.Point(5, 3);
			this.txtSendFileSize.SkinTxt.MaxLength = 2;
			this.txtSendFileSize.SkinTxt.Name = "BaseText";
			this.txtSendFileSize.SkinTxt.Size = new System.Drawing.Size(29, 23);
			this.txtSendFileSize.SkinTxt.TabIndex = 0;
			this.txtSendFileSize.SkinTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtSendFileSize.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.txtSendFileSize.SkinTxt.WaterText = "";
			this.txtSendFileSize.SkinTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SkinWaterTextBox_KeyPress);
			this.txtSendFileSize.TabIndex = 13;
			// 
			// skinlblSetFile
			// 
			this.skinlblSetFile.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblSetFile.BorderColor = System.Drawing.Color.White;
			this.skinlblSetFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblSetFile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblSetFile.Location = new System.Drawing.Point(7, 5);
			this.skinlblSetFile.Name = "skinlblSetFile";
			this.skinlblSetFile.Size = new System.Drawing.Size(442, 28);
			this.skinlblSetFile.TabIndex = 77;
			this.skinlblSetFile.Text = "   传输文件设置";
			this.skinlblSetFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cBoxSendFileConf
			// 
			this.cBoxSendFileConf.AutoSize = true;
			this.cBoxSendFileConf.BackColor = System.Drawing.Color.Transparent;
			this.cBoxSendFileConf.Checked = true;
			this.cBoxSendFileConf.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cBoxSendFileConf.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxSendFileConf.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxSendFileConf.DownBack")));
			this.cBoxSendFileConf.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxSendFileConf.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxSendFileConf.Location = new System.Drawing.Point(21, 187);
			this.cBoxSendFileConf.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxSendFileConf.MouseBack")));
			this.cBoxSendFileConf.Name = "cBoxSendFileConf";
			this.cBoxSendFileConf.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxSendFileConf.NormlBack")));
			this.cBoxSendFileConf.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxSendFileConf.SelectedDownBack")));
			this.cBoxSendFileConf.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxSendFileConf.SelectedMouseBack")));
			this.cBoxSendFileConf.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxSendFileConf.SelectedNormlBack")));
			this.cBoxSendFileConf.Size = new System.Drawing.Size(99, 21);
			this.cBoxSendFileConf.TabIndex = 15;
			this.cBoxSendFileConf.Text = "文件发送确认";
			this.cBoxSendFileConf.UseVisualStyleBackColor = false;
			// 
			// skinLabel4
			// 
			this.skinLabel4.AutoSize = true;
			this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel4.BorderColor = System.Drawing.Color.White;
			this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel4.Location = new System.Drawing.Point(107, 150);
			this.skinLabel4.Name = "skinLabel4";
			this.skinLabel4.Size = new System.Drawing.Size(186, 17);
			this.skinLabel4.TabIndex = 14;
			this.skinLabel4.Text = "MB（0-99的整数值）以下的文件";
			// 
			// skinLabel3
			// 
			this.skinLabel3.AutoSize = true;
			this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel3.BorderColor = System.Drawing.Color.White;
			this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel3.Location = new System.Drawing.Point(18, 149);
			this.skinLabel3.Name = "skinLabel3";
			this.skinLabel3.Size = new System.Drawing.Size(56, 17);
			this.skinLabel3.TabIndex = 12;
			this.skinLabel3.Text = "自动接收";
			// 
			// btnManageDirectory
			// 
			this.btnManageDirectory.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.btnManageDirectory.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.btnManageDirectory.DownBack = ((System.Drawing.Image)(resources.GetObject("btnManageDirectory.DownBack")));
			this.btnManageDirectory.DrawNarrowImage = null;
			this.btnManageDirectory.DrawNarrowText = null;
			this.btnManageDirectory.DrawRightCircle = false;
			this.btnManageDirectory.DrawRightCircleText = null;
			this.btnManageDirectory.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.btnManageDirectory.EnableMouse = null;
			this.btnManageDirectory.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnManageDirectory.IsShowToolText = false;
			this.btnManageDirectory.IsToolText = null;
			this.btnManageDirectory.Location = new System.Drawing.Point(102, 110);
			this.btnManageDirectory.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnManageDirectory.MouseBack")));
			this.btnManageDirectory.Name = "btnManageDirectory";
			this.btnManageDirectory.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnManageDirectory.NormlBack")));
			this.btnManageDirectory.Size = new System.Drawing.Size(70, 26);
			this.btnManageDirectory.TabIndex = 11;
			this.btnManageDirectory.Text = "管理目录";
			this.btnManageDirectory.UseCompatibleTextRendering = true;
			this.btnManageDirectory.UseVisualStyleBackColor = false;
			this.btnManageDirectory.Click += new System.EventHandler(this.btnManageDirectory_Click);
			// 
			// btnChangeDirectory
			// 
			this.btnChangeDirectory.BackColor = System.Drawing.Color.Transparent;
			this.btnChangeDirectory.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.btnChangeDirectory.DownBack = ((System.Drawing.Image)(resources.GetObject("btnChangeDirectory.DownBack")));
			this.btnChangeDirectory.DrawNarrowImage = null;
			this.btnChangeDirectory.DrawNarrowText = null;
			this.btnChangeDirectory.DrawRightCircle = false;
			this.btnChangeDirectory.DrawRightCircleText = null;
			this.btnChangeDirectory.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.btnChangeDirectory.EnableMouse = null;
			this.btnChangeDirectory.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnChangeDirectory.IsShowToolText = false;
			this.btnChangeDirectory.IsToolText = null;
			this.btnChangeDirectory.Location = new System.Drawing.Point(22, 110);
			this.btnChangeDirectory.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnChangeDirectory.MouseBack")));
			this.btnChangeDirectory.Name = "btnChangeDirectory";
			this.btnChangeDirectory.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnChangeDirectory.NormlBack")));
			this.btnChangeDirectory.Size = new System.Drawing.Size(70, 26);
			this.btnChangeDirectory.TabIndex = 10;
			this.btnChangeDirectory.Text = "更改目录";
			this.btnChangeDirectory.UseCompatibleTextRendering = true;
			this.btnChangeDirectory.UseVisualStyleBackColor = false;
			this.btnChangeDirectory.Click += new System.EventHandler(this.btnChangeDirectory_Click);
			// 
			// skinLabel10
			// 
			this.skinLabel10.AutoSize = true;
			this.skinLabel10.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel10.BorderColor = System.Drawing.Color.White;
			this.skinLabel10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel10.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel10.Location = new System.Drawing.Point(19, 47);
			this.skinLabel10.Name = "skinLabel10";
			this.skinLabel10.Size = new System.Drawing.Size(224, 17);
			this.skinLabel10.TabIndex = 8;
			this.skinLabel10.Text = "默认把接收到的文件保存到此文件夹中：";
			// 
			// tabPage6
			// 
			this.tabPage6.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tabPage6.Controls.Add(this.skinlblSound);
			this.tabPage6.Controls.Add(this.skinlblScreen);
			this.tabPage6.Controls.Add(this.trackSpeaker);
			this.tabPage6.Controls.Add(this.trackMic);
			this.tabPage6.Controls.Add(this.cmbCameraDevice);
			this.tabPage6.Controls.Add(this.label23);
			this.tabPage6.Controls.Add(this.skinPictureBox2);
			this.tabPage6.Controls.Add(this.skinPictureBox1);
			this.tabPage6.Controls.Add(this.label22);
			this.tabPage6.Location = new System.Drawing.Point(180, 0);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(20, 100);
			this.tabPage6.TabIndex = 6;
			this.tabPage6.Text = "音频视频";
			this.tabPage6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTabControl_MouseDown);
			// 
			// skinlblSound
			// 
			this.skinlblSound.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblSound.BorderColor = System.Drawing.Color.White;
			this.skinlblSound.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblSound.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblSound.Location = new System.Drawing.Point(7, 74);
			this.skinlblSound.Name = "skinlblSound";
			this.skinlblSound.Size = new System.Drawing.Size(442, 28);
			this.skinlblSound.TabIndex = 84;
			this.skinlblSound.Text = "   音频设置";
			this.skinlblSound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinlblScreen
			// 
			this.skinlblScreen.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinlblScreen.BorderColor = System.Drawing.Color.White;
			this.skinlblScreen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinlblScreen.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinlblScreen.Location = new System.Drawing.Point(7, 5);
			this.skinlblScreen.Name = "skinlblScreen";
			this.skinlblScreen.Size = new System.Drawing.Size(442, 28);
			this.skinlblScreen.TabIndex = 83;
			this.skinlblScreen.Text = "   视频设置";
			this.skinlblScreen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// trackSpeaker
			// 
			this.trackSpeaker.BackColor = System.Drawing.Color.Transparent;
			this.trackSpeaker.Bar = ResManager<Image>.Resource("systemsetting_track_button_use");
			this.trackSpeaker.BarStyle = IMPP.UI.SkinControl.HSLTrackBarStyle.Img;
			this.trackSpeaker.LargeChange = 10;
			this.trackSpeaker.Location = new System.Drawing.Point(110, 150);
			this.trackSpeaker.Maximum = 255;
			this.trackSpeaker.Name = "trackSpeaker";
			this.trackSpeaker.Size = new System.Drawing.Size(261, 45);
			this.trackSpeaker.SmallChange = 5;
			this.trackSpeaker.TabIndex = 74;
			this.trackSpeaker.Track = ResManager<Image>.Resource("systemsetting_track_bar_use");
			this.trackSpeaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackSpeaker_MouseUp);
			// 
			// trackMic
			// 
			this.trackMic.BackColor = System.Drawing.Color.Transparent;
			this.trackMic.Bar = ResManager<Image>.Resource("systemsetting_track_button_use");
			this.trackMic.BarStyle = IMPP.UI.SkinControl.HSLTrackBarStyle.Img;
			this.trackMic.BaseColor = System.Drawing.Color.Black;
			this.trackMic.LargeChange = 10;
			this.trackMic.Location = new System.Drawing.Point(110, 111);
			this.trackMic.Maximum = 255;
			this.trackMic.Name = "trackMic";
			this.trackMic.Size = new System.Drawing.Size(261, 45);
			this.trackMic.SmallChange = 5;
			this.trackMic.TabIndex = 73;
			this.trackMic.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackMic.Track = ResManager<Image>.Resource("systemsetting_track_bar_use");
			this.trackMic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackMic_MouseUp);
			// 
			// cmbCameraDevice
			// 
			this.cmbCameraDevice.BackColor = System.Drawing.Color.White;
			this.cmbCameraDevice.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbCameraDevice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCameraDevice.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cmbCameraDevice.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cmbCameraDevice.FormattingEnabled = true;
			this.cmbCameraDevice.Location = new System.Drawing.Point(84, 42);
			this.cmbCameraDevice.Name = "cmbCameraDevice";
			this.cmbCameraDevice.Size = new System.Drawing.Size(311, 24);
			this.cmbCameraDevice.TabIndex = 72;
			this.cmbCameraDevice.WaterText = "";
			this.cmbCameraDevice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbCameraDevice_KeyPress);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label23.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.label23.Location = new System.Drawing.Point(16, 47);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(56, 17);
			this.label23.TabIndex = 71;
			this.label23.Text = "视频设备";
			// 
			// skinPictureBox2
			// 
			this.skinPictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.skinPictureBox2.Image = ResManager<Image>.Resource("systemsetting_mic_adjust");
			this.skinPictureBox2.Location = new System.Drawing.Point(87, 163);
			this.skinPictureBox2.Name = "skinPictureBox2";
			this.skinPictureBox2.Size = new System.Drawing.Size(21, 21);
			this.skinPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.skinPictureBox2.TabIndex = 68;
			this.skinPictureBox2.TabStop = false;
			this.skinPictureBox2.Click += new System.EventHandler(this.skinPictureBox2_Click);
			// 
			// skinPictureBox1
			// 
			this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.skinPictureBox1.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_use");
			this.skinPictureBox1.Location = new System.Drawing.Point(87, 122);
			this.skinPictureBox1.Name = "skinPictureBox1";
			this.skinPictureBox1.Size = new System.Drawing.Size(21, 21);
			this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.skinPictureBox1.TabIndex = 67;
			this.skinPictureBox1.TabStop = false;
			this.skinPictureBox1.Click += new System.EventHandler(this.skinPictureBox1_Click);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label22.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.label22.Location = new System.Drawing.Point(35, 121);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(32, 17);
			this.label22.TabIndex = 66;
			this.label22.Text = "调节";
			// 
			// tabPage7
			// 
			this.tabPage7.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.tabPage7.Controls.Add(this.panel3);
			this.tabPage7.Controls.Add(this.panel2);
			this.tabPage7.Controls.Add(this.panel1);
			this.tabPage7.Location = new System.Drawing.Point(216, 0);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(0, 100);
			this.tabPage7.TabIndex = 0;
			this.tabPage7.Text = "权限设置";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.skinPanel12);
			this.panel3.Controls.Add(this.skinLabel13);
			this.panel3.Location = new System.Drawing.Point(3, 214);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(450, 125);
			this.panel3.TabIndex = 2;
			// 
			// skinPanel12
			// 
			this.skinPanel12.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel12.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel12.Controls.Add(this.BtnRecMsgShowNum);
			this.skinPanel12.Controls.Add(this.BtnRecMsgReminder);
			this.skinPanel12.Controls.Add(this.BtnRecMsgPopup);
			this.skinPanel12.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel12.DownBack = null;
			this.skinPanel12.Location = new System.Drawing.Point(3, 36);
			this.skinPanel12.MouseBack = null;
			this.skinPanel12.Name = "skinPanel12";
			this.skinPanel12.NormlBack = null;
			this.skinPanel12.Size = new System.Drawing.Size(439, 85);
			this.skinPanel12.TabIndex = 5;
			// 
			// BtnRecMsgShowNum
			// 
			this.BtnRecMsgShowNum.AutoSize = true;
			this.BtnRecMsgShowNum.BackColor = System.Drawing.Color.Transparent;
			this.BtnRecMsgShowNum.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnRecMsgShowNum.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgShowNum.DownBack")));
			this.BtnRecMsgShowNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnRecMsgShowNum.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnRecMsgShowNum.LightEffect = false;
			this.BtnRecMsgShowNum.Location = new System.Drawing.Point(19, 57);
			this.BtnRecMsgShowNum.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgShowNum.MouseBack")));
			this.BtnRecMsgShowNum.Name = "BtnRecMsgShowNum";
			this.BtnRecMsgShowNum.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgShowNum.NormlBack")));
			this.BtnRecMsgShowNum.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgShowNum.SelectedDownBack")));
			this.BtnRecMsgShowNum.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgShowNum.SelectedMouseBack")));
			this.BtnRecMsgShowNum.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgShowNum.SelectedNormlBack")));
			this.BtnRecMsgShowNum.Size = new System.Drawing.Size(194, 21);
			this.BtnRecMsgShowNum.TabIndex = 2;
			this.BtnRecMsgShowNum.Text = "接收但不提示消息，只显示数目";
			this.BtnRecMsgShowNum.UseVisualStyleBackColor = false;
			// 
			// BtnRecMsgReminder
			// 
			this.BtnRecMsgReminder.AutoSize = true;
			this.BtnRecMsgReminder.BackColor = System.Drawing.Color.Transparent;
			this.BtnRecMsgReminder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnRecMsgReminder.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgReminder.DownBack")));
			this.BtnRecMsgReminder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnRecMsgReminder.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnRecMsgReminder.LightEffect = false;
			this.BtnRecMsgReminder.Location = new System.Drawing.Point(19, 31);
			this.BtnRecMsgReminder.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgReminder.MouseBack")));
			this.BtnRecMsgReminder.Name = "BtnRecMsgReminder";
			this.BtnRecMsgReminder.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgReminder.NormlBack")));
			this.BtnRecMsgReminder.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgReminder.SelectedDownBack")));
			this.BtnRecMsgReminder.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgReminder.SelectedMouseBack")));
			this.BtnRecMsgReminder.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgReminder.SelectedNormlBack")));
			this.BtnRecMsgReminder.Size = new System.Drawing.Size(110, 21);
			this.BtnRecMsgReminder.TabIndex = 1;
			this.BtnRecMsgReminder.Text = "接收并提示消息";
			this.BtnRecMsgReminder.UseVisualStyleBackColor = false;
			// 
			// BtnRecMsgPopup
			// 
			this.BtnRecMsgPopup.AutoSize = true;
			this.BtnRecMsgPopup.BackColor = System.Drawing.Color.Transparent;
			this.BtnRecMsgPopup.Checked = true;
			this.BtnRecMsgPopup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnRecMsgPopup.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgPopup.DownBack")));
			this.BtnRecMsgPopup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnRecMsgPopup.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnRecMsgPopup.LightEffect = false;
			this.BtnRecMsgPopup.Location = new System.Drawing.Point(19, 5);
			this.BtnRecMsgPopup.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgPopup.MouseBack")));
			this.BtnRecMsgPopup.Name = "BtnRecMsgPopup";
			this.BtnRecMsgPopup.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgPopup.NormlBack")));
			this.BtnRecMsgPopup.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgPopup.SelectedDownBack")));
			this.BtnRecMsgPopup.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgPopup.SelectedMouseBack")));
			this.BtnRecMsgPopup.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnRecMsgPopup.SelectedNormlBack")));
			this.BtnRecMsgPopup.Size = new System.Drawing.Size(134, 21);
			this.BtnRecMsgPopup.TabIndex = 0;
			this.BtnRecMsgPopup.TabStop = true;
			this.BtnRecMsgPopup.Text = "收到消息后自动弹出";
			this.BtnRecMsgPopup.UseVisualStyleBackColor = false;
			// 
			// skinLabel13
			// 
			this.skinLabel13.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinLabel13.BorderColor = System.Drawing.Color.White;
			this.skinLabel13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel13.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel13.Location = new System.Drawing.Point(7, 5);
			this.skinLabel13.Name = "skinLabel13";
			this.skinLabel13.Size = new System.Drawing.Size(442, 28);
			this.skinLabel13.TabIndex = 2;
			this.skinLabel13.Text = "   个人消息提示";
			this.skinLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.skinPanel11);
			this.panel2.Controls.Add(this.skinLabel12);
			this.panel2.Location = new System.Drawing.Point(3, 122);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(450, 94);
			this.panel2.TabIndex = 3;
			// 
			// skinPanel11
			// 
			this.skinPanel11.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel11.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel11.Controls.Add(this.BtnNeedCheckingGroup);
			this.skinPanel11.Controls.Add(this.BtnPermitAny);
			this.skinPanel11.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel11.DownBack = null;
			this.skinPanel11.Location = new System.Drawing.Point(5, 34);
			this.skinPanel11.MouseBack = null;
			this.skinPanel11.Name = "skinPanel11";
			this.skinPanel11.NormlBack = null;
			this.skinPanel11.Size = new System.Drawing.Size(439, 56);
			this.skinPanel11.TabIndex = 4;
			// 
			// BtnNeedCheckingGroup
			// 
			this.BtnNeedCheckingGroup.AutoSize = true;
			this.BtnNeedCheckingGroup.BackColor = System.Drawing.Color.Transparent;
			this.BtnNeedCheckingGroup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnNeedCheckingGroup.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedCheckingGroup.DownBack")));
			this.BtnNeedCheckingGroup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnNeedCheckingGroup.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnNeedCheckingGroup.LightEffect = false;
			this.BtnNeedCheckingGroup.Location = new System.Drawing.Point(19, 31);
			this.BtnNeedCheckingGroup.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedCheckingGroup.MouseBack")));
			this.BtnNeedCheckingGroup.Name = "BtnNeedCheckingGroup";
			this.BtnNeedCheckingGroup.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedCheckingGroup.NormlBack")));
			this.BtnNeedCheckingGroup.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedCheckingGroup.SelectedDownBack")));
			this.BtnNeedCheckingGroup.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedCheckingGroup.SelectedMouseBack")));
			this.BtnNeedCheckingGroup.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedCheckingGroup.SelectedNormlBack")));
			this.BtnNeedCheckingGroup.Size = new System.Drawing.Size(74, 21);
			this.BtnNeedCheckingGroup.TabIndex = 1;
			this.BtnNeedCheckingGroup.Text = "需要验证";
			this.BtnNeedCheckingGroup.UseVisualStyleBackColor = false;
			// 
			// BtnPermitAny
			// 
			this.BtnPermitAny.AutoSize = true;
			this.BtnPermitAny.BackColor = System.Drawing.Color.Transparent;
			this.BtnPermitAny.Checked = true;
			this.BtnPermitAny.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnPermitAny.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAny.DownBack")));
			this.BtnPermitAny.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnPermitAny.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnPermitAny.LightEffect = false;
			this.BtnPermitAny.Location = new System.Drawing.Point(19, 5);
			this.BtnPermitAny.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAny.MouseBack")));
			this.BtnPermitAny.Name = "BtnPermitAny";
			this.BtnPermitAny.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAny.NormlBack")));
			this.BtnPermitAny.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAny.SelectedDownBack")));
			this.BtnPermitAny.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAny.SelectedMouseBack")));
			this.BtnPermitAny.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAny.SelectedNormlBack")));
			this.BtnPermitAny.Size = new System.Drawing.Size(74, 21);
			this.BtnPermitAny.TabIndex = 0;
			this.BtnPermitAny.TabStop = true;
			this.BtnPermitAny.Text = "直接进组";
			this.BtnPermitAny.UseVisualStyleBackColor = false;
			// 
			// skinLabel12
			// 
			this.skinLabel12.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.skinLabel12.BorderColor = System.Drawing.Color.White;
			this.skinLabel12.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel12.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.skinLabel12.Location = new System.Drawing.Point(7, 2);
			this.skinLabel12.Name = "skinLabel12";
			this.skinLabel12.Size = new System.Drawing.Size(442, 28);
			this.skinLabel12.TabIndex = 1;
			this.skinLabel12.Text = "   工作组邀请设置";
			this.skinLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.sknLblLoadContacts);
			this.panel1.Controls.Add(this.skinPanel10);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(450, 118);
			this.panel1.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 17);
			this.label1.TabIndex = 12;
			this.label1.Text = "请选择适合您的验证方式：";
			// 
			// sknLblLoadContacts
			// 
			this.sknLblLoadContacts.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.sknLblLoadContacts.BorderColor = System.Drawing.Color.White;
			this.sknLblLoadContacts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.sknLblLoadContacts.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.sknLblLoadContacts.Location = new System.Drawing.Point(7, 5);
			this.sknLblLoadContacts.Name = "sknLblLoadContacts";
			this.sknLblLoadContacts.Size = new System.Drawing.Size(442, 28);
			this.sknLblLoadContacts.TabIndex = 10;
			this.sknLblLoadContacts.Text = "   加联系人设置";
			this.sknLblLoadContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// skinPanel10
			// 
			this.skinPanel10.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel10.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel10.Controls.Add(this.BtnNeedChecking);
			this.skinPanel10.Controls.Add(this.BtnPermitAnybody);
			this.skinPanel10.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel10.DownBack = null;
			this.skinPanel10.Location = new System.Drawing.Point(3, 57);
			this.skinPanel10.MouseBack = null;
			this.skinPanel10.Name = "skinPanel10";
			this.skinPanel10.NormlBack = null;
			this.skinPanel10.Size = new System.Drawing.Size(439, 56);
			this.skinPanel10.TabIndex = 11;
			// 
			// BtnNeedChecking
			// 
			this.BtnNeedChecking.AutoSize = true;
			this.BtnNeedChecking.BackColor = System.Drawing.Color.Transparent;
			this.BtnNeedChecking.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnNeedChecking.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedChecking.DownBack")));
			this.BtnNeedChecking.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnNeedChecking.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnNeedChecking.LightEffect = false;
			this.BtnNeedChecking.Location = new System.Drawing.Point(19, 31);
			this.BtnNeedChecking.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedChecking.MouseBack")));
			this.BtnNeedChecking.Name = "BtnNeedChecking";
			this.BtnNeedChecking.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedChecking.NormlBack")));
			this.BtnNeedChecking.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedChecking.SelectedDownBack")));
			this.BtnNeedChecking.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedChecking.SelectedMouseBack")));
			this.BtnNeedChecking.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnNeedChecking.SelectedNormlBack")));
			this.BtnNeedChecking.Size = new System.Drawing.Size(98, 21);
			this.BtnNeedChecking.TabIndex = 1;
			this.BtnNeedChecking.Text = "需要验证信息";
			this.BtnNeedChecking.UseVisualStyleBackColor = false;
			// 
			// BtnPermitAnybody
			// 
			this.BtnPermitAnybody.AutoSize = true;
			this.BtnPermitAnybody.BackColor = System.Drawing.Color.Transparent;
			this.BtnPermitAnybody.Checked = true;
			this.BtnPermitAnybody.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.BtnPermitAnybody.DownBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAnybody.DownBack")));
			this.BtnPermitAnybody.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BtnPermitAnybody.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.BtnPermitAnybody.LightEffect = false;
			this.BtnPermitAnybody.Location = new System.Drawing.Point(19, 5);
			this.BtnPermitAnybody.MouseBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAnybody.MouseBack")));
			this.BtnPermitAnybody.Name = "BtnPermitAnybody";
			this.BtnPermitAnybody.NormlBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAnybody.NormlBack")));
			this.BtnPermitAnybody.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAnybody.SelectedDownBack")));
			this.BtnPermitAnybody.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAnybody.SelectedMouseBack")));
			this.BtnPermitAnybody.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("BtnPermitAnybody.SelectedNormlBack")));
			this.BtnPermitAnybody.Size = new System.Drawing.Size(86, 21);
			this.BtnPermitAnybody.TabIndex = 0;
			this.BtnPermitAnybody.TabStop = true;
			this.BtnPermitAnybody.Text = "允许任何人";
			this.BtnPermitAnybody.UseVisualStyleBackColor = false;
			// 
			// skinPanel9
			// 
			this.skinPanel9.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel9.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel9.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel9.DownBack = null;
			this.skinPanel9.Location = new System.Drawing.Point(0, 0);
			this.skinPanel9.MouseBack = null;
			this.skinPanel9.Name = "skinPanel9";
			this.skinPanel9.NormlBack = null;
			this.skinPanel9.Size = new System.Drawing.Size(200, 100);
			this.skinPanel9.TabIndex = 0;
			// 
			// rbtnRecMsgShowNum
			// 
			this.rbtnRecMsgShowNum.BackColor = System.Drawing.Color.Transparent;
			this.rbtnRecMsgShowNum.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnRecMsgShowNum.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgShowNum.DownBack")));
			this.rbtnRecMsgShowNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnRecMsgShowNum.Location = new System.Drawing.Point(0, 0);
			this.rbtnRecMsgShowNum.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgShowNum.MouseBack")));
			this.rbtnRecMsgShowNum.Name = "rbtnRecMsgShowNum";
			this.rbtnRecMsgShowNum.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgShowNum.NormlBack")));
			this.rbtnRecMsgShowNum.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgShowNum.SelectedDownBack")));
			this.rbtnRecMsgShowNum.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgShowNum.SelectedMouseBack")));
			this.rbtnRecMsgShowNum.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgShowNum.SelectedNormlBack")));
			this.rbtnRecMsgShowNum.Size = new System.Drawing.Size(104, 24);
			this.rbtnRecMsgShowNum.TabIndex = 0;
			this.rbtnRecMsgShowNum.UseVisualStyleBackColor = false;
			// 
			// rbtnRecMsgReminder
			// 
			this.rbtnRecMsgReminder.BackColor = System.Drawing.Color.Transparent;
			this.rbtnRecMsgReminder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnRecMsgReminder.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgReminder.DownBack")));
			this.rbtnRecMsgReminder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnRecMsgReminder.Location = new System.Drawing.Point(0, 0);
			this.rbtnRecMsgReminder.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgReminder.MouseBack")));
			this.rbtnRecMsgReminder.Name = "rbtnRecMsgReminder";
			this.rbtnRecMsgReminder.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgReminder.NormlBack")));
			this.rbtnRecMsgReminder.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgReminder.SelectedDownBack")));
			this.rbtnRecMsgReminder.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgReminder.SelectedMouseBack")));
			this.rbtnRecMsgReminder.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgReminder.SelectedNormlBack")));
			this.rbtnRecMsgReminder.Size = new System.Drawing.Size(104, 24);
			this.rbtnRecMsgReminder.TabIndex = 0;
			this.rbtnRecMsgReminder.UseVisualStyleBackColor = false;
			// 
			// rbtnRecMsgPopup
			// 
			this.rbtnRecMsgPopup.BackColor = System.Drawing.Color.Transparent;
			this.rbtnRecMsgPopup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnRecMsgPopup.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgPopup.DownBack")));
			this.rbtnRecMsgPopup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnRecMsgPopup.Location = new System.Drawing.Point(0, 0);
			this.rbtnRecMsgPopup.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgPopup.MouseBack")));
			this.rbtnRecMsgPopup.Name = "rbtnRecMsgPopup";
			this.rbtnRecMsgPopup.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgPopup.NormlBack")));
			this.rbtnRecMsgPopup.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgPopup.SelectedDownBack")));
			this.rbtnRecMsgPopup.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgPopup.SelectedMouseBack")));
			this.rbtnRecMsgPopup.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnRecMsgPopup.SelectedNormlBack")));
			this.rbtnRecMsgPopup.Size = new System.Drawing.Size(104, 24);
			this.rbtnRecMsgPopup.TabIndex = 0;
			this.rbtnRecMsgPopup.UseVisualStyleBackColor = false;
			// 
			// skinPanel8
			// 
			this.skinPanel8.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel8.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel8.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel8.DownBack = null;
			this.skinPanel8.Location = new System.Drawing.Point(0, 0);
			this.skinPanel8.MouseBack = null;
			this.skinPanel8.Name = "skinPanel8";
			this.skinPanel8.NormlBack = null;
			this.skinPanel8.Size = new System.Drawing.Size(200, 100);
			this.skinPanel8.TabIndex = 0;
			// 
			// rbtnNeedCheckingGroup
			// 
			this.rbtnNeedCheckingGroup.BackColor = System.Drawing.Color.Transparent;
			this.rbtnNeedCheckingGroup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnNeedCheckingGroup.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedCheckingGroup.DownBack")));
			this.rbtnNeedCheckingGroup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnNeedCheckingGroup.Location = new System.Drawing.Point(0, 0);
			this.rbtnNeedCheckingGroup.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedCheckingGroup.MouseBack")));
			this.rbtnNeedCheckingGroup.Name = "rbtnNeedCheckingGroup";
			this.rbtnNeedCheckingGroup.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedCheckingGroup.NormlBack")));
			this.rbtnNeedCheckingGroup.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedCheckingGroup.SelectedDownBack")));
			this.rbtnNeedCheckingGroup.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedCheckingGroup.SelectedMouseBack")));
			this.rbtnNeedCheckingGroup.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedCheckingGroup.SelectedNormlBack")));
			this.rbtnNeedCheckingGroup.Size = new System.Drawing.Size(104, 24);
			this.rbtnNeedCheckingGroup.TabIndex = 0;
			this.rbtnNeedCheckingGroup.UseVisualStyleBackColor = false;
			// 
			// rbtnPermitAny
			// 
			this.rbtnPermitAny.BackColor = System.Drawing.Color.Transparent;
			this.rbtnPermitAny.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnPermitAny.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAny.DownBack")));
			this.rbtnPermitAny.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnPermitAny.Location = new System.Drawing.Point(0, 0);
			this.rbtnPermitAny.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAny.MouseBack")));
			this.rbtnPermitAny.Name = "rbtnPermitAny";
			this.rbtnPermitAny.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAny.NormlBack")));
			this.rbtnPermitAny.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAny.SelectedDownBack")));
			this.rbtnPermitAny.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAny.SelectedMouseBack")));
			this.rbtnPermitAny.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAny.SelectedNormlBack")));
			this.rbtnPermitAny.Size = new System.Drawing.Size(104, 24);
			this.rbtnPermitAny.TabIndex = 0;
			this.rbtnPermitAny.UseVisualStyleBackColor = false;
			// 
			// skinPanel7
			// 
			this.skinPanel7.BackColor = System.Drawing.Color.Transparent;
			this.skinPanel7.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel7.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel7.DownBack = null;
			this.skinPanel7.Location = new System.Drawing.Point(0, 0);
			this.skinPanel7.MouseBack = null;
			this.skinPanel7.Name = "skinPanel7";
			this.skinPanel7.NormlBack = null;
			this.skinPanel7.Size = new System.Drawing.Size(200, 100);
			this.skinPanel7.TabIndex = 0;
			// 
			// rbtnPermitAnybody
			// 
			this.rbtnPermitAnybody.BackColor = System.Drawing.Color.Transparent;
			this.rbtnPermitAnybody.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnPermitAnybody.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAnybody.DownBack")));
			this.rbtnPermitAnybody.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnPermitAnybody.Location = new System.Drawing.Point(0, 0);
			this.rbtnPermitAnybody.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAnybody.MouseBack")));
			this.rbtnPermitAnybody.Name = "rbtnPermitAnybody";
			this.rbtnPermitAnybody.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAnybody.NormlBack")));
			this.rbtnPermitAnybody.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAnybody.SelectedDownBack")));
			this.rbtnPermitAnybody.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAnybody.SelectedMouseBack")));
			this.rbtnPermitAnybody.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnPermitAnybody.SelectedNormlBack")));
			this.rbtnPermitAnybody.Size = new System.Drawing.Size(104, 24);
			this.rbtnPermitAnybody.TabIndex = 0;
			this.rbtnPermitAnybody.UseVisualStyleBackColor = false;
			// 
			// rbtnNeedChecking
			// 
			this.rbtnNeedChecking.BackColor = System.Drawing.Color.Transparent;
			this.rbtnNeedChecking.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.rbtnNeedChecking.DownBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedChecking.DownBack")));
			this.rbtnNeedChecking.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbtnNeedChecking.Location = new System.Drawing.Point(0, 0);
			this.rbtnNeedChecking.MouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedChecking.MouseBack")));
			this.rbtnNeedChecking.Name = "rbtnNeedChecking";
			this.rbtnNeedChecking.NormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedChecking.NormlBack")));
			this.rbtnNeedChecking.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedChecking.SelectedDownBack")));
			this.rbtnNeedChecking.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedChecking.SelectedMouseBack")));
			this.rbtnNeedChecking.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("rbtnNeedChecking.SelectedNormlBack")));
			this.rbtnNeedChecking.Size = new System.Drawing.Size(104, 24);
			this.rbtnNeedChecking.TabIndex = 0;
			this.rbtnNeedChecking.UseVisualStyleBackColor = false;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(0, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(100, 23);
			this.label17.TabIndex = 0;
			// 
			// skinLabel9
			// 
			this.skinLabel9.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel9.BorderColor = System.Drawing.Color.White;
			this.skinLabel9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel9.Location = new System.Drawing.Point(0, 0);
			this.skinLabel9.Name = "skinLabel9";
			this.skinLabel9.Size = new System.Drawing.Size(100, 23);
			this.skinLabel9.TabIndex = 0;
			// 
			// skinLabel5
			// 
			this.skinLabel5.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel5.BorderColor = System.Drawing.Color.White;
			this.skinLabel5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLabel5.Location = new System.Drawing.Point(0, 0);
			this.skinLabel5.Name = "skinLabel5";
			this.skinLabel5.Size = new System.Drawing.Size(100, 23);
			this.skinLabel5.TabIndex = 0;
			// 
			// skinLblLoadContacts
			// 
			this.skinLblLoadContacts.BackColor = System.Drawing.Color.Transparent;
			this.skinLblLoadContacts.BorderColor = System.Drawing.Color.White;
			this.skinLblLoadContacts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.skinLblLoadContacts.Location = new System.Drawing.Point(0, 0);
			this.skinLblLoadContacts.Name = "skinLblLoadContacts";
			this.skinLblLoadContacts.Size = new System.Drawing.Size(100, 23);
			this.skinLblLoadContacts.TabIndex = 0;
			// 
			// skinPanel1
			// 
			this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.skinPanel1.Controls.Add(this.skinPanel2);
			this.skinPanel1.Controls.Add(this.btnClose);
			this.skinPanel1.Controls.Add(this.btnSave);
			this.skinPanel1.Controls.Add(this.labMessage);
			this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.skinPanel1.DownBack = null;
			this.skinPanel1.Location = new System.Drawing.Point(1, 375);
			this.skinPanel1.MouseBack = null;
			this.skinPanel1.Name = "skinPanel1";
			this.skinPanel1.NormlBack = null;
			this.skinPanel1.Size = new System.Drawing.Size(556, 40);
			this.skinPanel1.TabIndex = 1;
			this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
			// 
			// skinPanel2
			// 
			this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(214, 214, 214);
			this.skinPanel2.BorderColor = System.Drawing.Color.Gainsboro;
			this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.skinPanel2.DownBack = null;
			this.skinPanel2.Location = new System.Drawing.Point(0, 0);
			this.skinPanel2.MouseBack = null;
			this.skinPanel2.Name = "skinPanel2";
			this.skinPanel2.NormlBack = null;
			this.skinPanel2.Size = new System.Drawing.Size(100, 40);
			this.skinPanel2.TabIndex = 3;
			this.skinPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel2_MouseDown);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
			this.btnClose.DrawNarrowImage = null;
			this.btnClose.DrawNarrowText = null;
			this.btnClose.DrawRightCircle = false;
			this.btnClose.DrawRightCircleText = null;
			this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.btnClose.EnableMouse = null;
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.IsShowToolText = false;
			this.btnClose.IsToolText = null;
			this.btnClose.Location = new System.Drawing.Point(474, 7);
			this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
			this.btnClose.Name = "btnClose";
			this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
			this.btnClose.Size = new System.Drawing.Size(71, 26);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭(&C)";
			this.btnClose.UseCompatibleTextRendering = true;
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.Transparent;
			this.btnSave.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.btnSave.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSave.DownBack")));
			this.btnSave.DrawNarrowImage = null;
			this.btnSave.DrawNarrowText = null;
			this.btnSave.DrawRightCircle = false;
			this.btnSave.DrawRightCircleText = null;
			this.btnSave.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
			this.btnSave.EnableMouse = null;
			this.btnSave.ForeColor = System.Drawing.Color.Black;
			this.btnSave.IsShowToolText = false;
			this.btnSave.IsToolText = null;
			this.btnSave.Location = new System.Drawing.Point(393, 7);
			this.btnSave.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSave.MouseBack")));
			this.btnSave.Name = "btnSave";
			this.btnSave.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSave.NormlBack")));
			this.btnSave.Size = new System.Drawing.Size(71, 26);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "保存(&S)";
			this.btnSave.UseCompatibleTextRendering = true;
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// labMessage
			// 
			this.labMessage.BackColor = System.Drawing.Color.Transparent;
			this.labMessage.BorderColor = System.Drawing.Color.White;
			this.labMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labMessage.ForeColor = System.Drawing.Color.FromArgb(224, 76, 69);
			this.labMessage.Image = ResManager<Image>.Resource("receipt_cancel");
			this.labMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labMessage.Location = new System.Drawing.Point(300, 9);
			this.labMessage.Name = "labMessage";
			this.labMessage.Size = new System.Drawing.Size(94, 23);
			this.labMessage.TabIndex = 4;
			this.labMessage.Text = "保存失败";
			this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labMessage.Visible = false;
			// 
			// BaseText
			// 
			this.BaseText.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.BaseText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BaseText.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.BaseText.Location = new System.Drawing.Point(5, 5);
			this.BaseText.MaxLength = 2;
			this.BaseText.Name = "BaseText";
			this.BaseText.Size = new System.Drawing.Size(31, 21);
			this.BaseText.TabIndex = 0;
			this.BaseText.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			this.BaseText.WaterText = "";
			this.BaseText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SkinWaterTextBox_KeyPress);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// cBoxReloginShowRaldeRia
			// 
			this.cBoxReloginShowRaldeRia.AutoSize = true;
			this.cBoxReloginShowRaldeRia.BackColor = System.Drawing.Color.Transparent;
			this.cBoxReloginShowRaldeRia.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.cBoxReloginShowRaldeRia.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.DownBack")));
			this.cBoxReloginShowRaldeRia.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cBoxReloginShowRaldeRia.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cBoxReloginShowRaldeRia.Location = new System.Drawing.Point(17, 5);
			this.cBoxReloginShowRaldeRia.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.MouseBack")));
			this.cBoxReloginShowRaldeRia.Name = "cBoxReloginShowRaldeRia";
			this.cBoxReloginShowRaldeRia.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.NormlBack")));
			this.cBoxReloginShowRaldeRia.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.SelectedDownBack")));
			this.cBoxReloginShowRaldeRia.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.SelectedMouseBack")));
			this.cBoxReloginShowRaldeRia.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxExitPromptBox.SelectedNormlBack")));
			this.cBoxReloginShowRaldeRia.Size = new System.Drawing.Size(123, 21);
			this.cBoxReloginShowRaldeRia.TabIndex = 29;
			this.cBoxReloginShowRaldeRia.Text = "登录后显示悬浮球";
			this.cBoxReloginShowRaldeRia.UseVisualStyleBackColor = false;
			// 
			// frmSettings
			// 
			this.CancelButton = this.btnClose;
			this.CanResize = false;
			this.ClientSize = new System.Drawing.Size(558, 416);
			this.Controls.Add(this.skinTabControl1);
			this.Controls.Add(this.skinPanel1);
			this.MaximizeBox = false;
			this.Name = "frmSettings";
			this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
			this.ShowBorder = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系统设置";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettings_FormClosing);
			this.Load += new System.EventHandler(this.frmSettings_Load);
			this.skinTabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.pnlTabpage.ResumeLayout(false);
			this.pnlTabpage.PerformLayout();
			this.pnlRaldeRiaSet.ResumeLayout(false);
			this.pnlRaldeRiaSet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLeaveStatusTime)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.skinPanel5.ResumeLayout(false);
			this.skinPanel5.PerformLayout();
			this.skinPanel4.ResumeLayout(false);
			this.skinPanel4.PerformLayout();
			this.skinPanel3.ResumeLayout(false);
			this.skinPanel3.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.skinPanel6.ResumeLayout(false);
			this.skinPanel6.PerformLayout();
			this.txtSendFileSize.ResumeLayout(false);
			this.txtSendFileSize.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackSpeaker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackMic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skinPictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
			this.tabPage7.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.skinPanel12.ResumeLayout(false);
			this.skinPanel12.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.skinPanel11.ResumeLayout(false);
			this.skinPanel11.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.skinPanel10.ResumeLayout(false);
			this.skinPanel10.PerformLayout();
			this.skinPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
