namespace IMPP.Client.Forms
{
    partial class frmChatRecord
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChatRecord));
            this.pnl_AllMessage = new IMPP.UI.SkinControl.SkinPanel();
            this.tool_AllMessage = new IMPP.UI.SkinControl.SkinToolStrip();
            this.toolMessage = new System.Windows.Forms.ToolStripButton();
            this.toolSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolDownHeadN = new System.Windows.Forms.ToolStripButton();
            this.toolDownN = new System.Windows.Forms.ToolStripButton();
            this.toolPageCountN = new System.Windows.Forms.ToolStripLabel();
            this.toolUpN = new System.Windows.Forms.ToolStripButton();
            this.toolUpHeadN = new System.Windows.Forms.ToolStripButton();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.rch_AllMessage = new RalreRio.ChatRichTextBox();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinTabControl1 = new IMPP.UI.SkinControl.SkinTabControl();
            this.tabPage1 = new IMPP.UI.SkinControl.SkinTabPage();
            this.tabPage2 = new IMPP.UI.SkinControl.SkinTabPage();
            this.pnl_SuperMessage = new IMPP.UI.SkinControl.SkinPanel();
            this.tool_SuperMessage = new IMPP.UI.SkinControl.SkinToolStrip();
            this.toolMessage1 = new System.Windows.Forms.ToolStripButton();
            this.toolSettings1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolDownHeadS = new System.Windows.Forms.ToolStripButton();
            this.toolDownS = new System.Windows.Forms.ToolStripButton();
            this.toolPageCountS = new System.Windows.Forms.ToolStripLabel();
            this.toolUpS = new System.Windows.Forms.ToolStripButton();
            this.toolUpHeadS = new System.Windows.Forms.ToolStripButton();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.rch_SuperMessgae = new RalreRio.ChatRichTextBox();
            this.pnl_AllMessage.SuspendLayout();
            this.tool_AllMessage.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.skinTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnl_SuperMessage.SuspendLayout();
            this.tool_SuperMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_AllMessage
            // 
            this.pnl_AllMessage.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.pnl_AllMessage.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnl_AllMessage.Controls.Add(this.tool_AllMessage);
            this.pnl_AllMessage.Controls.Add(this.skinLabel1);
            this.pnl_AllMessage.Controls.Add(this.rch_AllMessage);
            this.pnl_AllMessage.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnl_AllMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_AllMessage.DownBack = null;
            this.pnl_AllMessage.Location = new System.Drawing.Point(0, 0);
            this.pnl_AllMessage.MouseBack = null;
            this.pnl_AllMessage.Name = "pnl_AllMessage";
            this.pnl_AllMessage.NormlBack = null;
            this.pnl_AllMessage.Size = new System.Drawing.Size(328, 402);
            this.pnl_AllMessage.TabIndex = 146;
            // 
            // tool_AllMessage
            // 
            this.tool_AllMessage.Arrow = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tool_AllMessage.AutoSize = false;
            this.tool_AllMessage.Back = System.Drawing.Color.White;
            this.tool_AllMessage.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.tool_AllMessage.BackRadius = 4;
            this.tool_AllMessage.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.tool_AllMessage.Base = System.Drawing.Color.FromArgb(40, 255, 255, 255);
            this.tool_AllMessage.BaseFore = System.Drawing.Color.Black;
            this.tool_AllMessage.BaseForeAnamorphosis = false;
            this.tool_AllMessage.BaseForeAnamorphosisBorder = 4;
            this.tool_AllMessage.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.tool_AllMessage.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.tool_AllMessage.BaseHoverFore = System.Drawing.Color.Black;
            this.tool_AllMessage.BaseItemAnamorphosis = true;
            this.tool_AllMessage.BaseItemBorder = System.Drawing.Color.FromArgb(123, 123, 123);
            this.tool_AllMessage.BaseItemBorderShow = true;
            this.tool_AllMessage.BaseItemDown = null;
            this.tool_AllMessage.BaseItemHover = System.Drawing.Color.FromArgb(30, 255, 255, 255);
            this.tool_AllMessage.BaseItemMouse = null;
            this.tool_AllMessage.BaseItemNorml = null;
            this.tool_AllMessage.BaseItemPressed = System.Drawing.Color.Transparent;
            this.tool_AllMessage.BaseItemRadius = 2;
            this.tool_AllMessage.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.tool_AllMessage.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.tool_AllMessage.BindTabControl = null;
            this.tool_AllMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tool_AllMessage.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
            this.tool_AllMessage.Fore = System.Drawing.Color.Black;
            this.tool_AllMessage.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.tool_AllMessage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tool_AllMessage.HoverFore = System.Drawing.Color.White;
            this.tool_AllMessage.ItemAnamorphosis = false;
            this.tool_AllMessage.ItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tool_AllMessage.ItemBorderShow = false;
            this.tool_AllMessage.ItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tool_AllMessage.ItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tool_AllMessage.ItemRadius = 3;
            this.tool_AllMessage.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.tool_AllMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMessage,
            this.toolSettings,
            this.toolStripLabel1,
            this.toolDownHeadN,
            this.toolDownN,
            this.toolPageCountN,
            this.toolUpN,
            this.toolUpHeadN});
            this.tool_AllMessage.Location = new System.Drawing.Point(0, 372);
            this.tool_AllMessage.Name = "tool_AllMessage";
            this.tool_AllMessage.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.tool_AllMessage.Size = new System.Drawing.Size(328, 30);
            this.tool_AllMessage.SkinAllColor = true;
            this.tool_AllMessage.TabIndex = 146;
            this.tool_AllMessage.Text = "skinToolStrip1";
            this.tool_AllMessage.TitleAnamorphosis = false;
            this.tool_AllMessage.TitleColor = System.Drawing.Color.FromArgb(209, 228, 236);
            this.tool_AllMessage.TitleRadius = 4;
            this.tool_AllMessage.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // toolMessage
            // 
            this.toolMessage.AutoToolTip = false;
            this.toolMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMessage.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroom_messagbox");
            this.toolMessage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMessage.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.toolMessage.Name = "toolMessage";
            this.toolMessage.Size = new System.Drawing.Size(23, 27);
            this.toolMessage.Text = "消息管理器";
            this.toolMessage.ToolTipText = "打开消息管理器";
            // 
            // toolSettings
            // 
            this.toolSettings.AutoToolTip = false;
            this.toolSettings.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MessageRoam_Set_Icon");
            this.toolSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSettings.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.toolSettings.Name = "toolSettings";
            this.toolSettings.Size = new System.Drawing.Size(76, 27);
            this.toolSettings.Text = "消息同步";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(5, 24);
            this.toolStripLabel1.Text = "toolStripButton9";
            // 
            // toolDownHeadN
            // 
            this.toolDownHeadN.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolDownHeadN.AutoToolTip = false;
            this.toolDownHeadN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownHeadN.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_LastPage_texture");
            this.toolDownHeadN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDownHeadN.Name = "toolDownHeadN";
            this.toolDownHeadN.Size = new System.Drawing.Size(23, 27);
            this.toolDownHeadN.Text = "最后页";
            this.toolDownHeadN.ToolTipText = "最后页";
            // 
            // toolDownN
            // 
            this.toolDownN.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolDownN.AutoToolTip = false;
            this.toolDownN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownN.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_NextPage_texture");
            this.toolDownN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDownN.Name = "toolDownN";
            this.toolDownN.Size = new System.Drawing.Size(23, 27);
            this.toolDownN.Text = "下一页";
            this.toolDownN.ToolTipText = "下一页";
            // 
            // toolPageCountN
            // 
            this.toolPageCountN.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolPageCountN.Name = "toolPageCountN";
            this.toolPageCountN.Size = new System.Drawing.Size(27, 27);
            this.toolPageCountN.Text = "0/0";
            // 
            // toolUpN
            // 
            this.toolUpN.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolUpN.AutoToolTip = false;
            this.toolUpN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUpN.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_PrevPage_texture");
            this.toolUpN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUpN.Name = "toolUpN";
            this.toolUpN.Size = new System.Drawing.Size(23, 27);
            this.toolUpN.Text = "上一页";
            this.toolUpN.ToolTipText = "上一页";
            // 
            // toolUpHeadN
            // 
            this.toolUpHeadN.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolUpHeadN.AutoToolTip = false;
            this.toolUpHeadN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUpHeadN.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_FirstPage_texture");
            this.toolUpHeadN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUpHeadN.Name = "toolUpHeadN";
            this.toolUpHeadN.Size = new System.Drawing.Size(23, 27);
            this.toolUpHeadN.Text = "第一页";
            this.toolUpHeadN.ToolTipText = "第一页";
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.Location = new System.Drawing.Point(-120, 9);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(116, 17);
            this.skinLabel1.TabIndex = 145;
            this.skinLabel1.Text = "为了显示滚动条样式";
            // 
            // rch_AllMessage
            // 
            this.rch_AllMessage.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.rch_AllMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rch_AllMessage.DetectUrls = true;
            this.rch_AllMessage.HideSelection = false;
            this.rch_AllMessage.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rch_AllMessage.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rch_AllMessage.IsReadOnly = true;
            this.rch_AllMessage.Location = new System.Drawing.Point(10, 0);
            this.rch_AllMessage.Name = "rch_AllMessage";
            this.rch_AllMessage.ReadOnly = true;
            this.rch_AllMessage.Size = new System.Drawing.Size(326, 369);
            this.rch_AllMessage.TabIndex = 144;
            this.rch_AllMessage.Text = "";
            this.rch_AllMessage.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.Controls.Add(this.skinTabControl1);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 30);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.skinPanel2.Size = new System.Drawing.Size(328, 436);
            this.skinPanel2.TabIndex = 147;
            // 
            // skinTabControl1
            // 
            this.skinTabControl1.ArrowBaseColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.skinTabControl1.ArrowBorderColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.skinTabControl1.ArrowColor = System.Drawing.Color.FromArgb(95, 95, 95);
            this.skinTabControl1.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.skinTabControl1.CloseRect = new System.Drawing.Rectangle(3, 13, 8, 7);
            this.skinTabControl1.Controls.Add(this.tabPage1);
            this.skinTabControl1.Controls.Add(this.tabPage2);
            this.skinTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinTabControl1.HeadBack = null;
            this.skinTabControl1.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabControl1.ItemSize = new System.Drawing.Size(79, 33);
            this.skinTabControl1.Location = new System.Drawing.Point(0, 0);
            this.skinTabControl1.Name = "skinTabControl1";
            this.skinTabControl1.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowDown")));
            this.skinTabControl1.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowHover")));
            this.skinTabControl1.PageCloseHover = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_close_hover");
            this.skinTabControl1.PageCloseMiddle = false;
            this.skinTabControl1.PageCloseNormal = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_close_normol");
            this.skinTabControl1.PageCloseTextOffset = -5;
            this.skinTabControl1.PageCloseVisble = true;
            this.skinTabControl1.PageDown = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_down");
            this.skinTabControl1.PageFontColorDown = System.Drawing.Color.Black;
            this.skinTabControl1.PageFontColorNormal = System.Drawing.Color.Black;
            this.skinTabControl1.PageHover = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_back");
            this.skinTabControl1.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.skinTabControl1.PageNorml = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_back");
            this.skinTabControl1.SelectedIndex = 0;
            this.skinTabControl1.ShowHeadBottomLine = true;
            this.skinTabControl1.Size = new System.Drawing.Size(328, 435);
            this.skinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.skinTabControl1.TabIndex = 147;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.tabPage1.Controls.Add(this.pnl_AllMessage);
            this.tabPage1.Location = new System.Drawing.Point(0, 33);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ShowCloseButton = false;
            this.tabPage1.Size = new System.Drawing.Size(328, 402);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.TabPageClose = false;
            this.tabPage1.Text = "所有消息";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.tabPage2.Controls.Add(this.pnl_SuperMessage);
            this.tabPage2.Location = new System.Drawing.Point(0, 33);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.ShowCloseButton = false;
            this.tabPage2.Size = new System.Drawing.Size(328, 402);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.TabPageClose = false;
            this.tabPage2.Text = "超级消息";
            // 
            // pnl_SuperMessage
            // 
            this.pnl_SuperMessage.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.pnl_SuperMessage.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnl_SuperMessage.Controls.Add(this.tool_SuperMessage);
            this.pnl_SuperMessage.Controls.Add(this.skinLabel2);
            this.pnl_SuperMessage.Controls.Add(this.rch_SuperMessgae);
            this.pnl_SuperMessage.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnl_SuperMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_SuperMessage.DownBack = null;
            this.pnl_SuperMessage.Location = new System.Drawing.Point(0, 0);
            this.pnl_SuperMessage.MouseBack = null;
            this.pnl_SuperMessage.Name = "pnl_SuperMessage";
            this.pnl_SuperMessage.NormlBack = null;
            this.pnl_SuperMessage.Size = new System.Drawing.Size(328, 402);
            this.pnl_SuperMessage.TabIndex = 147;
            // 
            // tool_SuperMessage
            // 
            this.tool_SuperMessage.Arrow = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tool_SuperMessage.AutoSize = false;
            this.tool_SuperMessage.Back = System.Drawing.Color.White;
            this.tool_SuperMessage.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.tool_SuperMessage.BackRadius = 4;
            this.tool_SuperMessage.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.tool_SuperMessage.Base = System.Drawing.Color.FromArgb(40, 255, 255, 255);
            this.tool_SuperMessage.BaseFore = System.Drawing.Color.Black;
            this.tool_SuperMessage.BaseForeAnamorphosis = false;
            this.tool_SuperMessage.BaseForeAnamorphosisBorder = 4;
            this.tool_SuperMessage.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.tool_SuperMessage.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.tool_SuperMessage.BaseHoverFore = System.Drawing.Color.Black;
            this.tool_SuperMessage.BaseItemAnamorphosis = true;
            this.tool_SuperMessage.BaseItemBorder = System.Drawing.Color.FromArgb(123, 123, 123);
            this.tool_SuperMessage.BaseItemBorderShow = true;
            this.tool_SuperMessage.BaseItemDown = null;
            this.tool_SuperMessage.BaseItemHover = System.Drawing.Color.FromArgb(30, 255, 255, 255);
            this.tool_SuperMessage.BaseItemMouse = null;
            this.tool_SuperMessage.BaseItemNorml = null;
            this.tool_SuperMessage.BaseItemPressed = System.Drawing.Color.Transparent;
            this.tool_SuperMessage.BaseItemRadius = 2;
            this.tool_SuperMessage.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.tool_SuperMessage.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.tool_SuperMessage.BindTabControl = null;
            this.tool_SuperMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tool_SuperMessage.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
            this.tool_SuperMessage.Fore = System.Drawing.Color.Black;
            this.tool_SuperMessage.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.tool_SuperMessage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tool_SuperMessage.HoverFore = System.Drawing.Color.White;
            this.tool_SuperMessage.ItemAnamorphosis = false;
            this.tool_SuperMessage.ItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tool_SuperMessage.ItemBorderShow = false;
            this.tool_SuperMessage.ItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tool_SuperMessage.ItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
            this.tool_SuperMessage.ItemRadius = 3;
            this.tool_SuperMessage.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.tool_SuperMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMessage1,
            this.toolSettings1,
            this.toolStripLabel4,
            this.toolDownHeadS,
            this.toolDownS,
            this.toolPageCountS,
            this.toolUpS,
            this.toolUpHeadS});
            this.tool_SuperMessage.Location = new System.Drawing.Point(0, 372);
            this.tool_SuperMessage.Name = "tool_SuperMessage";
            this.tool_SuperMessage.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.tool_SuperMessage.Size = new System.Drawing.Size(328, 30);
            this.tool_SuperMessage.SkinAllColor = true;
            this.tool_SuperMessage.TabIndex = 146;
            this.tool_SuperMessage.Text = "skinToolStrip2";
            this.tool_SuperMessage.TitleAnamorphosis = false;
            this.tool_SuperMessage.TitleColor = System.Drawing.Color.FromArgb(209, 228, 236);
            this.tool_SuperMessage.TitleRadius = 4;
            this.tool_SuperMessage.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // toolMessage1
            // 
            this.toolMessage1.AutoToolTip = false;
            this.toolMessage1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMessage1.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroom_messagbox");
            this.toolMessage1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMessage1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMessage1.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.toolMessage1.Name = "toolMessage1";
            this.toolMessage1.Size = new System.Drawing.Size(23, 27);
            this.toolMessage1.Text = "消息管理器";
            this.toolMessage1.ToolTipText = "打开消息管理器";
            // 
            // toolSettings1
            // 
            this.toolSettings1.AutoToolTip = false;
            this.toolSettings1.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MessageRoam_Set_Icon");
            this.toolSettings1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSettings1.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.toolSettings1.Name = "toolSettings1";
            this.toolSettings1.Size = new System.Drawing.Size(76, 27);
            this.toolSettings1.Text = "消息同步";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.BackColor = System.Drawing.Color.Transparent;
            this.toolStripLabel4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabel4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(5, 24);
            this.toolStripLabel4.Text = "toolStripButton9";
            // 
            // toolDownHeadS
            // 
            this.toolDownHeadS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolDownHeadS.AutoToolTip = false;
            this.toolDownHeadS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownHeadS.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_LastPage_texture");
            this.toolDownHeadS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDownHeadS.Name = "toolDownHeadS";
            this.toolDownHeadS.Size = new System.Drawing.Size(23, 27);
            this.toolDownHeadS.Text = "最后页";
            this.toolDownHeadS.ToolTipText = "最后页";
            // 
            // toolDownS
            // 
            this.toolDownS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolDownS.AutoToolTip = false;
            this.toolDownS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownS.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_NextPage_texture");
            this.toolDownS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDownS.Name = "toolDownS";
            this.toolDownS.Size = new System.Drawing.Size(23, 27);
            this.toolDownS.Text = "下一页";
            this.toolDownS.ToolTipText = "下一页";
            // 
            // toolPageCountS
            // 
            this.toolPageCountS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolPageCountS.Name = "toolPageCountS";
            this.toolPageCountS.Size = new System.Drawing.Size(27, 27);
            this.toolPageCountS.Text = "0/0";
            // 
            // toolUpS
            // 
            this.toolUpS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolUpS.AutoToolTip = false;
            this.toolUpS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUpS.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_PrevPage_texture");
            this.toolUpS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUpS.Name = "toolUpS";
            this.toolUpS.Size = new System.Drawing.Size(23, 27);
            this.toolUpS.Text = "上一页";
            this.toolUpS.ToolTipText = "上一页";
            // 
            // toolUpHeadS
            // 
            this.toolUpHeadS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolUpHeadS.AutoToolTip = false;
            this.toolUpHeadS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUpHeadS.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgMgrFrame_FirstPage_texture");
            this.toolUpHeadS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUpHeadS.Name = "toolUpHeadS";
            this.toolUpHeadS.Size = new System.Drawing.Size(23, 27);
            this.toolUpHeadS.Text = "第一页";
            this.toolUpHeadS.ToolTipText = "第一页";
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.Location = new System.Drawing.Point(-120, 9);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(116, 17);
            this.skinLabel2.TabIndex = 145;
            this.skinLabel2.Text = "为了显示滚动条样式";
            // 
            // rch_SuperMessgae
            // 
            this.rch_SuperMessgae.BackColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.rch_SuperMessgae.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rch_SuperMessgae.DetectUrls = true;
            this.rch_SuperMessgae.HideSelection = false;
            this.rch_SuperMessgae.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rch_SuperMessgae.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rch_SuperMessgae.IsReadOnly = true;
            this.rch_SuperMessgae.Location = new System.Drawing.Point(10, 0);
            this.rch_SuperMessgae.Name = "rch_SuperMessgae";
            this.rch_SuperMessgae.ReadOnly = true;
            this.rch_SuperMessgae.Size = new System.Drawing.Size(326, 369);
            this.rch_SuperMessgae.TabIndex = 144;
            this.rch_SuperMessgae.Text = "";
            this.rch_SuperMessgae.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            // 
            // frmChatRecord
            // 
            this.ClientSize = new System.Drawing.Size(328, 466);
            this.Controls.Add(this.skinPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChatRecord";
            this.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息记录";
            this.pnl_AllMessage.ResumeLayout(false);
            this.pnl_AllMessage.PerformLayout();
            this.tool_AllMessage.ResumeLayout(false);
            this.tool_AllMessage.PerformLayout();
            this.skinPanel2.ResumeLayout(false);
            this.skinTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.pnl_SuperMessage.ResumeLayout(false);
            this.pnl_SuperMessage.PerformLayout();
            this.tool_SuperMessage.ResumeLayout(false);
            this.tool_SuperMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        private RalreRio.ChatRichTextBox rch_AllMessage;
        private IMPP.UI.SkinControl.SkinPanel pnl_AllMessage;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinToolStrip tool_AllMessage;
        private System.Windows.Forms.ToolStripButton toolMessage;
        private System.Windows.Forms.ToolStripButton toolSettings;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolDownHeadN;
        private System.Windows.Forms.ToolStripButton toolDownN;
        private System.Windows.Forms.ToolStripLabel toolPageCountN;
        private System.Windows.Forms.ToolStripButton toolUpN;
        private System.Windows.Forms.ToolStripButton toolUpHeadN;
        private IMPP.UI.SkinControl.SkinTabControl skinTabControl1;
        private IMPP.UI.SkinControl.SkinTabPage tabPage1;
        private IMPP.UI.SkinControl.SkinTabPage tabPage2;
        private IMPP.UI.SkinControl.SkinPanel pnl_SuperMessage;
        private IMPP.UI.SkinControl.SkinToolStrip tool_SuperMessage;
        private System.Windows.Forms.ToolStripButton toolMessage1;
        private System.Windows.Forms.ToolStripButton toolSettings1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripButton toolDownHeadS;
        private System.Windows.Forms.ToolStripButton toolDownS;
        private System.Windows.Forms.ToolStripLabel toolPageCountS;
        private System.Windows.Forms.ToolStripButton toolUpS;
        private System.Windows.Forms.ToolStripButton toolUpHeadS;
        private IMPP.UI.SkinControl.SkinLabel skinLabel2;
        private RalreRio.ChatRichTextBox rch_SuperMessgae;
    }
}
