namespace IMPP.Client.Business.WeatherManage
{
    partial class FrmWeatherSelect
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
            this.FLPnlSelect = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // FLPnlSelect
            // 
            this.FLPnlSelect.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("weatuer_town");
            this.FLPnlSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FLPnlSelect.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FLPnlSelect.Location = new System.Drawing.Point(0, 0);
            this.FLPnlSelect.Margin = new System.Windows.Forms.Padding(0);
            this.FLPnlSelect.Name = "FLPnlSelect";
            this.FLPnlSelect.Size = new System.Drawing.Size(137, 81);
            this.FLPnlSelect.TabIndex = 0;
            // 
            // FrmWeatherSelect
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("weatuer_town");
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(137, 81);
            this.ControlBox = false;
            this.Controls.Add(this.FLPnlSelect);
            this.IsShowBorderPalace = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(123123123, 123123123);
            this.MinimizeBox = false;
            this.Name = "FrmWeatherSelect";
            this.Opacity = 0.9;
            this.Padding = new System.Windows.Forms.Padding(0);
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmStatusGet_FormClosed);
            this.Leave += new System.EventHandler(this.FrmWeatherSelect_LostFocus);
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinFlowLayoutPanel FLPnlSelect;
    }
}
