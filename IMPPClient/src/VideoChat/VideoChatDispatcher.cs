/*
 * Singleton dispatcher for one-to-one video calls. It receives every AVRoomManager room event,
 * ignores rooms that are not P2P rooms in video mode, and routes the rest to sessions or notice
 * windows kept in the base-class tables. An incoming invite rings and then either creates a
 * VideoChatObj inside the open chat window or shows a FrmVideoChatTips window. A room close is
 * read from the session's state as a hang-up, a cancel or a refusal. Each of these ends the
 * session on the UI thread and clears the busy flag.
 */
using IMPP.Client.MultiplayerAV.AVRoom;
using MediaSlider;
using System;
using System.Collections;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.SingleChat;
using System.IO;

namespace IMPP.Client.VideoChat
{
    /// <summary>
    /// Video-only dispatcher; handles events only from one-to-one rooms in video mode.
    /// </summary>
    public class VideoChatDispatcher : SingleAVDispatcher
    {
        private static VideoChatDispatcher _instance; //单例模式

        /// <summary>
        /// The instance is created on the first call and reused afterwards.
        /// </summary>
        public static VideoChatDispatcher GetInstance()
        {
            if (_instance == null)
            {
                _instance = new VideoChatDispatcher();
            }
            return _instance;
        }

        //私有构造函数
        private VideoChatDispatcher()
        {
            // Both base-class tables are created here, so the table methods work only on an
            // instance obtained through GetInstance.
            htAVChats = new Hashtable();
            htFrmAVTips = new Hashtable();
        }

        #region//多人房间消息抓取与分配

