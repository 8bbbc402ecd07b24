namespace IMPP.Client.Business.OnlineState.Controls
{
    partial class UCStatus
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
            this.lblstatus = new IMPP.UI.SkinControl.SkinLabel();
            this.lblBtnClose = new IMPP.UI.SkinControl.SkinLabel();
            this.lblPicStatus = new IMPP.UI.SkinControl.SkinLabel();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblstatus
            // 
            this.lblstatus.AutoSize = true;
            this.lblstatus.BackColor = System.Drawing.Color.Transparent;
            this.lblstatus.BorderColor = System.Drawing.Color.White;
            this.lblstatus.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblstatus.Location = new System.Drawing.Point(34, 1);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblstatus.Size = new System.Drawing.Size(32, 20);
            this.lblstatus.TabIndex = 1;
            this.lblstatus.Text = "在线";
            this.lblstatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblstatus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Btn_MouseClick);
            this.lblstatus.MouseEnter += new System.EventHandler(this.UCStatus_MouseEnter);
            this.lblstatus.MouseLeave += new System.EventHandler(this.UCStatus_MouseLeave);
            this.lblstatus.MouseHover += new System.EventHandler(this.UCStatus_MouseHover);
            // 
            // lblBtnClose
            // 
            this.lblBtnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.lblBtnClose.BorderColor = System.Drawing.Color.White;
            this.lblBtnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblBtnClose.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("status_noaction");
            this.lblBtnClose.Location = new System.Drawing.Point(109, 0);
            this.lblBtnClose.Name = "lblBtnClose";
            this.lblBtnClose.Size = new System.Drawing.Size(26, 26);
            this.lblBtnClose.TabIndex = 2;
            this.lblBtnClose.Click += new System.EventHandler(this.lblBtnClose_Click);
            this.lblBtnClose.MouseEnter += new System.EventHandler(this.lblBtnClose_MouseEnter);
            this.lblBtnClose.MouseLeave += new System.EventHandler(this.lblBtnClose_MouseLeave);
            this.lblBtnClose.MouseHover += new System.EventHandler(this.UCStatus_MouseHover);
            // 
            // lblPicStatus
            // 
            this.lblPicStatus.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.lblPicStatus.BorderColor = System.Drawing.Color.White;
            this.lblPicStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPicStatus.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblPicStatus.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("status_online");
            this.lblPicStatus.Location = new System.Drawing.Point(0, 0);
            this.lblPicStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblPicStatus.Name = "lblPicStatus";
            this.lblPicStatus.Size = new System.Drawing.Size(26, 26);
            this.lblPicStatus.TabIndex = 0;
            this.lblPicStatus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Btn_MouseClick);
            this.lblPicStatus.MouseEnter += new System.EventHandler(this.UCStatus_MouseEnter);
            this.lblPicStatus.MouseLeave += new System.EventHandler(this.UCStatus_MouseLeave);
            this.lblPicStatus.MouseHover += new System.EventHandler(this.UCStatus_MouseHover);
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 100;
            this.toolTipInfo.UseFading = true;
            // 
            // UCStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.Controls.Add(this.lblBtnClose);
            this.Controls.Add(this.lblstatus);
            this.Controls.Add(this.lblPicStatus);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(35000, 35000);
            this.MinimumSize = new System.Drawing.Size(135, 26);
            this.Name = "UCStatus";
            this.Size = new System.Drawing.Size(135, 26);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Btn_MouseClick);
            this.MouseEnter += new System.EventHandler(this.UCStatus_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.UCStatus_MouseLeave);
            this.MouseHover += new System.EventHandler(this.UCStatus_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IMPP.UI.SkinControl.SkinLabel lblPicStatus;
        private IMPP.UI.SkinControl.SkinLabel lblBtnClose;
        public IMPP.UI.SkinControl.SkinLabel lblstatus;
        private System.Windows.Forms.ToolTip toolTipInfo;
    }
}
