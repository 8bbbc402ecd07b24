/*
 * Hosts one chat room's multi-party audio/video session: the constructor wires the media engine
 * and reads the user's room flags, and the methods map media channel IDs to on-screen video
 * panels. _channelDictionary, keyed by channel ID and guarded by _lock, is the shared state:
 * OpenCameraDevice, OpenDeskShare and RequestVideoChannel claim a free panel and add an entry,
 * RefuseVideoChannel removes one, and ChangeVideoChannel moves a panel to a new ID. JoinInChatRoom
 * drives a join: it waits briefly for the media connection, opens camera and mic by role and
 * rights, reports the channels through SendChannelChangeRequest and then fills the member list.
 * Dispose undoes the constructor's event wiring and stops the timer.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Forms;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

#endregion 

namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    ///     groupchat视屏聊天界面
    /// </summary>
    public partial class frmMultiVideoPanel : CCSkinMain
    {
        //是否共享桌面被关闭
        private bool _isShareDeskClosed = true;

        //是否摄像被关闭
        private bool _isVideoClosed = true;
        private readonly Mutex _dataMutex = new Mutex();

        /// <summary>
        /// Maps each media channel ID to the panel whose window handle renders it; a panel appears
        /// under at most one ID at a time, and every read or write goes through _lock because media
        /// callbacks can arrive off the UI thread.
        /// </summary>
        private readonly Dictionary<uint, Panel> _channelDictionary =
            new Dictionary<uint, Panel>();

        /// <summary>
        /// Replaced in the constructor by the logged-in user's info; JID comparisons throughout the
        /// methods below use this value.
        /// </summary>
        private readonly UserInfo _myInfo = new UserInfo();
        private readonly object _lock = new object();

        private readonly List<Panel> _channelPnlList = new List<Panel>();
        /// <summary>
        /// Loading pictures for the channel panels; HasPanelLoading reports whether any is still
        /// visible and UpdatePanelLoadingStatus hides them all.
        /// </summary>
        private readonly List<SkinPictureBox> _channelPnlLoadingList = new List<SkinPictureBox>();
        private int _memberListPnlWidth = 150;
        private string _talkingTime = string.Empty;

        #region 构造函数 

        /// <summary>
        /// Order matters: controls must exist before InitUI and the ratio reads, and the layout
        /// ratios must be taken from the designer sizes before the Resize handler is attached,
        /// since that handler divides by them.
        /// </summary>
        public frmMultiVideoPanel(frmChatBase frm, ChatRoom chatRoom)
        {
            InitializeComponent();
            _parentForm = frm;
            _chatRoom = chatRoom;
            _myInfo = IMPPManager.Instance.UserInfo;

            // System.Timers.Timer raises Elapsed on a thread-pool thread every second, so its
            // handler cannot touch controls directly; Dispose stops it.
            _timer = new System.Timers.Timer();
            _timer.Interval = 1000.0;
            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();
            _mediaWorker = MediaWorker.Instance;
            // These media subscriptions are mirrored in Dispose; a new subscription added here
            // needs a matching removal there or the singleton MediaWorker keeps this form alive.
            _mediaWorker.OnMeidaConnect += _mediaWorker_OnMeidaConnect;
            _mediaWorker.OnMeidaDisconnect += _mediaWorker_OnMeidaDisconnect;
            _mediaWorker.OnMediaEventSuccess += _mediaWorker_OnMediaEventSuccess;
            _mediaWorker.OnMediaEventError += _mediaWorker_OnMediaEventError;

            MediaWorker.Instance.OnDeviceChanged += OnDeviceChanged;

            InitUI();
            // The AV room is matched by the chat room's bare JID; if none matches, the ban and
            // sign-in flags keep their defaults.
            MultiplayerAVRoom roomInfo =
                AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                    .FirstOrDefault();
            if (roomInfo != null)
            {
                // An empty member list means the room details have not been fetched yet, so they
                // are requested from the status server before the member lookup.
                if (roomInfo.MemberDictionary.Count == 0)
                {
                    AVRoomManager.Instance.GetAVRoomInfo(Config.ServerInfo.StatusServer.IP,
                        Config.ServerInfo.StatusServer.Port, roomInfo.RoomID);
                }
                MemberInfo member =
                    roomInfo.MemberDictionary.Values.Where(m => m.JID == _myInfo.Jid).FirstOrDefault();
                if (member != null)
                {
                    // The current user's ban and sign-in flags are copied from their room entry so
                    // the UI starts in the matching state.
                    BannedSpeak = member.BannedSpeak;
                    BannedVideo = member.BannedVideo;
                    IsSignIn = member.IsSignIn;
                }
            }

            // Width-to-height proportions captured once from the designer layout and reused on
            // every resize, e.g. an 800x600 pnlVideo gives 1.333; _subAreaRate is the strip height
            // as a share of the video area.
            _videoPanelRate = pnlVideo.Width/(float) pnlVideo.Height;
            _mainScrceenRate = pnlChannel1.Width/(float) pnlChannel1.Height;
            _subScreenRate = pnlChannel2.Width/(float) pnlChannel2.Height;
            _subAreaRate = pnlOtherChannel.Height/(float) pnlVideo.Height;

            Resize += frmMultiVideoPanel_Resize;

            LoadMemberList();
         }
        #endregion

        /// <summary>
        /// Bridges the Disposed event to the cleanup below so event handlers are detached when the
        /// form goes away.
        /// </summary>
        private void FrmMultiVideoPanel_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        #region 方法 

        /// <summary>
        /// Stops the timer and detaches every media handler; the fields are nulled, so a second
        /// call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
            if (_mediaWorker != null)
            {
                _mediaWorker.OnMeidaConnect -= _mediaWorker_OnMeidaConnect;
                _mediaWorker.OnMeidaDisconnect -= _mediaWorker_OnMeidaDisconnect;
                _mediaWorker.OnMediaEventSuccess -= _mediaWorker_OnMediaEventSuccess;
                _mediaWorker.OnMediaEventError -= _mediaWorker_OnMediaEventError;
                _mediaWorker.OnDeviceChanged -= OnDeviceChanged;
                // The media connection is kept open while a delayed AV room is pending, and only
                // dropped when there is none.
                if (DelayedTimeProcessing.Instance.DelayedTimeAVRoom == null)
                {
                    _mediaWorker.Disconnect();
                }
                _mediaWorker = null;
            }
        }

        /// <summary>
        ///     加入聊天室
        /// </summary>
        public void JoinInChatRoom(MultiplayerAVRoom roomInfo,bool isCompere)
        {
            MemberInfo member = roomInfo.MemberDictionary.ContainsKey(_myInfo.Jid)
                ? roomInfo.MemberDictionary[_myInfo.Jid]
                : null;
            if (member == null)
            {
                return;
            }
            skinPicLoading.Visible = false;
            int j = 0;
            // Waits for the media connection at most three 500 ms sleeps (j = 1, 2, 3, then breaks
            // at 4), about 1.5 s, and then continues whether or not it connected.
            while (!MediaWorker.Instance.IsConnect)
            {
                j++;
                if (j > 3)
                {
                    break;
                }
                Thread.Sleep(500);
            }
            uint videoChannelID = 0;
            uint voiceChannelID = 0;
            if (roomInfo.Pattern == PatternEnum.Video)
            {
                // In video rooms the compere only needs a selected camera, while other members
                // also need camera rights; a member with a camera but no rights just gets the
                // closed-camera icon, and videoChannelID stays 0.
                if ((isCompere && Define.Instance.SelectedDevice.VideoDevice != -1) ||
                    (!isCompere && member.CameraJurisdiction && Define.Instance.SelectedDevice.VideoDevice != -1))
                {
                    videoChannelID = OpenCameraDevice();
                }
                else if (Define.Instance.SelectedDevice.VideoDevice != -1 &&
                         (!member.CameraJurisdiction))
                {
                    skinPicVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed_normal");
                }
            }

            // The form may have been disposed during the wait above, which nulls _mediaWorker.
            if (_mediaWorker == null)
            {
                return;
            }

            if (Define.Instance.SelectedDevice.VoiceDevice != -1)
            {
                // OpenMic fills voiceChannelID through ref; with no voice device it stays 0.
                _mediaWorker.OpenMic(ref voiceChannelID);
            }

            // The message body sent with the channel report depends on role: "passagewayInfo" for
            // the compere, "memberInfo" for everyone else.
            string roomChannel = isCompere ? "passagewayInfo" : "memberInfo";
            SendChannelChangeRequest(roomInfo,roomChannel, videoChannelID, voiceChannelID);
            // Any invitation tips window for this room is closed once the join goes through.
            var frmTips =
                Application.OpenForms.OfType<FrmMultiAVChatTips>()
                    .Where(c => c.RoomJID == roomInfo.RoomID)
                    .FirstOrDefault();
            if (frmTips != null)
            {
                frmTips.Close();
            }
            if (_flowLayoutPnlMemb != null)
            {
                MultiplayerAVRoom roomTemp =
                    AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid())
                        .FirstOrDefault();
                if (roomTemp != null)
                {
                    // Joined members are added in their Order value so the list keeps the room's
                    // seating order.
                    foreach (MemberInfo joinedMember in
                        roomTemp.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined)
                            .OrderBy(c => c.Order))
                    {
                        AddMemberToList(joinedMember.JID, roomTemp);
                    }

                    // Only the compere gets the release and invite buttons; the change is
                    // marshalled to the UI thread when called from another thread.
                    if (roomTemp.CompereJID == IMPPManager.Instance.UserInfo.Jid)
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new Action(() =>
                            {
                                btnRelease.Visible = true;
                                btnInvite.Visible = true;
                            }));
                        }
                        else
                        {
                            btnRelease.Visible = true;
                            btnInvite.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     更改方式频道
        /// </summary>
        /// <param name="member">成员对象</param>
        /// <param name="channelID">频道号</param>
        /// <param name="isChangeToVideo"></param>
        public void ChangeVideoChannel(MemberInfo member, uint channelID, bool isChangeToVideo)
        {
            try
            {
                // A zero channel ID returns before anything changes, including the member's stored
                // channel.
                if (channelID == 0)
                {
                    return;
                }
                Panel currentPanel = null;
                uint myCurrentChannelID = 0;
                if (isChangeToVideo)
                {
                    myCurrentChannelID = member.DeskChannel;
                    // The old channel field is cleared before the panel lookup, so it is 0 even if
                    // no panel was mapped to it.
                    member.DeskChannel = 0;
                }
                else
                {
                    myCurrentChannelID = member.VideoChannel;
                    member.VideoChannel = 0;
                }
                lock (_lock)
                {
                    if (_channelDictionary.ContainsKey(myCurrentChannelID))
                    {
                        currentPanel = _channelDictionary[myCurrentChannelID];
                    }
                }
                if (currentPanel != null)
                {
                    // The local user's stream is re-targeted with ChangeWin(..., true); a remote
                    // stream must first be requested into the panel and then switched with false.
                    if (member.JID == IMPPManager.Instance.UserInfo.Jid)
                    {
                        _mediaWorker.ChangeWin(channelID, currentPanel.Handle, true);
                    }
                    else
                    {
                        _mediaWorker.RequestVideo(channelID, currentPanel.Handle);
                        _mediaWorker.ChangeWin(channelID, currentPanel.Handle, false);
                    }
                    // Re-keying under the lock keeps the one-panel-per-ID rule: the old ID is
                    // removed before the new one is added.
                    lock (_lock)
                    {
                        _channelDictionary.Remove(myCurrentChannelID);
                        _channelDictionary.Add(channelID, currentPanel);
                    }
                    currentPanel.BackgroundImage = ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
                    Refresh();

                    // Only the local user's buttons change: closing the old source, swapping the
                    // camera and desk icons and flags, and showing the desk hint only while desk
                    // share is active.
                    if (member.JID == IMPPManager.Instance.UserInfo.Jid)
                    {
                        if (isChangeToVideo)
                        {
                            //关闭共享桌面
                            _mediaWorker.CloseDeskShare(myCurrentChannelID);
                            skinPicVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_opened_normal");
                            skinShareDesk.Image = ResManager<System.Drawing.Image>.Resource("share_desk_closed_normal");
                            _isVideoClosed = false;
                            _isShareDeskClosed = true;
                            SetDeskPnlVisible(currentPanel, false);
                        }
                        else
                        {
                            //关闭摄像
                            _mediaWorker.CloseCamera(myCurrentChannelID);
                            skinPicVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed_normal");
                            skinShareDesk.Image = ResManager<System.Drawing.Image>.Resource("share_desk_normal");
                            _isVideoClosed = true;
                            _isShareDeskClosed = false;
                            SetDeskPnlVisible(currentPanel, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        ///     请求视屏频道
        /// </summary>
        /// <param name="channelID">频道号</param>
        public void RequestVideoChannel(uint channelID)
        {
            if (channelID == 0)
            {
                return;
            }
            int panelIndex = -1;
            Panel freePanel = GetFreeVideoPanel(ref panelIndex);
            lock (_lock)
            {
                if (freePanel != null && (!_channelDictionary.ContainsKey(channelID)))
                {
                    _channelDictionary.Add(channelID, freePanel);
                    _mediaWorker.RequestVideo(channelID, freePanel.Handle);
                    SetLblNameHintVisible(freePanel, channelID, true, false);
                }
            }
        }

        /// <summary>
        ///     拒绝接收视屏连接
        /// </summary>
        /// <param name="channelID"></param>
        public void RefuseVideoChannel(uint channelID)
        {
            lock (_lock)
            {
                if (_channelDictionary.ContainsKey(channelID))
                {
                    _mediaWorker.RefuseVideo(channelID);
                    Panel currentPanel = _channelDictionary[channelID];
                    currentPanel.BackgroundImage = ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
                    currentPanel.Refresh();
                    _channelDictionary.Remove(channelID);
                    SetLblNameHintVisible(currentPanel, channelID, false, false);
                }
            }
        }

        /// <summary>
        ///     请求语音
        /// </summary>
        /// <param name="channelID"></param>
        public void RequestVoiceChannel(uint channelID)
        {
            _mediaWorker.RequestVoice(channelID);
        }

        /// <summary>
        ///     拒绝接收语音
        /// </summary>
        /// <param name="channelID"></param>
        public void RefuseVoiceChannel(uint channelID)
        {
            _mediaWorker.RefuseVoice(channelID);
        }

        /// <summary>
        ///     更新成员声音状态
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="status"></param>
        public void UpdateMemberStatus(string jid, UCMultiVideoMember.VoiceStatus status)
        {
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (room != null)
                {
                    var member =
                        _flowLayoutPnlMemb.Controls.OfType<UCMultiVideoMember>().Where(c => c.Jid == jid).FirstOrDefault();

                    if (member != null)
                    {
                        if (status == UCMultiVideoMember.VoiceStatus.Joining)
                        {
                            _flowLayoutPnlMemb.Controls.Remove(member);
                            // The count is taken from every control in the flow panel after the
                            // removal.
                            labMembCount.Text = "参与成员：" + _flowLayoutPnlMemb.Controls.Count + "人";
                        }
                        else
                        {
                            member.Status = status;
                            member.Refresh();
                        }
                    }
                    else
                    {
                        AddMemberToList(jid, room);
                    }
                }
            }
        }

        /// <summary>
        ///     更新成员视频状态
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="status"></param>
        public void UpdateMemberVideoStatus(string jid, UCMultiVideoMember.VideoStatus status)
        {
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (room != null)
                {
                    var member =
                        _flowLayoutPnlMemb.Controls.OfType<UCMultiVideoMember>().Where(c => c.Jid == jid).FirstOrDefault();

                    if (member != null)
                    {
                        if (status == UCMultiVideoMember.VideoStatus.Joining)
                        {
                            _flowLayoutPnlMemb.Controls.Remove(member);
                            labMembCount.Text = "参与成员：" + _flowLayoutPnlMemb.Controls.Count + "人";
                        }
                        else
                        {
                            member.VStatus = status;
                            member.Refresh();
                        }
                    }
                    else
                    {
                        AddMemberToList(jid, room);
                    }
                }
            }
        }

        /// <summary>
        /// 关闭加载页面
        /// </summary>
        public void UpdatePanelLoadingStatus()
        {
            // Visible boxes are collected into a separate list first, then hidden one by one.
            foreach (SkinPictureBox pnl in
                _channelPnlLoadingList.FindAll(p => p.Visible).ToList())
            {
                pnl.Visible = false;
            }
        }

        /// <summary>
        /// 是否有加载页面
        /// </summary>
        /// <returns></returns>
        public bool HasPanelLoading()
        {
            return _channelPnlLoadingList.Find(p => p.Visible) != null;
        }
        /// <summary>
        ///     开启摄像设备
        /// </summary>
        /// <returns>返回频道号</returns>
        public uint OpenCameraDevice()
        {
            uint channelID = 0;
            try
            {
                int panelIndex = -1;
                Panel freePanel = GetFreeVideoPanel(ref panelIndex);
                if (panelIndex < 0 || freePanel == null)
                {
                    return channelID;
                }
                if (freePanel.IsDisposed || _mediaWorker == null)
                {
                    return channelID;
                }
                if (_mediaWorker.OpenCamera(freePanel.Handle, ref channelID))
                {
                    _isVideoClosed = false;
                    skinPicVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_opened_normal");
                    lock (_lock)
                    {
                        _channelDictionary.Add(channelID, freePanel);
                    }
                    SetLblNameHintVisible(freePanel, channelID, true, true);
                }
                else
                {
                    _isVideoClosed = true;
                    skinPicVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed_normal");
                    VideoBad();
                    channelID = 0;
                    // The failure message box runs on a worker task that invokes back to the UI
                    // thread, so this method returns without waiting for the user to close the
                    // dialog.
                    Task.Factory.StartNew(() => Invoke(new Action(() =>
                    {
                        MessageBoxEx.Show("摄像设备开启失败！", "信息提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    })));
                }
            }
            catch
            {
            }
            return channelID;
        }

        /// <summary>
        ///     开启共享桌面
        /// </summary>
        /// <returns>返回频道号</returns>
        public uint OpenDeskShare()
        {
            uint channelID = 0;
            try
            {
                int panelIndex = -1;
                Panel freePanel = GetFreeVideoPanel(ref panelIndex);
                if (panelIndex < 0 || freePanel == null)
                {
                    return channelID;
                }
                if (freePanel.IsDisposed || _mediaWorker == null)
                {
                    return channelID;
                }
                if (_mediaWorker.OpenDeskShare(freePanel.Handle, ref channelID))
                {
                    _isShareDeskClosed = false;
                    lock (_lock)
                    {
                        _channelDictionary.Add(channelID, freePanel);
                    }
                    SetDeskPnlVisible(freePanel, true);
                    SetLblNameHintVisible(freePanel, channelID, true, true);
                }
                else
                {
                    _isShareDeskClosed = true;
                    skinShareDesk.Image = ResManager<System.Drawing.Image>.Resource("share_desk_closed_normal");
                    DeskShareBad();
                    channelID = 0;
                    Task.Factory.StartNew(() => Invoke(new Action(() =>
                    {
                        MessageBoxEx.Show("共享桌面开启失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    })));
                }
            }
            catch
            {
            }
            return channelID;
        }

        /// <summary>
        ///     设置提示Panel的可见性
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="visible"></param>
        public void SetDeskPnlVisible(Panel panel, bool visible)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() => { SetDeskPnlVisible(panel, visible); }));
                }
                else
                {
                    switch (panel.Name)
                    {
                        case "pnlChannel1":
                            pnlDeskHint1.Visible = visible;
                            break;
                        case "pnlChannel2":
                            pnlDeskHint2.Visible = visible;
                            break;
                        case "pnlChannel3":
                            pnlDeskHint3.Visible = visible;
                            break;
                        case "pnlChannel4":
                            pnlDeskHint4.Visible = visible;
                            break;
                        case "pnlChannel5":
                            pnlDeskHint5.Visible = visible;
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///     尝试开启共享桌面
        /// </summary>
        /// <returns>返回频道号</returns>
        public uint TryToOpenDeskShare()
        {
            uint channel = 0;
            try
            {
                if (pnlHide.IsDisposed || _mediaWorker == null)
                {
                    return channel;
                }
                _mediaWorker.OpenDeskShare(pnlHide.Handle, ref channel);
            }
            catch
            {
            }
            return channel;
        }

        /// <summary>
        ///     尝试开启摄像
        /// </summary>
        /// <returns>返回频道号</returns>
        public uint TryToOpenCamera()
        {
            uint channel = 0;
            try
            {
                if (pnlHide.IsDisposed || _mediaWorker == null)
                {
                    return channel;
                }
                _mediaWorker.OpenCamera(pnlHide.Handle, ref channel);
            }
            catch
            {
            }
            return channel;
        }


        /// <summary>
        ///     发送改变状态请求
        /// </summary>
        /// <param name="roomInfo">房间信息</param>
        /// <param name="body">MsgBody</param>
        /// <param name="videoChannelID">视频频道号</param>
        /// <param name="voiceChannelID">语音频道号</param>
        public void SendChannelChangeRequest(MultiplayerAVRoom roomInfo,string body, uint videoChannelID = 0,
            uint voiceChannelID = 0)
        {
            MemberInfo member = roomInfo.MemberDictionary.ContainsKey(_myInfo.Jid)
                ? roomInfo.MemberDictionary[_myInfo.Jid]
                : null;
            if (member == null)
            {
                return;
            }
            if (member.CameraJurisdiction && videoChannelID != 0)
            {
                // Desk share is reported only when the user has camera rights and a non-zero
                // channel; otherwise the else branch records the camera as closed.
                if (body.ToLower() == "deskstart")
                {
                    member.Camera = 2;
                }
                else
                {
                    member.Camera = Define.Instance.SelectedDevice.VideoDevice > -1 ? 1 : Define.Instance.SelectedDevice.VideoDevice;
                }
            }
            else
            {
                member.Camera = Define.Instance.SelectedDevice.VideoDevice > -1 ? 0 : -1;
            }
           
            // Mic is 1 when a voice device is selected, otherwise the device value itself.
            member.Mic = Define.Instance.SelectedDevice.VoiceDevice > -1 ? 1 : Define.Instance.SelectedDevice.VoiceDevice;
            if (member.Camera == 2)
            {
                // Desk share reports the primary screen size as its resolution, e.g. "1920,1080";
                // a camera reports the selected device's width and height.
                member.Rate = System.Windows.SystemParameters.PrimaryScreenWidth + "," +
                                     System.Windows.SystemParameters.PrimaryScreenHeight;
            }
            else
            {
                member.Rate = Define.Instance.SelectedDevice.Width + "," +
                                      Define.Instance.SelectedDevice.Height;
            }
            // Channel IDs are stored as given, so 0 tells the room that no channel is open.
            member.VideoChannel = videoChannelID;
            member.VoiceChannel = voiceChannelID;
            AVRoomManager.Instance.SetDeviceAndChannelRequest(roomInfo.RoomID, roomInfo.ChatRoomJID, member, body);
        }

        /// <summary>
        /// 关闭连接加载页面
        /// </summary>
        public void CloseLoadingPanel()
        {
            skinPicLoading.Visible = false;
        }
        /// <summary>
        /// 移除会议成员
        /// </summary>
        /// <param name="memberJID"></param>
        public void RemoveMemeber(string memberJID)
        {
            if (string.IsNullOrEmpty(memberJID))
            {
                return;
            }
            UCMultiVideoMember member =
                _flowLayoutPnlMemb.Controls.OfType<UCMultiVideoMember>().Where(c => c.Jid == memberJID).FirstOrDefault();
            if (member != null)
            {
                member.KeyPress -= frmMultiVideoPanel_KeyPress;
                _flowLayoutPnlMemb.Controls.Remove(member);
                labMembCount.Text = "参与成员：" + _flowLayoutPnlMemb.Controls.Count + "人";
            }
        }


        /// <summary>
        ///     全屏切换
        /// </summary>
        public void ChangeFullScreenMode()
        {
            if (WindowState == FormWindowState.Normal)
            {
                _fullScreen = true;
                skinPicMax.Image = ResManager<System.Drawing.Image>.Resource("multivideo_normalize");
                skinPicMax.Size = new Size(70, 18);
                // The parent container must be saved before Parent is cleared, because the restore
                // branch re-adds the form to it.
                _videoPanelParent = Parent;
                Parent = null;
                TopLevel = true;
                ShowBorder = true;
                Dock = DockStyle.None;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
                ShowWindow(_parentForm.Handle.ToInt32(), 0);
                pnlMemberList.Visible = true;
            }
            else
            {
                _fullScreen = false;
                skinPicMax.Image = ResManager<System.Drawing.Image>.Resource("multivideo_maximize");
                skinPicMax.Size = new Size(45, 18);
                TopLevel = false;
                ShowBorder = false;
                Dock = DockStyle.Fill;
                TopMost = false;
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Normal;
                if (_videoPanelParent != null)
                {
                    _videoPanelParent.Controls.Add(this);
                }
                ShowWindow(_parentForm.Handle.ToInt32(), 5);
                pnlMemberList.Visible = false;
            }
        }

        /// <summary>
        /// Fits pnlVideo at its designer aspect ratio and centres it above the button bar. E.g. a
        /// 1000x700 form, a 40 px bar and ratio 1.333: height 660, width 880, x 60, y 0. Four
        /// sub-screens share the width with five 10 px gaps, (880-50)/4 = 207 each, and the main
        /// screen spans the width minus 20 directly above that strip.
        /// </summary>
        private void frmMultiVideoPanel_Resize(object sender, EventArgs e)
        {
            int panelW = 0;
            int panelH = 0;
            // A wide form is limited by height (minus the button bar) and a tall form by width, so
            // the video area always fits inside the form.
            if (Width > Height)
            {
                panelH = Height - pnlBtn.Height ;
                panelW = (int) (panelH*_videoPanelRate);
            }
            else
            {
                panelW = Width;
                panelH = (int) (panelW/_videoPanelRate);
            }
            int panelX = (Width - panelW)/2;
            int panelY = (Height - pnlBtn.Height - panelH)/2;
            pnlVideo.Size = new Size(panelW, panelH);
            pnlVideo.Location = new Point(panelX, panelY);

            int secondaryScreenW = (panelW - 50)/4;
            int secondaryScreenH = (int) (secondaryScreenW/_subScreenRate);
            Size secondaryScreenSize = new Size(secondaryScreenW, secondaryScreenH);
            pnlOtherChannel.Height = secondaryScreenH + 20;
            pnlChannel2.Location = new Point(10, 10);
            pnlChannel2.Size = secondaryScreenSize;
            pnlChannel3.Location = new Point(pnlChannel2.Location.X + secondaryScreenW + 10, 10);
            pnlChannel3.Size = secondaryScreenSize;
            pnlChannel4.Location = new Point(pnlChannel3.Location.X + secondaryScreenW + 10, 10);
            pnlChannel4.Size = secondaryScreenSize;
            pnlChannel5.Location = new Point(pnlChannel4.Location.X + secondaryScreenW + 10, 10);
            pnlChannel5.Size = secondaryScreenSize;

            int mainScreenW = pnlVideo.Width - 20;
            int mainScreenH = (int) (mainScreenW/_mainScrceenRate);
            panelY = pnlVideo.Height - pnlOtherChannel.Height - mainScreenH;
            pnlChannel1.Location = new Point(10, panelY);
            pnlChannel1.Size = new Size(mainScreenW, mainScreenH);

            // The main channel's maximise button is shown only in full-screen mode, where the form
            // has no parent and is top-level.
            if (Parent == null && TopLevel)
            {
                skinPicMainChannelMax.Location = new Point(pnlChannel1.Width - 10 - skinPicMainChannelMax.Width, 10);
                skinPicMainChannelMax.Visible = true;
            }
            else
            {
                skinPicMainChannelMax.Visible = false;
            }
            SetLblDeskHintPos();
        }

        /// <summary>
        /// Shows the closed-camera icon and sets _isVideoEnable.
        /// </summary>
        public void SetVideoCloseState()
        {
            skinPicVideo.Image = ResManager<System.Drawing.Image>.Resource("multivideo_video_closed_normal");
            _isVideoEnable = true;
        }

        /// <summary>
        /// Shows the banned-mic icon; a failure to load the resource is swallowed.
        /// </summary>
        public void SetBannedAudio()
        {
            try
            {
                skinPicMic.Image = ResManager<System.Drawing.Image>.Resource("multivideo_mic_banned");
            }
            catch
            {
            }
        }
        #endregion
    }
}
