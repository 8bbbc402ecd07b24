namespace IMPP.Client.control
{
    partial class UCTextBox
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
            pnlMain = new System.Windows.Forms.Panel();
            txtBox = new System.Windows.Forms.TextBox();
            pnlBorder = new System.Windows.Forms.Panel();
            pnlRight = new System.Windows.Forms.Panel();
            pnlLeft = new System.Windows.Forms.Panel();
            pnlBottom = new System.Windows.Forms.Panel();
            pnlTop = new System.Windows.Forms.Panel();
            pnlMain.SuspendLayout();
            pnlBorder.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.BackColor = System.Drawing.Color.White;
            pnlMain.Controls.Add(txtBox);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Margin = new System.Windows.Forms.Padding(0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(224, 26);
            pnlMain.TabIndex = 1;
            // 
            // txtBox
            // 
            txtBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtBox.BackColor = System.Drawing.Color.White;
            txtBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            txtBox.Location = new System.Drawing.Point(1, 4);
            txtBox.Margin = new System.Windows.Forms.Padding(0);
            txtBox.Name = "txtBox";
            txtBox.Size = new System.Drawing.Size(223, 16);
            txtBox.TabIndex = 0;
            // 
            // pnlBorder
            // 
            pnlBorder.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            pnlBorder.Controls.Add(pnlRight);
            pnlBorder.Controls.Add(pnlLeft);
            pnlBorder.Controls.Add(pnlBottom);
            pnlBorder.Controls.Add(pnlTop);
            pnlBorder.Controls.Add(pnlMain);
            pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBorder.Location = new System.Drawing.Point(0, 0);
            pnlBorder.Margin = new System.Windows.Forms.Padding(0);
            pnlBorder.Name = "pnlBorder";
            pnlBorder.Size = new System.Drawing.Size(224, 26);
            pnlBorder.TabIndex = 1;
            // 
            // pnlRight
            // 
            pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            pnlRight.Location = new System.Drawing.Point(223, 1);
            pnlRight.Name = "pnlRight";
            pnlRight.Size = new System.Drawing.Size(1, 24);
            pnlRight.TabIndex = 0;
            // 
            // pnlLeft
            // 
            pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            pnlLeft.Location = new System.Drawing.Point(0, 1);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new System.Drawing.Size(1, 24);
            pnlLeft.TabIndex = 0;
            // 
            // pnlBottom
            // 
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.Location = new System.Drawing.Point(0, 25);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(224, 1);
            pnlBottom.TabIndex = 0;
            // 
            // pnlTop
            // 
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(224, 1);
            pnlTop.TabIndex = 1;
            // 
            // UCTextBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(pnlBorder);
            Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            Margin = new System.Windows.Forms.Padding(0);
            Name = "UCTextBox";
            Size = new System.Drawing.Size(224, 26);
            Load += UCTextBox_Load;
            SizeChanged += UCTextBox_SizeChanged;
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlBorder.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtBox;
        private System.Windows.Forms.Panel pnlBorder;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
    }
}
