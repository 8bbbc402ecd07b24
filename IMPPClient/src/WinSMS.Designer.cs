namespace IMPP.Client
{
    partial class WinSMS
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinSMS));
            this.skinPnlTip = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLabelTip = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanelResend = new IMPP.UI.SkinControl.SkinPanel();
            this.skinTextBoxCode = new System.Windows.Forms.TextBox();
            this.skinBtnResend = new IMPP.UI.SkinControl.SkinButton();
            this.skinPanelOK = new IMPP.UI.SkinControl.SkinPanel();
            this.lblCodeError = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabelFeedBackMsg = new IMPP.UI.SkinControl.SkinLabel();
            this.skinBtnOK = new IMPP.UI.SkinControl.SkinButton();
            this.skinPnlTip.SuspendLayout();
            this.skinPanelResend.SuspendLayout();
            this.skinPanelOK.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPnlTip
            // 
            this.skinPnlTip.BackColor = System.Drawing.SystemColors.Control;
            this.skinPnlTip.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPnlTip.BorderLeftShowColor = false;
            this.skinPnlTip.BorderRightShowColor = false;
            this.skinPnlTip.BorderShowColor = true;
            this.skinPnlTip.BorderTopShowColor = false;
            this.skinPnlTip.Controls.Add(this.skinLabelTip);
            this.skinPnlTip.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPnlTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPnlTip.DownBack = null;
            this.skinPnlTip.Location = new System.Drawing.Point(1, 30);
            this.skinPnlTip.MouseBack = null;
            this.skinPnlTip.Name = "skinPnlTip";
            this.skinPnlTip.NormlBack = null;
            this.skinPnlTip.Size = new System.Drawing.Size(303, 46);
            this.skinPnlTip.TabIndex = 1;
            // 
            // skinLabelTip
            // 
            this.skinLabelTip.AutoSize = true;
            this.skinLabelTip.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelTip.BorderColor = System.Drawing.Color.White;
            this.skinLabelTip.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.skinLabelTip.Location = new System.Drawing.Point(9, 20);
            this.skinLabelTip.MaximumSize = new System.Drawing.Size(300, 0);
            this.skinLabelTip.Name = "skinLabelTip";
            this.skinLabelTip.Size = new System.Drawing.Size(29, 16);
            this.skinLabelTip.TabIndex = 0;
            this.skinLabelTip.Text = "       ";
            this.skinLabelTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // skinPanelResend
            // 
            this.skinPanelResend.BackColor = System.Drawing.SystemColors.Control;
            this.skinPanelResend.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanelResend.BorderLeftShowColor = false;
            this.skinPanelResend.BorderRightShowColor = false;
            this.skinPanelResend.BorderShowColor = true;
            this.skinPanelResend.BorderTopShowColor = false;
            this.skinPanelResend.Controls.Add(this.skinTextBoxCode);
            this.skinPanelResend.Controls.Add(this.skinBtnResend);
            this.skinPanelResend.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanelResend.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanelResend.DownBack = null;
            this.skinPanelResend.Location = new System.Drawing.Point(1, 76);
            this.skinPanelResend.MouseBack = null;
            this.skinPanelResend.Name = "skinPanelResend";
            this.skinPanelResend.NormlBack = null;
            this.skinPanelResend.Size = new System.Drawing.Size(303, 45);
            this.skinPanelResend.TabIndex = 2;
            // 
            // skinTextBoxCode
            // 
            this.skinTextBoxCode.BackColor = System.Drawing.SystemColors.Control;
            this.skinTextBoxCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinTextBoxCode.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinTextBoxCode.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.skinTextBoxCode.Location = new System.Drawing.Point(18, 12);
            this.skinTextBoxCode.MaxLength = 6;
            this.skinTextBoxCode.Name = "skinTextBoxCode";
            this.skinTextBoxCode.Size = new System.Drawing.Size(120, 17);
            this.skinTextBoxCode.TabIndex = 2;
            this.skinTextBoxCode.Text = "输入验证码";
            // 
            // skinBtnResend
            // 
            this.skinBtnResend.BackColor = System.Drawing.Color.Transparent;
            this.skinBtnResend.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinBtnResend.DownBack = ((System.Drawing.Image)(resources.GetObject("skinBtnResend.DownBack")));
            this.skinBtnResend.DrawNarrowImage = null;
            this.skinBtnResend.DrawNarrowText = null;
            this.skinBtnResend.DrawRightCircle = false;
            this.skinBtnResend.DrawRightCircleText = null;
            this.skinBtnResend.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.skinBtnResend.Enabled = false;
            this.skinBtnResend.EnableMouse = null;
            this.skinBtnResend.IsShowToolText = false;
            this.skinBtnResend.IsToolText = null;
            this.skinBtnResend.Location = new System.Drawing.Point(183, 8);
            this.skinBtnResend.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinBtnResend.MouseBack")));
            this.skinBtnResend.Name = "skinBtnResend";
            this.skinBtnResend.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinBtnResend.NormlBack")));
            this.skinBtnResend.Size = new System.Drawing.Size(100, 30);
            this.skinBtnResend.TabIndex = 1;
            this.skinBtnResend.Text = "56s后重新发送";
            this.skinBtnResend.UseCompatibleTextRendering = true;
            this.skinBtnResend.UseVisualStyleBackColor = false;
            this.skinBtnResend.Click += new System.EventHandler(this.skinBtnResend_Click);
            // 
            // skinPanelOK
            // 
            this.skinPanelOK.BackColor = System.Drawing.SystemColors.Control;
            this.skinPanelOK.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanelOK.Controls.Add(this.lblCodeError);
            this.skinPanelOK.Controls.Add(this.skinLabelFeedBackMsg);
            this.skinPanelOK.Controls.Add(this.skinBtnOK);
            this.skinPanelOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanelOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanelOK.DownBack = null;
            this.skinPanelOK.Location = new System.Drawing.Point(1, 121);
            this.skinPanelOK.MouseBack = null;
            this.skinPanelOK.Name = "skinPanelOK";
            this.skinPanelOK.NormlBack = null;
            this.skinPanelOK.Size = new System.Drawing.Size(303, 131);
            this.skinPanelOK.TabIndex = 3;
            // 
            // lblCodeError
            // 
            this.lblCodeError.AutoSize = true;
            this.lblCodeError.BackColor = System.Drawing.Color.Transparent;
            this.lblCodeError.BorderColor = System.Drawing.Color.White;
            this.lblCodeError.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCodeError.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblCodeError.Location = new System.Drawing.Point(89, 74);
            this.lblCodeError.MaximumSize = new System.Drawing.Size(255, 0);
            this.lblCodeError.Name = "lblCodeError";
            this.lblCodeError.Size = new System.Drawing.Size(129, 16);
            this.lblCodeError.TabIndex = 1;
            this.lblCodeError.Text = "您的验证码有误，请核实";
            this.lblCodeError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCodeError.Visible = false;
            // 
            // skinLabelFeedBackMsg
            // 
            this.skinLabelFeedBackMsg.AutoSize = true;
            this.skinLabelFeedBackMsg.BackColor = System.Drawing.Color.Transparent;
            this.skinLabelFeedBackMsg.BorderColor = System.Drawing.Color.White;
            this.skinLabelFeedBackMsg.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelFeedBackMsg.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.skinLabelFeedBackMsg.Location = new System.Drawing.Point(64, 74);
            this.skinLabelFeedBackMsg.MaximumSize = new System.Drawing.Size(255, 0);
            this.skinLabelFeedBackMsg.Name = "skinLabelFeedBackMsg";
            this.skinLabelFeedBackMsg.Size = new System.Drawing.Size(184, 32);
            this.skinLabelFeedBackMsg.TabIndex = 1;
            this.skinLabelFeedBackMsg.Text = "您的设备已成功认证，请重新登录。\r\n窗口{0}秒钟后关闭";
            this.skinLabelFeedBackMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.skinLabelFeedBackMsg.Visible = false;
            // 
            // skinBtnOK
            // 
            this.skinBtnOK.BackColor = System.Drawing.Color.Transparent;
            this.skinBtnOK.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinBtnOK.DownBack = ((System.Drawing.Image)(resources.GetObject("skinBtnOK.DownBack")));
            this.skinBtnOK.DrawNarrowImage = null;
            this.skinBtnOK.DrawNarrowText = null;
            this.skinBtnOK.DrawRightCircle = false;
            this.skinBtnOK.DrawRightCircleText = null;
            this.skinBtnOK.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.skinBtnOK.EnableMouse = null;
            this.skinBtnOK.IsShowToolText = false;
            this.skinBtnOK.IsToolText = null;
            this.skinBtnOK.Location = new System.Drawing.Point(72, 22);
            this.skinBtnOK.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinBtnOK.MouseBack")));
            this.skinBtnOK.Name = "skinBtnOK";
            this.skinBtnOK.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinBtnOK.NormlBack")));
            this.skinBtnOK.Size = new System.Drawing.Size(160, 30);
            this.skinBtnOK.TabIndex = 0;
            this.skinBtnOK.Text = "确定";
            this.skinBtnOK.UseCompatibleTextRendering = true;
            this.skinBtnOK.UseVisualStyleBackColor = false;
            this.skinBtnOK.Click += new System.EventHandler(this.skinBtnOK_Click);
            // 
            // WinSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 253);
            this.Controls.Add(this.skinPanelOK);
            this.Controls.Add(this.skinPanelResend);
            this.Controls.Add(this.skinPnlTip);
            this.Name = "WinSMS";
            this.Text = "设备认证";
            this.skinPnlTip.ResumeLayout(false);
            this.skinPnlTip.PerformLayout();
            this.skinPanelResend.ResumeLayout(false);
            this.skinPanelResend.PerformLayout();
            this.skinPanelOK.ResumeLayout(false);
            this.skinPanelOK.PerformLayout();
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinPanel skinPnlTip;
        private IMPP.UI.SkinControl.SkinLabel skinLabelTip;
        private IMPP.UI.SkinControl.SkinPanel skinPanelResend;
        private IMPP.UI.SkinControl.SkinButton skinBtnResend;
        private IMPP.UI.SkinControl.SkinPanel skinPanelOK;
        private IMPP.UI.SkinControl.SkinLabel skinLabelFeedBackMsg;
        private IMPP.UI.SkinControl.SkinButton skinBtnOK;
        private System.Windows.Forms.TextBox skinTextBoxCode;
        private IMPP.UI.SkinControl.SkinLabel lblCodeError;
    }
}
