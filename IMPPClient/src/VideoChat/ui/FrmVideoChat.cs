/*
 * Runs one video call window for a single remote party. Load applies the stored volumes, builds a
 * one-second timer and subscribes to IM connection errors, the party's presence, status-cache
 * removals and the media server's connect result. When the media server connects and the call is
 * in the inChat state, the local camera and mic are opened and their channels are written into the
 * local member info before it is sent. The room's compere also renders the remote stream first.
 * The handlers shown here end the call through Close. OnClosing then closes the media stream, may
 * send a hang-up, stops the timer and posts the call length to the chat, and Disposed detaches the
 * event handlers.
 */
using IMPP.Client.Business;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using MediaSlider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.VideoChat.ui
{
    /// <summary>
    /// Call window for a single remote party. It tracks that party's presence, the IM connection
    /// and the media server connection, and closes itself when any of them ends the call.
    /// </summary>
    public class FrmVideoChat : CCSkinMain
    {
        private IntPtr videoWndHandle;
        private VideoChatObj videoChatObj;
        private bool hangUpClicked = false;
        /// <summary>
        /// Created in Load, started in OpenLocalAudioAndVideo, and stopped and closed in OnClosing.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Seconds of talk time, starting at 0. Only timer_Tick advances it, by one per tick.
        /// </summary>
        private UInt32 talkingTime;
        /// <summary>
        /// Last formatted duration. It is written on the timer thread and read by the label update
        /// and the hang-up message. It stays null until the first tick, and concatenating null adds
        /// nothing, so the message then carries no time.
        /// </summary>
        private string talkingTimeStr;

        /// <summary>
        /// Toggled by both mic icons. While it is true, hovering the toolbar mic icon does not open
        /// the volume pop-up.
        /// </summary>
        private bool isMicMute = false;
        /// <summary>
        /// Same role as isMicMute, for the speaker icons and the speaker pop-up.
        /// </summary>
        private bool isSpeakerMute = false;

        /// <summary>
        /// Kept as passed in. The presence lookup uses its bare form, while FrmVideo_StatusRemoved
        /// compares the full string.
        /// </summary>
        private string otherJid;
        /// <summary>
        /// Cached presence entry whose StatusChanged event this form listens to.
        /// FrmVideo_StatusRemoved replaces it, and Disposed clears it.
        /// </summary>
        private com.vision.smack.status.StatusEntity status;

        /// <summary>
        /// Starts as true, so closing the window also sends a hang-up. The owner sets it to false
        /// when the close was started by the other side, so the hang-up is not sent back.
        /// </summary>
        private bool initiativeToClose = true;
        /// <summary>
        /// OnClosing reads the flag, so this has to be called before Close for the choice to apply.
        /// </summary>
        public void setInitiativeToClose(bool param)
        {
            this.initiativeToClose = param;
        }

        /// <summary>
        /// Failures here are only logged, so the form can still open with videoChatObj or otherJid
        /// unset. Later handlers will then fail inside their own try blocks.
        /// </summary>
        public FrmVideoChat(VideoChatObj _videoChatObj, string otherUserName, string pOtherJid)
        {
            try
            {
                // Builds the controls and wires Load, Resize and the control handlers before any
                // field below is assigned.
                InitializeComponent();
                this.videoChatObj = _videoChatObj;
                // Replaces the "视频通话" title that InitializeComponent set.
                this.Text = "正在和" + otherUserName + "视频通话";
                this.otherJid = pOtherJid;
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        private void FrmVideoChat_Load(object sender, EventArgs e)
        {
            try
            {
                // This System.Timers.Timer has no SynchronizingObject, so Elapsed fires on a
                // thread-pool thread. It is only started once local media is open, in
                // OpenLocalAudioAndVideo.
                this.timer = new System.Timers.Timer();
                // One tick per 1000 ms, which is what makes talkingTime a count of seconds.
                this.timer.Interval = 1000;
                this.timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Tick);
                // Runs before the subscriptions. A failure here is logged inside initSystemVolume
                // and does not stop Load.
                initSystemVolume();

                //监听连接断开的事件
                IMPPManager.Instance.Connection.OnConnectError += _connection_OnConnectError;
                //监听对方离开事件
                this.status = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(new com.vision.smack.Jid(otherJid).getBareJid());
                // The presence handler and the StatusRemoved subscription are both removed in
                // FrmViedo_Disposed. Keep the two lists in step.
                this.status.StatusChanged += new com.vision.smack.status.StatusNotifyHandler(this.StatusChangedHandler);

                //用户下线时触发
                com.vision.smack.status.StatusCachePool.GetInstance().StatusRemoved += new com.vision.smack.status.StatusRemovedDelegate(FrmVideo_StatusRemoved);

                // FrmViedo_Disposed undoes the connection and presence subscriptions made above.
                this.Disposed += new EventHandler(this.FrmViedo_Disposed);

                // The handler detaches itself in its finally block, so it reacts to one connect
                // result only.
                MultiplayerAV.Media.MediaWorker.Instance.OnMeidaConnect += new MultiplayerAV.Media.MeidaConnectHadler(Instance_OnMeidaConnect);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// Raised by MediaWorker with the connect result. The Invoke calls marshal the UI work,
        /// because this can arrive off the UI thread.
        /// </summary>
        private void Instance_OnMeidaConnect(bool success)
        {
            try
            {
                // On failure the user is told and the window closes. OnClosing then still closes
                // the media stream and, by default, hangs up.
                if (success == false)
                {
                    // The message is shown before the close is marshalled.
                    this.ShowErrorMessage();
                    this.Invoke(new Action(() =>
                    {
                        this.Close();
                    }));
                }
                else
                {
                    //唯独为接受的情况下会到这里来，不然也走不到这了
                    if (videoChatObj.GetGurState() == videoChatState.inChat)
                    {
                        // A lookup failure in the room dictionaries below is caught and logged,
                        // and then no request is sent.
                        String roomJID = videoChatObj.GetRoomJID();
                        // Invoke is synchronous. The camera and mic channels are written into this
                        // member's info before the request below sends that info. Swapping these
                        // steps would send zero channels.
                        this.Invoke(new Action(() =>
                        {
                            this.OpenLocalAudioAndVideo(roomJID);
                        }));

                        MultiplayerAV.AVRoom.MultiplayerAVRoom room = MultiplayerAV.AVRoom.AVRoomManager.Instance.RoomDictionary[roomJID];
                        MultiplayerAV.AVRoom.MemberInfo myMemberInfo = room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                        // The compere (room owner) subscribes to the remote stream first and waits
                        // 500 ms before sending "passagewayInfo". Other members send "memberInfo"
                        // right away. The string decides which request the room manager builds.
                        if (room.CompereJID == IMPPManager.Instance.UserInfo.Jid)
                        {
                            this.RenderRemoteAudioAndVideo(roomJID, this.otherJid);
                            // Sleep blocks whichever thread raised this event for 500 ms. It does
                            // not block the UI thread, because this part is not inside Invoke.
                            System.Threading.Thread.Sleep(500);
                            MultiplayerAV.AVRoom.AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, myMemberInfo, "passagewayInfo");
                        }
                        else
                        {
                            MultiplayerAV.AVRoom.AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, myMemberInfo, "memberInfo");
                        }
                    }
                    //接受视频通话时，先请求角色和通道信息
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            finally
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the subscription made in Load. It runs on success, on failure and on exceptions.
                MultiplayerAV.Media.MediaWorker.Instance.OnMeidaConnect -= new MultiplayerAV.Media.MeidaConnectHadler(Instance_OnMeidaConnect);
            }
        }

        //初始化音量
        private void initSystemVolume()
        {
            try
            {
                // Both sliders are set up for 0 to 255, so stored volumes are applied to the media
                // worker and shown on the sliders without scaling.
                int micValue = ConfigSystemManager.GetSettingsInstance.MicVolume;
                int speakerValue = ConfigSystemManager.GetSettingsInstance.SpeakerVolume;

                MultiplayerAV.Media.MediaWorker.Instance.SetMicValue(micValue);
                MultiplayerAV.Media.MediaWorker.Instance.SetSpeakerValue(speakerValue);

                // Setting Value from code does not raise MouseUp, so the media worker was set
                // directly above.
                this.mediaSlider1.Value = micValue;
                this.mediaSlider2.Value = speakerValue;
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 关闭窗口之前做的动作
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                //视频本质上是通过音频协议进行传输，音频协议没有进行关闭，所以关闭视频的时候也要将音频协议进行关闭
                VideoChatUtil.CloseMediaStream(videoChatObj.GetRoomJID());

                if (this.initiativeToClose)
                {
                    // Sends the hang-up through videoChatObj. It is skipped when the owner reports
                    // that the other side ended the call.
                    this.videoChatObj.VideoHangUp_Clicked();
                }

                // The timer is stopped before the message is built, so a late tick cannot change
                // talkingTimeStr after it has been posted.
                this.timer.Stop();
                this.timer.Close();
                // Uses the talkingTimeStr frozen by the stop above.
                this.showHangUpMsg();
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        #region 控件事件

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // A muted mic shows no volume pop-up on hover. Unmuting through pic_Mic_Click makes it
            // available again.
            if (!isMicMute)
            {
                // hWndInsertAfter zero with flags 0x0002|0x0001 (no move, no size) raises the
                // border panel to the top of the z-order only. Without this it can be drawn under
                // the video panels.
                SetWindowPos(this.spnl_mic_border.Handle, IntPtr.Zero, 0, 0, 0, 0, 0x0002 | 0x0001);
                // Opening one pop-up hides the other, so only one slider is shown at a time.
                this.spnl_mic_border.Visible = true;
                this.spnl_sound_border.Visible = false;
            }
        }

        private void pictureBox2_MouseEnter(object sender, EventArgs e)
        {
            if (!isSpeakerMute)
            {
                SetWindowPos(this.spnl_sound_border.Handle, IntPtr.Zero, 0, 0, 0, 0, 0x0002 | 0x0001);
                this.spnl_mic_border.Visible = false;
                this.spnl_sound_border.Visible = true;
            }
        }

        //挂断
        private void skinButton1_Click(object sender, EventArgs e)
        {
            // Closing here goes through OnClosing like every other exit.
            this.hangUpClicked = true;
            // There is no separate hang-up path. OnClosing decides whether a hang-up is sent.
            this.Close();
        }

        //调整声音大小   
        private void mediaSlider1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The value is applied only on mouse release, so dragging changes nothing until
                // the button is let go. The range is 0 to 255.
                int value = this.mediaSlider1.Value;
                MultiplayerAV.Media.MediaWorker.Instance.SetMicValue(value);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        private void mediaSlider2_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int value = this.mediaSlider2.Value;
                // Same as the mic slider, but applied to the speaker volume.
                MultiplayerAV.Media.MediaWorker.Instance.SetSpeakerValue(value);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        private void FrmVideoChat_SysBottomClick(object sender, IMPP.UI.SkinControl.SysButtonEventArgs e)
        {
            // Only the button named "holdTop" is handled. Its three state images and tooltip are
            // swapped so the icon matches the new TopMost value.
            for (int i = 0; i < this.SysButtonItems.Count; i++)
            {
                // The name "holdTop" matches the CmSysButton created in InitializeComponent.
                if (this.SysButtonItems[i].Name == "holdTop")
                {
                    // Every click flips TopMost. The images below then follow the new value.
                    this.TopMost = !this.TopMost;
                    if (this.TopMost)
                    {
                        this.SysButtonItems[i].SysButtonDown = ResManager<Image>.Resource("videochat_after_down");
                        this.SysButtonItems[i].SysButtonMouse = ResManager<Image>.Resource("videochat_after_hover");
                        this.SysButtonItems[i].SysButtonNorml = ResManager<Image>.Resource("videochat_after_normal");
                        this.SysButtonItems[i].ToolTip = "窗口已在最前";
                    }
                    else
                    {
                        this.SysButtonItems[i].SysButtonDown = ResManager<Image>.Resource("videochat_before_down");
                        this.SysButtonItems[i].SysButtonMouse = ResManager<Image>.Resource("videochat_before_hover");
                        this.SysButtonItems[i].SysButtonNorml = ResManager<Image>.Resource("videochat_before_normal");
                        this.SysButtonItems[i].ToolTip = "窗口未在最前";
                    }
                }
            }
        }
        #endregion

        #region 通话时长

        /// <summary>
        /// Runs on a thread-pool thread, one tick per second. For example, 3725 s gives 3725 % 60 =
        /// 5 s, 62 % 60 = 2 min and 62 / 60 = 1 h, shown as "01:02:05". Hours past 99 simply widen
        /// the field.
        /// </summary>
        private void timer_Tick(object sender, EventArgs args)
        {
            // The count goes up before formatting, so the first tick shows "00:00:01".
            talkingTime++;

            UInt32 s, m, h;

            s = talkingTime % 60;

            UInt32 temp = talkingTime / 60;
            m = temp % 60;

            h = temp / 60;

            // PadLeft(2, '0') adds a leading zero only to single digits. For example, 5 becomes
            // "05" and 12 stays "12".
            talkingTimeStr = h.ToString().PadLeft(2, '0') + ":" + m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');
            // Called from the timer thread, so setTalkingTime takes its Invoke branch.
            this.setTalkingTime();
        }

        private void setTalkingTime()
        {
            try
            {
                // The timer thread always takes the Invoke branch. The direct branch is for calls
                // made on the UI thread.
                if (label1.InvokeRequired)
                {
                    //通话时间刷新
                    label1.Invoke(new Action(() =>
                    {
                        // Runs on the UI thread through Invoke. The check guards against a cleared
                        // label reference.
                        if (this.label1 != null)
                        {
                            this.label1.Text = talkingTimeStr;
                        }
                    }));
                }
                else
                {
                    if (this.label1 != null)
                    {
                        //通话时间刷新
                        this.label1.Text = talkingTimeStr;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        #endregion 通话时长

        /// <summary>
        /// Called from OnClosing, so each close that reaches it posts one message.
        /// </summary>
        private void showHangUpMsg()
        {
            // While the application is shutting down, no message is posted to the chat.
            if (!VideoChatDispatcher.GetInstance().GetAppClosing())
            {
                //显示挂断消息
                String str = "视频通话已挂断，通话时长" + talkingTimeStr;
                // For example, after 65 s the text ends with "00:01:05".
                videoChatObj.ShowMsgInP2PChat(str);
            }
        }

        private void pic_Mic_Click(object sender, EventArgs e)
        {
            // One flag drives the toolbar icon, the pop-up icon and the worker mute, so they stay
            // in agreement.
            this.isMicMute = !this.isMicMute;
            // Muting the mic goes to the media worker. Both mic icons, on the toolbar and in the
            // pop-up, are kept in the same state.
            IMPP.Client.MultiplayerAV.Media.MediaWorker.Instance.AVAudioMute(this.isMicMute);

            if (isMicMute)
            {
                this.pictureBox1.Image = ResManager<Image>.Resource("videochat_mic_disable");
                this.pic_Mic.Image = ResManager<Image>.Resource("videochat_mic_disable");
            }
            else
            {
                this.pictureBox1.Image = ResManager<Image>.Resource("videochat_mic");
                this.pic_Mic.Image = ResManager<Image>.Resource("videochat_mic");
            }
        }

        private void pic_Sound_Click(object sender, EventArgs e)
        {
            // Both speaker icons call this handler, so a click on either toggles the same flag.
            this.isSpeakerMute = !this.isSpeakerMute;
            // SetTrackPlay takes "play", so it gets the inverse of the mute flag.
            IMPP.Client.MultiplayerAV.Media.MediaWorker.Instance.SetTrackPlay(!this.isSpeakerMute);

            if (isSpeakerMute)
            {
                this.pictureBox2.Image = ResManager<Image>.Resource("videochat_sound_disable");
                this.pic_Sound.Image = ResManager<Image>.Resource("videochat_sound_disable");
            }
            else
            {
                this.pictureBox2.Image = ResManager<Image>.Resource("videochat_sound");
                this.pic_Sound.Image = ResManager<Image>.Resource("videochat_sound");
            }
        }

        /// <summary>
        /// Wired to the form, the bottom panel and the big video panel. Moving the pointer off the
        /// icons hides both pop-ups.
        /// </summary>
        private void Other_MouseEnter(object sender, EventArgs e)
        {
            this.spnl_mic_border.Visible = false;
            this.spnl_sound_border.Visible = false;
        }

        //连接断开的情况
        private void _connection_OnConnectError(int p_error_code)
        {
            // The handler unsubscribes before closing, so repeated connection errors cannot queue
            // more than one close.
            IMPPManager.Instance.Connection.OnConnectError -= _connection_OnConnectError;

            // Connection errors may arrive off the UI thread, so Close is marshalled with Invoke.
            this.Invoke(new Action(() =>
            {
                // Invoke waits until Close has run on the UI thread, including OnClosing with
                // whatever initiativeToClose holds then.
                this.Close();
            }));
        }

        //通过QTalk2.0编写，2.0通话中途对方掉线时（手机进入睡眠），挂断时双方会同时弹出mac视频，然后几秒后mac视频就会自动消失，
        //当时因为没有好的解决办法，于是就加上了这个if判断，发现如果对方已经掉线了，就不会再给对方发挂断通知了
        //后续进行视频测试的时候，发现不只手机进入睡眠，只要离开就算，而且还有个奇怪的问题，就是视频通话正常进行，但是消息提示框中却提示【对方离开了视频聊天】
        //经过排查，发现是管理群组离开的问题当离开管理群组的时候（前面会发离开信息）只要是在管理群组中的状态事件，就会给出此提示，然后给出解决方案：
        //StatusCachePool的Status去掉Room状态，并在根据Jid来得到状态对象的方法中过滤Room状态，由于Room状态是暂时的，离开会将状态隐藏，不会有影响的，保证了在线人员的正常
        //然后又遇到一个问题，就是现在通话时对方直接进入睡眠、关闭视频通话，然后再次进入经过过滤的视频通话时，点击视频通话不进行任何操作（不报错不给提示），查看日志ERROR
        //应该走只走一遍的FrmVideo.OnClosing方法走了两遍，导致挂断提示发送了两遍，所以聊天记录中的消息就成了 聊天记录正常
        //时长相同的两条数据， 所以此处加上状态的非空判断
        private void StatusChangedHandler(com.vision.smack.status.StatusEntity status)
        {
            // Only the "away" status ends the call. Other presence changes are ignored.
            if (status.Status.Equals("away"))
            {
                //视频聊天的时候通过Jid获得的Status没有过滤，如果是Room状态而又不需要处理的状态是需要进行判断的
                this.Close();
            }
        }

        /// <summary>
        /// Subscribed in Load on the whole status cache, so it receives removals for every jid and
        /// filters them by otherJid.
        /// </summary>
        private void FrmVideo_StatusRemoved(string jid)
        {
            // The removed jid is compared in full with otherJid. The status is then fetched again
            // by bare jid, its handler is reattached and the new status is checked at once, so a
            // party who is already "away" closes the window.
            if (jid.Equals(this.otherJid))
            {
                // If the lookup returns null, the form is left with no presence handler for the
                // party.
                this.status = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(new com.vision.smack.Jid(jid).getBareJid());
                if (this.status != null)
                {
                    this.status.StatusChanged += new com.vision.smack.status.StatusNotifyHandler(this.StatusChangedHandler);
                    this.StatusChangedHandler(this.status);
                }
            }
        }

        /// <summary>
        /// Runs once the form is disposed after closing. It is the only place where the
        /// subscriptions made in Load are undone.
        /// </summary>
        private void FrmViedo_Disposed(object sender, EventArgs e)
        {
            // Handlers are detached on Disposed, so a disposed form is no longer reached by
            // connection or presence events. The StatusRemoved handler is removed only while a
            // status is held.
            IMPPManager.Instance.Connection.OnConnectError -= _connection_OnConnectError;
            if (this.status != null)
            {
                this.status.StatusChanged -= this.StatusChangedHandler;
                com.vision.smack.status.StatusCachePool.GetInstance().StatusRemoved -= this.FrmVideo_StatusRemoved;
                this.status = null;
            }
        }

        /// <summary>
        /// Called only on the compere path of the media-connect handler, off the UI thread. The
        /// dictionary lookups run on the calling thread, and the media requests run inside Invoke.
        /// </summary>
        public void RenderRemoteAudioAndVideo(String roomJID, String othterJID)
        {
            try
            {
                MultiplayerAV.AVRoom.MultiplayerAVRoom room = MultiplayerAV.AVRoom.AVRoomManager.Instance.RoomDictionary[roomJID];
                // The key is the jid as it was passed in, so it has to match the form the room
                // uses for its members.
                MultiplayerAV.AVRoom.MemberInfo otherMemberInfo = room.MemberDictionary[othterJID];

                this.Invoke(new Action(() =>
                {
                    // Remote video is requested only for camera states 1 or 2 and is drawn into
                    // the big panel. Remote voice is requested only for mic state 1.
                    if (otherMemberInfo.Camera == 1 || otherMemberInfo.Camera == 2)
                    {
                        // The panel Handle is read on the UI thread inside Invoke. The remote
                        // picture is drawn into the large panel.
                        MultiplayerAV.Media.MediaWorker.Instance.RequestVideo(otherMemberInfo.VideoChannel, this.pnl_bigVideo.Handle);
                    }

                    if (otherMemberInfo.Mic == 1)
                    {
                        MultiplayerAV.Media.MediaWorker.Instance.RequestVoice(otherMemberInfo.VoiceChannel);
                    }
                }));
            }

            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// Called inside Invoke from the media-connect handler, so pnl_smallVideo.Handle is read on
        /// the UI thread.
        /// </summary>
        public void OpenLocalAudioAndVideo(String roomJID)
        {
            try
            {
                // The call timer starts here, once local media is opened, not when the window
                // loads.
                this.timer.Start(); // 计时器计时
                string fromJid = IMPPManager.Instance.UserInfo.Jid;
                // Looks up this user's own entry in the room. The fields set below are what the
                // connect handler then sends.
                MultiplayerAV.AVRoom.MemberInfo myMemberInfo = MultiplayerAV.AVRoom.AVRoomManager.Instance.RoomDictionary[roomJID].MemberDictionary[fromJid];
                // Stays 0 unless OpenCamera writes a channel through the ref argument.
                UInt32 videoChannel = 0;
                // The local camera preview is drawn into the small inset panel.
                IMPP.Client.MultiplayerAV.Media.MediaWorker.Instance.OpenCamera(this.pnl_smallVideo.Handle, ref videoChannel);

                UInt32 voiceChannel = 0;
                IMPP.Client.MultiplayerAV.Media.MediaWorker.Instance.OpenMic(ref voiceChannel);

                // Any selected device index of 0 or more is stored as 1. A negative index is kept
                // as it is, so a missing device stays negative.
                myMemberInfo.Camera = MultiplayerAV.Define.Define.Instance.SelectedDevice.VideoDevice > -1 ? 1 : MultiplayerAV.Define.Define.Instance.SelectedDevice.VideoDevice;
                // Worked example: VoiceDevice 0 or 3 gives Mic 1, and -1 gives Mic -1.
                myMemberInfo.Mic = MultiplayerAV.Define.Define.Instance.SelectedDevice.VoiceDevice > -1 ? 1 : MultiplayerAV.Define.Define.Instance.SelectedDevice.VoiceDevice;
                // Stored as "width,height", for example "640,480".
                myMemberInfo.Rate = MultiplayerAV.Define.Define.Instance.SelectedDevice.Width + "," + MultiplayerAV.Define.Define.Instance.SelectedDevice.Height;
                // The channels are stored last, once both devices have been opened.
                myMemberInfo.VideoChannel = videoChannel;
                myMemberInfo.VoiceChannel = voiceChannel;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// Public entry for callers on other threads. It repaints the small preview on the UI
        /// thread. Invalidate only queues the repaint.
        /// </summary>
        public void UpdateOtherVideo()
        {
            this.Invoke(new Action(() =>
            {
                this.pnl_smallVideo.Invalidate();
            }));
        }

        /// <summary>
        /// Callers go on to close the window after this returns.
        /// </summary>
        private void ShowErrorMessage()
        {
            // This can be called from the media thread, so the message box is shown on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBoxEx.Show("多人音视频媒体服务器连接失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
            else
            {
                MessageBoxEx.Show("多人音视频媒体服务器连接失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void FrmVideoChat_Resize(object sender, EventArgs e)
        {
            // No repaint is done while the window is minimized.
            if (this.WindowState != FormWindowState.Minimized)
            {
                // Queues a repaint of the remote video panel after a size change.
                this.pnl_bigVideo.Invalidate();
            }
        }

        #region 设置视频窗口位置

        /// <summary>
        /// Used to raise the volume pop-ups in the z-order. Callers ignore the return value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        #endregion 设置视频窗口位置

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only reaches base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Mic volume slider inside the mic pop-up. Its range is 0 to 255.
        /// </summary>
        private MediaSlider.MediaSlider mediaSlider1;
        /// <summary>
        /// Speaker volume slider inside the speaker pop-up. Its range is 0 to 255.
        /// </summary>
        private MediaSlider.MediaSlider mediaSlider2;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        /// <summary>
        /// Shows the call length. It starts at "00:00:00".
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The "挂断" hang-up button.
        /// </summary>
        private IMPP.UI.SkinControl.SkinButton skinButton1;
        /// <summary>
        /// Speaker icon on the bottom bar. Clicking it mutes, and hovering over it opens the
        /// speaker pop-up.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Mic icon on the bottom bar. Clicking it mutes, and hovering over it opens the mic
        /// pop-up.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Frame of the mic pop-up. It starts hidden.
        /// </summary>
        private IMPP.UI.SkinControl.SkinPanel spnl_mic_border;
        private IMPP.UI.SkinControl.SkinPanel spnl_mic;
        private System.Windows.Forms.PictureBox pic_Mic;
        /// <summary>
        /// Frame of the speaker pop-up. It starts hidden.
        /// </summary>
        private IMPP.UI.SkinControl.SkinPanel spnl_sound_border;
        private IMPP.UI.SkinControl.SkinPanel spnl_sound;
        private System.Windows.Forms.PictureBox pic_Sound;
        /// <summary>
        /// Fills the client area and shows the remote video. It also hosts pnl_smallVideo.
        /// </summary>
        private System.Windows.Forms.Panel pnl_bigVideo;
        /// <summary>
        /// Local camera preview, anchored to the bottom-right of the big panel.
        /// </summary>
        private System.Windows.Forms.Panel pnl_smallVideo;

        /// <summary>
        /// Only the components container is released here. Event subscriptions are removed in
        /// FrmViedo_Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler in this form, including Load, Resize,
        /// SysBottomClick and the "holdTop" system button that FrmVideoChat_SysBottomClick looks
        /// for by name.
        /// </summary>
        private void InitializeComponent()
        {
            IMPP.UI.CmSysButton cmSysButton1 = new IMPP.UI.CmSysButton();
            this.mediaSlider1 = new MediaSlider.MediaSlider();
            this.mediaSlider2 = new MediaSlider.MediaSlider();
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.skinButton1 = new IMPP.UI.SkinControl.SkinButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.spnl_mic_border = new IMPP.UI.SkinControl.SkinPanel();
            this.spnl_mic = new IMPP.UI.SkinControl.SkinPanel();
            this.pic_Mic = new System.Windows.Forms.PictureBox();
            this.spnl_sound_border = new IMPP.UI.SkinControl.SkinPanel();
            this.spnl_sound = new IMPP.UI.SkinControl.SkinPanel();
            this.pic_Sound = new System.Windows.Forms.PictureBox();
            this.pnl_bigVideo = new System.Windows.Forms.Panel();
            this.pnl_smallVideo = new System.Windows.Forms.Panel();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.spnl_mic_border.SuspendLayout();
            this.spnl_mic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Mic)).BeginInit();
            this.spnl_sound_border.SuspendLayout();
            this.spnl_sound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sound)).BeginInit();
            this.pnl_bigVideo.SuspendLayout();
            this.SuspendLayout();
            // 
            // mediaSlider1
            // 
            this.mediaSlider1.Animated = false;
            this.mediaSlider1.AnimationSize = 0.2F;
            this.mediaSlider1.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Fast;
            this.mediaSlider1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.mediaSlider1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.mediaSlider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(3)))));
            this.mediaSlider1.BackgroundImage = null;
            this.mediaSlider1.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mediaSlider1.ButtonBorderColor = System.Drawing.Color.Black;
            this.mediaSlider1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider1.ButtonCornerRadius = ((uint)(4u));
            this.mediaSlider1.ButtonSize = new System.Drawing.Size(14, 14);
            this.mediaSlider1.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Round;
            this.mediaSlider1.ContextMenuStrip = null;
            this.mediaSlider1.LargeChange = 10;
            this.mediaSlider1.Location = new System.Drawing.Point(0, 0);
            this.mediaSlider1.Margin = new System.Windows.Forms.Padding(0);
            this.mediaSlider1.Maximum = 255;
            this.mediaSlider1.Minimum = 0;
            this.mediaSlider1.Name = "mediaSlider1";
            this.mediaSlider1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.mediaSlider1.ShowButtonOnHover = false;
            this.mediaSlider1.Size = new System.Drawing.Size(24, 86);
            this.mediaSlider1.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.mediaSlider1.SmallChange = 5;
            this.mediaSlider1.SmoothScrolling = true;
            this.mediaSlider1.TabIndex = 1;
            this.mediaSlider1.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.mediaSlider1.TickType = MediaSlider.MediaSlider.TickMode.Standard;
            this.mediaSlider1.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider1.TrackDepth = 6;
            this.mediaSlider1.TrackFillColor = System.Drawing.Color.Transparent;
            this.mediaSlider1.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider1.TrackShadow = true;
            this.mediaSlider1.TrackShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider1.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
            this.mediaSlider1.Value = 0;
            this.mediaSlider1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mediaSlider1_MouseUp);
            // 
            // mediaSlider2
            // 
            this.mediaSlider2.Animated = false;
            this.mediaSlider2.AnimationSize = 0.2F;
            this.mediaSlider2.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Fast;
            this.mediaSlider2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.mediaSlider2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.mediaSlider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(3)))));
            this.mediaSlider2.BackgroundImage = null;
            this.mediaSlider2.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mediaSlider2.ButtonBorderColor = System.Drawing.Color.Black;
            this.mediaSlider2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider2.ButtonCornerRadius = ((uint)(4u));
            this.mediaSlider2.ButtonSize = new System.Drawing.Size(14, 14);
            this.mediaSlider2.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Round;
            this.mediaSlider2.ContextMenuStrip = null;
            this.mediaSlider2.LargeChange = 10;
            this.mediaSlider2.Location = new System.Drawing.Point(0, 0);
            this.mediaSlider2.Margin = new System.Windows.Forms.Padding(0);
            this.mediaSlider2.Maximum = 255;
            this.mediaSlider2.Minimum = 0;
            this.mediaSlider2.Name = "mediaSlider2";
            this.mediaSlider2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.mediaSlider2.ShowButtonOnHover = false;
            this.mediaSlider2.Size = new System.Drawing.Size(24, 86);
            this.mediaSlider2.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.mediaSlider2.SmallChange = 5;
            this.mediaSlider2.SmoothScrolling = true;
            this.mediaSlider2.TabIndex = 2;
            this.mediaSlider2.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.mediaSlider2.TickType = MediaSlider.MediaSlider.TickMode.Standard;
            this.mediaSlider2.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider2.TrackDepth = 6;
            this.mediaSlider2.TrackFillColor = System.Drawing.Color.Transparent;
            this.mediaSlider2.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider2.TrackShadow = true;
            this.mediaSlider2.TrackShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(193)))), ((int)(((byte)(239)))));
            this.mediaSlider2.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
            this.mediaSlider2.Value = 0;
            this.mediaSlider2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mediaSlider2_MouseUp);
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(18)))));
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel1.Controls.Add(this.label1);
            this.skinPanel1.Controls.Add(this.skinButton1);
            this.skinPanel1.Controls.Add(this.pictureBox2);
            this.skinPanel1.Controls.Add(this.pictureBox1);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 384);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(489, 36);
            this.skinPanel1.TabIndex = 3;
            this.skinPanel1.MouseEnter += new System.EventHandler(this.Other_MouseEnter);
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(328, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 7;
            this.label1.Text = "00:00:00";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // skinButton1
            // 
            this.skinButton1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.skinButton1.BackColor = System.Drawing.Color.Transparent;
            this.skinButton1.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.SingleImage;
            this.skinButton1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_button_down");
            this.skinButton1.DrawNarrowImage = null;
            this.skinButton1.DrawNarrowText = null;
            this.skinButton1.DrawRightCircle = false;
            this.skinButton1.DrawRightCircleText = null;
            this.skinButton1.DrawType = IMPP.UI.SkinControl.DrawStyle.ActualSize;
            this.skinButton1.EnableMouse = null;
            this.skinButton1.ForeColor = System.Drawing.Color.White;
            this.skinButton1.IsShowToolText = false;
            this.skinButton1.IsToolText = null;
            this.skinButton1.Location = new System.Drawing.Point(421, 5);
            this.skinButton1.MouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_button_hover");
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_button_normal");
            this.skinButton1.Size = new System.Drawing.Size(63, 26);
            this.skinButton1.TabIndex = 6;
            this.skinButton1.Text = "挂断";
            this.skinButton1.UseCompatibleTextRendering = true;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pictureBox2.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_sound");
            this.pictureBox2.Location = new System.Drawing.Point(62, 11);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(17, 14);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pic_Sound_Click);
            this.pictureBox2.MouseEnter += new System.EventHandler(this.pictureBox2_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_mic");
            this.pictureBox1.Location = new System.Drawing.Point(22, 8);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(11, 19);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pic_Mic_Click);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // spnl_mic_border
            // 
            this.spnl_mic_border.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.spnl_mic_border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(58)))), ((int)(((byte)(59)))));
            this.spnl_mic_border.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_mic_border.Controls.Add(this.spnl_mic);
            this.spnl_mic_border.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_mic_border.DownBack = null;
            this.spnl_mic_border.Location = new System.Drawing.Point(14, 305);
            this.spnl_mic_border.MouseBack = null;
            this.spnl_mic_border.Name = "spnl_mic_border";
            this.spnl_mic_border.NormlBack = null;
            this.spnl_mic_border.Padding = new System.Windows.Forms.Padding(1);
            this.spnl_mic_border.Size = new System.Drawing.Size(26, 109);
            this.spnl_mic_border.TabIndex = 4;
            this.spnl_mic_border.Visible = false;
            // 
            // spnl_mic
            // 
            this.spnl_mic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(3)))));
            this.spnl_mic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_mic.Controls.Add(this.pic_Mic);
            this.spnl_mic.Controls.Add(this.mediaSlider1);
            this.spnl_mic.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_mic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spnl_mic.DownBack = null;
            this.spnl_mic.Location = new System.Drawing.Point(1, 1);
            this.spnl_mic.MouseBack = null;
            this.spnl_mic.Name = "spnl_mic";
            this.spnl_mic.NormlBack = null;
            this.spnl_mic.Size = new System.Drawing.Size(24, 107);
            this.spnl_mic.TabIndex = 0;
            // 
            // pic_Mic
            // 
            this.pic_Mic.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_mic");
            this.pic_Mic.Location = new System.Drawing.Point(7, 86);
            this.pic_Mic.Margin = new System.Windows.Forms.Padding(0);
            this.pic_Mic.Name = "pic_Mic";
            this.pic_Mic.Size = new System.Drawing.Size(11, 19);
            this.pic_Mic.TabIndex = 5;
            this.pic_Mic.TabStop = false;
            this.pic_Mic.Click += new System.EventHandler(this.pic_Mic_Click);
            // 
            // spnl_sound_border
            // 
            this.spnl_sound_border.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.spnl_sound_border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(58)))), ((int)(((byte)(59)))));
            this.spnl_sound_border.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_sound_border.Controls.Add(this.spnl_sound);
            this.spnl_sound_border.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_sound_border.DownBack = null;
            this.spnl_sound_border.Location = new System.Drawing.Point(57, 305);
            this.spnl_sound_border.MouseBack = null;
            this.spnl_sound_border.Name = "spnl_sound_border";
            this.spnl_sound_border.NormlBack = null;
            this.spnl_sound_border.Padding = new System.Windows.Forms.Padding(1);
            this.spnl_sound_border.Size = new System.Drawing.Size(26, 109);
            this.spnl_sound_border.TabIndex = 5;
            this.spnl_sound_border.Visible = false;
            // 
            // spnl_sound
            // 
            this.spnl_sound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(3)))));
            this.spnl_sound.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.spnl_sound.Controls.Add(this.pic_Sound);
            this.spnl_sound.Controls.Add(this.mediaSlider2);
            this.spnl_sound.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.spnl_sound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spnl_sound.DownBack = null;
            this.spnl_sound.Location = new System.Drawing.Point(1, 1);
            this.spnl_sound.MouseBack = null;
            this.spnl_sound.Name = "spnl_sound";
            this.spnl_sound.NormlBack = null;
            this.spnl_sound.Size = new System.Drawing.Size(24, 107);
            this.spnl_sound.TabIndex = 0;
            // 
            // pic_Sound
            // 
            this.pic_Sound.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_sound");
            this.pic_Sound.Location = new System.Drawing.Point(4, 89);
            this.pic_Sound.Margin = new System.Windows.Forms.Padding(0);
            this.pic_Sound.Name = "pic_Sound";
            this.pic_Sound.Size = new System.Drawing.Size(17, 14);
            this.pic_Sound.TabIndex = 6;
            this.pic_Sound.TabStop = false;
            this.pic_Sound.Click += new System.EventHandler(this.pic_Sound_Click);
            // 
            // pnl_bigVideo
            // 
            this.pnl_bigVideo.Controls.Add(this.pnl_smallVideo);
            this.pnl_bigVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_bigVideo.Location = new System.Drawing.Point(0, 30);
            this.pnl_bigVideo.Name = "pnl_bigVideo";
            this.pnl_bigVideo.Size = new System.Drawing.Size(489, 390);
            this.pnl_bigVideo.TabIndex = 6;
            this.pnl_bigVideo.MouseEnter += new System.EventHandler(this.Other_MouseEnter);
            // 
            // pnl_smallVideo
            // 
            this.pnl_smallVideo.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.pnl_smallVideo.Location = new System.Drawing.Point(345, 239);
            this.pnl_smallVideo.Name = "pnl_smallVideo";
            this.pnl_smallVideo.Size = new System.Drawing.Size(140, 110);
            this.pnl_smallVideo.TabIndex = 0;
            // 
            // FrmVideoChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(489, 420);
            this.CloseDownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_close_down");
            this.CloseMouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_close_hover");
            this.CloseNormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_close_normal");
            this.Controls.Add(this.spnl_mic_border);
            this.Controls.Add(this.spnl_sound_border);
            this.Controls.Add(this.skinPanel1);
            this.Controls.Add(this.pnl_bigVideo);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaxDownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_max_down");
            this.MaxMouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_max_hover");
            this.MaxNormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_max_normal");
            this.MiniDownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_min_down");
            this.MiniMouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_min_hover");
            this.MinimumSize = new System.Drawing.Size(310, 295);
            this.MiniNormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_min_normal");
            this.Name = "FrmVideoChat";
            this.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.RestoreDownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_max_down");
            this.RestoreMouseBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_max_hover");
            this.RestoreNormlBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_max_normal");
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            cmSysButton1.Bounds = new System.Drawing.Rectangle(369, 0, 30, 30);
            cmSysButton1.BoxState = IMPP.UI.ControlBoxState.Normal;
            cmSysButton1.Location = new System.Drawing.Point(369, 0);
            cmSysButton1.Name = "holdTop";
            cmSysButton1.OwnerForm = this;
            cmSysButton1.SysButtonDown = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_before_down");
            cmSysButton1.SysButtonMouse = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_before_hover");
            cmSysButton1.SysButtonNorml = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("videochat_before_normal");
            cmSysButton1.ToolTip = "窗口未在最前";
            this.SysButtonItems.AddRange(new IMPP.UI.CmSysButton[] {
            cmSysButton1});
            this.Text = "视频通话";
            this.SysBottomClick += new IMPP.UI.CCSkinMain.SysBottomEventHandler(this.FrmVideoChat_SysBottomClick);
            this.Load += new EventHandler(this.FrmVideoChat_Load);
            this.MouseEnter += new EventHandler(this.Other_MouseEnter);
            this.Resize += new EventHandler(this.FrmVideoChat_Resize);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.spnl_mic_border.ResumeLayout(false);
            this.spnl_mic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Mic)).EndInit();
            this.spnl_sound_border.ResumeLayout(false);
            this.spnl_sound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sound)).EndInit();
            this.pnl_bigVideo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
