namespace IMPP.Client.Business.OnlineState
{
    partial class FrmStatusSet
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
            this.components = new System.ComponentModel.Container();
            this.skinFlowLayoutPanel1 = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.ucStatusInformation = new IMPP.Client.Business.OnlineState.Controls.UCStatus();
            this.ucStatusNoFollow = new IMPP.Client.Business.OnlineState.Controls.UCStatus();
            this.ucStatusEdit = new IMPP.Client.Business.OnlineState.Controls.UCStatus();
            this.timShow = new System.Windows.Forms.Timer(this.components);
            this.skinFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinFlowLayoutPanel1
            // 
            this.skinFlowLayoutPanel1.AutoSize = true;
            this.skinFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.skinFlowLayoutPanel1.Controls.Add(this.ucStatusInformation);
            this.skinFlowLayoutPanel1.Controls.Add(this.ucStatusNoFollow);
            this.skinFlowLayoutPanel1.Controls.Add(this.ucStatusEdit);
            this.skinFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.skinFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinFlowLayoutPanel1.Name = "skinFlowLayoutPanel1";
            this.skinFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.skinFlowLayoutPanel1.Size = new System.Drawing.Size(162, 81);
            this.skinFlowLayoutPanel1.TabIndex = 1;
            this.skinFlowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.skinFlowLayoutPanel1_Paint);
            // 
            // ucStatusInformation
            // 
            this.ucStatusInformation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucStatusInformation.AutoSize = true;
            this.ucStatusInformation.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.ucStatusInformation.Displaybutton = false;
            this.ucStatusInformation.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.ucStatusInformation.LeftImage = null;
            this.ucStatusInformation.Location = new System.Drawing.Point(1, 1);
            this.ucStatusInformation.Margin = new System.Windows.Forms.Padding(0);
            this.ucStatusInformation.MaximumSize = new System.Drawing.Size(159, 26);
            this.ucStatusInformation.MinimumSize = new System.Drawing.Size(159, 26);
            this.ucStatusInformation.Name = "ucStatusInformation";
            this.ucStatusInformation.Size = new System.Drawing.Size(159, 26);
            this.ucStatusInformation.TabIndex = 1;
            this.ucStatusInformation.UCbinding = true;
            this.ucStatusInformation.UCtext = "在线";
            // 
            // ucStatusNoFollow
            // 
            this.ucStatusNoFollow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucStatusNoFollow.AutoSize = true;
            this.ucStatusNoFollow.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.ucStatusNoFollow.Displaybutton = false;
            this.ucStatusNoFollow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.ucStatusNoFollow.LeftImage = null;
            this.ucStatusNoFollow.Location = new System.Drawing.Point(1, 27);
            this.ucStatusNoFollow.Margin = new System.Windows.Forms.Padding(0);
            this.ucStatusNoFollow.MaximumSize = new System.Drawing.Size(159, 26);
            this.ucStatusNoFollow.MinimumSize = new System.Drawing.Size(159, 26);
            this.ucStatusNoFollow.Name = "ucStatusNoFollow";
            this.ucStatusNoFollow.Size = new System.Drawing.Size(159, 26);
            this.ucStatusNoFollow.TabIndex = 1;
            this.ucStatusNoFollow.UCbinding = true;
            this.ucStatusNoFollow.UCtext = "无回复";
            // 
            // ucStatusEdit
            // 
            this.ucStatusEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucStatusEdit.AutoSize = true;
            this.ucStatusEdit.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.ucStatusEdit.Displaybutton = false;
            this.ucStatusEdit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.ucStatusEdit.LeftImage = null;
            this.ucStatusEdit.Location = new System.Drawing.Point(1, 54);
            this.ucStatusEdit.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ucStatusEdit.MaximumSize = new System.Drawing.Size(159, 26);
            this.ucStatusEdit.MinimumSize = new System.Drawing.Size(159, 26);
            this.ucStatusEdit.Name = "ucStatusEdit";
            this.ucStatusEdit.Size = new System.Drawing.Size(159, 26);
            this.ucStatusEdit.TabIndex = 1;
            this.ucStatusEdit.UCbinding = true;
            this.ucStatusEdit.UCtext = "编辑自动回复";
            // 
            // timShow
            // 
            this.timShow.Enabled = true;
            this.timShow.Tick += new System.EventHandler(this.timShow_Tick);
            // 
            // FrmStatusSet
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(0, 184, 160);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(162, 81);
            this.ControlBox = false;
            this.Controls.Add(this.skinFlowLayoutPanel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(123123123, 123123123);
            this.MinimizeBox = false;
            this.Name = "FrmStatusSet";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemMenu = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStatusSet_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmStatusSet_FormClosed);
            this.skinFlowLayoutPanel1.ResumeLayout(false);
            this.skinFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IMPP.UI.SkinControl.SkinFlowLayoutPanel skinFlowLayoutPanel1;
        private IMPP.Client.Business.OnlineState.Controls.UCStatus ucStatusInformation;
        private IMPP.Client.Business.OnlineState.Controls.UCStatus ucStatusNoFollow;
        private IMPP.Client.Business.OnlineState.Controls.UCStatus ucStatusEdit;
        private System.Windows.Forms.Timer timShow;
    }
}
