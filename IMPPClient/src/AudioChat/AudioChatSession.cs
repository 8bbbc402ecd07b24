/*
 * Drives one-to-one voice calls for a chat window through a state machine of idle, inviting,
 * invited and inChat, kept in curState together with the room JID and the other user's JID. The
 * caller runs AudioInvite_Clicked, then OnInviteAcceptReplied or OnInviteRefusedReplied. The
 * callee runs OnAudioInviteArrived, then AcceptInvite_Clicked or AcceptInviteInTipFrm, then
 * OnJoinRoomSuccessed. Both paths end in a media-server connect whose result reaches
 * Instance_OnMeidaConnect, which opens the microphone and sends the local channel to the room. The
 * dispatcher's in-process flag is set when a call panel opens and cleared on the refuse, cancel,
 * hang-up, close and connect-failure paths, so an invite that arrives meanwhile is ignored.
 */
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.VideoChat;
using System;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.AudioChat.ui;
using Utilities.Lib.Base.NLog;
using System.Windows.Forms;

namespace IMPP.Client.AudioChat
{
    /// <summary>
    /// Reads and writes curState, mRoomJID, otherUserJid and p2pChat, which are not declared in
    /// this class and so come from SingleAVSession.
    /// </summary>
    public class AudioChatSession:SingleAVSession
    {
        /// <summary>
        /// Raised with a null sender and null args when the media connect fails; the session then
        /// closes the room itself.
        /// </summary>
        public event EventHandler OnConnectMediaServerFailed;
        /// <summary>
        /// Shared dispatcher that holds the busy flag checked before an invite is shown, and from
        /// which this session is removed by contact JID at teardown.
        /// </summary>
        private AudioChatDispatcher audioChatDispatcher = AudioChatDispatcher.GetInstance();
        /// <summary>
        /// Null whenever no call window is open, because CloseChatPanel resets it;
        /// OnAudioInviteArrived accepts an invite only while it is null.
        /// </summary>
        private FrmAudioChatPanel audioChatPanel;

        /// <summary>
        /// Registers the session with the chat form so the form can reach it; a null chat skips the
        /// registration.
        /// </summary>
        public AudioChatSession(frmP2PChat chat)
        {
            p2pChat = chat;
            if (chat != null)
            {
                p2pChat.setAudioChatSession(this);
            }
        }

