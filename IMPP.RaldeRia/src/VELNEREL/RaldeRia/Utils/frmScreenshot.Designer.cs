namespace IMPP.RaldeRia.Utils
{
    partial class frmScreenshot
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScreenshot));
            this.pnlBtn = new IMPP.UI.SkinControl.SkinPanel();
            this.btnToProblem = new IMPP.UI.SkinControl.SkinButton();
            this.btnScreenshot = new IMPP.UI.SkinControl.SkinButton();
            this.btnSave = new IMPP.UI.SkinControl.SkinButton();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBtn
            // 
            this.pnlBtn.BackColor = System.Drawing.Color.White;
            this.pnlBtn.BorderColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.pnlBtn.BorderDownShowColor = false;
            this.pnlBtn.BorderLeftShowColor = false;
            this.pnlBtn.BorderRightShowColor = false;
            this.pnlBtn.BorderShowColor = true;
            this.pnlBtn.Controls.Add(this.btnToProblem);
            this.pnlBtn.Controls.Add(this.btnScreenshot);
            this.pnlBtn.Controls.Add(this.btnSave);
            this.pnlBtn.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtn.DownBack = null;
            this.pnlBtn.Location = new System.Drawing.Point(1, 188);
            this.pnlBtn.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBtn.MouseBack = null;
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.NormlBack = null;
            this.pnlBtn.Size = new System.Drawing.Size(298, 45);
            this.pnlBtn.TabIndex = 1;
            // 
            // btnToProblem
            // 
            this.btnToProblem.BackColor = System.Drawing.Color.Transparent;
            this.btnToProblem.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnToProblem.DownBack = ((System.Drawing.Image)(resources.GetObject("btnToProblem.DownBack")));
            this.btnToProblem.DrawNarrowImage = null;
            this.btnToProblem.DrawNarrowText = null;
            this.btnToProblem.DrawRightCircle = false;
            this.btnToProblem.DrawRightCircleText = null;
            this.btnToProblem.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnToProblem.EnableMouse = null;
            this.btnToProblem.IsShowToolText = false;
            this.btnToProblem.IsToolText = null;
            this.btnToProblem.Location = new System.Drawing.Point(210, 11);
            this.btnToProblem.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnToProblem.MouseBack")));
            this.btnToProblem.Name = "btnToProblem";
            this.btnToProblem.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnToProblem.NormlBack")));
            this.btnToProblem.Size = new System.Drawing.Size(75, 23);
            this.btnToProblem.TabIndex = 0;
            this.btnToProblem.Text = "转问题";
            this.btnToProblem.UseCompatibleTextRendering = true;
            this.btnToProblem.UseVisualStyleBackColor = false;
            this.btnToProblem.Click += new System.EventHandler(this.btnToProblem_Click);
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.BackColor = System.Drawing.Color.Transparent;
            this.btnScreenshot.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Login;
            this.btnScreenshot.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnScreenshot.DownBack = global::IMPP.RaldeRia.Properties.Resources.Button_Login_Down;
            this.btnScreenshot.DrawNarrowImage = null;
            this.btnScreenshot.DrawNarrowText = null;
            this.btnScreenshot.DrawRightCircle = false;
            this.btnScreenshot.DrawRightCircleText = null;
            this.btnScreenshot.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnScreenshot.EnableMouse = null;
            this.btnScreenshot.ForeColor = System.Drawing.Color.White;
            this.btnScreenshot.IsShowToolText = false;
            this.btnScreenshot.IsToolText = null;
            this.btnScreenshot.Location = new System.Drawing.Point(24, 11);
            this.btnScreenshot.MouseBack = global::IMPP.RaldeRia.Properties.Resources.Button_Login_Hover;
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.NormlBack = global::IMPP.RaldeRia.Properties.Resources.Button_Login_Default;
            this.btnScreenshot.Size = new System.Drawing.Size(75, 23);
            this.btnScreenshot.TabIndex = 0;
            this.btnScreenshot.Text = "截图";
            this.btnScreenshot.UseCompatibleTextRendering = true;
            this.btnScreenshot.UseVisualStyleBackColor = false;
            this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.Login;
            this.btnSave.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnSave.DownBack = global::IMPP.RaldeRia.Properties.Resources.Button_Login_Down;
            this.btnSave.DrawNarrowImage = null;
            this.btnSave.DrawNarrowText = null;
            this.btnSave.DrawRightCircle = false;
            this.btnSave.DrawRightCircleText = null;
            this.btnSave.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnSave.EnableMouse = null;
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.IsShowToolText = false;
            this.btnSave.IsToolText = null;
            this.btnSave.Location = new System.Drawing.Point(115, 11);
            this.btnSave.MouseBack = global::IMPP.RaldeRia.Properties.Resources.Button_Login_Hover;
            this.btnSave.Name = "btnSave";
            this.btnSave.NormlBack = global::IMPP.RaldeRia.Properties.Resources.Button_Login_Default;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseCompatibleTextRendering = true;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmScreenshot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(300, 234);
            this.Controls.Add(this.pnlBtn);
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(300, 234);
            this.MinimizeBox = false;
            this.MiniSize = new System.Drawing.Size(300, 234);
            this.Name = "frmScreenshot";
            this.ShowBorder = false;
            this.Text = "截图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScreenshot_FormClosing);
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel pnlBtn;
        private IMPP.UI.SkinControl.SkinButton btnToProblem;
        private IMPP.UI.SkinControl.SkinButton btnSave;
        private IMPP.UI.SkinControl.SkinButton btnScreenshot;
    }
}
