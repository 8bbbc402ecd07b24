using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.Help
{
    /// <summary>
    /// 关于：产品名称、版本号、版权信息和备案号（门户配置）
    /// </summary>
    public class frmAbout : CCSkinMain
    {
        private SkinPictureBox picLogo;
        private SkinLabel lblProductName;
        private SkinLabel lblVersion;
        private SkinLabel lblCopyright;
        private SkinButton btnClose;

        public frmAbout()
        {
            InitializeComponent();
            BaseConfig config = Config.BaseConfig;
            string productName = config == null ? null : config.ProductName();
            lblProductName.Text = string.IsNullOrWhiteSpace(productName) ? "统一协作聚合平台" : productName;
            lblVersion.Text = "版本：" + CommMethod.GetVersion().Replace("imp_pc_", "");
            if (config != null)
            {
                string copyright = string.Join(Environment.NewLine, new string[] { config.CopyrightCN(), config.CopyrightEN(), config.CopyrightMore(), config.RecordNo() });
                lblCopyright.Text = copyright.Trim();
            }
        }

        private void InitializeComponent()
        {
            this.picLogo = new SkinPictureBox();
            this.lblProductName = new SkinLabel();
            this.lblVersion = new SkinLabel();
            this.lblCopyright = new SkinLabel();
            this.btnClose = new SkinButton();
            this.SuspendLayout();

            this.picLogo.BackColor = Color.Transparent;
            this.picLogo.Image = Config.Logo ?? ResManager<Image>.Resource("sys_logo_50");
            this.picLogo.Location = new Point(20, 40);
            this.picLogo.Size = new Size(50, 50);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;

            this.lblProductName.AutoSize = true;
            this.lblProductName.BackColor = Color.Transparent;
            this.lblProductName.Font = new Font("微软雅黑", 11F, FontStyle.Bold);
            this.lblProductName.Location = new Point(84, 42);

            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = Color.Transparent;
            this.lblVersion.Location = new Point(86, 70);

            this.lblCopyright.BackColor = Color.Transparent;
            this.lblCopyright.ForeColor = Color.Gray;
            this.lblCopyright.Location = new Point(20, 104);
            this.lblCopyright.Size = new Size(320, 70);

            this.btnClose.Location = new Point(270, 182);
            this.btnClose.Size = new Size(70, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(360, 222);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnClose);
            this.CanResize = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmAbout";
            this.Text = "关于";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