        /// <summary>
        /// Callee entry point. It opens the invite panel only when no panel exists here and the
        /// dispatcher reports no call in progress. Otherwise it drops the session and writes a
        /// notice into the chat saying the request was ignored because a call is under way.
        /// </summary>
        public void OnAudioInviteArrived(string otherJID, string roomJID)
        {
            try
            {
                mRoomJID = roomJID;

                p2pChat.hideMessagePanel();
                if (audioChatPanel == null && (!audioChatDispatcher.GetInVideoChatProcess()))
                {
                    // The flag is claimed before the panel opens, so a second invite arriving
                    // meanwhile takes the ignore branch.
                    audioChatDispatcher.SetInVideoChatProcess(true);
                    p2pChat.openAudioChatPanel(out audioChatPanel);
                    // Accept and Refuse are wired only on the callee's panel; the caller's panel
                    // wires Cancel instead.
                    audioChatPanel.getPanel().Accept_Clicked += new ui.AcceptHandler(AcceptInvite_Clicked);
                    audioChatPanel.getPanel().Refuse_Clicked += new ui.RefuseHandler(RefuseInvite_Clicked);

                    otherUserJid = otherJID;
                    audioChatPanel.getPanel().setPanelState((int)UCAudioChat.panelState.recieveInvite, "");
                    curState = videoChatState.invited;
                }
                else
                {
                    audioChatDispatcher.RemoveAVChatSession(otherUserJid);
                    p2pChat.appendMessage("由于你正在音视频通话中，忽略了对方的音视频请求");
                }
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Acts only in a live call. When the remote member's entry shows its microphone On, it
        /// requests that member's voice channel so the remote audio is received.
        /// </summary>
        public override void OnPassageInfoArrived(string roomJID, string othterJID)
        {
            if (curState == videoChatState.inChat)
            {
                MemberInfo remoteInfo = AVRoomManager.Instance.RoomDictionary[roomJID].MemberDictionary[othterJID];
                if (remoteInfo.Mic == (Int32)AVRoomManager.MemberDevice.On)
                {
                    MediaWorker.Instance.RequestVoice(remoteInfo.VoiceChannel);
                }
            }
        }

        /// <summary>
        /// Caller side, after the callee accepted. The panel switches to in-call and the media
        /// connect starts. The handler is subscribed before connecting so the result reaches
        /// Instance_OnMeidaConnect, which removes the subscription again in its finally block.
        /// </summary>
        public override void OnInviteAcceptReplied(string roomJID, string otherJID)
        {
            try
            {
                audioChatPanel.getPanel().setPanelState((int)UCAudioChat.panelState.inChat, "");
                curState = videoChatState.inChat;

                MediaWorker.Instance.OnMeidaConnect += Instance_OnMeidaConnect;
                VideoChatUtil.ConnectMediaServer();

            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Clears the flag, state and dispatcher entry. Closing the panel and posting the
        /// unanswered notice run on the chat form's thread through Invoke.
        /// </summary>
        public override void OnInviteRefusedReplied(string otherJID)
        {
            audioChatDispatcher.SetInVideoChatProcess(false);
            p2pChat.Invoke(new Action(() =>
                {
                    CloseChatPanel();
                    ShowMsgInP2PChat("对方未接听通话");
                }));
            curState = videoChatState.idle;
            audioChatDispatcher.RemoveAVChatSession(otherJID);
        }

        /// <summary>
        /// Caller entry point, ignored unless idle. It sends a voice room-creation message and
        /// keeps the returned room JID, which every later close and media call uses, then starts
        /// the countdown.
        /// </summary>
        public void AudioInvite_Clicked()
        {
            try
            {
                if (curState == videoChatState.idle)
                {
                    audioChatDispatcher.SetInVideoChatProcess(true);
                    p2pChat.openAudioChatPanel(out audioChatPanel);
                    audioChatPanel.getPanel().setPanelState((int)UCAudioChat.panelState.inviting, "");
                    audioChatPanel.getPanel().Cancel_Clicked += new ui.CancelHandler(BtnInviteCancel_Clicked);

                    otherUserJid = p2pChat.getOtherUserInfo().Jid;
                    mRoomJID = VideoChatUtil.SendP2PRoomCreationMessage(p2pChat.getOtherUserInfo().Jid, PatternEnum.Voice);
                    curState = videoChatState.inviting;

                    StartCountDown();
                }
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Callee accepts from the panel: it stops the ringing sound and asks to join the caller's
        /// room. The state stays invited until OnJoinRoomSuccessed moves it to inChat.
        /// </summary>
        public void AcceptInvite_Clicked()
        {
            try
            {
                curState = videoChatState.invited;
                SingleAVDispatcher.StopSound();
                // mRoomJID was stored by OnAudioInviteArrived, so the room must already be in
                // AVRoomManager's dictionary.
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[mRoomJID];
                AVRoomManager.Instance.JoinRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                audioChatPanel.getPanel().setPanelState((int)UCAudioChat.panelState.inChat, "");
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Acts only in state invited, so a join success at any other time is ignored. From here
        /// the callee follows the same media-connect path as the caller.
        /// </summary>
        public override void OnJoinRoomSuccessed(string roomJID)
        {
            if (curState == videoChatState.invited)
            {
                curState = videoChatState.inChat;
                MediaWorker.Instance.OnMeidaConnect += Instance_OnMeidaConnect;
                VideoChatUtil.ConnectMediaServer();
            }
        }

        /// <summary>
        /// Same join flow as AcceptInvite_Clicked, but it opens the panel itself first and does not
        /// stop the sound.
        /// </summary>
        public void AcceptInviteInTipFrm()
        {
            try
            {
                curState = videoChatState.invited;
                p2pChat.openAudioChatPanel(out audioChatPanel);
                audioChatPanel.getPanel().setPanelState((int)UCAudioChat.panelState.inChat, "");
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[mRoomJID];
                AVRoomManager.Instance.JoinRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Callee declines: it closes the panel, sends the room close, resets to idle, stops the
        /// ring, drops the session and posts an unanswered notice.
        /// </summary>
        public void RefuseInvite_Clicked()
        {
            try
            {
                audioChatDispatcher.SetInVideoChatProcess(false);
                CloseChatPanel();
                // 因为拒绝邀请 要退出房间
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                curState = videoChatState.idle;
                SingleAVDispatcher.StopSound();
                audioChatDispatcher.RemoveAVChatSession(otherUserJid);
                ShowMsgInP2PChat("音频通话未接听");
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        /// <summary>
        /// Caller cancels while inviting. This is the only place that passes the room JID when
        /// clearing the busy flag.
        /// </summary>
        public override void BtnInviteCancel_Clicked()
        {
            try
            {
                // 如果取消了邀请  告诉服务端解散房间
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                audioChatDispatcher.SetInVideoChatProcess(false,mRoomJID);
                CloseChatPanel();
                ShowMsgInP2PChat("音频通话已取消");
                curState = videoChatState.idle;
                audioChatDispatcher.RemoveAVChatSession(otherUserJid);
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// The remote side cancelled the invite. Unlike the local refuse and cancel paths, this
        /// sends no room close and does not remove the session from the dispatcher.
        /// </summary>
        public override void OnAVInviteCanceled()
        {
            CloseChatPanel();
            ShowMsgInP2PChat("音频通话已取消");
            curState = videoChatState.idle;
            audioChatDispatcher.SetInVideoChatProcess(false);
            SingleAVDispatcher.StopSound();
        }
        
        /// <summary>
        /// Remote hang-up. The duration is read from the panel before CloseChatPanel runs, because
        /// that call nulls audioChatPanel; the notice and the close then run on the chat form's
        /// thread.
        /// </summary>
        public override void OnAVHangedUp()
        {
            try
            {
                VideoChatUtil.CloseMediaStream(mRoomJID);
                curState = videoChatState.idle;
                audioChatDispatcher.SetInVideoChatProcess(false);
                string timeStr = audioChatPanel.getPanel().onHangedup();
                p2pChat.Invoke(new Action(() =>
                    {
                        ShowMsgInP2PChat("音频通话已挂断，通话时长" + timeStr);
                        CloseChatPanel();
                    }));
            }
            catch(NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void CloseAVSession()
        {
            // OnChatClose(true) sends the close messages and notice for the current state before
            // the window is closed.
            OnChatClose(true);
            audioChatPanel.Close();
        }
        /// <summary>
        /// 关闭聊天面板
        /// </summary>
        protected override void CloseChatPanel()
        {
            // The null guard makes a second call do nothing, for example a close after the panel
            // was already closed by a hang-up.
            if (audioChatPanel == null) return;
            audioChatPanel.Close();
            audioChatPanel = null;
        }

        public FrmAudioChatPanel GetAudioChatPanel()
        {
            return audioChatPanel;
        }

        public void SetAudioChatPanel(FrmAudioChatPanel value)
        {
            audioChatPanel = value;
        }

        /// <summary>
        /// Application shutdown. It only notifies the server: in inviting or invited it sends the
        /// room close, and in inChat it also closes the media stream first. State, flag, panel and
        /// dispatcher entry are left as they are, and in idle nothing is sent.
        /// </summary>
        public void OnAppClose()
        {
            try
            {
                switch (curState)
                {
                    case videoChatState.inviting:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        break;
                    case videoChatState.invited:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        break;
                    case videoChatState.inChat:
                        VideoChatUtil.CloseMediaStream(mRoomJID);
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        break;
                }
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Closes the call when the chat tab or window goes. It sends the room close, and in a call
        /// also the media-stream close; bTabClose only controls whether a notice is posted.
        /// Example: in inChat with bTabClose false, the stream and room are closed silently. Every
        /// state then ends with the flag cleared, state idle and the session removed.
        /// </summary>
        public void OnChatClose(bool bTabClose)
        {
            try
            {
                switch (curState)
                {
                    case videoChatState.inviting:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        if(bTabClose)
                        {
                            ShowMsgInP2PChat("音频通话已取消");
                        }
                        break;
                    case videoChatState.invited:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        if (bTabClose)
                        {
                            ShowMsgInP2PChat("音频通话未接听");
                        }
                        break;
                    case videoChatState.inChat:
                        VideoChatUtil.CloseMediaStream(mRoomJID);
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        if (bTabClose)
                        {
                            // The call duration string comes from the panel's hang-up handling.
                            string timeStr = audioChatPanel.getPanel().onHangedup();
                            ShowMsgInP2PChat("音频通话已挂断，通话时长" + timeStr);
                        }
                        break;
                }
                audioChatDispatcher.SetInVideoChatProcess(false);
                curState = videoChatState.idle;
                audioChatDispatcher.RemoveAVChatSession(otherUserJid);
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Local hang-up from the panel, which passes the elapsed time string. The stream and room
        /// are closed before the state is reset and the panel is closed.
        /// </summary>
        private void AudioHangUp_Clicked(string timeStr)
        {
            try
            {
                VideoChatUtil.CloseMediaStream(mRoomJID);
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                audioChatDispatcher.SetInVideoChatProcess(false);
                curState = videoChatState.idle;
                audioChatDispatcher.RemoveAVChatSession(otherUserJid);
                ShowMsgInP2PChat("音频通话已挂断，通话时长" + timeStr);
                CloseChatPanel();
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        /// <summary>
        /// Runs on the chat form's thread and attaches the Hangup handler only once media has
        /// connected.
        /// </summary>
        private void StartTimming()
        {
            p2pChat.Invoke(new Action(() =>
            {
                audioChatPanel.getPanel().setPanelState((int)UCAudioChat.panelState.comparingChat, "");
                audioChatPanel.getPanel().Hangup_Clicked += new ui.HangupHandler(AudioHangUp_Clicked);
            }));
        }

        /// <summary>
        /// Handles the media connect result for both caller and callee. On failure it raises
        /// OnConnectMediaServerFailed, closes the room, clears the flag and drops the session,
        /// leaving state and panel unchanged. On success in inChat it starts timing and opens the
        /// microphone. The room creator, whose JID equals CompereJID, also requests the remote
        /// voice and sends its channel as passagewayInfo, while the joiner sends memberInfo.
        /// </summary>
        private void Instance_OnMeidaConnect(bool success)
        {
            try
            {
                if (!success)//连接失败
                {
                    if (OnConnectMediaServerFailed != null)
                    {
                        OnConnectMediaServerFailed(null, null);

                    }
                    VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                    audioChatDispatcher.SetInVideoChatProcess(false);
                    audioChatDispatcher.RemoveAVChatSession(otherUserJid);
                    return;
                }
                if (curState == videoChatState.inChat)
                {
                    StartTimming();
                    OpenLocalAudio();
                    MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[mRoomJID];
                    string localJID = IMPPManager.Instance.UserInfo.Jid;
                    MemberInfo localInfo = room.MemberDictionary[localJID];
                    if (room.CompereJID == IMPPManager.Instance.UserInfo.Jid)//如果当前用户是房间创建者
                    {
                        RenderRemoteAudio(mRoomJID, otherUserJid);
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, localInfo,
                            "passagewayInfo");
                    }
                    else
                    {
                        AVRoomManager.Instance.SetDeviceAndChannelRequest(room.RoomID, room.ChatRoomJID, localInfo,
                            "memberInfo");
                    }
                }
            }
            catch(Exception ex)
            {
                Loger.Error(ex);
            }
            finally
            {
                // Because the handler unsubscribes here, each connect attempt needs a new
                // subscription; OnInviteAcceptReplied and OnJoinRoomSuccessed each add one.
                MediaWorker.Instance.OnMeidaConnect -= Instance_OnMeidaConnect;
            }

        }

        /// <summary>
        /// Opens the microphone. OpenMic fills the channel number, which is stored with Mic on the
        /// local member entry that is later sent with SetDeviceAndChannelRequest.
        /// </summary>
        private void OpenLocalAudio()
        {
            try
            {
                string localJID = IMPPManager.Instance.UserInfo.Jid;
                MemberInfo localInfo = AVRoomManager.Instance.RoomDictionary[mRoomJID].MemberDictionary[localJID];
                uint channel = 0;
                MediaWorker.Instance.OpenMic(ref channel);
                // A selected voice device index of 0 or more gives Mic the value 1; otherwise Mic
                // takes the index itself, for example -1.
                localInfo.Mic = MultiplayerAV.Define.Define.Instance.SelectedDevice.VoiceDevice > -1 ? 1 : MultiplayerAV.Define.Define.Instance.SelectedDevice.VoiceDevice;
                localInfo.VoiceChannel = channel;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Same microphone check as OnPassageInfoArrived, wrapped so that a lookup or request error
        /// is only logged.
        /// </summary>
        private void RenderRemoteAudio(string roomJID, string othterJID)
        {
            try
            {
                MemberInfo remoteInfo = AVRoomManager.Instance.RoomDictionary[roomJID].MemberDictionary[othterJID];
                if (remoteInfo.Mic == (Int32)AVRoomManager.MemberDevice.On)
                {
                    MediaWorker.Instance.RequestVoice(remoteInfo.VoiceChannel);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

    }
}
