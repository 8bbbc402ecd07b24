namespace IMPP.Client.Business.WorkGroupManage
{
    partial class FrmCreateReservedRoom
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreateReservedRoom));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlBgPhoto = new IMPP.UI.SkinControl.SkinPanel();
            this.picUPhoto = new IMPP.UI.SkinControl.SkinPanel();
            this.skinlblJoinMethod = new IMPP.UI.SkinControl.SkinLabel();
            this.skinRbtNotAllow = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinRbtConfirmation = new IMPP.UI.SkinControl.SkinRadioButton();
            this.skinRbtAllowAll = new IMPP.UI.SkinControl.SkinRadioButton();
            this.labCustomIcon = new IMPP.UI.SkinControl.SkinLabel();
            this.txtRoomDesc = new IMPP.Client.control.UCTextBox();
            this.txtRoomName = new IMPP.Client.control.UCTextBox();
            this.btnSave = new IMPP.UI.SkinControl.SkinButton();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlInterconnect = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel1.SuspendLayout();
            this.pnlBgPhoto.SuspendLayout();
            this.picUPhoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.pnlBgPhoto);
            this.skinPanel1.Controls.Add(this.skinlblJoinMethod);
            this.skinPanel1.Controls.Add(this.skinRbtNotAllow);
            this.skinPanel1.Controls.Add(this.skinRbtConfirmation);
            this.skinPanel1.Controls.Add(this.skinRbtAllowAll);
            this.skinPanel1.Controls.Add(this.labCustomIcon);
            this.skinPanel1.Controls.Add(this.txtRoomDesc);
            this.skinPanel1.Controls.Add(this.txtRoomName);
            this.skinPanel1.Controls.Add(this.btnSave);
            this.skinPanel1.Controls.Add(this.skinLabel2);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(448, 317);
            this.skinPanel1.TabIndex = 0;
            this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
            // 
            // pnlBgPhoto
            // 
            this.pnlBgPhoto.BackColor = System.Drawing.Color.Transparent;
            this.pnlBgPhoto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlBgPhoto.Controls.Add(this.picUPhoto);
            this.pnlBgPhoto.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlBgPhoto.DownBack = null;
            this.pnlBgPhoto.Location = new System.Drawing.Point(18, 24);
            this.pnlBgPhoto.MouseBack = null;
            this.pnlBgPhoto.Name = "pnlBgPhoto";
            this.pnlBgPhoto.NormlBack = null;
            this.pnlBgPhoto.Size = new System.Drawing.Size(76, 76);
            this.pnlBgPhoto.TabIndex = 94;
            // 
            // picUPhoto
            // 
            this.picUPhoto.BackColor = System.Drawing.Color.Transparent;
            this.picUPhoto.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("group_Big_Head");
            this.picUPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picUPhoto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.picUPhoto.Controls.Add(this.pnlInterconnect);
            this.picUPhoto.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.picUPhoto.DownBack = null;
            this.picUPhoto.Location = new System.Drawing.Point(0, 0);
            this.picUPhoto.MouseBack = null;
            this.picUPhoto.Name = "picUPhoto";
            this.picUPhoto.NormlBack = null;
            this.picUPhoto.Size = new System.Drawing.Size(76, 76);
            this.picUPhoto.TabIndex = 88;
            // 
            // skinlblJoinMethod
            // 
            this.skinlblJoinMethod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.skinlblJoinMethod.BorderColor = System.Drawing.Color.White;
            this.skinlblJoinMethod.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblJoinMethod.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinlblJoinMethod.Location = new System.Drawing.Point(11, 144);
            this.skinlblJoinMethod.Name = "skinlblJoinMethod";
            this.skinlblJoinMethod.Size = new System.Drawing.Size(426, 28);
            this.skinlblJoinMethod.TabIndex = 90;
            this.skinlblJoinMethod.Text = "   加入工作组方式：";
            this.skinlblJoinMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // skinRbtNotAllow
            // 
            this.skinRbtNotAllow.AutoSize = true;
            this.skinRbtNotAllow.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtNotAllow.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinRbtNotAllow.DownBack = ((System.Drawing.Image)(resources.GetObject("skinRbtNotAllow.DownBack")));
            this.skinRbtNotAllow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtNotAllow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinRbtNotAllow.LightEffect = false;
            this.skinRbtNotAllow.Location = new System.Drawing.Point(32, 233);
            this.skinRbtNotAllow.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinRbtNotAllow.MouseBack")));
            this.skinRbtNotAllow.Name = "skinRbtNotAllow";
            this.skinRbtNotAllow.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinRbtNotAllow.NormlBack")));
            this.skinRbtNotAllow.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("skinRbtNotAllow.SelectedDownBack")));
            this.skinRbtNotAllow.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("skinRbtNotAllow.SelectedMouseBack")));
            this.skinRbtNotAllow.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("skinRbtNotAllow.SelectedNormlBack")));
            this.skinRbtNotAllow.Size = new System.Drawing.Size(158, 21);
            this.skinRbtNotAllow.TabIndex = 91;
            this.skinRbtNotAllow.Text = "不允许任何人加入工作组";
            this.skinRbtNotAllow.UseVisualStyleBackColor = false;
            // 
            // skinRbtConfirmation
            // 
            this.skinRbtConfirmation.AutoSize = true;
            this.skinRbtConfirmation.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtConfirmation.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinRbtConfirmation.DownBack = ((System.Drawing.Image)(resources.GetObject("skinRbtConfirmation.DownBack")));
            this.skinRbtConfirmation.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtConfirmation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinRbtConfirmation.LightEffect = false;
            this.skinRbtConfirmation.Location = new System.Drawing.Point(32, 206);
            this.skinRbtConfirmation.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinRbtConfirmation.MouseBack")));
            this.skinRbtConfirmation.Name = "skinRbtConfirmation";
            this.skinRbtConfirmation.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinRbtConfirmation.NormlBack")));
            this.skinRbtConfirmation.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("skinRbtConfirmation.SelectedDownBack")));
            this.skinRbtConfirmation.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("skinRbtConfirmation.SelectedMouseBack")));
            this.skinRbtConfirmation.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("skinRbtConfirmation.SelectedNormlBack")));
            this.skinRbtConfirmation.Size = new System.Drawing.Size(182, 21);
            this.skinRbtConfirmation.TabIndex = 92;
            this.skinRbtConfirmation.Text = "需要验证身份才能加入工作组";
            this.skinRbtConfirmation.UseVisualStyleBackColor = false;
            // 
            // skinRbtAllowAll
            // 
            this.skinRbtAllowAll.AutoSize = true;
            this.skinRbtAllowAll.BackColor = System.Drawing.Color.Transparent;
            this.skinRbtAllowAll.Checked = true;
            this.skinRbtAllowAll.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinRbtAllowAll.DownBack = ((System.Drawing.Image)(resources.GetObject("skinRbtAllowAll.DownBack")));
            this.skinRbtAllowAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinRbtAllowAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.skinRbtAllowAll.LightEffect = false;
            this.skinRbtAllowAll.Location = new System.Drawing.Point(32, 179);
            this.skinRbtAllowAll.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinRbtAllowAll.MouseBack")));
            this.skinRbtAllowAll.Name = "skinRbtAllowAll";
            this.skinRbtAllowAll.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinRbtAllowAll.NormlBack")));
            this.skinRbtAllowAll.SelectedDownBack = ((System.Drawing.Image)(resources.GetObject("skinRbtAllowAll.SelectedDownBack")));
            this.skinRbtAllowAll.SelectedMouseBack = ((System.Drawing.Image)(resources.GetObject("skinRbtAllowAll.SelectedMouseBack")));
            this.skinRbtAllowAll.SelectedNormlBack = ((System.Drawing.Image)(resources.GetObject("skinRbtAllowAll.SelectedNormlBack")));
            this.skinRbtAllowAll.Size = new System.Drawing.Size(146, 21);
            this.skinRbtAllowAll.TabIndex = 93;
            this.skinRbtAllowAll.TabStop = true;
            this.skinRbtAllowAll.Text = "允许任何人加入工作组";
            this.skinRbtAllowAll.UseVisualStyleBackColor = false;
            // 
            // labCustomIcon
            // 
            this.labCustomIcon.AutoSize = true;
            this.labCustomIcon.BackColor = System.Drawing.Color.Transparent;
            this.labCustomIcon.BorderColor = System.Drawing.Color.White;
            this.labCustomIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labCustomIcon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCustomIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(105)))), ((int)(((byte)(169)))));
            this.labCustomIcon.Location = new System.Drawing.Point(28, 103);
            this.labCustomIcon.Margin = new System.Windows.Forms.Padding(0);
            this.labCustomIcon.Name = "labCustomIcon";
            this.labCustomIcon.Size = new System.Drawing.Size(56, 17);
            this.labCustomIcon.TabIndex = 89;
            this.labCustomIcon.Text = "更换图标";
            this.labCustomIcon.Click += new System.EventHandler(this.labCustomIcon_Click);
            // 
            // txtRoomDesc
            // 
            this.txtRoomDesc.BackColor = System.Drawing.Color.White;
            this.txtRoomDesc.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtRoomDesc.Location = new System.Drawing.Point(186, 57);
            this.txtRoomDesc.MaxLength = 100;
            this.txtRoomDesc.Multiline = true;
            this.txtRoomDesc.Name = "txtRoomDesc";
            this.txtRoomDesc.Size = new System.Drawing.Size(246, 74);
            this.txtRoomDesc.TabIndex = 1;
            // 
            // txtRoomName
            // 
            this.txtRoomName.BackColor = System.Drawing.Color.White;
            this.txtRoomName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtRoomName.Location = new System.Drawing.Point(186, 14);
            this.txtRoomName.MaxLength = 15;
            this.txtRoomName.Name = "txtRoomName";
            this.txtRoomName.Size = new System.Drawing.Size(246, 26);
            this.txtRoomName.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(159)))), ((int)(((byte)(215)))));
            this.btnSave.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Blue;
            this.btnSave.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnSave.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSave.DownBack")));
            this.btnSave.DrawNarrowImage = null;
            this.btnSave.DrawNarrowText = null;
            this.btnSave.DrawRightCircle = false;
            this.btnSave.DrawRightCircleText = null;
            this.btnSave.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnSave.EnableMouse = null;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.IsShowToolText = false;
            this.btnSave.IsToolText = null;
            this.btnSave.Location = new System.Drawing.Point(367, 281);
            this.btnSave.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSave.MouseBack")));
            this.btnSave.Name = "btnSave";
            this.btnSave.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSave.NormlBack")));
            this.btnSave.Size = new System.Drawing.Size(70, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "创建(&S)";
            this.btnSave.UseCompatibleTextRendering = true;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.Black;
            this.skinLabel2.Location = new System.Drawing.Point(108, 58);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(80, 17);
            this.skinLabel2.TabIndex = 7;
            this.skinLabel2.Text = "工作组描述：";
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.Black;
            this.skinLabel1.Location = new System.Drawing.Point(108, 19);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(80, 17);
            this.skinLabel1.TabIndex = 6;
            this.skinLabel1.Text = "工作组名称：";
            // 
            // pnlInterconnect
            // 
            this.pnlInterconnect.BackColor = System.Drawing.Color.Transparent;
            this.pnlInterconnect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.pnlInterconnect.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlInterconnect.DownBack = null;
            this.pnlInterconnect.Location = new System.Drawing.Point(0, 0);
            this.pnlInterconnect.MouseBack = null;
            this.pnlInterconnect.Name = "pnlInterconnect";
            this.pnlInterconnect.NormlBack = null;
            this.pnlInterconnect.Size = new System.Drawing.Size(76, 76);
            this.pnlInterconnect.TabIndex = 0;
            this.pnlInterconnect.Visible = true;
            // 
            // FrmCreateReservedRoom
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 348);
            this.Controls.Add(this.skinPanel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 348);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 348);
            this.Name = "FrmCreateReservedRoom";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCreateReservedRoom_Load);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.pnlBgPhoto.ResumeLayout(false);
            this.picUPhoto.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinButton btnSave;
        private IMPP.UI.SkinControl.SkinLabel skinLabel2;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.Client.control.UCTextBox txtRoomName;
        private IMPP.Client.control.UCTextBox txtRoomDesc;
        private IMPP.UI.SkinControl.SkinLabel labCustomIcon;
        private IMPP.UI.SkinControl.SkinPanel picUPhoto;
        private IMPP.UI.SkinControl.SkinLabel skinlblJoinMethod;
        private IMPP.UI.SkinControl.SkinRadioButton skinRbtNotAllow;
        private IMPP.UI.SkinControl.SkinRadioButton skinRbtConfirmation;
        private IMPP.UI.SkinControl.SkinRadioButton skinRbtAllowAll;
        private IMPP.UI.SkinControl.SkinPanel pnlBgPhoto;
        private IMPP.UI.SkinControl.SkinPanel pnlInterconnect;
    }
}
