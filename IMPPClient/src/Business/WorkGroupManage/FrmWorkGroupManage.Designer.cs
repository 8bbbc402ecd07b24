namespace IMPP.Client.Business.WorkGroupManage
{
    partial class FrmWorkGroupManage
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// 工作组设置窗口：工作组资料、成员管理、消息设置、插件权限（仅所有者）四页，底部保存与关闭。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlUPhoto = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel9 = new IMPP.UI.SkinControl.SkinPanel();
            this.labCustomIcon = new IMPP.UI.SkinControl.SkinLabel();
            this.btnQuickMark = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWtbGroupName = new IMPP.Client.control.UCTextBox();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWtbGroupNum = new IMPP.Client.control.UCTextBox();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWtbOwner = new IMPP.Client.control.UCTextBox();
            this.skinLabel5 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWtbCreateTime = new IMPP.Client.control.UCTextBox();
            this.skinLabel4 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWtbGroupDescription = new IMPP.Client.control.UCTextBox();
            this.skinLabel9 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel6 = new IMPP.UI.SkinControl.SkinPanel();
            this.btn_None = new IMPP.UI.SkinControl.SkinRadioButton();
            this.btn_Role = new IMPP.UI.SkinControl.SkinRadioButton();
            this.btn_Job = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinLabel10 = new IMPP.UI.SkinControl.SkinLabel();
            this.tabPage_Home = new System.Windows.Forms.TabPage();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.txtSearchName = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.btnSearch = new IMPP.UI.SkinControl.SkinButton();
            this.skinPnlQuery = new IMPP.UI.SkinControl.SkinPanel();
            this.skinFlPnlQuery = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.dgvGroupInfo = new IMPP.UI.SkinControl.SkinDataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.skinPnlMemberShip = new IMPP.UI.SkinControl.SkinPanel();
            this.AddMember = new IMPP.UI.SkinControl.SkinLabel();
            this.RemoveMember = new IMPP.UI.SkinControl.SkinLabel();
            this.AdministratorSet = new IMPP.UI.SkinControl.SkinLabel();
            this.TransferAuthority = new IMPP.UI.SkinControl.SkinLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.skinlblWorkGroupPrompt = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinRbtAutomaticPop = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinRbtReceiveAndPrompt = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinRbtReceiveNoPrompt = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinlblJoinMethod = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinRbtAllowAll = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinRbtConfirmation = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinRbtNotAllow = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinLabel6 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
            this.StopMessageBtn = new IMPP.UI.SkinControl.SkinCheckBox();
            this.AutomaticReceiveBtn = new IMPP.UI.SkinControl.SkinCheckBox();
            this.skinLabel7 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel7 = new IMPP.UI.SkinControl.SkinPanel();
            this.PersonnelChangesBtn = new IMPP.UI.SkinControl.SkinCheckBox();
            this.skinLabel8 = new IMPP.UI.SkinControl.SkinLabel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucAppListView1 = new IMPP.Client.control.UCAppListView();
            this.tbp_AddIn = new System.Windows.Forms.TabPage();
            this.WorkGrouptabControl = new IMPP.UI.SkinControl.SkinTabControl();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.labMessage = new IMPP.UI.SkinControl.SkinLabel();
            this.btnSave = new IMPP.UI.SkinControl.SkinButton();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.WorkGrouptabControl.SuspendLayout();
            this.tabPage_Home.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tbp_AddIn.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.skinPnlQuery.SuspendLayout();
            this.skinFlPnlQuery.SuspendLayout();
            this.skinPnlMemberShip.SuspendLayout();
            this.skinPanel3.SuspendLayout();
            this.skinPanel4.SuspendLayout();
            this.skinPanel5.SuspendLayout();
            this.skinPanel6.SuspendLayout();
            this.skinPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUPhoto
            // 
            this.pnlUPhoto.BackColor = System.Drawing.Color.Transparent;
            this.pnlUPhoto.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlUPhoto.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlUPhoto.Location = new System.Drawing.Point(20, 20);
            this.pnlUPhoto.Name = "pnlUPhoto";
            this.pnlUPhoto.Size = new System.Drawing.Size(85, 85);
            this.pnlUPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            // 
            // skinPanel9
            // 
            this.skinPanel9.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel9.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel9.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel9.Location = new System.Drawing.Point(67, 67);
            this.skinPanel9.Name = "skinPanel9";
            this.skinPanel9.Size = new System.Drawing.Size(38, 38);
            // 
            // labCustomIcon
            // 
            this.labCustomIcon.AutoSize = true;
            this.labCustomIcon.BackColor = System.Drawing.Color.Transparent;
            this.labCustomIcon.BorderColor = System.Drawing.Color.White;
            this.labCustomIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labCustomIcon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCustomIcon.ForeColor = System.Drawing.Color.FromArgb(0, 105, 169);
            this.labCustomIcon.Location = new System.Drawing.Point(34, 112);
            this.labCustomIcon.Name = "labCustomIcon";
            this.labCustomIcon.Text = "更换图标";
            this.labCustomIcon.Click += new System.EventHandler(this.labCustomIcon_Click);
            // 
            // btnQuickMark
            // 
            this.btnQuickMark.BackColor = System.Drawing.Color.Transparent;
            this.btnQuickMark.BorderColor = System.Drawing.Color.White;
            this.btnQuickMark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuickMark.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("quickmark_default");
            this.btnQuickMark.Location = new System.Drawing.Point(48, 140);
            this.btnQuickMark.Name = "btnQuickMark";
            this.btnQuickMark.Size = new System.Drawing.Size(30, 30);
            this.btnQuickMark.Click += new System.EventHandler(this.btnQuickMark_Click);
            this.btnQuickMark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnQuickMark_MouseDown);
            this.btnQuickMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnQuickMark_MouseUp);
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel1.Location = new System.Drawing.Point(130, 24);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Text = "工作组名称：";
            // 
            // skinWtbGroupName
            // 
            this.skinWtbGroupName.BackColor = System.Drawing.Color.White;
            this.skinWtbGroupName.Location = new System.Drawing.Point(220, 20);
            this.skinWtbGroupName.MaxLength = 15;
            this.skinWtbGroupName.Name = "skinWtbGroupName";
            this.skinWtbGroupName.Size = new System.Drawing.Size(300, 26);
            this.skinWtbGroupName.TabIndex = 0;
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel2.Location = new System.Drawing.Point(130, 60);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Text = "工作组号：";
            // 
            // skinWtbGroupNum
            // 
            this.skinWtbGroupNum.BackColor = System.Drawing.Color.White;
            this.skinWtbGroupNum.Location = new System.Drawing.Point(220, 56);
            this.skinWtbGroupNum.MaxLength = 20;
            this.skinWtbGroupNum.ReadOnly = true;
            this.skinWtbGroupNum.Name = "skinWtbGroupNum";
            this.skinWtbGroupNum.Size = new System.Drawing.Size(300, 26);
            this.skinWtbGroupNum.TabIndex = 1;
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel3.Location = new System.Drawing.Point(130, 96);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Text = "所有者：";
            // 
            // skinWtbOwner
            // 
            this.skinWtbOwner.BackColor = System.Drawing.Color.White;
            this.skinWtbOwner.Location = new System.Drawing.Point(220, 92);
            this.skinWtbOwner.MaxLength = 50;
            this.skinWtbOwner.ReadOnly = true;
            this.skinWtbOwner.Name = "skinWtbOwner";
            this.skinWtbOwner.Size = new System.Drawing.Size(300, 26);
            this.skinWtbOwner.TabIndex = 2;
            // 
            // skinLabel5
            // 
            this.skinLabel5.AutoSize = true;
            this.skinLabel5.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel5.BorderColor = System.Drawing.Color.White;
            this.skinLabel5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel5.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel5.Location = new System.Drawing.Point(130, 132);
            this.skinLabel5.Name = "skinLabel5";
            this.skinLabel5.Text = "创建时间：";
            // 
            // skinWtbCreateTime
            // 
            this.skinWtbCreateTime.BackColor = System.Drawing.Color.White;
            this.skinWtbCreateTime.Location = new System.Drawing.Point(220, 128);
            this.skinWtbCreateTime.MaxLength = 20;
            this.skinWtbCreateTime.ReadOnly = true;
            this.skinWtbCreateTime.Name = "skinWtbCreateTime";
            this.skinWtbCreateTime.Size = new System.Drawing.Size(300, 26);
            this.skinWtbCreateTime.TabIndex = 3;
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel4.Location = new System.Drawing.Point(130, 168);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Text = "工作组描述：";
            // 
            // skinWtbGroupDescription
            // 
            this.skinWtbGroupDescription.BackColor = System.Drawing.Color.White;
            this.skinWtbGroupDescription.Location = new System.Drawing.Point(220, 164);
            this.skinWtbGroupDescription.MaxLength = 100;
            this.skinWtbGroupDescription.Multiline = true;
            this.skinWtbGroupDescription.Name = "skinWtbGroupDescription";
            this.skinWtbGroupDescription.Size = new System.Drawing.Size(300, 74);
            this.skinWtbGroupDescription.TabIndex = 4;
            // 
            // skinLabel9
            // 
            this.skinLabel9.AutoSize = true;
            this.skinLabel9.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel9.BorderColor = System.Drawing.Color.White;
            this.skinLabel9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel9.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel9.Location = new System.Drawing.Point(130, 256);
            this.skinLabel9.Name = "skinLabel9";
            this.skinLabel9.Text = "成员名称显示：";
            // 
            // skinPanel6
            // 
            this.skinPanel6.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel6.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel6.Location = new System.Drawing.Point(220, 250);
            this.skinPanel6.Name = "skinPanel6";
            this.skinPanel6.Size = new System.Drawing.Size(320, 28);
            // 
            // btn_None
            // 
            this.btn_None.BackColor = System.Drawing.Color.Transparent;
            this.btn_None.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_None.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btn_None.LightEffect = false;
            this.btn_None.Location = new System.Drawing.Point(0, 4);
            this.btn_None.Name = "btn_None";
            this.btn_None.Size = new System.Drawing.Size(80, 21);
            this.btn_None.Text = "不显示";
            // 
            // btn_Role
            // 
            this.btn_Role.BackColor = System.Drawing.Color.Transparent;
            this.btn_Role.Checked = true;
            this.btn_Role.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Role.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btn_Role.LightEffect = false;
            this.btn_Role.Location = new System.Drawing.Point(90, 4);
            this.btn_Role.Name = "btn_Role";
            this.btn_Role.Size = new System.Drawing.Size(90, 21);
            this.btn_Role.Text = "显示角色";
            // 
            // btn_Job
            // 
            this.btn_Job.BackColor = System.Drawing.Color.Transparent;
            this.btn_Job.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Job.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btn_Job.LightEffect = false;
            this.btn_Job.Location = new System.Drawing.Point(190, 4);
            this.btn_Job.Name = "btn_Job";
            this.btn_Job.Size = new System.Drawing.Size(90, 21);
            this.btn_Job.Text = "显示职务";
            this.skinPanel6.Controls.Add(this.btn_None);
            this.skinPanel6.Controls.Add(this.btn_Role);
            this.skinPanel6.Controls.Add(this.btn_Job);
            // 
            // skinLabel10
            // 
            this.skinLabel10.AutoSize = true;
            this.skinLabel10.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel10.BorderColor = System.Drawing.Color.White;
            this.skinLabel10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel10.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.skinLabel10.Location = new System.Drawing.Point(220, 282);
            this.skinLabel10.Name = "skinLabel10";
            this.skinLabel10.Text = "（在工作组聊天窗口的成员名称后显示）";
            // 
            // tabPage_Home
            // 
            this.tabPage_Home.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tabPage_Home.Controls.Add(this.skinPanel9);
            this.tabPage_Home.Controls.Add(this.pnlUPhoto);
            this.tabPage_Home.Controls.Add(this.labCustomIcon);
            this.tabPage_Home.Controls.Add(this.btnQuickMark);
            this.tabPage_Home.Controls.Add(this.skinLabel1);
            this.tabPage_Home.Controls.Add(this.skinWtbGroupName);
            this.tabPage_Home.Controls.Add(this.skinLabel2);
            this.tabPage_Home.Controls.Add(this.skinWtbGroupNum);
            this.tabPage_Home.Controls.Add(this.skinLabel3);
            this.tabPage_Home.Controls.Add(this.skinWtbOwner);
            this.tabPage_Home.Controls.Add(this.skinLabel5);
            this.tabPage_Home.Controls.Add(this.skinWtbCreateTime);
            this.tabPage_Home.Controls.Add(this.skinLabel4);
            this.tabPage_Home.Controls.Add(this.skinWtbGroupDescription);
            this.tabPage_Home.Controls.Add(this.skinLabel9);
            this.tabPage_Home.Controls.Add(this.skinPanel6);
            this.tabPage_Home.Controls.Add(this.skinLabel10);
            this.tabPage_Home.Location = new System.Drawing.Point(4, 26);
            this.tabPage_Home.Name = "tabPage_Home";
            this.tabPage_Home.Size = new System.Drawing.Size(552, 356);
            this.tabPage_Home.Text = "工作组资料";
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel2.Location = new System.Drawing.Point(0, 0);
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.Size = new System.Drawing.Size(552, 40);
            // 
            // txtSearchName
            // 
            this.txtSearchName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchName.Location = new System.Drawing.Point(10, 9);
            this.txtSearchName.Name = "txtSearchName";
            this.txtSearchName.Size = new System.Drawing.Size(220, 23);
            this.txtSearchName.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.txtSearchName.WaterText = "输入姓名查找成员";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.BaseColor = System.Drawing.Color.FromArgb(97, 159, 215);
            this.btnSearch.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Blue;
            this.btnSearch.DrawType = IMPP.UI.SkinControl.DrawStyle.Default;
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(238, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(70, 26);
            this.btnSearch.Text = "查找";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.skinPanel2.Controls.Add(this.txtSearchName);
            this.skinPanel2.Controls.Add(this.btnSearch);
            // 
            // skinPnlQuery
            // 
            this.skinPnlQuery.BackColor = System.Drawing.Color.White;
            this.skinPnlQuery.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPnlQuery.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPnlQuery.Location = new System.Drawing.Point(8, 44);
            this.skinPnlQuery.Name = "skinPnlQuery";
            this.skinPnlQuery.Size = new System.Drawing.Size(536, 268);
            // 
            // skinFlPnlQuery
            // 
            this.skinFlPnlQuery.AutoScroll = true;
            this.skinFlPnlQuery.BackColor = System.Drawing.Color.White;
            this.skinFlPnlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinFlPnlQuery.Name = "skinFlPnlQuery";
            this.skinFlPnlQuery.Scroll += new System.Windows.Forms.ScrollEventHandler(this.skinFlPnlQuery_Scroll);
            // 
            // dgvGroupInfo
            // 
            this.dgvGroupInfo.AllowUserToAddRows = false;
            this.dgvGroupInfo.AllowUserToDeleteRows = false;
            this.dgvGroupInfo.AllowUserToResizeRows = false;
            this.dgvGroupInfo.AlternatingCellBackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dgvGroupInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvGroupInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGroupInfo.ColumnHeadersHeight = 31;
            this.dgvGroupInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGroupInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvGroupInfo.GridColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dgvGroupInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvGroupInfo.Margin = new System.Windows.Forms.Padding(0);
            this.dgvGroupInfo.MultiSelect = false;
            this.dgvGroupInfo.Name = "dgvGroupInfo";
            this.dgvGroupInfo.ReadOnly = true;
            this.dgvGroupInfo.RowHeadersVisible = false;
            this.dgvGroupInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvGroupInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroupInfo.Size = new System.Drawing.Size(520, 264);
            this.dgvGroupInfo.RowTemplate.Height = 30;
            this.dgvGroupInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11});
            this.dgvGroupInfo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroupInfo_CellDoubleClick);
            this.dgvGroupInfo.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGroupInfo_CellMouseClick);
            this.dgvGroupInfo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvGroupInfo_KeyUp);
            // 
            // Column7
            // 
            this.Column7.HeaderText = "";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 30;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "帐号";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 80;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "姓名";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 63;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "职务";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 100;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "所在部门";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 247;
            this.skinFlPnlQuery.Controls.Add(this.dgvGroupInfo);
            this.skinPnlQuery.Controls.Add(this.skinFlPnlQuery);
            // 
            // skinPnlMemberShip
            // 
            this.skinPnlMemberShip.BackColor = System.Drawing.Color.Transparent;
            this.skinPnlMemberShip.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPnlMemberShip.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPnlMemberShip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPnlMemberShip.Location = new System.Drawing.Point(0, 316);
            this.skinPnlMemberShip.Name = "skinPnlMemberShip";
            this.skinPnlMemberShip.Size = new System.Drawing.Size(552, 40);
            // 
            // AddMember
            // 
            this.AddMember.BackColor = System.Drawing.Color.Transparent;
            this.AddMember.BorderColor = System.Drawing.Color.White;
            this.AddMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddMember.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AddMember.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.AddMember.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("AddMember");
            this.AddMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddMember.Location = new System.Drawing.Point(135, 7);
            this.AddMember.Name = "AddMember";
            this.AddMember.Size = new System.Drawing.Size(95, 23);
            this.AddMember.Text = "添加成员";
            this.AddMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AddMember.Click += new System.EventHandler(this.AddMember_Click);
            // 
            // RemoveMember
            // 
            this.RemoveMember.BackColor = System.Drawing.Color.Transparent;
            this.RemoveMember.BorderColor = System.Drawing.Color.White;
            this.RemoveMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RemoveMember.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RemoveMember.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.RemoveMember.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("RemoveMember");
            this.RemoveMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveMember.Location = new System.Drawing.Point(233, 7);
            this.RemoveMember.Name = "RemoveMember";
            this.RemoveMember.Size = new System.Drawing.Size(95, 23);
            this.RemoveMember.Text = "移除成员";
            this.RemoveMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RemoveMember.Click += new System.EventHandler(this.RemoveMember_Click);
            // 
            // AdministratorSet
            // 
            this.AdministratorSet.BackColor = System.Drawing.Color.Transparent;
            this.AdministratorSet.BorderColor = System.Drawing.Color.White;
            this.AdministratorSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AdministratorSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AdministratorSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.AdministratorSet.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("AdministratorSet");
            this.AdministratorSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AdministratorSet.Location = new System.Drawing.Point(331, 7);
            this.AdministratorSet.Name = "AdministratorSet";
            this.AdministratorSet.Size = new System.Drawing.Size(95, 23);
            this.AdministratorSet.Text = "设为管理员";
            this.AdministratorSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AdministratorSet.Click += new System.EventHandler(this.AdministratorSet_Click);
            // 
            // TransferAuthority
            // 
            this.TransferAuthority.BackColor = System.Drawing.Color.Transparent;
            this.TransferAuthority.BorderColor = System.Drawing.Color.White;
            this.TransferAuthority.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TransferAuthority.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TransferAuthority.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.TransferAuthority.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("TransferAuthority");
            this.TransferAuthority.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TransferAuthority.Location = new System.Drawing.Point(429, 7);
            this.TransferAuthority.Name = "TransferAuthority";
            this.TransferAuthority.Size = new System.Drawing.Size(120, 23);
            this.TransferAuthority.Text = "移交所有者权限";
            this.TransferAuthority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TransferAuthority.Click += new System.EventHandler(this.TransferAuthority_Click);
            this.skinPnlMemberShip.Controls.Add(this.AddMember);
            this.skinPnlMemberShip.Controls.Add(this.RemoveMember);
            this.skinPnlMemberShip.Controls.Add(this.AdministratorSet);
            this.skinPnlMemberShip.Controls.Add(this.TransferAuthority);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tabPage2.Controls.Add(this.skinPnlQuery);
            this.tabPage2.Controls.Add(this.skinPanel2);
            this.tabPage2.Controls.Add(this.skinPnlMemberShip);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(552, 356);
            this.tabPage2.Text = "成员管理";
            // 
            // skinlblWorkGroupPrompt
            // 
            this.skinlblWorkGroupPrompt.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.skinlblWorkGroupPrompt.AutoSize = false;
            this.skinlblWorkGroupPrompt.Size = new System.Drawing.Size(536, 28);
            this.skinlblWorkGroupPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinlblWorkGroupPrompt.BorderColor = System.Drawing.Color.White;
            this.skinlblWorkGroupPrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblWorkGroupPrompt.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinlblWorkGroupPrompt.Location = new System.Drawing.Point(8, 10);
            this.skinlblWorkGroupPrompt.Name = "skinlblWorkGroupPrompt";
            this.skinlblWorkGroupPrompt.Text = "   工作组消息提示：";
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel3.Location = new System.Drawing.Point(24, 42);
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.Size = new System.Drawing.Size(520, 28);
            // 
            // skinRbtAutomaticPop
            // 
            this.skinRbtAutomaticPop.AutoSize = true;
            this.skinRbtAutomaticPop.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtAutomaticPop.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtAutomaticPop.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinRbtAutomaticPop.LightEffect = false;
            this.skinRbtAutomaticPop.Location = new System.Drawing.Point(0, 4);
            this.skinRbtAutomaticPop.Name = "skinRbtAutomaticPop";
            this.skinRbtAutomaticPop.Text = "自动弹出消息";
            this.skinRbtAutomaticPop.Click += new System.EventHandler(this.skinRbtAutomaticPop_Click);
            // 
            // skinRbtReceiveAndPrompt
            // 
            this.skinRbtReceiveAndPrompt.AutoSize = true;
            this.skinRbtReceiveAndPrompt.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtReceiveAndPrompt.Checked = true;
            this.skinRbtReceiveAndPrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtReceiveAndPrompt.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinRbtReceiveAndPrompt.LightEffect = false;
            this.skinRbtReceiveAndPrompt.Location = new System.Drawing.Point(150, 4);
            this.skinRbtReceiveAndPrompt.Name = "skinRbtReceiveAndPrompt";
            this.skinRbtReceiveAndPrompt.Text = "接收并提示消息";
            this.skinRbtReceiveAndPrompt.Click += new System.EventHandler(this.skinRbtReceiveAndPrompt_Click);
            // 
            // skinRbtReceiveNoPrompt
            // 
            this.skinRbtReceiveNoPrompt.AutoSize = true;
            this.skinRbtReceiveNoPrompt.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtReceiveNoPrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtReceiveNoPrompt.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinRbtReceiveNoPrompt.LightEffect = false;
            this.skinRbtReceiveNoPrompt.Location = new System.Drawing.Point(310, 4);
            this.skinRbtReceiveNoPrompt.Name = "skinRbtReceiveNoPrompt";
            this.skinRbtReceiveNoPrompt.Text = "接收不提示消息";
            this.skinRbtReceiveNoPrompt.Click += new System.EventHandler(this.skinRbtReceiveNoPrompt_Click);
            this.skinPanel3.Controls.Add(this.skinRbtAutomaticPop);
            this.skinPanel3.Controls.Add(this.skinRbtReceiveAndPrompt);
            this.skinPanel3.Controls.Add(this.skinRbtReceiveNoPrompt);
            // 
            // skinlblJoinMethod
            // 
            this.skinlblJoinMethod.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.skinlblJoinMethod.AutoSize = false;
            this.skinlblJoinMethod.Size = new System.Drawing.Size(536, 28);
            this.skinlblJoinMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinlblJoinMethod.BorderColor = System.Drawing.Color.White;
            this.skinlblJoinMethod.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblJoinMethod.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinlblJoinMethod.Location = new System.Drawing.Point(8, 78);
            this.skinlblJoinMethod.Name = "skinlblJoinMethod";
            this.skinlblJoinMethod.Text = "   加入工作组方式：";
            // 
            // skinPanel4
            // 
            this.skinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel4.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel4.Location = new System.Drawing.Point(24, 110);
            this.skinPanel4.Name = "skinPanel4";
            this.skinPanel4.Size = new System.Drawing.Size(520, 84);
            // 
            // skinRbtAllowAll
            // 
            this.skinRbtAllowAll.AutoSize = true;
            this.skinRbtAllowAll.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtAllowAll.Checked = true;
            this.skinRbtAllowAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtAllowAll.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinRbtAllowAll.LightEffect = false;
            this.skinRbtAllowAll.Location = new System.Drawing.Point(0, 4);
            this.skinRbtAllowAll.Name = "skinRbtAllowAll";
            this.skinRbtAllowAll.Text = "允许任何人加入工作组";
            this.skinRbtAllowAll.Click += new System.EventHandler(this.skinRbtAllowAll_Click);
            // 
            // skinRbtConfirmation
            // 
            this.skinRbtConfirmation.AutoSize = true;
            this.skinRbtConfirmation.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtConfirmation.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtConfirmation.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinRbtConfirmation.LightEffect = false;
            this.skinRbtConfirmation.Location = new System.Drawing.Point(0, 31);
            this.skinRbtConfirmation.Name = "skinRbtConfirmation";
            this.skinRbtConfirmation.Text = "需要验证身份才能加入工作组";
            this.skinRbtConfirmation.Click += new System.EventHandler(this.skinRbtConfirmation_Click);
            // 
            // skinRbtNotAllow
            // 
            this.skinRbtNotAllow.AutoSize = true;
            this.skinRbtNotAllow.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtNotAllow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtNotAllow.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinRbtNotAllow.LightEffect = false;
            this.skinRbtNotAllow.Location = new System.Drawing.Point(0, 58);
            this.skinRbtNotAllow.Name = "skinRbtNotAllow";
            this.skinRbtNotAllow.Text = "不允许任何人加入工作组";
            this.skinRbtNotAllow.Click += new System.EventHandler(this.skinRbtNotAllow_Click);
            this.skinPanel4.Controls.Add(this.skinRbtAllowAll);
            this.skinPanel4.Controls.Add(this.skinRbtConfirmation);
            this.skinPanel4.Controls.Add(this.skinRbtNotAllow);
            // 
            // skinLabel6
            // 
            this.skinLabel6.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.skinLabel6.AutoSize = false;
            this.skinLabel6.Size = new System.Drawing.Size(536, 28);
            this.skinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinLabel6.BorderColor = System.Drawing.Color.White;
            this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel6.Location = new System.Drawing.Point(8, 200);
            this.skinLabel6.Name = "skinLabel6";
            this.skinLabel6.Text = "   群文档通知：";
            // 
            // skinPanel5
            // 
            this.skinPanel5.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel5.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel5.Location = new System.Drawing.Point(24, 232);
            this.skinPanel5.Name = "skinPanel5";
            this.skinPanel5.Size = new System.Drawing.Size(520, 28);
            // 
            // StopMessageBtn
            // 
            this.StopMessageBtn.AutoSize = true;
            this.StopMessageBtn.BackColor = System.Drawing.Color.Transparent;
            this.StopMessageBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StopMessageBtn.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.StopMessageBtn.Location = new System.Drawing.Point(0, 4);
            this.StopMessageBtn.Name = "StopMessageBtn";
            this.StopMessageBtn.Text = "不接收群文档通知";
            this.StopMessageBtn.Click += new System.EventHandler(this.StopMessageBtn_Click);
            // 
            // AutomaticReceiveBtn
            // 
            this.AutomaticReceiveBtn.AutoSize = true;
            this.AutomaticReceiveBtn.BackColor = System.Drawing.Color.Transparent;
            this.AutomaticReceiveBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AutomaticReceiveBtn.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.AutomaticReceiveBtn.Location = new System.Drawing.Point(200, 4);
            this.AutomaticReceiveBtn.Name = "AutomaticReceiveBtn";
            this.AutomaticReceiveBtn.Text = "自动接收群文档";
            this.AutomaticReceiveBtn.Click += new System.EventHandler(this.AutomaticReceiveBtn_Click);
            this.skinPanel5.Controls.Add(this.StopMessageBtn);
            this.skinPanel5.Controls.Add(this.AutomaticReceiveBtn);
            // 
            // skinLabel7
            // 
            this.skinLabel7.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.skinLabel7.AutoSize = false;
            this.skinLabel7.Size = new System.Drawing.Size(536, 28);
            this.skinLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinLabel7.BorderColor = System.Drawing.Color.White;
            this.skinLabel7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel7.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel7.Location = new System.Drawing.Point(8, 266);
            this.skinLabel7.Name = "skinLabel7";
            this.skinLabel7.Text = "   成员变更消息：";
            // 
            // skinPanel7
            // 
            this.skinPanel7.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel7.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel7.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel7.Location = new System.Drawing.Point(24, 298);
            this.skinPanel7.Name = "skinPanel7";
            this.skinPanel7.Size = new System.Drawing.Size(520, 28);
            // 
            // PersonnelChangesBtn
            // 
            this.PersonnelChangesBtn.AutoSize = true;
            this.PersonnelChangesBtn.BackColor = System.Drawing.Color.Transparent;
            this.PersonnelChangesBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PersonnelChangesBtn.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.PersonnelChangesBtn.Location = new System.Drawing.Point(0, 4);
            this.PersonnelChangesBtn.Name = "PersonnelChangesBtn";
            this.PersonnelChangesBtn.Text = "接收成员变更消息";
            this.PersonnelChangesBtn.Click += new System.EventHandler(this.PersonnelChangesBtn_Click);
            // 
            // skinLabel8
            // 
            this.skinLabel8.AutoSize = true;
            this.skinLabel8.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel8.BorderColor = System.Drawing.Color.White;
            this.skinLabel8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel8.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.skinLabel8.Location = new System.Drawing.Point(200, 5);
            this.skinLabel8.Name = "skinLabel8";
            this.skinLabel8.Text = "（成员加入、退出工作组时提示）";
            this.skinPanel7.Controls.Add(this.PersonnelChangesBtn);
            this.skinPanel7.Controls.Add(this.skinLabel8);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tabPage3.Controls.Add(this.skinlblWorkGroupPrompt);
            this.tabPage3.Controls.Add(this.skinPanel3);
            this.tabPage3.Controls.Add(this.skinlblJoinMethod);
            this.tabPage3.Controls.Add(this.skinPanel4);
            this.tabPage3.Controls.Add(this.skinLabel6);
            this.tabPage3.Controls.Add(this.skinPanel5);
            this.tabPage3.Controls.Add(this.skinLabel7);
            this.tabPage3.Controls.Add(this.skinPanel7);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(552, 356);
            this.tabPage3.Text = "消息设置";
            // 
            // ucAppListView1
            // 
            this.ucAppListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAppListView1.Name = "ucAppListView1";
            // 
            // tbp_AddIn
            // 
            this.tbp_AddIn.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tbp_AddIn.Controls.Add(this.ucAppListView1);
            this.tbp_AddIn.Location = new System.Drawing.Point(4, 26);
            this.tbp_AddIn.Name = "tbp_AddIn";
            this.tbp_AddIn.Size = new System.Drawing.Size(552, 356);
            this.tbp_AddIn.Text = "插件权限";
            // 
            // WorkGrouptabControl
            // 
            this.WorkGrouptabControl.Controls.Add(this.tabPage_Home);
            this.WorkGrouptabControl.Controls.Add(this.tabPage2);
            this.WorkGrouptabControl.Controls.Add(this.tabPage3);
            this.WorkGrouptabControl.Controls.Add(this.tbp_AddIn);
            this.WorkGrouptabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WorkGrouptabControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WorkGrouptabControl.Location = new System.Drawing.Point(1, 30);
            this.WorkGrouptabControl.Name = "WorkGrouptabControl";
            this.WorkGrouptabControl.SelectedIndex = 0;
            this.WorkGrouptabControl.Size = new System.Drawing.Size(560, 386);
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel1.Location = new System.Drawing.Point(1, 416);
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.Size = new System.Drawing.Size(560, 44);
            // 
            // labMessage
            // 
            this.labMessage.BackColor = System.Drawing.Color.Transparent;
            this.labMessage.BorderColor = System.Drawing.Color.White;
            this.labMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labMessage.Location = new System.Drawing.Point(14, 10);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(120, 24);
            this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BaseColor = System.Drawing.Color.FromArgb(97, 159, 215);
            this.btnSave.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Blue;
            this.btnSave.DrawType = IMPP.UI.SkinControl.DrawStyle.Default;
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(398, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BaseColor = System.Drawing.Color.FromArgb(97, 159, 215);
            this.btnClose.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Blue;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Default;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(476, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.skinPanel1.Controls.Add(this.labMessage);
            this.skinPanel1.Controls.Add(this.btnSave);
            this.skinPanel1.Controls.Add(this.btnClose);
            // 
            // FrmWorkGroupManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 461);
            this.Controls.Add(this.WorkGrouptabControl);
            this.Controls.Add(this.skinPanel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWorkGroupManage";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工作组设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkGroupManage_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupInfo)).EndInit();
            this.skinPanel7.ResumeLayout(false);
            this.skinPanel6.ResumeLayout(false);
            this.skinPanel5.ResumeLayout(false);
            this.skinPanel4.ResumeLayout(false);
            this.skinPanel3.ResumeLayout(false);
            this.skinPnlMemberShip.ResumeLayout(false);
            this.skinFlPnlQuery.ResumeLayout(false);
            this.skinPnlQuery.ResumeLayout(false);
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel1.ResumeLayout(false);
            this.tbp_AddIn.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage_Home.ResumeLayout(false);
            this.WorkGrouptabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
