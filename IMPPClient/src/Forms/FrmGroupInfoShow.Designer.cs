namespace IMPP.Client.Forms
{
    partial class FrmGroupInfoShow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGroupInfoShow));
            this.spnlHeadBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.btnQuickMark = new IMPP.UI.SkinControl.SkinLabel();
            this.lbl_Name = new IMPP.UI.SkinControl.SkinLabel();
            this.panelHeadImg = new IMPP.UI.SkinControl.SkinPanel();
            this.lbl_GroupID = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel4 = new IMPP.UI.SkinControl.SkinPanel();
            this.lbl_GroupMember = new IMPP.UI.SkinControl.SkinLabel();
            this.lbl_GroupMember_Name = new IMPP.UI.SkinControl.SkinLabel();
            this.lbl_GroupNote = new IMPP.UI.SkinControl.SkinLabel();
            this.lbl_GroupNote_Name = new IMPP.UI.SkinControl.SkinLabel();
            this.lbl_GroupID_Name = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlInterconnect = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel3.SuspendLayout();
            this.panelHeadImg.SuspendLayout();
            this.skinPanel4.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // spnlHeadBorder
            // 
            this.spnlHeadBorder.BackColor = System.Drawing.Color.Transparent;
            this.spnlHeadBorder.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("userinfoshow_line");
            this.spnlHeadBorder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnlHeadBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnlHeadBorder.DownBack = null;
            this.spnlHeadBorder.Location = new System.Drawing.Point(16, 14);
            this.spnlHeadBorder.MouseBack = null;
            this.spnlHeadBorder.Name = "spnlHeadBorder";
            this.spnlHeadBorder.NormlBack = null;
            this.spnlHeadBorder.Size = new System.Drawing.Size(56, 56);
            this.spnlHeadBorder.TabIndex = 180;
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("skinPanel3.BackgroundImage")));
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel3.Controls.Add(this.btnQuickMark);
            this.skinPanel3.Controls.Add(this.lbl_Name);
            this.skinPanel3.Controls.Add(this.panelHeadImg);
            this.skinPanel3.Controls.Add(this.spnlHeadBorder);
            this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel3.DownBack = null;
            this.skinPanel3.Location = new System.Drawing.Point(0, 0);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.Size = new System.Drawing.Size(240, 78);
            this.skinPanel3.TabIndex = 187;
            // 
            // btnQuickMark
            // 
            this.btnQuickMark.BackColor = System.Drawing.Color.Transparent;
            this.btnQuickMark.BorderColor = System.Drawing.Color.White;
            this.btnQuickMark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuickMark.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuickMark.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("callingcard_quickmark_default");
            this.btnQuickMark.Location = new System.Drawing.Point(210, 34);
            this.btnQuickMark.Name = "btnQuickMark";
            this.btnQuickMark.Size = new System.Drawing.Size(20, 20);
            this.btnQuickMark.TabIndex = 189;
            this.btnQuickMark.Click += new System.EventHandler(this.btnQuickMark_Click);
            this.btnQuickMark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnQuickMark_MouseDown);
            this.btnQuickMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnQuickMark_MouseUp);
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Name.BorderColor = System.Drawing.Color.Black;
            this.lbl_Name.BorderSize = 4;
            this.lbl_Name.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lbl_Name.ForeColor = System.Drawing.Color.Black;
            this.lbl_Name.Location = new System.Drawing.Point(82, 33);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(65, 20);
            this.lbl_Name.TabIndex = 101;
            this.lbl_Name.Text = "研发中心";
            // 
            // panelHeadImg
            // 
            this.panelHeadImg.BackColor = System.Drawing.Color.Transparent;
            this.panelHeadImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelHeadImg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelHeadImg.Controls.Add(this.pnlInterconnect);
            this.panelHeadImg.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelHeadImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelHeadImg.DownBack = null;
            this.panelHeadImg.Location = new System.Drawing.Point(19, 17);
            this.panelHeadImg.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeadImg.MouseBack = null;
            this.panelHeadImg.Name = "panelHeadImg";
            this.panelHeadImg.NormlBack = null;
            this.panelHeadImg.Padding = new System.Windows.Forms.Padding(19, 17, 0, 11);
            this.panelHeadImg.Radius = 4;
            this.panelHeadImg.RoundStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.panelHeadImg.Size = new System.Drawing.Size(50, 50);
            this.panelHeadImg.TabIndex = 179;
            this.panelHeadImg.Click += new System.EventHandler(this.panelHeadImg_Click);
            // 
            // lbl_GroupID
            // 
            this.lbl_GroupID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_GroupID.BackColor = System.Drawing.Color.Transparent;
            this.lbl_GroupID.BorderColor = System.Drawing.Color.Black;
            this.lbl_GroupID.BorderSize = 4;
            this.lbl_GroupID.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_GroupID.Location = new System.Drawing.Point(51, 7);
            this.lbl_GroupID.Name = "lbl_GroupID";
            this.lbl_GroupID.Size = new System.Drawing.Size(144, 17);
            this.lbl_GroupID.TabIndex = 175;
            this.lbl_GroupID.Text = "88881234";
            // 
            // skinPanel4
            // 
            this.skinPanel4.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel4.Controls.Add(this.lbl_GroupID);
            this.skinPanel4.Controls.Add(this.lbl_GroupMember);
            this.skinPanel4.Controls.Add(this.lbl_GroupMember_Name);
            this.skinPanel4.Controls.Add(this.lbl_GroupNote);
            this.skinPanel4.Controls.Add(this.lbl_GroupNote_Name);
            this.skinPanel4.Controls.Add(this.lbl_GroupID_Name);
            this.skinPanel4.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel4.DownBack = null;
            this.skinPanel4.Location = new System.Drawing.Point(0, 78);
            this.skinPanel4.MouseBack = null;
            this.skinPanel4.Name = "skinPanel4";
            this.skinPanel4.NormlBack = null;
            this.skinPanel4.Size = new System.Drawing.Size(240, 92);
            this.skinPanel4.TabIndex = 188;
            this.skinPanel4.Paint += new System.Windows.Forms.PaintEventHandler(this.frmGroupInfoShow_Paint);
            // 
            // lbl_GroupMember
            // 
            this.lbl_GroupMember.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_GroupMember.BackColor = System.Drawing.Color.Transparent;
            this.lbl_GroupMember.BorderColor = System.Drawing.Color.Black;
            this.lbl_GroupMember.BorderSize = 4;
            this.lbl_GroupMember.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_GroupMember.Location = new System.Drawing.Point(51, 38);
            this.lbl_GroupMember.Name = "lbl_GroupMember";
            this.lbl_GroupMember.Size = new System.Drawing.Size(86, 17);
            this.lbl_GroupMember.TabIndex = 177;
            this.lbl_GroupMember.Text = "25/36";
            // 
            // lbl_GroupMember_Name
            // 
            this.lbl_GroupMember_Name.AutoSize = true;
            this.lbl_GroupMember_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_GroupMember_Name.BorderColor = System.Drawing.Color.White;
            this.lbl_GroupMember_Name.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupMember_Name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_GroupMember_Name.Location = new System.Drawing.Point(11, 38);
            this.lbl_GroupMember_Name.Name = "lbl_GroupMember_Name";
            this.lbl_GroupMember_Name.Size = new System.Drawing.Size(44, 17);
            this.lbl_GroupMember_Name.TabIndex = 178;
            this.lbl_GroupMember_Name.Text = "成员：";
            // 
            // lbl_GroupNote
            // 
            this.lbl_GroupNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_GroupNote.BackColor = System.Drawing.Color.Transparent;
            this.lbl_GroupNote.BorderColor = System.Drawing.Color.Black;
            this.lbl_GroupNote.BorderSize = 4;
            this.lbl_GroupNote.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_GroupNote.Location = new System.Drawing.Point(51, 69);
            this.lbl_GroupNote.Name = "lbl_GroupNote";
            this.lbl_GroupNote.Size = new System.Drawing.Size(185, 17);
            this.lbl_GroupNote.TabIndex = 176;
            // 
            // lbl_GroupNote_Name
            // 
            this.lbl_GroupNote_Name.AutoSize = true;
            this.lbl_GroupNote_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_GroupNote_Name.BorderColor = System.Drawing.Color.White;
            this.lbl_GroupNote_Name.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupNote_Name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_GroupNote_Name.Location = new System.Drawing.Point(10, 69);
            this.lbl_GroupNote_Name.Name = "lbl_GroupNote_Name";
            this.lbl_GroupNote_Name.Size = new System.Drawing.Size(44, 17);
            this.lbl_GroupNote_Name.TabIndex = 177;
            this.lbl_GroupNote_Name.Text = "公告：";
            // 
            // lbl_GroupID_Name
            // 
            this.lbl_GroupID_Name.AutoSize = true;
            this.lbl_GroupID_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_GroupID_Name.BorderColor = System.Drawing.Color.White;
            this.lbl_GroupID_Name.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupID_Name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbl_GroupID_Name.Location = new System.Drawing.Point(11, 7);
            this.lbl_GroupID_Name.Name = "lbl_GroupID_Name";
            this.lbl_GroupID_Name.Size = new System.Drawing.Size(44, 17);
            this.lbl_GroupID_Name.TabIndex = 176;
            this.lbl_GroupID_Name.Text = "组号：";
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.White;
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.skinPanel4);
            this.skinPanel2.Controls.Add(this.skinPanel3);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(1, 0);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(240, 170);
            this.skinPanel2.TabIndex = 188;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // pnlInterconnect
            // 
            this.pnlInterconnect.BackColor = System.Drawing.Color.Transparent;
            this.pnlInterconnect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlInterconnect.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlInterconnect.DownBack = null;
            this.pnlInterconnect.Location = new System.Drawing.Point(0, 0);
            this.pnlInterconnect.MouseBack = null;
            this.pnlInterconnect.Name = "pnlInterconnect";
            this.pnlInterconnect.NormlBack = null;
            this.pnlInterconnect.Size = new System.Drawing.Size(50, 50);
            this.pnlInterconnect.TabIndex = 0;
            this.pnlInterconnect.Visible = false;
            // 
            // FrmGroupInfoShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(147)))));
            this.BackLayout = false;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(242, 171);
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
            this.Name = "FrmGroupInfoShow";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.skinPanel3.ResumeLayout(false);
            this.skinPanel3.PerformLayout();
            this.panelHeadImg.ResumeLayout(false);
            this.skinPanel4.ResumeLayout(false);
            this.skinPanel4.PerformLayout();
            this.skinPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IMPP.UI.SkinControl.SkinPanel spnlHeadBorder;
        private IMPP.UI.SkinControl.SkinPanel skinPanel3;
        private IMPP.UI.SkinControl.SkinLabel lbl_Name;
        private IMPP.UI.SkinControl.SkinPanel panelHeadImg;
        private IMPP.UI.SkinControl.SkinLabel lbl_GroupID;
        private IMPP.UI.SkinControl.SkinPanel skinPanel4;
        private IMPP.UI.SkinControl.SkinLabel lbl_GroupMember;
        private IMPP.UI.SkinControl.SkinLabel lbl_GroupMember_Name;
        private IMPP.UI.SkinControl.SkinLabel lbl_GroupNote;
        private IMPP.UI.SkinControl.SkinLabel lbl_GroupNote_Name;
        private IMPP.UI.SkinControl.SkinLabel lbl_GroupID_Name;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolTip toolTip1;
        private IMPP.UI.SkinControl.SkinLabel btnQuickMark;
        private IMPP.UI.SkinControl.SkinPanel pnlInterconnect;
    }
}
