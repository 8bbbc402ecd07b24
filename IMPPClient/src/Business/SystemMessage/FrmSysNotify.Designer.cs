using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.SystemMessage
{
    partial class FrmSysNotify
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysNotify));
            this.labIcon = new IMPP.UI.SkinControl.SkinLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.skinButton1 = new IMPP.UI.SkinControl.SkinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // labIcon
            // 
            this.labIcon.BackColor = System.Drawing.Color.Transparent;
            this.labIcon.BorderColor = System.Drawing.Color.White;
            this.labIcon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labIcon.Image = ResManager<System.Drawing.Image>.Resource("file_transfer_forwarding_success_not_all");
            this.labIcon.Location = new System.Drawing.Point(10, 47);
            this.labIcon.Name = "labIcon";
            this.labIcon.Size = new System.Drawing.Size(45, 45);
            this.labIcon.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel1.Location = new System.Drawing.Point(1, 108);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(318, 1);
            this.panel1.TabIndex = 2;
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
            this.skinButton1.Location = new System.Drawing.Point(228, 120);
            this.skinButton1.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.MouseBack")));
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinButton1.NormlBack")));
            this.skinButton1.Size = new System.Drawing.Size(70, 26);
            this.skinButton1.TabIndex = 3;
            this.skinButton1.Text = "关闭 (&C)";
            this.skinButton1.UseCompatibleTextRendering = true;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.panel2.Location = new System.Drawing.Point(-2, 155);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(330, 1);
            this.panel2.TabIndex = 4;
            // 
            // FrmSysNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.skinButton1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labIcon);
            this.IsShowBorderPalace = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSysNotify";
            this.ShowBorder = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmSysNotify";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinLabel labIcon;
        private System.Windows.Forms.Panel panel1;
        private IMPP.UI.SkinControl.SkinButton skinButton1;
        private System.Windows.Forms.Panel panel2;
    }
}
