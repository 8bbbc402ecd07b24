namespace IMPP.Client.Core.FileTransferEngine
{
    partial class UC_FileSendForwardingResult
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblShowMessage = new IMPP.UI.SkinControl.SkinLabel();
            this.lblPrompt = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.panelFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.picPrompt = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPrompt)).BeginInit();
            this.SuspendLayout();
            // 
            // lblShowMessage
            // 
            this.lblShowMessage.AutoSize = true;
            this.lblShowMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblShowMessage.BorderColor = System.Drawing.Color.White;
            this.lblShowMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShowMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lblShowMessage.Location = new System.Drawing.Point(50, 179);
            this.lblShowMessage.Name = "lblShowMessage";
            this.lblShowMessage.Size = new System.Drawing.Size(236, 17);
            this.lblShowMessage.TabIndex = 7;
            this.lblShowMessage.Text = "您还可以点击刚转发的联系人，发起聊天：";
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.BackColor = System.Drawing.Color.Transparent;
            this.lblPrompt.BorderColor = System.Drawing.Color.White;
            this.lblPrompt.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lblPrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblPrompt.Location = new System.Drawing.Point(256, 79);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(152, 27);
            this.lblPrompt.TabIndex = 4;
            this.lblPrompt.Text = "文件转发成功！";
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.panelFlow);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(50, 199);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(487, 132);
            this.skinPanel1.TabIndex = 8;
            // 
            // panelFlow
            // 
            this.panelFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFlow.Location = new System.Drawing.Point(0, 0);
            this.panelFlow.Margin = new System.Windows.Forms.Padding(0);
            this.panelFlow.Name = "panelFlow";
            this.panelFlow.Size = new System.Drawing.Size(487, 132);
            this.panelFlow.TabIndex = 0;
            // 
            // picPrompt
            // 
            this.picPrompt.BackColor = System.Drawing.Color.Transparent;
            this.picPrompt.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("file_transfer_forwarding_success");
            this.picPrompt.Location = new System.Drawing.Point(201, 72);
            this.picPrompt.Name = "picPrompt";
            this.picPrompt.Size = new System.Drawing.Size(37, 44);
            this.picPrompt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picPrompt.TabIndex = 5;
            this.picPrompt.TabStop = false;
            // 
            // UC_FileSendForwardingResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.lblShowMessage);
            this.Controls.Add(this.picPrompt);
            this.Controls.Add(this.lblPrompt);
            this.Name = "UC_FileSendForwardingResult";
            this.Padding = new System.Windows.Forms.Padding(50, 0, 50, 0);
            this.Size = new System.Drawing.Size(587, 331);
            this.skinPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPrompt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UI.SkinControl.SkinLabel lblPrompt;
        private UI.SkinControl.SkinPictureBox picPrompt;
        private UI.SkinControl.SkinLabel lblShowMessage;
        private UI.SkinControl.SkinPanel skinPanel1;
        private System.Windows.Forms.FlowLayoutPanel panelFlow;

    }
}
