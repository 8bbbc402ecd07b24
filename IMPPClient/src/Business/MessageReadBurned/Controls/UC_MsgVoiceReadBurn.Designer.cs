namespace IMPP.Client.Business.MessageReadBurned.Controls
{
    partial class UC_MsgVoiceReadBurn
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
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.lbl_Seconds = new IMPP.UI.SkinControl.SkinLabel();
            this.picBox_Play = new RalreRio.GifBox();
            this.skinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.lbl_Seconds);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(70, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(30, 35);
            this.skinPanel1.TabIndex = 1;
            // 
            // lbl_Seconds
            // 
            this.lbl_Seconds.AutoSize = true;
            this.lbl_Seconds.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Seconds.BorderColor = System.Drawing.Color.White;
            this.lbl_Seconds.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Seconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(153)))), ((int)(((byte)(236)))));
            this.lbl_Seconds.Location = new System.Drawing.Point(3, 9);
            this.lbl_Seconds.Name = "lbl_Seconds";
            this.lbl_Seconds.Size = new System.Drawing.Size(28, 17);
            this.lbl_Seconds.TabIndex = 0;
            this.lbl_Seconds.Text = "60\'\'";
            // 
            // picBox_Play
            // 
            this.picBox_Play.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(234)))), ((int)(((byte)(253)))));
            this.picBox_Play.BorderColor = System.Drawing.Color.Transparent;
            this.picBox_Play.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgReadBurn_Recv_Voice_NotPlay");
            this.picBox_Play.Location = new System.Drawing.Point(18, 8);
            this.picBox_Play.Name = "picBox_Play";
            this.picBox_Play.Size = new System.Drawing.Size(12, 17);
            this.picBox_Play.TabIndex = 0;
            this.picBox_Play.Text = "gifBox1";
            // 
            // UC_MsgVoiceReadBurn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("MsgReadBurn_Sender_Voice_BackGround");
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.picBox_Play);
            this.Name = "UC_MsgVoiceReadBurn";
            this.Size = new System.Drawing.Size(106, 34);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private RalreRio.GifBox picBox_Play;
        private UI.SkinControl.SkinLabel lbl_Seconds;
        private UI.SkinControl.SkinPanel skinPanel1;
    }
}
