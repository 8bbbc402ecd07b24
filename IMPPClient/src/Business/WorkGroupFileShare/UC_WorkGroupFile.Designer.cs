namespace IMPP.Client.Business.WorkGroupFileShare
{
    partial class UC_WorkGroupFile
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_WorkGroupFile));
            this.picFileType = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblFileTitle = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.lblType = new System.Windows.Forms.Label();
            this.lbtnSaveAs = new System.Windows.Forms.LinkLabel();
            this.lbtnDownload = new System.Windows.Forms.LinkLabel();
            this.lbtnDownloading = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.skinGroupBox1 = new IMPP.UI.SkinControl.SkinGroupBox();
            this.skinLine1 = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.skinGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picFileType
            // 
            this.picFileType.Image = ((System.Drawing.Image)(resources.GetObject("picFileType.Image")));
            this.picFileType.Location = new System.Drawing.Point(9, 13);
            this.picFileType.Margin = new System.Windows.Forms.Padding(0);
            this.picFileType.Name = "picFileType";
            this.picFileType.Size = new System.Drawing.Size(32, 32);
            this.picFileType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFileType.TabIndex = 8;
            this.picFileType.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.picFileType);
            this.panelTop.Controls.Add(this.lblFileTitle);
            this.panelTop.Controls.Add(this.lblFileSize);
            this.panelTop.Location = new System.Drawing.Point(0, 8);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(278, 54);
            this.panelTop.TabIndex = 1;
            // 
            // lblFileTitle
            // 
            this.lblFileTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileTitle.Location = new System.Drawing.Point(43, 2);
            this.lblFileTitle.Name = "lblFileTitle";
            this.lblFileTitle.Size = new System.Drawing.Size(229, 35);
            this.lblFileTitle.TabIndex = 0;
            this.lblFileTitle.Text = "产中展示说明产中展示说明产中展示说明产中展示说明产中展示说明产中展示说明产中展示说明产中展.xlsx";
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblFileSize.Location = new System.Drawing.Point(43, 36);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(52, 17);
            this.lblFileSize.TabIndex = 1;
            this.lblFileSize.Text = "1.25MB";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.panelBottom.Controls.Add(this.lblType);
            this.panelBottom.Controls.Add(this.lbtnSaveAs);
            this.panelBottom.Controls.Add(this.lbtnDownload);
            this.panelBottom.Controls.Add(this.lbtnDownloading);
            this.panelBottom.Location = new System.Drawing.Point(2, 69);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(275, 25);
            this.panelBottom.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblType.Location = new System.Drawing.Point(10, 6);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(92, 17);
            this.lblType.TabIndex = 1;
            this.lblType.Text = "来自工作组文件";
            // 
            // lbtnSaveAs
            // 
            this.lbtnSaveAs.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.AutoSize = true;
            this.lbtnSaveAs.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnSaveAs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnSaveAs.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.Location = new System.Drawing.Point(228, 6);
            this.lbtnSaveAs.Name = "lbtnSaveAs";
            this.lbtnSaveAs.Size = new System.Drawing.Size(44, 17);
            this.lbtnSaveAs.TabIndex = 0;
            this.lbtnSaveAs.TabStop = true;
            this.lbtnSaveAs.Text = "另存为";
            this.lbtnSaveAs.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(134)))), ((int)(((byte)(228)))));
            // 
            // lbtnDownload
            // 
            this.lbtnDownload.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownload.AutoSize = true;
            this.lbtnDownload.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownload.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownload.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnDownload.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownload.Location = new System.Drawing.Point(190, 6);
            this.lbtnDownload.Name = "lbtnDownload";
            this.lbtnDownload.Size = new System.Drawing.Size(32, 17);
            this.lbtnDownload.TabIndex = 0;
            this.lbtnDownload.TabStop = true;
            this.lbtnDownload.Text = "下载";
            this.lbtnDownload.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            // 
            // lbtnDownloading
            // 
            this.lbtnDownloading.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownloading.AutoSize = true;
            this.lbtnDownloading.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownloading.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnDownloading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownloading.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnDownloading.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnDownloading.Location = new System.Drawing.Point(218, 6);
            this.lbtnDownloading.Name = "lbtnDownloading";
            this.lbtnDownloading.Size = new System.Drawing.Size(53, 17);
            this.lbtnDownloading.TabIndex = 2;
            this.lbtnDownloading.TabStop = true;
            this.lbtnDownloading.Text = "下载中...";
            this.lbtnDownloading.Visible = false;
            this.lbtnDownloading.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            // 
            // skinGroupBox1
            // 
            this.skinGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinGroupBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.skinGroupBox1.Controls.Add(this.skinLine1);
            this.skinGroupBox1.Controls.Add(this.panelTop);
            this.skinGroupBox1.Controls.Add(this.panelBottom);
            this.skinGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.skinGroupBox1.ForeColor = System.Drawing.Color.Black;
            this.skinGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.skinGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.skinGroupBox1.Name = "skinGroupBox1";
            this.skinGroupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.skinGroupBox1.Radius = 10;
            this.skinGroupBox1.RectBackColor = System.Drawing.Color.White;
            this.skinGroupBox1.Size = new System.Drawing.Size(278, 97);
            this.skinGroupBox1.TabIndex = 11;
            this.skinGroupBox1.TabStop = false;
            this.skinGroupBox1.TitleBorderColor = System.Drawing.Color.Transparent;
            this.skinGroupBox1.TitleRectBackColor = System.Drawing.Color.White;
            // 
            // skinLine1
            // 
            this.skinLine1.BackColor = System.Drawing.Color.Transparent;
            this.skinLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.skinLine1.LineHeight = 1;
            this.skinLine1.Location = new System.Drawing.Point(0, 65);
            this.skinLine1.Name = "skinLine1";
            this.skinLine1.Size = new System.Drawing.Size(278, 3);
            this.skinLine1.TabIndex = 12;
            // 
            // UC_WorkGroupFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.skinGroupBox1);
            this.Name = "UC_WorkGroupFile";
            this.Size = new System.Drawing.Size(278, 97);
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.skinGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblFileTitle;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.LinkLabel lbtnSaveAs;
        private System.Windows.Forms.LinkLabel lbtnDownload;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelTop;
        private IMPP.UI.SkinControl.SkinGroupBox skinGroupBox1;
        private System.Windows.Forms.PictureBox picFileType;
        private IMPP.UI.SkinControl.SkinLine.SkinLine skinLine1;
        private System.Windows.Forms.LinkLabel lbtnDownloading;
    }
}
