namespace IMPP.Client.Core.Plugins.Manager
{
    partial class UCPluginTabControl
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
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.ucPluginLink = new UCLink();
            this.ucToolBar1 = new UCToolBar();
            this.ucTabPage = new UCTabPage();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 34);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(605, 362);
            this.skinPanel1.TabIndex = 1;
            // 
            // ucPluginLink
            // 
            this.ucPluginLink.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ucPluginLink.BackColor = System.Drawing.Color.White;
            this.ucPluginLink.Location = new System.Drawing.Point(550, 50);
            this.ucPluginLink.Name = "ucPluginLink";
            this.ucPluginLink.PluginID = null;
            this.ucPluginLink.Size = new System.Drawing.Size(40, 40);
            this.ucPluginLink.TabIndex = 0;
            this.ucPluginLink.Visible = false;
            // 
            // ucToolBar1
            // 
            this.ucToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucToolBar1.BackColor = System.Drawing.Color.White;
            this.ucToolBar1.Location = new System.Drawing.Point(0, 378);
            this.ucToolBar1.Name = "ucToolBar1";
            this.ucToolBar1.Size = new System.Drawing.Size(605, 108);
            this.ucToolBar1.TabIndex = 0;
            this.ucToolBar1.Visible = false;
            // 
            // ucTabPage
            // 
            this.ucTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.ucTabPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucTabPage.Location = new System.Drawing.Point(0, 0);
            this.ucTabPage.Name = "ucTabPage";
            this.ucTabPage.Size = new System.Drawing.Size(605, 34);
            this.ucTabPage.TabIndex = 0;
            // 
            // UCPluginTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ucPluginLink);
            this.Controls.Add(this.ucToolBar1);
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.ucTabPage);
            this.Name = "UCPluginTabControl";
            this.Size = new System.Drawing.Size(605, 396);
            this.ResumeLayout(false);
        }

        private UCTabPage ucTabPage;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private UCToolBar ucToolBar1;
        private UCLink ucPluginLink;
    }
}
