namespace IMPP.Client
{
    partial class UC_FileReceive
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbtnAccept = new System.Windows.Forms.LinkLabel();
            this.lbtnSaveAs = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileTransferState)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbtnCancel
            // 
            this.lbtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnCancel_LinkClicked);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.lbtnAccept);
            this.panelBottom.Controls.Add(this.lbtnSaveAs);
            this.panelBottom.Controls.SetChildIndex(this.lblFileSize, 0);
            this.panelBottom.Controls.SetChildIndex(this.lbtnSaveAs, 0);
            this.panelBottom.Controls.SetChildIndex(this.lbtnCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.lbtnAccept, 0);
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(194)))), ((int)(((byte)(239)))));
            // 
            // lbtnAccept
            // 
            this.lbtnAccept.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnAccept.AutoSize = true;
            this.lbtnAccept.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnAccept.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbtnAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnAccept.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnAccept.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnAccept.Location = new System.Drawing.Point(176, 2);
            this.lbtnAccept.Name = "lbtnAccept";
            this.lbtnAccept.Size = new System.Drawing.Size(32, 17);
            this.lbtnAccept.TabIndex = 9;
            this.lbtnAccept.TabStop = true;
            this.lbtnAccept.Text = "接收";
            this.lbtnAccept.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnAccept.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnAccept_LinkClicked);
            // 
            // lbtnSaveAs
            // 
            this.lbtnSaveAs.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.AutoSize = true;
            this.lbtnSaveAs.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbtnSaveAs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbtnSaveAs.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.Location = new System.Drawing.Point(214, 2);
            this.lbtnSaveAs.Name = "lbtnSaveAs";
            this.lbtnSaveAs.Size = new System.Drawing.Size(44, 17);
            this.lbtnSaveAs.TabIndex = 10;
            this.lbtnSaveAs.TabStop = true;
            this.lbtnSaveAs.Text = "另存为";
            this.lbtnSaveAs.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbtnSaveAs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnSaveAs_LinkClicked);
            // 
            // UC_FileReceive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "UC_FileReceive";
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileTransferState)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel lbtnAccept;
        private System.Windows.Forms.LinkLabel lbtnSaveAs;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
