namespace IMPP.Client.Core.Plugins.Manager.Controls
{
    partial class UCQuickStartBar
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox picHide;
        private System.Windows.Forms.Panel panel1;
    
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.picHide = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picHide)).BeginInit();
            this.SuspendLayout();
            // 
            // picHide
            // 
            this.picHide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picHide.Location = new System.Drawing.Point(0, 0);
            this.picHide.Margin = new System.Windows.Forms.Padding(0);
            this.picHide.Name = "picHide";
            this.picHide.Size = new System.Drawing.Size(284, 30);
            this.picHide.TabIndex = 0;
            this.picHide.TabStop = false;
            this.picHide.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 30);
            this.panel1.TabIndex = 1;
            // 
            // UCQuickStartBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.picHide);
            this.Name = "UCQuickStartBar";
            this.Size = new System.Drawing.Size(284, 30);
            ((System.ComponentModel.ISupportInitialize)(this.picHide)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
