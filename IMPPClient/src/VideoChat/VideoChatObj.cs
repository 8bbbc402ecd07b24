using System;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.VideoChat.ui;
using IMPP.Common;
using IMPP.Client.Framework.Utils;
using com.vision.smack;
using Utilities.Lib.Base.NLog;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.UI.SkinControl;
using IMPP.Client.AudioChat;
using System.Windows.Forms;

namespace IMPP.Client.VideoChat
{
    /// <summary>
    /// One-to-one video call session bound to a single chat window; curState moves idle -&gt;
    /// inviting (caller) or invited (callee) -&gt; inChat -&gt; idle.
    /// </summary>
    public class VideoChatObj : SingleAVSession
    {
        //窗口
        private FrmVideoChatPanel                videoChatPanel;
        private FrmVideoChat videoChatWrapper;

        private VideoChatDispatcher videoChatDispatcher;


        public VideoChatObj(frmP2PChat chat)
        {
            videoChatDispatcher = VideoChatDispatcher.GetInstance();
            this.p2pChat = chat;
            if (chat != null)
            {
                p2pChat.setVideoChatObj(this);
            }
            
        }



        /// <summary>
        /// 处理此视频邀请
        /// 1：检查自己是否在音视频的通话中
        /// 2: 弹出等待响应的面板
        /// 3: 注册相关的事件处理函数。接听，拒绝
        /// </summary>
        /// <param name="otherJID"></param>
        public void OnVideoInviteArrived(string otherJID,string roomJID)
        {
            try
            {
                mRoomJID = roomJID;
                this.otherUserJid = otherJID;
                //隐藏文本聊天面板
                p2pChat.hideMessagePanel();


                // A second invite is accepted only when no panel is open and the dispatcher
                // reports no video call in progress; otherwise this session is dropped from the
                // dispatcher and the invite is ignored without a reply.
                if (this.videoChatPanel == null && !videoChatDispatcher.GetInVideoChatProcess() )
                {
                    // Set before the panel opens, so a further invite arriving meanwhile takes the
                    // ignore branch.
                    videoChatDispatcher.SetInVideoChatProcess(true);
                    p2pChat.openVideoChatPanel(out this.videoChatPanel);
                    this.videoChatPanel.getPanel().Accept_Clicked += AcceptInvite_Clicked;
                    this.videoChatPanel.getPanel().Refuse_Clicked += RefuseInvite_Clicked;
                    this.videoChatPanel.getPanel().setPanelState(UIInterface.Base.DealPanelState.DealingState_New, "");
                    curState = videoChatState.invited;
                }
                else
                {
                    videoChatDispatcher.RemoveAVChatSession(this.otherUserJid);
                    p2pChat.appendMessage("由于你正在音视频通话中，忽略了对方的音视频请求");
                }
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }    
            
        }

        /// <summary>
        /// 对邀请的回应
        /// </summary>
        /// <param name="roomJID"></param>
        /// <param name="otherJID"></param>
        public override void OnInviteAcceptReplied(string roomJID, string otherJID)
        {
            // Only the caller acts on an accept reply; a late or duplicate reply in any other
            // state is ignored.
            if (curState != videoChatState.inviting)
            {
                return;
            }
            
            Jid anJid = new Jid(otherJID);

            // getUserInfo may return null here, and info.Name would then throw outside any try
            // block.
            UserInfo info = UserInfoManager.getUserInfo(anJid.getBareJid(), true);

            // The waiting panel must close before the call window opens, so that two windows for
            // the same call are never shown at once.
            CloseChatPanel();

            videoChatWrapper = new FrmVideoChat(this, info.Name, anJid.getBareJid());
            videoChatWrapper.Show();
            VideoChatUtil.ConnectMediaServer();
            int cameraDevice = ConfigSystemManager.GetSettingsInstance.CameraDevice;
            // Set after the media connect, so OnPassageInfoArrived renders nothing until the
            // window exists and the connection has been attempted.
            curState = videoChatState.inChat;
        }

        /// <summary>
        /// 对拒绝邀请的回应
        /// </summary>
        /// <param name="otherJID"></param>
        public override void OnInviteRefusedReplied(string otherJID)
        {
            CloseChatPanel();
            ShowMsgInP2PChat("对方未接听通话");
            curState = videoChatState.idle;
        }


        /// <summary>
        /// 加入会话室失败
        /// </summary>
        public override void OnJoinRoomFailed()
        {
            // State goes idle first, so that events arriving while the windows close do not act on
            // a call that has already ended.
            curState = videoChatState.idle;
            CloseChatPanel();
            if (videoChatWrapper != null)
            {
                if (!videoChatWrapper.IsDisposed)
                {
                    // Marks the close as not started by this user, so the window does not treat it
                    // as a local hang-up.
                    videoChatWrapper.setInitiativeToClose(false);
                    videoChatWrapper.Close();
                    videoChatWrapper = null;
                }                       
            }
            ShowMsgInP2PChat("您的其他终端已接听");
        }

