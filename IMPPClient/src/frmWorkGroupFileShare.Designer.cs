namespace IMPP.Client
{
    partial class FrmWorkGroupFileShare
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelOneLoadingStart = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPictureBox1 = new IMPP.UI.SkinControl.SkinPictureBox();
            this.panelLoadingError = new IMPP.UI.SkinControl.SkinPanel();
            this.lblRetry = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPictureBox2 = new IMPP.UI.SkinControl.SkinPictureBox();
            this.panelLoadingEmpty = new IMPP.UI.SkinControl.SkinPanel();
            this.label1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPictureBox3 = new IMPP.UI.SkinControl.SkinPictureBox();
            this.panelHideScroll = new IMPP.UI.SkinControl.SkinPanel();
            this.uC_WorkGroupFileList1 = new IMPP.Client.Business.WorkGroupFileShare.UC_WorkGroupFileList();
            this.panelTop = new IMPP.UI.SkinControl.SkinPanel();
            this.lblFileType = new IMPP.UI.SkinControl.SkinLabel();
            this.lblOrder = new IMPP.UI.SkinControl.SkinLabel();
            this.lblSender = new IMPP.UI.SkinControl.SkinLabel();
            this.lbltime = new IMPP.UI.SkinControl.SkinLabel();
            this.panelDown = new IMPP.UI.SkinControl.SkinPanel();
            this.lblFileCount = new IMPP.UI.SkinControl.SkinLabel();
            this.panelOneLoadingStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            this.panelLoadingError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox2)).BeginInit();
            this.panelLoadingEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox3)).BeginInit();
            this.panelHideScroll.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOneLoadingStart
            // 
            this.panelOneLoadingStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelOneLoadingStart.BackColor = System.Drawing.Color.Transparent;
            this.panelOneLoadingStart.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelOneLoadingStart.Controls.Add(this.skinLabel1);
            this.panelOneLoadingStart.Controls.Add(this.skinPictureBox1);
            this.panelOneLoadingStart.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelOneLoadingStart.DownBack = null;
            this.panelOneLoadingStart.Location = new System.Drawing.Point(62, 185);
            this.panelOneLoadingStart.MouseBack = null;
            this.panelOneLoadingStart.Name = "panelOneLoadingStart";
            this.panelOneLoadingStart.NormlBack = null;
            this.panelOneLoadingStart.Size = new System.Drawing.Size(200, 30);
            this.panelOneLoadingStart.TabIndex = 9;
            this.panelOneLoadingStart.Visible = false;
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.skinLabel1.Location = new System.Drawing.Point(63, 7);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(104, 17);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = "正在加载文件列表";
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("workgroup_share_file_loading");
            this.skinPictureBox1.Location = new System.Drawing.Point(37, 7);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(16, 16);
            this.skinPictureBox1.TabIndex = 4;
            this.skinPictureBox1.TabStop = false;
            // 
            // panelLoadingError
            // 
            this.panelLoadingError.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelLoadingError.BackColor = System.Drawing.Color.Transparent;
            this.panelLoadingError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelLoadingError.Controls.Add(this.lblRetry);
            this.panelLoadingError.Controls.Add(this.skinLabel2);
            this.panelLoadingError.Controls.Add(this.skinPictureBox2);
            this.panelLoadingError.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelLoadingError.DownBack = null;
            this.panelLoadingError.Location = new System.Drawing.Point(62, 185);
            this.panelLoadingError.MouseBack = null;
            this.panelLoadingError.Name = "panelLoadingError";
            this.panelLoadingError.NormlBack = null;
            this.panelLoadingError.Size = new System.Drawing.Size(200, 30);
            this.panelLoadingError.TabIndex = 10;
            this.panelLoadingError.Visible = false;
            // 
            // lblRetry
            // 
            this.lblRetry.AutoSize = true;
            this.lblRetry.BackColor = System.Drawing.Color.Transparent;
            this.lblRetry.BorderColor = System.Drawing.Color.White;
            this.lblRetry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRetry.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRetry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(138)))), ((int)(((byte)(241)))));
            this.lblRetry.Location = new System.Drawing.Point(162, 7);
            this.lblRetry.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblRetry.Name = "lblRetry";
            this.lblRetry.Size = new System.Drawing.Size(32, 17);
            this.lblRetry.TabIndex = 1;
            this.lblRetry.TabStop = true;
            this.lblRetry.Text = "重试";
            this.lblRetry.Click += new System.EventHandler(this.lblRetry_Click);
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.skinLabel2.Location = new System.Drawing.Point(38, 7);
            this.skinLabel2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(128, 17);
            this.skinLabel2.TabIndex = 6;
            this.skinLabel2.Text = "加载文件列表失败，请";
            // 
            // skinPictureBox2
            // 
            this.skinPictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox2.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("workgroup_share_file_wrong");
            this.skinPictureBox2.Location = new System.Drawing.Point(8, 6);
            this.skinPictureBox2.Name = "skinPictureBox2";
            this.skinPictureBox2.Size = new System.Drawing.Size(19, 19);
            this.skinPictureBox2.TabIndex = 5;
            this.skinPictureBox2.TabStop = false;
            // 
            // panelLoadingEmpty
            // 
            this.panelLoadingEmpty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelLoadingEmpty.BackColor = System.Drawing.Color.Transparent;
            this.panelLoadingEmpty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelLoadingEmpty.Controls.Add(this.label1);
            this.panelLoadingEmpty.Controls.Add(this.skinPictureBox3);
            this.panelLoadingEmpty.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelLoadingEmpty.DownBack = null;
            this.panelLoadingEmpty.Location = new System.Drawing.Point(42, 110);
            this.panelLoadingEmpty.MouseBack = null;
            this.panelLoadingEmpty.Name = "panelLoadingEmpty";
            this.panelLoadingEmpty.NormlBack = null;
            this.panelLoadingEmpty.Size = new System.Drawing.Size(240, 180);
            this.panelLoadingEmpty.TabIndex = 11;
            this.panelLoadingEmpty.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.label1.Location = new System.Drawing.Point(82, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "暂无文件记录";
            // 
            // skinPictureBox3
            // 
            this.skinPictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox3.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("workgroup_share_file_empty");
            this.skinPictureBox3.Location = new System.Drawing.Point(5, 3);
            this.skinPictureBox3.Name = "skinPictureBox3";
            this.skinPictureBox3.Size = new System.Drawing.Size(231, 174);
            this.skinPictureBox3.TabIndex = 0;
            this.skinPictureBox3.TabStop = false;
            // 
            // panelHideScroll
            // 
            this.panelHideScroll.BackColor = System.Drawing.Color.Transparent;
            this.panelHideScroll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelHideScroll.Controls.Add(this.uC_WorkGroupFileList1);
            this.panelHideScroll.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelHideScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHideScroll.DownBack = null;
            this.panelHideScroll.Location = new System.Drawing.Point(0, 28);
            this.panelHideScroll.Margin = new System.Windows.Forms.Padding(0);
            this.panelHideScroll.MouseBack = null;
            this.panelHideScroll.Name = "panelHideScroll";
            this.panelHideScroll.NormlBack = null;
            this.panelHideScroll.Size = new System.Drawing.Size(325, 342);
            this.panelHideScroll.TabIndex = 12;
            // 
            // uC_WorkGroupFileList1
            // 
            this.uC_WorkGroupFileList1.BackColor = System.Drawing.Color.Transparent;
            this.uC_WorkGroupFileList1.CausesValidation = false;
            this.uC_WorkGroupFileList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_WorkGroupFileList1.Location = new System.Drawing.Point(0, 0);
            this.uC_WorkGroupFileList1.Margin = new System.Windows.Forms.Padding(0);
            this.uC_WorkGroupFileList1.MinimumSize = new System.Drawing.Size(325, 0);
            this.uC_WorkGroupFileList1.Name = "uC_WorkGroupFileList1";
            this.uC_WorkGroupFileList1.Size = new System.Drawing.Size(325, 342);
            this.uC_WorkGroupFileList1.TabIndex = 7;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelTop.Controls.Add(this.lblFileType);
            this.panelTop.Controls.Add(this.lblOrder);
            this.panelTop.Controls.Add(this.lblSender);
            this.panelTop.Controls.Add(this.lbltime);
            this.panelTop.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.DownBack = null;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.MouseBack = null;
            this.panelTop.Name = "panelTop";
            this.panelTop.NormlBack = null;
            this.panelTop.Size = new System.Drawing.Size(325, 28);
            this.panelTop.TabIndex = 3;
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.BackColor = System.Drawing.Color.Transparent;
            this.lblFileType.BorderColor = System.Drawing.Color.White;
            this.lblFileType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lblFileType.Location = new System.Drawing.Point(169, 6);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(56, 17);
            this.lblFileType.TabIndex = 3;
            this.lblFileType.Text = "文件类型";
            this.lblFileType.Click += new System.EventHandler(this.lblFileType_Click);
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblOrder.BorderColor = System.Drawing.Color.White;
            this.lblOrder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblOrder.Location = new System.Drawing.Point(9, 6);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(44, 17);
            this.lblOrder.TabIndex = 2;
            this.lblOrder.Text = "排序：";
            // 
            // lblSender
            // 
            this.lblSender.AutoSize = true;
            this.lblSender.BackColor = System.Drawing.Color.Transparent;
            this.lblSender.BorderColor = System.Drawing.Color.White;
            this.lblSender.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSender.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSender.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lblSender.Location = new System.Drawing.Point(118, 6);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(44, 17);
            this.lblSender.TabIndex = 1;
            this.lblSender.TabStop = true;
            this.lblSender.Text = "上传者";
            this.lblSender.Click += new System.EventHandler(this.lblSender_Click);
            // 
            // lbltime
            // 
            this.lbltime.AutoSize = true;
            this.lbltime.BackColor = System.Drawing.Color.Transparent;
            this.lbltime.BorderColor = System.Drawing.Color.White;
            this.lbltime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbltime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lbltime.Location = new System.Drawing.Point(56, 6);
            this.lbltime.Name = "lbltime";
            this.lbltime.Size = new System.Drawing.Size(56, 17);
            this.lbltime.TabIndex = 1;
            this.lbltime.TabStop = true;
            this.lbltime.Text = "上传时间";
            this.lbltime.Click += new System.EventHandler(this.lbltime_Click);
            // 
            // panelDown
            // 
            this.panelDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.panelDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panelDown.Controls.Add(this.lblFileCount);
            this.panelDown.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDown.DownBack = null;
            this.panelDown.Location = new System.Drawing.Point(0, 370);
            this.panelDown.Margin = new System.Windows.Forms.Padding(0);
            this.panelDown.MouseBack = null;
            this.panelDown.Name = "panelDown";
            this.panelDown.NormlBack = null;
            this.panelDown.Size = new System.Drawing.Size(325, 30);
            this.panelDown.TabIndex = 5;
            // 
            // lblFileCount
            // 
            this.lblFileCount.AutoSize = true;
            this.lblFileCount.BackColor = System.Drawing.Color.Transparent;
            this.lblFileCount.BorderColor = System.Drawing.Color.White;
            this.lblFileCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileCount.Location = new System.Drawing.Point(8, 7);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(192, 17);
            this.lblFileCount.TabIndex = 0;
            this.lblFileCount.Text = "已用空间：共计0个文件 0GB/0GB";
            // 
            // FrmWorkGroupFileShare
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BackToColor = false;
            this.ClientSize = new System.Drawing.Size(325, 400);
            this.ControlBox = false;
            this.Controls.Add(this.panelOneLoadingStart);
            this.Controls.Add(this.panelLoadingError);
            this.Controls.Add(this.panelLoadingEmpty);
            this.Controls.Add(this.panelHideScroll);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelDown);
            this.EffectCaption = IMPP.UI.TitleType.None;
            this.IsShowBorderPalace = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(325, 400);
            this.Mobile = IMPP.UI.MobileStyle.Ban;
            this.MobileApi = false;
            this.Name = "FrmWorkGroupFileShare";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "文件管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWorkGroupFileShare_FormClosing);
            this.Resize += new System.EventHandler(this.FrmWorkGroupFileShare_Resize);
            this.panelOneLoadingStart.ResumeLayout(false);
            this.panelOneLoadingStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            this.panelLoadingError.ResumeLayout(false);
            this.panelLoadingError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox2)).EndInit();
            this.panelLoadingEmpty.ResumeLayout(false);
            this.panelLoadingEmpty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox3)).EndInit();
            this.panelHideScroll.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelDown.ResumeLayout(false);
            this.panelDown.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.SkinControl.SkinPanel panelTop;
        private UI.SkinControl.SkinPanel panelDown;
        private UI.SkinControl.SkinLabel lblSender;
        private UI.SkinControl.SkinLabel lbltime;
        private UI.SkinControl.SkinLabel lblOrder;
        private UI.SkinControl.SkinLabel lblFileCount;
        private Business.WorkGroupFileShare.UC_WorkGroupFileList uC_WorkGroupFileList1;
        private UI.SkinControl.SkinPanel panelOneLoadingStart;
        private UI.SkinControl.SkinPictureBox skinPictureBox1;
        private UI.SkinControl.SkinLabel skinLabel1;
        private UI.SkinControl.SkinPanel panelLoadingError;
        private UI.SkinControl.SkinLabel skinLabel2;
        private UI.SkinControl.SkinPictureBox skinPictureBox2;
        private UI.SkinControl.SkinPanel panelLoadingEmpty;
        private UI.SkinControl.SkinPictureBox skinPictureBox3;
        private UI.SkinControl.SkinLabel label1;
        private UI.SkinControl.SkinPanel panelHideScroll;
        private UI.SkinControl.SkinLabel lblRetry;
        private UI.SkinControl.SkinLabel lblFileType;
    }
}
