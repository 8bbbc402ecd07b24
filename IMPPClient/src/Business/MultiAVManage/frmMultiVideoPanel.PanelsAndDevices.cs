/*
 * Manages the audio/video meeting window's video panels, member list, talk-time label and local
 * microphone and camera. InitUI sets the device icons from the selected device indexes and
 * registers five channel panels with their five loading images. _channelDictionary, guarded by
 * _lock, maps media channel ids to the panels that show them. GetFreeVideoPanel and ChangeWin fill
 * that map, TurnWin swaps entries between pnlChannel1 and a clicked panel, and RemoveCamera frees
 * one. Device-change events lead to AddMic, RemoveMic, AddCamera or RemoveCamera, which update the
 * icons and send a device-and-channel request to AVRoomManager for the joined room.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Common;
using IMPP.Model;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    /// 音视频会议
    /// </summary>
    public partial class frmMultiVideoPanel : CCSkinMain
    {
        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitUI()
        {
            // Store the horizontal distance from each track bar to its icon; for example, an icon
            // at X=40 with its track at X=10 gives an offset of 30.
            _micOffsetX = skinPicMic.Location.X - trackMic.Location.X;
            _voiceOffsetX = skinPicVoice.Location.X - trackVoice.Location.X;


            // These rectangles copy the icon bounds as they are now, so moving the pictures later
            // does not change them.
            _rcMic = new Rectangle(skinPicMic.Location.X, skinPicMic.Location.Y, skinPicMic.Width, skinPicMic.Height);
            _rcVoice = new Rectangle(skinPicVoice.Location.X, skinPicVoice.Location.Y, skinPicVoice.Width, skinPicVoice.Height);

            // A device index of -1 means no microphone is selected. In that case the mic is only
            // flagged as closed and keeps its designer images.
            if (Define.Instance.SelectedDevice.VoiceDevice != -1)
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_opened_normal");
                trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar");
                trackMic.Track = ResManager<Image>.Resource("audiochat_track");
                _isMicEnable = true;
            }
            else
            {
                _isMicClosed = true; 
            }
            // There is no else branch, so with no camera selected _isVideoEnable keeps its
            // previous value and the icon is not changed.
            if (Define.Instance.SelectedDevice.VideoDevice != -1)
            {
                skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_opened_normal");
                _isVideoEnable = true;
            }
            // The speaker icon and volume track are set up whatever devices are selected.
            skinPicVoice.Image = ResManager<Image>.Resource("multivideo_voice_opened_normal");
            trackVoice.Bar = ResManager<Image>.Resource("audiochat_trackbar");
            trackVoice.Track = ResManager<Image>.Resource("audiochat_track");

            // List order sets the idx that GetFreeVideoPanel returns; pnlChannel1 is at index 0
            // and is the panel TurnWin swaps with.
            _channelPnlList.Add(pnlChannel1);
            _channelPnlList.Add(pnlChannel2);
            _channelPnlList.Add(pnlChannel3);
            _channelPnlList.Add(pnlChannel4);
            _channelPnlList.Add(pnlChannel5);

            // Loading images are added in the same order as the panels, so index n in both lists
            // refers to the same slot.
            _channelPnlLoadingList.Add(skinPicPnl1Loading);
            _channelPnlLoadingList.Add(skinPicPnl2Loading);
            _channelPnlLoadingList.Add(skinPicPnl3Loading);
            _channelPnlLoadingList.Add(skinPicPnl4Loading);
            _channelPnlLoadingList.Add(skinPicPnl5Loading);
        }

        /// <summary>
        /// 加载会员列表
        /// </summary>
        private void LoadMemberList()
        {
            // The list is built only on the first call. Later calls do nothing, so members who
            // join afterwards are not added here.
            if (_flowLayoutPnlMemb == null)
            {
                _flowLayoutPnlMemb = new FlowLayoutPanel();
                _flowLayoutPnlMemb.Dock = System.Windows.Forms.DockStyle.Fill;
                _flowLayoutPnlMemb.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                _flowLayoutPnlMemb.AutoScroll = true;
                _flowLayoutPnlMemb.WrapContents = false;
                // TopDown flow with no wrapping, plus a hidden horizontal scrollbar, leaves only
                // vertical scrolling.
                _flowLayoutPnlMemb.HorizontalScroll.Visible = false;
                _flowLayoutPnlMemb.BackColor = System.Drawing.Color.FromArgb(42, 42, 42);
                pnlFlowLayOut.Controls.Add(_flowLayoutPnlMemb);
                // Reading Handle creates the window handle if needed; the panel has already been
                // added to its parent at this point.
                _scrollBarHelper = new ScrollBarHelper(_flowLayoutPnlMemb.Handle);
                _flowLayoutPnlMemb.Focus();
                // The room is matched on the bare JID of this chat room. If no room matches, the
                // list stays empty.
                var currentRoom = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (currentRoom != null)
                {
                    // Only members in the Joined state are added, in ascending Order.
                    foreach (var mem in currentRoom.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).OrderBy(c => c.Order))
                    {
                        AddMemberToList(mem.JID, currentRoom);
                    }
                }
            }
        }

        /// <summary>
        /// 设置通话时间
        /// </summary>
        private void SetTalkingTime()
        {
            // Any exception is swallowed, including one thrown by Invoke after the label's handle
            // is gone.
            try
            {
                // When called off the UI thread, for example from a timer thread, the update is
                // marshalled with Invoke, which blocks until the UI thread has run it.
                if (skinLabTimer.InvokeRequired)
                {
                    skinLabTimer.Invoke(new Action(() =>
                    {
                        if (skinLabTimer != null)
                        {
                            skinLabTimer.Text = _talkingTime;
                        }
                    }));
                }
                else
                {
                    skinLabTimer.Text = _talkingTime;
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取空闲的视图面板
        /// </summary>
        /// <returns></returns>
        private Panel GetFreeVideoPanel(ref int idx)
        {
            // Returns null when no panel is free, and idx is then left as it was.
            Panel videoPanel = null;

            // First pass: release one panel whose channel is no longer used by any member in the
            // room.
            var currentRoom = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
            if (currentRoom != null)
            {
                //room刷新在线视频
                var memList = currentRoom.MemberDictionary.Values.Where(c => c.VideoChannel != 0)
                    .Select(c => c.VideoChannel).ToList();
                // Channels in use are every nonzero video channel and desktop channel of the
                // room's members; 0 means the member has no such channel.
                memList.AddRange(currentRoom.MemberDictionary.Values.Where(c => c.DeskChannel != 0)
                   .Select(c => c.DeskChannel));
                if (memList != null)
                {
                    // keyChannel stays 0 when every mapped channel is still in use, and at most
                    // one stale entry is released per call. Example: with the map {5→pnlChannel1,
                    // 7→pnlChannel2} and members using only channel 5, channel 7 is removed and
                    // pnlChannel2 gets the camera placeholder image back.
                    uint keyChannel = 0;
                    lock (_lock)
                    {
                        foreach (var ketValue in _channelDictionary.Keys)
                        {
                            if (!memList.Contains(ketValue))
                            {
                                keyChannel = ketValue;
                                break;
                            }
                        }
                        if (keyChannel > 0)
                        {
                            Panel pnl = _channelDictionary[keyChannel];
                            pnl.BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
                            pnl.Refresh();
                            _channelDictionary.Remove(keyChannel);
                        }
                    }
                }

            }

            // Second pass: while fewer than five channels are mapped, pick the first panel in list
            // order that no channel maps to. Example: if pnlChannel1 and pnlChannel3 are taken,
            // pnlChannel2 is returned with idx 1.
            lock (_lock)
            {
                if (_channelDictionary.Count < 5)
                {
                    foreach (var pnl in _channelPnlList)
                    {
                        if (!_channelDictionary.ContainsValue(pnl))
                        {
                            videoPanel = pnl;
                            idx = _channelPnlList.IndexOf(pnl);
                            break;
                        }
                    }
                }
            }
            return videoPanel;
        }

        /// <summary>
        /// 更改视图
        /// </summary>
        /// <param name="channelID">通道ID</param>
        /// <param name="pnl">视图面板</param>
        /// <param name="isLocalChannel">是否是本地频道</param>
        private void ChangeWin(uint channelID, Panel pnl, bool isLocalChannel)
        {
            // The media worker renders the channel into the panel's window handle. Then the map
            // entry for this channel is added or replaced; other entries that point at the same
            // panel are left unchanged.
            _mediaWorker.ChangeWin(channelID, pnl.Handle, isLocalChannel);
            lock (_lock)
            {
                _channelDictionary[channelID] = pnl;
            }
            // The camera placeholder is set as the background and the whole form is repainted.
            pnl.BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
            this.Refresh();
        }

        /// <summary>
        /// 翻转视图
        /// </summary>
        /// <param name="e"></param>
        /// <param name="pnl"></param>
        private void TurnWin(object sender, MouseEventArgs e, Panel pnl)
        {
            // Only a left click swaps the views.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            #region 翻转视图

            uint newVideoChannel = 0;
            uint fullWinChannel = 0;
            // Both channels are read before either ChangeWin call, so the second call is not
            // affected by the first call's map update. FirstOrDefault returns 0 when a panel shows
            // no channel.
            lock (_lock)
            {
                // newVideoChannel is the channel now in pnlChannel1 and moves to the clicked
                // panel; fullWinChannel is the clicked panel's channel and moves into pnlChannel1.
                newVideoChannel = _channelDictionary.Where(c => c.Value.Name == pnlChannel1.Name).Select(c => c.Key).FirstOrDefault();
                fullWinChannel = _channelDictionary.Where(c => c.Value.Name == pnl.Name).Select(c => c.Key).FirstOrDefault();
            }
            if (newVideoChannel > 0)
            {
                // The channel counts as local when it is this computer's camera or desktop
                // channel. That flag is passed to the media worker as isLocalChannel.
                bool isLock = Define.Instance.LocalComputer.VideoChannel == newVideoChannel || Define.Instance.LocalComputer.DeskChannel==newVideoChannel;
                ChangeWin(newVideoChannel, pnl, isLock);
                SetLblNameHintVisible(pnl, newVideoChannel, true);
                // When the moved channel is the local desktop share, the desktop indicator moves
                // with it from pnlChannel1 to the clicked panel.
                if (Define.Instance.LocalComputer.DeskChannel > 0 && Define.Instance.LocalComputer.DeskChannel == newVideoChannel)
                {
                    //当前为桌面通道，则直接对调
                    SetDeskPnlVisible(pnlChannel1, false);
                    SetDeskPnlVisible(pnl, true);
                    
                }

            }
            else
            {
                // If pnlChannel1 was empty, the clicked panel gets the name-hint update for
                // channel 0 through the two-argument overload.
                SetLblNameHintVisible(pnl, newVideoChannel);
            }

            if (fullWinChannel > 0)
            {
                bool isLock = Define.Instance.LocalComputer.VideoChannel == fullWinChannel || Define.Instance.LocalComputer.DeskChannel == fullWinChannel;
                ChangeWin(fullWinChannel, pnlChannel1, isLock);
                SetLblNameHintVisible(pnlChannel1, fullWinChannel, true);
                if (Define.Instance.LocalComputer.DeskChannel > 0 && Define.Instance.LocalComputer.DeskChannel == fullWinChannel)
                {
                    //当前为桌面通道，则直接对调
                    SetDeskPnlVisible(pnl, false);
                    SetDeskPnlVisible(pnlChannel1, true);
                }
            }
            else
            {
                // Same fallback in the other direction: pnlChannel1 gets the channel-0 hint when
                // the clicked panel showed nothing.
                SetLblNameHintVisible(pnlChannel1, fullWinChannel);
            }

            #endregion

        }

        #region 视频处理器
        /// <summary>
        /// Media操作成功回调
        /// </summary>
        /// <param name="eventEnum">参数类型</param>
        /// <param name="data">参数值</param>
        private void MediaCallBackSuccess(MediaEvent eventEnum, uint data)
        {
            // Looks across every room for the first joined member whose voice channel equals data;
            // the result is null if there is none.
            var currentMember = AVRoomManager.Instance.RoomDictionary.Values.SelectMany(c => c.MemberDictionary.Values).Where(m => m.MemberState == MemberStateEnum.Joined).FirstOrDefault(a => a.VoiceChannel == data);

            switch (eventEnum)
            {
                case MediaEvent.EVENT_OPEN_VIDEO:
                    break;
                case MediaEvent.EVENT_OPEN_VOICE:

                    break;
                case MediaEvent.EVNET_REQUEST_VIDEO:

                    break;
                case MediaEvent.EVENT_REQUEST_VOICE:

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Media操作失败回调
        /// </summary>
        /// <param name="eventEnum">参数类型</param>
        /// <param name="data">参数值</param>
        private void MediaCallBackError(MediaEvent eventEnum, uint data)
        {
            // After a failure, the local device or request is undone only when the failed channel
            // is this computer's own channel. Failures on other members' channels are ignored.
            switch (eventEnum)
            {
                case MediaEvent.EVENT_OPEN_VIDEO:
                    uint videoChannel = data;
                    if (Define.Instance.LocalComputer.VideoChannel == videoChannel)
                    {
                        // A failed camera open closes the local camera channel.
                        _mediaWorker.CloseCamera(videoChannel);
                    }
                    break;
                case MediaEvent.EVENT_OPEN_VOICE:
                    uint voiceChannel = data;
                    if (Define.Instance.LocalComputer.VoiceChannel == voiceChannel)
                    {
                        // A failed microphone open closes the local mic channel.
                        _mediaWorker.CloseMic(voiceChannel);
                    }
                    break;
                // A failed video request is answered by refusing video on the local channel.
                case MediaEvent.EVNET_REQUEST_VIDEO:
                    uint videoChannel2 = data;
                    if (Define.Instance.LocalComputer.VideoChannel == videoChannel2)
                        _mediaWorker.RefuseVideo(videoChannel2);
                    break;
                case MediaEvent.EVENT_REQUEST_VOICE:
                    uint voiceChannel2 = data;
                    if (Define.Instance.LocalComputer.VoiceChannel == voiceChannel2)
                        _mediaWorker.RefuseVoice(voiceChannel2);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 设备状态改变
        /// </summary>
        /// <param name="deviceType">设备类型</param>
        /// <param name="deviceState">设备状态</param>
        private void OnDeviceChanged(DeviceTypeEnum deviceType, DeviceStateEnum deviceState)
        {
            // Device events are ignored unless a room has been joined. Only AddAndDefault and
            // RemoveAndDefault for the mic or camera lead to an action; every other state and
            // device type does nothing.
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                switch (deviceType)
                {
                    case DeviceTypeEnum.Mic:
                        if (deviceState == DeviceStateEnum.AddAndDefault)
                        {
                            AddMic();
                        }
                        else if (deviceState == DeviceStateEnum.RemoveAndDefault)
                        {
                            RemoveMic();
                        }
                        break;
                    case DeviceTypeEnum.Camera:
                        if (deviceState == DeviceStateEnum.AddAndDefault)
                        {
                            AddCamera();
                        }
                        else if (deviceState == DeviceStateEnum.RemoveAndDefault)
                        {
                            RemoveCamera();
                        }
                        break;
                }
            }
        }

        #endregion
        /// <summary>
        /// 添加麦克风：禁止说话->开启说话
        /// </summary>
        public void AddMic()
        {
            // The closed-hover icon shows the mic as available but not yet speaking.
            _isMicEnable = true;
            skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_closed_hover");
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                var currentRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                // The request is sent only when this user is a Joined member of the joined room.
                if (currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        // A new MemberInfo holding only the JID and the fields set below is used
                        // as the request payload. The stored member object is not changed.
                        MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        memberInfo.Mic = 0;
                        memberInfo.VoiceChannel = 0;
                        //可能开启语音的时候未打开视频
                        if (!_isVideoEnable)
                        {
                            // This flips false to true, so after this branch _isVideoEnable is
                            // true.
                            _isVideoEnable = !_isVideoEnable;
                        }
                        // Mic 0 with VoiceChannel 0 is sent under the "audioStart" request for the
                        // joined room.
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(currentRoom.RoomID, currentRoom.ChatRoomJID, memberInfo, "audioStart");
                    }
                }
            }
        }

        /// <summary>
        /// 移除麦克风
        /// </summary>
        public void RemoveMic()
        {
            // The mic track is hidden and disabled with disabled images. The icon changes only
            // when the user is not banned from speaking, so a banned icon stays as it is.
            _isMicEnable = false;
            _isMicClosed = true;
            trackMic.Visible = false;
            trackMic.Track = ResManager<Image>.Resource("audiochat_track_disable");
            trackMic.Bar = ResManager<Image>.Resource("audiochat_trackbar_disable");
            trackMic.Enabled = false;
            if (!this.BannedSpeak)
            {
                skinPicMic.Image = ResManager<Image>.Resource("multivideo_mic_disable");
            }

            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                var currentRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        // The mic is closed on the member's current voice channel through the
                        // MediaWorker singleton, not through the _mediaWorker field.
                        MediaWorker.Instance.CloseMic(member.VoiceChannel);
                        // Mic is 0 when a voice device is still selected and -1 when none remains.
                        // It is sent under the same "audioStart" name as AddMic, with VoiceChannel
                        // cleared.
                        if (Define.Instance.SelectedDevice.VoiceDevice > -1)
                            memberInfo.Mic = 0;
                        else
                            memberInfo.Mic = -1;
                        memberInfo.VoiceChannel = 0;
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(currentRoom.RoomID, currentRoom.ChatRoomJID, memberInfo, "audioStart");
                    }
                }
            }

        }

        /// <summary>
        /// 添加摄像头
        /// </summary>
        public void AddCamera()
        {
            // The closed-normal icon shows a camera that is available but not opened.
            _isVideoEnable = true;
            skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_closed_normal");
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                var currentRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        _isVideoEnable = true;
                        MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        memberInfo.Camera = 0;
                        memberInfo.VoiceChannel = 0;
                        // Camera 0 is sent under the "videoStart" request for the joined room.
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(currentRoom.RoomID, currentRoom.ChatRoomJID, memberInfo, "videoStart");
                    }
                }
            }

        }

        /// <summary>
        /// 移除摄像头
        /// </summary>
        public void RemoveCamera()
        {
            // The camera is marked closed and shown as disabled before any room check, so this
            // happens even outside a room.
            _isVideoClosed = true;
            skinPicVideo.Image = ResManager<Image>.Resource("multivideo_video_disable");
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                var currentRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid] != null)
                {
                    MemberInfo member = currentRoom.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    if (member != null && member.MemberState == MemberStateEnum.Joined)
                    {
                        MemberInfo memberInfo = new MemberInfo(IMPPManager.Instance.UserInfo.Jid);
                        // The camera is closed on the member's current video channel.
                        MediaWorker.Instance.CloseCamera(member.VideoChannel);
                        lock (_lock)
                        {
                            // The local video may not be shown in any panel, hence the ContainsKey
                            // check. When it is, its panel gets the placeholder image back and is
                            // removed from the map, so GetFreeVideoPanel can hand it out again.
                            if (_channelDictionary.ContainsKey(member.VideoChannel))
                            {
                                _channelDictionary[member.VideoChannel].BackgroundImage = ResManager<Image>.Resource("multivideo_video_camera");
                                _channelDictionary.Remove(member.VideoChannel);
                            }
                        }
                        // Camera is 0 when a video device is still selected. Only when none
                        // remains are Camera -1 and _isVideoEnable false set.
                        if (Define.Instance.SelectedDevice.VideoDevice > -1)
                            memberInfo.Camera = 0;
                        else
                        {
                            memberInfo.Camera = -1;
                            _isVideoEnable = false;
                        }

                        // VideoChannel is cleared and the "videoStart" request is sent for the
                        // joined room.
                        memberInfo.VideoChannel = 0;
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(currentRoom.RoomID, currentRoom.ChatRoomJID, memberInfo, "videoStart");
                    }
                }
            }
        }
    }
}
