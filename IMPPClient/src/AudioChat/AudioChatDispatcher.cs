/*
 * Routes events from one-to-one voice rooms into per-contact audio sessions or popup tip windows.
 * Instance_OnAVRoomStateChange drops every other kind of room and sends each event type to a
 * handler. Invite arrival and invite cancellation are marshalled onto the main window's thread
 * with mainWin.Invoke before they touch any form. Sessions are looked up by the other party's JID
 * and tip windows by a contact JID, held in the two Hashtables that the private constructor of the
 * lazily built single instance creates. Each handler catches and logs its own exceptions, so none
 * reaches the event source.
 */
using System;
using System.Collections;
using IMPP.Client;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.VideoChat;
using IMPP.Helper.Config;
using Utilities.Lib.Base.NLog;
using Xilium.CefGlue;
using System.Threading;
using System.Windows;
using System.IO;
using System.Windows.Forms;

namespace IMPP.Client.AudioChat
{
    public class AudioChatDispatcher : SingleAVDispatcher
    {
        #region 单列模式
        /// <summary>
        /// Built on the first GetInstance call and reused afterwards; the null check and the
        /// assignment are not locked.
        /// </summary>
        private static AudioChatDispatcher _instance;
        public static AudioChatDispatcher GetInstance()
        {
            if (_instance == null)
            {
                _instance = new AudioChatDispatcher();
            }
            return _instance;
        }
        /// <summary>
        /// Creates the two inherited Hashtables before any room event can be handled; being
        /// private, it leaves GetInstance as the only way to get an instance.
        /// </summary>
        private AudioChatDispatcher()
        {
            htAVChats = new Hashtable();
            htFrmAVTips = new Hashtable();
        }
        #endregion

        protected override void Instance_OnAVRoomStateChange(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray)
        {
            try
            {
                // A null entry means the room is still being built, so it returns; any room that
                // is not P2P with the Voice pattern also returns, so video and multi-party rooms
                // reach none of the handlers below.
                var mul = AVRoomManager.Instance.RoomDictionary[roomJID];
                if (mul == null
                    //房间正在建立,此时无对象
                  || (mul != null && (mul.ChatRoomType != ChatRoomTypeEnum.P2P || mul.Pattern != PatternEnum.Voice)))//房间建立完毕，是属于自己的并且是录音类型的
                    return;

                switch (eventType)
                {
                    case EventTypeEnum.CreateRoomFailed:
                        CreateRoomFailed(roomJID);
                        break;
                    case EventTypeEnum.RoomInvite:
                        if (mul.ChatRoomType == ChatRoomTypeEnum.P2P)//第二个人的回复
                        {
                            // The second element of parameterArray carries the other party's JID,
                            // which keys the chat window, session and tip lookups in
                            // AudioInviteArrived.
                            string otherJid = parameterArray[1] as string;
                            AudioInviteArrived(otherJid, roomJID);
                        }
                        break;
                    case EventTypeEnum.OpenDevice:
                    case EventTypeEnum.CloseDevice:
                    case EventTypeEnum.RemoveDevice:
                        {
                            if (mul.ChatRoomType == ChatRoomTypeEnum.P2P)
                            {
                                // Only device events whose body is "memberInfo" are acted on, and
                                // parameterArray[0] names the member. If the member is the room's
                                // compere, the session stored under that JID gets the channel
                                // info; otherwise the session under the member's JID treats the
                                // event as the invitee accepting.
                                if (body == "memberInfo")
                                {
                                    string user = parameterArray[0] as string;
                                    if (user == mul.CompereJID)//发起者
                                    {
                                        GetAVChatSession(user).OnPassageInfoArrived(roomJID, user);
                                    }
                                    else//被邀请者
                                    {
                                        GetAVChatSession(user).OnInviteAcceptReplied(roomJID, user);
                                    }
                                }
                            }
                        }
                        break;
                    case EventTypeEnum.JoinRoomSuccessed:
                        {
                            // The session here is looked up by CompereJID, not by the other party
                            // derived from the room.
                            GetAVChatSession(mul.CompereJID).OnJoinRoomSuccessed(roomJID);
                        }
                        break;
                    case EventTypeEnum.JoinRoomFailed:
                        JoinRoomFailed(mul.CompereJID);
                        break;
                    case EventTypeEnum.CloseRoom:
                        RoomClosed(roomJID, mul.CompereJID);
                        break;
                    case EventTypeEnum.CreateRoomSuccessed:
                        break;
                    case EventTypeEnum.VideoChange:
                        break;
                }
            }
            catch (NullReferenceException ep)
            {
                Loger.Error(ep);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        private void AudioInviteArrived(string otherJID, string roomJID)
        {
            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    // The ring plays only when audio/video alerts are on, AllEnable is off and no
                    // video chat is running. A configured AudioVideoPath replaces SoundPath +
                    // "ring.wav" only if it is non-blank and the file exists.
                    if (ConfigSystemManager.GetSettingsInstance.AudioVideoEnable && !ConfigSystemManager.GetSettingsInstance.AllEnable
                                       && (!VideoChatDispatcher.GetInstance().GetInVideoChatProcess()))
                    {
                        string fileName = ConfigPath.Common.SoundPath + "ring.wav";
                        if (!string.IsNullOrWhiteSpace(ConfigSystemManager.GetSettingsInstance.AudioVideoPath) && File.Exists(ConfigSystemManager.GetSettingsInstance.AudioVideoPath))
                        {
                            fileName = ConfigSystemManager.GetSettingsInstance.AudioVideoPath;
                        }
                        // A background thread keeps the UI thread free while the sound plays, and
                        // IsBackground lets the process exit without waiting for it.
                        Thread soundth = new Thread(PlaySound) { IsBackground = true };
                        soundth.Start(fileName);
                    }

                    // With a chat window open for the sender, the invite goes to a new
                    // AudioChatSession registered under the sender's JID; during a video chat a
                    // notice is appended instead and no session is made. With no window open, a
                    // tip form is registered under the same JID, shown, and then given the invite.
                    frmP2PChat frmChat = VideoChatUtil.GetFrmChat(otherJID);
                    if (frmChat != null)
                    {
                        if (!VideoChatDispatcher.GetInstance().GetInVideoChatProcess())
                        {
                            AudioChatSession sess = new AudioChatSession(frmChat);
                            AddAVChatSession(otherJID, sess);
                            sess.OnAudioInviteArrived(otherJID, roomJID);
                        }
                        else
                        {
                            frmChat.appendMessage("由于你正在音视频通话中，忽略了对方的音视频请求");
                        }
                    }
                    else
                    {
                        FrmAudioChatTips frm = new FrmAudioChatTips(otherJID);
                        AddFrmAVTip(otherJID, frm);
                        frm.Show();

                        frm.FrmTips_OnInviteArrived(otherJID, roomJID);
                    }
                }
                catch (NullReferenceException e)
                {
                    Loger.Error(e);
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
            }));
        }

