namespace IMPP.Client.Business.Help
{
    partial class FrmAboutQuickMark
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

        private void InitializeComponent()
        {
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.picQuickMark = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQuickMark)).BeginInit();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.picQuickMark);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.Controls.Add(this.btnClose);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(359, 234);
            this.skinPanel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Normal;
            this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClose.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("about_button_down");
            this.btnClose.DrawNarrowImage = null;
            this.btnClose.DrawNarrowText = null;
            this.btnClose.DrawRightCircle = false;
            this.btnClose.DrawRightCircleText = null;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnClose.EnableMouse = null;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(100, 175);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("about_button_hover");
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("about_button_normal");
            this.btnClose.Size = new System.Drawing.Size(159, 31);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关 闭(&C)";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picQuickMark
            // 
            this.picQuickMark.BackColor = System.Drawing.Color.Transparent;
            this.picQuickMark.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picQuickMark.Location = new System.Drawing.Point(134, 64);
            this.picQuickMark.Margin = new System.Windows.Forms.Padding(0);
            this.picQuickMark.Name = "picQuickMark";
            this.picQuickMark.Size = new System.Drawing.Size(90, 90);
            this.picQuickMark.TabIndex = 1;
            this.picQuickMark.TabStop = false;
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.skinLabel1.Location = new System.Drawing.Point(84, 23);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(191, 20);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = "扫描二维码下载移动客户端！";
            // 
            // FrmAboutQuickMark
            // 
            this.ClientSize = new System.Drawing.Size(361, 265);
            this.Controls.Add(this.skinPanel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAboutQuickMark";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "移动客户端二维码";
            this.TitleOffset = new System.Drawing.Point(6, 0);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQuickMark)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinPictureBox picQuickMark;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinButton btnClose;
    }
}
