namespace IMPP.RaldeRia
{
    partial class frmGeneral
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.cefBrowser = new IMPP.Cef4CSharp.Win.WinCefBrowser();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cefBrowser
            // 
            this.cefBrowser.BackColor = System.Drawing.Color.White;
            this.cefBrowser.BrowserSettings = null;
            this.cefBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cefBrowser.Location = new System.Drawing.Point(0, 0);
            this.cefBrowser.Name = "cefBrowser";
            this.cefBrowser.Size = new System.Drawing.Size(858, 539);
            this.cefBrowser.TabIndex = 0;
            // 
            // picLoading
            // 
            this.picLoading.BackColor = System.Drawing.Color.White;
            this.picLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLoading.Image = global::IMPP.RaldeRia.Properties.Resources.loading;
            this.picLoading.Location = new System.Drawing.Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(858, 539);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLoading.TabIndex = 1;
            this.picLoading.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.picLoading);
            this.pnlMain.Controls.Add(this.cefBrowser);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(1, 30);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(858, 539);
            this.pnlMain.TabIndex = 2;
            // 
            // frmGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 570);
            this.Controls.Add(this.pnlMain);
            this.Name = "frmGeneral";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "问题提报";
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.Cef4CSharp.Win.WinCefBrowser cefBrowser;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Panel pnlMain;
    }
}
