namespace IMPP.Client.Core.Plugins.FileDownload
{
    partial class FrmFileDownloadList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileDownloadList));
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.btnNewDownload = new IMPP.UI.SkinControl.SkinButton();
            this.btnClearList = new IMPP.UI.SkinControl.SkinButton();
            this.downloadPanel = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.skinPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.btnNewDownload);
            this.skinPanel2.Controls.Add(this.btnClearList);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(1, 303);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(500, 45);
            this.skinPanel2.TabIndex = 1;
            // 
            // btnNewDownload
            // 
            this.btnNewDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnNewDownload.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnNewDownload.DownBack = ((System.Drawing.Image)(resources.GetObject("btnNewDownload.DownBack")));
            this.btnNewDownload.DrawNarrowImage = null;
            this.btnNewDownload.DrawNarrowText = null;
            this.btnNewDownload.DrawRightCircle = false;
            this.btnNewDownload.DrawRightCircleText = null;
            this.btnNewDownload.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnNewDownload.EnableMouse = null;
            this.btnNewDownload.IsShowToolText = false;
            this.btnNewDownload.IsToolText = null;
            this.btnNewDownload.Location = new System.Drawing.Point(312, 9);
            this.btnNewDownload.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnNewDownload.MouseBack")));
            this.btnNewDownload.Name = "btnNewDownload";
            this.btnNewDownload.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnNewDownload.NormlBack")));
            this.btnNewDownload.Size = new System.Drawing.Size(75, 26);
            this.btnNewDownload.TabIndex = 1;
            this.btnNewDownload.Text = "新建下载";
            this.btnNewDownload.UseCompatibleTextRendering = true;
            this.btnNewDownload.UseVisualStyleBackColor = false;
            this.btnNewDownload.Visible = false;
            this.btnNewDownload.Click += new System.EventHandler(this.btnNewDownload_Click);
            // 
            // btnClearList
            // 
            this.btnClearList.BackColor = System.Drawing.Color.Transparent;
            this.btnClearList.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnClearList.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClearList.DownBack")));
            this.btnClearList.DrawNarrowImage = null;
            this.btnClearList.DrawNarrowText = null;
            this.btnClearList.DrawRightCircle = false;
            this.btnClearList.DrawRightCircleText = null;
            this.btnClearList.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnClearList.EnableMouse = null;
            this.btnClearList.IsShowToolText = false;
            this.btnClearList.IsToolText = null;
            this.btnClearList.Location = new System.Drawing.Point(395, 9);
            this.btnClearList.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClearList.MouseBack")));
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClearList.NormlBack")));
            this.btnClearList.Size = new System.Drawing.Size(94, 26);
            this.btnClearList.TabIndex = 0;
            this.btnClearList.Text = "清空完成列表";
            this.btnClearList.UseCompatibleTextRendering = true;
            this.btnClearList.UseVisualStyleBackColor = false;
            this.btnClearList.Click += new System.EventHandler(this.btnClearList_Click);
            // 
            // downloadPanel
            // 
            this.downloadPanel.AutoScroll = true;
            this.downloadPanel.BackColor = System.Drawing.Color.White;
            this.downloadPanel.Location = new System.Drawing.Point(0, 0);
            this.downloadPanel.Name = "downloadPanel";
            this.downloadPanel.Size = new System.Drawing.Size(500, 273);
            this.downloadPanel.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.downloadPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 273);
            this.panel1.TabIndex = 3;
            // 
            // FrmFileDownloadList
            // 
            this.ClientSize = new System.Drawing.Size(502, 349);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.skinPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFileDownloadList";
            this.ShowBorder = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFileDownloadList_FormClosing);
            this.skinPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinButton btnClearList;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel downloadPanel;
        private System.Windows.Forms.Panel panel1;
        private IMPP.UI.SkinControl.SkinButton btnNewDownload;
    }
}
