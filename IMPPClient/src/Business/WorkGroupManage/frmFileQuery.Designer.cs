using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.WorkGroupManage
{
    partial class frmFileQuery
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
            this.skinLblWaterTxt = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPBImg = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinAlphaTxt = new System.Windows.Forms.TextBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBorder = new IMPP.UI.SkinControl.SkinPanel();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBImg)).BeginInit();
            this.pnlBorder.SuspendLayout();
            this.SuspendLayout();
            //
            // skinLblWaterTxt
            //
            this.skinLblWaterTxt.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.skinLblWaterTxt.BorderColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.skinLblWaterTxt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLblWaterTxt.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.skinLblWaterTxt.Location = new System.Drawing.Point(1, 1);
            this.skinLblWaterTxt.Name = "skinLblWaterTxt";
            this.skinLblWaterTxt.Size = new System.Drawing.Size(315, 23);
            this.skinLblWaterTxt.TabIndex = 2;
            this.skinLblWaterTxt.Text = "按上传者姓名、文件名搜索文件";
            this.skinLblWaterTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinLblWaterTxt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinLblWaterTxt_MouseUp);
            //
            // skinPBImg
            //
            this.skinPBImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPBImg.BackColor = System.Drawing.Color.Transparent;
            this.skinPBImg.Image = ResManager<System.Drawing.Image>.Resource("fileSearch_search_normal");
            this.skinPBImg.Location = new System.Drawing.Point(297, 4);
            this.skinPBImg.Name = "skinPBImg";
            this.skinPBImg.Size = new System.Drawing.Size(16, 16);
            this.skinPBImg.TabIndex = 3;
            this.skinPBImg.TabStop = false;
            this.skinPBImg.Click += new System.EventHandler(this.skinPBImg_Click);
            //
            // skinAlphaTxt
            //
            this.skinAlphaTxt.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.skinAlphaTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinAlphaTxt.ForeColor = System.Drawing.Color.Black;
            this.skinAlphaTxt.Location = new System.Drawing.Point(1, 6);
            this.skinAlphaTxt.Margin = new System.Windows.Forms.Padding(0);
            this.skinAlphaTxt.MaximumSize = new System.Drawing.Size(315, 24);
            this.skinAlphaTxt.MaxLength = 32;
            this.skinAlphaTxt.Name = "skinAlphaTxt";
            this.skinAlphaTxt.Size = new System.Drawing.Size(315, 14);
            this.skinAlphaTxt.TabIndex = 4;
            this.skinAlphaTxt.TextChanged += new System.EventHandler(this.skinAlphaTxt_TextChanged);
            this.skinAlphaTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.skinAlphaTxt_KeyDown);
            //
            // toolTipInfo
            //
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 200;
            //
            // pnlBorder
            //
            this.pnlBorder.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pnlBorder.BorderColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pnlBorder.BorderShowColor = true;
            this.pnlBorder.Controls.Add(this.skinPBImg);
            this.pnlBorder.Controls.Add(this.skinLblWaterTxt);
            this.pnlBorder.Controls.Add(this.skinAlphaTxt);
            this.pnlBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlBorder.DownBack = null;
            this.pnlBorder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlBorder.Location = new System.Drawing.Point(4, 4);
            this.pnlBorder.MouseBack = null;
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.NormlBack = null;
            this.pnlBorder.Size = new System.Drawing.Size(317, 25);
            this.pnlBorder.TabIndex = 5;
            //
            // frmFileQuery
            //
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.BorderPalace = null;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(326, 32);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBorder);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MobileApi = false;
            this.Name = "frmFileQuery";
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmFuzzyQuery_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.skinPBImg)).EndInit();
            this.pnlBorder.ResumeLayout(false);
            this.pnlBorder.PerformLayout();
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinPictureBox skinPBImg;
        private System.Windows.Forms.ToolTip toolTipInfo;
        public System.Windows.Forms.TextBox skinAlphaTxt;
        private IMPP.UI.SkinControl.SkinLabel skinLblWaterTxt;
        private IMPP.UI.SkinControl.SkinPanel pnlBorder;
    }
}
