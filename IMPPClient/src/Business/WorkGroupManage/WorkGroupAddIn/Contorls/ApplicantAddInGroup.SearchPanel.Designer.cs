namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    partial class ApplicantAddInGroup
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radGroup = new System.Windows.Forms.RadioButton();
            this.radDis = new System.Windows.Forms.RadioButton();
            this.lbResult = new System.Windows.Forms.Label();
            this.btnNext = new IMPP.UI.ButtonEx();
            this.txtAddFrientKey = new IMPP.Client.Business.Contorls.InputComboEx();
            this.leftRightGroupPanels1 = new IMPP.UI.LeftRightGroupPanels();
            this.lbResultState = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bwJoin = new System.ComponentModel.BackgroundWorker();
            this.bw2 = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.radGroup);
            this.groupBox1.Controls.Add(this.radDis);
            this.groupBox1.Controls.Add(this.lbResult);
            this.groupBox1.Controls.Add(this.btnNext);
            this.groupBox1.Controls.Add(this.txtAddFrientKey);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox1.Size = new System.Drawing.Size(391, 99);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "  搜索联系人";
            // 
            // radGroup
            // 
            this.radGroup.AutoSize = true;
            this.radGroup.Checked = true;
            this.radGroup.Location = new System.Drawing.Point(6, 17);
            this.radGroup.Name = "radGroup";
            this.radGroup.Size = new System.Drawing.Size(83, 24);
            this.radGroup.TabIndex = 3;
            this.radGroup.TabStop = true;
            this.radGroup.Tag = "workgroup";
            this.radGroup.Text = "工作群";
            this.radGroup.UseVisualStyleBackColor = true;
            // 
            // radDis
            // 
            this.radDis.AutoSize = true;
            this.radDis.Location = new System.Drawing.Point(311, 17);
            this.radDis.Name = "radDis";
            this.radDis.Size = new System.Drawing.Size(83, 24);
            this.radDis.TabIndex = 3;
            this.radDis.Tag = "discussion";
            this.radDis.Text = "讨论组";
            this.radDis.UseVisualStyleBackColor = true;
            // 
            // lbResult
            // 
            this.lbResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbResult.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbResult.ForeColor = System.Drawing.Color.Red;
            this.lbResult.Location = new System.Drawing.Point(1, 75);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(389, 23);
            this.lbResult.TabIndex = 2;
            this.lbResult.Text = "label1";
            this.lbResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbResult.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.DisabledImage = null;
            this.btnNext.Image = null;
            this.btnNext.Location = new System.Drawing.Point(319, 53);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(165)))), ((int)(((byte)(254)))));
            this.btnNext.NormalColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(121)))), ((int)(((byte)(214)))));
            this.btnNext.NormalOutlineColor = System.Drawing.Color.White;
            this.btnNext.NormalTextColor = System.Drawing.Color.White;
            this.btnNext.PushedColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(207)))), ((int)(((byte)(29)))));
            this.btnNext.PushedColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(140)))), ((int)(((byte)(198)))));
            this.btnNext.PushedOutlineColor = System.Drawing.Color.White;
            this.btnNext.PushedTextColor = System.Drawing.Color.White;
            this.btnNext.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnNext.Size = new System.Drawing.Size(62, 30);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "搜 索";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtAddFrientKey
            // 
            this.txtAddFrientKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddFrientKey.AutoSelectSuggested = true;
            this.txtAddFrientKey.ErrorMessage = "";
            this.txtAddFrientKey.ErrorProvider = null;
            this.txtAddFrientKey.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtAddFrientKey.Input = null;
            this.txtAddFrientKey.InputValue = null;
            this.txtAddFrientKey.Location = new System.Drawing.Point(12, 49);
            this.txtAddFrientKey.Name = "txtAddFrientKey";
            this.txtAddFrientKey.Regex = null;
            this.txtAddFrientKey.Required = false;
            this.txtAddFrientKey.RequiredErrorMessage = "";
            this.txtAddFrientKey.RequiredIcon = null;
            this.txtAddFrientKey.Size = new System.Drawing.Size(368, 34);
            this.txtAddFrientKey.SuggestionSource = null;
            this.txtAddFrientKey.TabIndex = 0;
            this.txtAddFrientKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddFrientKey_TextChanged);
            // 
            // leftRightGroupPanels1
            // 
            this.leftRightGroupPanels1.Dock = System.Windows.Forms.DockStyle.Right;
            this.leftRightGroupPanels1.Location = new System.Drawing.Point(381, 0);
            this.leftRightGroupPanels1.Name = "leftRightGroupPanels1";
            this.leftRightGroupPanels1.RightControl = null;
            this.leftRightGroupPanels1.Size = new System.Drawing.Size(462, 399);
            this.leftRightGroupPanels1.SplitterDistance = 135;
            this.leftRightGroupPanels1.TabIndex = 1;
            this.leftRightGroupPanels1.Text = "leftRightGroupPanels1";
            // 
            // lbResultState
            // 
            this.lbResultState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lbResultState.AutoSize = true;
            this.lbResultState.BackColor = System.Drawing.Color.Transparent;
            this.lbResultState.Font = new System.Drawing.Font("微软雅黑", 13.8F);
            this.lbResultState.Location = new System.Drawing.Point(0, 39);
            this.lbResultState.MaximumSize = new System.Drawing.Size(380, 0);
            this.lbResultState.Name = "lbResultState";
            this.lbResultState.Size = new System.Drawing.Size(165, 27);
            this.lbResultState.TabIndex = 0;
            this.lbResultState.Text = "请输入完整的关键字";
            this.lbResultState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbResultState.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "检索结果：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lbResultState);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(381, 99);
            this.panel1.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(0, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(378, 44);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // ApplicantAddInGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.leftRightGroupPanels1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "ApplicantAddInGroup";
            this.Size = new System.Drawing.Size(843, 399);
            this.Load += new System.EventHandler(this.ApplicantAddInGroup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public UI.LeftRightGroupPanels leftRightGroupPanels1;
        public UI.ButtonEx btnNext;
        public Business.Contorls.InputComboEx txtAddFrientKey;
        public System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radDis;
        private System.Windows.Forms.RadioButton radGroup;
        public System.Windows.Forms.Label lbResult;
        public System.Windows.Forms.Label lbResultState;
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker bwJoin;
        private System.ComponentModel.BackgroundWorker bw2;
    }
}
