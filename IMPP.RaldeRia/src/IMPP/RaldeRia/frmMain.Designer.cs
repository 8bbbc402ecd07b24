namespace IMPP.RaldeRia
{
    public partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private IMPP.UI.SkinControl.SkinContextMenuStrip ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem close;
        private System.Windows.Forms.ToolStripMenuItem returnDesk;
        private System.Windows.Forms.ToolStripMenuItem shutDown;

        /// <summary>
        /// 清理所有正在使用的资源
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
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.ContextMenuStrip = new IMPP.UI.SkinControl.SkinContextMenuStrip();
            this.returnDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.shutDown = new System.Windows.Forms.ToolStripMenuItem();
            this.close = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(200, 200);
            this.pnlMain.TabIndex = 1;
            this.pnlMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
            this.pnlMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseMove);
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipText = "合创圈工作助手";
            this.notifyIcon.BalloonTipTitle = "合创圈工作助手";
            this.notifyIcon.ContextMenuStrip = this.ContextMenuStrip;
            this.notifyIcon.Text = "合创圈工作助手";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // ContextMenuStrip
            // 
            this.ContextMenuStrip.Arrow = System.Drawing.Color.Black;
            this.ContextMenuStrip.Back = System.Drawing.Color.FromArgb(254, 254, 255);
            this.ContextMenuStrip.BackRadius = 4;
            this.ContextMenuStrip.Base = System.Drawing.Color.FromArgb(249, 249, 249);
            this.ContextMenuStrip.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.ContextMenuStrip.Fore = System.Drawing.Color.Black;
            this.ContextMenuStrip.HoverFore = System.Drawing.Color.White;
            this.ContextMenuStrip.ItemAnamorphosis = false;
            this.ContextMenuStrip.ItemBorder = System.Drawing.Color.FromArgb(120, 193, 239);
            this.ContextMenuStrip.ItemBorderShow = false;
            this.ContextMenuStrip.ItemHover = System.Drawing.Color.FromArgb(120, 193, 239);
            this.ContextMenuStrip.ItemPressed = System.Drawing.Color.FromArgb(120, 193, 239);
            this.ContextMenuStrip.ItemRadius = 4;
            this.ContextMenuStrip.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ContextMenuStrip.ItemSplitter = System.Drawing.Color.FromArgb(233, 237, 240);
            this.ContextMenuStrip.Name = "ContextMenuStrip";
            this.ContextMenuStrip.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.ContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            this.ContextMenuStrip.SkinAllColor = true;
            this.ContextMenuStrip.TitleAnamorphosis = false;
            this.ContextMenuStrip.TitleColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.ContextMenuStrip.TitleRadius = 4;
            this.ContextMenuStrip.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            // 
            // returnDesk
            // 
            this.returnDesk.Name = "returnDesk";
            this.returnDesk.Size = new System.Drawing.Size(124, 22);
            this.returnDesk.Text = "返回桌面";
            this.returnDesk.Click += new System.EventHandler(this.returnDesk_Click);
            // 
            // shutDown
            // 
            this.shutDown.Name = "shutDown";
            this.shutDown.Size = new System.Drawing.Size(124, 22);
            this.shutDown.Text = "本次关闭";
            this.shutDown.Click += new System.EventHandler(this.shutDown_Click);
            // 
            // close
            // 
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(124, 22);
            this.close.Text = "永久关闭";
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "合创圈悬浮球";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.LocationChanged += new System.EventHandler(this.frmMain_LocationChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
