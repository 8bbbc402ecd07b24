using System.Drawing;

using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm
{
    partial class WorkGroupVerification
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
            this.components = new System.ComponentModel.Container();
            this.skinFlowLayoutPanel1 = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.addInGroupMucexpansion1 = new IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls.AddInGroupMucexpansion();
            this.SuspendLayout();
            // 
            // skinFlowLayoutPanel1
            // 
            this.skinFlowLayoutPanel1.AutoScroll = true;
            this.skinFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.skinFlowLayoutPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.skinFlowLayoutPanel1.MaximumSize = new System.Drawing.Size(558, 415);
            this.skinFlowLayoutPanel1.Name = "skinFlowLayoutPanel1";
            this.skinFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 18, 0, 0);
            this.skinFlowLayoutPanel1.Size = new System.Drawing.Size(557, 415);
            this.skinFlowLayoutPanel1.TabIndex = 0;
            this.skinFlowLayoutPanel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.skinFlowLayoutPanel1_Scroll);
            this.skinFlowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.skinFlowLayoutPanel1_Paint);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // addInGroupMucexpansion1
            // 
            this.addInGroupMucexpansion1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.addInGroupMucexpansion1.Location = new System.Drawing.Point(160, 203);
            this.addInGroupMucexpansion1.Margin = new System.Windows.Forms.Padding(0);
            this.addInGroupMucexpansion1.Name = "addInGroupMucexpansion1";
            this.addInGroupMucexpansion1.Size = new System.Drawing.Size(250, 38);
            this.addInGroupMucexpansion1.TabIndex = 0;
            // 
            // WorkGroupVerification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 446);
            this.Controls.Add(this.addInGroupMucexpansion1);
            this.Controls.Add(this.skinFlowLayoutPanel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(552, 446);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(552, 446);
            this.Name = "WorkGroupVerification";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "验证消息";
            this.ResumeLayout(false);

        }

        #endregion

        private SkinFlowLayoutPanel skinFlowLayoutPanel1;
        private System.Windows.Forms.Timer timer1;
        private AddInGroupMucexpansion addInGroupMucexpansion1;
    }
}