        /// <summary>
        /// 其他终端已接听
        /// </summary>
        public override void OnOtherTerminalJoined()
        {
            CloseChatPanel();
            ShowMsgInP2PChat("您的其他终端已接听！");
            curState = videoChatState.idle;
            if (videoChatWrapper != null)
            {
                if (!videoChatWrapper.IsDisposed)
                {
                    videoChatWrapper.setInitiativeToClose(false);
                    videoChatWrapper.Close();
                    videoChatWrapper = null;
                }
            }
        }

        #region UI 点击事件
        /// <summary>
        /// 我邀请
        /// </summary>
        public void VideoInvite_Clicked()
        {
            try
            {
                // Clicks outside idle are ignored, so repeated clicks cannot create a second room.
                if (curState == videoChatState.idle)
                {
                    videoChatDispatcher.SetInVideoChatProcess(true);
                    p2pChat.openVideoChatPanel(out this.videoChatPanel);
                    videoChatPanel.getPanel().setPanelState(UIInterface.Base.DealPanelState.DealingState_Talking, "");
                    this.videoChatPanel.getPanel().Cancel_Clicked += BtnInviteCancel_Clicked;

                    //邀请方创建会话室
                    otherUserJid = p2pChat.getOtherUserInfo().Jid;
                    // The returned room id is kept, because every later close and join message is
                    // addressed to it.
                    mRoomJID = VideoChatUtil.SendP2PRoomCreationMessage(p2pChat.getOtherUserInfo().Jid, PatternEnum.Video);
                    // Must be set before the accept reply can arrive; OnInviteAcceptReplied acts
                    // only in the inviting state.
                    curState = videoChatState.inviting;

                    StartCountDown();
                }
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }
            
        }

        /// <summary>
        /// 接受邀请
        /// </summary>
        public void AcceptInvite_Clicked()
        {
            try
            {
                curState = videoChatState.invited;
                // Throws KeyNotFoundException if the room is not yet known locally; the catch only
                // logs it, and the panel stays open.
                MultiplayerAVRoom mRoom = AVRoomManager.Instance.RoomDictionary[mRoomJID];
                // State stays invited until OnJoinRoomSuccessed moves it to inChat and connects
                // the media server.
                AVRoomManager.Instance.JoinRoomRequest(mRoom.RoomID, mRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);

                CloseChatPanel();

                Jid FromJID = new Jid(otherUserJid);

                SingleAVDispatcher.StopSound();

                UserInfo info = UserInfoManager.getUserInfo(FromJID.getBareJid(), true);
                videoChatWrapper = new FrmVideoChat(this, info.Name, FromJID.getBareJid());
                videoChatWrapper.Show();
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }

            
  
        }

        /// <summary>
        /// 拒绝邀请
        /// </summary>
        public void RefuseInvite_Clicked()
        {
            try
            {
                // Cleared first, so a new invite can be handled even if a later step throws.
                VideoChatDispatcher.GetInstance().SetInVideoChatProcess(false);
                CloseChatPanel();
                // Leaving the room is how the refusal reaches the caller; there is no separate
                // refuse message.
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                curState = videoChatState.idle;

                SingleAVDispatcher.StopSound();

                //此会话出错，从内存中移除此会话
                videoChatDispatcher.RemoveAVChatSession(otherUserJid);                

                ShowMsgInP2PChat("视频通话未接听");
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }
            
        }


        public override void BtnInviteCancel_Clicked()
        {
            try
            {
                // The room is left before the local process flag is cleared, so the peer is told
                // even if later UI steps fail.
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                VideoChatDispatcher.GetInstance().SetInVideoChatProcess(false, mRoomJID);
                CloseChatPanel();

                ShowMsgInP2PChat("视频通话已取消");
                curState = videoChatState.idle;

                //此会话出错，从内存中移除此会话
                videoChatDispatcher.RemoveAVChatSession(otherUserJid);
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }
            
        }


        #endregion


        /// <summary>
        /// 通话取消， 关闭通话界面
        /// </summary>
        public override void OnAVInviteCanceled()
        {
            CloseChatPanel();
            ShowMsgInP2PChat("视频通话已取消");
            curState = videoChatState.idle;

            SingleAVDispatcher.StopSound();

            if (videoChatWrapper != null)
            {
                if (!videoChatWrapper.IsDisposed)
                {
                    videoChatWrapper.setInitiativeToClose(false);
                    videoChatWrapper.Close();
                    videoChatWrapper = null;
                }
            }
        }


        public override void OnAVHangedUp()
        {
            if (videoChatWrapper != null)
            {
                // Unlike the other close paths, IsDisposed is not checked before Close here.
                videoChatWrapper.setInitiativeToClose(false);
                videoChatWrapper.Close();
                videoChatWrapper = null;
            }
            curState = videoChatState.idle;
        }

