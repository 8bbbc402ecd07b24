namespace IMPP.Client.Business.RosterContacts
{
    partial class FrmSelectContacts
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectContacts));
            this.panelRight = new IMPP.UI.SkinControl.SkinPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelRightBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.panelRightTop = new IMPP.UI.SkinControl.SkinPanel();
            this.linkLabel_FreeContacts = new System.Windows.Forms.LinkLabel();
            this.lblUserCount = new System.Windows.Forms.Label();
            this.panelBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.btnOK = new IMPP.UI.SkinControl.SkinButton();
            this.panelLeft = new IMPP.UI.SkinControl.SkinPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelFlow = new PanelFlowEx();
            this.uc_RosterContacts = new UC_RosterContacts();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelRightBottom.SuspendLayout();
            this.panelBorder.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.panelRightTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.panelRight.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRight.Controls.Add(this.pictureBox1);
            this.panelRight.Controls.Add(this.panelRightBottom);
            this.panelRight.Controls.Add(this.panelRightTop);
            this.panelRight.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.DownBack = null;
            this.panelRight.Location = new System.Drawing.Point(219, 30);
            this.panelRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelRight.MouseBack = null;
            this.panelRight.Name = "panelRight";
            this.panelRight.NormlBack = null;
            this.panelRight.Size = new System.Drawing.Size(254, 369);
            this.panelRight.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("linkman_button_arrow");
            this.pictureBox1.Location = new System.Drawing.Point(13, 175);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(12, 21);
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // panelRightBottom
            // 
            this.panelRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelRightBottom.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRightBottom.Controls.Add(this.panelBorder);
            this.panelRightBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRightBottom.DownBack = null;
            this.panelRightBottom.Location = new System.Drawing.Point(19, 46);
            this.panelRightBottom.MouseBack = null;
            this.panelRightBottom.Name = "panelRightBottom";
            this.panelRightBottom.NormlBack = null;
            this.panelRightBottom.Padding = new System.Windows.Forms.Padding(16, 0, 10, 10);
            this.panelRightBottom.Size = new System.Drawing.Size(232, 323);
            this.panelRightBottom.TabIndex = 41;
            // 
            // panelBorder
            // 
            this.panelBorder.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.panelBorder.Controls.Add(this.skinPanel1);
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.None;
            this.panelBorder.Location = new System.Drawing.Point(20, 0);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Padding = new System.Windows.Forms.Padding(1);
            this.panelBorder.Size = new System.Drawing.Size(206, 313);
            this.panelBorder.TabIndex = 4;
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.panelFlow);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 1);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(204, 311);
            this.skinPanel1.TabIndex = 3;
            // 
            // panelRightTop
            // 
            this.panelRightTop.BackColor = System.Drawing.Color.Transparent;
            this.panelRightTop.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRightTop.Controls.Add(this.linkLabel_FreeContacts);
            this.panelRightTop.Controls.Add(this.lblUserCount);
            this.panelRightTop.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRightTop.DownBack = null;
            this.panelRightTop.Location = new System.Drawing.Point(0, 0);
            this.panelRightTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightTop.MouseBack = null;
            this.panelRightTop.Name = "panelRightTop";
            this.panelRightTop.NormlBack = null;
            this.panelRightTop.Size = new System.Drawing.Size(254, 35);
            this.panelRightTop.TabIndex = 1;
            // 
            // linkLabel_FreeContacts
            // 
            this.linkLabel_FreeContacts.AutoSize = true;
            this.linkLabel_FreeContacts.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_FreeContacts.LinkColor = System.Drawing.Color.FromArgb(78, 169, 233);
            this.linkLabel_FreeContacts.Location = new System.Drawing.Point(189, 16);
            this.linkLabel_FreeContacts.Name = "linkLabel_FreeContacts";
            this.linkLabel_FreeContacts.Size = new System.Drawing.Size(53, 12);
            this.linkLabel_FreeContacts.TabIndex = 44;
            this.linkLabel_FreeContacts.TabStop = true;
            this.linkLabel_FreeContacts.Text = "清空列表";
            this.linkLabel_FreeContacts.Click += new System.EventHandler(this.lbFreeContacts_Click);
            // 
            // lblUserCount
            // 
            this.lblUserCount.AutoSize = true;
            this.lblUserCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserCount.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblUserCount.Location = new System.Drawing.Point(32, 13);
            this.lblUserCount.Name = "lblUserCount";
            this.lblUserCount.Size = new System.Drawing.Size(90, 17);
            this.lblUserCount.TabIndex = 43;
            this.lblUserCount.Text = "已选择数(0/10)";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.panelBottom.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.DownBack = null;
            this.panelBottom.Location = new System.Drawing.Point(1, 399);
            this.panelBottom.MouseBack = null;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.NormlBack = null;
            this.panelBottom.Size = new System.Drawing.Size(472, 35);
            this.panelBottom.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
            this.btnClose.DrawNarrowImage = null;
            this.btnClose.DrawNarrowText = null;
            this.btnClose.DrawRightCircle = false;
            this.btnClose.DrawRightCircleText = null;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnClose.EnableMouse = null;
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(393, 1);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "取消";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            this.btnOK.IsShowToolText = false;
            this.btnOK.IsToolText = null;
            this.btnOK.Location = new System.Drawing.Point(309, 1);
            this.btnOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnOK.MouseBack")));
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnOK.NormlBack")));
            this.btnOK.Size = new System.Drawing.Size(70, 26);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.panelLeft.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelLeft.Controls.Add(this.uc_RosterContacts);
            this.panelLeft.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.DownBack = null;
            this.panelLeft.Location = new System.Drawing.Point(1, 30);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeft.MouseBack = null;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.NormlBack = null;
            this.panelLeft.Padding = new System.Windows.Forms.Padding(10, 0, 1, 10);
            this.panelLeft.Size = new System.Drawing.Size(218, 369);
            this.panelLeft.TabIndex = 0;
            // 
            // panelFlow
            // 
            this.panelFlow.AutoScroll = true;
            this.panelFlow.BackColor = System.Drawing.Color.White;
            this.panelFlow.Location = new System.Drawing.Point(0, 0);
            this.panelFlow.Margin = new System.Windows.Forms.Padding(1);
            this.panelFlow.Name = "panelFlow";
            this.panelFlow.Size = new System.Drawing.Size(204, 312);
            this.panelFlow.TabIndex = 2;
            // 
            // uc_RosterContacts
            // 
            this.uc_RosterContacts.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.uc_RosterContacts.CheckBoxes = false;
            this.uc_RosterContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_RosterContacts.Location = new System.Drawing.Point(10, 0);
            this.uc_RosterContacts.Margin = new System.Windows.Forms.Padding(0);
            this.uc_RosterContacts.Name = "uc_RosterContacts";
            this.uc_RosterContacts.Size = new System.Drawing.Size(207, 359);
            this.uc_RosterContacts.TabIndex = 0;
            // 
            // FrmSelectContacts
            // 
            this.ClientSize = new System.Drawing.Size(474, 435);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectContacts";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择联系人";
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelRightBottom.ResumeLayout(false);
            this.panelBorder.ResumeLayout(false);
            this.skinPanel1.ResumeLayout(false);
            this.panelRightTop.ResumeLayout(false);
            this.panelRightTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinPanel panelRight;
        private IMPP.UI.SkinControl.SkinPanel panelBottom;
        private IMPP.UI.SkinControl.SkinButton btnClose;
        private IMPP.UI.SkinControl.SkinButton btnOK;
        private UC_RosterContacts uc_RosterContacts;
        private IMPP.UI.SkinControl.SkinPanel panelLeft;
        private IMPP.UI.SkinControl.SkinPanel panelRightTop;
        private System.Windows.Forms.Label lblUserCount;
        private IMPP.UI.SkinControl.SkinPanel panelRightBottom;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelBorder;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private System.Windows.Forms.LinkLabel linkLabel_FreeContacts;
        private System.Windows.Forms.PictureBox pictureBox1;
        private PanelFlowEx panelFlow;
    }
}
