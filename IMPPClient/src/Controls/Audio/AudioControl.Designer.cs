using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Controls.Audio
{
    partial class AudioControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioControl));
            this.p_Left = new System.Windows.Forms.Panel();
            this.picBox_Play = new System.Windows.Forms.PictureBox();
            this.p_Center = new System.Windows.Forms.Panel();
            this.picBox_Process = new System.Windows.Forms.PictureBox();
            this.p_CneterBottom = new System.Windows.Forms.Panel();
            this.p_CenterTop = new System.Windows.Forms.Panel();
            this.p_CenterRight = new System.Windows.Forms.Panel();
            this.lbl_Seconds = new System.Windows.Forms.Label();
            this.p_CenterLeft = new System.Windows.Forms.Panel();
            this.winMPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.p_Right = new System.Windows.Forms.Panel();
            this.picBox_Flag = new System.Windows.Forms.PictureBox();
            this.p_Left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Play)).BeginInit();
            this.p_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Process)).BeginInit();
            this.p_CenterRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winMPlayer)).BeginInit();
            this.p_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Flag)).BeginInit();
            this.SuspendLayout();
            // 
            // p_Left
            // 
            this.p_Left.Controls.Add(this.picBox_Play);
            this.p_Left.Location = new System.Drawing.Point(0, 5);
            this.p_Left.Name = "p_Left";
            this.p_Left.Size = new System.Drawing.Size(23, 23);
            this.p_Left.TabIndex = 0;
            // 
            // picBox_Play
            // 
            this.picBox_Play.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBox_Play.Image = ResManager<System.Drawing.Image>.Resource("audio_play");
            this.picBox_Play.Location = new System.Drawing.Point(0, 0);
            this.picBox_Play.Name = "picBox_Play";
            this.picBox_Play.Size = new System.Drawing.Size(23, 23);
            this.picBox_Play.TabIndex = 0;
            this.picBox_Play.TabStop = false;
            // 
            // p_Center
            // 
            this.p_Center.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.p_Center.Controls.Add(this.picBox_Process);
            this.p_Center.Controls.Add(this.p_CneterBottom);
            this.p_Center.Controls.Add(this.p_CenterTop);
            this.p_Center.Controls.Add(this.p_CenterRight);
            this.p_Center.Controls.Add(this.p_CenterLeft);
            this.p_Center.Controls.Add(this.winMPlayer);
            this.p_Center.Location = new System.Drawing.Point(23, 5);
            this.p_Center.Name = "p_Center";
            this.p_Center.Size = new System.Drawing.Size(61, 23);
            this.p_Center.TabIndex = 2;
            // 
            // picBox_Process
            // 
            this.picBox_Process.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBox_Process.Location = new System.Drawing.Point(5, 9);
            this.picBox_Process.Name = "picBox_Process";
            this.picBox_Process.Size = new System.Drawing.Size(31, 5);
            this.picBox_Process.TabIndex = 5;
            this.picBox_Process.TabStop = false;
            // 
            // p_CneterBottom
            // 
            this.p_CneterBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_CneterBottom.Location = new System.Drawing.Point(5, 14);
            this.p_CneterBottom.Name = "p_CneterBottom";
            this.p_CneterBottom.Size = new System.Drawing.Size(31, 9);
            this.p_CneterBottom.TabIndex = 3;
            // 
            // p_CenterTop
            // 
            this.p_CenterTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_CenterTop.Location = new System.Drawing.Point(5, 0);
            this.p_CenterTop.Name = "p_CenterTop";
            this.p_CenterTop.Size = new System.Drawing.Size(31, 9);
            this.p_CenterTop.TabIndex = 2;
            // 
            // p_CenterRight
            // 
            this.p_CenterRight.Controls.Add(this.lbl_Seconds);
            this.p_CenterRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_CenterRight.Location = new System.Drawing.Point(36, 0);
            this.p_CenterRight.Name = "p_CenterRight";
            this.p_CenterRight.Size = new System.Drawing.Size(25, 23);
            this.p_CenterRight.TabIndex = 1;
            // 
            // lbl_Seconds
            // 
            this.lbl_Seconds.AutoSize = true;
            this.lbl_Seconds.Location = new System.Drawing.Point(4, 6);
            this.lbl_Seconds.Name = "lbl_Seconds";
            this.lbl_Seconds.Size = new System.Drawing.Size(29, 12);
            this.lbl_Seconds.TabIndex = 0;
            this.lbl_Seconds.Text = "60″";
            // 
            // p_CenterLeft
            // 
            this.p_CenterLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_CenterLeft.Location = new System.Drawing.Point(0, 0);
            this.p_CenterLeft.Name = "p_CenterLeft";
            this.p_CenterLeft.Size = new System.Drawing.Size(5, 23);
            this.p_CenterLeft.TabIndex = 0;
            // 
            // winMPlayer
            // 
            this.winMPlayer.Enabled = true;
            this.winMPlayer.Location = new System.Drawing.Point(0, 0);
            this.winMPlayer.Name = "winMPlayer";
            this.winMPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("winMPlayer.OcxState")));
            this.winMPlayer.Size = new System.Drawing.Size(260, 46);
            this.winMPlayer.TabIndex = 1;
            this.winMPlayer.Visible = false;
            // 
            // p_Right
            // 
            this.p_Right.BackgroundImage = ResManager<System.Drawing.Image>.Resource("audio_end");
            this.p_Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.p_Right.Controls.Add(this.picBox_Flag);
            this.p_Right.Location = new System.Drawing.Point(84, 5);
            this.p_Right.Name = "p_Right";
            this.p_Right.Size = new System.Drawing.Size(34, 23);
            this.p_Right.TabIndex = 1;
            // 
            // picBox_Flag
            // 
            this.picBox_Flag.Location = new System.Drawing.Point(18, 6);
            this.picBox_Flag.Name = "picBox_Flag";
            this.picBox_Flag.Size = new System.Drawing.Size(15, 18);
            this.picBox_Flag.TabIndex = 0;
            this.picBox_Flag.TabStop = false;
            // 
            // AudioControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.p_Center);
            this.Controls.Add(this.p_Right);
            this.Controls.Add(this.p_Left);
            this.Name = "AudioControl";
            this.Size = new System.Drawing.Size(118, 35);
            this.p_Left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Play)).EndInit();
            this.p_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Process)).EndInit();
            this.p_CenterRight.ResumeLayout(false);
            this.p_CenterRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winMPlayer)).EndInit();
            this.p_Right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Flag)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel p_Left;
        private System.Windows.Forms.Panel p_Right;
        private System.Windows.Forms.Panel p_Center;
        private System.Windows.Forms.PictureBox picBox_Play;
        private System.Windows.Forms.Panel p_CenterRight;
        private System.Windows.Forms.Panel p_CenterLeft;
        private System.Windows.Forms.Panel p_CneterBottom;
        private System.Windows.Forms.Panel p_CenterTop;
        private System.Windows.Forms.Label lbl_Seconds;
        private AxWMPLib.AxWindowsMediaPlayer winMPlayer;
        private System.Windows.Forms.PictureBox picBox_Flag;
        private System.Windows.Forms.PictureBox picBox_Process;
    }
}