        public override void CloseAVSession()
        {
            // Closing the panel in the inviting case runs OnChatClose first, which sends the room
            // close and resets state before the UI goes away.
            switch (this.curState)
            {
                case videoChatState.inviting:
                    this.OnChatClose(true);
                    this.videoChatPanel.Close();
                    break;
                case videoChatState.inChat:
                    // Null when in chat if the window was already cleared, which makes this throw.
                    this.videoChatWrapper.Close();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 挂断视频
        /// 1：退出会话室
        /// 2: 清理摄像头、麦、扬声器
        /// 3：通知对方停止媒体服务器数据传送
        /// 4：取消本地订阅
        /// </summary>        
        public void VideoHangUp_Clicked()
        {
            try
            {
                VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                VideoChatDispatcher.GetInstance().SetInVideoChatProcess(false);
                curState = videoChatState.idle;
                // Only the reference is dropped; the window is not closed here, so it closes
                // itself before or after this call.
                videoChatWrapper = null;         
                
                videoChatDispatcher.RemoveAVChatSession(otherUserJid);
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }
            
        }


        /// <summary>
        /// 对方的终端地址到达了
        /// </summary>
        /// <param name="roomJID"></param>
        /// <param name="othterJID"></param>
        public override void OnPassageInfoArrived(string roomJID, string othterJID)
        {
            // Remote media is rendered only once the call window exists; passage info that arrives
            // earlier is dropped.
            if (curState == videoChatState.inChat  && videoChatWrapper != null)
            {
                videoChatWrapper.RenderRemoteAudioAndVideo(roomJID, othterJID);
            }
        }

        /// <summary>
        /// 加入会话室成功
        /// </summary>
        public override void OnJoinRoomSuccessed(string roomJID)
        {
            // Only the callee reaches inChat here; the caller reaches inChat in
            // OnInviteAcceptReplied.
            if (curState == videoChatState.invited)
            {
                curState = videoChatState.inChat;
                VideoChatUtil.ConnectMediaServer();
            }
        }

        /// <summary>
        /// 对方关了摄像头
        /// </summary>
        public void OnOtherVideoOff()
        {
            if (curState == videoChatState.inChat && videoChatWrapper != null)
            {
                videoChatWrapper.UpdateOtherVideo();
            }
        }

        /// <summary>
        /// 视频窗口是否已启动
        /// </summary>
        /// <returns></returns>
        public bool IsVideoWindowStarted()
        {
            bool booRet = true;
            // False only while the caller is still waiting with no call window; every other state
            // counts as started, including idle.
            if (curState == videoChatState.inviting && videoChatWrapper == null)
            {
                booRet = false;
            }
            return booRet;
        }

        protected override void CloseChatPanel()
        {
            // Safe to call repeatedly; after the first call the panel is null.
            if (videoChatPanel == null) return;

            videoChatPanel.Close();
            this.videoChatPanel = null;
            
        }

        #region 获取与设置视频面板
        /// <summary>
        /// 获取视频界面
        /// </summary>
        /// <returns>视频panal</returns>
        public FrmVideoChatPanel GetVideoChatPanel()
        {
            return this.videoChatPanel;
        }

        public void SetVideoChatPanel(FrmVideoChatPanel value)
        {
            this.videoChatPanel = value;
        }
        #endregion

        public void OnAppClose()
        {
            try
            {
                // idle sends nothing; every other state leaves the room so the peer does not keep
                // a stale call.
                switch (curState)
                {
                    case videoChatState.inviting:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        break;
                    case videoChatState.invited:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        break;
                    case videoChatState.inChat:
                        // In inChat the window is closed before the room close message is sent.
                        videoChatWrapper.setInitiativeToClose(false);
                        videoChatWrapper.Close();
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        break;
                    default:
                        break;
                }
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }    
        }

        /// <summary>
        /// bTabClose only decides whether a message is written to the chat window; the room is left
        /// in both cases.
        /// </summary>
        public void OnChatClose(bool bTabClose)
        {
            try
            {
                switch (curState)
                {
                    case videoChatState.inviting:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        VideoChatDispatcher.GetInstance().SetInVideoChatProcess(false);
                        curState = videoChatState.idle;

                        videoChatDispatcher.RemoveAVChatSession(otherUserJid);
                        if (bTabClose)
                        {
                            ShowMsgInP2PChat("视频通话已取消");
                        }
                        break;
                    case videoChatState.invited:
                        VideoChatUtil.SendRoomCloseMessage(mRoomJID);
                        VideoChatDispatcher.GetInstance().SetInVideoChatProcess(false);
                        curState = videoChatState.idle;

                        videoChatDispatcher.RemoveAVChatSession(otherUserJid);
                        if (bTabClose)
                        {
                            ShowMsgInP2PChat("视频通话未接听");
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }    
        }
        
    }
}
