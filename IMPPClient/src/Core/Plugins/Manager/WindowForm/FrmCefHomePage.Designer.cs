namespace IMPP.Client.Core.Plugins.Manager.WindowForm
{
    partial class FrmCefHomePage
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private IMPP.UI.SkinControl.SkinPanel panelBrowser;
        private IMPP.UI.SkinControl.SkinPictureBox picLoading;
        private IMPP.Cef4CSharp.Win.WinCefBrowser winCefBrowser1;





        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBrowser = new IMPP.UI.SkinControl.SkinPanel();
            this.picLoading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.winCefBrowser1 = new IMPP.Cef4CSharp.Win.WinCefBrowser();
            this.panelBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBrowser
            // 
            this.panelBrowser.BackColor = System.Drawing.Color.White;
            this.panelBrowser.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelBrowser.Controls.Add(this.picLoading);
            this.panelBrowser.Controls.Add(this.winCefBrowser1);
            this.panelBrowser.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBrowser.DownBack = null;
            this.panelBrowser.Location = new System.Drawing.Point(0, 0);
            this.panelBrowser.MouseBack = null;
            this.panelBrowser.Name = "panelBrowser";
            this.panelBrowser.NormlBack = null;
            this.panelBrowser.Size = new System.Drawing.Size(991, 700);
            this.panelBrowser.TabIndex = 1;
            // 
            // picLoading
            // 
            this.picLoading.BackColor = System.Drawing.Color.White;
            this.picLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLoading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("loading");
            this.picLoading.Location = new System.Drawing.Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(991, 700);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLoading.TabIndex = 2;
            this.picLoading.TabStop = false;
            // 
            // winCefBrowser1
            // 
            this.winCefBrowser1.BrowserSettings = null;
            this.winCefBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winCefBrowser1.Location = new System.Drawing.Point(0, 0);
            this.winCefBrowser1.Name = "winCefBrowser1";
            this.winCefBrowser1.Size = new System.Drawing.Size(991, 700);
            this.winCefBrowser1.TabIndex = 3;
            this.winCefBrowser1.Text = "winCefBrowser1";
            // 
            // FrmCefHomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 700);
            this.Controls.Add(this.panelBrowser);
            this.Name = "FrmCefHomePage";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCefHomePage";
            this.Load += new System.EventHandler(this.FrmCefHomePage_Load);
            this.panelBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
