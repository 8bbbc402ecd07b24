namespace IMPP.Client
{
    using RalreRio;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using IMPP.Client.Business.ResourceManage;
    using IMPP.UI.SkinControl;
    using IMPP.UI.SkinClass;
    using IMPP.UI;
    using IMPP.Helper.Config;
    using IMPP.Client.Core.Plugins.Manager;
    using IMPP.Client.Business.UserAuthority;
    using IMPP.Client.Forms;

    partial class UCChatSendMessageBox
    {
        #region --组件私有变量--

        private IContainer components;
        private ToolTip toolTipInfo;

        public SkinToolStrip toolMenuDown;
        private ToolStripButton btnFont;
        private ToolStripButton btnSmile;
        private ToolStripButton btnPicture;
        private ToolStripSplitButton btnScreen;
        private ToolStripMenuItem ToolItemPrint;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 显示截图编辑工具栏ToolStripMenuItem;
        private ToolStripMenuItem toolCutImageHideWindow;
        private ToolStripSplitButton btnChatRecord;
        private ToolStripMenuItem toolShowMessageManager;
        private ToolStripMenuItem toolClearScreen;        
        private SkinPanel spnl_Bottom;
        private SkinButton btnSend;
        private SkinButton btnClose;
        private SkinButton btnSendMenu;
        private SkinContextMenuStrip SendMenu;
        private ToolStripMenuItem toolEnterSendMessage;
        private ToolStripMenuItem toolCtrlEnterSendMessage;
        public ChatRichTextBox rtbSendMessage;
        private ToolStripButton btnMic;
        private SkinCheckBox cBoxReceipt;
        private SkinPanel skinPanel1;
        private SkinPanel skinPanel2;
        private PictureBox picAvoidBlink;
        private ToolStripButton btnburn;


        #endregion

        #region --组件方法--

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCChatSendMessageBox));
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.spnl_Bottom = new IMPP.UI.SkinControl.SkinPanel();
            this.cBoxReceipt = new IMPP.UI.SkinControl.SkinCheckBox();
            this.btnSend = new IMPP.UI.SkinControl.SkinButton();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.btnSendMenu = new IMPP.UI.SkinControl.SkinButton();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.toolMenuDown = new IMPP.UI.SkinControl.SkinToolStrip();
            this.btnFont = new System.Windows.Forms.ToolStripButton();
            this.btnSmile = new System.Windows.Forms.ToolStripButton();
            this.btnPicture = new System.Windows.Forms.ToolStripButton();
            this.btnScreen = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.显示截图编辑工具栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCutImageHideWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.btnChatRecord = new System.Windows.Forms.ToolStripSplitButton();
            this.toolClearScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolShowMessageManager = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMic = new System.Windows.Forms.ToolStripButton();
            this.btnburn = new System.Windows.Forms.ToolStripButton();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.SendMenu = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.toolEnterSendMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCtrlEnterSendMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.picAvoidBlink = new System.Windows.Forms.PictureBox();
            this.rtbSendMessage = new RalreRio.ChatRichTextBox();
            this.spnl_Bottom.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.toolMenuDown.SuspendLayout();
            this.SendMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAvoidBlink)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 100;
            this.toolTipInfo.UseFading = false;
            // 
            // spnl_Bottom
            // 
            this.spnl_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.spnl_Bottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_Bottom.Controls.Add(this.cBoxReceipt);
            this.spnl_Bottom.Controls.Add(this.btnSend);
            this.spnl_Bottom.Controls.Add(this.btnClose);
            this.spnl_Bottom.Controls.Add(this.btnSendMenu);
            this.spnl_Bottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spnl_Bottom.DownBack = null;
            this.spnl_Bottom.Location = new System.Drawing.Point(5, 128);
            this.spnl_Bottom.MouseBack = null;
            this.spnl_Bottom.Name = "spnl_Bottom";
            this.spnl_Bottom.NormlBack = null;
            this.spnl_Bottom.Size = new System.Drawing.Size(431, 38);
            this.spnl_Bottom.TabIndex = 146;
            // 
            // cBoxReceipt
            // 
            this.cBoxReceipt.AutoSize = true;
            this.cBoxReceipt.BackColor = System.Drawing.Color.Transparent;
            this.cBoxReceipt.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.cBoxReceipt.DownBack = ((System.Drawing.Image)(resources.GetObject("cBoxReceipt.DownBack")));
            this.cBoxReceipt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cBoxReceipt.Location = new System.Drawing.Point(4, 9);
            this.cBoxReceipt.MouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxReceipt.MouseBack")));
            this.cBoxReceipt.Name = "cBoxReceipt";
            this.cBoxReceipt.NormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxReceipt.NormlBack")));
            this.cBoxReceipt.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("cBoxReceipt.SelectedDownBack")));
            this.cBoxReceipt.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("cBoxReceipt.SelectedMouseBack")));
            this.cBoxReceipt.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("cBoxReceipt.SelectedNormlBack")));
            this.cBoxReceipt.Size = new System.Drawing.Size(87, 21);
            this.cBoxReceipt.TabIndex = 141;
            this.cBoxReceipt.Text = "消息需回执";
            this.cBoxReceipt.UseVisualStyleBackColor = false;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Default;
            this.btnSend.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnSend.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSend.DownBack")));
            this.btnSend.DrawNarrowImage = null;
            this.btnSend.DrawNarrowText = null;
            this.btnSend.DrawRightCircle = false;
            this.btnSend.DrawRightCircleText = null;
            this.btnSend.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnSend.EnableMouse = null;
            this.btnSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnSend.IsShowToolText = false;
            this.btnSend.IsToolText = null;
            this.btnSend.Location = new System.Drawing.Point(338, 6);
            this.btnSend.Margin = new System.Windows.Forms.Padding(0);
            this.btnSend.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSend.MouseBack")));
            this.btnSend.Name = "btnSend";
            this.btnSend.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSend.NormlBack")));
            this.btnSend.Size = new System.Drawing.Size(61, 26);
            this.btnSend.TabIndex = 138;
            this.btnSend.Text = "发送(&S)";
            this.btnSend.UseCompatibleTextRendering = true;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Default;
            this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
            this.btnClose.DrawNarrowImage = null;
            this.btnClose.DrawNarrowText = null;
            this.btnClose.DrawRightCircle = false;
            this.btnClose.DrawRightCircleText = null;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnClose.EnableMouse = null;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(263, 6);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.TabIndex = 137;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSendMenu
            // 
            this.btnSendMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendMenu.BackColor = System.Drawing.Color.Transparent;
            this.btnSendMenu.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(159)))), ((int)(((byte)(215)))));
            this.btnSendMenu.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Default;
            this.btnSendMenu.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnSendMenu.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSendMenu.DownBack")));
            this.btnSendMenu.DrawNarrowImage = null;
            this.btnSendMenu.DrawNarrowText = null;
            this.btnSendMenu.DrawRightCircle = false;
            this.btnSendMenu.DrawRightCircleText = null;
            this.btnSendMenu.DrawType = IMPP.UI.SkinControl.DrawStyle.Image;
            this.btnSendMenu.EnableMouse = null;
            this.btnSendMenu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnSendMenu.IsShowToolText = false;
            this.btnSendMenu.IsToolText = null;
            this.btnSendMenu.Location = new System.Drawing.Point(399, 6);
            this.btnSendMenu.Margin = new System.Windows.Forms.Padding(0);
            this.btnSendMenu.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSendMenu.MouseBack")));
            this.btnSendMenu.Name = "btnSendMenu";
            this.btnSendMenu.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSendMenu.NormlBack")));
            this.btnSendMenu.Size = new System.Drawing.Size(23, 26);
            this.btnSendMenu.TabIndex = 139;
            this.btnSendMenu.UseCompatibleTextRendering = true;
            this.btnSendMenu.UseVisualStyleBackColor = false;
            this.btnSendMenu.Click += new System.EventHandler(this.btnSendMenu_Click);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.toolMenuDown);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(5, 0);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(431, 35);
            this.skinPanel2.TabIndex = 0;
            // 
            // toolMenuDown
            // 
            this.toolMenuDown.Arrow = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(181)))));
            this.toolMenuDown.AutoSize = false;
            this.toolMenuDown.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuDown.BackColor = System.Drawing.Color.Transparent;
            this.toolMenuDown.BackRadius = 4;
            this.toolMenuDown.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.toolMenuDown.Base = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolMenuDown.BaseFore = System.Drawing.Color.Black;
            this.toolMenuDown.BaseForeAnamorphosis = false;
            this.toolMenuDown.BaseForeAnamorphosisBorder = 4;
            this.toolMenuDown.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuDown.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.toolMenuDown.BaseHoverFore = System.Drawing.Color.Black;
            this.toolMenuDown.BaseItemAnamorphosis = true;
            this.toolMenuDown.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.toolMenuDown.BaseItemBorderShow = true;
            this.toolMenuDown.BaseItemDown = null;
            this.toolMenuDown.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolMenuDown.BaseItemMouse = null;
            this.toolMenuDown.BaseItemNorml = null;
            this.toolMenuDown.BaseItemPressed = System.Drawing.Color.Transparent;
            this.toolMenuDown.BaseItemRadius = 2;
            this.toolMenuDown.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.toolMenuDown.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuDown.BindTabControl = null;
            this.toolMenuDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolMenuDown.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.toolMenuDown.Font = new System.Drawing.Font("宋体", 9F);
            this.toolMenuDown.Fore = System.Drawing.Color.Black;
            this.toolMenuDown.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.toolMenuDown.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolMenuDown.HoverFore = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuDown.ItemAnamorphosis = false;
            this.toolMenuDown.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.toolMenuDown.ItemBorderShow = false;
            this.toolMenuDown.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.toolMenuDown.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.toolMenuDown.ItemRadius = 3;
            this.toolMenuDown.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.toolMenuDown.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFont,
            this.btnSmile,
            this.btnPicture,
            this.btnScreen,
            this.btnChatRecord,
            this.btnMic,
            this.btnburn});
            this.toolMenuDown.Location = new System.Drawing.Point(0, 0);
            this.toolMenuDown.Name = "toolMenuDown";
            this.toolMenuDown.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.toolMenuDown.Size = new System.Drawing.Size(431, 35);
            this.toolMenuDown.SkinAllColor = true;
            this.toolMenuDown.TabIndex = 143;
            this.toolMenuDown.Text = "skinToolStrip1";
            this.toolMenuDown.TitleAnamorphosis = false;
            this.toolMenuDown.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.toolMenuDown.TitleRadius = 4;
            this.toolMenuDown.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // btnFont
            // 
            this.btnFont.AutoSize = false;
            this.btnFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFont.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFont.Image = ((System.Drawing.Image)(resources.GetObject("btnFont.Image")));
            this.btnFont.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFont.Margin = new System.Windows.Forms.Padding(6, 1, 0, 2);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(24, 24);
            this.btnFont.Text = "toolStripButton1";
            this.btnFont.ToolTipText = "字体选择工具栏";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnSmile
            // 
            this.btnSmile.AutoSize = false;
            this.btnSmile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSmile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSmile.Image = ((System.Drawing.Image)(resources.GetObject("btnSmile.Image")));
            this.btnSmile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSmile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSmile.Margin = new System.Windows.Forms.Padding(6, 1, 0, 2);
            this.btnSmile.Name = "btnSmile";
            this.btnSmile.Size = new System.Drawing.Size(24, 24);
            this.btnSmile.Text = "toolStripButton2";
            this.btnSmile.ToolTipText = "选择表情";
            this.btnSmile.Click += new System.EventHandler(this.btnSmile_Click);
            // 
            // btnPicture
            // 
            this.btnPicture.AutoSize = false;
            this.btnPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPicture.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnPicture.Image")));
            this.btnPicture.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPicture.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.btnPicture.Name = "btnPicture";
            this.btnPicture.Size = new System.Drawing.Size(24, 24);
            this.btnPicture.Text = "toolStripButton7";
            this.btnPicture.ToolTipText = "发送图片";
            this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
            // 
            // btnScreen
            // 
            this.btnScreen.AutoSize = false;
            this.btnScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnScreen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemPrint,
            this.toolStripMenuItem1,
            this.显示截图编辑工具栏ToolStripMenuItem,
            this.toolCutImageHideWindow});
            this.btnScreen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScreen.Image = ((System.Drawing.Image)(resources.GetObject("btnScreen.Image")));
            this.btnScreen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScreen.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnScreen.Name = "btnScreen";
            this.btnScreen.Size = new System.Drawing.Size(40, 28);
            this.btnScreen.Text = "toolStripButton8";
            this.btnScreen.ToolTipText = "屏幕截图 Ctrl + Alt + P";
            this.btnScreen.ButtonClick += new System.EventHandler(this.btnScreen_ButtonClick);
            this.btnScreen.DropDownOpening += new System.EventHandler(this.btnScreen_DropDownOpening);
            this.btnScreen.MouseEnter += new System.EventHandler(this.btnScreen_MouseEnter);
            // 
            // ToolItemPrint
            // 
            this.ToolItemPrint.Name = "ToolItemPrint";
            this.ToolItemPrint.Size = new System.Drawing.Size(185, 22);
            this.ToolItemPrint.Text = "屏幕截图Ctrl+Alt+A";
            this.ToolItemPrint.Click += new System.EventHandler(this.btnScreen_ButtonClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(182, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // 显示截图编辑工具栏ToolStripMenuItem
            // 
            this.显示截图编辑工具栏ToolStripMenuItem.Name = "显示截图编辑工具栏ToolStripMenuItem";
            this.显示截图编辑工具栏ToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.显示截图编辑工具栏ToolStripMenuItem.Text = "显示截图编辑工具栏";
            this.显示截图编辑工具栏ToolStripMenuItem.Visible = false;
            // 
            // toolCutImageHideWindow
            // 
            this.toolCutImageHideWindow.Name = "toolCutImageHideWindow";
            this.toolCutImageHideWindow.Size = new System.Drawing.Size(185, 22);
            this.toolCutImageHideWindow.Text = "截图时隐藏当前窗口";
            this.toolCutImageHideWindow.Click += new System.EventHandler(this.toolCutImageHideWindow_Click);
            // 
            // btnChatRecord
            // 
            this.btnChatRecord.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnChatRecord.AutoSize = false;
            this.btnChatRecord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolClearScreen,
            this.toolShowMessageManager});
            this.btnChatRecord.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChatRecord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.btnChatRecord.Image = ((System.Drawing.Image)(resources.GetObject("btnChatRecord.Image")));
            this.btnChatRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChatRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnChatRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChatRecord.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.btnChatRecord.Name = "btnChatRecord";
            this.btnChatRecord.Size = new System.Drawing.Size(87, 28);
            this.btnChatRecord.Text = "消息记录";
            this.btnChatRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnChatRecord.ToolTipText = "显示消息记录";
            this.btnChatRecord.ButtonClick += new System.EventHandler(this.btnChatRecord_ButtonClick);
            // 
            // toolClearScreen
            // 
            this.toolClearScreen.Name = "toolClearScreen";
            this.toolClearScreen.Size = new System.Drawing.Size(136, 22);
            this.toolClearScreen.Text = "清屏";
            this.toolClearScreen.Click += new System.EventHandler(this.toolClearScreen_Click);
            // 
            // toolShowMessageManager
            // 
            this.toolShowMessageManager.Name = "toolShowMessageManager";
            this.toolShowMessageManager.Size = new System.Drawing.Size(136, 22);
            this.toolShowMessageManager.Text = "消息管理器";
            this.toolShowMessageManager.Click += new System.EventHandler(this.toolShowMessageManager_Click);
            // 
            // btnMic
            // 
            this.btnMic.AutoSize = false;
            this.btnMic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMic.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMic.Image = ((System.Drawing.Image)(resources.GetObject("btnMic.Image")));
            this.btnMic.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMic.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnMic.Name = "btnMic";
            this.btnMic.Size = new System.Drawing.Size(24, 24);
            this.btnMic.Text = "语音消息";
            this.btnMic.Click += new System.EventHandler(this.btnMic_Click);
            // 
            // btnburn
            // 
            this.btnburn.AutoSize = false;
            this.btnburn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnburn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnburn.Image = ((System.Drawing.Image)(resources.GetObject("btnburn.Image")));
            this.btnburn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnburn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnburn.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.btnburn.Name = "btnburn";
            this.btnburn.Size = new System.Drawing.Size(24, 24);
            this.btnburn.Tag = "false";
            this.btnburn.Text = "阅后即焚";
            this.btnburn.ToolTipText = "阅后即焚";
            this.btnburn.Click += new System.EventHandler(this.btnburn_Click);
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(5, 166);
            this.skinPanel1.TabIndex = 147;
            // 
            // SendMenu
            // 
            this.SendMenu.Arrow = System.Drawing.Color.Black;
            this.SendMenu.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.SendMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.SendMenu.BackRadius = 4;
            this.SendMenu.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.SendMenu.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.SendMenu.Fore = System.Drawing.Color.Black;
            this.SendMenu.HoverFore = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.SendMenu.ItemAnamorphosis = false;
            this.SendMenu.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.SendMenu.ItemBorderShow = false;
            this.SendMenu.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.SendMenu.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.SendMenu.ItemRadius = 4;
            this.SendMenu.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.SendMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolEnterSendMessage,
            this.toolCtrlEnterSendMessage});
            this.SendMenu.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.SendMenu.Name = "MenuState";
            this.SendMenu.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.SendMenu.Size = new System.Drawing.Size(208, 48);
            this.SendMenu.SkinAllColor = true;
            this.SendMenu.TitleAnamorphosis = false;
            this.SendMenu.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.SendMenu.TitleRadius = 4;
            this.SendMenu.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.SendMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.SendMenu_Closed);
            this.SendMenu.Opening += new System.ComponentModel.CancelEventHandler(this.SendMenu_Opening);
            // 
            // toolEnterSendMessage
            // 
            this.toolEnterSendMessage.Image = ((System.Drawing.Image)(resources.GetObject("toolEnterSendMessage.Image")));
            this.toolEnterSendMessage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolEnterSendMessage.Name = "toolEnterSendMessage";
            this.toolEnterSendMessage.Size = new System.Drawing.Size(207, 22);
            this.toolEnterSendMessage.Text = "按Enter键发送消息";
            this.toolEnterSendMessage.Click += new System.EventHandler(this.toolEnterSendMessage_Click);
            // 
            // toolCtrlEnterSendMessage
            // 
            this.toolCtrlEnterSendMessage.Name = "toolCtrlEnterSendMessage";
            this.toolCtrlEnterSendMessage.Size = new System.Drawing.Size(207, 22);
            this.toolCtrlEnterSendMessage.Text = "按Ctrl+Enter键发送消息";
            this.toolCtrlEnterSendMessage.Click += new System.EventHandler(this.toolCtrlEnterSendMessage_Click);
            // 
            // picAvoidBlink
            // 
            this.picAvoidBlink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAvoidBlink.Location = new System.Drawing.Point(5, 35);
            this.picAvoidBlink.Name = "picAvoidBlink";
            this.picAvoidBlink.Size = new System.Drawing.Size(431, 93);
            this.picAvoidBlink.TabIndex = 148;
            this.picAvoidBlink.TabStop = false;
            // 
            // rtbSendMessage
            // 
            this.rtbSendMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.rtbSendMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbSendMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rtbSendMessage.HideSelection = false;
            this.rtbSendMessage.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rtbSendMessage.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rtbSendMessage.Location = new System.Drawing.Point(5, 35);
            this.rtbSendMessage.MaxLength = 4500;
            this.rtbSendMessage.Name = "rtbSendMessage";
            this.rtbSendMessage.Size = new System.Drawing.Size(431, 93);
            this.rtbSendMessage.TabIndex = 0;
            this.rtbSendMessage.Text = "";
            this.rtbSendMessage.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            this.rtbSendMessage.Click += new System.EventHandler(this.rtbSendMessage_Click);
            this.rtbSendMessage.TextChanged += new System.EventHandler(this.rtbSendMessage_TextChanged);
            this.rtbSendMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbSendMessage_KeyDown);
            this.rtbSendMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbSendMessage_KeyUp);
            this.rtbSendMessage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtbSendMessage_MouseDown);
            this.rtbSendMessage.Resize += new System.EventHandler(this.rtbSendMessage_Resize);
            // 
            // UCChatSendMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rtbSendMessage);
            this.Controls.Add(this.picAvoidBlink);
            this.Controls.Add(this.spnl_Bottom);
            this.Controls.Add(this.skinPanel2);
            this.Controls.Add(this.skinPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCChatSendMessageBox";
            this.Size = new System.Drawing.Size(436, 166);
            this.spnl_Bottom.ResumeLayout(false);
            this.spnl_Bottom.PerformLayout();
            this.skinPanel2.ResumeLayout(false);
            this.toolMenuDown.ResumeLayout(false);
            this.toolMenuDown.PerformLayout();
            this.SendMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAvoidBlink)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
