namespace IMPP.Client.Business.MessageManage.WindowForm
{
    partial class frmMsgView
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

        /// <summary>
        /// 设计器所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsgView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new IMPP.UI.SkinControl.SkinPanel();
            this.panelSelTime = new IMPP.UI.SkinControl.SkinPanel();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new IMPP.UI.SkinControl.SkinLabel();
            this.label2 = new IMPP.UI.SkinControl.SkinLabel();
            this.coboxState = new IMPP.UI.SkinControl.SkinComboBox();
            this.labShow = new IMPP.UI.SkinControl.SkinLabel();
            this.panelBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.panelL = new IMPP.UI.SkinControl.SkinPanel();
            this.btnFile = new System.Windows.Forms.Button();
            this.btnSys = new System.Windows.Forms.Button();
            this.btnTempGroup = new System.Windows.Forms.Button();
            this.btnWorkGroup = new System.Windows.Forms.Button();
            this.btnP2P = new System.Windows.Forms.Button();
            this.panelR = new IMPP.UI.SkinControl.SkinPanel();
            this.panelMsg = new IMPP.UI.SkinControl.SkinPanel();
            this.panelSearch_File = new IMPP.UI.SkinControl.SkinPanel();
            this.tlpSearch_File = new System.Windows.Forms.TableLayoutPanel();
            this.labPerson_File = new IMPP.UI.SkinControl.SkinLabel();
            this.txtPerson_File = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.txtCaption_File = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.labFileName = new IMPP.UI.SkinControl.SkinLabel();
            this.ToolStripSearch_File = new IMPP.UI.SkinControl.SkinToolStrip();
            this.btnSearch_File = new System.Windows.Forms.ToolStripButton();
            this.btnClear_File = new System.Windows.Forms.ToolStripButton();
            this.btnDel_File = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh_File = new System.Windows.Forms.ToolStripButton();
            this.panelSearch_Sys = new IMPP.UI.SkinControl.SkinPanel();
            this.tlpSearch_Sys = new System.Windows.Forms.TableLayoutPanel();
            this.ToolStripSearch_Sys = new IMPP.UI.SkinControl.SkinToolStrip();
            this.btnDel_Sys = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh_Sys = new System.Windows.Forms.ToolStripButton();
            this.panelSearch_Group = new IMPP.UI.SkinControl.SkinPanel();
            this.tlpSearch_Group = new System.Windows.Forms.TableLayoutPanel();
            this.txtCaption_Group = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.labCaption_Group = new IMPP.UI.SkinControl.SkinLabel();
            this.ToolStripSearch_Group = new IMPP.UI.SkinControl.SkinToolStrip();
            this.btnSearch_Group = new System.Windows.Forms.ToolStripButton();
            this.btnClear_Group = new System.Windows.Forms.ToolStripButton();
            this.btnTalk_Group = new System.Windows.Forms.ToolStripButton();
            this.btnDel_Group = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh_Group = new System.Windows.Forms.ToolStripButton();
            this.panelSearch_P2P = new IMPP.UI.SkinControl.SkinPanel();
            this.tlpSearch_P2P = new System.Windows.Forms.TableLayoutPanel();
            this.labPerson_P2P = new IMPP.UI.SkinControl.SkinLabel();
            this.ToolStripSearch_P2P = new IMPP.UI.SkinControl.SkinToolStrip();
            this.btnTalk_P2P = new System.Windows.Forms.ToolStripButton();
            this.btnDel_P2P = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh_P2P = new System.Windows.Forms.ToolStripButton();
            this.btnSearch_P2P = new System.Windows.Forms.ToolStripButton();
            this.btnClear_P2P = new System.Windows.Forms.ToolStripButton();
            this.txtPerson_P2P = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.txtCaption_P2P = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.labCaption_P2P = new IMPP.UI.SkinControl.SkinLabel();
            this.tlpFile = new System.Windows.Forms.TableLayoutPanel();
            this.labFile_Line = new IMPP.UI.SkinControl.SkinLabel();
            this.flpDataGrid = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.dgvFile = new IMPP.UI.SkinControl.SkinDataGridView();
            this.panelC__ = new IMPP.UI.SkinControl.SkinPanel();
            this.sCmsRchEdit = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.tsMenuItemCls = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemBack = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSearch_Page = new IMPP.UI.SkinControl.SkinToolStrip();
            this.btnPageFinally__ = new System.Windows.Forms.ToolStripButton();
            this.btnPageNext__ = new System.Windows.Forms.ToolStripButton();
            this.labRecordCount__ = new System.Windows.Forms.ToolStripLabel();
            this.labPage__ = new System.Windows.Forms.ToolStripLabel();
            this.btnPagePrevious__ = new System.Windows.Forms.ToolStripButton();
            this.btnPageFirst__ = new System.Windows.Forms.ToolStripButton();
            this.panelPage = new IMPP.UI.SkinControl.SkinPanel();
            this.labLine_Bottom = new IMPP.UI.SkinControl.SkinLabel();
            this.tlpPage = new System.Windows.Forms.TableLayoutPanel();
            this.labRecordCount = new IMPP.UI.SkinControl.SkinLabel();
            this.btnPageFirst = new IMPP.UI.SkinControl.SkinButton();
            this.btnPagePrevious = new IMPP.UI.SkinControl.SkinButton();
            this.btnPageNext = new IMPP.UI.SkinControl.SkinButton();
            this.btnPageFinally = new IMPP.UI.SkinControl.SkinButton();
            this.labPage = new IMPP.UI.SkinControl.SkinLabel();
            this.panelR_Top = new IMPP.UI.SkinControl.SkinPanel();
            this.labLine_Top = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanelC = new IMPP.UI.SkinControl.SkinPanel();
            this.panelC = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.miniToolStrip = new IMPP.UI.SkinControl.SkinToolStrip();
            this.撤回ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.rchFile = new RalreRio.ChatRichTextBox();
            this.rchEdit = new RalreRio.ChatRichTextBox();
            this.colFileImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPersonName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            this.panelSelTime.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.panelL.SuspendLayout();
            this.panelR.SuspendLayout();
            this.panelMsg.SuspendLayout();
            this.panelSearch_File.SuspendLayout();
            this.tlpSearch_File.SuspendLayout();
            this.ToolStripSearch_File.SuspendLayout();
            this.panelSearch_Sys.SuspendLayout();
            this.tlpSearch_Sys.SuspendLayout();
            this.ToolStripSearch_Sys.SuspendLayout();
            this.panelSearch_Group.SuspendLayout();
            this.tlpSearch_Group.SuspendLayout();
            this.ToolStripSearch_Group.SuspendLayout();
            this.panelSearch_P2P.SuspendLayout();
            this.tlpSearch_P2P.SuspendLayout();
            this.ToolStripSearch_P2P.SuspendLayout();
            this.tlpFile.SuspendLayout();
            this.flpDataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFile)).BeginInit();
            this.sCmsRchEdit.SuspendLayout();
            this.ToolStripSearch_Page.SuspendLayout();
            this.panelPage.SuspendLayout();
            this.tlpPage.SuspendLayout();
            this.panelR_Top.SuspendLayout();
            this.skinPanelC.SuspendLayout();
            this.panelC.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelTop.Controls.Add(this.panelSelTime);
            this.panelTop.Controls.Add(this.coboxState);
            this.panelTop.Controls.Add(this.labShow);
            this.panelTop.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.DownBack = null;
            this.panelTop.Location = new System.Drawing.Point(1, 30);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.MouseBack = null;
            this.panelTop.Name = "panelTop";
            this.panelTop.NormlBack = null;
            this.panelTop.Size = new System.Drawing.Size(984, 34);
            this.panelTop.TabIndex = 0;
            // 
            // panelSelTime
            // 
            this.panelSelTime.BackColor = System.Drawing.Color.Transparent;
            this.panelSelTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelSelTime.Controls.Add(this.dtpStartTime);
            this.panelSelTime.Controls.Add(this.dtpEndTime);
            this.panelSelTime.Controls.Add(this.label1);
            this.panelSelTime.Controls.Add(this.label2);
            this.panelSelTime.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelSelTime.DownBack = null;
            this.panelSelTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelSelTime.Location = new System.Drawing.Point(191, 0);
            this.panelSelTime.MouseBack = null;
            this.panelSelTime.Name = "panelSelTime";
            this.panelSelTime.NormlBack = null;
            this.panelSelTime.Size = new System.Drawing.Size(376, 34);
            this.panelSelTime.TabIndex = 1;
            this.panelSelTime.Visible = false;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpStartTime.CalendarMonthBackground = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dtpStartTime.Location = new System.Drawing.Point(50, 6);
            this.dtpStartTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(130, SIF_ALL);
            this.dtpStartTime.TabIndex = 21;
            this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CalendarMonthBackground = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dtpEndTime.Location = new System.Drawing.Point(195, 6);
            this.dtpEndTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(130, SIF_ALL);
            this.dtpEndTime.TabIndex = 21;
            this.dtpEndTime.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label2.Location = new System.Drawing.Point(182, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "-";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // coboxState
            // 
            this.coboxState.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.coboxState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.coboxState.BaseColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.coboxState.CausesValidation = false;
            this.coboxState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coboxState.DropDownHeight = 206;
            this.coboxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coboxState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.coboxState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.coboxState.FormattingEnabled = true;
            this.coboxState.IntegralHeight = false;
            this.coboxState.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.coboxState.Items.AddRange(new object[] {
            "全部",
            "最近7天",
            "最近1个月",
            "最近3个月",
            "一段时间"});
            this.coboxState.Location = new System.Drawing.Point(75, 6);
            this.coboxState.Margin = new System.Windows.Forms.Padding(0);
            this.coboxState.MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(238)))));
            this.coboxState.MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(238)))));
            this.coboxState.Name = "coboxState";
            this.coboxState.Size = new System.Drawing.Size(110, 24);
            this.coboxState.TabIndex = 999;
            this.coboxState.TabStop = false;
            this.coboxState.WaterText = "";
            this.coboxState.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.coboxState_MeasureItem);
            this.coboxState.SelectedIndexChanged += new System.EventHandler(this.coboxState_SelectedIndexChanged);
            // 
            // labShow
            // 
            this.labShow.AutoSize = true;
            this.labShow.BackColor = System.Drawing.Color.Transparent;
            this.labShow.BorderColor = System.Drawing.Color.White;
            this.labShow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labShow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labShow.Location = new System.Drawing.Point(7, 9);
            this.labShow.Name = "labShow";
            this.labShow.Size = new System.Drawing.Size(68, 17);
            this.labShow.TabIndex = 0;
            this.labShow.Text = "显示范围：";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelBottom.Controls.Add(this.tlpBottom);
            this.panelBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.DownBack = null;
            this.panelBottom.Location = new System.Drawing.Point(1, 64);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.MouseBack = null;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.NormlBack = null;
            this.panelBottom.Size = new System.Drawing.Size(984, 550);
            this.panelBottom.TabIndex = 1;
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tlpBottom.ColumnCount = 3;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Controls.Add(this.panelL, 0, 0);
            this.tlpBottom.Controls.Add(this.panelR, 2, 0);
            this.tlpBottom.Controls.Add(this.skinPanelC, 1, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.Location = new System.Drawing.Point(0, 0);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(984, 550);
            this.tlpBottom.TabIndex = 3;
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.panelL.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelL.Controls.Add(this.btnFile);
            this.panelL.Controls.Add(this.btnSys);
            this.panelL.Controls.Add(this.btnTempGroup);
            this.panelL.Controls.Add(this.btnWorkGroup);
            this.panelL.Controls.Add(this.btnP2P);
            this.panelL.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelL.DownBack = null;
            this.panelL.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelL.Location = new System.Drawing.Point(0, 0);
            this.panelL.Margin = new System.Windows.Forms.Padding(0);
            this.panelL.MouseBack = null;
            this.panelL.Name = "panelL";
            this.panelL.NormlBack = null;
            this.panelL.Size = new System.Drawing.Size(106, 550);
            this.panelL.TabIndex = 0;
            // 
            // btnFile
            // 
            this.btnFile.BackColor = System.Drawing.Color.Transparent;
            this.btnFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnFile.FlatAppearance.BorderSize = 0;
            this.btnFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFile.ForeColor = System.Drawing.Color.Black;
            this.btnFile.Location = new System.Drawing.Point(0, 168);
            this.btnFile.Name = "btnFile";
            this.btnFile.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnFile.Size = new System.Drawing.Size(106, 42);
            this.btnFile.TabIndex = 4;
            this.btnFile.Text = "文件助手";
            this.btnFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFile.UseVisualStyleBackColor = false;
            this.btnFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            // 
            // btnSys
            // 
            this.btnSys.BackColor = System.Drawing.Color.Transparent;
            this.btnSys.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSys.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnSys.FlatAppearance.BorderSize = 0;
            this.btnSys.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnSys.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnSys.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSys.ForeColor = System.Drawing.Color.Black;
            this.btnSys.Location = new System.Drawing.Point(0, 126);
            this.btnSys.Name = "btnSys";
            this.btnSys.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnSys.Size = new System.Drawing.Size(106, 42);
            this.btnSys.TabIndex = 3;
            this.btnSys.Text = "系统消息";
            this.btnSys.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSys.UseVisualStyleBackColor = false;
            this.btnSys.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            // 
            // btnTempGroup
            // 
            this.btnTempGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnTempGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTempGroup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnTempGroup.FlatAppearance.BorderSize = 0;
            this.btnTempGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnTempGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnTempGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTempGroup.ForeColor = System.Drawing.Color.Black;
            this.btnTempGroup.Location = new System.Drawing.Point(0, 84);
            this.btnTempGroup.Name = "btnTempGroup";
            this.btnTempGroup.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnTempGroup.Size = new System.Drawing.Size(106, 42);
            this.btnTempGroup.TabIndex = 2;
            this.btnTempGroup.Text = "讨论组消息";
            this.btnTempGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTempGroup.UseVisualStyleBackColor = false;
            this.btnTempGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            // 
            // btnWorkGroup
            // 
            this.btnWorkGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnWorkGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnWorkGroup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnWorkGroup.FlatAppearance.BorderSize = 0;
            this.btnWorkGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnWorkGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnWorkGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWorkGroup.ForeColor = System.Drawing.Color.Black;
            this.btnWorkGroup.Location = new System.Drawing.Point(0, 42);
            this.btnWorkGroup.Name = "btnWorkGroup";
            this.btnWorkGroup.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnWorkGroup.Size = new System.Drawing.Size(106, 42);
            this.btnWorkGroup.TabIndex = 1;
            this.btnWorkGroup.Text = "工作组消息";
            this.btnWorkGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWorkGroup.UseVisualStyleBackColor = false;
            this.btnWorkGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            // 
            // btnP2P
            // 
            this.btnP2P.BackColor = System.Drawing.Color.Transparent;
            this.btnP2P.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnP2P.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnP2P.FlatAppearance.BorderSize = 0;
            this.btnP2P.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.btnP2P.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnP2P.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnP2P.ForeColor = System.Drawing.Color.Black;
            this.btnP2P.Location = new System.Drawing.Point(0, 0);
            this.btnP2P.Name = "btnP2P";
            this.btnP2P.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnP2P.Size = new System.Drawing.Size(106, 42);
            this.btnP2P.TabIndex = 0;
            this.btnP2P.Text = "会话消息";
            this.btnP2P.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnP2P.UseVisualStyleBackColor = false;
            this.btnP2P.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            // 
            // panelR
            // 
            this.panelR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panelR.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelR.Controls.Add(this.panelMsg);
            this.panelR.Controls.Add(this.panelPage);
            this.panelR.Controls.Add(this.panelR_Top);
            this.panelR.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelR.DownBack = null;
            this.panelR.Location = new System.Drawing.Point(245, 0);
            this.panelR.Margin = new System.Windows.Forms.Padding(0);
            this.panelR.MouseBack = null;
            this.panelR.Name = "panelR";
            this.panelR.NormlBack = null;
            this.panelR.Size = new System.Drawing.Size(739, 550);
            this.panelR.TabIndex = 2;
            // 
            // panelMsg
            // 
            this.panelMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panelMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelMsg.Controls.Add(this.panelSearch_File);
            this.panelMsg.Controls.Add(this.panelSearch_Sys);
            this.panelMsg.Controls.Add(this.panelSearch_Group);
            this.panelMsg.Controls.Add(this.panelSearch_P2P);
            this.panelMsg.Controls.Add(this.tlpFile);
            this.panelMsg.Controls.Add(this.panelC__);
            this.panelMsg.Controls.Add(this.rchEdit);
            this.panelMsg.Controls.Add(this.ToolStripSearch_Page);
            this.panelMsg.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMsg.DownBack = null;
            this.panelMsg.Location = new System.Drawing.Point(0, 36);
            this.panelMsg.Margin = new System.Windows.Forms.Padding(0);
            this.panelMsg.MouseBack = null;
            this.panelMsg.Name = "panelMsg";
            this.panelMsg.NormlBack = null;
            this.panelMsg.Padding = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.panelMsg.Size = new System.Drawing.Size(739, 478);
            this.panelMsg.TabIndex = 28;
            this.panelMsg.Resize += new System.EventHandler(this.panelMsg_Resize);
            // 
            // panelSearch_File
            // 
            this.panelSearch_File.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch_File.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelSearch_File.Controls.Add(this.tlpSearch_File);
            this.panelSearch_File.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelSearch_File.DownBack = null;
            this.panelSearch_File.Location = new System.Drawing.Point(14, 412);
            this.panelSearch_File.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearch_File.MouseBack = null;
            this.panelSearch_File.Name = "panelSearch_File";
            this.panelSearch_File.NormlBack = null;
            this.panelSearch_File.Size = new System.Drawing.Size(713, 47);
            this.panelSearch_File.TabIndex = 33;
            // 
            // tlpSearch_File
            // 
            this.tlpSearch_File.ColumnCount = 5;
            this.tlpSearch_File.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_File.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch_File.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_File.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch_File.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_File.Controls.Add(this.labPerson_File, 0, 0);
            this.tlpSearch_File.Controls.Add(this.txtPerson_File, 1, 0);
            this.tlpSearch_File.Controls.Add(this.txtCaption_File, 3, 0);
            this.tlpSearch_File.Controls.Add(this.labFileName, 2, 0);
            this.tlpSearch_File.Controls.Add(this.ToolStripSearch_File, 4, 0);
            this.tlpSearch_File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch_File.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tlpSearch_File.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch_File.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearch_File.Name = "tlpSearch_File";
            this.tlpSearch_File.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tlpSearch_File.RowCount = 1;
            this.tlpSearch_File.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch_File.Size = new System.Drawing.Size(713, 47);
            this.tlpSearch_File.TabIndex = 24;
            // 
            // labPerson_File
            // 
            this.labPerson_File.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labPerson_File.AutoSize = true;
            this.labPerson_File.BackColor = System.Drawing.Color.Transparent;
            this.labPerson_File.BorderColor = System.Drawing.Color.White;
            this.labPerson_File.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPerson_File.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labPerson_File.Location = new System.Drawing.Point(10, 15);
            this.labPerson_File.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labPerson_File.Name = "labPerson_File";
            this.labPerson_File.Size = new System.Drawing.Size(56, 17);
            this.labPerson_File.TabIndex = 3;
            this.labPerson_File.Text = "接收人：";
            // 
            // txtPerson_File
            // 
            this.txtPerson_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPerson_File.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.txtPerson_File.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPerson_File.ForeColor = System.Drawing.Color.Black;
            this.txtPerson_File.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtPerson_File.Location = new System.Drawing.Point(66, 12);
            this.txtPerson_File.Margin = new System.Windows.Forms.Padding(0);
            this.txtPerson_File.MaxLength = 20;
            this.txtPerson_File.Name = "txtPerson_File";
            this.txtPerson_File.Size = new System.Drawing.Size(180, SIF_ALL);
            this.txtPerson_File.TabIndex = 5;
            this.txtPerson_File.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtPerson_File.WaterText = "";
            this.txtPerson_File.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_KeyPress);
            // 
            // txtCaption_File
            // 
            this.txtCaption_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaption_File.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.txtCaption_File.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaption_File.ForeColor = System.Drawing.Color.Black;
            this.txtCaption_File.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtCaption_File.Location = new System.Drawing.Point(312, 12);
            this.txtCaption_File.Margin = new System.Windows.Forms.Padding(0);
            this.txtCaption_File.MaxLength = 50;
            this.txtCaption_File.Name = "txtCaption_File";
            this.txtCaption_File.Size = new System.Drawing.Size(180, SIF_ALL);
            this.txtCaption_File.TabIndex = 5;
            this.txtCaption_File.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtCaption_File.WaterText = "";
            this.txtCaption_File.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_KeyPress);
            // 
            // labFileName
            // 
            this.labFileName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labFileName.AutoSize = true;
            this.labFileName.BackColor = System.Drawing.Color.Transparent;
            this.labFileName.BorderColor = System.Drawing.Color.White;
            this.labFileName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labFileName.Location = new System.Drawing.Point(256, 15);
            this.labFileName.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labFileName.Name = "labFileName";
            this.labFileName.Size = new System.Drawing.Size(56, 17);
            this.labFileName.TabIndex = 4;
            this.labFileName.Text = "文件名：";
            // 
            // ToolStripSearch_File
            // 
            this.ToolStripSearch_File.Arrow = System.Drawing.Color.Black;
            this.ToolStripSearch_File.AutoSize = false;
            this.ToolStripSearch_File.Back = System.Drawing.Color.Transparent;
            this.ToolStripSearch_File.BackColor = System.Drawing.Color.Transparent;
            this.ToolStripSearch_File.BackRadius = 4;
            this.ToolStripSearch_File.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.ToolStripSearch_File.Base = System.Drawing.Color.Transparent;
            this.ToolStripSearch_File.BaseFore = System.Drawing.Color.Black;
            this.ToolStripSearch_File.BaseForeAnamorphosis = false;
            this.ToolStripSearch_File.BaseForeAnamorphosisBorder = 4;
            this.ToolStripSearch_File.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_File.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.ToolStripSearch_File.BaseHoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_File.BaseItemAnamorphosis = false;
            this.ToolStripSearch_File.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_File.BaseItemBorderShow = true;
            this.ToolStripSearch_File.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_File.BaseItemDown")));
            this.ToolStripSearch_File.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_File.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_File.BaseItemMouse")));
            this.ToolStripSearch_File.BaseItemNorml = null;
            this.ToolStripSearch_File.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_File.BaseItemRadius = 4;
            this.ToolStripSearch_File.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_File.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_File.BindTabControl = null;
            this.ToolStripSearch_File.CanOverflow = false;
            this.ToolStripSearch_File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripSearch_File.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_File.Fore = System.Drawing.Color.Black;
            this.ToolStripSearch_File.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.ToolStripSearch_File.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripSearch_File.HoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_File.ItemAnamorphosis = false;
            this.ToolStripSearch_File.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_File.ItemBorderShow = true;
            this.ToolStripSearch_File.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_File.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_File.ItemRadius = 4;
            this.ToolStripSearch_File.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_File.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSearch_File,
            this.btnClear_File,
            this.btnDel_File,
            this.btnRefresh_File});
            this.ToolStripSearch_File.Location = new System.Drawing.Point(492, 2);
            this.ToolStripSearch_File.Name = "ToolStripSearch_File";
            this.ToolStripSearch_File.Padding = new System.Windows.Forms.Padding(10, 0, 2, 0);
            this.ToolStripSearch_File.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_File.Size = new System.Drawing.Size(221, 43);
            this.ToolStripSearch_File.SkinAllColor = true;
            this.ToolStripSearch_File.TabIndex = 2;
            this.ToolStripSearch_File.Text = "toolStrip1";
            this.ToolStripSearch_File.TitleAnamorphosis = false;
            this.ToolStripSearch_File.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_File.TitleRadius = 4;
            this.ToolStripSearch_File.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // btnSearch_File
            // 
            this.btnSearch_File.AutoToolTip = false;
            this.btnSearch_File.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch_File.Image")));
            this.btnSearch_File.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSearch_File.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch_File.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch_File.Name = "btnSearch_File";
            this.btnSearch_File.Size = new System.Drawing.Size(50, 43);
            this.btnSearch_File.Text = "搜索";
            this.btnSearch_File.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear_File
            // 
            this.btnClear_File.AutoToolTip = false;
            this.btnClear_File.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_clean");
            this.btnClear_File.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClear_File.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClear_File.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear_File.Name = "btnClear_File";
            this.btnClear_File.Size = new System.Drawing.Size(50, 43);
            this.btnClear_File.Text = "重置";
            this.btnClear_File.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDel_File
            // 
            this.btnDel_File.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDel_File.AutoToolTip = false;
            this.btnDel_File.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_File.Image")));
            this.btnDel_File.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDel_File.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel_File.Margin = new System.Windows.Forms.Padding(0);
            this.btnDel_File.Name = "btnDel_File";
            this.btnDel_File.Size = new System.Drawing.Size(50, 43);
            this.btnDel_File.Text = "删除";
            this.btnDel_File.Click += new System.EventHandler(this.btnDel_File_Click);
            // 
            // btnRefresh_File
            // 
            this.btnRefresh_File.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh_File.AutoToolTip = false;
            this.btnRefresh_File.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh_File.Image")));
            this.btnRefresh_File.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh_File.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh_File.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh_File.Name = "btnRefresh_File";
            this.btnRefresh_File.Size = new System.Drawing.Size(50, 43);
            this.btnRefresh_File.Text = "刷新";
            this.btnRefresh_File.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // panelSearch_Sys
            // 
            this.panelSearch_Sys.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch_Sys.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelSearch_Sys.Controls.Add(this.tlpSearch_Sys);
            this.panelSearch_Sys.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelSearch_Sys.DownBack = null;
            this.panelSearch_Sys.Location = new System.Drawing.Point(57, 364);
            this.panelSearch_Sys.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearch_Sys.MouseBack = null;
            this.panelSearch_Sys.Name = "panelSearch_Sys";
            this.panelSearch_Sys.NormlBack = null;
            this.panelSearch_Sys.Size = new System.Drawing.Size(665, 41);
            this.panelSearch_Sys.TabIndex = 32;
            // 
            // tlpSearch_Sys
            // 
            this.tlpSearch_Sys.ColumnCount = 2;
            this.tlpSearch_Sys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch_Sys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_Sys.Controls.Add(this.ToolStripSearch_Sys, 1, 0);
            this.tlpSearch_Sys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch_Sys.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch_Sys.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearch_Sys.Name = "tlpSearch_Sys";
            this.tlpSearch_Sys.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tlpSearch_Sys.RowCount = 1;
            this.tlpSearch_Sys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch_Sys.Size = new System.Drawing.Size(665, 41);
            this.tlpSearch_Sys.TabIndex = 25;
            // 
            // ToolStripSearch_Sys
            // 
            this.ToolStripSearch_Sys.Arrow = System.Drawing.Color.Black;
            this.ToolStripSearch_Sys.AutoSize = false;
            this.ToolStripSearch_Sys.Back = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Sys.BackColor = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Sys.BackRadius = 4;
            this.ToolStripSearch_Sys.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.ToolStripSearch_Sys.Base = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Sys.BaseFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Sys.BaseForeAnamorphosis = false;
            this.ToolStripSearch_Sys.BaseForeAnamorphosisBorder = 4;
            this.ToolStripSearch_Sys.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Sys.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.ToolStripSearch_Sys.BaseHoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Sys.BaseItemAnamorphosis = false;
            this.ToolStripSearch_Sys.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Sys.BaseItemBorderShow = true;
            this.ToolStripSearch_Sys.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_Sys.BaseItemDown")));
            this.ToolStripSearch_Sys.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Sys.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_Sys.BaseItemMouse")));
            this.ToolStripSearch_Sys.BaseItemNorml = null;
            this.ToolStripSearch_Sys.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Sys.BaseItemRadius = 4;
            this.ToolStripSearch_Sys.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Sys.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Sys.BindTabControl = null;
            this.ToolStripSearch_Sys.CanOverflow = false;
            this.ToolStripSearch_Sys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripSearch_Sys.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Sys.Fore = System.Drawing.Color.Black;
            this.ToolStripSearch_Sys.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.ToolStripSearch_Sys.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripSearch_Sys.HoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Sys.ItemAnamorphosis = false;
            this.ToolStripSearch_Sys.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Sys.ItemBorderShow = true;
            this.ToolStripSearch_Sys.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Sys.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Sys.ItemRadius = 4;
            this.ToolStripSearch_Sys.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Sys.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDel_Sys,
            this.btnRefresh_Sys});
            this.ToolStripSearch_Sys.Location = new System.Drawing.Point(375, 2);
            this.ToolStripSearch_Sys.Name = "ToolStripSearch_Sys";
            this.ToolStripSearch_Sys.Padding = new System.Windows.Forms.Padding(10, 0, 2, 0);
            this.ToolStripSearch_Sys.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Sys.Size = new System.Drawing.Size(290, 37);
            this.ToolStripSearch_Sys.SkinAllColor = true;
            this.ToolStripSearch_Sys.TabIndex = 2;
            this.ToolStripSearch_Sys.Text = "toolStrip1";
            this.ToolStripSearch_Sys.TitleAnamorphosis = false;
            this.ToolStripSearch_Sys.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Sys.TitleRadius = 4;
            this.ToolStripSearch_Sys.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // btnDel_Sys
            // 
            this.btnDel_Sys.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDel_Sys.AutoToolTip = false;
            this.btnDel_Sys.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_Sys.Image")));
            this.btnDel_Sys.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDel_Sys.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel_Sys.Margin = new System.Windows.Forms.Padding(0);
            this.btnDel_Sys.Name = "btnDel_Sys";
            this.btnDel_Sys.Size = new System.Drawing.Size(50, 37);
            this.btnDel_Sys.Text = "删除";
            this.btnDel_Sys.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRefresh_Sys
            // 
            this.btnRefresh_Sys.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh_Sys.AutoToolTip = false;
            this.btnRefresh_Sys.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh_Sys.Image")));
            this.btnRefresh_Sys.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh_Sys.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh_Sys.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh_Sys.Name = "btnRefresh_Sys";
            this.btnRefresh_Sys.Size = new System.Drawing.Size(50, 37);
            this.btnRefresh_Sys.Text = "刷新";
            this.btnRefresh_Sys.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // panelSearch_Group
            // 
            this.panelSearch_Group.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch_Group.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelSearch_Group.Controls.Add(this.tlpSearch_Group);
            this.panelSearch_Group.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelSearch_Group.DownBack = null;
            this.panelSearch_Group.Location = new System.Drawing.Point(SIF_ALL, 317);
            this.panelSearch_Group.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearch_Group.MouseBack = null;
            this.panelSearch_Group.Name = "panelSearch_Group";
            this.panelSearch_Group.NormlBack = null;
            this.panelSearch_Group.Size = new System.Drawing.Size(710, 42);
            this.panelSearch_Group.TabIndex = 31;
            // 
            // tlpSearch_Group
            // 
            this.tlpSearch_Group.ColumnCount = 3;
            this.tlpSearch_Group.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_Group.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch_Group.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_Group.Controls.Add(this.txtCaption_Group, 1, 0);
            this.tlpSearch_Group.Controls.Add(this.labCaption_Group, 0, 0);
            this.tlpSearch_Group.Controls.Add(this.ToolStripSearch_Group, 2, 0);
            this.tlpSearch_Group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch_Group.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tlpSearch_Group.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch_Group.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearch_Group.Name = "tlpSearch_Group";
            this.tlpSearch_Group.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tlpSearch_Group.RowCount = 1;
            this.tlpSearch_Group.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch_Group.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlpSearch_Group.Size = new System.Drawing.Size(710, 42);
            this.tlpSearch_Group.TabIndex = 24;
            // 
            // txtCaption_Group
            // 
            this.txtCaption_Group.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaption_Group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.txtCaption_Group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaption_Group.ForeColor = System.Drawing.Color.Black;
            this.txtCaption_Group.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtCaption_Group.Location = new System.Drawing.Point(78, 9);
            this.txtCaption_Group.Margin = new System.Windows.Forms.Padding(0);
            this.txtCaption_Group.MaxLength = 50;
            this.txtCaption_Group.Name = "txtCaption_Group";
            this.txtCaption_Group.Size = new System.Drawing.Size(361, SIF_ALL);
            this.txtCaption_Group.TabIndex = 5;
            this.txtCaption_Group.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtCaption_Group.WaterText = "";
            this.txtCaption_Group.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_KeyPress);
            // 
            // labCaption_Group
            // 
            this.labCaption_Group.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCaption_Group.AutoSize = true;
            this.labCaption_Group.BackColor = System.Drawing.Color.Transparent;
            this.labCaption_Group.BorderColor = System.Drawing.Color.White;
            this.labCaption_Group.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCaption_Group.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labCaption_Group.Location = new System.Drawing.Point(10, 12);
            this.labCaption_Group.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labCaption_Group.Name = "labCaption_Group";
            this.labCaption_Group.Size = new System.Drawing.Size(68, 17);
            this.labCaption_Group.TabIndex = 4;
            this.labCaption_Group.Text = "会话内容：";
            // 
            // ToolStripSearch_Group
            // 
            this.ToolStripSearch_Group.Arrow = System.Drawing.Color.Black;
            this.ToolStripSearch_Group.AutoSize = false;
            this.ToolStripSearch_Group.Back = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Group.BackColor = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Group.BackRadius = 4;
            this.ToolStripSearch_Group.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.ToolStripSearch_Group.Base = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Group.BaseFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Group.BaseForeAnamorphosis = false;
            this.ToolStripSearch_Group.BaseForeAnamorphosisBorder = 4;
            this.ToolStripSearch_Group.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Group.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.ToolStripSearch_Group.BaseHoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Group.BaseItemAnamorphosis = false;
            this.ToolStripSearch_Group.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Group.BaseItemBorderShow = true;
            this.ToolStripSearch_Group.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_Group.BaseItemDown")));
            this.ToolStripSearch_Group.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Group.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_Group.BaseItemMouse")));
            this.ToolStripSearch_Group.BaseItemNorml = null;
            this.ToolStripSearch_Group.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Group.BaseItemRadius = 4;
            this.ToolStripSearch_Group.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Group.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Group.BindTabControl = null;
            this.ToolStripSearch_Group.CanOverflow = false;
            this.ToolStripSearch_Group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripSearch_Group.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Group.Fore = System.Drawing.Color.Black;
            this.ToolStripSearch_Group.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.ToolStripSearch_Group.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripSearch_Group.HoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Group.ItemAnamorphosis = false;
            this.ToolStripSearch_Group.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Group.ItemBorderShow = true;
            this.ToolStripSearch_Group.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Group.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Group.ItemRadius = 4;
            this.ToolStripSearch_Group.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Group.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSearch_Group,
            this.btnClear_Group,
            this.btnTalk_Group,
            this.btnDel_Group,
            this.btnRefresh_Group});
            this.ToolStripSearch_Group.Location = new System.Drawing.Point(439, 2);
            this.ToolStripSearch_Group.Name = "ToolStripSearch_Group";
            this.ToolStripSearch_Group.Padding = new System.Windows.Forms.Padding(10, 0, 2, 0);
            this.ToolStripSearch_Group.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Group.Size = new System.Drawing.Size(271, 38);
            this.ToolStripSearch_Group.SkinAllColor = true;
            this.ToolStripSearch_Group.TabIndex = 2;
            this.ToolStripSearch_Group.Text = "toolStrip1";
            this.ToolStripSearch_Group.TitleAnamorphosis = false;
            this.ToolStripSearch_Group.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Group.TitleRadius = 4;
            this.ToolStripSearch_Group.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // btnSearch_Group
            // 
            this.btnSearch_Group.AutoToolTip = false;
            this.btnSearch_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch_Group.Image")));
            this.btnSearch_Group.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSearch_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch_Group.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch_Group.Name = "btnSearch_Group";
            this.btnSearch_Group.Size = new System.Drawing.Size(50, 38);
            this.btnSearch_Group.Text = "搜索";
            this.btnSearch_Group.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear_Group
            // 
            this.btnClear_Group.AutoToolTip = false;
            this.btnClear_Group.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_clean");
            this.btnClear_Group.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClear_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClear_Group.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear_Group.Name = "btnClear_Group";
            this.btnClear_Group.Size = new System.Drawing.Size(50, 38);
            this.btnClear_Group.Text = "重置";
            this.btnClear_Group.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnTalk_Group
            // 
            this.btnTalk_Group.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTalk_Group.AutoToolTip = false;
            this.btnTalk_Group.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_talk");
            this.btnTalk_Group.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTalk_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTalk_Group.Margin = new System.Windows.Forms.Padding(0);
            this.btnTalk_Group.Name = "btnTalk_Group";
            this.btnTalk_Group.Size = new System.Drawing.Size(50, 38);
            this.btnTalk_Group.Text = "会话";
            this.btnTalk_Group.Click += new System.EventHandler(this.btnTalk_Click);
            // 
            // btnDel_Group
            // 
            this.btnDel_Group.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDel_Group.AutoToolTip = false;
            this.btnDel_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_Group.Image")));
            this.btnDel_Group.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDel_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel_Group.Margin = new System.Windows.Forms.Padding(0);
            this.btnDel_Group.Name = "btnDel_Group";
            this.btnDel_Group.Size = new System.Drawing.Size(50, 38);
            this.btnDel_Group.Text = "删除";
            this.btnDel_Group.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRefresh_Group
            // 
            this.btnRefresh_Group.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh_Group.AutoToolTip = false;
            this.btnRefresh_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh_Group.Image")));
            this.btnRefresh_Group.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh_Group.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh_Group.Name = "btnRefresh_Group";
            this.btnRefresh_Group.Size = new System.Drawing.Size(50, 38);
            this.btnRefresh_Group.Text = "刷新";
            this.btnRefresh_Group.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // panelSearch_P2P
            // 
            this.panelSearch_P2P.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch_P2P.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelSearch_P2P.Controls.Add(this.tlpSearch_P2P);
            this.panelSearch_P2P.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelSearch_P2P.DownBack = null;
            this.panelSearch_P2P.Location = new System.Drawing.Point(35, 265);
            this.panelSearch_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearch_P2P.MouseBack = null;
            this.panelSearch_P2P.Name = "panelSearch_P2P";
            this.panelSearch_P2P.NormlBack = null;
            this.panelSearch_P2P.Size = new System.Drawing.Size(687, 41);
            this.panelSearch_P2P.TabIndex = 30;
            // 
            // tlpSearch_P2P
            // 
            this.tlpSearch_P2P.ColumnCount = 5;
            this.tlpSearch_P2P.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_P2P.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch_P2P.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_P2P.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSearch_P2P.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch_P2P.Controls.Add(this.labPerson_P2P, 0, 0);
            this.tlpSearch_P2P.Controls.Add(this.ToolStripSearch_P2P, 4, 0);
            this.tlpSearch_P2P.Controls.Add(this.txtPerson_P2P, 1, 0);
            this.tlpSearch_P2P.Controls.Add(this.txtCaption_P2P, 3, 0);
            this.tlpSearch_P2P.Controls.Add(this.labCaption_P2P, 2, 0);
            this.tlpSearch_P2P.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch_P2P.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tlpSearch_P2P.Location = new System.Drawing.Point(0, 0);
            this.tlpSearch_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearch_P2P.Name = "tlpSearch_P2P";
            this.tlpSearch_P2P.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tlpSearch_P2P.RowCount = 1;
            this.tlpSearch_P2P.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch_P2P.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tlpSearch_P2P.Size = new System.Drawing.Size(687, 41);
            this.tlpSearch_P2P.TabIndex = 24;
            // 
            // labPerson_P2P
            // 
            this.labPerson_P2P.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labPerson_P2P.AutoSize = true;
            this.labPerson_P2P.BackColor = System.Drawing.Color.Transparent;
            this.labPerson_P2P.BorderColor = System.Drawing.Color.White;
            this.labPerson_P2P.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPerson_P2P.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labPerson_P2P.Location = new System.Drawing.Point(10, 12);
            this.labPerson_P2P.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labPerson_P2P.Name = "labPerson_P2P";
            this.labPerson_P2P.Size = new System.Drawing.Size(56, 17);
            this.labPerson_P2P.TabIndex = 3;
            this.labPerson_P2P.Text = "联系人：";
            // 
            // ToolStripSearch_P2P
            // 
            this.ToolStripSearch_P2P.Arrow = System.Drawing.Color.Black;
            this.ToolStripSearch_P2P.AutoSize = false;
            this.ToolStripSearch_P2P.Back = System.Drawing.Color.Transparent;
            this.ToolStripSearch_P2P.BackColor = System.Drawing.Color.Transparent;
            this.ToolStripSearch_P2P.BackRadius = 4;
            this.ToolStripSearch_P2P.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.ToolStripSearch_P2P.Base = System.Drawing.Color.Transparent;
            this.ToolStripSearch_P2P.BaseFore = System.Drawing.Color.Black;
            this.ToolStripSearch_P2P.BaseForeAnamorphosis = false;
            this.ToolStripSearch_P2P.BaseForeAnamorphosisBorder = 4;
            this.ToolStripSearch_P2P.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_P2P.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.ToolStripSearch_P2P.BaseHoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_P2P.BaseItemAnamorphosis = false;
            this.ToolStripSearch_P2P.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_P2P.BaseItemBorderShow = true;
            this.ToolStripSearch_P2P.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_P2P.BaseItemDown")));
            this.ToolStripSearch_P2P.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_P2P.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_P2P.BaseItemMouse")));
            this.ToolStripSearch_P2P.BaseItemNorml = null;
            this.ToolStripSearch_P2P.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_P2P.BaseItemRadius = 4;
            this.ToolStripSearch_P2P.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_P2P.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_P2P.BindTabControl = null;
            this.ToolStripSearch_P2P.CanOverflow = false;
            this.ToolStripSearch_P2P.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripSearch_P2P.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_P2P.Fore = System.Drawing.Color.Black;
            this.ToolStripSearch_P2P.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.ToolStripSearch_P2P.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripSearch_P2P.HoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_P2P.ItemAnamorphosis = false;
            this.ToolStripSearch_P2P.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_P2P.ItemBorderShow = true;
            this.ToolStripSearch_P2P.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_P2P.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_P2P.ItemRadius = 4;
            this.ToolStripSearch_P2P.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_P2P.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTalk_P2P,
            this.btnDel_P2P,
            this.btnRefresh_P2P,
            this.btnSearch_P2P,
            this.btnClear_P2P});
            this.ToolStripSearch_P2P.Location = new System.Drawing.Point(424, 2);
            this.ToolStripSearch_P2P.Name = "ToolStripSearch_P2P";
            this.ToolStripSearch_P2P.Padding = new System.Windows.Forms.Padding(10, 0, 2, 0);
            this.ToolStripSearch_P2P.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_P2P.Size = new System.Drawing.Size(263, 37);
            this.ToolStripSearch_P2P.SkinAllColor = true;
            this.ToolStripSearch_P2P.TabIndex = 2;
            this.ToolStripSearch_P2P.Text = "toolStrip1";
            this.ToolStripSearch_P2P.TitleAnamorphosis = false;
            this.ToolStripSearch_P2P.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_P2P.TitleRadius = 4;
            this.ToolStripSearch_P2P.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // btnTalk_P2P
            // 
            this.btnTalk_P2P.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTalk_P2P.AutoToolTip = false;
            this.btnTalk_P2P.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_talk");
            this.btnTalk_P2P.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTalk_P2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTalk_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.btnTalk_P2P.Name = "btnTalk_P2P";
            this.btnTalk_P2P.Size = new System.Drawing.Size(50, 37);
            this.btnTalk_P2P.Text = "会话";
            this.btnTalk_P2P.Click += new System.EventHandler(this.btnTalk_Click);
            // 
            // btnDel_P2P
            // 
            this.btnDel_P2P.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDel_P2P.AutoToolTip = false;
            this.btnDel_P2P.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_delete");
            this.btnDel_P2P.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDel_P2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.btnDel_P2P.Name = "btnDel_P2P";
            this.btnDel_P2P.Size = new System.Drawing.Size(50, 37);
            this.btnDel_P2P.Text = "删除";
            this.btnDel_P2P.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRefresh_P2P
            // 
            this.btnRefresh_P2P.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh_P2P.AutoToolTip = false;
            this.btnRefresh_P2P.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_refresh");
            this.btnRefresh_P2P.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh_P2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh_P2P.Name = "btnRefresh_P2P";
            this.btnRefresh_P2P.Size = new System.Drawing.Size(50, 37);
            this.btnRefresh_P2P.Text = "刷新";
            this.btnRefresh_P2P.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSearch_P2P
            // 
            this.btnSearch_P2P.AutoToolTip = false;
            this.btnSearch_P2P.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_search");
            this.btnSearch_P2P.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSearch_P2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch_P2P.Name = "btnSearch_P2P";
            this.btnSearch_P2P.Size = new System.Drawing.Size(50, 37);
            this.btnSearch_P2P.Text = "搜索";
            this.btnSearch_P2P.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear_P2P
            // 
            this.btnClear_P2P.AutoToolTip = false;
            this.btnClear_P2P.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_clean");
            this.btnClear_P2P.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClear_P2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClear_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear_P2P.Name = "btnClear_P2P";
            this.btnClear_P2P.Size = new System.Drawing.Size(50, 37);
            this.btnClear_P2P.Text = "重置";
            this.btnClear_P2P.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtPerson_P2P
            // 
            this.txtPerson_P2P.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPerson_P2P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.txtPerson_P2P.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPerson_P2P.ForeColor = System.Drawing.Color.Black;
            this.txtPerson_P2P.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtPerson_P2P.Location = new System.Drawing.Point(66, 9);
            this.txtPerson_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.txtPerson_P2P.MaxLength = 20;
            this.txtPerson_P2P.Name = "txtPerson_P2P";
            this.txtPerson_P2P.Size = new System.Drawing.Size(140, SIF_ALL);
            this.txtPerson_P2P.TabIndex = 5;
            this.txtPerson_P2P.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtPerson_P2P.WaterText = "";
            this.txtPerson_P2P.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_KeyPress);
            // 
            // txtCaption_P2P
            // 
            this.txtCaption_P2P.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaption_P2P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.txtCaption_P2P.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaption_P2P.ForeColor = System.Drawing.Color.Black;
            this.txtCaption_P2P.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtCaption_P2P.Location = new System.Drawing.Point(284, 9);
            this.txtCaption_P2P.Margin = new System.Windows.Forms.Padding(0);
            this.txtCaption_P2P.MaxLength = 50;
            this.txtCaption_P2P.Name = "txtCaption_P2P";
            this.txtCaption_P2P.Size = new System.Drawing.Size(140, SIF_ALL);
            this.txtCaption_P2P.TabIndex = 5;
            this.txtCaption_P2P.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtCaption_P2P.WaterText = "";
            this.txtCaption_P2P.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_KeyPress);
            // 
            // labCaption_P2P
            // 
            this.labCaption_P2P.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labCaption_P2P.AutoSize = true;
            this.labCaption_P2P.BackColor = System.Drawing.Color.Transparent;
            this.labCaption_P2P.BorderColor = System.Drawing.Color.White;
            this.labCaption_P2P.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCaption_P2P.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labCaption_P2P.Location = new System.Drawing.Point(216, 12);
            this.labCaption_P2P.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labCaption_P2P.Name = "labCaption_P2P";
            this.labCaption_P2P.Size = new System.Drawing.Size(68, 17);
            this.labCaption_P2P.TabIndex = 4;
            this.labCaption_P2P.Text = "会话内容：";
            // 
            // tlpFile
            // 
            this.tlpFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tlpFile.ColumnCount = 1;
            this.tlpFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFile.Controls.Add(this.labFile_Line, 0, 1);
            this.tlpFile.Controls.Add(this.rchFile, 0, 2);
            this.tlpFile.Controls.Add(this.flpDataGrid, 0, 0);
            this.tlpFile.Location = new System.Drawing.Point(13, 57);
            this.tlpFile.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFile.Name = "tlpFile";
            this.tlpFile.RowCount = 3;
            this.tlpFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tlpFile.Size = new System.Drawing.Size(608, 198);
            this.tlpFile.TabIndex = 29;
            // 
            // labFile_Line
            // 
            this.labFile_Line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.labFile_Line.BorderColor = System.Drawing.Color.White;
            this.labFile_Line.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labFile_Line.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labFile_Line.Location = new System.Drawing.Point(0, 62);
            this.labFile_Line.Margin = new System.Windows.Forms.Padding(0);
            this.labFile_Line.Name = "labFile_Line";
            this.labFile_Line.Size = new System.Drawing.Size(608, 1);
            this.labFile_Line.TabIndex = 28;
            // 
            // flpDataGrid
            // 
            this.flpDataGrid.AutoScroll = true;
            this.flpDataGrid.BackColor = System.Drawing.Color.Transparent;
            this.flpDataGrid.Controls.Add(this.dgvFile);
            this.flpDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpDataGrid.Location = new System.Drawing.Point(0, 0);
            this.flpDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.flpDataGrid.Name = "flpDataGrid";
            this.flpDataGrid.Size = new System.Drawing.Size(608, 62);
            this.flpDataGrid.TabIndex = 29;
            this.flpDataGrid.Resize += new System.EventHandler(this.flpDataGrid_Resize);
            // 
            // dgvFile
            // 
            this.dgvFile.AllowUserToAddRows = false;
            this.dgvFile.AllowUserToDeleteRows = false;
            this.dgvFile.AllowUserToOrderColumns = true;
            this.dgvFile.AllowUserToResizeRows = false;
            this.dgvFile.AlternatingCellBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dgvFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFile.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dgvFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFile.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvFile.ColumnFont = null;
            this.dgvFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(148)))), ((int)(((byte)(144)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFile.ColumnHeadersHeight = 30;
            this.dgvFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFileImg,
            this.colFileName,
            this.colPersonName,
            this.colFileSize,
            this.colFileTime,
            this.colGuid});
            this.dgvFile.ColumnSelectBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.dgvFile.ColumnSelectForeColor = System.Drawing.Color.White;
            this.dgvFile.DefaultCellBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFile.EnableHeadersVisualStyles = false;
            this.dgvFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvFile.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.dgvFile.HeadFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvFile.HeadForeColor = System.Drawing.Color.Black;
            this.dgvFile.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvFile.Location = new System.Drawing.Point(0, 0);
            this.dgvFile.Margin = new System.Windows.Forms.Padding(0);
            this.dgvFile.Name = "dgvFile";
            this.dgvFile.ReadOnly = true;
            this.dgvFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvFile.RowHeadersVisible = false;
            this.dgvFile.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.dgvFile.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFile.RowTemplate.Height = 30;
            this.dgvFile.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFile.Size = new System.Drawing.Size(572, 35);
            this.dgvFile.SkinGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.dgvFile.TabIndex = 27;
            this.dgvFile.TitleBack = null;
            this.dgvFile.TitleBackColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.dgvFile.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.dgvFile.SelectionChanged += new System.EventHandler(this.dgvFile_SelectionChanged);
            // 
            // panelC__
            // 
            this.panelC__.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panelC__.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelC__.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelC__.DownBack = null;
            this.panelC__.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelC__.Location = new System.Drawing.Point(638, 105);
            this.panelC__.Margin = new System.Windows.Forms.Padding(0);
            this.panelC__.MouseBack = null;
            this.panelC__.Name = "panelC__";
            this.panelC__.NormlBack = null;
            this.panelC__.Size = new System.Drawing.Size(85, 105);
            this.panelC__.TabIndex = 1;
            this.panelC__.Visible = false;
            // 
            // sCmsRchEdit
            // 
            this.sCmsRchEdit.Arrow = System.Drawing.Color.Black;
            this.sCmsRchEdit.Back = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.sCmsRchEdit.BackRadius = 4;
            this.sCmsRchEdit.Base = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(154)))), ((int)(((byte)(192)))));
            this.sCmsRchEdit.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.sCmsRchEdit.Fore = System.Drawing.Color.Black;
            this.sCmsRchEdit.HoverFore = System.Drawing.Color.White;
            this.sCmsRchEdit.ItemAnamorphosis = false;
            this.sCmsRchEdit.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.sCmsRchEdit.ItemBorderShow = false;
            this.sCmsRchEdit.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.sCmsRchEdit.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.sCmsRchEdit.ItemRadius = 4;
            this.sCmsRchEdit.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.sCmsRchEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuItemCls,
            this.tsMenuItemBack});
            this.sCmsRchEdit.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(240)))));
            this.sCmsRchEdit.Name = "scms";
            this.sCmsRchEdit.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.sCmsRchEdit.Size = new System.Drawing.Size(101, 48);
            this.sCmsRchEdit.SkinAllColor = true;
            this.sCmsRchEdit.TitleAnamorphosis = false;
            this.sCmsRchEdit.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.sCmsRchEdit.TitleRadius = 4;
            this.sCmsRchEdit.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            // 
            // tsMenuItemCls
            // 
            this.tsMenuItemCls.Name = "tsMenuItemCls";
            this.tsMenuItemCls.Size = new System.Drawing.Size(100, 22);
            this.tsMenuItemCls.Text = "清屏";
            this.tsMenuItemCls.Click += new System.EventHandler(this.tsMenuItemCls_Click);
            // 
            // tsMenuItemBack
            // 
            this.tsMenuItemBack.Name = "tsMenuItemBack";
            this.tsMenuItemBack.Size = new System.Drawing.Size(100, 22);
            this.tsMenuItemBack.Text = "撤回";
            this.tsMenuItemBack.Click += new System.EventHandler(this.messageback_Click);
            // 
            // ToolStripSearch_Page
            // 
            this.ToolStripSearch_Page.Arrow = System.Drawing.Color.Black;
            this.ToolStripSearch_Page.AutoSize = false;
            this.ToolStripSearch_Page.Back = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Page.BackColor = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Page.BackRadius = 4;
            this.ToolStripSearch_Page.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.ToolStripSearch_Page.Base = System.Drawing.Color.Transparent;
            this.ToolStripSearch_Page.BaseFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Page.BaseForeAnamorphosis = false;
            this.ToolStripSearch_Page.BaseForeAnamorphosisBorder = 4;
            this.ToolStripSearch_Page.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Page.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.ToolStripSearch_Page.BaseHoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Page.BaseItemAnamorphosis = false;
            this.ToolStripSearch_Page.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Page.BaseItemBorderShow = true;
            this.ToolStripSearch_Page.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_Page.BaseItemDown")));
            this.ToolStripSearch_Page.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Page.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("ToolStripSearch_Page.BaseItemMouse")));
            this.ToolStripSearch_Page.BaseItemNorml = null;
            this.ToolStripSearch_Page.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Page.BaseItemRadius = 4;
            this.ToolStripSearch_Page.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Page.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Page.BindTabControl = null;
            this.ToolStripSearch_Page.CanOverflow = false;
            this.ToolStripSearch_Page.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolStripSearch_Page.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Page.Fore = System.Drawing.Color.Black;
            this.ToolStripSearch_Page.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.ToolStripSearch_Page.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripSearch_Page.HoverFore = System.Drawing.Color.Black;
            this.ToolStripSearch_Page.ItemAnamorphosis = false;
            this.ToolStripSearch_Page.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Page.ItemBorderShow = true;
            this.ToolStripSearch_Page.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Page.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ToolStripSearch_Page.ItemRadius = 4;
            this.ToolStripSearch_Page.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Page.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPageFinally__,
            this.btnPageNext__,
            this.labRecordCount__,
            this.labPage__,
            this.btnPagePrevious__,
            this.btnPageFirst__});
            this.ToolStripSearch_Page.Location = new System.Drawing.Point(446, 11);
            this.ToolStripSearch_Page.Name = "ToolStripSearch_Page";
            this.ToolStripSearch_Page.Padding = new System.Windows.Forms.Padding(10, 0, 2, 2);
            this.ToolStripSearch_Page.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ToolStripSearch_Page.Size = new System.Drawing.Size(295, 37);
            this.ToolStripSearch_Page.SkinAllColor = true;
            this.ToolStripSearch_Page.TabIndex = 26;
            this.ToolStripSearch_Page.Text = "toolStrip1";
            this.ToolStripSearch_Page.TitleAnamorphosis = false;
            this.ToolStripSearch_Page.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ToolStripSearch_Page.TitleRadius = 4;
            this.ToolStripSearch_Page.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // btnPageFinally__
            // 
            this.btnPageFinally__.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPageFinally__.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPageFinally__.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageFinally__.Name = "btnPageFinally__";
            this.btnPageFinally__.Size = new System.Drawing.Size(24, 35);
            this.btnPageFinally__.Text = ">|";
            this.btnPageFinally__.ToolTipText = "最后一页";
            // 
            // btnPageNext__
            // 
            this.btnPageNext__.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPageNext__.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPageNext__.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageNext__.Name = "btnPageNext__";
            this.btnPageNext__.Size = new System.Drawing.Size(SIF_ALL, 35);
            this.btnPageNext__.Text = ">";
            this.btnPageNext__.ToolTipText = "下一页";
            // 
            // labRecordCount__
            // 
            this.labRecordCount__.Name = "labRecordCount__";
            this.labRecordCount__.Size = new System.Drawing.Size(54, 32);
            this.labRecordCount__.Text = "共 22 条";
            // 
            // labPage__
            // 
            this.labPage__.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.labPage__.Name = "labPage__";
            this.labPage__.Size = new System.Drawing.Size(27, 32);
            this.labPage__.Text = "1/2";
            // 
            // btnPagePrevious__
            // 
            this.btnPagePrevious__.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPagePrevious__.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPagePrevious__.Margin = new System.Windows.Forms.Padding(0);
            this.btnPagePrevious__.Name = "btnPagePrevious__";
            this.btnPagePrevious__.Size = new System.Drawing.Size(SIF_ALL, 35);
            this.btnPagePrevious__.Text = "<";
            this.btnPagePrevious__.ToolTipText = "上一页";
            // 
            // btnPageFirst__
            // 
            this.btnPageFirst__.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPageFirst__.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPageFirst__.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageFirst__.Name = "btnPageFirst__";
            this.btnPageFirst__.Size = new System.Drawing.Size(24, 35);
            this.btnPageFirst__.Text = "|<";
            this.btnPageFirst__.ToolTipText = "第一页";
            // 
            // panelPage
            // 
            this.panelPage.BackColor = System.Drawing.Color.Transparent;
            this.panelPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelPage.Controls.Add(this.labLine_Bottom);
            this.panelPage.Controls.Add(this.tlpPage);
            this.panelPage.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPage.DownBack = null;
            this.panelPage.Location = new System.Drawing.Point(0, 514);
            this.panelPage.Margin = new System.Windows.Forms.Padding(0);
            this.panelPage.MouseBack = null;
            this.panelPage.Name = "panelPage";
            this.panelPage.NormlBack = null;
            this.panelPage.Size = new System.Drawing.Size(739, 36);
            this.panelPage.TabIndex = 29;
            // 
            // labLine_Bottom
            // 
            this.labLine_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.labLine_Bottom.BorderColor = System.Drawing.Color.White;
            this.labLine_Bottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.labLine_Bottom.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labLine_Bottom.Location = new System.Drawing.Point(0, 0);
            this.labLine_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.labLine_Bottom.Name = "labLine_Bottom";
            this.labLine_Bottom.Size = new System.Drawing.Size(739, 1);
            this.labLine_Bottom.TabIndex = 28;
            // 
            // tlpPage
            // 
            this.tlpPage.ColumnCount = 7;
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPage.Controls.Add(this.labRecordCount, 0, 0);
            this.tlpPage.Controls.Add(this.btnPageFirst, 2, 0);
            this.tlpPage.Controls.Add(this.btnPagePrevious, 3, 0);
            this.tlpPage.Controls.Add(this.btnPageNext, 5, 0);
            this.tlpPage.Controls.Add(this.btnPageFinally, 6, 0);
            this.tlpPage.Controls.Add(this.labPage, 4, 0);
            this.tlpPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tlpPage.Location = new System.Drawing.Point(0, 1);
            this.tlpPage.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.tlpPage.RowCount = 1;
            this.tlpPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPage.Size = new System.Drawing.Size(739, 35);
            this.tlpPage.TabIndex = 27;
            // 
            // labRecordCount
            // 
            this.labRecordCount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labRecordCount.AutoSize = true;
            this.labRecordCount.BackColor = System.Drawing.Color.Transparent;
            this.labRecordCount.BorderColor = System.Drawing.Color.White;
            this.labRecordCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labRecordCount.Location = new System.Drawing.Point(10, 9);
            this.labRecordCount.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labRecordCount.Name = "labRecordCount";
            this.labRecordCount.Size = new System.Drawing.Size(54, 17);
            this.labRecordCount.TabIndex = 0;
            this.labRecordCount.Text = "共 22 条";
            this.labRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPageFirst
            // 
            this.btnPageFirst.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPageFirst.BackColor = System.Drawing.Color.Transparent;
            this.btnPageFirst.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.FlatNormal;
            this.btnPageFirst.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnPageFirst.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_first_down");
            this.btnPageFirst.DrawNarrowImage = null;
            this.btnPageFirst.DrawNarrowText = null;
            this.btnPageFirst.DrawRightCircle = false;
            this.btnPageFirst.DrawRightCircleText = null;
            this.btnPageFirst.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyImage;
            this.btnPageFirst.EnableMouse = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_first_false");
            this.btnPageFirst.IsShowToolText = true;
            this.btnPageFirst.IsToolText = "第一页";
            this.btnPageFirst.Location = new System.Drawing.Point(603, 7);
            this.btnPageFirst.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageFirst.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_first_hover");
            this.btnPageFirst.Name = "btnPageFirst";
            this.btnPageFirst.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_first_normal");
            this.btnPageFirst.Size = new System.Drawing.Size(20, 20);
            this.btnPageFirst.TabIndex = 1;
            this.btnPageFirst.UseCompatibleTextRendering = true;
            this.btnPageFirst.UseVisualStyleBackColor = false;
            this.btnPageFirst.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // btnPagePrevious
            // 
            this.btnPagePrevious.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPagePrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPagePrevious.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.FlatNormal;
            this.btnPagePrevious.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnPagePrevious.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_previous_down");
            this.btnPagePrevious.DrawNarrowImage = null;
            this.btnPagePrevious.DrawNarrowText = null;
            this.btnPagePrevious.DrawRightCircle = false;
            this.btnPagePrevious.DrawRightCircleText = null;
            this.btnPagePrevious.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyImage;
            this.btnPagePrevious.EnableMouse = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_previous_false");
            this.btnPagePrevious.IsShowToolText = true;
            this.btnPagePrevious.IsToolText = "上一页";
            this.btnPagePrevious.Location = new System.Drawing.Point(623, 7);
            this.btnPagePrevious.Margin = new System.Windows.Forms.Padding(0);
            this.btnPagePrevious.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_previous_hover");
            this.btnPagePrevious.Name = "btnPagePrevious";
            this.btnPagePrevious.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_previous_normal");
            this.btnPagePrevious.Size = new System.Drawing.Size(20, 20);
            this.btnPagePrevious.TabIndex = 1;
            this.btnPagePrevious.UseCompatibleTextRendering = true;
            this.btnPagePrevious.UseVisualStyleBackColor = false;
            this.btnPagePrevious.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // btnPageNext
            // 
            this.btnPageNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPageNext.BackColor = System.Drawing.Color.Transparent;
            this.btnPageNext.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.FlatNormal;
            this.btnPageNext.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnPageNext.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_next_down");
            this.btnPageNext.DrawNarrowImage = null;
            this.btnPageNext.DrawNarrowText = null;
            this.btnPageNext.DrawRightCircle = false;
            this.btnPageNext.DrawRightCircleText = null;
            this.btnPageNext.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyImage;
            this.btnPageNext.EnableMouse = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_next_false");
            this.btnPageNext.IsShowToolText = true;
            this.btnPageNext.IsToolText = "下一页";
            this.btnPageNext.Location = new System.Drawing.Point(684, 7);
            this.btnPageNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageNext.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_next_hover");
            this.btnPageNext.Name = "btnPageNext";
            this.btnPageNext.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_next_normal");
            this.btnPageNext.Size = new System.Drawing.Size(20, 20);
            this.btnPageNext.TabIndex = 1;
            this.btnPageNext.UseCompatibleTextRendering = true;
            this.btnPageNext.UseVisualStyleBackColor = false;
            this.btnPageNext.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // btnPageFinally
            // 
            this.btnPageFinally.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPageFinally.BackColor = System.Drawing.Color.Transparent;
            this.btnPageFinally.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.FlatNormal;
            this.btnPageFinally.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnPageFinally.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_finally_down");
            this.btnPageFinally.DrawNarrowImage = null;
            this.btnPageFinally.DrawNarrowText = null;
            this.btnPageFinally.DrawRightCircle = false;
            this.btnPageFinally.DrawRightCircleText = null;
            this.btnPageFinally.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyImage;
            this.btnPageFinally.EnableMouse = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_finally_false");
            this.btnPageFinally.IsShowToolText = true;
            this.btnPageFinally.IsToolText = "最后一页";
            this.btnPageFinally.Location = new System.Drawing.Point(704, 7);
            this.btnPageFinally.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageFinally.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_finally_hover");
            this.btnPageFinally.Name = "btnPageFinally";
            this.btnPageFinally.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_page_finally_normal");
            this.btnPageFinally.Size = new System.Drawing.Size(20, 20);
            this.btnPageFinally.TabIndex = 1;
            this.btnPageFinally.UseCompatibleTextRendering = true;
            this.btnPageFinally.UseVisualStyleBackColor = false;
            this.btnPageFinally.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // labPage
            // 
            this.labPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labPage.AutoSize = true;
            this.labPage.BackColor = System.Drawing.Color.Transparent;
            this.labPage.BorderColor = System.Drawing.Color.White;
            this.labPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPage.Location = new System.Drawing.Point(643, 9);
            this.labPage.Margin = new System.Windows.Forms.Padding(0);
            this.labPage.Name = "labPage";
            this.labPage.Size = new System.Drawing.Size(41, 17);
            this.labPage.TabIndex = 0;
            this.labPage.Text = "10/22";
            this.labPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelR_Top
            // 
            this.panelR_Top.BackColor = System.Drawing.Color.Transparent;
            this.panelR_Top.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelR_Top.Controls.Add(this.labLine_Top);
            this.panelR_Top.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelR_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelR_Top.DownBack = null;
            this.panelR_Top.Location = new System.Drawing.Point(0, 0);
            this.panelR_Top.Margin = new System.Windows.Forms.Padding(0);
            this.panelR_Top.MouseBack = null;
            this.panelR_Top.Name = "panelR_Top";
            this.panelR_Top.NormlBack = null;
            this.panelR_Top.Size = new System.Drawing.Size(739, 36);
            this.panelR_Top.TabIndex = 0;
            // 
            // labLine_Top
            // 
            this.labLine_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.labLine_Top.BorderColor = System.Drawing.Color.White;
            this.labLine_Top.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labLine_Top.Location = new System.Drawing.Point(98, 22);
            this.labLine_Top.Margin = new System.Windows.Forms.Padding(0);
            this.labLine_Top.Name = "labLine_Top";
            this.labLine_Top.Size = new System.Drawing.Size(472, 1);
            this.labLine_Top.TabIndex = 0;
            // 
            // skinPanelC
            // 
            this.skinPanelC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.skinPanelC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanelC.Controls.Add(this.panelC);
            this.skinPanelC.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanelC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanelC.DownBack = null;
            this.skinPanelC.Location = new System.Drawing.Point(106, 0);
            this.skinPanelC.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanelC.MouseBack = null;
            this.skinPanelC.Name = "skinPanelC";
            this.skinPanelC.NormlBack = null;
            this.skinPanelC.Size = new System.Drawing.Size(139, 550);
            this.skinPanelC.TabIndex = 3;
            // 
            // panelC
            // 
            this.panelC.AutoScroll = true;
            this.panelC.BackColor = System.Drawing.Color.Transparent;
            this.panelC.Controls.Add(this.button2);
            this.panelC.Controls.Add(this.button1);
            this.panelC.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelC.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelC.Location = new System.Drawing.Point(0, 0);
            this.panelC.Margin = new System.Windows.Forms.Padding(0);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(146, 550);
            this.panelC.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(0, 0);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(139, 42);
            this.button2.TabIndex = 3;
            this.button2.Text = " 工作地";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_manage_work");
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(0, 42);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(139, 42);
            this.button1.TabIndex = 2;
            this.button1.Text = " 地方地地u...(99+)";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.Arrow = System.Drawing.Color.Black;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.Back = System.Drawing.Color.Transparent;
            this.miniToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.miniToolStrip.BackRadius = 4;
            this.miniToolStrip.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.miniToolStrip.Base = System.Drawing.Color.Transparent;
            this.miniToolStrip.BaseFore = System.Drawing.Color.Black;
            this.miniToolStrip.BaseForeAnamorphosis = false;
            this.miniToolStrip.BaseForeAnamorphosisBorder = 4;
            this.miniToolStrip.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.miniToolStrip.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.miniToolStrip.BaseHoverFore = System.Drawing.Color.Black;
            this.miniToolStrip.BaseItemAnamorphosis = false;
            this.miniToolStrip.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.miniToolStrip.BaseItemBorderShow = true;
            this.miniToolStrip.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("miniToolStrip.BaseItemDown")));
            this.miniToolStrip.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.miniToolStrip.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("miniToolStrip.BaseItemMouse")));
            this.miniToolStrip.BaseItemNorml = null;
            this.miniToolStrip.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.miniToolStrip.BaseItemRadius = 4;
            this.miniToolStrip.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.miniToolStrip.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.miniToolStrip.BindTabControl = null;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.miniToolStrip.Fore = System.Drawing.Color.Black;
            this.miniToolStrip.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.HoverFore = System.Drawing.Color.Black;
            this.miniToolStrip.ItemAnamorphosis = false;
            this.miniToolStrip.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.miniToolStrip.ItemBorderShow = true;
            this.miniToolStrip.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.miniToolStrip.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.miniToolStrip.ItemRadius = 4;
            this.miniToolStrip.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.miniToolStrip.Location = new System.Drawing.Point(0, 0);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Padding = new System.Windows.Forms.Padding(10, 0, 2, 0);
            this.miniToolStrip.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.miniToolStrip.Size = new System.Drawing.Size(290, 43);
            this.miniToolStrip.SkinAllColor = true;
            this.miniToolStrip.TabIndex = 2;
            this.miniToolStrip.TitleAnamorphosis = false;
            this.miniToolStrip.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.miniToolStrip.TitleRadius = 4;
            this.miniToolStrip.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // 撤回ToolStripMenuItem
            // 
            this.撤回ToolStripMenuItem.Name = "撤回ToolStripMenuItem";
            this.撤回ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.撤回ToolStripMenuItem.Text = "撤回";
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 100;
            // 
            // rchFile
            // 
            this.rchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rchFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rchFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchFile.DetectUrls = true;
            this.rchFile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rchFile.HideSelection = false;
            this.rchFile.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rchFile.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rchFile.IsReadOnly = true;
            this.rchFile.Location = new System.Drawing.Point(10, 73);
            this.rchFile.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.rchFile.Name = "rchFile";
            this.rchFile.ReadOnly = true;
            this.rchFile.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rchFile.Size = new System.Drawing.Size(588, 125);
            this.rchFile.TabIndex = 28;
            this.rchFile.Text = "";
            this.rchFile.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            this.rchFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rchFile_MouseDown);
            this.rchFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rchFile_MouseMove);
            // 
            // rchEdit
            // 
            this.rchEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.rchEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchEdit.ContextMenuStrip = this.sCmsRchEdit;
            this.rchEdit.DetectUrls = true;
            this.rchEdit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rchEdit.HideSelection = false;
            this.rchEdit.HiglightColor = RalreRio.ChatRichTextBox.RtfColor.White;
            this.rchEdit.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rchEdit.Location = new System.Drawing.Point(13, 8);
            this.rchEdit.Margin = new System.Windows.Forms.Padding(0);
            this.rchEdit.Name = "rchEdit";
            this.rchEdit.Size = new System.Drawing.Size(268, 40);
            this.rchEdit.TabIndex = SIF_ALL;
            this.rchEdit.Text = "";
            this.rchEdit.TextColor = RalreRio.ChatRichTextBox.RtfColor.Black;
            this.rchEdit.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdit_LinkClicked);
            this.rchEdit.TextChanged += new System.EventHandler(this.rchEdit_TextChanged);
            this.rchEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rchEdit_MouseDown);
            this.rchEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rchEdit_MouseMove);
            this.rchEdit.Resize += new System.EventHandler(this.rchEdit_Resize);
            // 
            // colFileImg
            // 
            this.colFileImg.HeaderText = "";
            this.colFileImg.MinimumWidth = 25;
            this.colFileImg.Name = "colFileImg";
            this.colFileImg.ReadOnly = true;
            this.colFileImg.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFileImg.Width = 25;
            // 
            // colFileName
            // 
            this.colFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colFileName.DefaultCellStyle = dataGridViewCellStyle5;
            this.colFileName.HeaderText = "文件名";
            this.colFileName.MinimumWidth = 100;
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;
            this.colFileName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPersonName
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPersonName.DefaultCellStyle = dataGridViewCellStyle6;
            this.colPersonName.FillWeight = 30F;
            this.colPersonName.HeaderText = "发送人";
            this.colPersonName.MinimumWidth = 80;
            this.colPersonName.Name = "colPersonName";
            this.colPersonName.ReadOnly = true;
            this.colPersonName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPersonName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPersonName.Width = 80;
            // 
            // colFileSize
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colFileSize.DefaultCellStyle = dataGridViewCellStyle7;
            this.colFileSize.FillWeight = 15F;
            this.colFileSize.HeaderText = "文件大小";
            this.colFileSize.MinimumWidth = 75;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.ReadOnly = true;
            this.colFileSize.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFileSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFileSize.Width = 75;
            // 
            // colFileTime
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colFileTime.DefaultCellStyle = dataGridViewCellStyle8;
            this.colFileTime.FillWeight = 20F;
            this.colFileTime.HeaderText = "发送时间";
            this.colFileTime.MinimumWidth = 130;
            this.colFileTime.Name = "colFileTime";
            this.colFileTime.ReadOnly = true;
            this.colFileTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFileTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFileTime.Width = 130;
            // 
            // colGuid
            // 
            this.colGuid.HeaderText = "id";
            this.colGuid.Name = "colGuid";
            this.colGuid.ReadOnly = true;
            this.colGuid.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colGuid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGuid.Visible = false;
            this.colGuid.Width = 10;
            // 
            // frmMsgView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 615);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new System.Drawing.Size(700, 288);
            this.Name = "frmMsgView";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息管理器";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMsgView_FormClosed);
            this.Load += new System.EventHandler(this.frmMsgView_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelSelTime.ResumeLayout(false);
            this.panelSelTime.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.tlpBottom.ResumeLayout(false);
            this.panelL.ResumeLayout(false);
            this.panelR.ResumeLayout(false);
            this.panelMsg.ResumeLayout(false);
            this.panelSearch_File.ResumeLayout(false);
            this.tlpSearch_File.ResumeLayout(false);
            this.tlpSearch_File.PerformLayout();
            this.ToolStripSearch_File.ResumeLayout(false);
            this.ToolStripSearch_File.PerformLayout();
            this.panelSearch_Sys.ResumeLayout(false);
            this.tlpSearch_Sys.ResumeLayout(false);
            this.ToolStripSearch_Sys.ResumeLayout(false);
            this.ToolStripSearch_Sys.PerformLayout();
            this.panelSearch_Group.ResumeLayout(false);
            this.tlpSearch_Group.ResumeLayout(false);
            this.tlpSearch_Group.PerformLayout();
            this.ToolStripSearch_Group.ResumeLayout(false);
            this.ToolStripSearch_Group.PerformLayout();
            this.panelSearch_P2P.ResumeLayout(false);
            this.tlpSearch_P2P.ResumeLayout(false);
            this.tlpSearch_P2P.PerformLayout();
            this.ToolStripSearch_P2P.ResumeLayout(false);
            this.ToolStripSearch_P2P.PerformLayout();
            this.tlpFile.ResumeLayout(false);
            this.flpDataGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFile)).EndInit();
            this.sCmsRchEdit.ResumeLayout(false);
            this.ToolStripSearch_Page.ResumeLayout(false);
            this.ToolStripSearch_Page.PerformLayout();
            this.panelPage.ResumeLayout(false);
            this.tlpPage.ResumeLayout(false);
            this.tlpPage.PerformLayout();
            this.panelR_Top.ResumeLayout(false);
            this.skinPanelC.ResumeLayout(false);
            this.panelC.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IMPP.UI.SkinControl.SkinPanel panelTop;
        private IMPP.UI.SkinControl.SkinPanel panelSelTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private IMPP.UI.SkinControl.SkinLabel label1;
        private IMPP.UI.SkinControl.SkinLabel label2;
        private IMPP.UI.SkinControl.SkinComboBox coboxState;
        private IMPP.UI.SkinControl.SkinLabel labShow;
        private IMPP.UI.SkinControl.SkinPanel panelBottom;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private IMPP.UI.SkinControl.SkinPanel panelL;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.Button btnSys;
        private System.Windows.Forms.Button btnTempGroup;
        private System.Windows.Forms.Button btnWorkGroup;
        private System.Windows.Forms.Button btnP2P;
        private IMPP.UI.SkinControl.SkinPanel panelR;
        private IMPP.UI.SkinControl.SkinPanel panelMsg;
        private IMPP.UI.SkinControl.SkinPanel panelSearch_File;
        private System.Windows.Forms.TableLayoutPanel tlpSearch_File;
        private IMPP.UI.SkinControl.SkinLabel labPerson_File;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtPerson_File;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtCaption_File;
        private IMPP.UI.SkinControl.SkinLabel labFileName;
        private IMPP.UI.SkinControl.SkinToolStrip ToolStripSearch_File;
        private System.Windows.Forms.ToolStripButton btnSearch_File;
        private System.Windows.Forms.ToolStripButton btnClear_File;
        private System.Windows.Forms.ToolStripButton btnDel_File;
        private System.Windows.Forms.ToolStripButton btnRefresh_File;
        private IMPP.UI.SkinControl.SkinPanel panelSearch_Sys;
        private System.Windows.Forms.TableLayoutPanel tlpSearch_Sys;
        private IMPP.UI.SkinControl.SkinToolStrip ToolStripSearch_Sys;
        private System.Windows.Forms.ToolStripButton btnDel_Sys;
        private System.Windows.Forms.ToolStripButton btnRefresh_Sys;
        private IMPP.UI.SkinControl.SkinPanel panelSearch_Group;
        private System.Windows.Forms.TableLayoutPanel tlpSearch_Group;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtCaption_Group;
        private IMPP.UI.SkinControl.SkinLabel labCaption_Group;
        private IMPP.UI.SkinControl.SkinToolStrip ToolStripSearch_Group;
        private System.Windows.Forms.ToolStripButton btnSearch_Group;
        private System.Windows.Forms.ToolStripButton btnClear_Group;
        private System.Windows.Forms.ToolStripButton btnTalk_Group;
        private System.Windows.Forms.ToolStripButton btnDel_Group;
        private System.Windows.Forms.ToolStripButton btnRefresh_Group;
        private IMPP.UI.SkinControl.SkinPanel panelSearch_P2P;
        private System.Windows.Forms.TableLayoutPanel tlpSearch_P2P;
        private IMPP.UI.SkinControl.SkinLabel labPerson_P2P;
        private IMPP.UI.SkinControl.SkinToolStrip ToolStripSearch_P2P;
        private System.Windows.Forms.ToolStripButton btnTalk_P2P;
        private System.Windows.Forms.ToolStripButton btnDel_P2P;
        private System.Windows.Forms.ToolStripButton btnRefresh_P2P;
        private System.Windows.Forms.ToolStripButton btnSearch_P2P;
        private System.Windows.Forms.ToolStripButton btnClear_P2P;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtPerson_P2P;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtCaption_P2P;
        private IMPP.UI.SkinControl.SkinLabel labCaption_P2P;
        private System.Windows.Forms.TableLayoutPanel tlpFile;
        private IMPP.UI.SkinControl.SkinLabel labFile_Line;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel flpDataGrid;
        private IMPP.UI.SkinControl.SkinDataGridView dgvFile;
        private IMPP.UI.SkinControl.SkinPanel panelC__;
        private IMPP.UI.SkinControl.SkinContextMenuStrip sCmsRchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemCls;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemBack;
        private IMPP.UI.SkinControl.SkinToolStrip ToolStripSearch_Page;
        private System.Windows.Forms.ToolStripButton btnPageFinally__;
        private System.Windows.Forms.ToolStripButton btnPageNext__;
        private System.Windows.Forms.ToolStripLabel labRecordCount__;
        private System.Windows.Forms.ToolStripLabel labPage__;
        private System.Windows.Forms.ToolStripButton btnPagePrevious__;
        private System.Windows.Forms.ToolStripButton btnPageFirst__;
        private IMPP.UI.SkinControl.SkinPanel panelPage;
        private IMPP.UI.SkinControl.SkinLabel labLine_Bottom;
        private System.Windows.Forms.TableLayoutPanel tlpPage;
        private IMPP.UI.SkinControl.SkinLabel labRecordCount;
        private IMPP.UI.SkinControl.SkinButton btnPageFirst;
        private IMPP.UI.SkinControl.SkinButton btnPagePrevious;
        private IMPP.UI.SkinControl.SkinButton btnPageNext;
        private IMPP.UI.SkinControl.SkinButton btnPageFinally;
        private IMPP.UI.SkinControl.SkinLabel labPage;
        private IMPP.UI.SkinControl.SkinPanel panelR_Top;
        private IMPP.UI.SkinControl.SkinLabel labLine_Top;
        private IMPP.UI.SkinControl.SkinPanel skinPanelC;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel panelC;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private IMPP.UI.SkinControl.SkinToolStrip miniToolStrip;
        private System.Windows.Forms.ToolStripMenuItem 撤回ToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTipInfo;
        private RalreRio.ChatRichTextBox rchFile;
        private RalreRio.ChatRichTextBox rchEdit;
        private System.Windows.Forms.DataGridViewImageColumn colFileImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPersonName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGuid;
    }
}
