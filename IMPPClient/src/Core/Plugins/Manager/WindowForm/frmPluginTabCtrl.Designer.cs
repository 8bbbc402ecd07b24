namespace IMPP.Client.Core.Plugins.Manager.WindowForm
{
    partial class frmPluginTabCtrl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmPluginTabCtrl));
            pnlMain = new IMPP.UI.SkinControl.SkinPanel();
            picLoading = new IMPP.UI.SkinControl.SkinPictureBox();
            cefBrowser = new IMPP.Cef4CSharp.Win.WinCefBrowser();
            pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLoading).BeginInit();
            SuspendLayout();
            pnlMain.BackColor = System.Drawing.Color.White;
            pnlMain.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            pnlMain.Controls.Add(picLoading);
            pnlMain.Controls.Add(cefBrowser);
            pnlMain.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.DownBack = null;
            pnlMain.Location = new System.Drawing.Point(1, 30);
            pnlMain.MouseBack = null;
            pnlMain.Name = "pnlMain";
            pnlMain.NormlBack = null;
            pnlMain.Size = new System.Drawing.Size(698, 619);
            pnlMain.TabIndex = 0;
            picLoading.BackColor = System.Drawing.Color.Transparent;
            picLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            picLoading.Image = (System.Drawing.Image)componentResourceManager.GetObject("picLoading.Image");
            picLoading.Location = new System.Drawing.Point(0, 0);
            picLoading.Name = "picLoading";
            picLoading.Size = new System.Drawing.Size(698, 619);
            picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picLoading.TabIndex = 1;
            picLoading.TabStop = false;
            cefBrowser.BrowserSettings = null;
            cefBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            cefBrowser.Location = new System.Drawing.Point(0, 0);
            cefBrowser.Name = "cefBrowser";
            cefBrowser.Size = new System.Drawing.Size(698, 619);
            cefBrowser.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(700, 650);
            ControlBox = false;
            Controls.Add(pnlMain);
            Name = "frmPluginTabCtrl";
            Text = "插件配置选项卡";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmPluginTabCtrl_FormClosing);
            pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picLoading).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private UI.SkinControl.SkinPanel pnlMain;
        private Cef4CSharp.Win.WinCefBrowser cefBrowser;
        private UI.SkinControl.SkinPictureBox picLoading;
    }
}
