namespace IMPP.Client.Business.OnlineState
{
    partial class FrmStatusGet 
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
            this.skinFlowLayoutPanel = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.ucStatusOnline = new IMPP.Client.Business.OnlineState.Controls.UCStatus();
            this.ucStatusLeave = new IMPP.Client.Business.OnlineState.Controls.UCStatus();
            this.ucStatusAddState = new IMPP.Client.Business.OnlineState.Controls.UCStatus();
            this.skinFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinFlowLayoutPanel
            // 
            this.skinFlowLayoutPanel.AutoSize = true;
            this.skinFlowLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.skinFlowLayoutPanel.Controls.Add(this.ucStatusOnline);
            this.skinFlowLayoutPanel.Controls.Add(this.ucStatusLeave);
            this.skinFlowLayoutPanel.Controls.Add(this.ucStatusAddState);
            this.skinFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.skinFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.skinFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.skinFlowLayoutPanel.Name = "skinFlowLayoutPanel";
            this.skinFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(1);
            this.skinFlowLayoutPanel.Size = new System.Drawing.Size(137, 81);
            this.skinFlowLayoutPanel.TabIndex = 1;
            this.skinFlowLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.skinFlowLayoutPanel_Paint);
            // 
            // ucStatusOnline
            // 
            this.ucStatusOnline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.ucStatusOnline.Displaybutton = false;
            this.ucStatusOnline.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucStatusOnline.LeftImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("status_online");
            this.ucStatusOnline.Location = new System.Drawing.Point(1, 1);
            this.ucStatusOnline.Margin = new System.Windows.Forms.Padding(0);
            this.ucStatusOnline.MaximumSize = new System.Drawing.Size(35000, 35000);
            this.ucStatusOnline.MinimumSize = new System.Drawing.Size(135, 26);
            this.ucStatusOnline.Name = "ucStatusOnline";
            this.ucStatusOnline.Size = new System.Drawing.Size(135, 26);
            this.ucStatusOnline.TabIndex = 0;
            this.ucStatusOnline.UCbinding = true;
            this.ucStatusOnline.UCtext = "在线";
            // 
            // ucStatusLeave
            // 
            this.ucStatusLeave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.ucStatusLeave.Displaybutton = true;
            this.ucStatusLeave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucStatusLeave.LeftImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("status_away");
            this.ucStatusLeave.Location = new System.Drawing.Point(1, 27);
            this.ucStatusLeave.Margin = new System.Windows.Forms.Padding(0);
            this.ucStatusLeave.MaximumSize = new System.Drawing.Size(35000, 35000);
            this.ucStatusLeave.MinimumSize = new System.Drawing.Size(135, 26);
            this.ucStatusLeave.Name = "ucStatusLeave";
            this.ucStatusLeave.Size = new System.Drawing.Size(135, 26);
            this.ucStatusLeave.TabIndex = 0;
            this.ucStatusLeave.UCbinding = false;
            this.ucStatusLeave.UCtext = "离开";
            // 
            // ucStatusAddState
            // 
            this.ucStatusAddState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.ucStatusAddState.Displaybutton = false;
            this.ucStatusAddState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucStatusAddState.LeftImage = null;
            this.ucStatusAddState.Location = new System.Drawing.Point(1, 54);
            this.ucStatusAddState.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ucStatusAddState.MaximumSize = new System.Drawing.Size(35000, 35000);
            this.ucStatusAddState.MinimumSize = new System.Drawing.Size(135, 26);
            this.ucStatusAddState.Name = "ucStatusAddState";
            this.ucStatusAddState.Size = new System.Drawing.Size(135, 26);
            this.ucStatusAddState.TabIndex = 2;
            this.ucStatusAddState.UCbinding = true;
            this.ucStatusAddState.UCtext = "添加状态信息";
            // 
            // FrmStatusGet
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(137, 81);
            this.ControlBox = false;
            this.Controls.Add(this.skinFlowLayoutPanel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(123123123, 123123123);
            this.MinimizeBox = false;
            this.Name = "FrmStatusGet";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStatusGet_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmStatusGet_FormClosed);
            this.Load += new System.EventHandler(this.FrmStatusGet_Load);
            this.skinFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private IMPP.UI.SkinControl.SkinFlowLayoutPanel skinFlowLayoutPanel;
        private Controls.UCStatus ucStatusOnline;
        private Controls.UCStatus ucStatusAddState;
        private Controls.UCStatus ucStatusLeave;
  
     
    }
}
