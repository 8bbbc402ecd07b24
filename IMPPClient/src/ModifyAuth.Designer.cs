namespace IMPP.Client
{
    partial class ModifyAuth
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyAuth));
            this.pnlImg = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.skinbBtnModify = new IMPP.UI.SkinControl.SkinButton();
            this.skinLabelTip = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlImg
            // 
            this.pnlImg.BackColor = System.Drawing.SystemColors.Control;
            this.pnlImg.Controls.Add(this.pictureBox1);
            this.pnlImg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImg.Location = new System.Drawing.Point(1, 30);
            this.pnlImg.Name = "pnlImg";
            this.pnlImg.Size = new System.Drawing.Size(359, 105);
            this.pnlImg.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Re_certification");
            this.pictureBox1.ImageLocation = "";
            this.pictureBox1.Location = new System.Drawing.Point(126, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(116, 83);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.skinbBtnModify);
            this.panel1.Controls.Add(this.skinLabelTip);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 135);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(359, 136);
            this.panel1.TabIndex = 1;
            // 
            // skinbBtnModify
            // 
            this.skinbBtnModify.BackColor = System.Drawing.Color.Transparent;
            this.skinbBtnModify.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinbBtnModify.DownBack = ((System.Drawing.Image)(resources.GetObject("skinbBtnModify.DownBack")));
            this.skinbBtnModify.DrawNarrowImage = null;
            this.skinbBtnModify.DrawNarrowText = null;
            this.skinbBtnModify.DrawRightCircle = false;
            this.skinbBtnModify.DrawRightCircleText = null;
            this.skinbBtnModify.DrawType = IMPP.UI.SkinControl.DrawStyle.ImgAndWords;
            this.skinbBtnModify.EnableMouse = null;
            this.skinbBtnModify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinbBtnModify.IsShowToolText = false;
            this.skinbBtnModify.IsToolText = null;
            this.skinbBtnModify.Location = new System.Drawing.Point(108, 78);
            this.skinbBtnModify.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinbBtnModify.MouseBack")));
            this.skinbBtnModify.Name = "skinbBtnModify";
            this.skinbBtnModify.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinbBtnModify.NormlBack")));
            this.skinbBtnModify.Size = new System.Drawing.Size(156, 30);
            this.skinbBtnModify.TabIndex = 1;
            this.skinbBtnModify.Text = "重新认证";
            this.skinbBtnModify.UseCompatibleTextRendering = true;
            this.skinbBtnModify.UseVisualStyleBackColor = false;
            this.skinbBtnModify.Click += new System.EventHandler(this.skinbBtnModify_Click);
            // 
            // skinLabelTip
            // 
            this.skinLabelTip.AutoSize = true;
            this.skinLabelTip.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelTip.BorderColor = System.Drawing.Color.White;
            this.skinLabelTip.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.skinLabelTip.Location = new System.Drawing.Point(48, 40);
            this.skinLabelTip.Name = "skinLabelTip";
            this.skinLabelTip.Size = new System.Drawing.Size(261, 16);
            this.skinLabelTip.TabIndex = 0;
            this.skinLabelTip.Text = "您正在使用的设备与认证设备不一致，请重新认证。";
            // 
            // ModifyAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 272);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlImg);
            this.Name = "ModifyAuth";
            this.Text = "认证更改";
            this.pnlImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlImg;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private IMPP.UI.SkinControl.SkinButton skinbBtnModify;
        private IMPP.UI.SkinControl.SkinLabel skinLabelTip;

    }
}
