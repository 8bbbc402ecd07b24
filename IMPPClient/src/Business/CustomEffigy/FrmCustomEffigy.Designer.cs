namespace IMPP.Client.Business.CustomEffigy
{
    partial class FrmCustomEffigy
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomEffigy));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.tctlContacts = new IMPP.UI.SkinControl.SkinTabControl();
            this.tabPageCommon = new System.Windows.Forms.TabPage();
            this.skinPanel6 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinlblMoveInformation = new IMPP.UI.SkinControl.SkinLabel();
            this.btnLocalPicture = new IMPP.UI.SkinControl.SkinButton();
            this.tabPageQuick = new System.Windows.Forms.TabPage();
            this.ucDefaultHeadImg1 = new IMPP.Client.Business.CustomEffigy.Controls.UCDefaultHeadImg();
            this.skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
            this.pnlRight = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPBHeadImg = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinlblHeadText = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinlblInformation = new IMPP.UI.SkinControl.SkinLabel();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.btnOK = new IMPP.UI.SkinControl.SkinButton();
            this.skinPanel1.SuspendLayout();
            this.tctlContacts.SuspendLayout();
            this.tabPageCommon.SuspendLayout();
            this.tabPageQuick.SuspendLayout();
            this.skinPanel5.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBHeadImg)).BeginInit();
            this.skinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Gainsboro;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.skinPanel1.Controls.Add(this.tctlContacts);
            this.skinPanel1.Controls.Add(this.skinPanel5);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(619, 434);
            this.skinPanel1.TabIndex = 0;
            // 
            // tctlContacts
            // 
            this.tctlContacts.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tctlContacts.Controls.Add(this.tabPageCommon);
            this.tctlContacts.Controls.Add(this.tabPageQuick);
            this.tctlContacts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tctlContacts.HeadBack = null;
            this.tctlContacts.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tctlContacts.ItemSize = new System.Drawing.Size(103, 32);
            this.tctlContacts.Location = new System.Drawing.Point(0, 0);
            this.tctlContacts.Margin = new System.Windows.Forms.Padding(0);
            this.tctlContacts.Name = "tctlContacts";
            this.tctlContacts.Padding = new System.Drawing.Point(0, 0);
            this.tctlContacts.PageArrowDown = null;
            this.tctlContacts.PageArrowHover = null;
            this.tctlContacts.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageCloseHover")));
            this.tctlContacts.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageCloseNormal")));
            this.tctlContacts.PageDown = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageDown")));
            this.tctlContacts.PageFontColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(169)))), ((int)(((byte)(233)))));
            this.tctlContacts.PageFontColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tctlContacts.PageHover = ((System.Drawing.Image)(resources.GetObject("tctlContacts.PageHover")));
            this.tctlContacts.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tctlContacts.PageNorml = null;
            this.tctlContacts.SelectedIndex = 0;
            this.tctlContacts.Size = new System.Drawing.Size(475, 376);
            this.tctlContacts.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tctlContacts.TabIndex = 21;
            // 
            // tabPageCommon
            // 
            this.tabPageCommon.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tabPageCommon.Controls.Add(this.skinPanel6);
            this.tabPageCommon.Controls.Add(this.skinlblMoveInformation);
            this.tabPageCommon.Controls.Add(this.btnLocalPicture);
            this.tabPageCommon.Location = new System.Drawing.Point(0, 32);
            this.tabPageCommon.Name = "tabPageCommon";
            this.tabPageCommon.Size = new System.Drawing.Size(475, 344);
            this.tabPageCommon.TabIndex = 0;
            this.tabPageCommon.Text = "自定义头像";
            // 
            // skinPanel6
            // 
            this.skinPanel6.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel6.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel6.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel6.DownBack = ((System.Drawing.Image)(resources.GetObject("skinPanel6.DownBack")));
            this.skinPanel6.Location = new System.Drawing.Point(64, 67);
            this.skinPanel6.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinPanel6.MouseBack")));
            this.skinPanel6.Name = "skinPanel6";
            this.skinPanel6.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinPanel6.NormlBack")));
            this.skinPanel6.Size = new System.Drawing.Size(350, 227);
            this.skinPanel6.TabIndex = 1;
            // 
            // skinlblMoveInformation
            // 
            this.skinlblMoveInformation.AutoSize = true;
            this.skinlblMoveInformation.BackColor = System.Drawing.Color.Transparent;
            this.skinlblMoveInformation.BorderColor = System.Drawing.Color.White;
            this.skinlblMoveInformation.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblMoveInformation.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.skinlblMoveInformation.Location = new System.Drawing.Point(102, 320);
            this.skinlblMoveInformation.Name = "skinlblMoveInformation";
            this.skinlblMoveInformation.Size = new System.Drawing.Size(260, 17);
            this.skinlblMoveInformation.TabIndex = 3;
            this.skinlblMoveInformation.Text = "通过拖拽，达到自己满意的的效果，在右侧预览";
            // 
            // btnLocalPicture
            // 
            this.btnLocalPicture.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnLocalPicture.BackColor = System.Drawing.Color.AliceBlue;
            this.btnLocalPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLocalPicture.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.LinkNoRecommend;
            this.btnLocalPicture.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnLocalPicture.DownBack = ((System.Drawing.Image)(resources.GetObject("btnLocalPicture.DownBack")));
            this.btnLocalPicture.DrawNarrowImage = null;
            this.btnLocalPicture.DrawNarrowText = null;
            this.btnLocalPicture.DrawRightCircle = false;
            this.btnLocalPicture.DrawRightCircleText = null;
            this.btnLocalPicture.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyTxt;
            this.btnLocalPicture.EnableMouse = null;
            this.btnLocalPicture.IsShowToolText = false;
            this.btnLocalPicture.IsToolText = null;
            this.btnLocalPicture.Location = new System.Drawing.Point(20, 11);
            this.btnLocalPicture.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnLocalPicture.MouseBack")));
            this.btnLocalPicture.Name = "btnLocalPicture";
            this.btnLocalPicture.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnLocalPicture.NormlBack")));
            this.btnLocalPicture.Size = new System.Drawing.Size(100, 27);
            this.btnLocalPicture.TabIndex = 0;
            this.btnLocalPicture.Text = "       本地图片";
            this.btnLocalPicture.UseCompatibleTextRendering = true;
            this.btnLocalPicture.UseVisualStyleBackColor = false;
            this.btnLocalPicture.Click += new System.EventHandler(this.btnLocalPicture_Click);
            // 
            // tabPageQuick
            // 
            this.tabPageQuick.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tabPageQuick.Controls.Add(this.ucDefaultHeadImg1);
            this.tabPageQuick.Location = new System.Drawing.Point(0, 32);
            this.tabPageQuick.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageQuick.Name = "tabPageQuick";
            this.tabPageQuick.Size = new System.Drawing.Size(475, 344);
            this.tabPageQuick.TabIndex = 1;
            this.tabPageQuick.Text = "预置头像";
            // 
            // ucDefaultHeadImg1
            // 
            this.ucDefaultHeadImg1.Location = new System.Drawing.Point(0, 0);
            this.ucDefaultHeadImg1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ucDefaultHeadImg1.Name = "ucDefaultHeadImg1";
            this.ucDefaultHeadImg1.Size = new System.Drawing.Size(475, 344);
            this.ucDefaultHeadImg1.skinPB = null;
            this.ucDefaultHeadImg1.skinPL = null;
            this.ucDefaultHeadImg1.TabIndex = 4;
            // 
            // skinPanel5
            // 
            this.skinPanel5.BackColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.skinPanel5.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel5.Controls.Add(this.pnlRight);
            this.skinPanel5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel5.DownBack = null;
            this.skinPanel5.Location = new System.Drawing.Point(0, 32);
            this.skinPanel5.MouseBack = null;
            this.skinPanel5.Name = "skinPanel5";
            this.skinPanel5.NormlBack = null;
            this.skinPanel5.Size = new System.Drawing.Size(621, 345);
            this.skinPanel5.TabIndex = 2;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.pnlRight.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlRight.Controls.Add(this.skinPBHeadImg);
            this.pnlRight.Controls.Add(this.skinlblHeadText);
            this.pnlRight.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlRight.DownBack = null;
            this.pnlRight.Location = new System.Drawing.Point(476, 0);
            this.pnlRight.MouseBack = null;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.NormlBack = null;
            this.pnlRight.Size = new System.Drawing.Size(145, 344);
            this.pnlRight.TabIndex = 22;
            this.pnlRight.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlRight_Paint);
            // 
            // skinPBHeadImg
            // 
            this.skinPBHeadImg.BackColor = System.Drawing.Color.Transparent;
            this.skinPBHeadImg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("skinPBHeadImg.BackgroundImage")));
            this.skinPBHeadImg.Location = new System.Drawing.Point(39, 41);
            this.skinPBHeadImg.Name = "skinPBHeadImg";
            this.skinPBHeadImg.Size = new System.Drawing.Size(66, 66);
            this.skinPBHeadImg.TabIndex = 27;
            this.skinPBHeadImg.TabStop = false;
            // 
            // skinlblHeadText
            // 
            this.skinlblHeadText.AutoSize = true;
            this.skinlblHeadText.BackColor = System.Drawing.Color.Transparent;
            this.skinlblHeadText.BorderColor = System.Drawing.Color.White;
            this.skinlblHeadText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblHeadText.ForeColor = System.Drawing.Color.Black;
            this.skinlblHeadText.Location = new System.Drawing.Point(45, 13);
            this.skinlblHeadText.Name = "skinlblHeadText";
            this.skinlblHeadText.Size = new System.Drawing.Size(56, 17);
            this.skinlblHeadText.TabIndex = 25;
            this.skinlblHeadText.Text = "头像预览";
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.White;
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.Controls.Add(this.skinlblInformation);
            this.skinPanel2.Controls.Add(this.btnClose);
            this.skinPanel2.Controls.Add(this.btnOK);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 374);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(619, 60);
            this.skinPanel2.TabIndex = 0;
            // 
            // skinlblInformation
            // 
            this.skinlblInformation.AutoSize = true;
            this.skinlblInformation.BackColor = System.Drawing.Color.Transparent;
            this.skinlblInformation.BorderColor = System.Drawing.Color.White;
            this.skinlblInformation.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinlblInformation.ForeColor = System.Drawing.Color.FromArgb(224, 76, 69);
            this.skinlblInformation.Location = new System.Drawing.Point(27, 23);
            this.skinlblInformation.Name = "skinlblInformation";
            this.skinlblInformation.Size = new System.Drawing.Size(285, 17);
            this.skinlblInformation.TabIndex = 4;
            this.skinlblInformation.Text = "选择的自定义头像文件大于5MB，请重新选择图片";
            this.skinlblInformation.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
            this.btnClose.DrawNarrowImage = null;
            this.btnClose.DrawNarrowText = null;
            this.btnClose.DrawRightCircle = false;
            this.btnClose.DrawRightCircleText = null;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyTxt;
            this.btnClose.EnableMouse = null;
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(518, 18);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(72, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.btnOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = ((System.Drawing.Image)(resources.GetObject("btnOK.DownBack")));
            this.btnOK.DrawNarrowImage = null;
            this.btnOK.DrawNarrowText = null;
            this.btnOK.DrawRightCircle = false;
            this.btnOK.DrawRightCircleText = null;
            this.btnOK.DrawType = IMPP.UI.SkinControl.DrawStyle.OnlyTxt;
            this.btnOK.EnableMouse = null;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.IsShowToolText = false;
            this.btnOK.IsToolText = null;
            this.btnOK.Location = new System.Drawing.Point(437, 18);
            this.btnOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnOK.MouseBack")));
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnOK.NormlBack")));
            this.btnOK.Size = new System.Drawing.Size(72, 26);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "保存(&S)";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmCustomEffigy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 465);
            this.Controls.Add(this.skinPanel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(621, 465);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(621, 465);
            this.Name = "FrmCustomEffigy";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置个人头像";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCustomEffigy_FormClosing);
            this.Load += new System.EventHandler(this.FrmCustomEffigy_Load);
            this.skinPanel1.ResumeLayout(false);
            this.tctlContacts.ResumeLayout(false);
            this.tabPageCommon.ResumeLayout(false);
            this.tabPageCommon.PerformLayout();
            this.tabPageQuick.ResumeLayout(false);
            this.skinPanel5.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBHeadImg)).EndInit();
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private UI.SkinControl.SkinPanel skinPanel1;
        private UI.SkinControl.SkinPanel skinPanel5;
        private UI.SkinControl.SkinPanel pnlRight;
        private UI.SkinControl.SkinButton btnLocalPicture;
        private UI.SkinControl.SkinButton btnClose;
        private UI.SkinControl.SkinPanel skinPanel2;
        private UI.SkinControl.SkinButton btnOK;
        private UI.SkinControl.SkinLabel skinlblHeadText;
        private UI.SkinControl.SkinTabControl tctlContacts;
        private System.Windows.Forms.TabPage tabPageCommon;
        private System.Windows.Forms.TabPage tabPageQuick;
        private UI.SkinControl.SkinPanel skinPanel6;
        private UI.SkinControl.SkinPictureBox skinPBHeadImg;
        private UI.SkinControl.SkinLabel skinlblMoveInformation;
        private Controls.UCDefaultHeadImg ucDefaultHeadImg1;
        private UI.SkinControl.SkinLabel skinlblInformation;
    }
}
