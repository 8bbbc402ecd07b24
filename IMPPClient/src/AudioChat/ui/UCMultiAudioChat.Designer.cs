namespace IMPP.Client.AudioChat.ui
{
    partial class UCMultiAudioChat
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMultiAudioChat));
            this.panel1 = new System.Windows.Forms.Panel();
            this.skinPnlLoading = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLabLoading = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPicVideo = new IMPP.UI.SkinControl.SkinPictureBox();
            this.trackSpeaker = new IMPP.UI.SkinControl.SkinTrackBar();
            this.trackMic = new IMPP.UI.SkinControl.SkinTrackBar();
            this.skinPic_speaker = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinPic_mic = new IMPP.UI.SkinControl.SkinPictureBox();
            this.btnHangup = new IMPP.UI.SkinControl.SkinButton();
            this.spnl_BackColor = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.slab_Message = new IMPP.UI.SkinControl.SkinLabel();
            this.btnAccept = new IMPP.UI.SkinControl.SkinButton();
            this.panel1.SuspendLayout();
            this.skinPnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_speaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_mic)).BeginInit();
            this.spnl_BackColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.skinPnlLoading);
            this.panel1.Controls.Add(this.skinPicVideo);
            this.panel1.Controls.Add(this.trackSpeaker);
            this.panel1.Controls.Add(this.trackMic);
            this.panel1.Controls.Add(this.skinPic_speaker);
            this.panel1.Controls.Add(this.skinPic_mic);
            this.panel1.Controls.Add(this.btnHangup);
            this.panel1.Controls.Add(this.spnl_BackColor);
            this.panel1.Controls.Add(this.btnAccept);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(163, 358);
            this.panel1.TabIndex = 0;
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // skinPnlLoading
            // 
            this.skinPnlLoading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPnlLoading.BackColor = System.Drawing.Color.FromArgb(158, 211, 245);
            this.skinPnlLoading.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPnlLoading.Controls.Add(this.skinLabLoading);
            this.skinPnlLoading.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPnlLoading.DownBack = null;
            this.skinPnlLoading.Location = new System.Drawing.Point(0, 0);
            this.skinPnlLoading.MouseBack = null;
            this.skinPnlLoading.Name = "skinPnlLoading";
            this.skinPnlLoading.NormlBack = null;
            this.skinPnlLoading.Size = new System.Drawing.Size(163, 165);
            this.skinPnlLoading.TabIndex = 100;
            // 
            // skinLabLoading
            // 
            this.skinLabLoading.AutoSize = true;
            this.skinLabLoading.BackColor = System.Drawing.Color.Transparent;
            this.skinLabLoading.BorderColor = System.Drawing.Color.White;
            this.skinLabLoading.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabLoading.ForeColor = System.Drawing.Color.White;
            this.skinLabLoading.Location = new System.Drawing.Point(33, 75);
            this.skinLabLoading.Name = "skinLabLoading";
            this.skinLabLoading.Size = new System.Drawing.Size(101, 17);
            this.skinLabLoading.TabIndex = 0;
            this.skinLabLoading.Text = "正在连接服务器...";
            // 
            // skinPicVideo
            // 
            this.skinPicVideo.BackColor = System.Drawing.Color.Transparent;
            this.skinPicVideo.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiaudio_video_closed");
            this.skinPicVideo.Location = new System.Drawing.Point(65, 137);
            this.skinPicVideo.Name = "skinPicVideo";
            this.skinPicVideo.Size = new System.Drawing.Size(23, 20);
            this.skinPicVideo.TabIndex = 85;
            this.skinPicVideo.TabStop = false;
            this.skinPicVideo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPicVideo_MouseClick);
            // 
            // trackSpeaker
            // 
            this.trackSpeaker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackSpeaker.AutoSize = false;
            this.trackSpeaker.BackColor = System.Drawing.Color.White;
            this.trackSpeaker.Bar = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_trackbar");
            this.trackSpeaker.BarStyle = IMPP.UI.SkinControl.HSLTrackBarStyle.Img;
            this.trackSpeaker.BaseColor = System.Drawing.Color.Black;
            this.trackSpeaker.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackSpeaker.LargeChange = 10;
            this.trackSpeaker.Location = new System.Drawing.Point(38, 39);
            this.trackSpeaker.Maximum = 255;
            this.trackSpeaker.Name = "trackSpeaker";
            this.trackSpeaker.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackSpeaker.Size = new System.Drawing.Size(20, 100);
            this.trackSpeaker.SmallChange = 5;
            this.trackSpeaker.TabIndex = 83;
            this.trackSpeaker.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackSpeaker.Track = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_track");
            this.trackSpeaker.Visible = false;
            this.trackSpeaker.MouseEnter += new System.EventHandler(this.trackSpeaker_MouseEnter);
            this.trackSpeaker.MouseLeave += new System.EventHandler(this.trackSpeaker_MouseLeave);
            this.trackSpeaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackSpeaker_MouseUp);
            // 
            // trackMic
            // 
            this.trackMic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackMic.AutoSize = false;
            this.trackMic.BackColor = System.Drawing.Color.White;
            this.trackMic.Bar = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_trackbar");
            this.trackMic.BarStyle = IMPP.UI.SkinControl.HSLTrackBarStyle.Img;
            this.trackMic.BaseColor = System.Drawing.Color.Black;
            this.trackMic.LargeChange = 10;
            this.trackMic.Location = new System.Drawing.Point(9, 38);
            this.trackMic.Maximum = 255;
            this.trackMic.Name = "trackMic";
            this.trackMic.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackMic.Size = new System.Drawing.Size(20, 100);
            this.trackMic.SmallChange = 5;
            this.trackMic.TabIndex = 82;
            this.trackMic.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackMic.Track = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_track");
            this.trackMic.Visible = false;
            this.trackMic.MouseEnter += new System.EventHandler(this.trackMic_MouseEnter);
            this.trackMic.MouseLeave += new System.EventHandler(this.trackMic_MouseLeave);
            this.trackMic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackMic_MouseUp);
            // 
            // skinPic_speaker
            // 
            this.skinPic_speaker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPic_speaker.BackColor = System.Drawing.Color.Transparent;
            this.skinPic_speaker.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_sound");
            this.skinPic_speaker.Location = new System.Drawing.Point(41, 138);
            this.skinPic_speaker.Name = "skinPic_speaker";
            this.skinPic_speaker.Size = new System.Drawing.Size(17, 16);
            this.skinPic_speaker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPic_speaker.TabIndex = 77;
            this.skinPic_speaker.TabStop = false;
            this.skinPic_speaker.Visible = false;
            this.skinPic_speaker.Click += new System.EventHandler(this.skinPic_speaker_Click);
            this.skinPic_speaker.MouseEnter += new System.EventHandler(this.skinPic_speaker_MouseEnter);
            this.skinPic_speaker.MouseLeave += new System.EventHandler(this.skinPic_speaker_MouseLeave);
            // 
            // skinPic_mic
            // 
            this.skinPic_mic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPic_mic.BackColor = System.Drawing.Color.Transparent;
            this.skinPic_mic.Image = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_mic");
            this.skinPic_mic.Location = new System.Drawing.Point(15, 137);
            this.skinPic_mic.Name = "skinPic_mic";
            this.skinPic_mic.Size = new System.Drawing.Size(11, 19);
            this.skinPic_mic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.skinPic_mic.TabIndex = 76;
            this.skinPic_mic.TabStop = false;
            this.skinPic_mic.Visible = false;
            this.skinPic_mic.Click += new System.EventHandler(this.skinPic_mic_Click);
            this.skinPic_mic.MouseEnter += new System.EventHandler(this.skinPic_mic_MouseEnter);
            this.skinPic_mic.MouseLeave += new System.EventHandler(this.skinPic_mic_MouseLeave);
            // 
            // btnHangup
            // 
            this.btnHangup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHangup.BackColor = System.Drawing.Color.Transparent;
            this.btnHangup.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_exit_normal");
            this.btnHangup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnHangup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnHangup.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_exit_down");
            this.btnHangup.DrawNarrowImage = null;
            this.btnHangup.DrawNarrowText = null;
            this.btnHangup.DrawRightCircle = false;
            this.btnHangup.DrawRightCircleText = null;
            this.btnHangup.DrawType = IMPP.UI.SkinControl.DrawStyle.None;
            this.btnHangup.EnableMouse = null;
            this.btnHangup.IsShowToolText = false;
            this.btnHangup.IsToolText = null;
            this.btnHangup.Location = new System.Drawing.Point(90, 134);
            this.btnHangup.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_exit_hover");
            this.btnHangup.Name = "btnHangup";
            this.btnHangup.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_exit_normal");
            this.btnHangup.Size = new System.Drawing.Size(70, 24);
            this.btnHangup.TabIndex = 10;
            this.btnHangup.UseCompatibleTextRendering = true;
            this.btnHangup.UseVisualStyleBackColor = false;
            this.btnHangup.Visible = false;
            this.btnHangup.Click += new System.EventHandler(this.btnHangup_Click);
            // 
            // spnl_BackColor
            // 
            this.spnl_BackColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.spnl_BackColor.BackColor = System.Drawing.Color.FromArgb(158, 211, 245);
            this.spnl_BackColor.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.spnl_BackColor.Controls.Add(this.skinPanel2);
            this.spnl_BackColor.Controls.Add(this.slab_Message);
            this.spnl_BackColor.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_BackColor.DownBack = null;
            this.spnl_BackColor.Location = new System.Drawing.Point(0, 0);
            this.spnl_BackColor.MouseBack = null;
            this.spnl_BackColor.Name = "spnl_BackColor";
            this.spnl_BackColor.NormlBack = null;
            this.spnl_BackColor.Size = new System.Drawing.Size(163, 128);
            this.spnl_BackColor.TabIndex = 84;
            // 
            // skinPanel2
            // 
            this.skinPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.skinPanel2.AutoSize = true;
            this.skinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel2.BackgroundImage = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_back");
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(63, 13);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(35, 60);
            this.skinPanel2.TabIndex = 0;
            // 
            // slab_Message
            // 
            this.slab_Message.AutoSize = true;
            this.slab_Message.BackColor = System.Drawing.Color.Transparent;
            this.slab_Message.BorderColor = System.Drawing.Color.White;
            this.slab_Message.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slab_Message.ForeColor = System.Drawing.Color.White;
            this.slab_Message.Location = new System.Drawing.Point(33, 86);
            this.slab_Message.Name = "slab_Message";
            this.slab_Message.Size = new System.Drawing.Size(80, 34);
            this.slab_Message.TabIndex = 1;
            this.slab_Message.Text = "正在语音聊天\r\n   00:00:00";
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAccept.BackgroundImage")));
            this.btnAccept.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAccept.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAccept.DownBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_add_down");
            this.btnAccept.DrawNarrowImage = null;
            this.btnAccept.DrawNarrowText = null;
            this.btnAccept.DrawRightCircle = false;
            this.btnAccept.DrawRightCircleText = null;
            this.btnAccept.DrawType = IMPP.UI.SkinControl.DrawStyle.None;
            this.btnAccept.EnableMouse = null;
            this.btnAccept.IsShowToolText = false;
            this.btnAccept.IsToolText = null;
            this.btnAccept.Location = new System.Drawing.Point(47, 134);
            this.btnAccept.MouseBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_add_hover");
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.NormlBack = IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multi_add_normal");
            this.btnAccept.Size = new System.Drawing.Size(70, 24);
            this.btnAccept.TabIndex = 8;
            this.btnAccept.UseCompatibleTextRendering = true;
            this.btnAccept.UseVisualStyleBackColor = false;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // UCMultiAudioChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "UCMultiAudioChat";
            this.Size = new System.Drawing.Size(163, 358);
            this.Resize += new System.EventHandler(this.UCAudioChat_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.skinPnlLoading.ResumeLayout(false);
            this.skinPnlLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_speaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_mic)).EndInit();
            this.spnl_BackColor.ResumeLayout(false);
            this.spnl_BackColor.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel spnl_BackColor;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinButton btnAccept;
        private IMPP.UI.SkinControl.SkinButton btnHangup;
        private IMPP.UI.SkinControl.SkinPictureBox skinPic_mic;
        private IMPP.UI.SkinControl.SkinPictureBox skinPic_speaker;
        private IMPP.UI.SkinControl.SkinTrackBar trackMic;
        private IMPP.UI.SkinControl.SkinTrackBar trackSpeaker;
        private System.Windows.Forms.Panel panel1;
        private IMPP.UI.SkinControl.SkinLabel slab_Message;
        private IMPP.UI.SkinControl.SkinPictureBox skinPicVideo;
        private IMPP.UI.SkinControl.SkinPanel skinPnlLoading;
        private IMPP.UI.SkinControl.SkinLabel skinLabLoading;
    }
}
