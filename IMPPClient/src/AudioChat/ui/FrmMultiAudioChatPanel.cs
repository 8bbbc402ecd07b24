/*
 * Hosts the multi-party audio and video side panel of a chat room. The top of the panel is a call
 * control (ucGroupNotice2) with accept, hang-up and pattern-switch buttons, and the bottom is a
 * member list. The constructor wires the control's events. Unless the panel is only a wait panel,
 * it also subscribes to the shared MediaWorker singleton and reads the user's banned-speak flag
 * from the AV room whose chat JID matches this chat room's bare JID. On Load the media connection
 * is opened; a failed connect or a disconnect goes through ClosePanel, which tells the room
 * updater, shows a single failure prompt and closes the parent's panel. Accepting joins the room,
 * or queues a switch from the current call, and hanging up leaves it, all through AVRoomManager
 * requests. DisposeAudioTab removes the singleton subscriptions, so it has to run before the panel
 * is discarded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using MemberInfo = IMPP.Client.MultiplayerAV.AVRoom.MemberInfo;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Forms;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;

namespace IMPP.Client.AudioChat.ui
{
    public class FrmMultiAudioChatPanel : CCSkinMain
    {
        private frmChatBase _parentForm;
        private ChatRoom _chatRoom;
        /// <summary>
        /// True when the parent is a temporary chat room. Hang-up uses it to choose which parent
        /// form's send box gets its mic button shown again.
        /// </summary>
        private bool _isTempChat;
        private bool _isVideoChat;
        /// <summary>
        /// Left null for wait panels. DisposeAudioTab clears it after unsubscribing, so it is
        /// non-null only between construction and that call.
        /// </summary>
        private MediaWorker _mediaWorker;
        private UserInfo _myInfo;
        private const string _isReserved = "reserved_";
        private const string _isTemporary = "tmp_";
        private Mutex _dataMutex = new Mutex();

        /// <summary>
        /// Passing isWaitPanel as true skips every media subscription and leaves _mediaWorker null.
        /// As a result, Load opens no connection and DisposeAudioTab sends no disconnect.
        /// </summary>
        public FrmMultiAudioChatPanel(frmChatBase frmChatBase,  bool isVideoChat,
                                      ChatRoom chatRoom, bool isWaitPanel = false)
        {
            InitializeComponent();
            _myInfo = IMPPManager.Instance.UserInfo;
            _parentForm = frmChatBase;
            _chatRoom = chatRoom;
            _isTempChat = _parentForm is frmTempChatRoom ? true : false;
            _isVideoChat = isVideoChat;
            BtnQuery_AudioTab.Visible = false;

            ucChatRoomMember2.MemberChangeEvent += new MemberChangeHandler(ucChatRoomMember2_MemberChangeEvent);
            ucGroupNotice2.Hangup_Clicked += new HangupHandler(ucGroupNotice2_Hangup_Clicked);
            ucGroupNotice2.Accept_Clicked += new AcceptHandler(ucGroupNotice2_Accept_Clicked);
            ucGroupNotice2.ChangePattern += ucGroupNotice2_ChangePattern;
            if (!isWaitPanel)
            {
                _mediaWorker = MediaWorker.Instance;
                _mediaWorker.OnMeidaConnect += _mediaWorker_OnMeidaConnect;
                _mediaWorker.OnMeidaDisconnect += _mediaWorker_OnMeidaDisconnect;
                _mediaWorker.OnMediaEventSuccess += _mediaWorker_OnMediaEventSuccess;
                _mediaWorker.OnMediaEventError += _mediaWorker_OnMediaEventError;
                MediaWorker.Instance.OnDeviceChanged += OnDeviceChanged;
                // AV rooms are matched by comparing their stored ChatRoomJID with the bare JID
                // (without resource) of this chat room, and the first match is used. The same
                // lookup appears in Accept and Hang-up.
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (room != null)
                {
                    // An empty member dictionary triggers a room-info request to the status
                    // server. The own-member lookup below then reads whatever the dictionary holds
                    // right after that call.
                    if (room.MemberDictionary.Count == 0)
                        AVRoomManager.Instance.GetAVRoomInfo(Config.ServerInfo.StatusServer.IP, Config.ServerInfo.StatusServer.Port, room.RoomID);
                    // The user's own member entry supplies the banned-speak flag for the call
                    // control. If there is no entry, the control keeps its default.
                    MemberInfo memberInfo = room.MemberDictionary.Values.Where(m => m.JID == _myInfo.Jid).FirstOrDefault();
                    if(memberInfo!=null)
                    {
                        this.ucGroupNotice2.BannedSpeak = memberInfo.BannedSpeak;
                    }
                }
            }
        }
        /// <summary>
        /// Once a pattern-change request has been sent, this flag blocks further ones. This class
        /// only ever sets it to true; it is public so that other code can reset it.
        /// </summary>
        public bool ClickChangePattern { get; set; }
        /// <summary>
        /// 切换音视频状态
        /// </summary>
        void ucGroupNotice2_ChangePattern()
        {
            // A change is requested only while the user is in a room (JoinRoomID is non-empty) and
            // no earlier click is still pending. The room is then looked up by JoinRoomID in the
            // room dictionary.
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID) && this.ClickChangePattern == false)
            {
                MultiplayerAVRoom roomInfo = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                AVRoomManager.Instance.ChangePatternRequest(roomInfo.RoomID, roomInfo.ChatRoomJID);
                this.ClickChangePattern = true;//二期优化点击时间状态位
            }
            
        }
        /// <summary>
        /// 音视频业务控件Dispose
        /// </summary>
        public void DisposeAudioTab()
        {
            // Removing a freshly created delegate works because delegate removal compares the
            // target and the method, not the delegate instance.
            ucGroupNotice2.Hangup_Clicked -= new HangupHandler(ucGroupNotice2_Hangup_Clicked);
            ucGroupNotice2.Accept_Clicked -= new AcceptHandler(ucGroupNotice2_Accept_Clicked);
            ucGroupNotice2.Dispose();
            if (_mediaWorker != null)
            {
                _mediaWorker.OnMeidaConnect -= _mediaWorker_OnMeidaConnect;
                _mediaWorker.OnMeidaDisconnect -= _mediaWorker_OnMeidaDisconnect;
                _mediaWorker.OnMediaEventSuccess -= _mediaWorker_OnMediaEventSuccess;
                _mediaWorker.OnMediaEventError -= _mediaWorker_OnMediaEventError;
                _mediaWorker.OnDeviceChanged -= OnDeviceChanged;
                // The shared media connection is dropped only when no delayed room switch is
                // queued and no audio/video pattern change is in progress. In those two cases the
                // next call reuses the existing connection.
                if (DelayedTimeProcessing.Instance.DelayedTimeAVRoom == null && !IsChangePattern)
                {
                    _mediaWorker.Disconnect();
                }
                _mediaWorker = null;
            }
        }

        public UCMultiAudioChat GetPanel()
        {
            return ucGroupNotice2;
        }


        public UCMultiAVChatRoomMember MemberListControl
        {
            get { return ucChatRoomMember2; }
        }
        /// <summary>
        /// Read only by DisposeAudioTab, where a true value keeps the media connection open. It is
        /// set from outside this class.
        /// </summary>
        public bool IsChangePattern { get; set; }

        /// <summary>
        /// Handles the accept button. It checks the parent's online state, finds this chat's AV
        /// room and applies the cross-enterprise rule. If the user is already in a call, it offers
        /// to end that call and queues the new join; otherwise it joins directly.
        /// </summary>
        private void ucGroupNotice2_Accept_Clicked()
        {
            // Only frmChatRoom parents whose userOnLine is false are stopped here. Other parent
            // types skip this check.
            if (_parentForm != null && _parentForm is frmChatRoom && !(_parentForm as frmChatRoom).userOnLine)
            {
                MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //获取用户所在聊天室
            string chatJid = _chatRoom.ChatRoomJid.getBareJid();
            MultiplayerAVRoom newRoom = AVRoomManager.Instance.RoomDictionary.Values.Where(p => p.ChatRoomJID == chatJid).FirstOrDefault();
            if (newRoom == null)
            {
                return;
            }
            // With the multi-AV enterprise switch off, a room can be joined only if its compere is
            // in the user's company. A compere whose user info cannot be found counts as belonging
            // to another company.
            if (!Config.BaseConfig.GetMultiAVEnterprisesSwitch())
            {
                //设置员工数据
                UserInfo curUserInfo = UserInfoManager.getUserInfo(newRoom.CompereJID, false);
                if (curUserInfo == null || IMPPManager.Instance.UserInfo.CompanyID != curUserInfo.CompanyID)
                {
                    //弹出跨企业音视频提示框
                    FrmMultiAVChatTips curFrm = Application.OpenForms.OfType<FrmMultiAVChatTips>().Where(c => c.RoomJID == newRoom.RoomID).FirstOrDefault();
                    if (curFrm != null)
                    {
                        curFrm.Close();
                    }
                    MessageBoxEx.Show("暂不支持跨企业音视频通话！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            //如果已经开启多人音视频、点击加入弹出相应的框提示
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom curRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                string msg = curRoom.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？";
                if (MessageBoxEx.Show(msg, "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    if (curRoom == null)
                    {
                        return;
                    }
                    ChatRoom curChatRoom = IMPPManager.Instance.MucManager.GetChat(curRoom.ChatRoomJID) as ChatRoom;
                    //延时之前的通话
                    DelayedTimeProcessing.Instance.DelayedTimeAVRoom = new DelayedTimeAVRoom(newRoom.RoomID, newRoom.ChatRoomJID, new List<string>(), newRoom.Pattern, newRoom.ChatRoomType, OperationTypeEnum.Join);
                    if (curRoom.ChatRoomType == ChatRoomTypeEnum.P2P)
                    {
                        //取消个人音视频通话
                        VideoChat.VideoChatUtil.HangedUpP2PChatByRoom(curRoom.RoomID, curRoom.Pattern);
                    }
                    else
                    {
                        //关闭之前的房间离开之前的音视频
                        this.SetMultiAVStatus(true, curRoom.RoomID, curChatRoom, curRoom.Pattern);
                    }
                }
                // Returns whether or not the user confirmed, so in this branch the new room is
                // joined only through the delayed record.
                return;
            }
            //获取用户所在房间
            MultiplayerAVRoom roomInfo = AVRoomManager.Instance.RoomDictionary.Values.Where(p => p.ChatRoomJID == chatJid).FirstOrDefault();
            if (roomInfo == null)
            {
                return;
            }
            ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetChat(chatJid) as ChatRoom;
            // Passing false takes the join path of SetMultiAVStatus, which sends JoinRoomRequest
            // with the user's JID.
            this.SetMultiAVStatus(false, roomInfo.RoomID, chatRoom, roomInfo.Pattern);
        }

        /// <summary>
        /// Handles the hang-up button. It prefers the room the user has currently joined and
        /// otherwise uses this chat's room. It closes local devices, refuses the room's channel and
        /// sends a leave request; it then either closes the panel or resets the user's entries to
        /// the waiting state.
        /// </summary>
        private void ucGroupNotice2_Hangup_Clicked(string timeLong)
        {
            //获取音视频房间
            MultiplayerAVRoom roomInfo = null;
            frmChatRoom curChatForm = _parentForm as frmChatRoom;
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                roomInfo = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            }
            else
            {
                roomInfo = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
            }

            if (roomInfo != null)
            {
                // LoadMultiPanelCompulete stays false during the teardown and is set back to true
                // only at the end. On the early-close path it stays false.
                curChatForm.LoadMultiPanelCompulete = false;

                MultiplayerAVRoomUpdater.CloseLocalDevice();
                MultiplayerAVRoomUpdater.RefuseChannel(roomInfo);
                AVRoomManager.Instance.LeaveRoomRequest(roomInfo.RoomID, roomInfo.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                // Counts Joined members in the local dictionary at this moment. For example, if
                // only the user is Joined the count is 1, so the room is marked Closing and the
                // panel closes; with three Joined members the panel stays open and resets below.
                if (roomInfo.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Count() < 2)
                {
                    roomInfo.RoomState = RoomStateEnum.Closing;
                    this.Close();
                    return;
                }
            }
            string account = IMPPManager.Instance.UserInfo.Jid;
            // The user's own entries are found by JID. Each one is marked with Exception audio
            // status and flagged as joined.
            ChatListSubItem[] listsubItem = ucChatRoomMember2.GetSubItemsByOnlyGuid(account);
            foreach (ChatListSubItem item in listsubItem)
            {
                item.AudioStatus = ChatListSubItem.UserAudioStatus.Exception;
                item.IsJoinedAudioChat = true;
                item.DisplayName = item.DisplayName;
            }
            // The parent is taken to be either a temporary or a reserved chat room. Any parent
            // that is not temporary is cast to frmReserveChatRoom.
            if (_isTempChat)
            {
                (_parentForm as frmTempChatRoom).UCChatSendMessageBox.SetBtnMicVisible(true);
            }
            else
            {
                (_parentForm as frmReserveChatRoom).UCChatSendMessageBox.SetBtnMicVisible(true);
            }
            ucGroupNotice2.SetPanelState(UCMultiAudioChat.AddInStatus.WaitForAudio);
            curChatForm.LoadMultiPanelCompulete = true;
        }

        private void ucChatRoomMember2_MemberChangeEvent()
        {
            // Kept in step with the member list: each membership change copies the list's
            // online-member text into the header label.
            slab_MemeberCount_AudioTab.Text = ucChatRoomMember2.OnLineMemeberString;
        }

        /// <summary>
        /// 加载工作组成员列表
        /// </summary>
        public void LoadMemberList(bool isMultiAVStatus = false)
        {
            // Loads from the parent form's chat room, so the parent has to be a frmChatRoom.
            ucChatRoomMember2.Load((_parentForm as frmChatRoom)._chatRoom, isMultiAVStatus);
        }

        /// <summary>
        /// 删除工作组成员列表
        /// </summary>
        /// <param name="memberJID"></param>
        public void RemoveMember(string memberJID)
        {
            // Only the first top-level item of the list is searched. Every sub-item tagged with a
            // UserInfo whose Jid equals memberJID is removed.
            if (ucChatRoomMember2.Items.Count > 0)
            {
                ChatListItem item = ucChatRoomMember2.Items[0];
                foreach (ChatListSubItem subItem in item.SubItems.OfType<ChatListSubItem>().Where(c => c.Tag is UserInfo).Where(c => (c.Tag as UserInfo).Jid == memberJID))
                {
                    item.SubItems.Remove(subItem);
                }
            }
        }

        /// <summary>
        /// Public overload that shows or hides the loading overlay first and then sets the
        /// control's state.
        /// </summary>
        public void SetMultiAVStatus(UCMultiAudioChat.AddInStatus status, bool showLodingPanel)
        {
            ucGroupNotice2.SetLoadingPnlVisible(showLodingPanel);
            ucGroupNotice2.SetPanelState(status);
        }

        /// <summary>
        /// A failed connect closes the whole panel through ClosePanel. A successful connect only
        /// initialises the system volume in the call control.
        /// </summary>
        private void _mediaWorker_OnMeidaConnect(bool success)
        {
            if (!success)
            {
                ClosePanel();
            }
            else
            {
                ucGroupNotice2.InitSystemVolume();
            }
        }

        private void _mediaWorker_OnMeidaDisconnect()
        {
            ClosePanel();
        }

        /// <summary>
        /// Media callbacks can arrive off the UI thread. BeginInvoke queues the work onto the
        /// panel's thread without blocking the caller.
        /// </summary>
        private void _mediaWorker_OnMediaEventSuccess(MediaEvent eventEnum, uint data)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    OnMediaEventSuccess(eventEnum, data);
                }));
                return;
            }
            OnMediaEventSuccess(eventEnum, data);
        }

        private void OnMediaEventSuccess(MediaEvent eventEnum, uint data)
        {
            MemberInfo _remoteComputerInfo = AVRoomManager.Instance.RoomDictionary.Values
                .SelectMany(c => c.MemberDictionary.Values)
                .Where(m => m.MemberState == MemberStateEnum.Joined)
                .Where(m => m.VoiceChannel == data)
                .FirstOrDefault();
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
            }
        }

        /// <summary>
        /// In every handled case, data is a channel ID. The matching local camera or mic is closed,
        /// or the video or voice request is refused, only when that ID equals the local computer's
        /// channel of the same kind; errors on other members' channels are ignored.
        /// </summary>
        private void _mediaWorker_OnMediaEventError(MediaEvent eventEnum, uint data)
        {
            switch (eventEnum)
            {
                case MediaEvent.EVENT_OPEN_VIDEO:
                    {
                        uint channelID = data;
                        if (Define.Instance.LocalComputer.VideoChannel == channelID)
                        {
                            _mediaWorker.CloseCamera(channelID);
                        }
                    }
                    break;
                case MediaEvent.EVENT_OPEN_VOICE:
                    {
                        uint channelID = data;
                        if (Define.Instance.LocalComputer.VoiceChannel == channelID)
                        {
                            _mediaWorker.CloseMic(channelID);
                        }
                    }
                    break;
                case MediaEvent.EVNET_REQUEST_VIDEO:
                    {
                        uint channelID = data;
                        if (Define.Instance.LocalComputer.VideoChannel == channelID)
                        {
                            _mediaWorker.RefuseVideo(channelID);
                        }
                    }
                    break;
                case MediaEvent.EVENT_REQUEST_VOICE:
                    {
                        uint channelID = data;
                        if (Define.Instance.LocalComputer.VoiceChannel == channelID)
                        {
                            _mediaWorker.RefuseVoice(channelID);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Connects only when a media worker exists and is not yet connected. The port is a config
        /// string read with uint.Parse, which throws FormatException for non-numeric text.
        /// </summary>
        private void FrmMultiAudioChatPanel_Load(object sender, EventArgs e)
        {
            if (_mediaWorker != null && !_mediaWorker.IsConnect)
            {
                if (!_mediaWorker.Connect(Config.ServerInfo.MultiAVServer.IP, uint.Parse(Config.ServerInfo.MultiAVServer.Port)))
                {
                    ClosePanel();
                }
            }
        }

        /// <summary>
        /// Reports the lost media server to the room updater, shows the failure prompt, then closes
        /// the parent's multi-AV panel and this form.
        /// </summary>
        private void ClosePanel()
        {
            MultiplayerAVRoomUpdater.MediaServerDeConnected();
            // DelayedPrompt makes the failure message appear only once. This class sets it to true
            // but never clears it.
            if (!DelayedTimeProcessing.Instance.DelayedPrompt)
            {
                DelayedTimeProcessing.Instance.DelayedPrompt = true;
                //使用异步的方式弹出这个提示框
                Task.Factory.StartNew(() =>
                {
                    return IMPPManager.Instance.frmMain.Invoke(new Action(delegate()
                    {
                        MessageBoxEx.Show("多人音视频媒体服务器连接失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                });
            }
            // Closing must happen on this form's thread. Invoke is synchronous, so a background
            // caller waits until the parent panel and this form have closed.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    // Any parent that is not a reserved chat room is treated as a temporary chat
                    // room.
                    if (_parentForm is frmReserveChatRoom)
                    {
                        (_parentForm as frmReserveChatRoom).CloseMulitPanel();
                    }
                    else
                    {
                        (_parentForm as frmTempChatRoom).CloseMulitPanel();
                    }
                    this.Close();
                }));
            }
            else
            {
                if (_parentForm is frmReserveChatRoom)
                {
                    (_parentForm as frmReserveChatRoom).CloseMulitPanel();
                }
                else
                {
                    (_parentForm as frmTempChatRoom).CloseMulitPanel();
                }
                this.Close();
            }
        }

        /// <summary>
        /// Opens the user's mic for the room and reports the resulting voice channel. It needs the
        /// user's own member entry and blocks the calling thread while it waits for the media
        /// connection.
        /// </summary>
        public void JoinInChatRoom(MultiplayerAVRoom roomInfo, bool isCompere)
        {
            MemberInfo memberInfo = roomInfo.MemberDictionary.ContainsKey(_myInfo.Jid) ? roomInfo.MemberDictionary[_myInfo.Jid] : null;
            if (memberInfo == null)
            {
                return;
            }

            int i = 0;
            // For example, i becomes 1, 2 and 3 with a 500 ms sleep each, then 4 breaks the loop.
            // That is at most 1.5 s, after which the mic is opened whether or not the worker is
            // connected.
            while (!MediaWorker.Instance.IsConnect) //最多等待1.5秒，若1.5秒还未连上则主动打开麦克风请求话权
            {
                ++i;
                if (i > 3) { break; }
                System.Threading.Thread.Sleep(500);
            }
            uint channelID = 0;
            // The mic call writes the allocated voice channel into channelID through ref, starting
            // from 0.
            _mediaWorker.OpenMic(ref channelID);
            // The compere reports with the "passagewayInfo" body and other members with
            // "memberInfo". The video channel is sent as 0.
            string body = isCompere ? "passagewayInfo" : "memberInfo";
            SendChannelChangeRequest(roomInfo, body, 0, channelID);
            ucGroupNotice2.SetLoadingPnlVisible(false);

            //弹出1人框时候，被邀请入会后关闭邀请框处理
            FrmMultiAVChatTips curFrmTip = Application.OpenForms.OfType<FrmMultiAVChatTips>().Where(c=>c.RoomJID == roomInfo.RoomID).FirstOrDefault();
            if (curFrmTip != null)
            {
                curFrmTip.Close();
            }
        }


        public void RequestVoiceChannel(uint channelID)
        {
            _mediaWorker.RequestVoice(channelID);
        }

        public void RefuseVoiceChannel(uint channelID)
        {
            _mediaWorker.RefuseVoice(channelID);
        }

        /// <summary>
        /// 发送设备的设置
        /// </summary>
        public void SendChannelChangeRequest(MultiplayerAVRoom roomInfo, string body, uint videoChannelID = 0, uint voiceChannelID = 0)
        {
            MemberInfo member = roomInfo.MemberDictionary.ContainsKey(_myInfo.Jid) ? roomInfo.MemberDictionary[_myInfo.Jid] : null;
            if (member == null)
            {
                return;
            }
            // Any device index of 0 or above is reported as 1, and a negative index is passed
            // through unchanged. For example, camera index 2 becomes 1 and -1 stays -1; the mic on
            // the next line works the same way.
            member.Camera = Define.Instance.SelectedDevice.VideoDevice > -1 ? 1 : Define.Instance.SelectedDevice.VideoDevice;
            member.Mic = Define.Instance.SelectedDevice.VoiceDevice > -1 ? 1 : Define.Instance.SelectedDevice.VoiceDevice;
            // The resolution is sent as "width,height", for example 640 and 480 become "640,480".
            member.Rate = Define.Instance.SelectedDevice.Width + "," + Define.Instance.SelectedDevice.Height;
            member.VideoChannel = videoChannelID;
            member.VoiceChannel = voiceChannelID;
            AVRoomManager.Instance.SetDeviceAndChannelRequest(roomInfo.RoomID, roomInfo.ChatRoomJID, member, body);
        }

        public void SetLocalBannedSpeak(bool bannedSpeak)
        {
            ucGroupNotice2.BannedSpeak = bannedSpeak;
        }

        public void SetLoadingPanel(bool isLoading)
        {
            this.ucGroupNotice2.SetLoadingPnlVisible(isLoading);
        }

        /// <summary>
        /// Brings up the chat form for the given room and shows the loading overlay. With isClosed
        /// true it puts that form into the waiting state for its pattern and leaves the room; with
        /// false it joins. Both requests go out only when the room id, the chat's bare JID and the
        /// user's JID are all non-blank.
        /// </summary>
        private void SetMultiAVStatus(bool isClosed, string roomId, Chat chat, PatternEnum avType)
        {
            if (chat == null)
            {
                return;
            }
            ChatRoom chatRoom = chat as ChatRoom;
            if (chatRoom == null)
            {
                return;
            }
            frmChatRoom chatForm = IMPP.Client.Framework.Utils.UtilsForm.ShowChatFrmLevel(chatRoom, false) as frmChatRoom;
            this.ucGroupNotice2.SetLoadingPnlVisible(true);
            if (isClosed)
            {
                chatForm.LoadMultiPanelCompulete = false;
                // Only the Video and Voice patterns pick a waiting view; any other pattern skips
                // straight to the leave request.
                if (avType == PatternEnum.Video)
                {
                    chatForm.VideoWaitForJoin();
                }
                else if (avType == PatternEnum.Voice)
                {
                    chatForm.AudioWaitForJoin();
                }
                chatForm.LoadMultiPanelCompulete = true;
                if (!string.IsNullOrWhiteSpace(roomId) && !string.IsNullOrWhiteSpace(chatRoom.ChatRoomJid.getBareJid()) && !string.IsNullOrWhiteSpace(_myInfo.Jid))
                {
                    AVRoomManager.Instance.LeaveRoomRequest(roomId, chatRoom.ChatRoomJid.getBareJid(), _myInfo.Jid);
                }
            }
            else
            {
                // On the join path the flag stays false here. Only the leave path sets it back to
                // true.
                chatForm.LoadMultiPanelCompulete = false;
                if (!string.IsNullOrWhiteSpace(roomId) && !string.IsNullOrWhiteSpace(chatRoom.ChatRoomJid.getBareJid()) && !string.IsNullOrWhiteSpace(_myInfo.Jid))
                {
                    AVRoomManager.Instance.JoinRoomRequest(roomId, chatRoom.ChatRoomJid.getBareJid(), _myInfo.Jid);
                }

            }
        }

        #region 设备
        /// <summary>
        /// 设备入找不到关闭
        /// </summary>
        /// <param name="deviceType"></param>
        private void OnDeviceChanged(DeviceTypeEnum deviceType, DeviceStateEnum deviceState)
        {
            // Reacts only to microphone changes, and only while the user is in a room. A newly
            // added default mic or a removed default mic is passed to the call control; every
            // other state is ignored.
            if (deviceType == DeviceTypeEnum.Mic)
            {
                if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
                {
                    return;
                }
                switch (deviceState)
                {
                    case DeviceStateEnum.AddAndDefault:
                        ucGroupNotice2.AddMic();
                        break;
                    case DeviceStateEnum.RemoveAndDefault:
                        ucGroupNotice2.RemoveMic();
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion 设备

        /// <summary>
        /// Disposes the designer components (when disposing) and the mutex, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            _dataMutex.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer2;
        private UCMultiAudioChat ucGroupNotice2;
        private UCMultiAVChatRoomMember ucChatRoomMember2;
        private SkinPanel skinPnlQueryBorder_AudioTab;
        private SkinPanel skinPnlQuery_AudioTab;
        private SkinLabel BtnEmpty_AudioTab;
        private SkinWaterTextBox skinWTxtBoxQuery_AudioTab;
        private SkinPanel skinPanel8;
        private SkinPanel skinPanel9;
        private SkinLabel BtnQuery_AudioTab;
        private SkinLabel slab_MemeberCount_AudioTab;

        /// <summary>
        /// Builds a horizontal split. The top half holds the call control; the bottom half has a
        /// header with the member-count label and query button, a search box panel that starts
        /// hidden, and the member list filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer2 = new SplitContainer();
            this.ucGroupNotice2 = new UCMultiAudioChat();
            this.ucChatRoomMember2 = new UCMultiAVChatRoomMember();
            this.skinPnlQueryBorder_AudioTab = new SkinPanel();
            this.skinPnlQuery_AudioTab = new SkinPanel();
            this.BtnEmpty_AudioTab = new SkinLabel();
            this.skinWTxtBoxQuery_AudioTab = new SkinWaterTextBox();
            this.skinPanel8 = new SkinPanel();
            this.skinPanel9 = new SkinPanel();
            this.BtnQuery_AudioTab = new SkinLabel();
            this.slab_MemeberCount_AudioTab = new SkinLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.skinPnlQueryBorder_AudioTab.SuspendLayout();
            this.skinPnlQuery_AudioTab.SuspendLayout();
            this.skinPanel8.SuspendLayout();
            this.skinPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = Color.FromArgb(254, 254, 255);
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(1, 30);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.BackColor = Color.FromArgb(254, 254, 255);
            this.splitContainer2.Panel1.Controls.Add(this.ucGroupNotice2);
            this.splitContainer2.Panel2.BackColor = Color.FromArgb(254, 254, 255);
            this.splitContainer2.Panel2.Controls.Add(this.ucChatRoomMember2);
            this.splitContainer2.Panel2.Controls.Add(this.skinPnlQueryBorder_AudioTab);
            this.splitContainer2.Panel2.Controls.Add(this.skinPanel8);
            this.splitContainer2.Size = new Size(150, 365);
            this.splitContainer2.SplitterDistance = 135;
            this.splitContainer2.TabIndex = 2;
            // 
            // ucGroupNotice2
            // 
            this.ucGroupNotice2.BackColor = Color.FromArgb(254, 254, 255);
            this.ucGroupNotice2.Dock = DockStyle.Fill;
            this.ucGroupNotice2.Location = new Point(0, 0);
            this.ucGroupNotice2.Name = "ucGroupNotice2";
            this.ucGroupNotice2.Size = new Size(150, 135);
            this.ucGroupNotice2.TabIndex = 0;
            // 
            // ucChatRoomMember2
            // 
            this.ucChatRoomMember2.ArrowColor = Color.DarkGray;
            this.ucChatRoomMember2.BackColor = Color.FromArgb(254, 254, 255);
            this.ucChatRoomMember2.ChatListBoxEnum = ChatListBoxEnum.MultiAVMember;
            this.ucChatRoomMember2.ControlBackColor = Color.FromArgb(254, 254, 255);
            this.ucChatRoomMember2.Dock = DockStyle.Fill;
            this.ucChatRoomMember2.DrawHeadSpace = 1;
            this.ucChatRoomMember2.DrawHorizontalOffset = 6;
            this.ucChatRoomMember2.DrawIsMemeber = true;
            this.ucChatRoomMember2.DrawMemeberAudioStatus = null;
            this.ucChatRoomMember2.DrawMemeberDuty = null;
            this.ucChatRoomMember2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ucChatRoomMember2.ForeColor = Color.Black;
            this.ucChatRoomMember2.FriendsMobile = false;
            this.ucChatRoomMember2.InstantType = "";
            this.ucChatRoomMember2.IsSearchLoading = true;
            this.ucChatRoomMember2.ItemColor = Color.FromArgb(254, 254, 255);
            this.ucChatRoomMember2.ListHadOpenGroup = null;
            this.ucChatRoomMember2.ListSubItemMenu = null;
            this.ucChatRoomMember2.Location = new Point(0, 60);
            this.ucChatRoomMember2.Name = "ucChatRoomMember2";
            this.ucChatRoomMember2.NewGroupName = null;
            this.ucChatRoomMember2.ScrollSliderDefaultColor = Color.FromArgb(195, 200, 203);
            this.ucChatRoomMember2.ScrollSliderDownColor = Color.FromArgb(131, 134, 136);
            this.ucChatRoomMember2.SelectItem = null;
            this.ucChatRoomMember2.SelectItemSmallHead = false;
            this.ucChatRoomMember2.SelectSubItem = null;
            this.ucChatRoomMember2.Size = new Size(150, 166);
            this.ucChatRoomMember2.SubItemColor = Color.FromArgb(254, 254, 255);
            this.ucChatRoomMember2.SubItemMenu = null;
            this.ucChatRoomMember2.SubItemMouseOnColor = Color.FromArgb(221, 240, 255);
            this.ucChatRoomMember2.SubItemSelectColor = Color.FromArgb(221, 240, 255);
            this.ucChatRoomMember2.SubItemSelectGraphicsColor = Color.FromArgb(0, 132, 127);
            this.ucChatRoomMember2.TabIndex = 157;
            this.ucChatRoomMember2.Text = "ucChatRoomMember2";
            this.ucChatRoomMember2.UserId = null;
            this.ucChatRoomMember2.UserName = null;
            // 
            // skinPnlQueryBorder_AudioTab
            // 
            this.skinPnlQueryBorder_AudioTab.BackColor = Color.FromArgb(238, 238, 238);
            this.skinPnlQueryBorder_AudioTab.BackgroundImageLayout = ImageLayout.Stretch;
            this.skinPnlQueryBorder_AudioTab.BorderColor = Color.Transparent;
            this.skinPnlQueryBorder_AudioTab.BorderShowColor = true;
            this.skinPnlQueryBorder_AudioTab.BorderTopShowColor = false;
            this.skinPnlQueryBorder_AudioTab.BorderWidth = 0;
            this.skinPnlQueryBorder_AudioTab.Controls.Add(this.skinPnlQuery_AudioTab);
            this.skinPnlQueryBorder_AudioTab.ControlState = ControlState.Normal;
            this.skinPnlQueryBorder_AudioTab.Dock = DockStyle.Top;
            this.skinPnlQueryBorder_AudioTab.DownBack = null;
            this.skinPnlQueryBorder_AudioTab.Location = new Point(0, 32);
            this.skinPnlQueryBorder_AudioTab.MouseBack = null;
            this.skinPnlQueryBorder_AudioTab.Name = "skinPnlQueryBorder_AudioTab";
            this.skinPnlQueryBorder_AudioTab.NormlBack = null;
            this.skinPnlQueryBorder_AudioTab.Padding = new Padding(1, 0, 1, 1);
            this.skinPnlQueryBorder_AudioTab.Size = new Size(150, 28);
            this.skinPnlQueryBorder_AudioTab.TabIndex = 156;
            this.skinPnlQueryBorder_AudioTab.Visible = false;
            // 
            // skinPnlQuery_AudioTab
            // 
            this.skinPnlQuery_AudioTab.BackColor = Color.FromArgb(254, 254, 255);
            this.skinPnlQuery_AudioTab.BorderColor = Color.FromArgb(170, 170, 170);
            this.skinPnlQuery_AudioTab.Controls.Add(this.BtnEmpty_AudioTab);
            this.skinPnlQuery_AudioTab.Controls.Add(this.skinWTxtBoxQuery_AudioTab);
            this.skinPnlQuery_AudioTab.ControlState = ControlState.Normal;
            this.skinPnlQuery_AudioTab.Dock = DockStyle.Fill;
            this.skinPnlQuery_AudioTab.DownBack = null;
            this.skinPnlQuery_AudioTab.Location = new Point(1, 0);
            this.skinPnlQuery_AudioTab.MouseBack = null;
            this.skinPnlQuery_AudioTab.Name = "skinPnlQuery_AudioTab";
            this.skinPnlQuery_AudioTab.NormlBack = null;
            this.skinPnlQuery_AudioTab.Size = new Size(148, 27);
            this.skinPnlQuery_AudioTab.TabIndex = 157;
            // 
            // BtnEmpty_AudioTab
            // 
            this.BtnEmpty_AudioTab.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnEmpty_AudioTab.BackColor = Color.Transparent;
            this.BtnEmpty_AudioTab.BorderColor = Color.FromArgb(254, 254, 255);
            this.BtnEmpty_AudioTab.FlatStyle = FlatStyle.Flat;
            this.BtnEmpty_AudioTab.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BtnEmpty_AudioTab.Image = ResManager<Image>.Resource("workgroup_empty");
            this.BtnEmpty_AudioTab.Location = new Point(127, 5);
            this.BtnEmpty_AudioTab.Name = "BtnEmpty_AudioTab";
            this.BtnEmpty_AudioTab.Size = new Size(18, 18);
            this.BtnEmpty_AudioTab.TabIndex = 157;
            // 
            // skinWTxtBoxQuery_AudioTab
            // 
            this.skinWTxtBoxQuery_AudioTab.BackColor = Color.FromArgb(254, 254, 255);
            this.skinWTxtBoxQuery_AudioTab.BorderStyle = BorderStyle.None;
            this.skinWTxtBoxQuery_AudioTab.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinWTxtBoxQuery_AudioTab.ForeColor = Color.Black;
            this.skinWTxtBoxQuery_AudioTab.ImeMode = ImeMode.Hangul;
            this.skinWTxtBoxQuery_AudioTab.Location = new Point(3, 5);
            this.skinWTxtBoxQuery_AudioTab.MaxLength = 300;
            this.skinWTxtBoxQuery_AudioTab.Name = "skinWTxtBoxQuery_AudioTab";
            this.skinWTxtBoxQuery_AudioTab.Size = new Size(151, 16);
            this.skinWTxtBoxQuery_AudioTab.TabIndex = 155;
            this.skinWTxtBoxQuery_AudioTab.WaterColor = Color.FromArgb(127, 127, 127);
            this.skinWTxtBoxQuery_AudioTab.WaterText = "搜索工作组成员";
            this.skinWTxtBoxQuery_AudioTab.WordWrap = false;
            // 
            // skinPanel8
            // 
            this.skinPanel8.BackColor = Color.FromArgb(238, 238, 238);
            this.skinPanel8.BorderColor = Color.FromArgb(170, 170, 170);
            this.skinPanel8.Controls.Add(this.skinPanel9);
            this.skinPanel8.ControlState = ControlState.Normal;
            this.skinPanel8.Dock = DockStyle.Top;
            this.skinPanel8.DownBack = null;
            this.skinPanel8.Location = new Point(0, 0);
            this.skinPanel8.MouseBack = null;
            this.skinPanel8.Name = "skinPanel8";
            this.skinPanel8.NormlBack = null;
            this.skinPanel8.Padding = new Padding(0, 1, 0, 1);
            this.skinPanel8.Size = new Size(150, 32);
            this.skinPanel8.TabIndex = 154;
            // 
            // skinPanel9
            // 
            this.skinPanel9.BackColor = Color.FromArgb(254, 254, 255);
            this.skinPanel9.BorderColor = Color.FromArgb(170, 170, 170);
            this.skinPanel9.Controls.Add(this.BtnQuery_AudioTab);
            this.skinPanel9.Controls.Add(this.slab_MemeberCount_AudioTab);
            this.skinPanel9.ControlState = ControlState.Normal;
            this.skinPanel9.Dock = DockStyle.Fill;
            this.skinPanel9.DownBack = null;
            this.skinPanel9.Location = new Point(0, 1);
            this.skinPanel9.MouseBack = null;
            this.skinPanel9.Name = "skinPanel9";
            this.skinPanel9.NormlBack = null;
            this.skinPanel9.Size = new Size(150, 30);
            this.skinPanel9.TabIndex = 158;
            // 
            // BtnQuery_AudioTab
            // 
            this.BtnQuery_AudioTab.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnQuery_AudioTab.BackColor = Color.Transparent;
            this.BtnQuery_AudioTab.BorderColor = Color.FromArgb(254, 254, 255);
            this.BtnQuery_AudioTab.FlatStyle = FlatStyle.Flat;
            this.BtnQuery_AudioTab.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BtnQuery_AudioTab.Image = ResManager<Image>.Resource("workgroup_query");
            this.BtnQuery_AudioTab.Location = new Point(125, 3);
            this.BtnQuery_AudioTab.Name = "BtnQuery_AudioTab";
            this.BtnQuery_AudioTab.Size = new Size(23, 23);
            this.BtnQuery_AudioTab.TabIndex = 157;
            // 
            // slab_MemeberCount_AudioTab
            // 
            this.slab_MemeberCount_AudioTab.AutoSize = true;
            this.slab_MemeberCount_AudioTab.BackColor = Color.Transparent;
            this.slab_MemeberCount_AudioTab.BorderColor = Color.FromArgb(254, 254, 255);
            this.slab_MemeberCount_AudioTab.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.slab_MemeberCount_AudioTab.ForeColor = Color.Black;
            this.slab_MemeberCount_AudioTab.Location = new Point(4, 6);
            this.slab_MemeberCount_AudioTab.Name = "slab_MemeberCount_AudioTab";
            this.slab_MemeberCount_AudioTab.Size = new Size(56, 17);
            this.slab_MemeberCount_AudioTab.TabIndex = 0;
            this.slab_MemeberCount_AudioTab.Text = "成员数量";
            // 
            // FrmMultiAudioChatPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderPalace = null;
            this.ClientSize = new Size(152, 396);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMultiAudioChatPanel";
            this.RoundStyle = RoundStyle.None;
            this.ShowBorder = false;
            this.Text = "多人音频";
            this.Load += new EventHandler(this.FrmMultiAudioChatPanel_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.skinPnlQueryBorder_AudioTab.ResumeLayout(false);
            this.skinPnlQuery_AudioTab.ResumeLayout(false);
            this.skinPnlQuery_AudioTab.PerformLayout();
            this.skinPanel8.ResumeLayout(false);
            this.skinPanel9.ResumeLayout(false);
            this.skinPanel9.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
