namespace IMPP.Client.control
{
    partial class UCPnlWorkGroup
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPnlWorkGroup));
            this.skinPanel6 = new IMPP.UI.SkinControl.SkinPanel();
            this.tooolStripCreate = new IMPP.UI.SkinControl.SkinToolStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolShowCreate = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuGroup_CreateGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroup_CreateDiscussGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroup_CreateInterconnectGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroup_AddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.pnl_WorkGroup = new IMPP.UI.SkinControl.SkinPanel();
            this.btn_WorkGroup = new IMPP.UI.SkinControl.SkinButton();
            this.pnl_Disscuss = new IMPP.UI.SkinControl.SkinPanel();
            this.btn_Disscuss = new IMPP.UI.SkinControl.SkinButton();
            this.ucWorkGroup1 = new UCWorkGroup();
            this.skinPanel6.SuspendLayout();
            this.tooolStripCreate.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.pnl_WorkGroup.SuspendLayout();
            this.pnl_Disscuss.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel6
            // 
            this.skinPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPanel6.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinPanel6.BackRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.skinPanel6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel6.Controls.Add(this.tooolStripCreate);
            this.skinPanel6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel6.DownBack = null;
            this.skinPanel6.Location = new System.Drawing.Point(165, 0);
            this.skinPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanel6.MouseBack = null;
            this.skinPanel6.Name = "skinPanel6";
            this.skinPanel6.NormlBack = null;
            this.skinPanel6.Size = new System.Drawing.Size(135, 20);
            this.skinPanel6.TabIndex = 5;
            // 
            // tooolStripCreate
            // 
            this.tooolStripCreate.Arrow = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.tooolStripCreate.AutoSize = false;
            this.tooolStripCreate.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.tooolStripCreate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tooolStripCreate.BackRadius = 4;
            this.tooolStripCreate.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.tooolStripCreate.Base = System.Drawing.Color.Transparent;
            this.tooolStripCreate.BaseFore = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tooolStripCreate.BaseForeAnamorphosis = false;
            this.tooolStripCreate.BaseForeAnamorphosisBorder = 4;
            this.tooolStripCreate.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.tooolStripCreate.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.tooolStripCreate.BaseHoverFore = System.Drawing.Color.Black;
            this.tooolStripCreate.BaseItemAnamorphosis = true;
            this.tooolStripCreate.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tooolStripCreate.BaseItemBorderShow = true;
            this.tooolStripCreate.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("tooolStripCreate.BaseItemDown")));
            this.tooolStripCreate.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tooolStripCreate.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("tooolStripCreate.BaseItemMouse")));
            this.tooolStripCreate.BaseItemNorml = null;
            this.tooolStripCreate.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tooolStripCreate.BaseItemRadius = 4;
            this.tooolStripCreate.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.Left;
            this.tooolStripCreate.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tooolStripCreate.BindTabControl = null;
            this.tooolStripCreate.CanOverflow = false;
            this.tooolStripCreate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tooolStripCreate.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.tooolStripCreate.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tooolStripCreate.Fore = System.Drawing.Color.Black;
            this.tooolStripCreate.GripMargin = new System.Windows.Forms.Padding(0);
            this.tooolStripCreate.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tooolStripCreate.HoverFore = System.Drawing.Color.White;
            this.tooolStripCreate.ItemAnamorphosis = false;
            this.tooolStripCreate.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.tooolStripCreate.ItemBorderShow = false;
            this.tooolStripCreate.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.tooolStripCreate.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.tooolStripCreate.ItemRadius = 4;
            this.tooolStripCreate.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.tooolStripCreate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.toolShowCreate});
            this.tooolStripCreate.Location = new System.Drawing.Point(0, 0);
            this.tooolStripCreate.Name = "tooolStripCreate";
            this.tooolStripCreate.Padding = new System.Windows.Forms.Padding(0);
            this.tooolStripCreate.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.Left;
            this.tooolStripCreate.Size = new System.Drawing.Size(135, 20);
            this.tooolStripCreate.SkinAllColor = true;
            this.tooolStripCreate.TabIndex = 3;
            this.tooolStripCreate.Text = "skinToolStrip1";
            this.tooolStripCreate.TitleAnamorphosis = false;
            this.tooolStripCreate.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tooolStripCreate.TitleRadius = 4;
            this.tooolStripCreate.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.Left;
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(5, 29);
            this.toolStripLabel4.Text = " ";
            // 
            // toolShowCreate
            // 
            this.toolShowCreate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolShowCreate.AutoSize = false;
            this.toolShowCreate.AutoToolTip = false;
            this.toolShowCreate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolShowCreate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGroup_CreateGroup,
            this.menuGroup_CreateDiscussGroup,
            this.menuGroup_CreateInterconnectGroup});
            this.toolShowCreate.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("finger_add");
            this.toolShowCreate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolShowCreate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolShowCreate.Name = "toolShowCreate";
            this.toolShowCreate.Size = new System.Drawing.Size(58, 19);
            this.toolShowCreate.Text = "创建";
            this.toolShowCreate.ToolTipText = "创建工作组";
            // 
            // menuGroup_CreateGroup
            // 
            this.menuGroup_CreateGroup.Name = "menuGroup_CreateGroup";
            this.menuGroup_CreateGroup.Size = new System.Drawing.Size(136, 22);
            this.menuGroup_CreateGroup.Text = "创建工作组";
            this.menuGroup_CreateGroup.Click += new System.EventHandler(menuGroup_CreateGroup_Click);
            // 
            // menuGroup_CreateDiscussGroup
            // 
            this.menuGroup_CreateDiscussGroup.Name = "menuGroup_CreateDiscussGroup";
            this.menuGroup_CreateDiscussGroup.Size = new System.Drawing.Size(136, 22);
            this.menuGroup_CreateDiscussGroup.Text = "创建讨论组";
            this.menuGroup_CreateDiscussGroup.Visible = true;
            this.menuGroup_CreateDiscussGroup.Click += new System.EventHandler(MenuGroup_CreateDiscussGroup_Click);
            // 
            // menuGroup_CreateInterconnectGroup
            // 
            this.menuGroup_CreateInterconnectGroup.Name = "menuGroup_CreateInterconnectGroup";
            this.menuGroup_CreateInterconnectGroup.Size = new System.Drawing.Size(152, 22);
            this.menuGroup_CreateInterconnectGroup.Text = "创建互联组";
            this.menuGroup_CreateInterconnectGroup.Visible = false;
            this.menuGroup_CreateInterconnectGroup.Click += new System.EventHandler(this.MenuGroup_CreateInterconnectGroup_Click);
            // 
            // menuGroup_AddGroup
            // 
            this.menuGroup_AddGroup.Name = "menuGroup_AddGroup";
            this.menuGroup_AddGroup.Size = new System.Drawing.Size(152, 22);
            this.menuGroup_AddGroup.Text = "添加分组";
            this.menuGroup_AddGroup.Click += new System.EventHandler(this.menuGroup_AddGroup_Click);
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.pnl_WorkGroup);
            this.skinPanel1.Controls.Add(this.skinPanel6);
            this.skinPanel1.Controls.Add(this.pnl_Disscuss);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(300, 20);
            this.skinPanel1.TabIndex = 8;
            // 
            // pnl_WorkGroup
            // 
            this.pnl_WorkGroup.BackColor = System.Drawing.Color.Transparent;
            this.pnl_WorkGroup.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnl_WorkGroup.Controls.Add(this.btn_WorkGroup);
            this.pnl_WorkGroup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnl_WorkGroup.DownBack = null;
            this.pnl_WorkGroup.Location = new System.Drawing.Point(1, 0);
            this.pnl_WorkGroup.MaximumSize = new System.Drawing.Size(80, 20);
            this.pnl_WorkGroup.MouseBack = null;
            this.pnl_WorkGroup.Name = "pnl_WorkGroup";
            this.pnl_WorkGroup.NormlBack = null;
            this.pnl_WorkGroup.Size = new System.Drawing.Size(80, 20);
            this.pnl_WorkGroup.TabIndex = 7;
            // 
            // btn_WorkGroup
            // 
            this.btn_WorkGroup.BackColor = System.Drawing.Color.Transparent;
            this.btn_WorkGroup.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Down;
            this.btn_WorkGroup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btn_WorkGroup.DownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("btn_group_click");
            this.btn_WorkGroup.DrawNarrowImage = null;
            this.btn_WorkGroup.DrawNarrowText = null;
            this.btn_WorkGroup.DrawRightCircle = false;
            this.btn_WorkGroup.DrawRightCircleText = null;
            this.btn_WorkGroup.DrawType = IMPP.UI.SkinControl.DrawStyle.Default;
            this.btn_WorkGroup.EnableMouse = null;
            this.btn_WorkGroup.ForeColor = System.Drawing.Color.Black;
            this.btn_WorkGroup.IsShowToolText = false;
            this.btn_WorkGroup.IsToolText = null;
            this.btn_WorkGroup.Location = new System.Drawing.Point(0, 0);
            this.btn_WorkGroup.MouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("btn_group_hover");
            this.btn_WorkGroup.Name = "btn_WorkGroup";
            this.btn_WorkGroup.NormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("btn_group_click");
            this.btn_WorkGroup.Size = new System.Drawing.Size(80, 20);
            this.btn_WorkGroup.TabIndex = 1;
            this.btn_WorkGroup.Text = "工作组";
            this.btn_WorkGroup.UseCompatibleTextRendering = true;
            this.btn_WorkGroup.UseVisualStyleBackColor = false;
            this.btn_WorkGroup.Visible = true;
            this.btn_WorkGroup.Click += new System.EventHandler(this.btn_WorkGroup_Click);
            // 
            // pnl_Disscuss
            // 
            this.pnl_Disscuss.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Disscuss.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnl_Disscuss.Controls.Add(this.btn_Disscuss);
            this.pnl_Disscuss.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnl_Disscuss.DownBack = null;
            this.pnl_Disscuss.Location = new System.Drawing.Point(82, 0);
            this.pnl_Disscuss.MaximumSize = new System.Drawing.Size(80, 20);
            this.pnl_Disscuss.MouseBack = null;
            this.pnl_Disscuss.Name = "pnl_Disscuss";
            this.pnl_Disscuss.NormlBack = null;
            this.pnl_Disscuss.Size = new System.Drawing.Size(80, 20);
            this.pnl_Disscuss.TabIndex = 7;
            // 
            // btn_Disscuss
            // 
            this.btn_Disscuss.BackColor = System.Drawing.Color.Transparent;
            this.btn_Disscuss.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Down;
            this.btn_Disscuss.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btn_Disscuss.DownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("btn_group_click");
            this.btn_Disscuss.DrawNarrowImage = null;
            this.btn_Disscuss.DrawNarrowText = null;
            this.btn_Disscuss.DrawRightCircle = false;
            this.btn_Disscuss.DrawRightCircleText = null;
            this.btn_Disscuss.DrawType = IMPP.UI.SkinControl.DrawStyle.Default;
            this.btn_Disscuss.EnableMouse = null;
            this.btn_Disscuss.ForeColor = System.Drawing.Color.Black;
            this.btn_Disscuss.IsShowToolText = false;
            this.btn_Disscuss.IsToolText = null;
            this.btn_Disscuss.Location = new System.Drawing.Point(0, 0);
            this.btn_Disscuss.MouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("btn_group_hover");
            this.btn_Disscuss.Name = "btn_Disscuss";
            this.btn_Disscuss.NormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("btn_group_normal");
            this.btn_Disscuss.Size = new System.Drawing.Size(80, 20);
            this.btn_Disscuss.TabIndex = 2;
            this.btn_Disscuss.Text = "讨论组";
            this.btn_Disscuss.UseCompatibleTextRendering = true;
            this.btn_Disscuss.UseVisualStyleBackColor = false;
            this.btn_Disscuss.Visible = true;
            this.btn_Disscuss.Click += new System.EventHandler(this.btn_Disscuss_Click);
            // 
            // ucWorkGroup1
            // 
            this.ucWorkGroup1.ArrowColor = System.Drawing.Color.DarkGray;
            this.ucWorkGroup1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.ucWorkGroup1.ChatListBoxEnum = IMPP.UI.SkinControl.ChatListBoxEnum.Single;
            this.ucWorkGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucWorkGroup1.DrawHorizontalOffset = 10;
            this.ucWorkGroup1.DrawMemeberAudioStatus = null;
            this.ucWorkGroup1.DrawMemeberDuty = null;
            this.ucWorkGroup1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucWorkGroup1.ForeColor = System.Drawing.Color.Black;
            this.ucWorkGroup1.FriendsMobile = false;
            this.ucWorkGroup1.IconSizeMode = IMPP.UI.SkinControl.ChatListItemIcon.IntervalJID_40;
            this.ucWorkGroup1.InstantType = "UCWorkGroup";
            this.ucWorkGroup1.IsDrop = false;
            this.ucWorkGroup1.ItemColor = System.Drawing.Color.White;
            this.ucWorkGroup1.ItemMouseOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(229)))), ((int)(((byte)(246)))));
            this.ucWorkGroup1.ListHadOpenGroup = null;
            this.ucWorkGroup1.ListSubItemMenu = null;
            this.ucWorkGroup1.Location = new System.Drawing.Point(0, 20);
            this.ucWorkGroup1.Name = "ucWorkGroup1";
            this.ucWorkGroup1.NewGroupName = null;
            this.ucWorkGroup1.ScrollSliderDefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(203)))));
            this.ucWorkGroup1.ScrollSliderDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(134)))), ((int)(((byte)(136)))));
            this.ucWorkGroup1.SelectItem = null;
            this.ucWorkGroup1.SelectItemSmallHead = false;
            this.ucWorkGroup1.SelectSubItem = null;
            this.ucWorkGroup1.Size = new System.Drawing.Size(300, 330);
            this.ucWorkGroup1.SubItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.ucWorkGroup1.SubItemMenu = null;
            this.ucWorkGroup1.SubItemMouseOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ucWorkGroup1.SubItemSelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ucWorkGroup1.SubItemSelectGraphicsColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ucWorkGroup1.TabIndex = 6;
            this.ucWorkGroup1.Text = "工作组";
            this.ucWorkGroup1.UserId = null;
            this.ucWorkGroup1.UserName = null;
            this.ucWorkGroup1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucWorkGroup1_MouseClick);
            this.ucWorkGroup1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ucWorkGroup1_MouseDoubleClick);
            // 
            // UCPnlWorkGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucWorkGroup1);
            this.Controls.Add(this.skinPanel1);
            this.Name = "UCPnlWorkGroup";
            this.Size = new System.Drawing.Size(300, 350);
            this.skinPanel6.ResumeLayout(false);
            this.tooolStripCreate.ResumeLayout(false);
            this.tooolStripCreate.PerformLayout();
            this.skinPanel1.ResumeLayout(false);
            this.pnl_WorkGroup.ResumeLayout(false);
            this.pnl_Disscuss.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel6;
        public UCWorkGroup ucWorkGroup1;
        private System.Windows.Forms.ToolStripMenuItem menuGroup_AddGroup;
        private IMPP.UI.SkinControl.SkinToolStrip tooolStripCreate;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripDropDownButton toolShowCreate;
        private System.Windows.Forms.ToolStripMenuItem menuGroup_CreateGroup;
        private System.Windows.Forms.ToolStripMenuItem menuGroup_CreateDiscussGroup;
        private System.Windows.Forms.ToolStripMenuItem menuGroup_CreateInterconnectGroup;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinPanel pnl_WorkGroup;
        private IMPP.UI.SkinControl.SkinPanel pnl_Disscuss;
        private IMPP.UI.SkinControl.SkinButton btn_WorkGroup;
        private IMPP.UI.SkinControl.SkinButton btn_Disscuss;
    }
}