        /// <summary>
        /// 开启摄像头成功：MemberInfo/  关闭摄像头成功：videoStop //Avroom.cs
        /// 关闭房间关闭：CloseRoom //AvroomManager发的。
        /// 检查网络设置成功。
        /// 获取房间成员成功：GoToPassage：获取推流地址成功；GetRoomMembers：获取成员成功。
        /// 退出房间成功。
        /// </summary>
        protected override void Instance_OnAVRoomStateChange(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray)
        {
            try
            {
                // Only rooms that are one-to-one and in video mode are handled; any other room
                // returns here without action.
                MultiplayerAVRoom objAVRoom = AVRoomManager.Instance.RoomDictionary[roomJID];
                if (objAVRoom == null || objAVRoom.ChatRoomType != ChatRoomTypeEnum.P2P || objAVRoom.Pattern != PatternEnum.Video)
                {
                    return;
                }
                switch (eventType)
                {
                    ///事件：视频聊天创建失败
                    case EventTypeEnum.CreateRoomFailed:
                        CreateRoomFailed(roomJID);
                        break;
                    ///事件：视频聊天邀请到达
                    case EventTypeEnum.RoomInvite:
                        if (objAVRoom.ChatRoomType == ChatRoomTypeEnum.P2P)
                        {
                            // For an invite, the inviter's JID arrives as the second extra
                            // parameter.
                            string otherJID = parameterArray[1] as string;
                            VideoInviteArrived(otherJID, roomJID);
                        }
                        break;
                    ///事件：视频聊天打开成功
                    case EventTypeEnum.OpenDevice:
                    ///事件：视频聊天结束
                    case EventTypeEnum.CloseDevice:
                    ///开启/关闭摄像头成功，获取用户视频地址成功回调断线，网络重新设置
                    case EventTypeEnum.RemoveDevice:
                        if (objAVRoom.ChatRoomType == ChatRoomTypeEnum.P2P)
                        {
                            // body selects the sub-event. "memberInfo" carries a member's stream
                            // details; "videoStart" together with CloseDevice means the peer
                            // turned video off.
                            if (body == "memberInfo")
                            {
                                string otherJID = parameterArray[0] as string;
                                //如果对方是主持方，获取自身房间视频地址
                                if (otherJID == objAVRoom.CompereJID)
                                {
                                    GetAVChatSession(otherJID).OnPassageInfoArrived(roomJID, otherJID);
                                }
                                else
                                {
                                    // A member who is not the compere is handled as the peer
                                    // joining, which means the invite was accepted.
                                    MemberInfoArrived(roomJID, otherJID);
                                }
                            }
                            else if (body == "videoStart" && eventType == EventTypeEnum.CloseDevice)
                            {
                                //停止与对方视频连接
                                string otherJID = parameterArray[0] as string;
                                (GetAVChatSession(otherJID) as VideoChatObj).OnOtherVideoOff();
                            }
                        }
                        break;
                    ///事件：视频聊天加入成功
                    case EventTypeEnum.JoinRoomSuccessed:
                        // Join results are matched to a session by the room's CompereJID, not by
                        // an event parameter.
                        GetAVChatSession(objAVRoom.CompereJID).OnJoinRoomSuccessed(roomJID);
                        break;
                    ///事件：视频聊天加入失败
                    case EventTypeEnum.JoinRoomFailed:
                        JoinRoomFailed(objAVRoom.CompereJID);
                        break;
                    ///事件：视频聊天房间关闭
                    case EventTypeEnum.CloseRoom:
                        // The compere JID is passed as a fallback for when no session matches the
                        // room and only a notice window exists.
                        RoomClosed(roomJID, objAVRoom.CompereJID);
                        break;
                    ///事件：创建视频聊天房间成功
                    case EventTypeEnum.CreateRoomSuccessed:
                        // Successful creation and video changes need no action here.
                        break;
                    case EventTypeEnum.VideoChange:
                        break;
                }
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 视频聊天邀请来了
        /// </summary>
        /// <param name="otherJID"></param>
        /// <param name="roomJID"></param>
        private void VideoInviteArrived(string otherJID, string roomJID)
        {
            mainWin.Invoke(new Action(() =>
            {
                ShowTipsAndRinging(otherJID, roomJID);
            }));
        }
        /// <summary>
        /// 响铃并显示窗口
        /// </summary>
        /// <param name="otherJID"></param>
        /// <param name="roomJID"></param>
        private void ShowTipsAndRinging(string otherJID, string roomJID)
        {
            try
            {
                //如果未开启免打扰（多人）并且（音视频开启）
                if (ConfigSystemManager.GetSettingsInstance.AudioVideoEnable && !ConfigSystemManager.GetSettingsInstance.AllEnable && !GetInVideoChatProcess())
                {
                    // Default ringtone; it is replaced by the user's configured file only when
                    // that path is non-blank and the file exists.
                    string soundPath = IMPP.Helper.Config.ConfigPath.Common.SoundPath + "ring.wav";
                    if (!string.IsNullOrWhiteSpace(ConfigSystemManager.GetSettingsInstance.AudioVideoPath) && File.Exists(ConfigSystemManager.GetSettingsInstance.AudioVideoPath))
                    {
                        soundPath = ConfigSystemManager.GetSettingsInstance.AudioVideoPath;
                    }
                    // PlaySound sleeps for seconds, so it runs on a background thread that will
                    // not keep the process alive.
                    Thread soundThread = new Thread(new ParameterizedThreadStart(PlaySound));
                    soundThread.IsBackground = true;
                    soundThread.Start(soundPath);
                }
                // The invite is routed by whether a chat window with the caller is open. If so, a
                // session is created inside it; otherwise a standalone notice window is shown.
                frmP2PChat frmChat = VideoChatUtil.GetFrmChat(otherJID);
                if (frmChat != null)
                {
                    // While busy, no second session is created and only a note is appended to the
                    // chat window. The ringtone above was already skipped by the same busy check.
                    if (!GetInVideoChatProcess())
                    {
                        VideoChatObj objAVSession = new VideoChatObj(frmChat);
                        AddAVChatSession(otherJID, objAVSession); //将会话对象加入到音视频集合中
                        objAVSession.OnVideoInviteArrived(otherJID, roomJID);
                    }
                    else
                    {
                        frmChat.appendMessage("由于你正在音视频通话中，忽略了对方的音视频请求");
                    }
                }
                else
                {
                    // No session is stored in this branch, only the notice window. RoomClosed
                    // relies on that window when it finds no session for the room.
                    FrmVideoChatTips frmVideoTip = new FrmVideoChatTips(otherJID);
                    AddFrmAVTip(otherJID, frmVideoTip);   //将通知窗口加入音视频集合中

                    frmVideoTip.Show();
                    frmVideoTip.FrmTips_OnInviteArrived(otherJID, roomJID);
                }
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 成员信息到达1：视频接通
        /// </summary>
        /// <param name="roomJID"></param>
        /// <param name="otherJID"></param>
        private void MemberInfoArrived(string roomJID, string otherJID)
        {
            // Acts only while the session's video window has not started, so a repeated
            // member-info event for the same peer does not re-run the accept handling.
            VideoChatObj objAVSession = GetAVChatSession(otherJID) as VideoChatObj;
            if (!objAVSession.IsVideoWindowStarted())
            {
                mainWin.Invoke(new Action(() =>
                {
                    try
                    {
                        objAVSession.OnInviteAcceptReplied(roomJID, otherJID);
                    }
                    catch (Exception e)
                    {
                        Loger.Error(e);
                    }
                }));
            }
        }

        /// <summary>
        /// 房间关闭
        /// </summary>
        /// <param name="roomJID"></param>
        /// <param name="CompereJID"></param>
        private void RoomClosed(string roomJID, string CompereJID)
        {
            try
            {
                // The peer is found from the room, and the session state then picks the outcome:
                // inChat means hang-up, invited means the invite was cancelled, inviting means it
                // was refused. Any other state does nothing.
                string otherJID = GetOtherJIDByRoom(roomJID);
                SingleAVSession objAVSession = GetAVChatSession(otherJID);
                if (objAVSession != null)
                {
                    videoChatState state = objAVSession.GetGurState();
                    if (state == videoChatState.inChat)
                    {
                        VideoHangedUp(otherJID);
                    }
                    else if (state == videoChatState.invited)
                    {
                        VideoInviteCanceled(otherJID);
                    }
                    else if (state == videoChatState.inviting)
                    {
                        VideoInviteRefused(otherJID);
                    }
                }
                else
                {
                    // With no session, a pending notice window from the compere means an invite
                    // that had not been answered was withdrawn.
                    Form frmAVTips = GetFrmAVTip(CompereJID);
                    if (frmAVTips != null)
                    {
                        VideoInviteCanceled(CompereJID);
                    }
                }
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 视频聊天邀请方取消
        /// </summary>
        ///<param name="otherJID"></param>
        private void VideoInviteCanceled(string otherJID)
        {
            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    // With the chat window open, the session handles the cancel and the busy flag
                    // is cleared. Without it, only the notice window is marked cancelled and
                    // dropped, and the busy flag is left as is.
                    frmP2PChat chatWindow = VideoChatUtil.GetFrmChat(otherJID);
                    if (chatWindow != null)
                    {
                        GetAVChatSession(otherJID).OnAVInviteCanceled();
                        SetInVideoChatProcess(false);
                    }
                    else
                    {
                        FrmVideoChatTips frmVideoTips = GetFrmAVTip(otherJID) as FrmVideoChatTips;
                        if (frmVideoTips != null)
                        {
                            frmVideoTips.setOperationCanceled();
                            RemoveFrmAVTip(otherJID);
                        }
                    }
                    // RemoveAVChatSession does nothing when no session exists for the JID.
                    RemoveAVChatSession(otherJID);
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
            }));
        }

        /// <summary>
        /// 视频聊天邀请被拒绝
        /// </summary>
        private void VideoInviteRefused(string otherJID)
        {
            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    GetAVChatSession(otherJID).OnInviteRefusedReplied(otherJID);
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
            }));

            // These run after Invoke returns, so the session has handled the refusal before it is
            // dropped.
            SetInVideoChatProcess(false);
            RemoveAVChatSession(otherJID);
        }

        /// <summary>
        /// 音视频挂断
        /// </summary>
        /// <param name="otherJID"></param>
        private void VideoHangedUp(string otherJID)
        {
            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    GetAVChatSession(otherJID).OnAVHangedUp();
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
            }));
            // Same ordering as the refusal path: the session reacts to the hang-up first, then the
            // busy state and session entry are cleared.
            SetInVideoChatProcess(false);
            RemoveAVChatSession(otherJID);
        }
        #endregion New
    }
}
