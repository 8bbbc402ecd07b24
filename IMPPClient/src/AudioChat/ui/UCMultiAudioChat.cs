/*
 * Drives a small multi-party audio chat panel that switches between waiting-to-join and talking
 * layouts, lets the user mute or adjust microphone and speaker, and reports accept, hangup and
 * switch-to-video clicks through events. SetPanelState picks the layout; entering Talking applies
 * saved volumes, resets the counter and starts a one-second timer whose ticks build an hh:mm:ss
 * string and push it to the message label. Microphone state is shared by isMicMute, _hasMic and
 * _bannedSpeak; the mic click, AddMic and RemoveMic update them, send a device-and-channel request
 * when the local user is a joined room member, and then refresh the icon and track bar. Mouse
 * handlers and fixed hit rectangles show a volume bar only while the pointer is over its icon or
 * bar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using IMPP.UI;
using IMPP.Client.Business.ResourceManage;
using Utilities.Lib.Base.NLog;
using System.Drawing;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.MultiplayerAV.AVRoom;

namespace IMPP.Client.AudioChat.ui
{
    public partial class UCMultiAudioChat : UserControl
    {
        /// <summary>
        /// Layout states for SetPanelState: both waiting states show only the accept button, while
        /// Talking shows hangup, the device icons and the video icon, and starts the timer.
        /// </summary>
        public enum AddInStatus
        {
            WaitForAudio,   // 等待加入音频对话
            WaitForVideo,   // 等待加入视频对话
            Talking,        // 语音对话中
        }

        /// <summary>
        /// Positions for skinPanel2 in the audio and video layouts; SetMessageLocation runs after
        /// they are assigned and recenters X, so in practice only the Y values (13 and 30) take
        /// effect.
        /// </summary>
        private Point _ptAudioLocation = new Point(63, 13);
        private Point _ptVideoLocation = new Point(46, 30);
        // Mic
        private Rectangle _rcMic = new Rectangle(15, 137, 11, 19);
        // sound
        private Rectangle _rcSpeaker = new Rectangle(41, 138, 17, 16);
        // trackbar
        private Rectangle _rcTrackMic = new Rectangle(9, 38, 20, 100);
        /// <summary>
        /// These four rectangles copy the designer bounds of the mic icon, speaker icon and both
        /// track bars in panel1 coordinates and are used only by panel1_MouseMove; they are fixed
        /// values, so moving those controls in the designer means changing them here too.
        /// </summary>
        private Rectangle _rcTrackSpeaker = new Rectangle(38, 39, 20, 100);

        /// <summary>
        /// Formatted elapsed time written by timer_Tick and passed to Hangup_Clicked; it stays null
        /// until the first tick, one second after Talking starts.
        /// </summary>
        private string talkingTimeStr;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
        /// SetTalkingTime has to check InvokeRequired before touching the label.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Seconds since the panel entered Talking, reset to 0 there and incremented once per tick.
        /// </summary>
        private uint talkingTime;

        /// <summary>
        /// True means the microphone is closed; it starts false and is forced true whenever no
        /// voice device is selected.
        /// </summary>
        private bool isMicMute;     // 麦克风是否静音变量
        private bool _hasMic;       // 设备是否有麦克
        private bool isSpeakerMute;  // 扬声器是否静音变量

        /// <summary>
        /// Each event is raised only if it has subscribers; Hangup_Clicked receives talkingTimeStr.
        /// </summary>
        public event AcceptHandler Accept_Clicked;//点击接受的事件
        public event HangupHandler Hangup_Clicked;//点击挂断的事件
        public event NoParametersHandler ChangePattern;// 点击切换至视频聊天

        private bool _bannedSpeak;
        /// <summary>
        /// Setting true forces the closed mic icon and a hidden, disabled bar with the disabled
        /// images; setting false rebuilds the look from isMicMute and _hasMic, and an open mic gets
        /// an enabled bar that stays hidden until hover.
        /// </summary>
        public bool BannedSpeak
        {
            get
            {
                return this._bannedSpeak;
            }
            set
            {
                if (value)
                {
                    skinPic_mic.Image = ResManager<Image>.Resource("multivideo_mic_closed");
                    trackMic.Visible = false;
                    trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                    trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                    trackMic.Enabled = false;
                }
                else
                {
                    // When unbanned but muted, the icon still tells apart a missing device
                    // (disabled image) from a present but closed microphone.
                    if (isMicMute)
                    {
                        if (!_hasMic)
                        {
                            skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_disable");
                        }
                        else
                        {
                            skinPic_mic.Image = ResManager<Image>.Resource("multivideo_mic_closed");
                        }
                        trackMic.Visible = false;
                        trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                        trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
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
                // The field is stored after the visuals, so the getter returns the old value while
                // the images above are being set.
                this._bannedSpeak = value;
            }
        }

        public UCMultiAudioChat()
        {
            this.InitializeComponent();
            // A VoiceDevice of -1 means no microphone is selected; the icon is switched to the
            // disabled image before the user can interact.
            if (Define.Instance.SelectedDevice.VoiceDevice == -1)
            {
                _hasMic = false;
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_disable"); // 设置麦克为禁用状态
            }
            else
            {
                _hasMic = true;
            }

            // The timer is only created here; SetPanelState(Talking) is what starts it.
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Tick);
        }

        public void InitSystemVolume()
        {
            try
            {
                // Values are applied to MediaWorker first and then mirrored on the track bars,
                // whose designer range is 0 to 255; any exception, including an out-of-range
                // Value, is logged and skips the remaining steps.
                int micValue = ConfigSystemManager.GetSettingsInstance.MicVolume;
                int speakerValue = ConfigSystemManager.GetSettingsInstance.SpeakerVolume;

                MediaWorker.Instance.SetMicValue(micValue);
                MediaWorker.Instance.SetSpeakerValue(speakerValue);
                trackMic.Value = micValue;
                trackSpeaker.Value = speakerValue;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 变换主面板状态
        /// </summary>
        /// <param name="state"></param>
        public void SetPanelState(AddInStatus state)
        {
            switch (state)
            {
                // Waiting for audio: accept button only, audio background at _ptAudioLocation.
                case AddInStatus.WaitForAudio:
                    slab_Message.Text = "等待您加入音频通话";
                    btnAccept.Visible = true;
                    btnHangup.Visible = false;
                    skinPic_mic.Visible = false;
                    skinPic_speaker.Visible = false;
                    skinPicVideo.Visible = false;
                    skinPanel2.Location = _ptAudioLocation;
                    // The bitmap is loaded only to size skinPanel2 exactly to the background image
                    // before that image is assigned.
                    Bitmap bmpAudio = ResManager<Bitmap>.Resource("audiochat_back");
                    skinPanel2.Size = new Size(bmpAudio.Width, bmpAudio.Height);
                    skinPanel2.BackgroundImage = ResManager<Image>.Resource("audiochat_back");
                    break;
                case AddInStatus.Talking:
                    // The extra spaces after the line break match the prefix SetTalkingTime uses,
                    // so the text does not shift on the first tick.
                    slab_Message.Text = "正在语音聊天\r\n    00:00:00";
                    btnAccept.Visible = false;
                    btnHangup.Visible = true;
                    skinPic_mic.Visible = true;
                    skinPic_speaker.Visible = true;
                    skinPicVideo.Visible = true;
                    // Saved volumes are reapplied each time Talking is entered, and talkingTime is
                    // zeroed before Start so the first tick shows 00:00:01.
                    InitSystemVolume();
                    talkingTime = 0;
                    timer.Start();
                    Bitmap bmpTalking = ResManager<Bitmap>.Resource("audiochat_back");
                    skinPanel2.Location = _ptAudioLocation;
                    skinPanel2.Size = new Size(bmpTalking.Width, bmpTalking.Height);
                    skinPanel2.BackgroundImage = ResManager<Image>.Resource("audiochat_back");
                    break;
                // Waiting for video uses the video background and the lower _ptVideoLocation.
                case AddInStatus.WaitForVideo:
                    slab_Message.Text = "等待您加入视频聊天";
                    btnAccept.Visible = true;
                    btnHangup.Visible = false;
                    skinPic_mic.Visible = false;
                    skinPic_speaker.Visible = false;
                    skinPicVideo.Visible = false;
                    skinPanel2.Location = _ptVideoLocation;
                    Bitmap bmpVideo = ResManager<Bitmap>.Resource("videochat_back");
                    skinPanel2.Size = new Size(bmpVideo.Width, bmpVideo.Height);
                    skinPanel2.BackgroundImage = ResManager<Image>.Resource("videochat_back");
                    break;
            }

            // 主面板位置变化时会影响其它控件的坐标
            SetMessageLocation();
        }

        public void SetLoadingPnlVisible(bool visible)
        {
            // Whatever visible is, a missing device (any negative index) forces the muted state
            // and a hidden, disabled bar; the icon shows the closed image if speaking is banned,
            // otherwise the disabled image.
            if (Define.Instance.SelectedDevice.VoiceDevice < 0)     // 通过此界面退出可以认为设备验证已结束
            {
                isMicMute = true;
                if (!BannedSpeak)
                {
                    skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_disable");
                }
                else
                {
                    skinPic_mic.Image = ResManager<Image>.Resource("multivideo_mic_closed");
                }

                trackMic.Visible = false;
                trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                trackMic.Enabled = false;
            }
            skinPnlLoading.Visible = visible;
        }

        #region Events Handle

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (this.Accept_Clicked != null)
            {
                this.Accept_Clicked();
            }
        }

        private void btnHangup_Click(object sender, EventArgs e)
        {
            // Cancel returns with the timer still running; OK stops and closes the timer before
            // raising the event, so no tick updates the label afterwards.
            DialogResult dr = MessageBoxEx.Show("确定退出并返回至会话窗口？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.Cancel)
                return;

            this.timer.Stop();
            this.timer.Close();
            if (this.Hangup_Clicked != null)
            {
                this.Hangup_Clicked(talkingTimeStr);
            }
        }

        /// <summary>
        /// 设置麦克音量及开关
        /// </summary>
        private void skinPic_mic_MouseEnter(object sender, EventArgs e)
        {
            // Hover shows the highlighted icon and the volume bar only when not banned, a device
            // is present and the mic is open.
            if (BannedSpeak)
                return;
            if (!_hasMic)
                return;
            if (!isMicMute)     // 开启状态
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_hover");
                trackMic.Visible = true;
            }
        }
        /// <summary>
        /// Mirrors the MouseEnter conditions so a muted or banned icon keeps its image.
        /// </summary>
        private void skinPic_mic_MouseLeave(object sender, EventArgs e)
        {
            if (BannedSpeak)
                return;
            if (!_hasMic)
                return;
            if (!isMicMute)
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic");
                trackMic.Visible = false;
            }
        }

        /// <summary>
        /// 开启或关闭麦克风
        /// </summary>
        private void skinPic_mic_Click(object sender, EventArgs e)
        {
            // Banned users cannot toggle, and opening is refused while no voice device is
            // selected.
            if (BannedSpeak)
                return;
            if (isMicMute && Define.Instance.SelectedDevice.VoiceDevice < 0)
                return;
            // The flag is flipped first so the request below is built for the new state; outside a
            // room, or when the local member is not Joined, only the flag and the visuals change.
            isMicMute = !isMicMute;
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        MemberInfo myClient = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        // Muting reports Mic 0 and channel 0 and closes the local voice channel
                        // only if one is open (greater than 0).
                        if (isMicMute)
                        {
                            myClient.Mic = 0;
                            myClient.VoiceChannel = 0;
                            if (Define.Instance.LocalComputer.VoiceChannel > 0)
                                MediaWorker.Instance.CloseMic(Define.Instance.LocalComputer.VoiceChannel);
                        }
                        else
                        {
                            // OpenMic returns the channel through the ref argument; 0 means it
                            // failed.
                            uint retMicChannel = 0;
                            MediaWorker.Instance.OpenMic(ref retMicChannel);
                            if (retMicChannel == 0)
                            {
                                // On failure the flag is restored and the method returns before
                                // SetMicState, leaving the icon and bar as they were.
                                isMicMute = !isMicMute;
                                MessageBoxEx.Show("麦克设备开启失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            myClient.Mic = 1;
                            myClient.VoiceChannel = retMicChannel;
                        }

                        // 发送麦克设备变更请求
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, myClient, "audioStart");
                    }
                }
            }

            SetMicState();
        }

        /// <summary>
        /// 设置麦克风音量
        /// </summary>
        private void trackMic_MouseUp(object sender, MouseEventArgs e)
        {
            // Only MouseUp is wired, so the volume is sent once when the drag ends; errors from
            // MediaWorker are logged.
            try
            {
                // 语音通讯模块设置麦克风音量
                MediaWorker.Instance.SetMicValue(this.trackMic.Value);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void trackMic_MouseEnter(object sender, EventArgs e)
        {
            // A muted microphone never shows its bar; panel1_MouseMove also recomputes this
            // visibility from the hit rectangles.
            if (isMicMute)
                return;
            trackMic.Visible = true;
        }
        private void trackMic_MouseLeave(object sender, EventArgs e)
        {
            trackMic.Visible = false;
        }

        /// <summary>
        /// 设置扬声器音量及开关
        /// </summary>
        private void skinPic_speaker_MouseEnter(object sender, EventArgs e)
        {
            // Unlike the mic, the speaker has no device or ban check; only its own mute flag
            // decides whether hover shows the bar.
            if (!isSpeakerMute)
            {
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound_hover");
                trackSpeaker.Visible = true;
            }
        }
        private void skinPic_speaker_MouseLeave(object sender, EventArgs e)
        {
            if (!isSpeakerMute)
            {
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound");
                trackSpeaker.Visible = false;
            }
        }
        private void skinPic_speaker_Click(object sender, EventArgs e)
        {
            // Muting hides and disables the bar with disabled images and unmuting re-enables and
            // shows it; the slider value itself is kept, and MediaWorker is then told the new on
            // or off state with true meaning sound on.
            isSpeakerMute = !isSpeakerMute;
            if (isSpeakerMute)
            {
                // 禁用时的样式
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound_disable");
                trackSpeaker.Visible = false;
                trackSpeaker.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackSpeaker.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                trackSpeaker.Enabled = false;
            }
            else
            {
                // 启用时的样式
                skinPic_speaker.Image = ResManager<Image>.Resource("audiochat_sound");
                trackSpeaker.Visible = true;
                trackSpeaker.Track = ResManager<Image>.Resource("audiochat_track");
                trackSpeaker.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackSpeaker.Enabled = true;
            }
            // 语音通讯模块设置静音音量
            MediaWorker.Instance.SetTrackPlay(!isSpeakerMute);
        }

        /// <summary>
        /// 设置扬声器音量
        /// </summary>
        private void trackSpeaker_MouseUp(object sender, MouseEventArgs e)
        {
            // Same pattern as trackMic_MouseUp: the speaker volume is sent when the mouse is
            // released and errors are logged.
            try
            {
                // 语音通讯模块设置扬声器音量
                MediaWorker.Instance.SetSpeakerValue(this.trackSpeaker.Value);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        private void trackSpeaker_MouseEnter(object sender, EventArgs e)
        {
            // No mute check here, since a muted speaker bar is already hidden and disabled.
            trackSpeaker.Visible = true;
        }
        private void trackSpeaker_MouseLeave(object sender, EventArgs e)
        {
            trackSpeaker.Visible = false;
        }

        /// <summary>
        /// 窗体大小变更时调整各个控件的位置  Resize
        /// </summary>
        private void UCAudioChat_Resize(object sender, EventArgs e)
        {
            // Controls anchored left and right stretch with the width, so after recentering, the
            // icons, buttons and bars are forced back to their designer pixel sizes.
            SetMessageLocation();
            // 设置语音设备控件及按钮的大小
            skinPic_mic.Size = new Size(11, 19);
            skinPic_speaker.Size = new Size(17, 16);
            btnAccept.Size = new Size(70, 24);
            btnHangup.Size = new Size(70, 24);
            trackMic.Size = new Size(20, 100);
            trackSpeaker.Size = new Size(20, 100);
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            // 修改keydown事件导致的强制Visible状态不变
            if (skinPic_mic.Visible && !BannedSpeak && !isMicMute)
            {
                // MouseMove on panel1 only fires while the pointer is over panel1 itself, not a
                // child; for example (20, 100) lies inside _rcTrackMic (x 9 to 29, y 38 to 138),
                // so the mic bar shows, while (100, 100) hides it.
                if (_rcMic.Contains(e.X, e.Y) || _rcTrackMic.Contains(e.X, e.Y))
                {
                    trackMic.Visible = true;
                }
                else
                {
                    trackMic.Visible = false;
                }
            }
            else
            {
                trackMic.Visible = false;
            }

            // Same rule for the speaker: the bar shows only while its icon is visible, not muted,
            // and the pointer is inside the speaker or its bar rectangle.
            if (skinPic_speaker.Visible && !isSpeakerMute)
            {
                if (_rcSpeaker.Contains(e.X, e.Y) || _rcTrackSpeaker.Contains(e.X, e.Y))
                {
                    trackSpeaker.Visible = true;
                }
                else
                {
                    trackSpeaker.Visible = false;
                }
            }
            else
            {
                trackSpeaker.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// 添加麦克
        /// </summary>
        public void AddMic()
        {
            // Only acts when the local user is a Joined member of the current room; otherwise
            // _hasMic and the visuals stay unchanged.
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        MemberInfo myClient = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        // A new device is reported as present but closed (Mic 0, channel 0), so
                        // the user still has to click to open it.
                        myClient.Mic = 0;
                        myClient.VoiceChannel = 0;

                        // 发送麦克设备变更请求
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, myClient, "audioStart");

                        _hasMic = true;
                        isMicMute = true;
                        SetMicState();
                    }
                }
            }
        }

        /// <summary>
        /// 移除麦克
        /// </summary>
        public void RemoveMic()
        {
            // 设置无设备状态
            _hasMic = false;
            // The visuals are reset first, whether or not the user is in a room; a banned user
            // keeps the closed icon.
            isMicMute = true;
            trackMic.Visible = false;
            trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
            trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
            trackMic.Enabled = false;
            if (!BannedSpeak)
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic_disable");
            }

            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        MemberInfo myClient = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        // Closes the channel recorded on the room's member entry rather than the
                        // local computer's channel used by the mic click.
                        MediaWorker.Instance.CloseMic(member.VoiceChannel);

                        // 发送移除麦克请求
                        if (Define.Instance.SelectedDevice.VoiceDevice > -1)
                        {
                            myClient.Mic = 0;
                        }
                        else
                        {
                            // Mic -1 is reported when no voice device is selected anymore, 0 when
                            // one still is.
                            myClient.Mic = -1;
                        }
                        myClient.VoiceChannel = 0;
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, myClient, "audioStart");
                    }
                }
            }
        }

        /// <summary>
        /// Renders only from isMicMute, ignoring the ban and device flags, so callers return early
        /// for those cases before calling it; an open mic shows its bar right away.
        /// </summary>
        private void SetMicState()
        {
            if (isMicMute)
            {
                skinPic_mic.Image = ResManager<Image>.Resource("multivideo_mic_closed");
                trackMic.Visible = false;
                trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                trackMic.Enabled = false;
            }
            else
            {
                skinPic_mic.Image = ResManager<Image>.Resource("audiochat_mic");
                trackMic.Visible = true;
                trackMic.Track = ResManager<Image>.Resource("audiochat_track");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackMic.Enabled = true;
            }
        }

        /// <summary>
        /// 显示通讯时长  DoInvoke
        /// </summary>
        private void SetTalkingTime()
        {
            try
            {
                // Runs on the timer thread; a disposed label ends the call, and any exception
                // raised while invoking, such as the control going away after the check, is
                // logged.
                bool invoke = slab_Message.InvokeRequired;
                if (slab_Message.IsDisposed)
                {
                    return;
                }
                if (invoke)
                {
                    // Invoke is synchronous, so the tick waits until the UI thread has updated the
                    // text.
                    slab_Message.Invoke(new Action(delegate()
                    {
                        if (slab_Message != null)
                        {
                            slab_Message.Text = "正在语音聊天\r\n    " + talkingTimeStr;
                        }
                    }));
                }
                else
                {
                    slab_Message.Text = "正在语音聊天\r\n    " + talkingTimeStr;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 时长控件随背景控件的位置变换
        /// </summary>
        private void SetMessageLocation()
        {
            // Centers horizontally within spnl_BackColor: width 163 and label width 80 give (163 -
            // 80) / 2 = 41 with integer division, and skinPanel2 at width 35 gets 64; current
            // widths are read, so it must run after layout or text changes.
            int x1 = (spnl_BackColor.Width - slab_Message.Width) / 2;
            slab_Message.Location = new Point(x1, slab_Message.Location.Y);

            int x2 = (spnl_BackColor.Width - skinPanel2.Width) / 2;
            skinPanel2.Location = new Point(x2, skinPanel2.Location.Y);

            // Only btnAccept is moved, placed 5 pixels below the colored panel: with width 163 and
            // height 128 it lands at (46, 133); btnHangup keeps its designer spot.
            int xBtn = (spnl_BackColor.Width - 70) / 2;
            int yBtn = spnl_BackColor.Height + 5;
            btnAccept.Location = new Point(xBtn, yBtn);

            // The loading label is centered on both axes: (163 - 101) / 2 = 31 and (165 - 17) / 2
            // = 74.
            int xLoading = (skinPnlLoading.Width - this.skinLabLoading.Width) / 2;
            int yLoading = (skinPnlLoading.Height - this.skinLabLoading.Height) / 2;
            skinLabLoading.Location = new Point(xLoading, yLoading);
        }

        private void skinPicVideo_MouseClick(object sender, MouseEventArgs e)
        {
            // Raises ChangePattern with no arguments when the video icon is clicked.
            if (ChangePattern != null)
            {
                ChangePattern();
            }
        }

        /// <summary>
        /// 计时器方法  定时修改控件的值
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The counter is incremented before formatting; for example 3725 gives 3725 % 60 = 5
            // seconds, 3725 / 60 % 60 = 2 minutes and 3725 / 3600 = 1 hour, so "01:02:05"; hours
            // are not wrapped and pass two digits after 99.
            talkingTime++;
            uint second = Convert.ToUInt32(talkingTime % 60);
            uint minute = talkingTime / 60 % 60;
            uint hour = talkingTime / 3600;
            string h = hour.ToString().PadLeft(2, '0');
            string m = minute.ToString().PadLeft(2, '0');
            string s = second.ToString().PadLeft(2, '0');
            talkingTimeStr = h + ":" + m + ":" + s;
            SetTalkingTime();
        }
    }
}
