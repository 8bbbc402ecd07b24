namespace IMPP.Client.Business.Account {
    partial class frmAccountHover {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pnlMain = new IMPP.UI.SkinControl.SkinPanel();
            this.labCount = new IMPP.UI.SkinControl.SkinLabel();
            this.labTitle = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.AutoSize = true;
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlMain.Controls.Add(this.labCount);
            this.pnlMain.Controls.Add(this.labTitle);
            this.pnlMain.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlMain.DownBack = null;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.MouseBack = null;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.NormlBack = null;
            this.pnlMain.Radius = 5;
            this.pnlMain.Size = new System.Drawing.Size(85, 50);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // labCount
            // 
            this.labCount.AutoSize = true;
            this.labCount.BackColor = System.Drawing.Color.Transparent;
            this.labCount.BorderColor = System.Drawing.Color.White;
            this.labCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCount.Location = new System.Drawing.Point(17, 26);
            this.labCount.Name = "labCount";
            this.labCount.Size = new System.Drawing.Size(64, 17);
            this.labCount.TabIndex = 1;
            this.labCount.Text = "12345678";
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.BorderColor = System.Drawing.Color.White;
            this.labTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTitle.Location = new System.Drawing.Point(8, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(44, 17);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "云豆数";
            // 
            // frmAccountHover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.BorderRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CaptionHeight = 1;
            this.ClientSize = new System.Drawing.Size(85, 50);
            this.CloseBoxSize = new System.Drawing.Size(0, 0);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.EffectWidth = 0;
            this.IsShowBorderPalace = false;
            this.MiniSize = new System.Drawing.Size(0, 0);
            this.Name = "frmAccountHover";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Radius = 5;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TitleOffset = new System.Drawing.Point(0, 0);
            this.TopMost = true;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IMPP.UI.SkinControl.SkinPanel pnlMain;
        private IMPP.UI.SkinControl.SkinLabel labCount;
        private IMPP.UI.SkinControl.SkinLabel labTitle;
    }
}
