using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    partial class UC_WorkGroupFileListMore
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.panelMore = new SkinPanel();
            this.picMoreLoading = new SkinPictureBox();
            this.picMoreDefault = new SkinPictureBox();
            this.lbtnSearchMore = new SkinLabel();
            this.panelMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMoreLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMoreDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMore
            // 
            this.panelMore.BackColor = Color.Transparent;
            this.panelMore.BorderColor = Color.FromArgb(170, 170, 170);
            this.panelMore.Controls.Add(this.picMoreLoading);
            this.panelMore.Controls.Add(this.picMoreDefault);
            this.panelMore.Controls.Add(this.lbtnSearchMore);
            this.panelMore.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelMore.Dock = DockStyle.Fill;
            this.panelMore.DownBack = null;
            this.panelMore.Location = new Point(0, 0);
            this.panelMore.Margin = new Padding(0);
            this.panelMore.MouseBack = null;
            this.panelMore.Name = "panelMore";
            this.panelMore.NormlBack = null;
            this.panelMore.Size = new Size(300, 35);
            this.panelMore.TabIndex = 10;
            // 
            // picMoreLoading
            // 
            this.picMoreLoading.Anchor = AnchorStyles.None;
            this.picMoreLoading.BackColor = Color.Transparent;
            this.picMoreLoading.Image = ResManager<Image>.Resource("workgroup_share_file_loading");
            this.picMoreLoading.Location = new Point(142, 9);
            this.picMoreLoading.Name = "picMoreLoading";
            this.picMoreLoading.Size = new Size(16, 16);
            this.picMoreLoading.TabIndex = 3;
            this.picMoreLoading.TabStop = false;
            this.picMoreLoading.Visible = false;
            // 
            // picMoreDefault
            // 
            this.picMoreDefault.Anchor = AnchorStyles.None;
            this.picMoreDefault.BackColor = Color.Transparent;
            this.picMoreDefault.Image = ResManager<Image>.Resource("workgroup_share_file_clock");
            this.picMoreDefault.Location = new Point(113, 11);
            this.picMoreDefault.Name = "picMoreDefault";
            this.picMoreDefault.Size = new Size(12, 12);
            this.picMoreDefault.TabIndex = 2;
            this.picMoreDefault.TabStop = false;
            // 
            // lbtnSearchMore
            // 
            this.lbtnSearchMore.Anchor = AnchorStyles.None;
            this.lbtnSearchMore.AutoSize = true;
            this.lbtnSearchMore.BackColor = Color.Transparent;
            this.lbtnSearchMore.BorderColor = Color.White;
            this.lbtnSearchMore.Cursor = Cursors.Hand;
            this.lbtnSearchMore.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbtnSearchMore.ForeColor = Color.FromArgb(34, 153, 238);
            this.lbtnSearchMore.Location = new Point(133, 9);
            this.lbtnSearchMore.Name = "lbtnSearchMore";
            this.lbtnSearchMore.Size = new Size(56, 17);
            this.lbtnSearchMore.TabIndex = 1;
            this.lbtnSearchMore.TabStop = true;
            this.lbtnSearchMore.Text = "查看更多";
            this.lbtnSearchMore.Click += new System.EventHandler(this.lbtnSearchMore_Click);
            // 
            // UC_WorkGroupFileListMore
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panelMore);
            this.Margin = new Padding(0);
            this.Name = "UC_WorkGroupFileListMore";
            this.Size = new Size(300, 35);
            this.panelMore.ResumeLayout(false);
            this.panelMore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMoreLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMoreDefault)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private SkinPanel panelMore;
        private SkinPictureBox picMoreLoading;
        private SkinPictureBox picMoreDefault;
        private SkinLabel lbtnSearchMore;
    }
}
