namespace IMPP.Client.Core.FileTransferEngine
{
    partial class frmFileSendForwarding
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileSendForwarding));
            this.panelRight = new IMPP.UI.SkinControl.SkinPanel();
            this.panelRightBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.panelBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.panelFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.panelRightTop = new IMPP.UI.SkinControl.SkinPanel();
            this.lblLimitMessage = new System.Windows.Forms.Label();
            this.lblUserCount = new System.Windows.Forms.Label();
            this.picFileType = new System.Windows.Forms.PictureBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.txtMessageText = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.panelBottom = new IMPP.UI.SkinControl.SkinPanel();
            this.btnClose = new IMPP.UI.SkinControl.SkinButton();
            this.btnSend = new IMPP.UI.SkinControl.SkinButton();
            this.panelLeft = new IMPP.UI.SkinControl.SkinPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlRightBorder = new IMPP.UI.SkinControl.SkinPanel();
            this.uC_RosterContacts1 = new IMPP.Client.Business.RosterContacts.UC_RosterContacts();
            this.panelRight.SuspendLayout();
            this.panelRightBottom.SuspendLayout();
            this.panelBorder.SuspendLayout();
            this.panelRightTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.panelRight.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRight.Controls.Add(this.panelRightBottom);
            this.panelRight.Controls.Add(this.panelRightTop);
            this.panelRight.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.DownBack = null;
            this.panelRight.Location = new System.Drawing.Point(221, 30);
            this.panelRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelRight.MouseBack = null;
            this.panelRight.Name = "panelRight";
            this.panelRight.NormlBack = null;
            this.panelRight.Size = new System.Drawing.Size(365, 330);
            this.panelRight.TabIndex = 1;
            // 
            // panelRightBottom
            // 
            this.panelRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelRightBottom.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRightBottom.Controls.Add(this.pnlRightBorder);
            this.panelRightBottom.Controls.Add(this.panelBorder);
            this.panelRightBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightBottom.DownBack = null;
            this.panelRightBottom.Location = new System.Drawing.Point(0, 173);
            this.panelRightBottom.MouseBack = null;
            this.panelRightBottom.Name = "panelRightBottom";
            this.panelRightBottom.NormlBack = null;
            this.panelRightBottom.Padding = new System.Windows.Forms.Padding(16, 0, 10, 10);
            this.panelRightBottom.Size = new System.Drawing.Size(365, 157);
            this.panelRightBottom.TabIndex = 41;
            // 
            // panelBorder
            // 
            this.panelBorder.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.panelBorder.BorderColor = System.Drawing.Color.Empty;
            this.panelBorder.Controls.Add(this.panelFlow);
            this.panelBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBorder.DownBack = null;
            this.panelBorder.Location = new System.Drawing.Point(16, 0);
            this.panelBorder.MouseBack = null;
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.NormlBack = null;
            this.panelBorder.Padding = new System.Windows.Forms.Padding(1);
            this.panelBorder.Size = new System.Drawing.Size(339, 147);
            this.panelBorder.TabIndex = 40;
            // 
            // panelFlow
            // 
            this.panelFlow.AutoScroll = true;
            this.panelFlow.BackColor = System.Drawing.Color.White;
            this.panelFlow.Location = new System.Drawing.Point(1, 1);
            this.panelFlow.Margin = new System.Windows.Forms.Padding(0);
            this.panelFlow.Name = "panelFlow";
            this.panelFlow.Padding = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.panelFlow.Size = new System.Drawing.Size(344, 145);
            this.panelFlow.TabIndex = 1;
            // 
            // panelRightTop
            // 
            this.panelRightTop.BackColor = System.Drawing.Color.Transparent;
            this.panelRightTop.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelRightTop.Controls.Add(this.lblLimitMessage);
            this.panelRightTop.Controls.Add(this.lblUserCount);
            this.panelRightTop.Controls.Add(this.picFileType);
            this.panelRightTop.Controls.Add(this.lblFileName);
            this.panelRightTop.Controls.Add(this.lblFileSize);
            this.panelRightTop.Controls.Add(this.txtMessageText);
            this.panelRightTop.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRightTop.DownBack = null;
            this.panelRightTop.Location = new System.Drawing.Point(0, 0);
            this.panelRightTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightTop.MouseBack = null;
            this.panelRightTop.Name = "panelRightTop";
            this.panelRightTop.NormlBack = null;
            this.panelRightTop.Size = new System.Drawing.Size(365, 173);
            this.panelRightTop.TabIndex = 1;
            // 
            // lblLimitMessage
            // 
            this.lblLimitMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLimitMessage.ForeColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.lblLimitMessage.Location = new System.Drawing.Point(296, 53);
            this.lblLimitMessage.Name = "lblLimitMessage";
            this.lblLimitMessage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblLimitMessage.Size = new System.Drawing.Size(64, 17);
            this.lblLimitMessage.TabIndex = 44;
            this.lblLimitMessage.Text = "(0/140)";
            // 
            // lblUserCount
            // 
            this.lblUserCount.AutoSize = true;
            this.lblUserCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserCount.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblUserCount.Location = new System.Drawing.Point(16, 148);
            this.lblUserCount.Name = "lblUserCount";
            this.lblUserCount.Size = new System.Drawing.Size(119, 17);
            this.lblUserCount.TabIndex = 43;
            this.lblUserCount.Text = "转发给以下联系人(0)";
            // 
            // picFileType
            // 
            this.picFileType.Image = ((System.Drawing.Image)(resources.GetObject("picFileType.Image")));
            this.picFileType.Location = new System.Drawing.Point(19, 21);
            this.picFileType.Margin = new System.Windows.Forms.Padding(0);
            this.picFileType.Name = "picFileType";
            this.picFileType.Size = new System.Drawing.Size(32, 32);
            this.picFileType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFileType.TabIndex = 11;
            this.picFileType.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblFileName.Location = new System.Drawing.Point(68, 19);
            this.lblFileName.MaximumSize = new System.Drawing.Size(260, 17);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(104, 17);
            this.lblFileName.TabIndex = 9;
            this.lblFileName.Text = "转发文件名称.xlsx";
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFileSize.ForeColor = System.Drawing.Color.FromArgb(156, 156, 156);
            this.lblFileSize.Location = new System.Drawing.Point(68, 40);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(52, 17);
            this.lblFileSize.TabIndex = 10;
            this.lblFileSize.Text = "1.25MB";
            // 
            // txtMessageText
            // 
            this.txtMessageText.BackColor = System.Drawing.Color.White;
            this.txtMessageText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMessageText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMessageText.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtMessageText.Location = new System.Drawing.Point(16, 73);
            this.txtMessageText.MaxLength = 280;
            this.txtMessageText.Multiline = true;
            this.txtMessageText.Name = "txtMessageText";
            this.txtMessageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessageText.Size = new System.Drawing.Size(340, 65);
            this.txtMessageText.TabIndex = 1;
            this.txtMessageText.WaterColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.txtMessageText.WaterFontAlign = System.Windows.Forms.TextFormatFlags.Default;
            this.txtMessageText.WaterText = "请输入转发留言";
            this.txtMessageText.WaterTextStartLocation = new System.Drawing.Point(3, 3);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(236, 236, 239);
            this.panelBottom.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Controls.Add(this.btnSend);
            this.panelBottom.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.DownBack = null;
            this.panelBottom.Location = new System.Drawing.Point(1, 360);
            this.panelBottom.MouseBack = null;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.NormlBack = null;
            this.panelBottom.Size = new System.Drawing.Size(585, 35);
            this.panelBottom.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClose.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClose.DownBack")));
            this.btnClose.DrawNarrowImage = null;
            this.btnClose.DrawNarrowText = null;
            this.btnClose.DrawRightCircle = false;
            this.btnClose.DrawRightCircleText = null;
            this.btnClose.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnClose.EnableMouse = null;
            this.btnClose.IsShowToolText = false;
            this.btnClose.IsToolText = null;
            this.btnClose.Location = new System.Drawing.Point(500, 4);
            this.btnClose.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClose.MouseBack")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClose.NormlBack")));
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "取消";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnSend.DownBack = ((System.Drawing.Image)(resources.GetObject("btnSend.DownBack")));
            this.btnSend.DrawNarrowImage = null;
            this.btnSend.DrawNarrowText = null;
            this.btnSend.DrawRightCircle = false;
            this.btnSend.DrawRightCircleText = null;
            this.btnSend.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnSend.EnableMouse = null;
            this.btnSend.IsShowToolText = false;
            this.btnSend.IsToolText = null;
            this.btnSend.Location = new System.Drawing.Point(414, 4);
            this.btnSend.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnSend.MouseBack")));
            this.btnSend.Name = "btnSend";
            this.btnSend.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnSend.NormlBack")));
            this.btnSend.Size = new System.Drawing.Size(70, 26);
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = "转发";
            this.btnSend.UseCompatibleTextRendering = true;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.panelLeft.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.panelLeft.Controls.Add(this.uC_RosterContacts1);
            this.panelLeft.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.DownBack = null;
            this.panelLeft.Location = new System.Drawing.Point(1, 30);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeft.MouseBack = null;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.NormlBack = null;
            this.panelLeft.Padding = new System.Windows.Forms.Padding(10, 0, 1, 10);
            this.panelLeft.Size = new System.Drawing.Size(220, 330);
            this.panelLeft.TabIndex = 0;
            // 
            // pnlRightBorder
            // 
            this.pnlRightBorder.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.pnlRightBorder.BorderColor = System.Drawing.Color.Empty;
            this.pnlRightBorder.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.pnlRightBorder.DownBack = null;
            this.pnlRightBorder.Location = new System.Drawing.Point(355, 0);
            this.pnlRightBorder.MouseBack = null;
            this.pnlRightBorder.Name = "pnlRightBorder";
            this.pnlRightBorder.NormlBack = null;
            this.pnlRightBorder.Padding = new System.Windows.Forms.Padding(1);
            this.pnlRightBorder.Size = new System.Drawing.Size(1, 147);
            this.pnlRightBorder.TabIndex = 45;
            // 
            // uC_RosterContacts1
            // 
            this.uC_RosterContacts1.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.uC_RosterContacts1.CheckBoxes = false;
            this.uC_RosterContacts1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_RosterContacts1.Location = new System.Drawing.Point(10, 0);
            this.uC_RosterContacts1.Margin = new System.Windows.Forms.Padding(0);
            this.uC_RosterContacts1.Name = "uC_RosterContacts1";
            this.uC_RosterContacts1.Size = new System.Drawing.Size(209, 320);
            this.uC_RosterContacts1.TabIndex = 0;
            // 
            // frmFileSendForwarding
            // 
            this.ClientSize = new System.Drawing.Size(587, 396);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(587, 396);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(587, 396);
            this.Name = "frmFileSendForwarding";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "转发";
            this.Load += new System.EventHandler(this.frmFileSendForwarding_Load);
            this.panelRight.ResumeLayout(false);
            this.panelRightBottom.ResumeLayout(false);
            this.panelBorder.ResumeLayout(false);
            this.panelRightTop.ResumeLayout(false);
            this.panelRightTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel panelRight;
        private IMPP.UI.SkinControl.SkinPanel panelBottom;
        private IMPP.UI.SkinControl.SkinButton btnClose;
        private IMPP.UI.SkinControl.SkinButton btnSend;
        private IMPP.Client.Business.RosterContacts.UC_RosterContacts uC_RosterContacts1;
        private IMPP.UI.SkinControl.SkinPanel panelLeft;
        private IMPP.UI.SkinControl.SkinPanel panelRightTop;
        private IMPP.UI.SkinControl.SkinWaterTextBox txtMessageText;
        private System.Windows.Forms.PictureBox picFileType;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblUserCount;
        private IMPP.UI.SkinControl.SkinPanel panelBorder;
        private IMPP.UI.SkinControl.SkinPanel panelRightBottom;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel panelFlow;
        private System.Windows.Forms.Label lblLimitMessage;
        private IMPP.UI.SkinControl.SkinPanel pnlRightBorder;
    }
}
