namespace IMPP.Client
{
    partial class FrmVideoChatTips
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVideoChatTips));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.sbtn_Yes = new IMPP.UI.SkinControl.SkinButton();
            this.sbtn_No = new IMPP.UI.SkinControl.SkinButton();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.slab_Message = new IMPP.UI.SkinControl.SkinLabel();
            this.slab_UserName = new IMPP.UI.SkinControl.SkinLabel();
            this.spnl_Back = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel1.SuspendLayout();
            this.skinPanel3.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.skinPanel3);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(238, 119);
            this.skinPanel1.TabIndex = 0;
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel3.Controls.Add(this.sbtn_Yes);
            this.skinPanel3.Controls.Add(this.sbtn_No);
            this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel3.DownBack = null;
            this.skinPanel3.Location = new System.Drawing.Point(0, 81);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.Size = new System.Drawing.Size(238, 38);
            this.skinPanel3.TabIndex = 1;
            // 
            // sbtn_Yes
            // 
            this.sbtn_Yes.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_Yes.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.sbtn_Yes.DownBack = ((System.Drawing.Image)(resources.GetObject("sbtn_Yes.DownBack")));
            this.sbtn_Yes.DrawNarrowImage = null;
            this.sbtn_Yes.DrawNarrowText = null;
            this.sbtn_Yes.DrawRightCircle = false;
            this.sbtn_Yes.DrawRightCircleText = null;
            this.sbtn_Yes.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.sbtn_Yes.ForeColor = System.Drawing.Color.Black;
            this.sbtn_Yes.IsShowToolText = false;
            this.sbtn_Yes.IsToolText = null;
            this.sbtn_Yes.Location = new System.Drawing.Point(160, 8);
            this.sbtn_Yes.MouseBack = ((System.Drawing.Image)(resources.GetObject("sbtn_Yes.MouseBack")));
            this.sbtn_Yes.Name = "sbtn_Yes";
            this.sbtn_Yes.NormlBack = ((System.Drawing.Image)(resources.GetObject("sbtn_Yes.NormlBack")));
            this.sbtn_Yes.Size = new System.Drawing.Size(70, 26);
            this.sbtn_Yes.TabIndex = 3;
            this.sbtn_Yes.Text = "接受";
            this.sbtn_Yes.UseCompatibleTextRendering = true;
            this.sbtn_Yes.UseVisualStyleBackColor = false;
            this.sbtn_Yes.Click += new System.EventHandler(this.sbtn_Yes_Click);
            // 
            // sbtn_No
            // 
            this.sbtn_No.BackColor = System.Drawing.Color.Transparent;
            this.sbtn_No.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.sbtn_No.DownBack = ((System.Drawing.Image)(resources.GetObject("sbtn_No.DownBack")));
            this.sbtn_No.DrawNarrowImage = null;
            this.sbtn_No.DrawNarrowText = null;
            this.sbtn_No.DrawRightCircle = false;
            this.sbtn_No.DrawRightCircleText = null;
            this.sbtn_No.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.sbtn_No.ForeColor = System.Drawing.Color.Black;
            this.sbtn_No.IsShowToolText = false;
            this.sbtn_No.IsToolText = null;
            this.sbtn_No.Location = new System.Drawing.Point(84, 8);
            this.sbtn_No.MouseBack = ((System.Drawing.Image)(resources.GetObject("sbtn_No.MouseBack")));
            this.sbtn_No.Name = "sbtn_No";
            this.sbtn_No.NormlBack = ((System.Drawing.Image)(resources.GetObject("sbtn_No.NormlBack")));
            this.sbtn_No.Size = new System.Drawing.Size(70, 26);
            this.sbtn_No.TabIndex = 2;
            this.sbtn_No.Text = "拒绝";
            this.sbtn_No.UseCompatibleTextRendering = true;
            this.sbtn_No.UseVisualStyleBackColor = false;
            this.sbtn_No.Click += new System.EventHandler(this.sbtn_No_Click);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(211)))), ((int)(((byte)(245)))));
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.slab_Message);
            this.skinPanel2.Controls.Add(this.slab_UserName);
            this.skinPanel2.Controls.Add(this.spnl_Back);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(0, 0);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(238, 81);
            this.skinPanel2.TabIndex = 0;
            this.skinPanel2.Click += new System.EventHandler(this.label1_Click);
            // 
            // slab_Message
            // 
            this.slab_Message.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.slab_Message.AutoSize = true;
            this.slab_Message.BackColor = System.Drawing.Color.Transparent;
            this.slab_Message.BorderColor = System.Drawing.Color.White;
            this.slab_Message.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slab_Message.ForeColor = System.Drawing.Color.White;
            this.slab_Message.Location = new System.Drawing.Point(84, 45);
            this.slab_Message.Name = "slab_Message";
            this.slab_Message.Size = new System.Drawing.Size(137, 17);
            this.slab_Message.TabIndex = 4;
            this.slab_Message.Text = "向你发起视频通话邀请...";
            this.slab_Message.Click += new System.EventHandler(this.label1_Click);
            // 
            // slab_UserName
            // 
            this.slab_UserName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.slab_UserName.AutoSize = true;
            this.slab_UserName.BackColor = System.Drawing.Color.Transparent;
            this.slab_UserName.BorderColor = System.Drawing.Color.White;
            this.slab_UserName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slab_UserName.ForeColor = System.Drawing.Color.White;
            this.slab_UserName.Location = new System.Drawing.Point(84, 22);
            this.slab_UserName.Name = "slab_UserName";
            this.slab_UserName.Size = new System.Drawing.Size(44, 17);
            this.slab_UserName.TabIndex = 3;
            this.slab_UserName.Text = "张三";
            this.slab_UserName.Click += new System.EventHandler(this.label1_Click);
            // 
            // spnl_Back
            // 
            this.spnl_Back.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.spnl_Back.BackColor = System.Drawing.Color.Transparent;
            this.spnl_Back.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_back");
            this.spnl_Back.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_Back.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_Back.DownBack = null;
            this.spnl_Back.Location = new System.Drawing.Point(13, 25);
            this.spnl_Back.MouseBack = null;
            this.spnl_Back.Name = "spnl_Back";
            this.spnl_Back.NormlBack = null;
            this.spnl_Back.Size = new System.Drawing.Size(60, 30);
            this.spnl_Back.TabIndex = 0;
            this.spnl_Back.Click += new System.EventHandler(this.label1_Click);
            // 
            // FrmVideoChatTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionHeight = 26;
            this.ClientSize = new System.Drawing.Size(240, 150);
            this.ControlBoxOffset = new System.Drawing.Point(-3, -3);
            this.Controls.Add(this.skinPanel1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVideoChatTips";
            this.Padding = new System.Windows.Forms.Padding(1, 30, 1, 1);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "视频请求";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVideoChatTips_FormClosing);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel3.ResumeLayout(false);
            this.skinPanel2.ResumeLayout(false);
            this.skinPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinPanel spnl_Back;
        private IMPP.UI.SkinControl.SkinLabel slab_Message;
        private IMPP.UI.SkinControl.SkinLabel slab_UserName;
        private IMPP.UI.SkinControl.SkinPanel skinPanel3;
        private IMPP.UI.SkinControl.SkinButton sbtn_Yes;
        private IMPP.UI.SkinControl.SkinButton sbtn_No;
    }
}
