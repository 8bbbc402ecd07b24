using IMPP.Client.Business.ResourceManage;
namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : IMPP.Client.Forms.frmChatBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmP2PChat));
            this.skinToolTip1 = new IMPP.UI.SkinToolTip(this.components);
            this.skinTabControl1 = new  IMPP.UI.SkinControl.SkinTabControl();
            this.tabPage1 = new IMPP.UI.SkinControl.SkinTabPage();
            this.ucUserInformation1 = new IMPP.Client.Business.ChatManager.UCUserInformation();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.toolMenuUp = new IMPP.UI.SkinControl.SkinToolStrip();
            this.toolBtnAudio = new System.Windows.Forms.ToolStripButton();
            this.toolBtnVideo = new System.Windows.Forms.ToolStripButton();
            this.ucChatSendFileMenu = new IMPP.Client.UC_ChatSendFileMenu();
            this.toolRemoteControl = new IMPP.Client.vnc.ui.VncToolStripSplitButton();
            this.toolBtnInvite = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAddRoster = new System.Windows.Forms.ToolStripButton();
            this.toolBtnTransfer = new System.Windows.Forms.ToolStripButton();
            this.transferDropDownBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.timerpanelMessageBurnShow = new System.Windows.Forms.Timer(this.components);
            this.skinTip = new IMPP.UI.SkinControl.SkinLabel();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.ucChatSendMessageBox1 = new IMPP.Client.UCChatSendMessageBox();
            this.splitContainerIn = new System.Windows.Forms.SplitContainer();
            this.skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
            this.panelMessageBurn = new System.Windows.Forms.Panel();
            this.skinButton3 = new IMPP.UI.SkinControl.SkinButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.skinButton4 = new IMPP.UI.SkinControl.SkinButton();
            this.panelSplit = new IMPP.UI.SkinControl.SkinPanel();
            this.spnlSplit = new IMPP.UI.SkinControl.SkinPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.skinButton2 = new IMPP.UI.SkinControl.SkinButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.skinButton1 = new IMPP.UI.SkinControl.SkinButton();
            this.panelMessage = new IMPP.UI.SkinControl.SkinPanel();
            this.ucMoreUnreadLink = new IMPP.Client.Business.UnreadMsgDisplay.UCMoreUnreaded();
            this.rtbRecvMessage = new RalreRio.ChatRichTextBox();
            this.pProBar = new IMPP.Client.Controls.Audio.PaintProcessBar();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.panelLine = new System.Windows.Forms.Panel();
            this.skinTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.toolMenuUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerIn)).BeginInit();
            this.splitContainerIn.Panel1.SuspendLayout();
            this.splitContainerIn.Panel2.SuspendLayout();
            this.splitContainerIn.SuspendLayout();
            this.skinPanel4.SuspendLayout();
            this.panelMessageBurn.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelSplit.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinToolTip1
            // 
            this.skinToolTip1.AutoPopDelay = 5000;
            this.skinToolTip1.InitialDelay = 500;
            this.skinToolTip1.OwnerDraw = true;
            this.skinToolTip1.ReshowDelay = 800;
            // 
            // skinTabControl1
            // 
            this.skinTabControl1.ArrowBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.skinTabControl1.ArrowBorderColor = System.Drawing.Color.FromArgb( ((int)(((byte)(199)))), ((int)(((byte)(199)))), ((int)(((byte)(199)))));
            this.skinTabControl1.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.skinTabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.skinTabControl1.CloseRect = new System.Drawing.Rectangle(3, 13, 8, 7);
            this.skinTabControl1.Controls.Add(this.tabPage1);
            this.skinTabControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.skinTabControl1.HeadBack = null;
            this.skinTabControl1.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabControl1.ItemSize = new System.Drawing.Size(79, 33);
            this.skinTabControl1.Location = new System.Drawing.Point(445, 71);
            this.skinTabControl1.Name = "skinTabControl1";
            this.skinTabControl1.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowDown")));
            this.skinTabControl1.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowHover")));
            this.skinTabControl1.PageCloseHover = ResManager<System.Drawing.Image>.Resource("chatroomtools_close_hover");
            this.skinTabControl1.PageCloseMiddle = false;
            this.skinTabControl1.PageCloseNormal = ResManager<System.Drawing.Image>.Resource("chatroomtools_close_normol");
            this.skinTabControl1.PageCloseTextOffset = -5;
            this.skinTabControl1.PageCloseVisble = true;
            this.skinTabControl1.PageDown = ResManager<System.Drawing.Image>.Resource("chatroomtools_down");
            this.skinTabControl1.PageFontColorDown = System.Drawing.Color.Black;
            this.skinTabControl1.PageFontColorNormal = System.Drawing.Color.Black;
            this.skinTabControl1.PageHover = ResManager<System.Drawing.Image>.Resource("chatroomtools_back");
            this.skinTabControl1.PageImagePosition = UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.skinTabControl1.PageNorml = ResManager<System.Drawing.Image>.Resource("chatroomtools_back");
            this.skinTabControl1.SelectedIndex = 0;
            this.skinTabControl1.ShowHeadBottomLine = true;
            this.skinTabControl1.Size = new System.Drawing.Size(164, 463);
            this.skinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.skinTabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage1.Controls.Add(this.ucUserInformation1);
            this.tabPage1.Location = new System.Drawing.Point(0, 33);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ShowCloseButton = false;
            this.tabPage1.Size = new System.Drawing.Size(164, 430);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.TabPageClose = false;
            this.tabPage1.Text = "基本信息";
            // 
            // ucUserInformation1
            // 
            this.ucUserInformation1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))) ,((int)(((byte)(254)))) ,((int)(((byte)(255)))));
            this.ucUserInformation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucUserInformation1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucUserInformation1.Location = new System.Drawing.Point(0, 0);
            this.ucUserInformation1.Margin = new System.Windows.Forms.Padding(0);
            this.ucUserInformation1.Name = "ucUserInformation1";
            this.ucUserInformation1.Size = new System.Drawing.Size(164, 430);
            this.ucUserInformation1.TabIndex = 0;
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.toolMenuUp);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.skinPanel1.Size = new System.Drawing.Size(608, 41);
            this.skinPanel1.TabIndex = 153;
            this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
            // 
            // toolMenuUp
            // 
            
            this.toolMenuUp.Arrow = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(181)))));
            this.toolMenuUp.AutoSize = false;
            this.toolMenuUp.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.toolMenuUp.BackRadius = 4;
            this.toolMenuUp.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.toolMenuUp.Base = System.Drawing.Color.Transparent;
            this.toolMenuUp.BaseFore = System.Drawing.Color.Black;
            this.toolMenuUp.BaseForeAnamorphosis = false;
            this.toolMenuUp.BaseForeAnamorphosisBorder = 4;
            this.toolMenuUp.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuUp.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.toolMenuUp.BaseHoverFore = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuUp.BaseItemAnamorphosis = true;
            this.toolMenuUp.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.toolMenuUp.BaseItemBorderShow = true;
            this.toolMenuUp.BaseItemDown = null;
            this.toolMenuUp.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolMenuUp.BaseItemMouse = null;
            this.toolMenuUp.BaseItemNorml = null;
            this.toolMenuUp.BaseItemPressed = System.Drawing.Color.Transparent;
            this.toolMenuUp.BaseItemRadius = 2;
            this.toolMenuUp.BaseItemRadiusStyle = UI.SkinClass.RoundStyle.All;
            this.toolMenuUp.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.toolMenuUp.BindTabControl = null;
            this.toolMenuUp.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.toolMenuUp.Fore = System.Drawing.Color.Black;
            this.toolMenuUp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolMenuUp.HoverFore = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.toolMenuUp.ItemAnamorphosis = false;
            this.toolMenuUp.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.toolMenuUp.ItemBorderShow = false;
            this.toolMenuUp.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.toolMenuUp.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.toolMenuUp.ItemRadius = 1;
            this.toolMenuUp.ItemRadiusStyle = UI.SkinClass.RoundStyle.None;
            this.toolMenuUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAudio,
            this.toolBtnVideo,
            this.ucChatSendFileMenu,
            this.toolRemoteControl,
            this.toolBtnInvite,
            this.toolBtnAddRoster,
            this.toolBtnTransfer,
            this.transferDropDownBtn});
            this.toolMenuUp.Location = new System.Drawing.Point(0, 1);
            this.toolMenuUp.Name = "toolMenuUp";
            this.toolMenuUp.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.toolMenuUp.RadiusStyle = UI.SkinClass.RoundStyle.All;
            this.toolMenuUp.Size = new System.Drawing.Size(608, 39);
            this.toolMenuUp.SkinAllColor = true;
            this.toolMenuUp.TabIndex = 143;
            this.toolMenuUp.Text = "skinToolStrip2";
            this.toolMenuUp.TitleAnamorphosis = false;
            this.toolMenuUp.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.toolMenuUp.TitleRadius = 4;
            this.toolMenuUp.TitleRadiusStyle = UI.SkinClass.RoundStyle.All;
            toolMenuUp.MouseDown+=new System.Windows.Forms.MouseEventHandler(toolMenuUp_MouseDown);
            // 
            // toolBtnAudio
            // 
            this.toolBtnAudio.AutoSize = false;
            this.toolBtnAudio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAudio.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_audio");
            this.toolBtnAudio.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnAudio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnAudio.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolBtnAudio.Name = "toolBtnAudio";
            this.toolBtnAudio.Size = new System.Drawing.Size(24, 28);
            this.toolBtnAudio.Text = "音频通话";
            this.toolBtnAudio.Click += new System.EventHandler(this.toolBtnAudioChat_Click);
            // 
            // toolBtnVideo
            // 
            this.toolBtnVideo.AutoSize = false;
            this.toolBtnVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnVideo.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_video");
            this.toolBtnVideo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnVideo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnVideo.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.toolBtnVideo.Name = "toolBtnVideo";
            this.toolBtnVideo.Size = new System.Drawing.Size(24, 28);
            this.toolBtnVideo.Text = "视频通话";
            this.toolBtnVideo.Click += new System.EventHandler(this.toolBtnVideoChat_Click);
            // 
            // ucChatSendFileMenu
            // 
            this.ucChatSendFileMenu.AutoSize = false;
            this.ucChatSendFileMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.ucChatSendFileMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ucChatSendFileMenu.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.ucChatSendFileMenu.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_transfer");
            this.ucChatSendFileMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ucChatSendFileMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ucChatSendFileMenu.Margin = new System.Windows.Forms.Padding(11, 0, 0, 0);
            this.ucChatSendFileMenu.Name = "ucChatSendFileMenu";
            this.ucChatSendFileMenu.ShowDropDownArrow = false;
            this.ucChatSendFileMenu.Size = new System.Drawing.Size(44, 28);
            this.ucChatSendFileMenu.Text = "发送文件";
            this.ucChatSendFileMenu.ToolTipText = "传送文件";
            // 
            // toolRemoteControl
            //
            this.toolRemoteControl.AutoSize = false;
            this.toolRemoteControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRemoteControl.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.toolRemoteControl.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_control");
            this.toolRemoteControl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolRemoteControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRemoteControl.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolRemoteControl.Name = "toolRemoteControl";
            this.toolRemoteControl.ShowDropDownArrow = false;
            this.toolRemoteControl.Size = new System.Drawing.Size(44, 28);
            this.toolRemoteControl.Text = "toolStripSplitButton1";
            this.toolRemoteControl.ToolTipText = "远程协助";
            this.toolRemoteControl.InviteRequestClicked += new vnc.ui.VncToolStripSplitButton.InviteRequestHandler(this.InviteRequest_Clicked);
            this.toolRemoteControl.RequestControlClicked += new vnc.ui.VncToolStripSplitButton.RequestControlHandler(this.RequestControl_Clicked);
            // 
            // toolBtnInvite
            // 
            this.toolBtnInvite.AutoSize = false;
            this.toolBtnInvite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnInvite.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_tempgroup");
            this.toolBtnInvite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnInvite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnInvite.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.toolBtnInvite.Name = "toolBtnInvite";
            this.toolBtnInvite.Size = new System.Drawing.Size(30, 28);
            this.toolBtnInvite.Text = "创建讨论组";
            this.toolBtnInvite.Click += new System.EventHandler(this.toolBtnInvite_Click);
            // 
            // toolBtnAddRoster
            // 
            this.toolBtnAddRoster.AutoSize = false;
            this.toolBtnAddRoster.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAddRoster.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_friend");
            this.toolBtnAddRoster.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnAddRoster.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnAddRoster.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.toolBtnAddRoster.Name = "toolBtnAddRoster";
            this.toolBtnAddRoster.Size = new System.Drawing.Size(29, 28);
            this.toolBtnAddRoster.Text = "添加联系人";
            this.toolBtnAddRoster.ToolTipText = "添加联系人";
            this.toolBtnAddRoster.Click += new System.EventHandler(this.toolBtnAddRoster_Click);
            // 
            // toolBtnTransfer
            // 
            this.toolBtnTransfer.AutoSize = false;
            this.toolBtnTransfer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnTransfer.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_transfertolabor");
            this.toolBtnTransfer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnTransfer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnTransfer.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.toolBtnTransfer.Name = "toolBtnTransfer";
            this.toolBtnTransfer.Size = new System.Drawing.Size(29, 28);
            this.toolBtnTransfer.Text = "转人工";
            this.toolBtnTransfer.ToolTipText = "转人工";
            this.toolBtnTransfer.Visible = false;
            this.toolBtnTransfer.Click += new System.EventHandler(this.toolBtnTransfer_Click);
            // 
            // transferDropDownBtn
            // 
            this.transferDropDownBtn.AutoSize = false;
            this.transferDropDownBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.transferDropDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.transferDropDownBtn.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.transferDropDownBtn.Image = ResManager<System.Drawing.Image>.Resource("chatroomtools_transfertolabor_dropdown");
            this.transferDropDownBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.transferDropDownBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.transferDropDownBtn.Margin = new System.Windows.Forms.Padding(11, 0, 0, 0);
            this.transferDropDownBtn.Name = "transferDropDownBtn";
            this.transferDropDownBtn.ShowDropDownArrow = false;
            this.transferDropDownBtn.Size = new System.Drawing.Size(44, 28);
            this.transferDropDownBtn.Text = "转人工";
            this.transferDropDownBtn.ToolTipText = "转人工";
            this.transferDropDownBtn.Visible = false;
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 0);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(608, 1);
            this.skinPanel2.TabIndex = 159;
            // 
            // skinLabel1
            // 
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.skinLabel1.Font = new System.Drawing.Font("宋体", 15F);
            this.skinLabel1.Location = new System.Drawing.Point(0, -19);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(165, 16);
            this.skinLabel1.TabIndex = 157;
            this.skinLabel1.Text = "                                   ";
            // 
            // timerpanelMessageBurnShow
            // 
            this.timerpanelMessageBurnShow.Interval = 3000;
            this.timerpanelMessageBurnShow.Tick += new System.EventHandler(this.timerpanelMessageBurnShow_Tick);
            // 
            // skinTip
            // 
            this.skinTip.BackColor = System.Drawing.Color.Transparent;
            this.skinTip.BorderColor = System.Drawing.Color.Transparent;
            this.skinTip.Font = new System.Drawing.Font("宋体", 9F);
            this.skinTip.Location = new System.Drawing.Point(118, 6);
            this.skinTip.Name = "skinTip";
            this.skinTip.Size = new System.Drawing.Size(0, 17);
            this.skinTip.TabIndex = 154;
            this.skinTip.Visible = false;
            this.skinTip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinTip_MouseDown);
            this.skinTip.MouseLeave += new System.EventHandler(this.skinTip_MouseLeave);
            this.skinTip.MouseHover += new System.EventHandler(this.skinTip_MouseHover);
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 200;
            // 
            // ucChatSendMessageBox1
            // 
            this.ucChatSendMessageBox1.AtMemberList = null;
            this.ucChatSendMessageBox1.BackColor = System.Drawing.Color.Transparent;
            this.ucChatSendMessageBox1.CaptrueParentWindow = null;
            this.ucChatSendMessageBox1.CaptureImage = null;
            this.ucChatSendMessageBox1.ChatObject = null;
            this.ucChatSendMessageBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucChatSendMessageBox1.Location = new System.Drawing.Point(0, 0);
            this.ucChatSendMessageBox1.Margin = new System.Windows.Forms.Padding(0);
            this.ucChatSendMessageBox1.Name = "ucChatSendMessageBox1";
            this.ucChatSendMessageBox1.Size = new System.Drawing.Size(443, 25);
            this.ucChatSendMessageBox1.TabIndex = 0;
            // 
            // splitContainerIn
            // 
            this.splitContainerIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.splitContainerIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerIn.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerIn.Location = new System.Drawing.Point(1, 71);
            this.splitContainerIn.Name = "splitContainerIn";
            this.splitContainerIn.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerIn.Panel1
            // 
            this.splitContainerIn.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.splitContainerIn.Panel1.Controls.Add(this.skinPanel4);
            this.splitContainerIn.Panel1.Controls.Add(this.skinPanel3);
            // 
            // splitContainerIn.Panel2
            // 
            this.splitContainerIn.Panel2.Controls.Add(this.ucChatSendMessageBox1);
            this.splitContainerIn.Size = new System.Drawing.Size(443, 463);
            this.splitContainerIn.SplitterDistance = 437;
            this.splitContainerIn.SplitterWidth = 1;
            this.splitContainerIn.TabIndex = 143;
            // 
            // skinPanel4
            // 
            this.skinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel4.Controls.Add(this.panelMessageBurn);
            this.skinPanel4.Controls.Add(this.panelSplit);
            this.skinPanel4.Controls.Add(this.panel1);
            this.skinPanel4.Controls.Add(this.panelMessage);
            this.skinPanel4.Controls.Add(this.pProBar);
            this.skinPanel4.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel4.DownBack = null;
            this.skinPanel4.Location = new System.Drawing.Point(0, 0);
            this.skinPanel4.MouseBack = null;
            this.skinPanel4.Name = "skinPanel4";
            this.skinPanel4.NormlBack = null;
            this.skinPanel4.Size = new System.Drawing.Size(440, 437);
            this.skinPanel4.TabIndex = 134;
            // 
            // panelMessageBurn
            // 
            this.panelMessageBurn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))) ,((int)(((byte)(218)))) ,((int)(((byte)(247)))));
            this.panelMessageBurn.Controls.Add(this.skinButton3);
            this.panelMessageBurn.Controls.Add(this.label2);
            this.panelMessageBurn.Controls.Add(this.panel4);
            this.panelMessageBurn.Location = new System.Drawing.Point(0, 0);
            this.panelMessageBurn.Name = "panelMessageBurn";
            this.panelMessageBurn.Size = new System.Drawing.Size(443, 24);
            this.panelMessageBurn.TabIndex = 150;
            this.panelMessageBurn.Visible = false;
            // 
            // skinButton3
            // 
            this.skinButton3.BackColor = System.Drawing.Color.Transparent;
            this.skinButton3.BackgroundImage = ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.skinButton3.ButtonsState = UI.SkinControl.ButtonsStyleState.Default;
            this.skinButton3.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinButton3.DownBack = null;
            this.skinButton3.DrawNarrowImage = null;
            this.skinButton3.DrawNarrowText = null;
            this.skinButton3.DrawRightCircle = false;
            this.skinButton3.DrawRightCircleText = null;
            this.skinButton3.DrawType = UI.SkinControl.DrawStyle.IMG;
            this.skinButton3.EnableMouse = null;
            this.skinButton3.IsShowToolText = false;
            this.skinButton3.IsToolText = null;
            this.skinButton3.Location = new System.Drawing.Point(10, 4);
            this.skinButton3.MouseBack = null;
            this.skinButton3.Name = "skinButton3";
            this.skinButton3.NormlBack = null;
            this.skinButton3.Size = new System.Drawing.Size(15, 15);
            this.skinButton3.TabIndex = 136;
            this.skinButton3.UseCompatibleTextRendering = true;
            this.skinButton3.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(34, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "阅后即焚模式已开启";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.skinButton4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(421, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(22, 24);
            this.panel4.TabIndex = 2;
            // 
            // skinButton4
            // 
            this.skinButton4.BackColor = System.Drawing.Color.Transparent;
            this.skinButton4.BackgroundImage = ResManager<System.Drawing.Image>.Resource("promptpanel_close");
            this.skinButton4.ButtonsState = UI.SkinControl.ButtonsStyleState.Default;
            this.skinButton4.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinButton4.DownBack = null;
            this.skinButton4.DrawNarrowImage = null;
            this.skinButton4.DrawNarrowText = null;
            this.skinButton4.DrawRightCircle = false;
            this.skinButton4.DrawRightCircleText = null;
            this.skinButton4.DrawType = UI.SkinControl.DrawStyle.IMG;
            this.skinButton4.EnableMouse = null;
            this.skinButton4.IsShowToolText = false;
            this.skinButton4.IsToolText = null;
            this.skinButton4.Location = new System.Drawing.Point(0, 6);
            this.skinButton4.MouseBack = null;
            this.skinButton4.Name = "skinButton4";
            this.skinButton4.NormlBack = null;
            this.skinButton4.Size = new System.Drawing.Size(12, 12);
            this.skinButton4.TabIndex = 3;
            this.skinButton4.UseCompatibleTextRendering = true;
            this.skinButton4.UseVisualStyleBackColor = false;
            this.skinButton4.Click += new System.EventHandler(this.skinButton4_Click);
            // 
            // panelSplit
            // 
            this.panelSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelSplit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelSplit.Controls.Add(this.spnlSplit);
            this.panelSplit.ControlState = UI.SkinClass.ControlState.Normal;
            this.panelSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSplit.DownBack = null;
            this.panelSplit.Location = new System.Drawing.Point(429, 24);
            this.panelSplit.MouseBack = null;
            this.panelSplit.Name = "panelSplit";
            this.panelSplit.NormlBack = null;
            this.panelSplit.Size = new System.Drawing.Size(11, 385);
            this.panelSplit.TabIndex = 149;
            this.panelSplit.Visible = false;
            this.panelSplit.Click += new System.EventHandler(this.panelSplit_Click);
            // 
            // spnlSplit
            // 
            this.spnlSplit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spnlSplit.BackColor = System.Drawing.Color.Transparent;
            this.spnlSplit.BackgroundImage = ResManager<System.Drawing.Image>.Resource("split_right");
            this.spnlSplit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnlSplit.ControlState = UI.SkinClass.ControlState.Normal;
            this.spnlSplit.DownBack = null;
            this.spnlSplit.Location = new System.Drawing.Point(0, 167);
            this.spnlSplit.MouseBack = null;
            this.spnlSplit.Name = "spnlSplit";
            this.spnlSplit.NormlBack = null;
            this.spnlSplit.Size = new System.Drawing.Size(11, 45);
            this.spnlSplit.TabIndex = 0;
            this.spnlSplit.Visible = false;
            this.spnlSplit.Click += new System.EventHandler(this.panelSplit_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))) ,((int)(((byte)(218)))) ,((int)(((byte)(247)))));
            this.panel1.Controls.Add(this.skinButton2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(440, 24);
            this.panel1.TabIndex = 134;
            this.panel1.Visible = false;
            // 
            // skinButton2
            // 
            this.skinButton2.BackColor = System.Drawing.Color.Transparent;
            this.skinButton2.BackgroundImage = ResManager<System.Drawing.Image>.Resource("Menu_Main_About");
            this.skinButton2.ButtonsState = UI.SkinControl.ButtonsStyleState.Default;
            this.skinButton2.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinButton2.DownBack = null;
            this.skinButton2.DrawNarrowImage = null;
            this.skinButton2.DrawNarrowText = null;
            this.skinButton2.DrawRightCircle = false;
            this.skinButton2.DrawRightCircleText = null;
            this.skinButton2.DrawType = UI.SkinControl.DrawStyle.IMG;
            this.skinButton2.EnableMouse = null;
            this.skinButton2.IsShowToolText = false;
            this.skinButton2.IsToolText = null;
            this.skinButton2.Location = new System.Drawing.Point(10, 4);
            this.skinButton2.MouseBack = null;
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.NormlBack = null;
            this.skinButton2.Size = new System.Drawing.Size(15, 15);
            this.skinButton2.TabIndex = 136;
            this.skinButton2.UseCompatibleTextRendering = true;
            this.skinButton2.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(34, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "您已处于离线状态，无法发送消息，请上线后再次尝试！";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.skinButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(418, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(22, 24);
            this.panel2.TabIndex = 2;
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = System.Drawing.Color.Transparent;
            this.skinButton1.BackgroundImage = ResManager<System.Drawing.Image>.Resource("promptpanel_close");
            this.skinButton1.ButtonsState = UI.SkinControl.ButtonsStyleState.Default;
            this.skinButton1.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = null;
            this.skinButton1.DrawNarrowImage = null;
            this.skinButton1.DrawNarrowText = null;
            this.skinButton1.DrawRightCircle = false;
            this.skinButton1.DrawRightCircleText = null;
            this.skinButton1.DrawType = UI.SkinControl.DrawStyle.IMG;
            this.skinButton1.EnableMouse = null;
            this.skinButton1.IsShowToolText = false;
            this.skinButton1.IsToolText = null;
            this.skinButton1.Location = new System.Drawing.Point(0, 6);
            this.skinButton1.MouseBack = null;
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = null;
            this.skinButton1.Size = new System.Drawing.Size(12, 12);
            this.skinButton1.TabIndex = 3;
            this.skinButton1.UseCompatibleTextRendering = true;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // panelMessage
            // 
            this.panelMessage.BackColor = System.Drawing.Color.Transparent;
            this.panelMessage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelMessage.Controls.Add(this.ucMoreUnreadLink);
            this.panelMessage.Controls.Add(this.rtbRecvMessage);
            this.panelMessage.ControlState = UI.SkinClass.ControlState.Normal;
            this.panelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessage.DownBack = null;
            this.panelMessage.Location = new System.Drawing.Point(0, 0);
            this.panelMessage.MouseBack = null;
            this.panelMessage.Name = "panelMessage";
            this.panelMessage.NormlBack = null;
            this.panelMessage.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panelMessage.Size = new System.Drawing.Size(440, 409);
            this.panelMessage.TabIndex = 136;
            // 
            // ucMoreUnreadLink
            // 
            this.ucMoreUnreadLink.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ucMoreUnreadLink.BackColor = System.Drawing.Color.Transparent;
            this.ucMoreUnreadLink.Location = new System.Drawing.Point(204, 0);
            this.ucMoreUnreadLink.Margin = new System.Windows.Forms.Padding(0);
            this.ucMoreUnreadLink.Name = "ucMoreUnreadLink";
            this.ucMoreUnreadLink.Size = new System.Drawing.Size(103, 18);
            this.ucMoreUnreadLink.TabIndex = 137;
            this.ucMoreUnreadLink.TabStop = false;
            this.ucMoreUnreadLink.Visible = false;
            // 
            // rtbRecvMessage
            // 
            this.rtbRecvMessage.BackColor = System.Drawing.Color.White;
            this.rtbRecvMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbRecvMessage.DetectUrls = true;
            this.rtbRecvMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this.rtbRecvMessage.HideSelection = false;
            this.rtbRecvMessage.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rtbRecvMessage.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rtbRecvMessage.IsReadOnly = true;
            this.rtbRecvMessage.Location = new System.Drawing.Point(12, 0);
            this.rtbRecvMessage.Name = "rtbRecvMessage";
            this.rtbRecvMessage.ReadOnly = true;
            this.rtbRecvMessage.Size = new System.Drawing.Size(438, 409);
            this.rtbRecvMessage.TabIndex = 133;
            this.rtbRecvMessage.Text = "";
            this.rtbRecvMessage.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            this.rtbRecvMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbRecvMessage_LinkClicked);
            this.rtbRecvMessage.VScroll += new System.EventHandler(this.rtbRecvMessage_VScroll);
            this.rtbRecvMessage.TextChanged += new System.EventHandler(this.rtbRecvMessage_TextChanged);
            this.rtbRecvMessage.Enter += new System.EventHandler(this.rtbRecvMessage_Enter);
            // 
            // pProBar
            // 
            this.pProBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pProBar.IsAuto = false;
            this.pProBar.Location = new System.Drawing.Point(0, 409);
            this.pProBar.Maximum = 100;
            this.pProBar.Name = "pProBar";
            this.pProBar.ProcessBackeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pProBar.ProcessColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.pProBar.ShowText = "";
            this.pProBar.Size = new System.Drawing.Size(440, 28);
            this.pProBar.Step = 1;
            this.pProBar.TabIndex = 135;
            this.pProBar.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pProBar.TextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pProBar.TextPosition = new System.Drawing.Point(208, 5);
            this.pProBar.Value = 0;
            this.pProBar.Visible = false;
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel3.ControlState = UI.SkinClass.ControlState.Normal;
            this.skinPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.skinPanel3.DownBack = null;
            this.skinPanel3.Location = new System.Drawing.Point(440, 0);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.Size = new System.Drawing.Size(3, 437);
            this.skinPanel3.TabIndex = 134;
            this.skinPanel3.Visible = false;
            // 
            // panelLine
            // 
            this.panelLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))) ,((int)(((byte)(223)))) ,((int)(((byte)(223)))));
            this.panelLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine.Location = new System.Drawing.Point(444, 71);
            this.panelLine.Name = "panelLine";
            this.panelLine.Size = new System.Drawing.Size(1, 463);
            this.panelLine.TabIndex = 138;
            // 
            // frmP2PChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 535);
            this.Controls.Add(this.splitContainerIn);
            this.Controls.Add(this.panelLine);
            this.Controls.Add(this.skinTabControl1);
            this.Controls.Add(this.skinTip);
            this.Controls.Add(this.skinPanel1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(610, 535);
            this.MobileApi = false;
            this.Name = "frmP2PChat";
            this.RoundStyle = UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmP2PChat_FormClosing);
            this.Load += new System.EventHandler(this.frmP2PChat_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmP2PChat_KeyDown);
            this.Resize += new System.EventHandler(this.frmP2PChat_Resize);
            this.skinTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.skinPanel1.ResumeLayout(false);
            this.toolMenuUp.ResumeLayout(false);
            this.toolMenuUp.PerformLayout();
            this.splitContainerIn.Panel1.ResumeLayout(false);
            this.splitContainerIn.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerIn)).EndInit();
            this.splitContainerIn.ResumeLayout(false);
            this.skinPanel4.ResumeLayout(false);
            this.panelMessageBurn.ResumeLayout(false);
            this.panelMessageBurn.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panelSplit.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panelMessage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
