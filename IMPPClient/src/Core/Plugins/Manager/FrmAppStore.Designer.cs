namespace IMPP.Client.Core.Plugins.Manager
{
    partial class FrmAppStore
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.PictureBox picBox;
        private System.Windows.Forms.LinkLabel linReLoad;
        private System.Windows.Forms.ToolTip toolTip;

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
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.linReLoad = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearch.Enabled = false;
            this.txtSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.Location = new System.Drawing.Point(335, 41);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(75, 16);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.Visible = false;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // picBox
            // 
            this.picBox.BackColor = System.Drawing.Color.FromArgb(250,250,250);
            this.picBox.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("plugin_loading");
            this.picBox.Location = new System.Drawing.Point(230, 190);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(40, 40);
            this.picBox.TabIndex = 1;
            this.picBox.TabStop = false;
            // 
            // linReLoad
            // 
            this.linReLoad.AutoSize = true;
            this.linReLoad.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.linReLoad.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linReLoad.Location = new System.Drawing.Point(219, 260);
            this.linReLoad.Name = "linReLoad";
            this.linReLoad.Size = new System.Drawing.Size(61, 19);
            this.linReLoad.TabIndex = 2;
            this.linReLoad.TabStop = true;
            this.linReLoad.Text = "重新加载";
            this.linReLoad.Visible = false;
            this.linReLoad.Click += new System.EventHandler(this.linReLoad_Click);
            // 
            // FrmAppStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.linReLoad);
            this.Controls.Add(this.picBox);
            this.Controls.Add(this.txtSearch);
            this.MaximizeBox = false;
            this.Mobile = IMPP.UI.MobileStyle.TitleMobile;
            this.Name = "FrmAppStore";
            this.Padding = new System.Windows.Forms.Padding(1, 32, 1, 1);
            this.Radius = 1;
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "应用仓库";
            this.Deactivate += new System.EventHandler(this.FrmAppStore_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
