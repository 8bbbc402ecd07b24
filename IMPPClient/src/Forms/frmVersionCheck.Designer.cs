using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Forms
{
    partial class frmVersionCheck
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
            this.skp_Background = new IMPP.UI.SkinControl.SkinPanel();
            this.btnOK = new IMPP.UI.SkinControl.SkinButton();
            this.lbl_NowVersion = new System.Windows.Forms.Label();
            this.lbl_NewVersion = new System.Windows.Forms.Label();
            this.skp_Background.SuspendLayout();
            this.SuspendLayout();
            // 
            // skp_Background
            // 
            this.skp_Background.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.skp_Background.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skp_Background.Controls.Add(this.btnOK);
            this.skp_Background.Controls.Add(this.lbl_NowVersion);
            this.skp_Background.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skp_Background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skp_Background.DownBack = null;
            this.skp_Background.Location = new System.Drawing.Point(1, 113);
            this.skp_Background.MouseBack = null;
            this.skp_Background.Name = "skp_Background";
            this.skp_Background.NormlBack = null;
            this.skp_Background.Size = new System.Drawing.Size(378, 105);
            this.skp_Background.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Normal;
            this.btnOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = ResManager<System.Drawing.Image>.Resource("about_button_down");
            this.btnOK.DrawNarrowImage = null;
            this.btnOK.DrawNarrowText = null;
            this.btnOK.DrawRightCircle = false;
            this.btnOK.DrawRightCircleText = null;
            this.btnOK.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnOK.EnableMouse = null;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.IsShowToolText = false;
            this.btnOK.IsToolText = null;
            this.btnOK.Location = new System.Drawing.Point(90, 54);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.MouseBack = ResManager<System.Drawing.Image>.Resource("about_button_hover");
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = ResManager<System.Drawing.Image>.Resource("about_button_normal");
            this.btnOK.Size = new System.Drawing.Size(200, 34);
            this.btnOK.TabIndex = 4;
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbl_NowVersion
            // 
            this.lbl_NowVersion.AutoSize = true;
            this.lbl_NowVersion.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_NowVersion.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lbl_NowVersion.Location = new System.Drawing.Point(124, 19);
            this.lbl_NowVersion.Name = "lbl_NowVersion";
            this.lbl_NowVersion.Size = new System.Drawing.Size(0, 17);
            this.lbl_NowVersion.TabIndex = 0;
            // 
            // lbl_NewVersion
            // 
            this.lbl_NewVersion.AutoSize = true;
            this.lbl_NewVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbl_NewVersion.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_NewVersion.ForeColor = System.Drawing.Color.White;
            this.lbl_NewVersion.Location = new System.Drawing.Point(39, 50);
            this.lbl_NewVersion.Name = "lbl_NewVersion";
            this.lbl_NewVersion.Size = new System.Drawing.Size(0, 31);
            this.lbl_NewVersion.TabIndex = 2;
            // 
            // frmVersionCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(380, 219);
            this.Controls.Add(this.lbl_NewVersion);
            this.Controls.Add(this.skp_Background);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersionCheck";
            this.Padding = new System.Windows.Forms.Padding(1, 113, 1, 1);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowDrawIcon = false;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检测版本更新";
            this.skp_Background.ResumeLayout(false);
            this.skp_Background.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IMPP.UI.SkinControl.SkinPanel skp_Background;
        private System.Windows.Forms.Label lbl_NewVersion;
        private System.Windows.Forms.Label lbl_NowVersion;
        private IMPP.UI.SkinControl.SkinButton btnOK;
    }
}
