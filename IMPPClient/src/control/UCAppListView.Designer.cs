namespace IMPP.Client.control
{
    partial class UCAppListView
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listViewPlugins = new System.Windows.Forms.ListView();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // listViewPlugins
            // 
            this.listViewPlugins.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPlugins.Location = new System.Drawing.Point(0, 0);
            this.listViewPlugins.Name = "listViewPlugins";
            this.listViewPlugins.Size = new System.Drawing.Size(417, 344);
            this.listViewPlugins.TabIndex = 0;
            this.listViewPlugins.UseCompatibleStateImageBehavior = false;
            // 
            // imageListLarge
            // 
            this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListLarge.ImageSize = new System.Drawing.Size(40, 40);
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // UCAppListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewPlugins);
            this.Name = "UCAppListView";
            this.Size = new System.Drawing.Size(417, 344);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListLarge;
        public System.Windows.Forms.ListView listViewPlugins;
    }
}
