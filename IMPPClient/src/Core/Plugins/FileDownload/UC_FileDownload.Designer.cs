using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    partial class UC_FileDownload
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_FileDownload));
            this.lblFileName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblReceiveAndAll = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lbtnOpenFile = new System.Windows.Forms.LinkLabel();
            this.lbtnOpenFolder = new System.Windows.Forms.LinkLabel();
            this.picFileType = new System.Windows.Forms.PictureBox();
            this.btnFinishDelete = new IMPP.UI.SkinControl.SkinButton();
            this.btnProceedDelete = new IMPP.UI.SkinControl.SkinButton();
            this.btnStartAndPause = new IMPP.UI.SkinControl.SkinButton();
            this.gdiProgressBar1 = new IMPP.Client.control.GDIProgressBar();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblFileName.Location = new System.Drawing.Point(55, 13);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(104, 17);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "产中展示说明.xlsx";
            // 
            // lblReceiveAndAll
            // 
            this.lblReceiveAndAll.AutoSize = true;
            this.lblReceiveAndAll.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblReceiveAndAll.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblReceiveAndAll.Location = new System.Drawing.Point(55, 39);
            this.lblReceiveAndAll.Name = "lblReceiveAndAll";
            this.lblReceiveAndAll.Size = new System.Drawing.Size(71, 17);
            this.lblReceiveAndAll.TabIndex = 24;
            this.lblReceiveAndAll.Text = "15MB/25.6";
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSpeed.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblSpeed.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblSpeed.Location = new System.Drawing.Point(331, 39);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(78, 17);
            this.lblSpeed.TabIndex = 23;
            this.lblSpeed.Text = "63.1KB/s";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbtnOpenFile
            // 
            this.lbtnOpenFile.ActiveLinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbtnOpenFile.AutoSize = true;
            this.lbtnOpenFile.DisabledLinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFile.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbtnOpenFile.ForeColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnOpenFile.LinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFile.Location = new System.Drawing.Point(342, 26);
            this.lbtnOpenFile.Name = "lbtnOpenFile";
            this.lbtnOpenFile.Size = new System.Drawing.Size(32, 17);
            this.lbtnOpenFile.TabIndex = 30;
            this.lbtnOpenFile.TabStop = true;
            this.lbtnOpenFile.Text = "打开";
            this.lbtnOpenFile.Visible = false;
            this.lbtnOpenFile.VisitedLinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnOpenFile_LinkClicked);
            // 
            // lbtnOpenFolder
            // 
            this.lbtnOpenFolder.ActiveLinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbtnOpenFolder.AutoSize = true;
            this.lbtnOpenFolder.DisabledLinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFolder.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbtnOpenFolder.ForeColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFolder.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnOpenFolder.LinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFolder.Location = new System.Drawing.Point(379, 26);
            this.lbtnOpenFolder.Name = "lbtnOpenFolder";
            this.lbtnOpenFolder.Size = new System.Drawing.Size(56, 17);
            this.lbtnOpenFolder.TabIndex = 31;
            this.lbtnOpenFolder.TabStop = true;
            this.lbtnOpenFolder.Text = "打开目录";
            this.lbtnOpenFolder.Visible = false;
            this.lbtnOpenFolder.VisitedLinkColor = System.Drawing.Color.FromArgb(34, 152, 239);
            this.lbtnOpenFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnOpenFolder_LinkClicked);
            // 
            // picFileType
            // 
            this.picFileType.Image = ((System.Drawing.Image)(resources.GetObject("picFileType.Image")));
            this.picFileType.Location = new System.Drawing.Point(15, 18);
            this.picFileType.Margin = new System.Windows.Forms.Padding(0);
            this.picFileType.Name = "picFileType";
            this.picFileType.Size = new System.Drawing.Size(32, 32);
            this.picFileType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFileType.TabIndex = 8;
            this.picFileType.TabStop = false;
            // 
            // btnFinishDelete
            // 
            this.btnFinishDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinishDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnFinishDelete.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
            this.btnFinishDelete.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnFinishDelete.DownBack = ResManager<System.Drawing.Image>.Resource("plugins_download_delete_down");
            this.btnFinishDelete.DrawNarrowImage = null;
            this.btnFinishDelete.DrawNarrowText = null;
            this.btnFinishDelete.DrawRightCircle = false;
            this.btnFinishDelete.DrawRightCircleText = null;
            this.btnFinishDelete.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnFinishDelete.EnableMouse = null;
            this.btnFinishDelete.IsShowToolText = false;
            this.btnFinishDelete.IsToolText = null;
            this.btnFinishDelete.Location = new System.Drawing.Point(446, 27);
            this.btnFinishDelete.MouseBack = ResManager<System.Drawing.Image>.Resource("plugins_download_delete_hover");
            this.btnFinishDelete.Name = "btnFinishDelete";
            this.btnFinishDelete.NormlBack = ResManager<System.Drawing.Image>.Resource("plugins_download_delete_normal");
            this.btnFinishDelete.Size = new System.Drawing.Size(14, 14);
            this.btnFinishDelete.TabIndex = 29;
            this.btnFinishDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFinishDelete.UseCompatibleTextRendering = true;
            this.btnFinishDelete.UseVisualStyleBackColor = false;
            this.btnFinishDelete.Visible = false;
            this.btnFinishDelete.Click += new System.EventHandler(this.btnFinishDelete_Click);
            // 
            // btnProceedDelete
            // 
            this.btnProceedDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProceedDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnProceedDelete.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
            this.btnProceedDelete.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnProceedDelete.DownBack = ResManager<System.Drawing.Image>.Resource("plugins_download_delete_down");
            this.btnProceedDelete.DrawNarrowImage = null;
            this.btnProceedDelete.DrawNarrowText = null;
            this.btnProceedDelete.DrawRightCircle = false;
            this.btnProceedDelete.DrawRightCircleText = null;
            this.btnProceedDelete.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnProceedDelete.EnableMouse = null;
            this.btnProceedDelete.IsShowToolText = false;
            this.btnProceedDelete.IsToolText = null;
            this.btnProceedDelete.Location = new System.Drawing.Point(446, 27);
            this.btnProceedDelete.MouseBack = ResManager<System.Drawing.Image>.Resource("plugins_download_delete_hover");
            this.btnProceedDelete.Name = "btnProceedDelete";
            this.btnProceedDelete.NormlBack = ResManager<System.Drawing.Image>.Resource("plugins_download_delete_normal");
            this.btnProceedDelete.Size = new System.Drawing.Size(14, 14);
            this.btnProceedDelete.TabIndex = 9;
            this.btnProceedDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnProceedDelete.UseCompatibleTextRendering = true;
            this.btnProceedDelete.UseVisualStyleBackColor = false;
            this.btnProceedDelete.Click += new System.EventHandler(this.btnProceedDelete_Click);
            // 
            // btnStartAndPause
            // 
            this.btnStartAndPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartAndPause.BackColor = System.Drawing.Color.Transparent;
            this.btnStartAndPause.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.ImageOnly;
            this.btnStartAndPause.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnStartAndPause.DownBack = ResManager<System.Drawing.Image>.Resource("plugins_download_pause_down");
            this.btnStartAndPause.DrawNarrowImage = null;
            this.btnStartAndPause.DrawNarrowText = null;
            this.btnStartAndPause.DrawRightCircle = false;
            this.btnStartAndPause.DrawRightCircleText = null;
            this.btnStartAndPause.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnStartAndPause.EnableMouse = null;
            this.btnStartAndPause.IsShowToolText = false;
            this.btnStartAndPause.IsToolText = null;
            this.btnStartAndPause.Location = new System.Drawing.Point(425, 27);
            this.btnStartAndPause.MouseBack = ResManager<System.Drawing.Image>.Resource("plugins_download_pause_hover");
            this.btnStartAndPause.Name = "btnStartAndPause";
            this.btnStartAndPause.NormlBack = ResManager<System.Drawing.Image>.Resource("plugins_download_pause_normal");
            this.btnStartAndPause.Size = new System.Drawing.Size(14, 14);
            this.btnStartAndPause.TabIndex = 9;
            this.btnStartAndPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStartAndPause.UseCompatibleTextRendering = true;
            this.btnStartAndPause.UseVisualStyleBackColor = false;
            this.btnStartAndPause.Click += new System.EventHandler(this.btnStartAndPause_Click);
            // 
            // gdiProgressBar1
            // 
            this.gdiProgressBar1.BackColor = System.Drawing.Color.FromArgb(221, 223, 227);
            this.gdiProgressBar1.ForeColor = System.Drawing.Color.FromArgb(121, 194, 239);
            this.gdiProgressBar1.Location = new System.Drawing.Point(55, 32);
            this.gdiProgressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.gdiProgressBar1.Name = "gdiProgressBar1";
            this.gdiProgressBar1.Size = new System.Drawing.Size(348, 4);
            this.gdiProgressBar1.TabIndex = 32;
            this.gdiProgressBar1.Text = null;
            this.gdiProgressBar1.TextColor = System.Drawing.Color.White;
            this.gdiProgressBar1.TextMode = IMPP.Client.control.GDIProgressBarTextModes.None;
            this.gdiProgressBar1.Value = 0F;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(216, 71, 71);
            this.lblError.Location = new System.Drawing.Point(151, 39);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(80, 17);
            this.lblError.TabIndex = 24;
            this.lblError.Text = "未知网络错误";
            this.lblError.Visible = false;
            // 
            // UC_FileDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lbtnOpenFolder);
            this.Controls.Add(this.lbtnOpenFile);
            this.Controls.Add(this.btnFinishDelete);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblReceiveAndAll);
            this.Controls.Add(this.btnProceedDelete);
            this.Controls.Add(this.btnStartAndPause);
            this.Controls.Add(this.picFileType);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.gdiProgressBar1);
            this.Name = "UC_FileDownload";
            this.Size = new System.Drawing.Size(484, 69);
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picFileType;
        private System.Windows.Forms.Label lblFileName;
        private IMPP.UI.SkinControl.SkinButton btnStartAndPause;
        private IMPP.UI.SkinControl.SkinButton btnProceedDelete;
        private IMPP.UI.SkinControl.SkinButton btnFinishDelete;
        private System.Windows.Forms.LinkLabel lbtnOpenFile;
        private System.Windows.Forms.LinkLabel lbtnOpenFolder;
        private IMPP.Client.control.GDIProgressBar gdiProgressBar1;
        private System.Windows.Forms.Label lblReceiveAndAll;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblError;
    }
}
