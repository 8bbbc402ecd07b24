using IMPP.Client.Business.ResourceManage;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.AudioChat.ui
{
    /// <summary>
    /// 音频
    /// </summary>
    public partial class UCAudioChat : UserControl
    {
        /// <summary>
        /// setPanelState 的状态：1 邀请对方，2 对方邀请自己，3 接通后正在建立媒体连接，4 媒体已连接、开始计时
        /// </summary>
        public enum panelState
        {
            inviting = 1,
            recieveInvite = 2,
            inChat = 3,
            comparingChat = 4
        }

        /// <summary>
        /// Stays null until the first tick, so a hang-up within the first second reports null.
        /// </summary>
        private string talkingTimeStr;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so every
        /// label update from it must go through setTalkingTime's Invoke.
        /// </summary>
        private System.Timers.Timer timer;
        private uint talkingTime;
        private bool isMicMute;
        private bool isSpeakerMute;

        public event CancelHandler Cancel_Clicked;
        public event AcceptHandler Accept_Clicked;
        public event RefuseHandler Refuse_Clicked;
        public event HangupHandler Hangup_Clicked;

        private string mOtherJID = string.Empty;

        public UCAudioChat()
        {
            InitializeComponent();
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += timer_Tick;
            this.Disposed += UCAudioChat_Disposed;
        }

        /// <summary>
        /// Finds the session again through the JID stored by init. Unsubscribing keeps a later
        /// failure from reaching this disposed control.
        /// </summary>
        private void UCAudioChat_Disposed(object sender, EventArgs e)
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Close();
            }

            AudioChatSession session = AudioChatDispatcher.GetInstance().GetAVChatSession(mOtherJID) as AudioChatSession;
            if (session != null)
            {
                session.OnConnectMediaServerFailed -= session_OnConnectMediaServerFailed;
            }
        }

        private void initSystemVolume()
        {
            try
            {
                int micvalue = ConfigSystemManager.GetSettingsInstance.MicVolume;
                int speakervalue = ConfigSystemManager.GetSettingsInstance.SpeakerVolume;
                // The media engine is set before the sliders. If a saved value falls outside the
                // 0–255 slider range, the audio level is still applied, and the catch lets the
                // call continue.
                MediaWorker.Instance.SetMicValue(micvalue);
                MediaWorker.Instance.SetSpeakerValue(speakervalue);
                trackMic.Value = micvalue;
                trackSpeaker.Value = speakervalue;
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel_Clicked != null)
            {
                Cancel_Clicked();
            }
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            if (Refuse_Clicked != null)
            {
                Refuse_Clicked();
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (Accept_Clicked != null)
            {
                Accept_Clicked();
            }
        }

        /// <summary>
        /// The timer stops before the event is raised, so the reported time cannot advance while
        /// handlers run.
        /// </summary>
        private void btnHangup_Click(object sender, EventArgs e)
        {
            timer.Stop();
            timer.Close();
            if (Hangup_Clicked != null)
            {
                Hangup_Clicked(talkingTimeStr);
            }
        }

        /// <summary>
        /// Counts first, then formats, so the first tick shows 00:00:01. Example: 3725 s gives h=1,
        /// m=62%60=2, s=5, shown as "01:02:05". Hours never wrap.
        /// </summary>
        private void timer_Tick(Object sender, EventArgs args)
        {
            talkingTime++;
            uint s;
            uint m = talkingTime / 60 % 60;
            s = talkingTime % 60;
            uint h = talkingTime / 3600;
            talkingTimeStr = h.ToString().PadLeft(2, '0') + ":" + m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');
            setTalkingTime();
        }

        private void setTalkingTime()
        {
            try
            {
                if (slab_Message.InvokeRequired)
                {
                    slab_Message.Invoke((Action)(() =>
                    {
                        if (slab_Message != null)
                        {
                            slab_Message.Text = talkingTimeStr;
                        }
                    }));
                }
                else
                {
                    slab_Message.Text = talkingTimeStr;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Stops counting and returns the last formatted time, for a hang-up that does not come
        /// from the button.
        /// </summary>
        public string onHangedup()
        {
            timer.Stop();
            timer.Close();
            return talkingTimeStr;
        }

        /// <summary>
        /// The session for otherJID must already be registered with the dispatcher, because the
        /// cast result is used without a check.
        /// </summary>
        public void init(string otherJID)
        {
            mOtherJID = otherJID;
            AudioChatSession session = AudioChatDispatcher.GetInstance().GetAVChatSession(otherJID) as AudioChatSession;

            session.OnConnectMediaServerFailed += session_OnConnectMediaServerFailed;
        }

        /// <summary>
        /// 设置显示的状态，1代表邀请对方；2代表对方邀请自己，3代表正在建立连接中；4代表展示通话人信息，
        /// </summary>
        /// <param name="state"></param>
        public void setPanelState(int state, string uname)
        {
            switch (state)
            {
                case 1:
                    slab_Message.Text = "你邀请对方音频通话";
                    this.btnCancel.Visible = true;
                    this.btnAccept.Visible = false;
                    this.btnRefuse.Visible = false;
                    this.btnHangup.Visible = false;
                    break;
                case 2:
                    slab_Message.Text = "对方邀请你音频通话";
                    this.btnCancel.Visible = false;
                    this.btnAccept.Visible = true;
                    this.btnRefuse.Visible = true;
                    this.btnHangup.Visible = false;
                    break;
                case 3:
                    slab_Message.Text = "正在建立连接...";
                    this.btnCancel.Visible = false;
                    this.btnAccept.Visible = false;
                    this.btnRefuse.Visible = false;
                    this.btnHangup.Visible = false;
                    break;
                case 4:
                    slab_Message.Text = "00:00:00";
                    this.btnCancel.Visible = false;
                    this.btnAccept.Visible = false;
                    this.btnRefuse.Visible = false;
                    this.btnHangup.Visible = true;
                    this.skinPic_mic.Visible = true;
                    this.skinPic_speaker.Visible = true;
                    this.trackMic.Visible = true;
                    this.trackSpeaker.Visible = true;
                    // Saved volumes are applied before the timer starts, so the sliders match the
                    // media engine when the call is shown.
                    this.initSystemVolume();
                    this.timer.Start();
                    break;
            }
            SetMessageLocation();
        }

        /// <summary>
        /// The session may raise this off the UI thread, so the message box and close go through
        /// Invoke. Invoke throws if the handle is already gone, and that is caught and logged.
        /// </summary>
        private void session_OnConnectMediaServerFailed(object sender, EventArgs e)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    MessageBoxEx.Show("多人音视频媒体服务器连接失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.ParentForm.Close();
                }));
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Centers the label across the top panel. Example: (163 - 56) / 2 = 53 with integer
        /// division, which matches the designer position. Runs after every text change because the
        /// AutoSize label changes width.
        /// </summary>
        private void SetMessageLocation()
        {
            int posx = (spnl_BackColor.Width - slab_Message.Width) / 2;
            slab_Message.Location = new Point(posx, slab_Message.Location.Y);
        }

        #region 控制静音
        private void skinPic_mic_MouseEnter(object sender, EventArgs e)
        {
            // Hover images are skipped while muted, so the disabled icon stays visible.
            if (!isMicMute)
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_hover");
            }
        }

        private void skinPic_speaker_MouseEnter(object sender, EventArgs e)
        {
            if (!isSpeakerMute)
            {
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound_hover");
            }
        }

        private void skinPic_mic_MouseLeave(object sender, EventArgs e)
        {
            if (!isMicMute)
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic");
            }
        }

        private void skinPic_speaker_MouseLeave(object sender, EventArgs e)
        {
            if (!isSpeakerMute)
            {
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound");
            }
        }

        private void skinPic_mic_Click(object sender, EventArgs e)
        {
            isMicMute = !isMicMute;
            // Mute takes true to silence, while SetTrackPlay below takes the opposite sense.
            MediaWorker.Instance.AVAudioMute(isMicMute);

            if (isMicMute)
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_disable");
                trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                // The slider is locked while muted, so its level cannot change without the user
                // seeing it.
                trackMic.Enabled = false;
            }
            else
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic");
                trackMic.Track = ResManager<Image>.Resource("audiochat_track");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackMic.Enabled = true;
            }
        }

        private void skinPic_speaker_Click(object sender, EventArgs e)
        {
            isSpeakerMute = !isSpeakerMute;
            MediaWorker.Instance.SetTrackPlay(!isSpeakerMute);
            if (isSpeakerMute)
            {
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound_disable");
                trackSpeaker.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackSpeaker.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                trackSpeaker.Enabled = false;
            }
            else
            {
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound");
                trackSpeaker.Track = ResManager<Image>.Resource("audiochat_track");
                trackSpeaker.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackSpeaker.Enabled = true;
            }
        }

        /// <summary>
        /// Volume is sent only when the mouse is released, not while dragging. Keyboard changes to
        /// the slider are not sent.
        /// </summary>
        private void trackMic_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int value = trackMic.Value;
                MediaWorker.Instance.SetMicValue(value);
            }
            catch (Exception e1)
            {
                Loger.Error(e1);
            }
        }

        private void trackSpeaker_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int value = trackSpeaker.Value;
                MediaWorker.Instance.SetSpeakerValue(value);
            }
            catch (Exception e1)
            {
                Loger.Error(e1);
            }
        }
        #endregion

        private void UCAudioChat_Resize(object sender, EventArgs e)
        {
            SetMessageLocation();
        }
    }
}
