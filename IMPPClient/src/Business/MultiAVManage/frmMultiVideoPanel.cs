/*
 * Runs part of the multi-person audio/video window. It connects the media worker on load and
 * closes the panel if the connection fails or drops. It passes media success and error callbacks
 * to the UI thread. It handles the mic, desktop-share and camera buttons. Each button click looks
 * up the joined room in AVRoomManager, switches the local device through the media worker, builds
 * or updates our own MemberInfo and sends a request to the room. The button icons and volume
 * sliders are chosen from shared flags: _isMicClosed, _isVideoClosed, _isShareDeskClosed, the
 * device-detected flags and the banned flags. Each click handler flips its flag last.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using Define = IMPP.Client.MultiplayerAV.Define;
using Media = IMPP.Client.MultiplayerAV.Media;

#endregion

namespace IMPP.Client.Business.MultiAVManage
{
    public partial class frmMultiVideoPanel : CCSkinMain
    {
        private IMPP.Client.Forms.frmChatBase _parentForm;
        private com.vision.smack.muc.ChatRoom _chatRoom;
        private Panel pnlVideo;
        private Panel pnlBtn;
        private Panel pnlChannel3;
        private Panel pnlChannel2;
        private Panel pnlChannel1;
        private Panel pnlChannel5;
        private Panel pnlChannel4;
        private Panel pnlOtherChannel;
        private Panel pnlMain;
        private Panel pnlMemberList;
        private Panel pnlFlowLayOut;
        private PictureBox pictDivingLine;
        private Label labMembCount;
        private SkinPictureBox skinPicMax;
        private SkinPictureBox skinPicMainChannelMax;
        private SkinPictureBox skinPicMic;
        private SkinPictureBox skinShareDesk;
        private SkinTrackBar trackMic;
        private SkinPictureBox skinPicVideo;
        private SkinButton btnHangup;
        private SkinButton btnRelease;
        private SkinButton btnInvite;
        private SkinButton btnLogin;
        private SkinPictureBox skinPicVoice;
        private SkinTrackBar trackVoice;
        private PictureBox picMembListArrow;
        private SkinPictureBox skinPicLoading;
        private SkinPictureBox skinPicPnl1Loading;
        private SkinPictureBox skinPicPnl2Loading;
        private SkinPictureBox skinPicPnl3Loading;
        private SkinPictureBox skinPicPnl4Loading;
        private SkinPictureBox skinPicPnl5Loading;
        private SkinLabel skinLabTimer;
        private Panel pnlDeskHint1;
        private Label lblDeskHint1;
        private Panel pnlDeskHint2;
        private Label lblDeskHint2;
        private Panel pnlDeskHint3;
        private Label lblDeskHint3;
        private Panel pnlDeskHint4;
        private Label lblDeskHint4;
        private Panel pnlDeskHint5;
        private Label lblDeskHint5;
        private Label lblNameHint1;
        private Label lblNameHint2;
        private Label lblNameHint3;
        private Label lblNameHint4;
        private Label lblNameHint5;
        private Panel pnlHide;

        /// <summary>
        /// Media connection used here for Connect and IsConnect and to open and close the local
        /// mic, camera and desk share. Volume calls go through Media.MediaWorker.Instance instead.
        /// </summary>
        private Media.MediaWorker _mediaWorker;
        private Control _videoPanelParent;

        private float _videoPanelRate;

        /// <summary>
        ///     主屏播放比例
        /// </summary>
        private float _mainScrceenRate;

        /// <summary>
        ///     小屏播放比例(除主屏以外)
        /// </summary>
        private float _subScreenRate;
        /// <summary>
        ///     小区域占当前区域的比例
        /// </summary>
        private float _subAreaRate;

        private bool _multiAVMainChannelMaximized;
        /// <summary>
        /// Backing fields for BannedVideo and IsSignIn. Both start false.
        /// </summary>
        private bool _bannedVideo = false;
        private bool _isSignIn = false;

        /// <summary>
        /// Setting true hides the login button. Setting false only stores the flag and does not
        /// show the button again.
        /// </summary>
        public bool IsSignIn
        {
            get { return _isSignIn; }
            set
            {
                if (value)
                {
                    btnLogin.Visible = false;
                }
                _isSignIn = value;
            }
        }

        /// <summary>
        /// Swaps the camera and desk-share icons. A ban shows the banned images. After a ban is
        /// lifted, a closed camera with no detected device shows the disabled icon. Every other
        /// case shows the closed-normal camera icon, and desk share always returns to its closed
        /// icon.
        /// </summary>
        public bool BannedVideo
        {
            get { return _bannedVideo; }
            set
            {
                if (value)
                {
                    skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_banned");
                    skinShareDesk.Image = ResManager<Image>.Resource("share_desk_banned_normal");
                }
                else
                {
                    if (_isVideoClosed)
                    {
                        if (!_isVideoEnable)
                        {
                            skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_disable");
                        }
                        else
                        {
                            skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
                        }
                    }
                    else
                    {
                        skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
                    }
                    skinShareDesk.Image = ResManager<Image>.Resource("share_desk_closed_normal");
                }
                // The flag is stored after the icons change, so the getter still returns the old
                // value while the setter runs.
                _bannedVideo = value;
            }
        }

        private bool _bannedSpeak = false;

        /// <summary>
        /// A ban hides, greys and disables the mic volume slider. Lifting the ban rebuilds the mic
        /// icon and slider from _isMicClosed and _isMicEnable.
        /// </summary>
        public bool BannedSpeak
        {
            get { return _bannedSpeak; }
            set
            {
                if (value)
                {
                    skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_banned");
                    trackMic.Visible = false;
                    trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                    trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                    trackMic.Enabled = false;
                }
                else
                {
                    if (_isMicClosed)
                    {
                        if (!_isMicEnable)
                        {
                            skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_disable");
                        }
                        else
                        {
                            skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_normal");
                        }
                        trackMic.Visible = false;
                        trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                        trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                        trackMic.Enabled = false;
                    }
                    else
                    {
                        // When the mic is open, the slider is re-enabled but its visibility is not
                        // changed here. It appears later on hover through the mouse handlers.
                        skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_normal");
                        trackMic.Track = ResManager<Image>.Resource("audiochat_track");
                        trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                        trackMic.Enabled = true;
                    }
                }
                _bannedSpeak = value;
            }
        }

        #region 窗口模式

        /// <summary>
        /// Win32 ShowWindow import. Its nCmdShow argument takes SW_SHOW (5) or SW_HIDE (0),
        /// declared below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern int ShowWindow(int hwnd, int nCmdShow);

        private const int SW_SHOW = 5;
        private const int SW_HIDE = 0;
        /// <summary>
        /// FullScreen exposes this flag read-only.
        /// </summary>
        private bool _fullScreen = false;

        public bool FullScreen
        {
            get { return _fullScreen; }
        }
        #endregion

        /// <summary>
        /// True while the local mic is off. skinPicMic_MouseClick flips it only after the device
        /// change and room request have been issued.
        /// </summary>
        private bool _isMicClosed;
        private bool _isVoiceClosed = false;
        /// <summary>
        /// Whether a mic or camera was detected. While false, clicks show a "no device" warning and
        /// the press and hover handlers leave the icon unchanged.
        /// </summary>
        private bool _isMicEnable = false;
        private bool _isVideoEnable = false;
        private bool _isMembListClosed = false;
        /// <summary>
        /// Hit areas in pnlBtn client coordinates. pnlBtn_MouseMove shows a volume slider only
        /// while the pointer is inside its rectangle.
        /// </summary>
        private Rectangle _rcMic;
        private Rectangle _rcVoice;
        /// <summary>
        /// Horizontal shift subtracted from the icon's X when a slider is placed above its icon.
        /// </summary>
        private int _micOffsetX = 0;
        private int _voiceOffsetX = 0;
        private FlowLayoutPanel _flowLayoutPnlMemb;
        private ScrollBarHelper _scrollBarHelper;
        public const string FrmName = "多人视频";
        private uint _count;
        private System.Timers.Timer _timer;
        private IMPP.UI.SkinControl.SkinToolStrip toolStrip;
        private UCMultiAVManage ucMultiAVManage1;

        /// <summary>
        /// On failure the panel closes. On success the saved mic and speaker volumes from settings
        /// are pushed to the media engine and mirrored in both sliders. Any exception is logged and
        /// swallowed, which leaves the sliders at their previous values.
        /// </summary>
        private void _mediaWorker_OnMeidaConnect(bool success)
        {
            if (!success)
            {
                ClosePanel();
                return;
            }
            try
            {
                int micValue = ConfigSystemManager.GetSettingsInstance.MicVolume;
                int speakerValue = ConfigSystemManager.GetSettingsInstance.SpeakerVolume;
                Media.MediaWorker.Instance.SetMicValue(micValue);
                Media.MediaWorker.Instance.SetSpeakerValue(speakerValue);
                trackMic.Value = micValue;
                trackVoice.Value = speakerValue;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Losing the media connection closes the whole panel.
        /// </summary>
        private void _mediaWorker_OnMeidaDisconnect()
        {
            ClosePanel();
        }

        /// <summary>
        /// Media events can arrive off the UI thread, so MediaCallBackSuccess is queued with
        /// BeginInvoke when needed. Because BeginInvoke returns at once, _dataMutex covers only the
        /// queuing in that case. On the UI thread the mutex is held across the direct call.
        /// </summary>
        private void _mediaWorker_OnMediaEventSuccess(MediaEvent eventEnum, uint data)
        {
            _dataMutex.WaitOne();
            if (InvokeRequired)
            {
                BeginInvoke((Action) (() => { MediaCallBackSuccess(eventEnum, data); }));
            }
            else
            {
                MediaCallBackSuccess(eventEnum, data);
            }
            _dataMutex.ReleaseMutex();
        }

        /// <summary>
        /// Same marshalling as the success handler, but for MediaCallBackError.
        /// </summary>
        private void _mediaWorker_OnMediaEventError(MediaEvent eventEnum, uint data)
        {
            _dataMutex.WaitOne();
            if (InvokeRequired)
            {
                BeginInvoke((Action) (() => { MediaCallBackError(eventEnum, data); }));
            }
            else
            {
                MediaCallBackError(eventEnum, data);
            }
            _dataMutex.ReleaseMutex();
        }

        /// <summary>
        /// Connects only if the worker is not already connected. It uses the configured AV server
        /// IP and a port parsed with UInt32.Parse, which throws on a non-numeric port. A failed
        /// Connect closes the panel at once.
        /// </summary>
        private void frmMultiVideoPanel_Load(object sender, EventArgs e)
        {
            if (!_mediaWorker.IsConnect)
            {
                if (!_mediaWorker.Connect(Config.ServerInfo.MultiAVServer.IP,
                    UInt32.Parse(Config.ServerInfo.MultiAVServer.Port)))
                {
                    ClosePanel();
                    return;
                }
            }
        }

        /// <summary>
        /// Toggles the local mic. Only a left click acts. When speaking is banned the click is
        /// ignored silently, and when no mic was detected it shows a warning.
        /// </summary>
        private void skinPicMic_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (BannedSpeak)
            {
                return;
            }
            if (!_isMicEnable)
            {
                MessageBoxEx.Show("未检测到麦克设备！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Both indexers throw KeyNotFoundException if the joined room or our own JID is
            // missing from the dictionaries.
            var room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            var ourselves = room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
            // Mic currently on, so turn it off.
            if (!_isMicClosed)
            {
                //如果存在麦克通路
                if (Define.Define.Instance.LocalComputer.VoiceChannel > 0)
                {
                    // A voice channel of 0 means no audio path exists, so there is nothing to
                    // close.
                    _mediaWorker.CloseMic(Define.Define.Instance.LocalComputer.VoiceChannel);
                }
                // Clearing Mic and VoiceChannel on our member entry is what the audioStart request
                // below reports to the room.
                ourselves.Mic = 0;
                ourselves.VoiceChannel = 0;
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_hover");
                trackMic.Visible = false;
                trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
                trackMic.Enabled = false;
            }
            else
            {
                // OpenMic fills id by reference. On failure the method returns before the toggle,
                // so _isMicClosed stays true and the icon is unchanged.
                uint id = 0;
                if (!_mediaWorker.OpenMic(ref id))
                {
                    MessageBoxEx.Show("麦克设备开启失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ourselves.Mic = 1;
                // The channel stored comes from LocalComputer.VoiceChannel, not from the id
                // returned by OpenMic.
                ourselves.VoiceChannel = Define.Define.Instance.LocalComputer.VoiceChannel;
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_hover");
                trackMic.Visible = true;
                trackMic.Track = ResManager<Image>.Resource("audiochat_track");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackMic.Enabled = true;
            }
            // The same "audioStart" request is sent for both opening and closing. The Mic and
            // VoiceChannel values on our member entry tell the two apart.
            AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, ourselves, "audioStart");
            // Flipped last so that every step above reads the state from before the click.
            _isMicClosed = !_isMicClosed;
        }

        /// <summary>
        /// Shows the pressed icon that matches the current mic state. When banned or with no
        /// device, the icon is left alone.
        /// </summary>
        private void skinPicMic_MouseDown(object sender, MouseEventArgs e)
        {
            if (BannedSpeak)
            {
                return;
            }
            if (!_isMicEnable)
            {
                return;
            }
            if (_isMicClosed)
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_down");
            }
            else
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_down");
            }
        }

        /// <summary>
        /// Restores the hover icon after a press. A click also sets the hover icon for the new
        /// state.
        /// </summary>
        private void skinPicMic_MouseUp(object sender, MouseEventArgs e)
        {
            if (BannedSpeak)
            {
                return;
            }
            if (!_isMicEnable)
            {
                return;
            }
            if (_isMicClosed)
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_hover");
            }
            else
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_hover");
            }
        }

        /// <summary>
        /// With the mic on, hovering places the volume slider just above the icon and shows it. Its
        /// position is X = icon X − _micOffsetX and Y = icon Y + pnlBtn Y − slider height. For
        /// example, an icon at (40, 8), pnlBtn at Y 300 and a slider height of 90 give (40 −
        /// offset, 218).
        /// </summary>
        private void skinPicMic_MouseEnter(object sender, EventArgs e)
        {
            if (BannedSpeak)
            {
                return;
            }
            if (!_isMicEnable)
            {
                return;
            }
            if (!_isMicClosed)
            {
                trackMic.Location = new Point(skinPicMic.Location.X - _micOffsetX,
                    skinPicMic.Location.Y + pnlBtn.Location.Y - trackMic.Height);
                trackMic.Visible = true;
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_hover");
            }
            else
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_hover");
            }
        }

        /// <summary>
        /// Returns the icon to its normal look for the current state. The slider is not hidden
        /// here; pnlBtn_MouseMove and trackMic_MouseLeave hide it.
        /// </summary>
        private void skinPicMic_MouseLeave(object sender, EventArgs e)
        {
            if (BannedSpeak)
            {
                return;
            }
            if (!_isMicEnable)
            {
                return;
            }
            if (!_isMicClosed)
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_normal");
            }
            else
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_normal");
            }
        }

        /// <summary>
        /// The volume is applied only when the mouse is released, not while dragging. Errors from
        /// the media engine are logged and ignored.
        /// </summary>
        private void trackMic_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Media.MediaWorker.Instance.SetMicValue(trackMic.Value);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Keeps the slider visible while the pointer is over it, and hides it when the pointer
        /// leaves.
        /// </summary>
        private void trackMic_MouseEnter(object sender, EventArgs e)
        {
            trackMic.Visible = true;
        }

        private void trackMic_MouseLeave(object sender, EventArgs e)
        {
            trackMic.Visible = false;
        }

        /// <summary>
        /// Hides both sliders on resize because their positions were computed from control
        /// locations taken before the resize.
        /// </summary>
        private void pnlMain_Resize(object sender, EventArgs e)
        {
            trackMic.Visible = false;
            trackVoice.Visible = false;
        }

        /// <summary>
        /// e.X and e.Y are pnlBtn client coordinates, the same space as _rcMic and _rcVoice.
        /// </summary>
        private void pnlBtn_MouseMove(object sender, MouseEventArgs e)
        {
            if (_rcMic.Contains(e.X, e.Y))
            {
                trackMic.Visible = true;
            }
            else
            {
                trackMic.Visible = false;
            }
            if (_rcVoice.Contains(e.X, e.Y))
            {
                trackVoice.Visible = true;
            }
            else
            {
                trackVoice.Visible = false;
            }
        }

        /// <summary>
        /// Starts or stops desktop sharing. Only a left click acts, and a click while video is
        /// banned is ignored.
        /// </summary>
        private void skinShareDesk_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (BannedVideo)
            {
                return;
            }
            var room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            // _isShareDeskClosed being true means this click starts sharing.
            if (_isShareDeskClosed)
            {
                // If the camera is on, the user must agree to switch from camera to desk share.
                // Answering No returns without changing any flag.
                if (!_isVideoClosed)
                {
                    DialogResult dr = MessageBoxEx.Show("是否关闭摄像头，开启共享桌面？", "信息提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes)
                    {
                        return;
                    }
                    if (dr == DialogResult.Yes)
                    {
                        // TryToOpenDeskShare returns the new channel id, and 0 means failure. On
                        // success the room is told about the video change with Camera = 2, the new
                        // channel and the primary screen size as "width,height". That size comes
                        // from the WPF SystemParameters values, which are in device-independent
                        // units.
                        uint id = TryToOpenDeskShare();
                        if (id > 0)
                        {
                            var room1 = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                            var ourselves = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                            ourselves.Camera = 2;
                            ourselves.VideoChannel = id;
                            ourselves.Rate = System.Windows.SystemParameters.PrimaryScreenWidth + ","
                                             + System.Windows.SystemParameters.PrimaryScreenHeight;
                            AVRoomManager.Instance.SendVideoChangeRequest(AVRoomManager.Instance.JoinRoomID, room1.ChatRoomJID,
                                ourselves, "videoChange",false);
                        }
                        else
                        {
                            MessageBoxEx.Show("开启共享桌面失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // This return skips the toggle at the end of the method, so
                        // _isShareDeskClosed is not flipped on the switch path.
                        return;
                    }
                }
                if (AVRoomManager.Instance.RoomDictionary.ContainsKey(AVRoomManager.Instance.JoinRoomID))
                {
                    // Counts members whose Camera is Camera or DeskTop. Five or more means no free
                    // video channel is left; for example, four cameras and one desk share already
                    // block a new share.
                    if (room.MemberDictionary.Values.Where(x => x.Camera == (int) VideoMode.Camera ||
                                                                x.Camera == (int) VideoMode.DeskTop).Count() >= 5)
                    {
                        MessageBoxEx.Show("暂无闲置视频通路，请等待！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Asks the room to open a desk share, then reserves a free video panel.
                    // GetFreeVideoPanel leaves newIndex at -1 when none is free, and the loading
                    // indicator is shown only for a valid index.
                    AVRoomManager.Instance.OpenDeskShareRequest(AVRoomManager.Instance.JoinRoomID, room.ChatRoomJID);
                    int newIndex = -1;
                    GetFreeVideoPanel(ref newIndex);
                    if (newIndex >= 0 && _channelPnlLoadingList.Count > newIndex)
                    {
                        _channelPnlLoadingList[newIndex].Visible = true;
                    }
                    skinShareDesk.Image = ResManager<Image>.Resource("share_desk_normal");
                }
            }
            else
            {
                // Stopping the share. Under _lock, the panel mapped to our desk channel is reset
                // to the camera placeholder, its desk and name hints are hidden and its mapping is
                // removed.
                lock (_lock)
                {
                    if (_channelDictionary.ContainsKey(Define.Define.Instance.LocalComputer.DeskChannel))
                    {
                        var channelPanel = _channelDictionary[Define.Define.Instance.LocalComputer.DeskChannel];
                        channelPanel.BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
                        channelPanel.Refresh();
                        SetDeskPnlVisible(channelPanel, false);
                        SetLblNameHintVisible(channelPanel, 0, false, false);
                        _channelDictionary.Remove(Define.Define.Instance.LocalComputer.DeskChannel);
                    }
                }
                _mediaWorker.CloseDeskShare(Define.Define.Instance.LocalComputer.DeskChannel);
                // Marking video closed as well means a later camera click takes the plain open
                // path without the switch prompt, because the share flag is flipped to closed
                // below.
                _isVideoClosed = true;
                var ourselves = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                ourselves.Camera = (int) VideoMode.None;
                // Reports Camera = None to the room with a "deskStart" request.
                AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, ourselves, "deskStart");
                skinShareDesk.Image = ResManager<Image>.Resource("share_desk_closed_normal");
            }
            // Flipped last, and reached only when the switch-confirmation path did not return
            // early.
            _isShareDeskClosed = !_isShareDeskClosed;
        }

        /// <summary>
        /// Starts or stops the camera. It mirrors the desk-share handler, and it also warns when no
        /// camera was detected.
        /// </summary>
        private void skinPicVideo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (BannedVideo)
            {
                return;
            }
            if (!_isVideoEnable)
            {
                MessageBoxEx.Show("未检测到摄像设备！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            if (_isVideoClosed)
            {
                // If desk sharing is on, the user must agree to switch to the camera. Answering No
                // leaves every flag unchanged.
                if (!_isShareDeskClosed)
                {
                    DialogResult dr = MessageBoxEx.Show("是否关闭共享桌面，开启摄像头？", "信息提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes)
                    {
                        return;
                    }
                    if (dr == DialogResult.Yes)
                    {
                        // TryToOpenCamera returns the channel id, and 0 means failure. Rate is the
                        // selected device's "width,height", and the last argument passed is true,
                        // whereas the desk-share path passes false.
                        uint id = TryToOpenCamera();
                        if (id > 0)
                        {
                            var room1 = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                            var ourselves = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                            ourselves.Camera = (int) VideoMode.Camera;
                            ourselves.VideoChannel = id;
                            ourselves.Rate = Define.Define.Instance.SelectedDevice.Width + ","
                                             + Define.Define.Instance.SelectedDevice.Height;
                            AVRoomManager.Instance.SendVideoChangeRequest(AVRoomManager.Instance.JoinRoomID, room1.ChatRoomJID,
                                ourselves, "videoChange",true);
                        }
                        else
                        {
                            MessageBoxEx.Show("开启摄像头失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // Returning here skips the toggle at the end, so _isVideoClosed is not
                        // flipped on the switch path.
                        return;
                    }
                }
                if (AVRoomManager.Instance.RoomDictionary.ContainsKey(AVRoomManager.Instance.JoinRoomID))
                {
                    // The same five-channel limit as desk sharing applies.
                    if (room.MemberDictionary.Values.Where(x => x.Camera == (int) VideoMode.Camera ||
                                                                x.Camera == (int) VideoMode.DeskTop).Count() >= 5)
                    {
                        MessageBoxEx.Show("暂无闲置视频通路，请等待！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Sends the open request, reserves a free panel and shows its loading
                    // indicator when newIndex is valid. The icon ends as opened-normal.
                    AVRoomManager.Instance.OpenCameraRequest(AVRoomManager.Instance.JoinRoomID, room.ChatRoomJID);
                    int newIndex = -1;
                    GetFreeVideoPanel(ref newIndex);
                    skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_hover");
                    if (newIndex >= 0 && _channelPnlLoadingList.Count > newIndex)
                    {
                        _channelPnlLoadingList[newIndex].Visible = true;
                    }
                    skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_normal");
                }
            }
            else
            {
                // Stopping the camera. Under _lock, the panel mapped to our video channel is reset
                // to the placeholder, its name hint is hidden and its mapping is removed before
                // the camera is closed.
                lock (_lock)
                {
                    if (_channelDictionary.ContainsKey(Define.Define.Instance.LocalComputer.VideoChannel))
                    {
                        var channelPanel = _channelDictionary[Define.Define.Instance.LocalComputer.VideoChannel];
                        channelPanel.BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
                        channelPanel.Refresh();
                        SetLblNameHintVisible(channelPanel, 0, false, false);
                        _channelDictionary.Remove(Define.Define.Instance.LocalComputer.VideoChannel);
                    }
                }
                _mediaWorker.CloseCamera(Define.Define.Instance.LocalComputer.VideoChannel);
                var ourselves = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                ourselves.Camera = (int) VideoMode.None;
                // Reports Camera = None to the room with a "videoStart" request.
                AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, ourselves, "videoStart");
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
            }
            // Flipped last, and reached only when the switch path did not return early.
            _isVideoClosed = !_isVideoClosed;
        }

        /// <summary>
        /// Shows the pressed camera icon that matches the current state. When video is banned or no
        /// camera was detected, the icon is left alone.
        /// </summary>
        private void skinPicVideo_MouseDown(object sender, MouseEventArgs e)
        {
            if (BannedVideo)
            {
                return;
            }
            if (!_isVideoEnable)
            {
                return;
            }
            if (!_isVideoClosed)
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_down");
            }
            else
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_down");
            }
        }
    }
}
