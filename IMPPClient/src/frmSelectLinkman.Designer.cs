using IMPP.Client.control;
namespace IMPP.Client
{
    partial class frmSelectLinkman
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectLinkman));
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("节点0");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("节点1");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("节点2");
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("节点3");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("节点4");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("节点5");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("节点6");
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("节点7");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("节点8");
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("节点9");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("节点10");
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode("节点11");
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode("节点12");
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("节点13");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode("节点14");
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode("节点15");
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("节点17");
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel17 = new IMPP.UI.SkinControl.SkinPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSelectedQuick = new IMPP.UI.SkinControl.SkinLabel();
            this.btnDeleteAllQuick = new IMPP.UI.SkinControl.SkinButton();
            this.txtSearchQuick = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.btnDeleteQuick = new IMPP.UI.SkinControl.SkinButton();
            this.btnAddQuick = new IMPP.UI.SkinControl.SkinButton();
            this.picLoadQuick = new System.Windows.Forms.PictureBox();
            this.panel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel11 = new IMPP.UI.SkinControl.SkinPanel();
            this.treeSelectQuick = new IMPP.UI.SkinControl.SkinTreeView();
            this.panel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel10 = new IMPP.UI.SkinControl.SkinPanel();
            this.treeDepartQuick = new IMPP.UI.SkinControl.SkinTreeView();
            this.skinCmbDepartMent = new IMPP.UI.SkinControl.SkinComboBox();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.btnCancel = new IMPP.UI.SkinControl.SkinButton();
            this.btnOK = new IMPP.UI.SkinControl.SkinButton();
            this.tabPageQuick = new System.Windows.Forms.TabPage();
            this.tabPageCommon = new System.Windows.Forms.TabPage();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel18 = new IMPP.UI.SkinControl.SkinPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSelectedCommon = new IMPP.UI.SkinControl.SkinLabel();
            this.btnDeleteAllCommon = new IMPP.UI.SkinControl.SkinButton();
            this.btnAddCommon = new IMPP.UI.SkinControl.SkinButton();
            this.btnDeleteCommon = new IMPP.UI.SkinControl.SkinButton();
            this.picLoadCommon = new System.Windows.Forms.PictureBox();
            this.skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel12 = new IMPP.UI.SkinControl.SkinPanel();
            this.treeSelectCommon = new IMPP.UI.SkinControl.SkinTreeView();
            this.skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel13 = new IMPP.UI.SkinControl.SkinPanel();
            this.treeDepartCommon = new IMPP.UI.SkinControl.SkinTreeView();
            this.tctlContacts = new IMPP.UI.SkinControl.SkinTabControl();
            this.tabPageOrganization = new System.Windows.Forms.TabPage();
            this.skinPanel6 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel16 = new IMPP.UI.SkinControl.SkinPanel();
            this.lblSelectedOrganization = new IMPP.UI.SkinControl.SkinLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnDeleteAllOrganization = new IMPP.UI.SkinControl.SkinButton();
            this.btnDeleteOrganization = new IMPP.UI.SkinControl.SkinButton();
            this.btnAddOrganization = new IMPP.UI.SkinControl.SkinButton();
            this.picLoadOrganization = new System.Windows.Forms.PictureBox();
            this.skinPanel7 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel14 = new IMPP.UI.SkinControl.SkinPanel();
            this.treeSelectOrganization = new IMPP.Client.control.UCDepartment();
            this.skinPanel8 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel15 = new IMPP.UI.SkinControl.SkinPanel();
            this.treeDepartOrganization = new IMPP.Client.control.UCDepartment();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel9 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel1.SuspendLayout();
            this.skinPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadQuick)).BeginInit();
            this.panel2.SuspendLayout();
            this.skinPanel11.SuspendLayout();
            this.panel1.SuspendLayout();
            this.skinPanel10.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.tabPageQuick.SuspendLayout();
            this.tabPageCommon.SuspendLayout();
            this.skinPanel3.SuspendLayout();
            this.skinPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadCommon)).BeginInit();
            this.skinPanel4.SuspendLayout();
            this.skinPanel12.SuspendLayout();
            this.skinPanel5.SuspendLayout();
            this.skinPanel13.SuspendLayout();
            this.tctlContacts.SuspendLayout();
            this.tabPageOrganization.SuspendLayout();
            this.skinPanel6.SuspendLayout();
            this.skinPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadOrganization)).BeginInit();
            this.skinPanel7.SuspendLayout();
            this.skinPanel14.SuspendLayout();
            this.skinPanel8.SuspendLayout();
            this.skinPanel15.SuspendLayout();
            this.skinPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.skinPanel17);
            this.skinPanel1.Controls.Add(this.btnDeleteAllQuick);
            this.skinPanel1.Controls.Add(this.txtSearchQuick);
            this.skinPanel1.Controls.Add(this.btnDeleteQuick);
            this.skinPanel1.Controls.Add(this.btnAddQuick);
            this.skinPanel1.Controls.Add(this.picLoadQuick);
            this.skinPanel1.Controls.Add(this.panel2);
            this.skinPanel1.Controls.Add(this.panel1);
            this.skinPanel1.Controls.Add(this.skinCmbDepartMent);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(484, 344);
            this.skinPanel1.TabIndex = 18;
            this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
            // 
            // skinPanel17
            // 
            this.skinPanel17.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel17.Controls.Add(this.label2);
            this.skinPanel17.Controls.Add(this.lblSelectedQuick);
            this.skinPanel17.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel17.DownBack = null;
            this.skinPanel17.Location = new System.Drawing.Point(0, 0);
            this.skinPanel17.MouseBack = null;
            this.skinPanel17.Name = "skinPanel17";
            this.skinPanel17.NormlBack = null;
            this.skinPanel17.Padding = new System.Windows.Forms.Padding(7, 8, 5, 0);
            this.skinPanel17.Size = new System.Drawing.Size(484, 29);
            this.skinPanel17.TabIndex = 37;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label2.Location = new System.Drawing.Point(7, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "键入条件选择联系人";
            // 
            // lblSelectedQuick
            // 
            this.lblSelectedQuick.AutoSize = true;
            this.lblSelectedQuick.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedQuick.BorderColor = System.Drawing.Color.White;
            this.lblSelectedQuick.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSelectedQuick.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectedQuick.Location = new System.Drawing.Point(479, 8);
            this.lblSelectedQuick.Name = "lblSelectedQuick";
            this.lblSelectedQuick.Size = new System.Drawing.Size(0, 17);
            this.lblSelectedQuick.TabIndex = 36;
            // 
            // btnDeleteAllQuick
            // 
            this.btnDeleteAllQuick.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteAllQuick.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDeleteAllQuick.DownBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllQuick.DownBack")));
            this.btnDeleteAllQuick.DrawNarrowImage = null;
            this.btnDeleteAllQuick.DrawNarrowText = null;
            this.btnDeleteAllQuick.DrawRightCircle = false;
            this.btnDeleteAllQuick.DrawRightCircleText = null;
            this.btnDeleteAllQuick.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDeleteAllQuick.EnableMouse = null;
            this.btnDeleteAllQuick.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteAllQuick.IsShowToolText = false;
            this.btnDeleteAllQuick.IsToolText = null;
            this.btnDeleteAllQuick.Location = new System.Drawing.Point(245, 201);
            this.btnDeleteAllQuick.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllQuick.MouseBack")));
            this.btnDeleteAllQuick.Name = "btnDeleteAllQuick";
            this.btnDeleteAllQuick.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllQuick.NormlBack")));
            this.btnDeleteAllQuick.Size = new System.Drawing.Size(70, 26);
            this.btnDeleteAllQuick.TabIndex = 35;
            this.btnDeleteAllQuick.Text = "清空已选";
            this.btnDeleteAllQuick.UseCompatibleTextRendering = true;
            this.btnDeleteAllQuick.UseVisualStyleBackColor = false;
            this.btnDeleteAllQuick.Click += new System.EventHandler(this.btnDeleteAllQuick_Click);
            // 
            // txtSearchQuick
            // 
            this.txtSearchQuick.BackColor = System.Drawing.Color.White;
            this.txtSearchQuick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearchQuick.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchQuick.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.txtSearchQuick.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtSearchQuick.Location = new System.Drawing.Point(157, 33);
            this.txtSearchQuick.Name = "txtSearchQuick";
            this.txtSearchQuick.Size = new System.Drawing.Size(80, 23);
            this.txtSearchQuick.TabIndex = 34;
            this.txtSearchQuick.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.txtSearchQuick.WaterText = "";
            this.txtSearchQuick.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // btnDeleteQuick
            // 
            this.btnDeleteQuick.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteQuick.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDeleteQuick.DownBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteQuick.DownBack")));
            this.btnDeleteQuick.DrawNarrowImage = null;
            this.btnDeleteQuick.DrawNarrowText = null;
            this.btnDeleteQuick.DrawRightCircle = false;
            this.btnDeleteQuick.DrawRightCircleText = null;
            this.btnDeleteQuick.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDeleteQuick.EnableMouse = null;
            this.btnDeleteQuick.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteQuick.IsShowToolText = false;
            this.btnDeleteQuick.IsToolText = null;
            this.btnDeleteQuick.Location = new System.Drawing.Point(245, 166);
            this.btnDeleteQuick.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteQuick.MouseBack")));
            this.btnDeleteQuick.Name = "btnDeleteQuick";
            this.btnDeleteQuick.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteQuick.NormlBack")));
            this.btnDeleteQuick.Size = new System.Drawing.Size(70, 26);
            this.btnDeleteQuick.TabIndex = 32;
            this.btnDeleteQuick.Text = "<< 删除";
            this.btnDeleteQuick.UseCompatibleTextRendering = true;
            this.btnDeleteQuick.UseVisualStyleBackColor = false;
            this.btnDeleteQuick.Click += new System.EventHandler(this.btnDeleteQuick_Click);
            // 
            // btnAddQuick
            // 
            this.btnAddQuick.BackColor = System.Drawing.Color.Transparent;
            this.btnAddQuick.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAddQuick.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAddQuick.DownBack")));
            this.btnAddQuick.DrawNarrowImage = null;
            this.btnAddQuick.DrawNarrowText = null;
            this.btnAddQuick.DrawRightCircle = false;
            this.btnAddQuick.DrawRightCircleText = null;
            this.btnAddQuick.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnAddQuick.EnableMouse = null;
            this.btnAddQuick.ForeColor = System.Drawing.Color.Black;
            this.btnAddQuick.IsShowToolText = false;
            this.btnAddQuick.IsToolText = null;
            this.btnAddQuick.Location = new System.Drawing.Point(245, 131);
            this.btnAddQuick.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAddQuick.MouseBack")));
            this.btnAddQuick.Name = "btnAddQuick";
            this.btnAddQuick.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAddQuick.NormlBack")));
            this.btnAddQuick.Size = new System.Drawing.Size(70, 26);
            this.btnAddQuick.TabIndex = 31;
            this.btnAddQuick.Text = "添加 >>";
            this.btnAddQuick.UseCompatibleTextRendering = true;
            this.btnAddQuick.UseVisualStyleBackColor = false;
            this.btnAddQuick.Click += new System.EventHandler(this.btnAddQuick_Click);
            // 
            // picLoadQuick
            // 
            this.picLoadQuick.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.picLoadQuick.Location = new System.Drawing.Point(243, 30);
            this.picLoadQuick.Name = "picLoadQuick";
            this.picLoadQuick.Size = new System.Drawing.Size(24, 24);
            this.picLoadQuick.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoadQuick.TabIndex = 30;
            this.picLoadQuick.TabStop = false;
            this.picLoadQuick.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel2.Controls.Add(this.skinPanel11);
            this.panel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panel2.DownBack = null;
            this.panel2.Location = new System.Drawing.Point(321, 34);
            this.panel2.MouseBack = null;
            this.panel2.Name = "panel2";
            this.panel2.NormlBack = null;
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new System.Drawing.Size(153, 305);
            this.panel2.TabIndex = 29;
            // 
            // skinPanel11
            // 
            this.skinPanel11.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel11.Controls.Add(this.treeSelectQuick);
            this.skinPanel11.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel11.DownBack = null;
            this.skinPanel11.Location = new System.Drawing.Point(1, 1);
            this.skinPanel11.MouseBack = null;
            this.skinPanel11.Name = "skinPanel11";
            this.skinPanel11.NormlBack = null;
            this.skinPanel11.Size = new System.Drawing.Size(151, 303);
            this.skinPanel11.TabIndex = 16;
            // 
            // treeSelectQuick
            // 
            this.treeSelectQuick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.treeSelectQuick.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeSelectQuick.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeSelectQuick.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.treeSelectQuick.ItemHeight = 26;
            this.treeSelectQuick.Location = new System.Drawing.Point(0, 0);
            this.treeSelectQuick.Name = "treeSelectQuick";
            this.treeSelectQuick.ShowLines = false;
            this.treeSelectQuick.ShowNodeToolTips = true;
            this.treeSelectQuick.ShowPlusMinus = false;
            this.treeSelectQuick.Size = new System.Drawing.Size(158, 303);
            this.treeSelectQuick.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel1.Controls.Add(this.skinPanel10);
            this.panel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panel1.DownBack = null;
            this.panel1.Location = new System.Drawing.Point(10, 65);
            this.panel1.MouseBack = null;
            this.panel1.Name = "panel1";
            this.panel1.NormlBack = null;
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(229, 275);
            this.panel1.TabIndex = 28;
            // 
            // skinPanel10
            // 
            this.skinPanel10.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel10.Controls.Add(this.treeDepartQuick);
            this.skinPanel10.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel10.DownBack = null;
            this.skinPanel10.Location = new System.Drawing.Point(1, 1);
            this.skinPanel10.MouseBack = null;
            this.skinPanel10.Name = "skinPanel10";
            this.skinPanel10.NormlBack = null;
            this.skinPanel10.Size = new System.Drawing.Size(227, 273);
            this.skinPanel10.TabIndex = 18;
            // 
            // treeDepartQuick
            // 
            this.treeDepartQuick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.treeDepartQuick.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeDepartQuick.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeDepartQuick.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.treeDepartQuick.ItemHeight = 26;
            this.treeDepartQuick.Location = new System.Drawing.Point(0, 0);
            this.treeDepartQuick.Name = "treeDepartQuick";
            this.treeDepartQuick.ShowLines = false;
            this.treeDepartQuick.ShowNodeToolTips = true;
            this.treeDepartQuick.ShowPlusMinus = false;
            this.treeDepartQuick.Size = new System.Drawing.Size(234, 273);
            this.treeDepartQuick.TabIndex = 0;
            // 
            // skinCmbDepartMent
            // 
            this.skinCmbDepartMent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.skinCmbDepartMent.DropDownWidth = 227;
            this.skinCmbDepartMent.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinCmbDepartMent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinCmbDepartMent.FormattingEnabled = true;
            this.skinCmbDepartMent.Location = new System.Drawing.Point(10, 33);
            this.skinCmbDepartMent.Name = "skinCmbDepartMent";
            this.skinCmbDepartMent.Size = new System.Drawing.Size(139, 24);
            this.skinCmbDepartMent.TabIndex = 25;
            this.skinCmbDepartMent.WaterText = "";
            this.skinCmbDepartMent.SelectedIndexChanged += new System.EventHandler(this.skinCmbDepartMent_SelectedIndexChanged);
            this.skinCmbDepartMent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinCmbDepartMent_KeyPress);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.btnCancel);
            this.skinPanel2.Controls.Add(this.btnOK);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(1, 401);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(484, 42);
            this.skinPanel2.TabIndex = 19;
            this.skinPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel2_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnCancel.DownBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.DownBack")));
            this.btnCancel.DrawNarrowImage = null;
            this.btnCancel.DrawNarrowText = null;
            this.btnCancel.DrawRightCircle = false;
            this.btnCancel.DrawRightCircleText = null;
            this.btnCancel.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnCancel.EnableMouse = null;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.IsShowToolText = false;
            this.btnCancel.IsToolText = null;
            this.btnCancel.Location = new System.Drawing.Point(404, 6);
            this.btnCancel.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.MouseBack")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.NormlBack")));
            this.btnCancel.Size = new System.Drawing.Size(70, 26);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = ((System.Drawing.Image)(resources.GetObject("btnOK.DownBack")));
            this.btnOK.DrawNarrowImage = null;
            this.btnOK.DrawNarrowText = null;
            this.btnOK.DrawRightCircle = false;
            this.btnOK.DrawRightCircleText = null;
            this.btnOK.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnOK.EnableMouse = null;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.IsShowToolText = false;
            this.btnOK.IsToolText = null;
            this.btnOK.Location = new System.Drawing.Point(323, 6);
            this.btnOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnOK.MouseBack")));
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnOK.NormlBack")));
            this.btnOK.Size = new System.Drawing.Size(70, 26);
            this.btnOK.TabIndex = 31;
            this.btnOK.Text = "确定";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabPageQuick
            // 
            this.tabPageQuick.Controls.Add(this.skinPanel1);
            this.tabPageQuick.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabPageQuick.Location = new System.Drawing.Point(0, 28);
            this.tabPageQuick.Name = "tabPageQuick";
            this.tabPageQuick.Size = new System.Drawing.Size(484, 344);
            this.tabPageQuick.TabIndex = 1;
            this.tabPageQuick.Text = "快速查询";
            this.tabPageQuick.UseVisualStyleBackColor = true;
            // 
            // tabPageCommon
            // 
            this.tabPageCommon.Controls.Add(this.skinPanel3);
            this.tabPageCommon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabPageCommon.ImageKey = "tabControl_Common_Default.png.png";
            this.tabPageCommon.Location = new System.Drawing.Point(0, 28);
            this.tabPageCommon.Name = "tabPageCommon";
            this.tabPageCommon.Size = new System.Drawing.Size(484, 344);
            this.tabPageCommon.TabIndex = 0;
            this.tabPageCommon.Text = "常用联系人";
            this.tabPageCommon.UseVisualStyleBackColor = true;
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel3.Controls.Add(this.skinPanel18);
            this.skinPanel3.Controls.Add(this.btnDeleteAllCommon);
            this.skinPanel3.Controls.Add(this.btnAddCommon);
            this.skinPanel3.Controls.Add(this.btnDeleteCommon);
            this.skinPanel3.Controls.Add(this.picLoadCommon);
            this.skinPanel3.Controls.Add(this.skinPanel4);
            this.skinPanel3.Controls.Add(this.skinPanel5);
            this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel3.DownBack = ((System.Drawing.Image)(resources.GetObject("skinPanel3.DownBack")));
            this.skinPanel3.Location = new System.Drawing.Point(0, 0);
            this.skinPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.Size = new System.Drawing.Size(484, 344);
            this.skinPanel3.TabIndex = 19;
            this.skinPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel3_MouseDown);
            // 
            // skinPanel18
            // 
            this.skinPanel18.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel18.Controls.Add(this.label4);
            this.skinPanel18.Controls.Add(this.lblSelectedCommon);
            this.skinPanel18.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel18.DownBack = null;
            this.skinPanel18.Location = new System.Drawing.Point(0, 0);
            this.skinPanel18.MouseBack = null;
            this.skinPanel18.Name = "skinPanel18";
            this.skinPanel18.NormlBack = null;
            this.skinPanel18.Padding = new System.Windows.Forms.Padding(7, 8, 5, 0);
            this.skinPanel18.Size = new System.Drawing.Size(484, 29);
            this.skinPanel18.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label4.Location = new System.Drawing.Point(7, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 17);
            this.label4.TabIndex = 19;
            this.label4.Text = "从列表中选择联系人";
            // 
            // lblSelectedCommon
            // 
            this.lblSelectedCommon.AutoSize = true;
            this.lblSelectedCommon.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedCommon.BorderColor = System.Drawing.Color.White;
            this.lblSelectedCommon.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSelectedCommon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectedCommon.Location = new System.Drawing.Point(479, 8);
            this.lblSelectedCommon.Name = "lblSelectedCommon";
            this.lblSelectedCommon.Size = new System.Drawing.Size(0, 17);
            this.lblSelectedCommon.TabIndex = 34;
            // 
            // btnDeleteAllCommon
            // 
            this.btnDeleteAllCommon.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteAllCommon.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDeleteAllCommon.DownBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllCommon.DownBack")));
            this.btnDeleteAllCommon.DrawNarrowImage = null;
            this.btnDeleteAllCommon.DrawNarrowText = null;
            this.btnDeleteAllCommon.DrawRightCircle = false;
            this.btnDeleteAllCommon.DrawRightCircleText = null;
            this.btnDeleteAllCommon.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDeleteAllCommon.EnableMouse = null;
            this.btnDeleteAllCommon.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteAllCommon.IsShowToolText = false;
            this.btnDeleteAllCommon.IsToolText = null;
            this.btnDeleteAllCommon.Location = new System.Drawing.Point(245, 201);
            this.btnDeleteAllCommon.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllCommon.MouseBack")));
            this.btnDeleteAllCommon.Name = "btnDeleteAllCommon";
            this.btnDeleteAllCommon.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllCommon.NormlBack")));
            this.btnDeleteAllCommon.Size = new System.Drawing.Size(70, 26);
            this.btnDeleteAllCommon.TabIndex = 33;
            this.btnDeleteAllCommon.Text = "清空已选";
            this.btnDeleteAllCommon.UseCompatibleTextRendering = true;
            this.btnDeleteAllCommon.UseVisualStyleBackColor = false;
            this.btnDeleteAllCommon.Click += new System.EventHandler(this.btnDeleteAllCommon_Click);
            // 
            // btnAddCommon
            // 
            this.btnAddCommon.BackColor = System.Drawing.Color.Transparent;
            this.btnAddCommon.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAddCommon.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAddCommon.DownBack")));
            this.btnAddCommon.DrawNarrowImage = null;
            this.btnAddCommon.DrawNarrowText = null;
            this.btnAddCommon.DrawRightCircle = false;
            this.btnAddCommon.DrawRightCircleText = null;
            this.btnAddCommon.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnAddCommon.EnableMouse = null;
            this.btnAddCommon.ForeColor = System.Drawing.Color.Black;
            this.btnAddCommon.IsShowToolText = false;
            this.btnAddCommon.IsToolText = null;
            this.btnAddCommon.Location = new System.Drawing.Point(245, 131);
            this.btnAddCommon.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAddCommon.MouseBack")));
            this.btnAddCommon.Name = "btnAddCommon";
            this.btnAddCommon.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAddCommon.NormlBack")));
            this.btnAddCommon.Size = new System.Drawing.Size(70, 26);
            this.btnAddCommon.TabIndex = 32;
            this.btnAddCommon.Text = "添加 >>";
            this.btnAddCommon.UseCompatibleTextRendering = true;
            this.btnAddCommon.UseVisualStyleBackColor = false;
            this.btnAddCommon.Click += new System.EventHandler(this.btnAddCommon_Click);
            // 
            // btnDeleteCommon
            // 
            this.btnDeleteCommon.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteCommon.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDeleteCommon.DownBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteCommon.DownBack")));
            this.btnDeleteCommon.DrawNarrowImage = null;
            this.btnDeleteCommon.DrawNarrowText = null;
            this.btnDeleteCommon.DrawRightCircle = false;
            this.btnDeleteCommon.DrawRightCircleText = null;
            this.btnDeleteCommon.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDeleteCommon.EnableMouse = null;
            this.btnDeleteCommon.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteCommon.IsShowToolText = false;
            this.btnDeleteCommon.IsToolText = null;
            this.btnDeleteCommon.Location = new System.Drawing.Point(245, 166);
            this.btnDeleteCommon.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteCommon.MouseBack")));
            this.btnDeleteCommon.Name = "btnDeleteCommon";
            this.btnDeleteCommon.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteCommon.NormlBack")));
            this.btnDeleteCommon.Size = new System.Drawing.Size(70, 26);
            this.btnDeleteCommon.TabIndex = 31;
            this.btnDeleteCommon.Text = "<< 删除";
            this.btnDeleteCommon.UseCompatibleTextRendering = true;
            this.btnDeleteCommon.UseVisualStyleBackColor = false;
            this.btnDeleteCommon.Click += new System.EventHandler(this.btnDeleteCommon_Click);
            // 
            // picLoadCommon
            // 
            this.picLoadCommon.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.picLoadCommon.Location = new System.Drawing.Point(243, 30);
            this.picLoadCommon.Name = "picLoadCommon";
            this.picLoadCommon.Size = new System.Drawing.Size(24, 24);
            this.picLoadCommon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoadCommon.TabIndex = 30;
            this.picLoadCommon.TabStop = false;
            this.picLoadCommon.Visible = false;
            // 
            // skinPanel4
            // 
            this.skinPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel4.Controls.Add(this.skinPanel12);
            this.skinPanel4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel4.DownBack = null;
            this.skinPanel4.Location = new System.Drawing.Point(321, 34);
            this.skinPanel4.MouseBack = null;
            this.skinPanel4.Name = "skinPanel4";
            this.skinPanel4.NormlBack = null;
            this.skinPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.skinPanel4.Size = new System.Drawing.Size(153, 305);
            this.skinPanel4.TabIndex = 29;
            // 
            // skinPanel12
            // 
            this.skinPanel12.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel12.Controls.Add(this.treeSelectCommon);
            this.skinPanel12.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel12.DownBack = null;
            this.skinPanel12.Location = new System.Drawing.Point(1, 1);
            this.skinPanel12.MouseBack = null;
            this.skinPanel12.Name = "skinPanel12";
            this.skinPanel12.NormlBack = null;
            this.skinPanel12.Size = new System.Drawing.Size(151, 303);
            this.skinPanel12.TabIndex = 34;
            // 
            // treeSelectCommon
            // 
            this.treeSelectCommon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.treeSelectCommon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeSelectCommon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeSelectCommon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.treeSelectCommon.ItemHeight = 26;
            this.treeSelectCommon.Location = new System.Drawing.Point(0, 0);
            this.treeSelectCommon.Name = "treeSelectCommon";
            this.treeSelectCommon.ShowLines = false;
            this.treeSelectCommon.ShowNodeToolTips = true;
            this.treeSelectCommon.ShowPlusMinus = false;
            this.treeSelectCommon.Size = new System.Drawing.Size(158, 303);
            this.treeSelectCommon.TabIndex = 0;
            // 
            // skinPanel5
            // 
            this.skinPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel5.Controls.Add(this.skinPanel13);
            this.skinPanel5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel5.DownBack = null;
            this.skinPanel5.Location = new System.Drawing.Point(10, 34);
            this.skinPanel5.MouseBack = null;
            this.skinPanel5.Name = "skinPanel5";
            this.skinPanel5.NormlBack = null;
            this.skinPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.skinPanel5.Size = new System.Drawing.Size(229, 305);
            this.skinPanel5.TabIndex = 28;
            // 
            // skinPanel13
            // 
            this.skinPanel13.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel13.Controls.Add(this.treeDepartCommon);
            this.skinPanel13.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel13.DownBack = null;
            this.skinPanel13.Location = new System.Drawing.Point(1, 1);
            this.skinPanel13.MouseBack = null;
            this.skinPanel13.Name = "skinPanel13";
            this.skinPanel13.NormlBack = null;
            this.skinPanel13.Size = new System.Drawing.Size(227, 303);
            this.skinPanel13.TabIndex = 0;
            // 
            // treeDepartCommon
            // 
            this.treeDepartCommon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.treeDepartCommon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeDepartCommon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeDepartCommon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.treeDepartCommon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.treeDepartCommon.ItemHeight = 26;
            this.treeDepartCommon.Location = new System.Drawing.Point(0, 0);
            this.treeDepartCommon.Name = "treeDepartCommon";
            this.treeDepartCommon.RightToLeftLayout = true;
            this.treeDepartCommon.SelectedImageKey = "tree_open_common_folder.png";
            this.treeDepartCommon.ShowLines = false;
            this.treeDepartCommon.ShowNodeToolTips = true;
            this.treeDepartCommon.ShowPlusMinus = false;
            this.treeDepartCommon.Size = new System.Drawing.Size(234, 303);
            this.treeDepartCommon.TabIndex = 2;
            // 
            // tctlContacts
            // 
            this.tctlContacts.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tctlContacts.Controls.Add(this.tabPageCommon);
            this.tctlContacts.Controls.Add(this.tabPageQuick);
            this.tctlContacts.Controls.Add(this.tabPageOrganization);
            this.tctlContacts.Dock = System.Windows.Forms.DockStyle.Left;
            this.tctlContacts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tctlContacts.HeadBack = null;
            this.tctlContacts.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tctlContacts.ItemSize = new System.Drawing.Size(90, 28);
            this.tctlContacts.Location = new System.Drawing.Point(0, 0);
            this.tctlContacts.Name = "tctlContacts";
            this.tctlContacts.PageArrowDown = null;
            this.tctlContacts.PageArrowHover = null;
            this.tctlContacts.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageCloseHover")));
            this.tctlContacts.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageCloseNormal")));
            this.tctlContacts.PageDown = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageDown")));
            this.tctlContacts.PageFontColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(169)))), ((int)(((byte)(233)))));
            this.tctlContacts.PageFontColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tctlContacts.PageHover = null;
            this.tctlContacts.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tctlContacts.PageNorml = null;
            this.tctlContacts.SelectedIndex = 0;
            this.tctlContacts.Size = new System.Drawing.Size(484, 372);
            this.tctlContacts.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tctlContacts.TabIndex = 20;
            this.tctlContacts.SelectedIndexChanged += new System.EventHandler(this.tctlContacts_SelectedIndexChanged);
            // 
            // tabPageOrganization
            // 
            this.tabPageOrganization.Controls.Add(this.skinPanel6);
            this.tabPageOrganization.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabPageOrganization.Location = new System.Drawing.Point(0, 28);
            this.tabPageOrganization.Name = "tabPageOrganization";
            this.tabPageOrganization.Size = new System.Drawing.Size(484, 344);
            this.tabPageOrganization.TabIndex = 2;
            this.tabPageOrganization.Text = "组织架构";
            this.tabPageOrganization.UseVisualStyleBackColor = true;
            // 
            // skinPanel6
            // 
            this.skinPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinPanel6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel6.Controls.Add(this.skinPanel16);
            this.skinPanel6.Controls.Add(this.btnDeleteAllOrganization);
            this.skinPanel6.Controls.Add(this.btnDeleteOrganization);
            this.skinPanel6.Controls.Add(this.btnAddOrganization);
            this.skinPanel6.Controls.Add(this.picLoadOrganization);
            this.skinPanel6.Controls.Add(this.skinPanel7);
            this.skinPanel6.Controls.Add(this.skinPanel8);
            this.skinPanel6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel6.DownBack = null;
            this.skinPanel6.Location = new System.Drawing.Point(0, 0);
            this.skinPanel6.MouseBack = null;
            this.skinPanel6.Name = "skinPanel6";
            this.skinPanel6.NormlBack = null;
            this.skinPanel6.Size = new System.Drawing.Size(484, 344);
            this.skinPanel6.TabIndex = 20;
            this.skinPanel6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel6_MouseDown);
            // 
            // skinPanel16
            // 
            this.skinPanel16.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel16.Controls.Add(this.lblSelectedOrganization);
            this.skinPanel16.Controls.Add(this.label7);
            this.skinPanel16.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel16.DownBack = null;
            this.skinPanel16.Location = new System.Drawing.Point(0, 0);
            this.skinPanel16.MouseBack = null;
            this.skinPanel16.Name = "skinPanel16";
            this.skinPanel16.NormlBack = null;
            this.skinPanel16.Padding = new System.Windows.Forms.Padding(7, 8, 5, 0);
            this.skinPanel16.Size = new System.Drawing.Size(484, 29);
            this.skinPanel16.TabIndex = 36;
            // 
            // lblSelectedOrganization
            // 
            this.lblSelectedOrganization.AutoSize = true;
            this.lblSelectedOrganization.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedOrganization.BorderColor = System.Drawing.Color.White;
            this.lblSelectedOrganization.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSelectedOrganization.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectedOrganization.Location = new System.Drawing.Point(479, 8);
            this.lblSelectedOrganization.Name = "lblSelectedOrganization";
            this.lblSelectedOrganization.Size = new System.Drawing.Size(0, 17);
            this.lblSelectedOrganization.TabIndex = 35;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Left;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label7.Location = new System.Drawing.Point(7, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(116, 17);
            this.label7.TabIndex = 19;
            this.label7.Text = "从列表中选择联系人";
            // 
            // btnDeleteAllOrganization
            // 
            this.btnDeleteAllOrganization.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteAllOrganization.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDeleteAllOrganization.DownBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllOrganization.DownBack")));
            this.btnDeleteAllOrganization.DrawNarrowImage = null;
            this.btnDeleteAllOrganization.DrawNarrowText = null;
            this.btnDeleteAllOrganization.DrawRightCircle = false;
            this.btnDeleteAllOrganization.DrawRightCircleText = null;
            this.btnDeleteAllOrganization.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDeleteAllOrganization.EnableMouse = null;
            this.btnDeleteAllOrganization.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteAllOrganization.IsShowToolText = false;
            this.btnDeleteAllOrganization.IsToolText = null;
            this.btnDeleteAllOrganization.Location = new System.Drawing.Point(245, 201);
            this.btnDeleteAllOrganization.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllOrganization.MouseBack")));
            this.btnDeleteAllOrganization.Name = "btnDeleteAllOrganization";
            this.btnDeleteAllOrganization.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllOrganization.NormlBack")));
            this.btnDeleteAllOrganization.Size = new System.Drawing.Size(70, 26);
            this.btnDeleteAllOrganization.TabIndex = 34;
            this.btnDeleteAllOrganization.Text = "清空已选";
            this.btnDeleteAllOrganization.UseCompatibleTextRendering = true;
            this.btnDeleteAllOrganization.UseVisualStyleBackColor = false;
            this.btnDeleteAllOrganization.Click += new System.EventHandler(this.btnDeleteAllOrganization_Click);
            // 
            // btnDeleteOrganization
            // 
            this.btnDeleteOrganization.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteOrganization.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDeleteOrganization.DownBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteOrganization.DownBack")));
            this.btnDeleteOrganization.DrawNarrowImage = null;
            this.btnDeleteOrganization.DrawNarrowText = null;
            this.btnDeleteOrganization.DrawRightCircle = false;
            this.btnDeleteOrganization.DrawRightCircleText = null;
            this.btnDeleteOrganization.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDeleteOrganization.EnableMouse = null;
            this.btnDeleteOrganization.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteOrganization.IsShowToolText = false;
            this.btnDeleteOrganization.IsToolText = null;
            this.btnDeleteOrganization.Location = new System.Drawing.Point(245, 166);
            this.btnDeleteOrganization.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteOrganization.MouseBack")));
            this.btnDeleteOrganization.Name = "btnDeleteOrganization";
            this.btnDeleteOrganization.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnDeleteOrganization.NormlBack")));
            this.btnDeleteOrganization.Size = new System.Drawing.Size(70, 26);
            this.btnDeleteOrganization.TabIndex = 31;
            this.btnDeleteOrganization.Text = "<< 删除";
            this.btnDeleteOrganization.UseCompatibleTextRendering = true;
            this.btnDeleteOrganization.UseVisualStyleBackColor = false;
            this.btnDeleteOrganization.Click += new System.EventHandler(this.btnDeleteOrganization_Click);
            // 
            // btnAddOrganization
            // 
            this.btnAddOrganization.BackColor = System.Drawing.Color.Transparent;
            this.btnAddOrganization.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAddOrganization.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAddOrganization.DownBack")));
            this.btnAddOrganization.DrawNarrowImage = null;
            this.btnAddOrganization.DrawNarrowText = null;
            this.btnAddOrganization.DrawRightCircle = false;
            this.btnAddOrganization.DrawRightCircleText = null;
            this.btnAddOrganization.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnAddOrganization.EnableMouse = null;
            this.btnAddOrganization.ForeColor = System.Drawing.Color.Black;
            this.btnAddOrganization.IsShowToolText = false;
            this.btnAddOrganization.IsToolText = null;
            this.btnAddOrganization.Location = new System.Drawing.Point(245, 131);
            this.btnAddOrganization.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAddOrganization.MouseBack")));
            this.btnAddOrganization.Name = "btnAddOrganization";
            this.btnAddOrganization.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAddOrganization.NormlBack")));
            this.btnAddOrganization.Size = new System.Drawing.Size(70, 26);
            this.btnAddOrganization.TabIndex = 31;
            this.btnAddOrganization.Text = "添加 >>";
            this.btnAddOrganization.UseCompatibleTextRendering = true;
            this.btnAddOrganization.UseVisualStyleBackColor = false;
            this.btnAddOrganization.Click += new System.EventHandler(this.btnAddOrganization_Click);
            // 
            // picLoadOrganization
            // 
            this.picLoadOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.picLoadOrganization.Location = new System.Drawing.Point(243, 30);
            this.picLoadOrganization.Name = "picLoadOrganization";
            this.picLoadOrganization.Size = new System.Drawing.Size(24, 24);
            this.picLoadOrganization.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoadOrganization.TabIndex = 30;
            this.picLoadOrganization.TabStop = false;
            this.picLoadOrganization.Visible = false;
            // 
            // skinPanel7
            // 
            this.skinPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel7.Controls.Add(this.skinPanel14);
            this.skinPanel7.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel7.DownBack = null;
            this.skinPanel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinPanel7.Location = new System.Drawing.Point(321, 34);
            this.skinPanel7.MouseBack = null;
            this.skinPanel7.Name = "skinPanel7";
            this.skinPanel7.NormlBack = null;
            this.skinPanel7.Padding = new System.Windows.Forms.Padding(1);
            this.skinPanel7.Size = new System.Drawing.Size(153, 305);
            this.skinPanel7.TabIndex = 29;
            // 
            // skinPanel14
            // 
            this.skinPanel14.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel14.Controls.Add(this.treeSelectOrganization);
            this.skinPanel14.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel14.DownBack = null;
            this.skinPanel14.Location = new System.Drawing.Point(1, 1);
            this.skinPanel14.MouseBack = null;
            this.skinPanel14.Name = "skinPanel14";
            this.skinPanel14.NormlBack = null;
            this.skinPanel14.Size = new System.Drawing.Size(151, 303);
            this.skinPanel14.TabIndex = 35;
            // 
            // treeSelectOrganization
            // 
            this.treeSelectOrganization.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.treeSelectOrganization.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeSelectOrganization.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeSelectOrganization.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.treeSelectOrganization.ImageIndex = 0;
            this.treeSelectOrganization.ItemHeight = 26;
            this.treeSelectOrganization.Location = new System.Drawing.Point(0, 0);
            this.treeSelectOrganization.Name = "treeSelectOrganization";
            this.treeSelectOrganization.SelectedImageIndex = 0;
            this.treeSelectOrganization.ShowLines = false;
            this.treeSelectOrganization.ShowNodeToolTips = true;
            this.treeSelectOrganization.ShowPlusMinus = false;
            this.treeSelectOrganization.Size = new System.Drawing.Size(158, 303);
            this.treeSelectOrganization.TabIndex = 0;
            // 
            // skinPanel8
            // 
            this.skinPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinPanel8.Controls.Add(this.skinPanel15);
            this.skinPanel8.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel8.DownBack = null;
            this.skinPanel8.Location = new System.Drawing.Point(10, 34);
            this.skinPanel8.MouseBack = null;
            this.skinPanel8.Name = "skinPanel8";
            this.skinPanel8.NormlBack = null;
            this.skinPanel8.Padding = new System.Windows.Forms.Padding(1);
            this.skinPanel8.Size = new System.Drawing.Size(229, 305);
            this.skinPanel8.TabIndex = 28;
            // 
            // skinPanel15
            // 
            this.skinPanel15.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel15.Controls.Add(this.treeDepartOrganization);
            this.skinPanel15.Controls.Add(this.skinLabel1);
            this.skinPanel15.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel15.DownBack = null;
            this.skinPanel15.Location = new System.Drawing.Point(1, 1);
            this.skinPanel15.MouseBack = null;
            this.skinPanel15.Name = "skinPanel15";
            this.skinPanel15.NormlBack = null;
            this.skinPanel15.Size = new System.Drawing.Size(227, 303);
            this.skinPanel15.TabIndex = 20;
            // 
            // treeDepartOrganization
            // 
            this.treeDepartOrganization.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.treeDepartOrganization.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeDepartOrganization.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeDepartOrganization.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.treeDepartOrganization.ImageIndex = 0;
            this.treeDepartOrganization.ItemHeight = 26;
            this.treeDepartOrganization.Location = new System.Drawing.Point(0, 0);
            this.treeDepartOrganization.Name = "treeDepartOrganization";
            treeNode46.Name = "节点0";
            treeNode46.Text = "节点0";
            treeNode47.Name = "节点1";
            treeNode47.Text = "节点1";
            treeNode48.Name = "节点2";
            treeNode48.Text = "节点2";
            treeNode49.Name = "节点3";
            treeNode49.Text = "节点3";
            treeNode50.Name = "节点4";
            treeNode50.Text = "节点4";
            treeNode51.Name = "节点5";
            treeNode51.Text = "节点5";
            treeNode52.Name = "节点6";
            treeNode52.Text = "节点6";
            treeNode53.Name = "节点7";
            treeNode53.Text = "节点7";
            treeNode54.Name = "节点8";
            treeNode54.Text = "节点8";
            treeNode55.Name = "节点9";
            treeNode55.Text = "节点9";
            treeNode56.Name = "节点10";
            treeNode56.Text = "节点10";
            treeNode57.Name = "节点11";
            treeNode57.Text = "节点11";
            treeNode58.Name = "节点12";
            treeNode58.Text = "节点12";
            treeNode59.Name = "节点13";
            treeNode59.Text = "节点13";
            treeNode60.Name = "节点14";
            treeNode60.Text = "节点14";
            treeNode61.Name = "节点15";
            treeNode61.Text = "节点15";
            treeNode62.Name = "节点17";
            treeNode62.Text = "节点17";
            this.treeDepartOrganization.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode46,
            treeNode47,
            treeNode48,
            treeNode49,
            treeNode50,
            treeNode51,
            treeNode52,
            treeNode53,
            treeNode54,
            treeNode55,
            treeNode56,
            treeNode57,
            treeNode58,
            treeNode59,
            treeNode60,
            treeNode61,
            treeNode62});
            this.treeDepartOrganization.SelectedImageIndex = 0;
            this.treeDepartOrganization.ShowLines = false;
            this.treeDepartOrganization.ShowNodeToolTips = true;
            this.treeDepartOrganization.ShowPlusMinus = false;
            this.treeDepartOrganization.Size = new System.Drawing.Size(234, 303);
            this.treeDepartOrganization.TabIndex = 36;
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.Location = new System.Drawing.Point(252, 47);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(0, 17);
            this.skinLabel1.TabIndex = 19;
            // 
            // skinPanel9
            // 
            this.skinPanel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.skinPanel9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel9.Controls.Add(this.tctlContacts);
            this.skinPanel9.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel9.DownBack = null;
            this.skinPanel9.Location = new System.Drawing.Point(1, 30);
            this.skinPanel9.MouseBack = null;
            this.skinPanel9.Name = "skinPanel9";
            this.skinPanel9.NormlBack = null;
            this.skinPanel9.Size = new System.Drawing.Size(484, 372);
            this.skinPanel9.TabIndex = 21;
            // 
            // frmSelectLinkman
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(486, 444);
            this.Controls.Add(this.skinPanel9);
            this.Controls.Add(this.skinPanel2);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(486, 444);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(486, 444);
            this.Name = "frmSelectLinkman";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择联系人";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectLinkman_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectLinkman_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectLinkman_Load);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.skinPanel17.ResumeLayout(false);
            this.skinPanel17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadQuick)).EndInit();
            this.panel2.ResumeLayout(false);
            this.skinPanel11.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.skinPanel10.ResumeLayout(false);
            this.skinPanel2.ResumeLayout(false);
            this.tabPageQuick.ResumeLayout(false);
            this.tabPageCommon.ResumeLayout(false);
            this.skinPanel3.ResumeLayout(false);
            this.skinPanel3.PerformLayout();
            this.skinPanel18.ResumeLayout(false);
            this.skinPanel18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadCommon)).EndInit();
            this.skinPanel4.ResumeLayout(false);
            this.skinPanel12.ResumeLayout(false);
            this.skinPanel5.ResumeLayout(false);
            this.skinPanel13.ResumeLayout(false);
            this.tctlContacts.ResumeLayout(false);
            this.tabPageOrganization.ResumeLayout(false);
            this.skinPanel6.ResumeLayout(false);
            this.skinPanel6.PerformLayout();
            this.skinPanel16.ResumeLayout(false);
            this.skinPanel16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadOrganization)).EndInit();
            this.skinPanel7.ResumeLayout(false);
            this.skinPanel14.ResumeLayout(false);
            this.skinPanel8.ResumeLayout(false);
            this.skinPanel15.ResumeLayout(false);
            this.skinPanel15.PerformLayout();
            this.skinPanel9.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private System.Windows.Forms.Label label2;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinComboBox skinCmbDepartMent;
        private IMPP.UI.SkinControl.SkinPanel panel2;
        private IMPP.UI.SkinControl.SkinPanel panel1;
        private System.Windows.Forms.PictureBox picLoadQuick;
        private System.Windows.Forms.TabPage tabPageQuick;
        private System.Windows.Forms.TabPage tabPageCommon;
        private IMPP.UI.SkinControl.SkinTabControl tctlContacts;
        private IMPP.UI.SkinControl.SkinPanel skinPanel3;
        private System.Windows.Forms.PictureBox picLoadCommon;
        private IMPP.UI.SkinControl.SkinPanel skinPanel4;
        private IMPP.UI.SkinControl.SkinPanel skinPanel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPageOrganization;
        private IMPP.UI.SkinControl.SkinPanel skinPanel6;
        private System.Windows.Forms.PictureBox picLoadOrganization;
        private IMPP.UI.SkinControl.SkinPanel skinPanel7;
        private IMPP.UI.SkinControl.SkinPanel skinPanel8;
        private System.Windows.Forms.Label label7;
        private IMPP.UI.SkinControl.SkinButton btnAddCommon;
        private IMPP.UI.SkinControl.SkinButton btnDeleteCommon;
        private IMPP.UI.SkinControl.SkinButton btnCancel;
        private IMPP.UI.SkinControl.SkinButton btnOK;
        private IMPP.UI.SkinControl.SkinButton btnDeleteOrganization;
        private IMPP.UI.SkinControl.SkinButton btnAddOrganization;
        private IMPP.UI.SkinControl.SkinButton btnDeleteQuick;
        private IMPP.UI.SkinControl.SkinButton btnAddQuick;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtSearchQuick;
        private IMPP.UI.SkinControl.SkinPanel skinPanel9;
        private IMPP.UI.SkinControl.SkinButton btnDeleteAllCommon;
        private IMPP.UI.SkinControl.SkinButton btnDeleteAllQuick;
        private IMPP.UI.SkinControl.SkinButton btnDeleteAllOrganization;
        private IMPP.UI.SkinControl.SkinPanel skinPanel10;
        private IMPP.UI.SkinControl.SkinPanel skinPanel11;
        private IMPP.UI.SkinControl.SkinPanel skinPanel12;
        private IMPP.UI.SkinControl.SkinPanel skinPanel14;
        private UCDepartment treeSelectOrganization;
        private IMPP.UI.SkinControl.SkinTreeView treeSelectQuick;
        private IMPP.UI.SkinControl.SkinTreeView treeSelectCommon;
        private IMPP.UI.SkinControl.SkinTreeView treeDepartQuick;
        private IMPP.UI.SkinControl.SkinPanel skinPanel15;
        private UCDepartment treeDepartOrganization;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinPanel skinPanel13;
        private IMPP.UI.SkinControl.SkinTreeView treeDepartCommon;
        private IMPP.UI.SkinControl.SkinLabel lblSelectedCommon;
        private IMPP.UI.SkinControl.SkinLabel lblSelectedQuick;
        private IMPP.UI.SkinControl.SkinLabel lblSelectedOrganization;
        private IMPP.UI.SkinControl.SkinPanel skinPanel16;
        private IMPP.UI.SkinControl.SkinPanel skinPanel17;
        private IMPP.UI.SkinControl.SkinPanel skinPanel18;
    }
}
