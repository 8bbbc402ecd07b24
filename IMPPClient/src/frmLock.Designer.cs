using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client
{
    partial class frmLock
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
            this.imgLoadding = new System.Windows.Forms.PictureBox();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.labUserName = new System.Windows.Forms.Label();
            this.txtPwd = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.btnUnlock = new IMPP.UI.SkinControl.SkinButton();
            this.lblProductName = new IMPP.UI.SkinControl.SkinLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoadding)).BeginInit();
            this.skinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgLoadding
            // 
            this.imgLoadding.BackColor = System.Drawing.Color.Transparent;
            this.imgLoadding.Location = new System.Drawing.Point(97, 58);
            this.imgLoadding.Margin = new System.Windows.Forms.Padding(0);
            this.imgLoadding.Name = "imgLoadding";
            this.imgLoadding.Size = new System.Drawing.Size(60, 61);
            this.imgLoadding.TabIndex = 44;
            this.imgLoadding.TabStop = false;
            this.imgLoadding.Visible = false;
            this.imgLoadding.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgLoadding_MouseDown);
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BackgroundImage = ResManager<Image>.Resource("login_backimg");
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.labUserName);
            this.skinPanel1.Controls.Add(this.txtPwd);
            this.skinPanel1.Controls.Add(this.btnUnlock);
            this.skinPanel1.Controls.Add(this.lblProductName);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 191);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(268, 378);
            this.skinPanel1.TabIndex = 45;
            this.skinPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPanel1_MouseDown);
            // 
            // labUserName
            // 
            this.labUserName.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.labUserName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labUserName.Location = new System.Drawing.Point(73, 53);
            this.labUserName.Name = "labUserName";
            this.labUserName.Size = new System.Drawing.Size(162, 19);
            this.labUserName.TabIndex = 53;
            this.labUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtPwd.ForeColor = System.Drawing.Color.Black;
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtPwd.Location = new System.Drawing.Point(73, 103);
            this.txtPwd.MaxLength = 20;
            this.txtPwd.Multiline = false;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.ShortcutsEnabled = false;
            this.txtPwd.Size = new System.Drawing.Size(150, 19);
            this.txtPwd.TabIndex = 50;
            this.txtPwd.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.txtPwd.WaterText = "请输入登录密码";
            // 
            // btnUnlock
            // 
            this.btnUnlock.BackColor = System.Drawing.Color.Transparent;
            this.btnUnlock.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Custom;
            this.btnUnlock.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnUnlock.DownBack = ResManager<Image>.Resource("button_Login_Down");
            this.btnUnlock.DrawNarrowImage = null;
            this.btnUnlock.DrawNarrowText = null;
            this.btnUnlock.DrawRightCircle = false;
            this.btnUnlock.DrawRightCircleText = null;
            this.btnUnlock.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnUnlock.EnableMouse = null;
            this.btnUnlock.ForeColor = System.Drawing.Color.White;
            this.btnUnlock.IsShowToolText = false;
            this.btnUnlock.IsToolText = null;
            this.btnUnlock.Location = new System.Drawing.Point(28, 197);
            this.btnUnlock.MouseBack = ResManager<Image>.Resource("button_Login_Hover");
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.NormlBack = ResManager<Image>.Resource("button_Login_Default");
            this.btnUnlock.Size = new System.Drawing.Size(213, 38);
            this.btnUnlock.TabIndex = 51;
            this.btnUnlock.Text = "解 锁";
            this.btnUnlock.UseCompatibleTextRendering = true;
            this.btnUnlock.UseVisualStyleBackColor = false;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.BorderColor = System.Drawing.Color.White;
            this.lblProductName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProductName.ForeColor = System.Drawing.Color.FromArgb(144, 144, 144);
            this.lblProductName.Location = new System.Drawing.Point(69, 304);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(0, 17);
            this.lblProductName.TabIndex = 52;
            this.lblProductName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinLabel1_MouseDown);
            // 
            // frmLock
            // 
            this.AcceptButton = this.btnUnlock;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ResManager<Image>.Resource("login_allbackimg");
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BorderPalace = null;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(270, 570);
            this.CloseBoxSize = new System.Drawing.Size(24, 24);
            this.CloseDownBack = ResManager<Image>.Resource("window_btn_close_down");
            this.CloseMouseBack = ResManager<Image>.Resource("window_btn_close_hover");
            this.CloseNormlBack = ResManager<Image>.Resource("window_btn_close_normal");
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.imgLoadding);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaxDownBack = ResManager<Image>.Resource("button_max_down");
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(270, 570);
            this.MaxMouseBack = ResManager<Image>.Resource("button_max_hover");
            this.MaxNormlBack = ResManager<Image>.Resource("button_max_normal");
            this.MaxSize = new System.Drawing.Size(24, 24);
            this.MiniDownBack = ResManager<Image>.Resource("window_btn_small_down");
            this.MiniMouseBack = ResManager<Image>.Resource("window_btn_small_hover");
            this.MinimumSize = new System.Drawing.Size(270, 570);
            this.MiniNormlBack = ResManager<Image>.Resource("window_btn_small_normal");
            this.MiniSize = new System.Drawing.Size(24, 24);
            this.Name = "frmLock";
            this.Padding = new System.Windows.Forms.Padding(1, 225, 1, 1);
            this.RestoreDownBack = ResManager<Image>.Resource("button_restore_down");
            this.RestoreMouseBack = ResManager<Image>.Resource("button_restore_normal");
            this.RestoreNormlBack = ResManager<Image>.Resource("button_restore_normal");
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleColor = System.Drawing.Color.Black;
            this.Activated += new System.EventHandler(this.frmLock_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLock_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmLock_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.imgLoadding)).EndInit();
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox imgLoadding;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private System.Windows.Forms.Label labUserName;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtPwd;
        private IMPP.UI.SkinControl.SkinButton btnUnlock;
        private IMPP.UI.SkinControl.SkinLabel lblProductName;
    }
}
