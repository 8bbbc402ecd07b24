namespace IMPP.Client.Business.AddMoreFriends.WindowForm
{
    partial class frmAddMoreFriend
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddMoreFriend));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLabel4 = new IMPP.UI.SkinControl.SkinLabel();
            this.labIcon = new IMPP.UI.SkinControl.SkinLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelRightBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.panelBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.skinFlowLayoutPanel1 = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.skinPanel3 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinButton2 = new IMPP.UI.SkinControl.SkinButton();
            this.skinButton1 = new IMPP.UI.SkinControl.SkinButton();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWaterTextBox1 = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel1.SuspendLayout();
            this.panelRightBottom.SuspendLayout();
            this.panelBorder.SuspendLayout();
            this.skinPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.skinLabel4);
            this.skinPanel1.Controls.Add(this.labIcon);
            this.skinPanel1.Controls.Add(this.panel1);
            this.skinPanel1.Controls.Add(this.panelRightBottom);
            this.skinPanel1.Controls.Add(this.skinPanel3);
            this.skinPanel1.Controls.Add(this.skinLabel3);
            this.skinPanel1.Controls.Add(this.skinLabel2);
            this.skinPanel1.Controls.Add(this.skinWaterTextBox1);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(358, 316);
            this.skinPanel1.TabIndex = 18;
            // 
            // skinLabel4
            // 
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.skinLabel4.Location = new System.Drawing.Point(120, 112);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(249, 23);
            this.skinLabel4.TabIndex = 33;
            this.skinLabel4.Text = "正在处理,请稍后...";
            // 
            // labIcon
            // 
            this.labIcon.BackColor = System.Drawing.Color.Transparent;
            this.labIcon.BorderColor = System.Drawing.Color.White;
            this.labIcon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labIcon.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("addfriendtip");
            this.labIcon.Location = new System.Drawing.Point(35, 105);
            this.labIcon.Name = "labIcon";
            this.labIcon.Size = new System.Drawing.Size(44, 44);
            this.labIcon.TabIndex = 34;
            this.labIcon.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.panel1.Location = new System.Drawing.Point(348, 127);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 146);
            this.panel1.TabIndex = 32;
            this.panel1.Visible = false;
            // 
            // panelRightBottom
            // 
            this.panelRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelRightBottom.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRightBottom.Controls.Add(this.panelBorder);
            this.panelRightBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRightBottom.DownBack = null;
            this.panelRightBottom.Location = new System.Drawing.Point(0, 126);
            this.panelRightBottom.MouseBack = null;
            this.panelRightBottom.Name = "panelRightBottom";
            this.panelRightBottom.NormlBack = null;
            this.panelRightBottom.Size = new System.Drawing.Size(357, 148);
            this.panelRightBottom.TabIndex = 23;
            this.panelRightBottom.Visible = false;
            // 
            // panelBorder
            // 
            this.panelBorder.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.panelBorder.BorderColor = System.Drawing.Color.White;
            this.panelBorder.Controls.Add(this.skinFlowLayoutPanel1);
            this.panelBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBorder.DownBack = null;
            this.panelBorder.Location = new System.Drawing.Point(9, 0);
            this.panelBorder.MouseBack = null;
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.NormlBack = null;
            this.panelBorder.Padding = new System.Windows.Forms.Padding(1);
            this.panelBorder.Size = new System.Drawing.Size(340, 148);
            this.panelBorder.TabIndex = 24;
            this.panelBorder.Visible = false;
            // 
            // skinFlowLayoutPanel1
            // 
            this.skinFlowLayoutPanel1.AutoScroll = true;
            this.skinFlowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.skinFlowLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.skinFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinFlowLayoutPanel1.Name = "skinFlowLayoutPanel1";
            this.skinFlowLayoutPanel1.Size = new System.Drawing.Size(346, 146);
            this.skinFlowLayoutPanel1.TabIndex = 0;
            this.skinFlowLayoutPanel1.Visible = false;
            this.skinFlowLayoutPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinFlowLayoutPanel1_MouseDown);
            // 
            // skinPanel3
            // 
            this.skinPanel3.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            this.skinPanel3.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel3.Controls.Add(this.skinButton2);
            this.skinPanel3.Controls.Add(this.skinButton1);
            this.skinPanel3.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel3.DownBack = null;
            this.skinPanel3.Location = new System.Drawing.Point(0, 280);
            this.skinPanel3.MouseBack = null;
            this.skinPanel3.Name = "skinPanel3";
            this.skinPanel3.NormlBack = null;
            this.skinPanel3.Size = new System.Drawing.Size(358, 36);
            this.skinPanel3.TabIndex = 25;
            this.skinPanel3.Visible = false;
            // 
            // skinButton2
            // 
            this.skinButton2.BackColor = System.Drawing.Color.Transparent;
            this.skinButton2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinButton2.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton2.DownBack")));
            this.skinButton2.DrawNarrowImage = null;
            this.skinButton2.DrawNarrowText = null;
            this.skinButton2.DrawRightCircle = false;
            this.skinButton2.DrawRightCircleText = null;
            this.skinButton2.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.skinButton2.EnableMouse = null;
            this.skinButton2.IsShowToolText = false;
            this.skinButton2.IsToolText = null;
            this.skinButton2.Location = new System.Drawing.Point(280, 7);
            this.skinButton2.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton2.MouseBack")));
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton2.NormlBack")));
            this.skinButton2.Size = new System.Drawing.Size(66, 24);
            this.skinButton2.TabIndex = 26;
            this.skinButton2.Text = "取消";
            this.skinButton2.UseCompatibleTextRendering = true;
            this.skinButton2.UseVisualStyleBackColor = false;
            this.skinButton2.Visible = false;
            this.skinButton2.Click += new System.EventHandler(this.skinButton2_Click_1);
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = System.Drawing.Color.Transparent;
            this.skinButton1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.DownBack")));
            this.skinButton1.DrawNarrowImage = null;
            this.skinButton1.DrawNarrowText = null;
            this.skinButton1.DrawRightCircle = false;
            this.skinButton1.DrawRightCircleText = null;
            this.skinButton1.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.skinButton1.EnableMouse = null;
            this.skinButton1.IsShowToolText = false;
            this.skinButton1.IsToolText = null;
            this.skinButton1.Location = new System.Drawing.Point(198, 7);
            this.skinButton1.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.MouseBack")));
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.NormlBack")));
            this.skinButton1.Size = new System.Drawing.Size(66, 24);
            this.skinButton1.TabIndex = 27;
            this.skinButton1.Text = "提交验证";
            this.skinButton1.UseCompatibleTextRendering = true;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Visible = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click_1);
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.Location = new System.Drawing.Point(8, 101);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(152, 17);
            this.skinLabel3.TabIndex = 28;
            this.skinLabel3.Text = "以下联系人需要验证信息：";
            this.skinLabel3.Visible = false;
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.Location = new System.Drawing.Point(313, 85);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(34, 17);
            this.skinLabel2.TabIndex = 29;
            this.skinLabel2.Text = "0/50";
            this.skinLabel2.Visible = false;
            // 
            // skinWaterTextBox1
            // 
            this.skinWaterTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinWaterTextBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinWaterTextBox1.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWaterTextBox1.Location = new System.Drawing.Point(9, 33);
            this.skinWaterTextBox1.MaxLength = 50;
            this.skinWaterTextBox1.Multiline = true;
            this.skinWaterTextBox1.Name = "skinWaterTextBox1";
            this.skinWaterTextBox1.Size = new System.Drawing.Size(340, 47);
            this.skinWaterTextBox1.TabIndex = 30;
            this.skinWaterTextBox1.Visible = false;
            this.skinWaterTextBox1.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.skinWaterTextBox1.WaterFontAlign = System.Windows.Forms.TextFormatFlags.Default;
            this.skinWaterTextBox1.WaterText = "我是…";
            this.skinWaterTextBox1.TextChanged += new System.EventHandler(this.skinWaterTextBox1_TextChanged);
            this.skinWaterTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.skinWaterTextBox1_KeyDown);
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.Location = new System.Drawing.Point(8, 10);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(92, 17);
            this.skinLabel1.TabIndex = 31;
            this.skinLabel1.Text = "请输入申请信息";
            this.skinLabel1.Visible = false;
            // 
            // frmAddMoreFriend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(360, 347);
            this.Controls.Add(this.skinPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddMoreFriend";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加联系人";
            this.Load += new System.EventHandler(this.frmAddMoreFriend_Load);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.panelRightBottom.ResumeLayout(false);
            this.panelBorder.ResumeLayout(false);
            this.skinPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinWaterTextBox skinWaterTextBox1;
        private IMPP.UI.SkinControl.SkinLabel skinLabel2;
        private IMPP.UI.SkinControl.SkinLabel skinLabel3;
        private IMPP.UI.SkinControl.SkinPanel skinPanel3;
        private IMPP.UI.SkinControl.SkinButton skinButton2;
        private IMPP.UI.SkinControl.SkinButton skinButton1;
        private IMPP.UI.SkinControl.SkinPanel panelRightBottom;
        private IMPP.UI.SkinControl.SkinPanel panelBorder;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel skinFlowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private IMPP.UI.SkinControl.SkinLabel skinLabel4;
        private IMPP.UI.SkinControl.SkinLabel labIcon;
    }
}
