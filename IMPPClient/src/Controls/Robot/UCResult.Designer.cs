namespace IMPP.Client.Controls.Robot
{
    partial class UCResult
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
            this.labTitle = new System.Windows.Forms.Label();
            this.tlpanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.flpanelList = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labLine = new System.Windows.Forms.Label();
            this.lnklabReturn = new System.Windows.Forms.LinkLabel();
            this.tlpanelAll.SuspendLayout();
            this.flpanelList.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoEllipsis = true;
            this.labTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(183)))), ((int)(((byte)(103)))));
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(0, 0);
            this.labTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labTitle.Name = "labTitle";
            this.labTitle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.labTitle.Size = new System.Drawing.Size(328, 32);
            this.labTitle.TabIndex = 1;
            this.labTitle.Text = "结果>结果>结果>结果>结果>结果>结果>结果>结果>结果>结果";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labTitle.UseCompatibleTextRendering = true;
            // 
            // tlpanelAll
            // 
            this.tlpanelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpanelAll.ColumnCount = 1;
            this.tlpanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpanelAll.Controls.Add(this.labTitle, 0, 0);
            this.tlpanelAll.Controls.Add(this.flpanelList, 0, 1);
            this.tlpanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tlpanelAll.Location = new System.Drawing.Point(1, 1);
            this.tlpanelAll.Name = "tlpanelAll";
            this.tlpanelAll.RowCount = 3;
            this.tlpanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpanelAll.Size = new System.Drawing.Size(328, 195);
            this.tlpanelAll.TabIndex = 2;
            // 
            // flpanelList
            // 
            this.flpanelList.BackColor = System.Drawing.Color.White;
            this.flpanelList.Controls.Add(this.label1);
            this.flpanelList.Controls.Add(this.label2);
            this.flpanelList.Controls.Add(this.label3);
            this.flpanelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpanelList.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpanelList.Location = new System.Drawing.Point(0, 32);
            this.flpanelList.Margin = new System.Windows.Forms.Padding(0);
            this.flpanelList.Name = "flpanelList";
            this.flpanelList.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.flpanelList.Size = new System.Drawing.Size(328, 133);
            this.flpanelList.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(8, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "自动处理";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(8, 25);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(308, 34);
            this.label2.TabIndex = 1;
            this.label2.Text = "自动处理自动处理自动处理自动处理自动处理自动处理自动处理自动处理自动处理";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(8, 62);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "自动处理";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.Controls.Add(this.labLine);
            this.panelBottom.Controls.Add(this.lnklabReturn);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 165);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panelBottom.Size = new System.Drawing.Size(328, 30);
            this.panelBottom.TabIndex = 3;
            // 
            // labLine
            // 
            this.labLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(220)))), ((int)(((byte)(226)))));
            this.labLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.labLine.Location = new System.Drawing.Point(5, 0);
            this.labLine.Name = "labLine";
            this.labLine.Size = new System.Drawing.Size(318, 1);
            this.labLine.TabIndex = 0;
            this.labLine.Text = "label1";
            // 
            // lnklabReturn
            // 
            this.lnklabReturn.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lnklabReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnklabReturn.AutoSize = true;
            this.lnklabReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lnklabReturn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lnklabReturn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnklabReturn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(153)))), ((int)(((byte)(238)))));
            this.lnklabReturn.Location = new System.Drawing.Point(254, 7);
            this.lnklabReturn.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lnklabReturn.Name = "lnklabReturn";
            this.lnklabReturn.Size = new System.Drawing.Size(68, 17);
            this.lnklabReturn.TabIndex = 6;
            this.lnklabReturn.TabStop = true;
            this.lnklabReturn.Text = "返回上一级";
            // 
            // UCResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(220)))), ((int)(((byte)(226)))));
            this.Controls.Add(this.tlpanelAll);
            this.Name = "UCResult";
            this.Size = new System.Drawing.Size(330, 197);
            this.tlpanelAll.ResumeLayout(false);
            this.flpanelList.ResumeLayout(false);
            this.flpanelList.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.TableLayoutPanel tlpanelAll;
        private System.Windows.Forms.FlowLayoutPanel flpanelList;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.LinkLabel lnklabReturn;
        private System.Windows.Forms.Label labLine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
