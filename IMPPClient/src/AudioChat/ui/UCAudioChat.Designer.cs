using IMPP.Client.Business.ResourceManage;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;

namespace IMPP.Client.AudioChat.ui
{
    partial class UCAudioChat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAudioChat));
            this.spnl_BackColor = new IMPP.UI.SkinControl.SkinPanel();
            this.slab_Message = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.btnRefuse = new IMPP.UI.SkinControl.SkinButton();
            this.btnAccept = new IMPP.UI.SkinControl.SkinButton();
            this.btnHangup = new IMPP.UI.SkinControl.SkinButton();
            this.btnCancel = new IMPP.UI.SkinControl.SkinButton();
            this.skinPic_mic = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinPic_speaker = new IMPP.UI.SkinControl.SkinPictureBox();
            this.trackMic = new IMPP.UI.SkinControl.SkinTrackBar();
            this.trackSpeaker = new IMPP.UI.SkinControl.SkinTrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.spnl_BackColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_mic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_speaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeaker)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // spnl_BackColor
            // 
            this.spnl_BackColor.BackColor = System.Drawing.Color.FromArgb(158, 211, 245);
            this.spnl_BackColor.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.spnl_BackColor.Controls.Add(this.slab_Message);
            this.spnl_BackColor.Controls.Add(this.skinPanel2);
            this.spnl_BackColor.ControlState = ControlState.Normal;
            this.spnl_BackColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.spnl_BackColor.DownBack = null;
            this.spnl_BackColor.Location = new System.Drawing.Point(0, 0);
            this.spnl_BackColor.MouseBack = null;
            this.spnl_BackColor.Name = "spnl_BackColor";
            this.spnl_BackColor.NormlBack = null;
            this.spnl_BackColor.Size = new System.Drawing.Size(163, 161);
            this.spnl_BackColor.TabIndex = 84;
            // 
            // slab_Message
            // 
            this.slab_Message.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.slab_Message.AutoSize = true;
            this.slab_Message.BackColor = System.Drawing.Color.Transparent;
            this.slab_Message.BorderColor = System.Drawing.Color.White;
            this.slab_Message.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slab_Message.ForeColor = System.Drawing.Color.White;
            this.slab_Message.Location = new System.Drawing.Point(53, 114);
            this.slab_Message.Name = "slab_Message";
            this.slab_Message.Size = new System.Drawing.Size(56, 17);
            this.slab_Message.TabIndex = 1;
            this.slab_Message.Text = "00:00:00";
            // 
            // skinPanel2
            // 
            this.skinPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.skinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel2.BackgroundImage = ResManager<System.Drawing.Image>.Resource("audiochat_back");
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel2.ControlState = ControlState.Normal;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(64, 37);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(35, 60);
            this.skinPanel2.TabIndex = 0;
            // 
            // btnRefuse
            // 
            this.btnRefuse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefuse.BackColor = System.Drawing.Color.Transparent;
            this.btnRefuse.ControlState = ControlState.Normal;
            this.btnRefuse.DownBack = ((System.Drawing.Image)(resources.GetObject("btnRefuse.DownBack")));
            this.btnRefuse.DrawNarrowImage = null;
            this.btnRefuse.DrawNarrowText = null;
            this.btnRefuse.DrawRightCircle = false;
            this.btnRefuse.DrawRightCircleText = null;
            this.btnRefuse.DrawType = DrawStyle.Img;
            this.btnRefuse.EnableMouse = null;
            this.btnRefuse.IsShowToolText = false;
            this.btnRefuse.IsToolText = null;
            this.btnRefuse.Location = new System.Drawing.Point(84, 170);
            this.btnRefuse.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnRefuse.MouseBack")));
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnRefuse.NormlBack")));
            this.btnRefuse.Size = new System.Drawing.Size(72, 24);
            this.btnRefuse.TabIndex = 7;
            this.btnRefuse.Text = "拒绝";
            this.btnRefuse.UseCompatibleTextRendering = true;
            this.btnRefuse.UseVisualStyleBackColor = false;
            this.btnRefuse.Visible = false;
            this.btnRefuse.Click += new System.EventHandler(this.btnRefuse_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnAccept.ControlState = ControlState.Normal;
            this.btnAccept.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAccept.DownBack")));
            this.btnAccept.DrawNarrowImage = null;
            this.btnAccept.DrawNarrowText = null;
            this.btnAccept.DrawRightCircle = false;
            this.btnAccept.DrawRightCircleText = null;
            this.btnAccept.DrawType = DrawStyle.Img;
            this.btnAccept.EnableMouse = null;
            this.btnAccept.IsShowToolText = false;
            this.btnAccept.IsToolText = null;
            this.btnAccept.Location = new System.Drawing.Point(8, 170);
            this.btnAccept.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAccept.MouseBack")));
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAccept.NormlBack")));
            this.btnAccept.Size = new System.Drawing.Size(70, 24);
            this.btnAccept.TabIndex = 8;
            this.btnAccept.Text = "接受";
            this.btnAccept.UseCompatibleTextRendering = true;
            this.btnAccept.UseVisualStyleBackColor = false;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnHangup
            // 
            this.btnHangup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnHangup.BackColor = System.Drawing.Color.Transparent;
            this.btnHangup.ControlState = ControlState.Normal;
            this.btnHangup.DownBack = ((System.Drawing.Image)(resources.GetObject("btnHangup.DownBack")));
            this.btnHangup.DrawNarrowImage = null;
            this.btnHangup.DrawNarrowText = null;
            this.btnHangup.DrawRightCircle = false;
            this.btnHangup.DrawRightCircleText = null;
            this.btnHangup.DrawType = DrawStyle.Img;
            this.btnHangup.EnableMouse = null;
            this.btnHangup.IsShowToolText = false;
            this.btnHangup.IsToolText = null;
            this.btnHangup.Location = new System.Drawing.Point(46, 170);
            this.btnHangup.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnHangup.MouseBack")));
            this.btnHangup.Name = "btnHangup";
            this.btnHangup.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnHangup.NormlBack")));
            this.btnHangup.Size = new System.Drawing.Size(70, 24);
            this.btnHangup.TabIndex = 10;
            this.btnHangup.Text = "挂断";
            this.btnHangup.UseCompatibleTextRendering = true;
            this.btnHangup.UseVisualStyleBackColor = false;
            this.btnHangup.Visible = false;
            this.btnHangup.Click += new System.EventHandler(this.btnHangup_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ControlState = ControlState.Normal;
            this.btnCancel.DownBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.DownBack")));
            this.btnCancel.DrawNarrowImage = null;
            this.btnCancel.DrawNarrowText = null;
            this.btnCancel.DrawRightCircle = false;
            this.btnCancel.DrawRightCircleText = null;
            this.btnCancel.DrawType = DrawStyle.Img;
            this.btnCancel.EnableMouse = null;
            this.btnCancel.IsShowToolText = false;
            this.btnCancel.IsToolText = null;
            this.btnCancel.Location = new System.Drawing.Point(46, 170);
            this.btnCancel.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.MouseBack")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnCancel.NormlBack")));
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // skinPic_mic
            // 
            this.skinPic_mic.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.skinPic_mic.BackColor = System.Drawing.Color.Transparent;
            this.skinPic_mic.Image = ResManager<System.Drawing.Image>.Resource("audiochat_mic");
            this.skinPic_mic.Location = new System.Drawing.Point(23, 214);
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
            // skinPic_speaker
            // 
            this.skinPic_speaker.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.skinPic_speaker.BackColor = System.Drawing.Color.Transparent;
            this.skinPic_speaker.Image = ResManager<System.Drawing.Image>.Resource("audiochat_sound");
            this.skinPic_speaker.Location = new System.Drawing.Point(20, 246);
            this.skinPic_speaker.Name = "skinPic_speaker";
            this.skinPic_speaker.Size = new System.Drawing.Size(17, 16);
            this.skinPic_speaker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.skinPic_speaker.TabIndex = 77;
            this.skinPic_speaker.TabStop = false;
            this.skinPic_speaker.Visible = false;
            this.skinPic_speaker.Click += new System.EventHandler(this.skinPic_speaker_Click);
            this.skinPic_speaker.MouseEnter += new System.EventHandler(this.skinPic_speaker_MouseEnter);
            this.skinPic_speaker.MouseLeave += new System.EventHandler(this.skinPic_speaker_MouseLeave);
            // 
            // trackMic
            // 
            this.trackMic.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.trackMic.AutoSize = false;
            this.trackMic.BackColor = System.Drawing.Color.Transparent;
            this.trackMic.Bar = ResManager<System.Drawing.Image>.Resource("audiochat_trackbar");
            this.trackMic.BarStyle = HSLTrackBarStyle.Img;
            this.trackMic.BaseColor = System.Drawing.Color.Black;
            this.trackMic.LargeChange = 10;
            this.trackMic.Location = new System.Drawing.Point(42, 213);
            this.trackMic.Maximum = 255;
            this.trackMic.Name = "trackMic";
            this.trackMic.Size = new System.Drawing.Size(100, 20);
            this.trackMic.SmallChange = 5;
            this.trackMic.TabIndex = 82;
            this.trackMic.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackMic.Track = ResManager<System.Drawing.Image>.Resource("audiochat_track");
            this.trackMic.Visible = false;
            this.trackMic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackMic_MouseUp);
            // 
            // trackSpeaker
            // 
            this.trackSpeaker.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.trackSpeaker.AutoSize = false;
            this.trackSpeaker.BackColor = System.Drawing.Color.Transparent;
            this.trackSpeaker.Bar = ResManager<System.Drawing.Image>.Resource("audiochat_trackbar");
            this.trackSpeaker.BarStyle = HSLTrackBarStyle.Img;
            this.trackSpeaker.BaseColor = System.Drawing.Color.Black;
            this.trackSpeaker.LargeChange = 10;
            this.trackSpeaker.Location = new System.Drawing.Point(42, 244);
            this.trackSpeaker.Maximum = 255;
            this.trackSpeaker.Name = "trackSpeaker";
            this.trackSpeaker.Size = new System.Drawing.Size(100, 20);
            this.trackSpeaker.SmallChange = 5;
            this.trackSpeaker.TabIndex = 83;
            this.trackSpeaker.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackSpeaker.Track = ResManager<System.Drawing.Image>.Resource("audiochat_track");
            this.trackSpeaker.Visible = false;
            this.trackSpeaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackSpeaker_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.trackSpeaker);
            this.panel1.Controls.Add(this.trackMic);
            this.panel1.Controls.Add(this.skinPic_speaker);
            this.panel1.Controls.Add(this.skinPic_mic);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnHangup);
            this.panel1.Controls.Add(this.btnAccept);
            this.panel1.Controls.Add(this.btnRefuse);
            this.panel1.Controls.Add(this.spnl_BackColor);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(163, 358);
            this.panel1.TabIndex = 0;
            // 
            // UCAudioChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "UCAudioChat";
            this.Size = new System.Drawing.Size(163, 358);
            this.Resize += new System.EventHandler(this.UCAudioChat_Resize);
            this.spnl_BackColor.ResumeLayout(false);
            this.spnl_BackColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_mic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPic_speaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeaker)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private IMPP.UI.SkinControl.SkinPanel spnl_BackColor;
        private IMPP.UI.SkinControl.SkinLabel slab_Message;
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
        private IMPP.UI.SkinControl.SkinButton btnRefuse;
        private IMPP.UI.SkinControl.SkinButton btnAccept;
        private IMPP.UI.SkinControl.SkinButton btnHangup;
        private IMPP.UI.SkinControl.SkinButton btnCancel;
        private IMPP.UI.SkinControl.SkinPictureBox skinPic_mic;
        private IMPP.UI.SkinControl.SkinPictureBox skinPic_speaker;
        private IMPP.UI.SkinControl.SkinTrackBar trackMic;
        private IMPP.UI.SkinControl.SkinTrackBar trackSpeaker;
        private System.Windows.Forms.Panel panel1;
    }
}
