namespace IMPP.Client.Business.ChatManager
{
    partial class UCUserInformation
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
            this.lblMiddle = new IMPP.UI.SkinControl.SkinLabel();
            this.lblTop = new IMPP.UI.SkinControl.SkinLabel();
            this.picHeadImage = new IMPP.UI.SkinControl.SkinPictureBox();
            this.tbTel = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.tbMobile = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.lbl_UserName = new IMPP.UI.SkinControl.SkinLabel();
            this.swtxt_Duty = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.spnl_Sex = new IMPP.UI.SkinControl.SkinPanel();
            this.tbEmail = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.lblDuty = new IMPP.UI.SkinControl.SkinLabel();
            this.lblMobile = new IMPP.UI.SkinControl.SkinLabel();
            this.lblEmail = new IMPP.UI.SkinControl.SkinLabel();
            this.lblDeptName = new IMPP.UI.SkinControl.SkinLabel();
            this.lblBottom = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLine1 = new IMPP.UI.SkinControl.SkinLine.SkinLine();
            this.lblTel = new IMPP.UI.SkinControl.SkinLabel();
            this.panel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.rTxtBoxDeptName = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picHeadImage)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMiddle
            // 
            this.lblMiddle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMiddle.AutoSize = true;
            this.lblMiddle.BackColor = System.Drawing.Color.Transparent;
            this.lblMiddle.BorderColor = System.Drawing.Color.White;
            this.lblMiddle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMiddle.Location = new System.Drawing.Point(7, 177);
            this.lblMiddle.Name = "lblMiddle";
            this.lblMiddle.Size = new System.Drawing.Size(152, 17);
            this.lblMiddle.TabIndex = 183;
            this.lblMiddle.Text = "机互传消息，支持文字、图";
            this.lblMiddle.Visible = false;
            // 
            // lblTop
            // 
            this.lblTop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTop.AutoSize = true;
            this.lblTop.BackColor = System.Drawing.Color.Transparent;
            this.lblTop.BorderColor = System.Drawing.Color.White;
            this.lblTop.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTop.Location = new System.Drawing.Point(7, 153);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(152, 17);
            this.lblTop.TabIndex = 182;
            this.lblTop.Text = "无须使用数据线，电脑和手";
            this.lblTop.Visible = false;
            // 
            // picHeadImage
            // 
            this.picHeadImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picHeadImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.picHeadImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picHeadImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHeadImage.Location = new System.Drawing.Point(38, 15);
            this.picHeadImage.Name = "picHeadImage";
            this.picHeadImage.Size = new System.Drawing.Size(85, 85);
            this.picHeadImage.TabIndex = 145;
            this.picHeadImage.TabStop = false;
            this.picHeadImage.Click += new System.EventHandler(this.imgMeShow_Click);
            this.picHeadImage.DoubleClick += new System.EventHandler(this.imgMeShow_DoubleClick);
            // 
            // tbTel
            // 
            this.tbTel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbTel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.tbTel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbTel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTel.ForeColor = System.Drawing.Color.Black;
            this.tbTel.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.tbTel.Location = new System.Drawing.Point(44, 178);
            this.tbTel.Name = "tbTel";
            this.tbTel.ReadOnly = true;
            this.tbTel.Size = new System.Drawing.Size(108, 16);
            this.tbTel.TabIndex = 3;
            this.tbTel.Text = "未登记";
            this.tbTel.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.tbTel.WaterText = "";
            // 
            // tbMobile
            // 
            this.tbMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbMobile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.tbMobile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbMobile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMobile.ForeColor = System.Drawing.Color.Black;
            this.tbMobile.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.tbMobile.Location = new System.Drawing.Point(44, 202);
            this.tbMobile.Name = "tbMobile";
            this.tbMobile.ReadOnly = true;
            this.tbMobile.Size = new System.Drawing.Size(108, 16);
            this.tbMobile.TabIndex = 4;
            this.tbMobile.Text = "13800000000";
            this.tbMobile.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.tbMobile.WaterText = "";
            // 
            // lbl_UserName
            // 
            this.lbl_UserName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_UserName.AutoSize = true;
            this.lbl_UserName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_UserName.BorderColor = System.Drawing.Color.White;
            this.lbl_UserName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbl_UserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbl_UserName.Location = new System.Drawing.Point(36, 106);
            this.lbl_UserName.Name = "lbl_UserName";
            this.lbl_UserName.Size = new System.Drawing.Size(74, 21);
            this.lbl_UserName.TabIndex = 0;
            this.lbl_UserName.Text = "用户姓名";
            // 
            // swtxt_Duty
            // 
            this.swtxt_Duty.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.swtxt_Duty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.swtxt_Duty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.swtxt_Duty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.swtxt_Duty.ForeColor = System.Drawing.Color.Black;
            this.swtxt_Duty.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.swtxt_Duty.Location = new System.Drawing.Point(44, 153);
            this.swtxt_Duty.Name = "swtxt_Duty";
            this.swtxt_Duty.ReadOnly = true;
            this.swtxt_Duty.Size = new System.Drawing.Size(108, 16);
            this.swtxt_Duty.TabIndex = 2;
            this.swtxt_Duty.Text = "未登记";
            this.swtxt_Duty.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.swtxt_Duty.WaterText = "";
            // 
            // spnl_Sex
            // 
            this.spnl_Sex.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.spnl_Sex.BackColor = System.Drawing.Color.Transparent;
            this.spnl_Sex.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("userinfoshow_man");
            this.spnl_Sex.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_Sex.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_Sex.DownBack = null;
            this.spnl_Sex.Location = new System.Drawing.Point(106, 110);
            this.spnl_Sex.MouseBack = null;
            this.spnl_Sex.Name = "spnl_Sex";
            this.spnl_Sex.NormlBack = null;
            this.spnl_Sex.Size = new System.Drawing.Size(16, 16);
            this.spnl_Sex.TabIndex = 1;
            // 
            // tbEmail
            // 
            this.tbEmail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.tbEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbEmail.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbEmail.ForeColor = System.Drawing.Color.Black;
            this.tbEmail.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.tbEmail.Location = new System.Drawing.Point(43, 228);
            this.tbEmail.Multiline = true;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.ReadOnly = true;
            this.tbEmail.Size = new System.Drawing.Size(116, 34);
            this.tbEmail.TabIndex = 5;
            this.tbEmail.Text = "user@mail.example";
            this.tbEmail.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.tbEmail.WaterText = "";
            // 
            // lblDuty
            // 
            this.lblDuty.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDuty.AutoSize = true;
            this.lblDuty.BackColor = System.Drawing.Color.Transparent;
            this.lblDuty.BorderColor = System.Drawing.Color.White;
            this.lblDuty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDuty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.lblDuty.Location = new System.Drawing.Point(8, 153);
            this.lblDuty.Name = "lblDuty";
            this.lblDuty.Size = new System.Drawing.Size(32, 17);
            this.lblDuty.TabIndex = 177;
            this.lblDuty.Text = "职务";
            // 
            // lblMobile
            // 
            this.lblMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMobile.AutoSize = true;
            this.lblMobile.BackColor = System.Drawing.Color.Transparent;
            this.lblMobile.BorderColor = System.Drawing.Color.White;
            this.lblMobile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMobile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.lblMobile.Location = new System.Drawing.Point(8, 203);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(32, 17);
            this.lblMobile.TabIndex = 179;
            this.lblMobile.Text = "手机";
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblEmail.AutoSize = true;
            this.lblEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail.BorderColor = System.Drawing.Color.White;
            this.lblEmail.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.lblEmail.Location = new System.Drawing.Point(8, 228);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 17);
            this.lblEmail.TabIndex = 180;
            this.lblEmail.Text = "邮箱";
            // 
            // lblDeptName
            // 
            this.lblDeptName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDeptName.AutoSize = true;
            this.lblDeptName.BackColor = System.Drawing.Color.Transparent;
            this.lblDeptName.BorderColor = System.Drawing.Color.White;
            this.lblDeptName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeptName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.lblDeptName.Location = new System.Drawing.Point(8, 269);
            this.lblDeptName.Name = "lblDeptName";
            this.lblDeptName.Size = new System.Drawing.Size(32, 17);
            this.lblDeptName.TabIndex = 181;
            this.lblDeptName.Text = "单位";
            // 
            // lblBottom
            // 
            this.lblBottom.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblBottom.AutoSize = true;
            this.lblBottom.BackColor = System.Drawing.Color.Transparent;
            this.lblBottom.BorderColor = System.Drawing.Color.White;
            this.lblBottom.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBottom.Location = new System.Drawing.Point(7, 200);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(140, 17);
            this.lblBottom.TabIndex = 184;
            this.lblBottom.Text = "片、语音、文件等类型。";
            this.lblBottom.Visible = false;
            // 
            // skinLine1
            // 
            this.skinLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.skinLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.skinLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.skinLine1.LineHeight = 1;
            this.skinLine1.Location = new System.Drawing.Point(10, 140);
            this.skinLine1.Name = "skinLine1";
            this.skinLine1.Size = new System.Drawing.Size(144, 1);
            this.skinLine1.TabIndex = 185;
            this.skinLine1.Text = "skinLine1";
            // 
            // lblTel
            // 
            this.lblTel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTel.AutoSize = true;
            this.lblTel.BackColor = System.Drawing.Color.Transparent;
            this.lblTel.BorderColor = System.Drawing.Color.White;
            this.lblTel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.lblTel.Location = new System.Drawing.Point(8, 178);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(32, 17);
            this.lblTel.TabIndex = 178;
            this.lblTel.Text = "电话";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.panel1.Controls.Add(this.picHeadImage);
            this.panel1.Controls.Add(this.spnl_Sex);
            this.panel1.Controls.Add(this.lbl_UserName);
            this.panel1.Controls.Add(this.skinLine1);
            this.panel1.Controls.Add(this.lblDuty);
            this.panel1.Controls.Add(this.swtxt_Duty);
            this.panel1.Controls.Add(this.lblTel);
            this.panel1.Controls.Add(this.tbTel);
            this.panel1.Controls.Add(this.lblMobile);
            this.panel1.Controls.Add(this.tbMobile);
            this.panel1.Controls.Add(this.lblEmail);
            this.panel1.Controls.Add(this.rTxtBoxDeptName);
            this.panel1.Controls.Add(this.tbEmail);
            this.panel1.Controls.Add(this.lblDeptName);
            this.panel1.Controls.Add(this.lblTop);
            this.panel1.Controls.Add(this.lblMiddle);
            this.panel1.Controls.Add(this.lblBottom);
            this.panel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DownBack = null;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.MouseBack = null;
            this.panel1.Name = "panel1";
            this.panel1.NormlBack = null;
            this.panel1.Size = new System.Drawing.Size(161, 450);
            this.panel1.TabIndex = 0;
            // 
            // rTxtBoxDeptName
            // 
            this.rTxtBoxDeptName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rTxtBoxDeptName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.rTxtBoxDeptName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rTxtBoxDeptName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rTxtBoxDeptName.ForeColor = System.Drawing.Color.Black;
            this.rTxtBoxDeptName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.rTxtBoxDeptName.Location = new System.Drawing.Point(44, 269);
            this.rTxtBoxDeptName.Multiline = true;
            this.rTxtBoxDeptName.Name = "rTxtBoxDeptName";
            this.rTxtBoxDeptName.ReadOnly = true;
            this.rTxtBoxDeptName.Size = new System.Drawing.Size(114, 171);
            this.rTxtBoxDeptName.TabIndex = 5;
            this.rTxtBoxDeptName.Text = "示例单位";
            this.rTxtBoxDeptName.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.rTxtBoxDeptName.WaterText = "";
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 100;
            // 
            // UCUserInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCUserInformation";
            this.Size = new System.Drawing.Size(161, 450);
            ((System.ComponentModel.ISupportInitialize)(this.picHeadImage)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinLabel lblMiddle;
        private IMPP.UI.SkinControl.SkinLabel lblTop;
        private IMPP.UI.SkinControl.SkinPictureBox picHeadImage;
        private IMPP.UI.SkinControl.SkinWaterTextBox tbTel;
        private IMPP.UI.SkinControl.SkinWaterTextBox tbMobile;
        private IMPP.UI.SkinControl.SkinLabel lbl_UserName;
        private IMPP.UI.SkinControl.SkinWaterTextBox swtxt_Duty;
        private IMPP.UI.SkinControl.SkinPanel spnl_Sex;
        private IMPP.UI.SkinControl.SkinWaterTextBox tbEmail;
        private IMPP.UI.SkinControl.SkinLabel lblDuty;
        private IMPP.UI.SkinControl.SkinLabel lblMobile;
        private IMPP.UI.SkinControl.SkinLabel lblEmail;
        private IMPP.UI.SkinControl.SkinLabel lblDeptName;
        private IMPP.UI.SkinControl.SkinLabel lblBottom;
        private IMPP.UI.SkinControl.SkinLine.SkinLine skinLine1;
        private IMPP.UI.SkinControl.SkinLabel lblTel;
        private IMPP.UI.SkinControl.SkinPanel panel1;
        private System.Windows.Forms.ToolTip toolTipInfo;
        private IMPP.UI.SkinControl.SkinWaterTextBox rTxtBoxDeptName;
    }
}
