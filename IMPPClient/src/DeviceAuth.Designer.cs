namespace IMPP.Client
{
    partial class DeviceAuth
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAuth));
            this.pnlImg = new System.Windows.Forms.Panel();
            this.skinPictureBox1 = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlTip = new System.Windows.Forms.Panel();
            this.skinLabelPhoneNum = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabelPhoneNumTitle = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabelTip = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.skinBtnAuth = new IMPP.UI.SkinControl.SkinButton();
            this.pnlImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            this.pnlTip.SuspendLayout();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlImg
            // 
            this.pnlImg.BackColor = System.Drawing.SystemColors.Control;
            this.pnlImg.Controls.Add(this.skinPictureBox1);
            this.pnlImg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImg.Location = new System.Drawing.Point(1, 30);
            this.pnlImg.Name = "pnlImg";
            this.pnlImg.Size = new System.Drawing.Size(359, 88);
            this.pnlImg.TabIndex = 0;
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("Start_authentication");
            this.skinPictureBox1.ImageLocation = "";
            this.skinPictureBox1.Location = new System.Drawing.Point(134, 20);
            this.skinPictureBox1.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(84, 68);
            this.skinPictureBox1.TabIndex = 0;
            this.skinPictureBox1.TabStop = false;
            // 
            // pnlTip
            // 
            this.pnlTip.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTip.Controls.Add(this.skinLabelPhoneNum);
            this.pnlTip.Controls.Add(this.skinLabelPhoneNumTitle);
            this.pnlTip.Controls.Add(this.skinLabelTip);
            this.pnlTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTip.Location = new System.Drawing.Point(1, 118);
            this.pnlTip.Name = "pnlTip";
            this.pnlTip.Size = new System.Drawing.Size(359, 88);
            this.pnlTip.TabIndex = 1;
            // 
            // skinLabelPhoneNum
            // 
            this.skinLabelPhoneNum.AutoSize = true;
            this.skinLabelPhoneNum.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelPhoneNum.BorderColor = System.Drawing.Color.White;
            this.skinLabelPhoneNum.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelPhoneNum.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabelPhoneNum.Location = new System.Drawing.Point(179, 67);
            this.skinLabelPhoneNum.Name = "skinLabelPhoneNum";
            this.skinLabelPhoneNum.Size = new System.Drawing.Size(20, 16);
            this.skinLabelPhoneNum.TabIndex = 3;
            this.skinLabelPhoneNum.Text = "    ";
            // 
            // skinLabelPhoneNumTitle
            // 
            this.skinLabelPhoneNumTitle.AutoSize = true;
            this.skinLabelPhoneNumTitle.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelPhoneNumTitle.BorderColor = System.Drawing.Color.White;
            this.skinLabelPhoneNumTitle.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelPhoneNumTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabelPhoneNumTitle.Location = new System.Drawing.Point(105, 67);
            this.skinLabelPhoneNumTitle.Name = "skinLabelPhoneNumTitle";
            this.skinLabelPhoneNumTitle.Size = new System.Drawing.Size(74, 16);
            this.skinLabelPhoneNumTitle.TabIndex = 2;
            this.skinLabelPhoneNumTitle.Text = "验证手机号：";
            // 
            // skinLabelTip
            // 
            this.skinLabelTip.AutoSize = true;
            this.skinLabelTip.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelTip.BorderColor = System.Drawing.Color.White;
            this.skinLabelTip.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.skinLabelTip.Location = new System.Drawing.Point(18, 25);
            this.skinLabelTip.MaximumSize = new System.Drawing.Size(320, 0);
            this.skinLabelTip.Name = "skinLabelTip";
            this.skinLabelTip.Size = new System.Drawing.Size(316, 32);
            this.skinLabelTip.TabIndex = 1;
            this.skinLabelTip.Text = "为保障你的聚联帐号安全，当前设备需要进行身份认证，通过后下次无需再认证";
            this.skinLabelTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBtn
            // 
            this.pnlBtn.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBtn.Controls.Add(this.skinBtnAuth);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtn.Location = new System.Drawing.Point(1, 206);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(359, 80);
            this.pnlBtn.TabIndex = 2;
            // 
            // skinBtnAuth
            // 
            this.skinBtnAuth.BackColor = System.Drawing.Color.Transparent;
            this.skinBtnAuth.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinBtnAuth.DownBack = ((System.Drawing.Image)(resources.GetObject("skinBtnAuth.DownBack")));
            this.skinBtnAuth.DrawNarrowImage = null;
            this.skinBtnAuth.DrawNarrowText = null;
            this.skinBtnAuth.DrawRightCircle = false;
            this.skinBtnAuth.DrawRightCircleText = null;
            this.skinBtnAuth.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.skinBtnAuth.EnableMouse = null;
            this.skinBtnAuth.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinBtnAuth.IsShowToolText = false;
            this.skinBtnAuth.IsToolText = null;
            this.skinBtnAuth.Location = new System.Drawing.Point(104, 22);
            this.skinBtnAuth.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinBtnAuth.MouseBack")));
            this.skinBtnAuth.Name = "skinBtnAuth";
            this.skinBtnAuth.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinBtnAuth.NormlBack")));
            this.skinBtnAuth.Size = new System.Drawing.Size(156, 30);
            this.skinBtnAuth.TabIndex = 0;
            this.skinBtnAuth.Text = "开始认证";
            this.skinBtnAuth.UseCompatibleTextRendering = true;
            this.skinBtnAuth.UseVisualStyleBackColor = false;
            this.skinBtnAuth.Click += new System.EventHandler(this.skinBtnAuth_Click);
            // 
            // DeviceAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSeaGreen;
            this.ClientSize = new System.Drawing.Size(361, 287);
            this.Controls.Add(this.pnlBtn);
            this.Controls.Add(this.pnlTip);
            this.Controls.Add(this.pnlImg);
            this.Name = "DeviceAuth";
            this.Text = "设备认证";
            this.pnlImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            this.pnlTip.ResumeLayout(false);
            this.pnlTip.PerformLayout();
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlImg;
        private System.Windows.Forms.Panel pnlTip;
        private IMPP.UI.SkinControl.SkinLabel skinLabelTip;
        private System.Windows.Forms.Panel pnlBtn;
        private IMPP.UI.SkinControl.SkinButton skinBtnAuth;
        private IMPP.UI.SkinControl.SkinPictureBox skinPictureBox1;
        private IMPP.UI.SkinControl.SkinLabel skinLabelPhoneNum;
        private IMPP.UI.SkinControl.SkinLabel skinLabelPhoneNumTitle;
    }
}
