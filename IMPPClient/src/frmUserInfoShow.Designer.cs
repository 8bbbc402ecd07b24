namespace IMPP.Client
{
    partial class frmUserInfoShow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lbl_Name = new IMPP.UI.SkinControl.SkinLabel();
            this.panelHeadImg = new IMPP.UI.SkinControl.SkinPanel();
            this.lblJob = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.btnQuickMark = new IMPP.UI.SkinControl.SkinLabel();
            this.slabSex = new IMPP.UI.SkinControl.SkinLabel();
            this.spnlSex = new IMPP.UI.SkinControl.SkinPanel();
            this.spnlHeadBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.skinPanel2.SuspendLayout();
            this.skinPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Name.BorderColor = System.Drawing.Color.Black;
            this.lbl_Name.BorderSize = 4;
            this.lbl_Name.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Name.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.lbl_Name.Location = new System.Drawing.Point(85, 17);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(74, 21);
            this.lbl_Name.TabIndex = 101;
            this.lbl_Name.Text = "姓名姓名";
            this.lbl_Name.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.lbl_Name.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // panelHeadImg
            // 
            this.panelHeadImg.BackColor = System.Drawing.Color.Transparent;
            this.panelHeadImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelHeadImg.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelHeadImg.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelHeadImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelHeadImg.DownBack = null;
            this.panelHeadImg.Location = new System.Drawing.Point(18, 11);
            this.panelHeadImg.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeadImg.MouseBack = null;
            this.panelHeadImg.Name = "panelHeadImg";
            this.panelHeadImg.NormlBack = null;
            this.panelHeadImg.Radius = 4;
            this.panelHeadImg.RoundStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.panelHeadImg.Size = new System.Drawing.Size(50, 50);
            this.panelHeadImg.TabIndex = 179;
            this.panelHeadImg.Click += new System.EventHandler(this.lbl_Name_Click);
            this.panelHeadImg.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.panelHeadImg.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // lblJob
            // 
            this.lblJob.AutoSize = true;
            this.lblJob.BackColor = System.Drawing.Color.Transparent;
            this.lblJob.BorderColor = System.Drawing.Color.White;
            this.lblJob.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblJob.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblJob.Location = new System.Drawing.Point(85, 44);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(92, 17);
            this.lblJob.TabIndex = 101;
            this.lblJob.Text = "职务职务职务职";
            this.lblJob.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.lblJob.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(120, 193, 239);
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(238, 5);
            this.skinPanel1.TabIndex = 186;
            this.skinPanel1.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.skinPanel1.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.White;
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.Controls.Add(this.pnlContent);
            this.skinPanel2.Controls.Add(this.skinPanel3);
            this.skinPanel2.Controls.Add(this.skinPanel1);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(1, 1);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(238, 156);
            this.skinPanel2.TabIndex = 187;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Location = new System.Drawing.Point(0, 75);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(235, 81);
            this.pnlContent.TabIndex = 188;
            this.pnlContent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlContent_Paint);
            this.pnlContent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlContent_MouseDown);
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel3.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("userinfoshow_backgroup");
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel3.Controls.Add(this.btnQuickMark);
            this.skinPanel3.Controls.Add(this.lblJob);
            this.skinPanel3.Controls.Add(this.slabSex);
            this.skinPanel3.Controls.Add(this.spnlSex);
            this.skinPanel3.Controls.Add(this.lbl_Name);
            this.skinPanel3.Controls.Add(this.panelHeadImg);
            this.skinPanel3.Controls.Add(this.spnlHeadBorder);
            this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel3.DownBack = null;
            this.skinPanel3.Location = new System.Drawing.Point(0, 5);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.Size = new System.Drawing.Size(238, 72);
            this.skinPanel3.TabIndex = 187;
            this.skinPanel3.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.skinPanel3.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // btnQuickMark
            // 
            this.btnQuickMark.BackColor = System.Drawing.Color.Transparent;
            this.btnQuickMark.BorderColor = System.Drawing.Color.White;
            this.btnQuickMark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuickMark.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuickMark.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("callingcard_quickmark_default");
            this.btnQuickMark.Location = new System.Drawing.Point(206, 46);
            this.btnQuickMark.Name = "btnQuickMark";
            this.btnQuickMark.Size = new System.Drawing.Size(20, 20);
            this.btnQuickMark.TabIndex = 188;
            this.btnQuickMark.Click += new System.EventHandler(this.btnQuickMark_Click);
            this.btnQuickMark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnQuickMark_MouseDown);
            this.btnQuickMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnQuickMark_MouseUp);
            // 
            // slabSex
            // 
            this.slabSex.AutoSize = true;
            this.slabSex.BackColor = System.Drawing.Color.Transparent;
            this.slabSex.BorderColor = System.Drawing.Color.White;
            this.slabSex.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slabSex.Location = new System.Drawing.Point(212, 20);
            this.slabSex.Name = "slabSex";
            this.slabSex.Size = new System.Drawing.Size(20, 17);
            this.slabSex.TabIndex = 187;
            this.slabSex.Text = "男";
            this.slabSex.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.slabSex.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // spnlSex
            // 
            this.spnlSex.BackColor = System.Drawing.Color.Transparent;
            this.spnlSex.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("userinfoshow_man");
            this.spnlSex.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.spnlSex.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnlSex.DownBack = null;
            this.spnlSex.Location = new System.Drawing.Point(193, 20);
            this.spnlSex.MouseBack = null;
            this.spnlSex.Name = "spnlSex";
            this.spnlSex.NormlBack = null;
            this.spnlSex.Size = new System.Drawing.Size(16, 16);
            this.spnlSex.TabIndex = 186;
            this.spnlSex.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.spnlSex.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // spnlHeadBorder
            // 
            this.spnlHeadBorder.BackColor = System.Drawing.Color.Transparent;
            this.spnlHeadBorder.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("userinfoshow_line");
            this.spnlHeadBorder.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.spnlHeadBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnlHeadBorder.DownBack = null;
            this.spnlHeadBorder.Location = new System.Drawing.Point(15, 8);
            this.spnlHeadBorder.MouseBack = null;
            this.spnlHeadBorder.Name = "spnlHeadBorder";
            this.spnlHeadBorder.NormlBack = null;
            this.spnlHeadBorder.Size = new System.Drawing.Size(56, 56);
            this.spnlHeadBorder.TabIndex = 180;
            this.spnlHeadBorder.MouseEnter += new System.EventHandler(this.frmUserInfoShow_MouseEnter);
            this.spnlHeadBorder.MouseLeave += new System.EventHandler(this.frmUserInfoShow_MouseLeave);
            // 
            // frmUserInfoShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 153, 147);
            this.BackLayout = false;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(240, 158);
            this.CloseBoxSize = new System.Drawing.Size(39, 20);
            this.ControlBox = false;
            this.ControlBoxOffset = new System.Drawing.Point(0, -1);
            this.Controls.Add(this.skinPanel2);
            this.DropBack = false;
            this.EffectCaption = IMPP.UI.TitleType.None;
            this.InheritBack = true;
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(28, 20);
            this.MinimizeBox = false;
            this.MiniSize = new System.Drawing.Size(28, 20);
            this.Mobile = IMPP.UI.MobileStyle.None;
            this.Name = "frmUserInfoShow";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmUserInfoShow_Paint);
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel3.ResumeLayout(false);
            this.skinPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private IMPP.UI.SkinControl.SkinLabel lbl_Name;
        private IMPP.UI.SkinControl.SkinPanel panelHeadImg;
        private IMPP.UI.SkinControl.SkinLabel lblJob;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinPanel skinPanel3;
        private IMPP.UI.SkinControl.SkinLabel slabSex;
        private IMPP.UI.SkinControl.SkinPanel spnlSex;
        private IMPP.UI.SkinControl.SkinPanel spnlHeadBorder;
        private System.Windows.Forms.Panel pnlContent;
        private IMPP.UI.SkinControl.SkinLabel btnQuickMark;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
