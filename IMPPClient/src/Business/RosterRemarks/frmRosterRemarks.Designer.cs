namespace IMPP.Client.Business.RosterRemarks
{
    partial class frmRosterRemarks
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRosterRemarks));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new IMPP.UI.SkinControl.SkinButton();
            this.btnOK = new IMPP.UI.SkinControl.SkinButton();
            this.skinTxtRosterRemarks = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.skinTxtRosterRemarks);
            this.panel1.Location = new System.Drawing.Point(1, 30);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.panel1.Size = new System.Drawing.Size(318, 109);
            this.panel1.TabIndex = 0;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Cancel;
            this.btnCancel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnCancel.DownBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.DownBack")));
            this.btnCancel.DrawNarrowImage = null;
            this.btnCancel.DrawNarrowText = null;
            this.btnCancel.DrawRightCircle = false;
            this.btnCancel.DrawRightCircleText = null;
            this.btnCancel.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnCancel.EnableMouse = null;
            this.btnCancel.IsShowToolText = false;
            this.btnCancel.IsToolText = null;
            this.btnCancel.Location = new System.Drawing.Point(236, 72);
            this.btnCancel.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.MouseBack")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.NormlBack")));
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = ((System.Drawing.Image)(resources.GetObject("btnOK.DownBack")));
            this.btnOK.DrawNarrowImage = null;
            this.btnOK.DrawNarrowText = null;
            this.btnOK.DrawRightCircle = false;
            this.btnOK.DrawRightCircleText = null;
            this.btnOK.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnOK.EnableMouse = null;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.IsShowToolText = false;
            this.btnOK.IsToolText = null;
            this.btnOK.Location = new System.Drawing.Point(158, 72);
            this.btnOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnOK.MouseBack")));
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnOK.NormlBack")));
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&S)";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // skinTxtRosterRemarks
            // 
            this.skinTxtRosterRemarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinTxtRosterRemarks.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinTxtRosterRemarks.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinTxtRosterRemarks.Location = new System.Drawing.Point(11, 24);
            this.skinTxtRosterRemarks.MaxLength = 32;
            this.skinTxtRosterRemarks.Name = "skinTxtRosterRemarks";
            this.skinTxtRosterRemarks.ShortcutsEnabled = false;
            this.skinTxtRosterRemarks.Size = new System.Drawing.Size(298, 25);
            this.skinTxtRosterRemarks.TabIndex = 1;
            this.skinTxtRosterRemarks.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.skinTxtRosterRemarks.WaterText = "请输入备注姓名";
            this.skinTxtRosterRemarks.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skinTxtRosterRemarks_KeyPress);
            this.skinTxtRosterRemarks.KeyUp += new System.Windows.Forms.KeyEventHandler(this.skinTxtRosterRemarks_KeyUp);
            // 
            // frmRosterRemarks
            // 
            this.ClientSize = new System.Drawing.Size(320, 140);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(320, 140);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 140);
            this.Name = "frmRosterRemarks";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改备注姓名";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private IMPP.UI.SkinControl.SkinWaterTextBox skinTxtRosterRemarks;
        private IMPP.UI.SkinControl.SkinButton btnCancel;
        private IMPP.UI.SkinControl.SkinButton btnOK;
    }
}
