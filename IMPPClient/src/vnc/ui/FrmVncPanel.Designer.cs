namespace IMPP.Client.vnc.ui
{
    partial class FrmVncPanel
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
            this.ucVncPanel1 = new UCVncPanel();
            this.SuspendLayout();
            // 
            // ucVncPanel1
            // 
            this.ucVncPanel1.BackColor = System.Drawing.Color.Transparent;
            this.ucVncPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucVncPanel1.Location = new System.Drawing.Point(0, 0);
            this.ucVncPanel1.Name = "ucVncPanel1";
            this.ucVncPanel1.Size = new System.Drawing.Size(162, 396);
            this.ucVncPanel1.TabIndex = 0;
            // 
            // FrmVncPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderColor = System.Drawing.Color.FromArgb(254, 254, 255);
            this.BorderPalace = null;
            this.ClientSize = new System.Drawing.Size(162, 396);
            this.ControlBox = false;
            this.Controls.Add(this.ucVncPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVncPanel";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "远程协助";
            this.ResumeLayout(false);

        }

        #endregion

        private UCVncPanel ucVncPanel1;
    }
}