        /// <summary>
        /// 按房间为索引删除和关闭会话的tip
        /// </summary>
        /// <param name="roomJID"></param>
        /// <param name="CompereJID"></param>
        private void RoomClosed(string roomJID, string CompereJID)
        {
            try
            {
                // The session's state picks the reaction: inChat hangs up, invited cancels the
                // received invite, and inviting counts the call as refused; any other state does
                // nothing.
                string otherJid = GetOtherJIDByRoom(roomJID);
                //会话窗口存在则关闭会话状态,否则关闭提示窗口
                var session = GetAVChatSession(otherJid) as AudioChatSession;
                if (session != null)
                {
                    var state = session.GetGurState();

                    if (state == videoChatState.inChat)
                        session.OnAVHangedUp();
                    else if (state == videoChatState.invited)
                        AudioInviteCanceled(otherJid);
                    else if (state == videoChatState.inviting)
                        session.OnInviteRefusedReplied(otherJid);

                }
                else if ((GetFrmAVTip(CompereJID)) != null)
                {
                    // When there is no session, the tip window is looked up under CompereJID
                    // rather than under the JID derived from the room.
                    AudioInviteCanceled(CompereJID);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void AudioInviteCanceled(string otherJID)
        {

            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    // Mirrors AudioInviteArrived: with a chat window the session is told of the
                    // cancel; otherwise the tip form is marked canceled and removed from the tips
                    // table.
                    frmP2PChat frmChat = VideoChatUtil.GetFrmChat(otherJID);
                    if (frmChat != null)
                    {
                        GetAVChatSession(otherJID).OnAVInviteCanceled();
                    }
                    else
                    {
                        FrmAudioChatTips frm = GetFrmAVTip(otherJID) as FrmAudioChatTips;
                        if (frm != null)
                        {
                            frm.setOperationCanceled();
                            RemoveFrmAVTip(otherJID);
                        }
                    }
                    // Runs in both branches, so the session entry for the JID is removed even when
                    // only a tip window existed.
                    RemoveAVChatSession(otherJID);
                }
                catch (NullReferenceException e)
                {
                    Loger.Error(e);
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
            }));
        }
    }
}
