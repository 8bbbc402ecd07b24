namespace IMPP.Client.Business.Account {
    partial class UCAccount {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            this.pnlMain = new IMPP.UI.SkinControl.SkinPanel();
            this.labCount = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlLogo = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.BackgroundImage = null;
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlMain.Controls.Add(this.labCount);
            this.pnlMain.Controls.Add(this.pnlLogo);
            this.pnlMain.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlMain.DownBack = null;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.MouseBack = null;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.NormlBack = null;
            this.pnlMain.Size = new System.Drawing.Size(55, 55);
            this.pnlMain.TabIndex = 0;
            // 
            // labCount
            // 
            this.labCount.BackColor = System.Drawing.Color.Transparent;
            this.labCount.BorderColor = System.Drawing.Color.Transparent;
            this.labCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCount.ForeColor = System.Drawing.Color.White;
            this.labCount.Location = new System.Drawing.Point(0, 28);
            this.labCount.Name = "labCount";
            this.labCount.Size = new System.Drawing.Size(55, 15);
            this.labCount.TabIndex = 1;
            this.labCount.Text = "";
            this.labCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labCount.Visible = false;
            this.labCount.MouseLeave += new System.EventHandler(this.labCount_MouseLeave);
            this.labCount.MouseHover += new System.EventHandler(this.labCount_MouseHover);
            // 
            // pnlLogo
            // 
            this.pnlLogo.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogo.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("account_noTask_logo");
            this.pnlLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlLogo.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlLogo.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlLogo.DownBack = null;
            this.pnlLogo.Location = new System.Drawing.Point(0, 0);
            this.pnlLogo.MouseBack = null;
            this.pnlLogo.Name = "pnlLogo";
            this.pnlLogo.NormlBack = null;
            this.pnlLogo.Size = new System.Drawing.Size(55, 55);
            this.pnlLogo.TabIndex = 0;
            // 
            // UCAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMain);
            this.Name = "UCAccount";
            this.Size = new System.Drawing.Size(55, 55);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinPanel pnlMain;
        private IMPP.UI.SkinControl.SkinPanel pnlLogo;
        private IMPP.UI.SkinControl.SkinLabel labCount;
    }
}
