namespace IMPP.Client
{
    partial class UC_ChatFile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_ChatFile));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblFileTitle = new System.Windows.Forms.Label();
            this.lblActiveState = new System.Windows.Forms.Label();
            this.picFileType = new System.Windows.Forms.PictureBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.lbtnRecall = new System.Windows.Forms.LinkLabel();
            this.lbtnRelaySend = new System.Windows.Forms.LinkLabel();
            this.lbtnSaveAs = new System.Windows.Forms.LinkLabel();
            this.lbtnOpenFileFolder = new System.Windows.Forms.LinkLabel();
            this.lbtnOpen = new System.Windows.Forms.LinkLabel();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_file_up");
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTop.Controls.Add(this.lblFileTitle);
            this.panelTop.Controls.Add(this.lblActiveState);
            this.panelTop.Controls.Add(this.picFileType);
            this.panelTop.Controls.Add(this.lblFileSize);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTop.Location = new System.Drawing.Point(1, 6);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(276, 59);
            this.panelTop.TabIndex = 1;
            // 
            // lblFileTitle
            // 
            this.lblFileTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileTitle.Location = new System.Drawing.Point(41, 7);
            this.lblFileTitle.Name = "lblFileTitle";
            this.lblFileTitle.Size = new System.Drawing.Size(229, 35);
            this.lblFileTitle.TabIndex = 9;
            this.lblFileTitle.Text = "产中展示说明产中展示说明产中展示说明产中展示说明产中展示说明产中展示说明产中展示说明产中展.xlsx";
            // 
            // lblActiveState
            // 
            this.lblActiveState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblActiveState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblActiveState.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblActiveState.Location = new System.Drawing.Point(41, 41);
            this.lblActiveState.Name = "lblActiveState";
            this.lblActiveState.Size = new System.Drawing.Size(92, 14);
            this.lblActiveState.TabIndex = 1;
            this.lblActiveState.Text = "文件已成功接收";
            this.lblActiveState.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picFileType
            // 
            this.picFileType.Image = ((System.Drawing.Image)(resources.GetObject("picFileType.Image")));
            this.picFileType.Location = new System.Drawing.Point(8, 12);
            this.picFileType.Margin = new System.Windows.Forms.Padding(0);
            this.picFileType.Name = "picFileType";
            this.picFileType.Size = new System.Drawing.Size(32, 35);
            this.picFileType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFileType.TabIndex = 8;
            this.picFileType.TabStop = false;
            // 
            // lblFileSize
            // 
            this.lblFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblFileSize.Location = new System.Drawing.Point(158, 41);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(110, 14);
            this.lblFileSize.TabIndex = 1;
            this.lblFileSize.Text = "(0MB)";
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 200;
            this.toolTipInfo.ShowAlways = true;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.panelBottom.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_file_down");
            this.panelBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBottom.Controls.Add(this.lbtnRecall);
            this.panelBottom.Controls.Add(this.lbtnRelaySend);
            this.panelBottom.Controls.Add(this.lbtnSaveAs);
            this.panelBottom.Controls.Add(this.lbtnOpenFileFolder);
            this.panelBottom.Controls.Add(this.lbtnOpen);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBottom.Location = new System.Drawing.Point(1, 65);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(5, 7, 0, 1);
            this.panelBottom.Size = new System.Drawing.Size(276, 31);
            this.panelBottom.TabIndex = 13;
            // 
            // lbtnRecall
            // 
            this.lbtnRecall.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRecall.AutoSize = true;
            this.lbtnRecall.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRecall.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnRecall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRecall.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnRecall.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRecall.Location = new System.Drawing.Point(236, 7);
            this.lbtnRecall.Name = "lbtnRecall";
            this.lbtnRecall.Size = new System.Drawing.Size(32, 17);
            this.lbtnRecall.TabIndex = 2;
            this.lbtnRecall.TabStop = true;
            this.lbtnRecall.Text = "撤回";
            this.lbtnRecall.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            // 
            // lbtnRelaySend
            // 
            this.lbtnRelaySend.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRelaySend.AutoSize = true;
            this.lbtnRelaySend.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRelaySend.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnRelaySend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRelaySend.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnRelaySend.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnRelaySend.Location = new System.Drawing.Point(198, 7);
            this.lbtnRelaySend.Name = "lbtnRelaySend";
            this.lbtnRelaySend.Size = new System.Drawing.Size(32, 17);
            this.lbtnRelaySend.TabIndex = 1;
            this.lbtnRelaySend.TabStop = true;
            this.lbtnRelaySend.Text = "转发";
            this.lbtnRelaySend.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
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
            this.lbtnSaveAs.Location = new System.Drawing.Point(139, 7);
            this.lbtnSaveAs.Name = "lbtnSaveAs";
            this.lbtnSaveAs.Size = new System.Drawing.Size(53, 17);
            this.lbtnSaveAs.TabIndex = 0;
            this.lbtnSaveAs.TabStop = true;
            this.lbtnSaveAs.Text = "另存为...";
            this.lbtnSaveAs.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            // 
            // lbtnOpenFileFolder
            // 
            this.lbtnOpenFileFolder.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpenFileFolder.AutoSize = true;
            this.lbtnOpenFileFolder.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpenFileFolder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnOpenFileFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpenFileFolder.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnOpenFileFolder.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpenFileFolder.Location = new System.Drawing.Point(65, 7);
            this.lbtnOpenFileFolder.Name = "lbtnOpenFileFolder";
            this.lbtnOpenFileFolder.Size = new System.Drawing.Size(68, 17);
            this.lbtnOpenFileFolder.TabIndex = 0;
            this.lbtnOpenFileFolder.TabStop = true;
            this.lbtnOpenFileFolder.Text = "打开文件夹";
            this.lbtnOpenFileFolder.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            // 
            // lbtnOpen
            // 
            this.lbtnOpen.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpen.AutoSize = true;
            this.lbtnOpen.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtnOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpen.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnOpen.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnOpen.Location = new System.Drawing.Point(27, 7);
            this.lbtnOpen.Name = "lbtnOpen";
            this.lbtnOpen.Size = new System.Drawing.Size(32, 17);
            this.lbtnOpen.TabIndex = 0;
            this.lbtnOpen.TabStop = true;
            this.lbtnOpen.Text = "打开";
            this.lbtnOpen.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            // 
            // UC_ChatFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "UC_ChatFile";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(278, 97);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.PictureBox picFileType;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblActiveState;
        private System.Windows.Forms.LinkLabel lbtnSaveAs;
        private System.Windows.Forms.LinkLabel lbtnOpen;
        private System.Windows.Forms.LinkLabel lbtnOpenFileFolder;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel panelBottom;
        private System.Windows.Forms.LinkLabel lbtnRelaySend;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.LinkLabel lbtnRecall;
        private System.Windows.Forms.Label lblFileTitle;
        private System.Windows.Forms.ToolTip toolTipInfo;
    }
}
