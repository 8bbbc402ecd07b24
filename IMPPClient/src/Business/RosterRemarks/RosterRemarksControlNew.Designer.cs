namespace IMPP.Client.Business.RosterRemarks
{
    partial class RosterRemarksControlNew
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.skinPBRosterRemarks = new IMPP.UI.SkinControl.SkinPictureBox();
            this.txtRosterRemarks = new IMPP.UI.SkinControl.SkinWaterTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.skinPBRosterRemarks)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(240, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            // 
            // skinPBRosterRemarks
            // 
            this.skinPBRosterRemarks.BackColor = System.Drawing.Color.Transparent;
            this.skinPBRosterRemarks.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("rosterRemarks_button_normal");
            this.skinPBRosterRemarks.Location = new System.Drawing.Point(3, 5);
            this.skinPBRosterRemarks.Name = "skinPBRosterRemarks";
            this.skinPBRosterRemarks.Size = new System.Drawing.Size(18, 18);
            this.skinPBRosterRemarks.TabIndex = 4;
            this.skinPBRosterRemarks.TabStop = false;
            this.skinPBRosterRemarks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPBRosterRemarks_MouseDown);
            this.skinPBRosterRemarks.MouseEnter += new System.EventHandler(this.skinPBRosterRemarks_MouseEnter);
            this.skinPBRosterRemarks.MouseLeave += new System.EventHandler(this.skinPBRosterRemarks_MouseLeave);
            this.skinPBRosterRemarks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinPBRosterRemarks_MouseUp);
            // 
            // txtRosterRemarks
            // 
            this.txtRosterRemarks.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.txtRosterRemarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRosterRemarks.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRosterRemarks.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtRosterRemarks.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtRosterRemarks.Location = new System.Drawing.Point(2, 3);
            this.txtRosterRemarks.MaxLength = 32;
            this.txtRosterRemarks.Name = "txtRosterRemarks";
            this.txtRosterRemarks.Size = new System.Drawing.Size(110, 23);
            this.txtRosterRemarks.TabIndex = 2;
            this.txtRosterRemarks.Visible = false;
            this.txtRosterRemarks.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.txtRosterRemarks.WaterText = "";
            this.txtRosterRemarks.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRosterRemarks_KeyPress);
            this.txtRosterRemarks.Validated += new System.EventHandler(this.txtRosterRemarks_Validated);
            // 
            // RosterRemarksControlNew
            // 
            this.Controls.Add(this.skinPBRosterRemarks);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRosterRemarks);
            this.Name = "RosterRemarksControlNew";
            this.Size = new System.Drawing.Size(140, 29);
            ((System.ComponentModel.ISupportInitialize)(this.skinPBRosterRemarks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public IMPP.UI.SkinControl.SkinWaterTextBox txtRosterRemarks;
        private System.Windows.Forms.Label label1;
        private IMPP.UI.SkinControl.SkinPictureBox skinPBRosterRemarks;
    }
}
