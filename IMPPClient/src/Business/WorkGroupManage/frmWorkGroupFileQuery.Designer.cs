namespace IMPP.Client.Business.WorkGroupManage
{
    partial class frmWorkGroupFileQuery
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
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
            this.pnlHint = new IMPP.UI.SkinControl.SkinPanel();
            this.labHint = new IMPP.UI.SkinControl.SkinLabel();
            this.pnlFileList = new IMPP.UI.SkinControl.SkinPanel();
            this.flowLayoutPnl = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.ucFileQuery1 = new UCFileQuery();
            this.pnlHint.SuspendLayout();
            this.pnlFileList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHint
            // 
            this.pnlHint.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pnlHint.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlHint.Controls.Add(this.labHint);
            this.pnlHint.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlHint.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlHint.DownBack = null;
            this.pnlHint.Location = new System.Drawing.Point(0, 370);
            this.pnlHint.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHint.MouseBack = null;
            this.pnlHint.Name = "pnlHint";
            this.pnlHint.NormlBack = null;
            this.pnlHint.Size = new System.Drawing.Size(325, 30);
            this.pnlHint.TabIndex = 0;
            // 
            // labHint
            // 
            this.labHint.AutoSize = true;
            this.labHint.BackColor = System.Drawing.Color.Transparent;
            this.labHint.BorderColor = System.Drawing.Color.White;
            this.labHint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labHint.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.labHint.Location = new System.Drawing.Point(8, 7);
            this.labHint.Name = "labHint";
            this.labHint.Size = new System.Drawing.Size(192, 17);
            this.labHint.TabIndex = 0;
            this.labHint.Text = "已用空间：共计0个文件 0GB/0GB";
            // 
            // pnlFileList
            // 
            this.pnlFileList.BackColor = System.Drawing.Color.Transparent;
            this.pnlFileList.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.pnlFileList.Controls.Add(this.flowLayoutPnl);
            this.pnlFileList.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFileList.DownBack = null;
            this.pnlFileList.Location = new System.Drawing.Point(0, 35);
            this.pnlFileList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileList.MouseBack = null;
            this.pnlFileList.Name = "pnlFileList";
            this.pnlFileList.NormlBack = null;
            this.pnlFileList.Size = new System.Drawing.Size(325, 335);
            this.pnlFileList.TabIndex = 2;
            // 
            // flowLayoutPnl
            // 
            this.flowLayoutPnl.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPnl.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPnl.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPnl.Name = "flowLayoutPnl";
            this.flowLayoutPnl.Size = new System.Drawing.Size(335, 335);
            this.flowLayoutPnl.TabIndex = 0;
            // 
            // ucFileQuery1
            // 
            this.ucFileQuery1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucFileQuery1.frmFileQuery = null;
            this.ucFileQuery1.Location = new System.Drawing.Point(0, 0);
            this.ucFileQuery1.Name = "ucFileQuery1";
            this.ucFileQuery1.Size = new System.Drawing.Size(325, 35);
            this.ucFileQuery1.TabIndex = 1;
            // 
            // frmWorkGroupFileQuery
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.BackToColor = false;
            this.ClientSize = new System.Drawing.Size(325, 400);
            this.ControlBox = false;
            this.Controls.Add(this.pnlFileList);
            this.Controls.Add(this.ucFileQuery1);
            this.Controls.Add(this.pnlHint);
            this.EffectCaption = IMPP.UI.TitleType.None;
            this.IsShowBorderPalace = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(325, 400);
            this.Mobile = IMPP.UI.MobileStyle.None;
            this.MobileApi = false;
            this.Name = "frmWorkGroupFileQuery";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "文件搜索";
            this.pnlHint.ResumeLayout(false);
            this.pnlHint.PerformLayout();
            this.pnlFileList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel pnlHint;
        private IMPP.UI.SkinControl.SkinLabel labHint;
        private UCFileQuery ucFileQuery1;
        private IMPP.UI.SkinControl.SkinPanel pnlFileList;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel flowLayoutPnl;
    }
}
