/*
 * Static handlers that turn multiplayer audio/video room events into updates of a chat-room form
 * and of the shared MediaWorker. Each public method receives the form as IMultiplayerAVUI, the
 * room, and UI callbacks passed in as delegates. It then branches on whether the room is the one
 * held in AVRoomManager.Instance.JoinRoomID, or only shares the given chatRoomJID and appears in a
 * waiting panel. Device events arrive as positional parameter arrays and are funnelled into
 * RefreshDeviceAndState, which works out display states and requests or refuses remote channels.
 * Joining pulls other members' streams through RequestChannel, while closing, leaving and
 * disconnecting stop local devices and refuse remote channels before panels are closed.
 */
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UserAudioStatus = IMPP.UI.SkinControl.ChatListSubItem.UserAudioStatus;

namespace IMPP.Client.Business.MultiAVManage.Classes
{
    /// <summary>
    /// The class holds no state of its own. All coordination goes through the AVRoomManager and
    /// MediaWorker singletons and through the panels exposed by the form.
    /// </summary>
    public class MultiplayerAVRoomUpdater
    {
        /// <summary>
        /// Handles a rejected create or join in three steps: pick a message, then close or un-spin
        /// the matching panel, then show the message. A failed create always gets the same fixed
        /// message. A failed join takes its message from a single server code in parameterArray.
        /// </summary>
        public static void CreateOrJoinFailed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, bool isCreate, params Object[] parameterArray)
        {
            // An empty message means no box is shown. This happens when a join reports an unknown
            // code or a parameter array of any length other than one.
            string errorMessage = string.Empty;
            if (isCreate)
            {
                errorMessage = "相关聊天室已存在，无法创建聊天室！";
            }
            else
            {
                if (parameterArray != null && parameterArray.Length == 1)
                {
                    // error1 maps to the already-joined message and error2 to the room-full
                    // message. Calling ToString on a null element would throw here.
                    switch (parameterArray[0].ToString())
                    {
                        case "error1":
                            errorMessage = "您已加入该聊天室中！";
                            break;
                        case "error2":
                            errorMessage = "成员已满，请等待！";
                            break;
                        default:
                            break;
                    }
                }
            }

            // A failed create closes the panel that was opened for the new room. A failed join
            // keeps the waiting panel open and only hides its loading overlay.
            if (isCreate)
            {
                if (roomInfo.Pattern == PatternEnum.Video && frmMultiplayerAV.MultiVideoPanel != null)
                {
                    frmMultiplayerAV.MultiVideoPanel.Close();
                }
                else if (roomInfo.Pattern == PatternEnum.Voice && frmMultiplayerAV.MultiAudioChatPanel != null)
                {
                    frmMultiplayerAV.MultiAudioChatPanel.Close();
                }
            }
            else
            {
                if (roomInfo.Pattern == PatternEnum.Video && frmMultiplayerAV.VideoWaitForJoinPanel != null)
                {
                    frmMultiplayerAV.VideoWaitForJoinPanel.SetLoadingPanel(false);
                }
                else if (roomInfo.Pattern == PatternEnum.Voice && frmMultiplayerAV.MultiAudioChatPanel != null)
                {
                    frmMultiplayerAV.MultiAudioChatPanel.SetLoadingPanel(false);
                }
            }

            // The form must be a frmChatRoom, because its Invoke is used to reach the UI thread.
            // The box is raised from a thread-pool task, so this handler returns without waiting
            // for the modal box to be dismissed.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                frmChatRoom frm = frmMultiplayerAV as frmChatRoom;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    return frm.Invoke(new Action(() =>
                    {
                        MessageBoxEx.Show(errorMessage, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                });
            }
        }
        /// <summary>
        /// Opens the panel that matches the room's pattern, hands it the room, connects to the
        /// media server if needed, and then pulls the existing members' streams. The connect step
        /// comes before RequestChannel, so the MediaWorker.RequestVoice calls run after a connect
        /// attempt.
        /// </summary>
        public static void CreateOrJoinSuccessed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, VoidFunctionDelegate OpenMultiVideoTabPage, OpenMultiAudioChatPanelDelegate OpenMultiAudioChatPanel, bool isCreate)
        {
            frmChatRoom frm = frmMultiplayerAV as frmChatRoom;
            // InvokeRequired is read once here. It decides whether the panel-opening delegates are
            // marshalled to the form's thread or called directly on the current one.
            bool isInvoke = frm.InvokeRequired;

            if (roomInfo.Pattern == PatternEnum.Video)
            {
                // The video tab is opened only when no video panel exists yet. An existing panel
                // is reused and just receives JoinInChatRoom below.
                if (frmMultiplayerAV.MultiVideoPanel == null)
                {
                    if (isInvoke)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            OpenMultiVideoTabPage();
                            // CloseLoadingPanel relies on OpenMultiVideoTabPage having assigned
                            // MultiVideoPanel on the form; otherwise this dereferences null.
                            frmMultiplayerAV.MultiVideoPanel.CloseLoadingPanel();
                        }));
                    }
                    else
                    {
                        OpenMultiVideoTabPage();
                        frmMultiplayerAV.MultiVideoPanel.CloseLoadingPanel();
                    }
                }

                // JoinInChatRoom runs on the caller's thread after any Invoke above has returned,
                // so by then the panel exists.
                frmMultiplayerAV.MultiVideoPanel.JoinInChatRoom(roomInfo, isCreate);
            }
            else if (roomInfo.Pattern == PatternEnum.Voice)
            {
                // Unlike the video branch, the voice branch calls OpenMultiAudioChatPanel(false)
                // without checking whether an audio panel already exists.
                if (isInvoke)
                {
                    frm.Invoke(new Action(() =>
                    {
                        OpenMultiAudioChatPanel(false);
                    }));
                }
                else
                {
                    OpenMultiAudioChatPanel(false);
                }

                frmMultiplayerAV.MultiAudioChatPanel.JoinInChatRoom(roomInfo, isCreate);
            }

            // Connects only when not already connected. The port is stored as text and parsed
            // here, so a non-numeric or out-of-range port throws FormatException or
            // OverflowException.
            if (!MediaWorker.Instance.IsConnect)
            {
                MediaWorker.Instance.Connect(Config.ServerInfo.MultiAVServer.IP, uint.Parse(Config.ServerInfo.MultiAVServer.Port));
            }

            //员工拉取员工的视频
            RequestChannel(frmMultiplayerAV);
        }
        /// <summary>
        /// Reacts to a refused camera only for the joined room, and only while a video panel is
        /// open. The loading overlay works as a gate: with no overlay showing, nothing is reset and
        /// no message appears.
        /// </summary>
        public static void OpenCameraFailed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo)
        {
            //员工开启视频失败，就是通路不够
            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID && frmMultiplayerAV.MultiVideoPanel != null)
            {
                if (frmMultiplayerAV.MultiVideoPanel.HasPanelLoading())
                {
                    // The loading state is cleared first and the camera controls are then put into
                    // their closed layout.
                    frmMultiplayerAV.MultiVideoPanel.UpdatePanelLoadingStatus();
                    frmMultiplayerAV.MultiVideoPanel.UpdateVideoCloseStatus();
                }
                else
                {
                    return;
                }

                // 信息提示
                frmChatRoom frm = frmMultiplayerAV as frmChatRoom;
                // The warning is shown from a background task through Invoke, so the event handler
                // is not held up by the modal box.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    return frm.Invoke(new Action(() =>
                    {
                    MessageBoxEx.Show("暂无闲置视频通路，请等待！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                });
            }
        }
        /// <summary>
        /// When the server grants a camera, opens the local device and announces the channel to the
        /// room. This happens only for the joined room, only when SelectedDevice.VideoDevice is not
        /// -1, and only when a video panel exists.
        /// </summary>
        public static void OpenCameraSuccessed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo)
        {
            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID && IMPP.Client.MultiplayerAV.Define.Define.Instance.SelectedDevice.VideoDevice != -1
                && frmMultiplayerAV.MultiVideoPanel != null)
            {
                // Any loading overlay is updated before the device opens, whether or not the open
                // then succeeds.
                if (frmMultiplayerAV.MultiVideoPanel.HasPanelLoading())
                {
                    frmMultiplayerAV.MultiVideoPanel.UpdatePanelLoadingStatus();
                }
                // OpenCameraDevice returns the channel it opened. A return of 0 counts as no
                // channel, so no videoStart request is sent.
                UInt32 channelID = frmMultiplayerAV.MultiVideoPanel.OpenCameraDevice();
                if (channelID != 0)
                {
                    frmMultiplayerAV.MultiVideoPanel.SendChannelChangeRequest(roomInfo, "videoStart", channelID);
                }
            }
        }
        /// <summary>
        /// Unpacks a video-change event and passes it to RefreshDeviceAndState. parameterArray must
        /// hold the member JID at index 0, a DeviceTypeEnum at index 1 and a boxed uint channel at
        /// index 3; index 2 is not read.
        /// </summary>
        public static void VideoChange(
            IMultiplayerAVUI frmMultiplayerAV,
            MultiplayerAVRoom roomInfo,
            UpdateMemberStatusDelegate SetMultiAVMemberStatus,
            UCMultiAVChatRoomMember ucChatRoomMember,
            string chatRoomJID, params object[] parameterArray)
        {
            try
            {
                string jid = parameterArray[0].ToString();
                DeviceTypeEnum deviceType = (DeviceTypeEnum)parameterArray[1];
                // Unboxing needs exactly a uint, so a channel boxed as int throws
                // InvalidCastException. A short array throws IndexOutOfRangeException. Both are
                // only logged below.
                uint channelID = (uint)parameterArray[3];
                RefreshDeviceAndState(frmMultiplayerAV, roomInfo, SetMultiAVMemberStatus, ucChatRoomMember, EventTypeEnum.VideoChange, deviceType, chatRoomJID, jid, channelID);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_VideoChange:", ex);
            }
        }
        /// <summary>
        /// Same flow as OpenCameraFailed, but resets the desk-share controls instead of the camera
        /// controls.
        /// </summary>
        public static void OpenDeskShareFailed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo)
        {
            //员工开启视频失败，就是通路不够
            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID && frmMultiplayerAV.MultiVideoPanel != null)
            {
                /*更新视频分享布局为关闭布局*/
                if (frmMultiplayerAV.MultiVideoPanel.HasPanelLoading())
                {
                    frmMultiplayerAV.MultiVideoPanel.UpdatePanelLoadingStatus();
                    frmMultiplayerAV.MultiVideoPanel.UpdateDeskShareCloseStatus();
                }
                else
                {
                    return;
                }

                // 信息提示
                frmChatRoom frm = frmMultiplayerAV as frmChatRoom;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    return frm.Invoke(new Action(() =>
                    {
                    MessageBoxEx.Show("暂无闲置视频通路，请等待！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                });
            }
        }
        /// <summary>
        /// Screen-sharing counterpart of OpenCameraSuccessed, without the selected-device check. A
        /// non-zero channel from OpenDeskShare is announced as deskStart.
        /// </summary>
        public static void OpenDeskShareSuccessed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo)
        {
            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID && frmMultiplayerAV.MultiVideoPanel != null)
            {
                if (frmMultiplayerAV.MultiVideoPanel.HasPanelLoading())
                {
                    frmMultiplayerAV.MultiVideoPanel.UpdatePanelLoadingStatus();
                }
                UInt32 channelID = frmMultiplayerAV.MultiVideoPanel.OpenDeskShare();
                if (channelID != 0)
                {
                    frmMultiplayerAV.MultiVideoPanel.SendChannelChangeRequest(roomInfo, "deskStart", channelID);
                }
            }
        }
        /// <summary>
        /// Unpacks a device-open event with the same layout as VideoChange. RefreshDeviceAndState
        /// marks the device Opened and, for another member in the joined room, requests the new
        /// channel.
        /// </summary>
        public static void OpenDevice(
            IMultiplayerAVUI frmMultiplayerAV,
            MultiplayerAVRoom roomInfo,
            UpdateMemberStatusDelegate SetMultiAVMemberStatus,
            UCMultiAVChatRoomMember ucChatRoomMember,
            string chatRoomJID,
            params object[] parameterArray)
        {
            try
            {
                string jid = parameterArray[0].ToString();
                DeviceTypeEnum deviceType = (DeviceTypeEnum)parameterArray[1];
                uint channelID = (uint)parameterArray[3];
                RefreshDeviceAndState(frmMultiplayerAV, roomInfo, SetMultiAVMemberStatus, ucChatRoomMember, EventTypeEnum.OpenDevice, deviceType, chatRoomJID, jid, channelID);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_OpenDevice:", ex);
            }
        }
        /// <summary>
        /// Same unpacking, dispatched as RemoveDevice. RefreshDeviceAndState refuses the channel as
        /// it does for CloseDevice. Its status switch has no RemoveDevice case, so the displayed
        /// states stay Disabled instead of Closed.
        /// </summary>
        public static void RemoveDevice(IMultiplayerAVUI frmMultiplayerAV,
            MultiplayerAVRoom roomInfo,
            UpdateMemberStatusDelegate SetMultiAVMemberStatus,
            UCMultiAVChatRoomMember ucChatRoomMember,
            string chatRoomJID,
            params object[] parameterArray)
        {
            try
            {
                string jid = parameterArray[0].ToString();
                DeviceTypeEnum deviceType = (DeviceTypeEnum)parameterArray[1];
                uint channelID = (uint)parameterArray[3];
                RefreshDeviceAndState(frmMultiplayerAV, roomInfo, SetMultiAVMemberStatus, ucChatRoomMember, EventTypeEnum.RemoveDevice, deviceType, chatRoomJID, jid, channelID);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_RemoveDevice:", ex);
            }
        }
        /// <summary>
        /// Same unpacking, dispatched as CloseDevice. The member's channel is refused and the
        /// device is shown as Closed.
        /// </summary>
        public static void CloseDevice(
            IMultiplayerAVUI frmMultiplayerAV,
            MultiplayerAVRoom roomInfo,
            UpdateMemberStatusDelegate SetMultiAVMemberStatus,
            UCMultiAVChatRoomMember ucChatRoomMember,
            string chatRoomJID,
            params object[] parameterArray)
        {
            try
            {
                string jid = parameterArray[0].ToString();
                DeviceTypeEnum deviceType = (DeviceTypeEnum)parameterArray[1];
                uint channelID = (uint)parameterArray[3];
                RefreshDeviceAndState(frmMultiplayerAV, roomInfo, SetMultiAVMemberStatus, ucChatRoomMember, EventTypeEnum.CloseDevice, deviceType, chatRoomJID, jid, channelID);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_CloseDevice:", ex);
            }
        }
        /// <summary>
        /// Handles the end of a room. In the joined room it first stops local capture, then refuses
        /// every remote channel, then closes the panel for the pattern. In a room that only belongs
        /// to this chat it closes whichever panels are present, including the video waiting panel.
        /// </summary>
        public static void CloseRoom(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, VoidFunctionDelegate CloseMulitPanel, string chatRoomJID)
        {
            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
            {
                //终止媒体流
                CloseLocalDevice();
                // This overload looks the room up by JoinRoomID, so it has to run while JoinRoomID
                // is still set and the room is still in RoomDictionary.
                RefuseChannel(frmMultiplayerAV);

                if (roomInfo.Pattern == PatternEnum.Video && frmMultiplayerAV.MultiVideoPanel != null)
                {
                    frmMultiplayerAV.MultiVideoPanel.Close();
                }
                else if (roomInfo.Pattern == PatternEnum.Voice && frmMultiplayerAV.MultiAudioChatPanel != null)
                {
                    frmMultiplayerAV.MultiAudioChatPanel.Close();
                }
            }
            else if (roomInfo.ChatRoomJID == chatRoomJID)
            {
                if (roomInfo.Pattern == PatternEnum.Video)
                {
                    if (frmMultiplayerAV.MultiVideoPanel != null)
                    {
                        frmMultiplayerAV.MultiVideoPanel.Close();
                    }

                    if (frmMultiplayerAV.VideoWaitForJoinPanel != null)
                    {
                        frmMultiplayerAV.VideoWaitForJoinPanel.Close();
                    }
                }
                else if (roomInfo.Pattern == PatternEnum.Voice)
                {
                    if (frmMultiplayerAV.MultiAudioChatPanel != null)
                    {
                        frmMultiplayerAV.MultiAudioChatPanel.Close();
                    }

                    if (frmMultiplayerAV.MultiAudioChatPanel != null)
                    {
                        frmMultiplayerAV.MultiAudioChatPanel.Close();
                    }
                }
            }

            // CloseMulitPanel runs in every case, even when the room matches neither the joined
            // room nor this chat.
            CloseMulitPanel();
        }
        /// <summary>
        /// Reflects a member leaving. The member is set to the Joining status in every list that
        /// shows them. If the member is someone else and the room is the joined one, their streams
        /// are refused as well.
        /// </summary>
        public static void LeaveRoom(IMultiplayerAVUI frmMultiplayerAV,
            MultiplayerAVRoom roomInfo,
            UpdateMemberStatusDelegate SetMultiAVMemberStatus,
            UCMultiAVChatRoomMember ucChatRoomMember,
            string chatRoomJID,
            params object[] parameterArray)
        {
            try
            {
                string jid = parameterArray[0].ToString();
                if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
                {
                    // The indexer throws KeyNotFoundException for a JID that is not in the room.
                    // The catch below logs it and skips all further updates.
                    MemberInfo memberInfo = roomInfo.MemberDictionary[jid];
                    // When the local user is the one leaving, no channels are refused here; only
                    // other members' streams are dropped.
                    if (jid != IMPPManager.Instance.UserInfo.Jid)
                    {
                        //结束该成员媒体流请求
                        RefuseChannel(frmMultiplayerAV, jid);
                    }

                    //更新成员列表
                    if (roomInfo.Pattern == PatternEnum.Video && frmMultiplayerAV.MultiVideoPanel != null)
                    {
                        frmMultiplayerAV.MultiVideoPanel.UpdateMemberStatus(jid, UCMultiVideoMember.VoiceStatus.Joining);
                        SetMultiAVMemberStatus(ucChatRoomMember, jid, UserAudioStatus.Joining);
                    }
                    else if (roomInfo.Pattern == PatternEnum.Voice && frmMultiplayerAV.MultiAudioChatPanel != null)
                    {
                        SetMultiAVMemberStatus(frmMultiplayerAV.MultiAudioChatPanel.MemberListControl, jid, UserAudioStatus.Joining);
                    }
                }
                else
                {
                    if (roomInfo.ChatRoomJID == chatRoomJID)
                    {
                        // Outside the joined room, video members are listed in the waiting panel
                        // and voice members in the audio panel. A null panel throws, and the catch
                        // logs it.
                        UCMultiAVChatRoomMember memberList = null;
                        if (roomInfo.Pattern == PatternEnum.Video)
                        {
                            memberList = frmMultiplayerAV.VideoWaitForJoinPanel.MemberListControl;
                        }
                        else
                        {
                            memberList = frmMultiplayerAV.MultiAudioChatPanel.MemberListControl;
                        }
                        SetMultiAVMemberStatus(memberList, jid, UserAudioStatus.Joining);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_LeaveRoom:", ex);
            }
        }
        /// <summary>
        /// Switches a room from voice to video. Any audio panel is torn down first, whichever room
        /// it belonged to. The joined room then opens the video tab and either requests the camera
        /// or shows it as closed. Other rooms of this chat only show the video waiting panel.
        /// </summary>
        public static void ChangePatternSuccessed(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, SkinTabControl skinTabControl, CCSkinMain frm, VoidFunctionDelegate OpenMultiVideoTabPage, VoidFunctionDelegate VideoWaitForJoin, string chatRoomJID, params object[] parameterArray)
        {
            if (frmMultiplayerAV.MultiAudioChatPanel != null)
            {
                // The tab page is removed and IsChangePattern is set before DisposeAudioTab runs.
                // The reference is then cleared so that later checks of MultiAudioChatPanel find
                // no panel.
                skinTabControl.TabPages.Remove(frmMultiplayerAV.MultiAudioChatPanel.Parent as TabPage);
                frmMultiplayerAV.MultiAudioChatPanel.IsChangePattern = true;
                frmMultiplayerAV.MultiAudioChatPanel.DisposeAudioTab();
                frmMultiplayerAV.MultiAudioChatPanel = null;
            }

            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
            {
                // The video tab is opened only when this call is off the form's thread. If the
                // handler already runs on the UI thread, nothing in this branch runs.
                if (frm.InvokeRequired)
                {
                    frm.Invoke(new Action(() =>
                    {
                        string changePatternMaster = string.Empty;
                        // The initiator's JID is the only parameter. With no parameters or extra
                        // ones it stays empty, never matches the local JID, and the camera is
                        // shown closed.
                        if (parameterArray != null && parameterArray.Length == 1)
                        {
                            changePatternMaster = parameterArray[0].ToString();
                        }
                        OpenMultiVideoTabPage();
                        frmMultiplayerAV.MultiVideoPanel.CloseLoadingPanel();

                        // Only the member who started the change asks the server for a camera.
                        // Everyone else starts with the video controls in the closed state.
                        if (changePatternMaster == IMPP.Client.IMPPManager.Instance.UserInfo.Jid)
                        {
                            AVRoomManager.Instance.OpenCameraRequest(roomInfo.RoomID, roomInfo.ChatRoomJID);
                        }
                        else
                        {
                            frmMultiplayerAV.MultiVideoPanel.SetVideoCloseState();
                        }
                    }));
                }
            }
            else
            {
                // The same marshalling rule applies here: VideoWaitForJoin is only called when
                // InvokeRequired is true.
                if (roomInfo.ChatRoomJID == chatRoomJID && roomInfo.Pattern == PatternEnum.Video)
                {
                    if (frm.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            VideoWaitForJoin();
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Applies a mute or unmute to one member, or to all members except the host.
        /// parameterArray holds a target JID, lower-cased, where the literal all selects every
        /// joined non-host member, followed by a bool as text. Any other array length is ignored.
        /// </summary>
        public static void SetBannedSpeak(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, UpdateMemberStatusDelegate SetMultiAVMemberStatus, UCMultiAVChatRoomMember ucChatRoomMember, string chatRoomJID, params object[] parameterArray)
        {
            try
            {
                if (parameterArray.Length != 2)
                {
                    return;
                }

                string memberJID = parameterArray[0].ToString().ToLower();
                bool isBannedSpeak = false;
                // bool.TryParse is case-insensitive, so "True" or "true" bans. Text such as "1"
                // fails to parse, leaves false, and unmutes.
                bool.TryParse(parameterArray[1].ToString(), out isBannedSpeak);

                IEnumerable<MemberInfo> memberList = null;
                if (memberJID == "all")
                {
                    // Only members in the Joined state are touched, so members who are still
                    // waiting keep their current display.
                    memberList = roomInfo.MemberDictionary.Values.Where(c => c.JID != roomInfo.CompereJID).Where(c => c.MemberState == MemberStateEnum.Joined);
                }
                else
                {
                    memberList = roomInfo.MemberDictionary.Values.Where(c => c.JID == memberJID).Where(c => c.MemberState == MemberStateEnum.Joined);
                }

                // Both statuses are declared outside the loop and overwritten per member. A ban
                // sets only voiceStatus, so config keeps the last value computed, which starts at
                // Closed.
                UCMultiVideoMember.VoiceStatus voiceStatus = UCMultiVideoMember.VoiceStatus.Closed;
                UserAudioStatus config = UserAudioStatus.Closed;
                foreach (MemberInfo item in memberList)
                {
                    if (!isBannedSpeak)
                    {
                        // On unmute the display follows the member's Mic value. For example, 0
                        // shows Closed, 1 shows Opened, and 2 or any other value shows Disabled.
                        switch (item.Mic)
                        {
                            case 0:
                                voiceStatus = UCMultiVideoMember.VoiceStatus.Closed;
                                config = UserAudioStatus.Closed;
                                break;
                            case 1:
                                voiceStatus = UCMultiVideoMember.VoiceStatus.Opened;
                                config = UserAudioStatus.Opened;
                                break;
                            default:
                                voiceStatus = UCMultiVideoMember.VoiceStatus.Disabled;
                                config = UserAudioStatus.Disabled;
                                break;
                        }
                    }
                    else
                    {
                        voiceStatus = UCMultiVideoMember.VoiceStatus.Banned;
                    }

                    if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
                    {
                        if (roomInfo.Pattern == PatternEnum.Video)
                        {
                            // In video pattern both the video panel icon and the chat-room list
                            // change. In voice pattern both the audio panel list and the chat-room
                            // list change.
                            frmMultiplayerAV.MultiVideoPanel.UpdateMemberStatus(item.JID, voiceStatus);
                            SetMultiAVMemberStatus(ucChatRoomMember, item.JID, config);
                        }
                        else if (roomInfo.Pattern == PatternEnum.Voice)
                        {
                            SetMultiAVMemberStatus(frmMultiplayerAV.MultiAudioChatPanel.MemberListControl, item.JID, config);
                            SetMultiAVMemberStatus(ucChatRoomMember, item.JID, config);
                        }

                        // For the local user, MediaWorker is muted or unmuted to match. The ban
                        // flag is then stored on the video panel or on the audio panel, depending
                        // on the pattern.
                        if (IMPPManager.Instance.UserInfo.Jid == item.JID)
                        {
                            MediaWorker.Instance.AVAudioMute(isBannedSpeak);
                            if (isBannedSpeak)
                            {
                                frmMultiplayerAV.MultiVideoPanel.SetBannedAudio();
                            }
                            if (roomInfo.Pattern == PatternEnum.Video)
                            {
                                frmMultiplayerAV.MultiVideoPanel.BannedSpeak = isBannedSpeak;
                            }
                            else
                            {
                                frmMultiplayerAV.MultiAudioChatPanel.SetLocalBannedSpeak(isBannedSpeak);
                            }
                        }
                    }
                    else
                    {
                        // Rooms that only belong to this chat update just the chat-room member
                        // list.
                        if (roomInfo.ChatRoomJID == chatRoomJID)
                        {
                            SetMultiAVMemberStatus(ucChatRoomMember, item.JID, config);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_SetBannedSpeak:", ex);
            }
        }
        /// <summary>
        /// Bans or unbans one member's video. Parameters are the same as in SetBannedSpeak, but
        /// there is no all target. In the joined room, a banned remote member's incoming stream is
        /// refused and the matching channel field is reset.
        /// </summary>
        public static void SetBannedVideo(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, UpdateMemberStatusDelegate SetMultiAVMemberStatus, UCMultiAVChatRoomMember ucChatRoomMember, string chatRoomJID, params object[] parameterArray)
        {
            try
            {
                if (parameterArray.Length != 2)
                {
                    return;
                }

                string memberJID = parameterArray[0].ToString().ToLower();
                bool isBannedVideo = false;
                bool.TryParse(parameterArray[1].ToString(), out isBannedVideo);

                IEnumerable<MemberInfo> memberList = null;
                // Only joined members whose JID equals the lower-cased target are affected, so at
                // most the entries with that JID are visited.
                memberList = roomInfo.MemberDictionary.Values.Where(c => c.JID == memberJID).Where(c => c.MemberState == MemberStateEnum.Joined);

                UCMultiVideoMember.VideoStatus videoStatus = UCMultiVideoMember.VideoStatus.Closed;
                UserAudioStatus config = UserAudioStatus.Closed;
                foreach (MemberInfo item in memberList)
                {
                    if (!isBannedVideo)
                    {
                        // On unban, Camera values 0, 1 and 2 all show Closed and any other value
                        // shows Disabled. No value maps to Opened here.
                        switch (item.Camera)
                        {
                            case 0:
                            case 1:
                            case 2:
                                videoStatus = UCMultiVideoMember.VideoStatus.Closed;
                                config = UserAudioStatus.Closed;
                                break;
                            default:
                                videoStatus = UCMultiVideoMember.VideoStatus.Disabled;
                                config = UserAudioStatus.Disabled;
                                break;
                        }
                    }
                    else
                    {
                        videoStatus = UCMultiVideoMember.VideoStatus.Banned;
                    }

                    if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
                    {
                        if (roomInfo.Pattern == PatternEnum.Video)
                        {
                            frmMultiplayerAV.MultiVideoPanel.UpdateMemberVideoStatus(item.JID, videoStatus);
                        }

                        // For the local user, only the panel flags change; no stream is refused,
                        // since the stream is the user's own capture.
                        if (IMPPManager.Instance.UserInfo.Jid == item.JID)
                        {
                            if (isBannedVideo)
                            {
                                frmMultiplayerAV.MultiVideoPanel.SetBannedVideo();
                            }

                            if (roomInfo.Pattern == PatternEnum.Video)
                            {
                                frmMultiplayerAV.MultiVideoPanel.BannedVideo = isBannedVideo;
                            }
                        }
                        else
                        {
                            // One stream is refused per ban, with the camera preferred over the
                            // desk. For example, with VideoChannel 5 and DeskChannel 7, channel 5
                            // is refused and zeroed while DeskChannel stays 7.
                            if (isBannedVideo && (item.VideoChannel > 0 || item.DeskChannel > 0))
                            {
                                uint videoChannel = item.VideoChannel > 0 ? item.VideoChannel : item.DeskChannel;
                                frmMultiplayerAV.MultiVideoPanel.RefuseVideoChannel(videoChannel);
                                if (item.VideoChannel > 0)
                                {
                                    // Zeroing the field makes RequestChannel and the RefuseChannel
                                    // overloads skip this stream, because they test for values
                                    // above 0.
                                    item.VideoChannel = 0;
                                }
                                else if (item.DeskChannel > 0)
                                {
                                    item.DeskChannel = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside the joined room, the chat-room list gets the config value, which
                        // on a ban stays at its previous value.
                        if (roomInfo.ChatRoomJID == chatRoomJID)
                        {
                            SetMultiAVMemberStatus(ucChatRoomMember, item.JID, config);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Instance_OnAVRoomStateChange_SetBannedSpeak:", ex);
            }
        }
        /// <summary>
        /// Handles an invitation. A member who is not the host only gets the waiting panel for the
        /// room's pattern. The host shows itself in the member list, creating the panel first if
        /// none exists.
        /// </summary>
        public static void RoomInvite(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, VoidFunctionDelegate VideoWaitForJoin, VoidFunctionDelegate AudioWaitForJoin, UpdateMemberStatusDelegate SetMultiAVMemberStatus, UCMultiAVChatRoomMember ucChatRoomMember)
        {
            if (roomInfo.CompereJID != IMPPManager.Instance.UserInfo.Jid)
            {
                if (roomInfo.Pattern == PatternEnum.Video)
                {
                    VideoWaitForJoin();
                }
                else
                {
                    AudioWaitForJoin();
                }
            }
            else
            {
                UCMultiVideoMember.VoiceStatus voiceStatus = UCMultiVideoMember.VoiceStatus.Disabled;
                UserAudioStatus config = UserAudioStatus.Disabled;
                // The host's own status is Opened when the local computer already holds a voice
                // channel above 0, and Disabled otherwise.
                if (IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.VoiceChannel > 0)
                {
                    voiceStatus = UCMultiVideoMember.VoiceStatus.Opened;
                    config = UserAudioStatus.Opened;
                }

                if (frmMultiplayerAV != null)
                {
                    if (roomInfo.Pattern == PatternEnum.Video)
                    {
                        // VideoWaitForJoin must leave MultiVideoPanel assigned, because the panel
                        // is used right after.
                        if (frmMultiplayerAV.MultiVideoPanel == null)
                        {
                            VideoWaitForJoin();
                        }

                        frmMultiplayerAV.MultiVideoPanel.UpdateMemberStatus(IMPPManager.Instance.UserInfo.Jid, voiceStatus);
                        SetMultiAVMemberStatus(ucChatRoomMember, IMPPManager.Instance.UserInfo.Jid, config);
                    }
                    else if (roomInfo.Pattern == PatternEnum.Voice)
                    {
                        // Likewise, AudioWaitForJoin must assign MultiAudioChatPanel before its
                        // member list is updated.
                        if (frmMultiplayerAV.MultiAudioChatPanel == null)
                        {
                            AudioWaitForJoin();
                        }

                        SetMultiAVMemberStatus(frmMultiplayerAV.MultiAudioChatPanel.MemberListControl, IMPPManager.Instance.UserInfo.Jid, config);
                    }
                }
            }
        }
        /// <summary>
        /// Drops the local user out of the joined room after a network loss. It clears the room
        /// state, stops streams, closes the panel and reopens the waiting panel. Rooms other than
        /// the joined one are ignored.
        /// </summary>
        public static void NetworkDisconnected(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom roomInfo, VoidFunctionDelegate VideoWaitForJoin, VoidFunctionDelegate AudioWaitForJoin, int widthStep, bool canShrink, SkinTabControl tabControl)
        {
            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
            {
                // JoinRoomID is cleared before teardown. That is why the room-based RefuseChannel
                // overload is used below: the form-based overload looks the room up by JoinRoomID.
                AVRoomManager.Instance.JoinRoomID = string.Empty;
                // This line is outside the try, so it throws KeyNotFoundException if the local
                // user is missing from MemberDictionary.
                roomInfo.MemberDictionary[IMPP.Client.IMPPManager.Instance.UserInfo.Jid].MemberState = MemberStateEnum.WaitJoin;

                // Teardown errors are swallowed so that the waiting panel below is still shown.
                try
                {
                    //终止媒体流
                    CloseLocalDevice();
                    RefuseChannel(roomInfo);

                    if (roomInfo.Pattern == PatternEnum.Video && frmMultiplayerAV.MultiVideoPanel != null)
                    {
                        frmMultiplayerAV.MultiVideoPanel.Close();
                    }
                    else if (roomInfo.Pattern == PatternEnum.Voice && frmMultiplayerAV.MultiAudioChatPanel != null)
                    {
                        frmMultiplayerAV.MultiAudioChatPanel.Close();
                    }
                }
                catch { }

                if (roomInfo.Pattern == PatternEnum.Voice)
                {
                    AudioWaitForJoin();
                }
                else
                {
                    // The non-short-circuit & evaluates both bools but gives the same result as
                    // &&. For example, widthStep 300 on a form 1000 wide leaves a width of 700 and
                    // lowers the minimum width by 300 too.
                    if (widthStep > 0 & canShrink)
                    {
                        frmChatRoom frm = frmMultiplayerAV as frmChatRoom;

                        // The tab control shrinks even when the cast to frmChatRoom fails; only
                        // the form resize is skipped in that case.
                        tabControl.Width -= widthStep;
                        if (frm != null)
                        {
                            frm.MinimumSize = new System.Drawing.Size(frm.MinimumSize.Width - widthStep, frm.MinimumSize.Height);
                            frm.Size = new System.Drawing.Size(frm.Size.Width - widthStep, frm.Size.Height);
                        }
                    }
                    VideoWaitForJoin();
                }
            }
        }

        /// <summary>
        /// Adds or removes a member by room ID. parameterArray must be exactly a ChangeMemberEnum
        /// followed by a JID. Any value other than Remove counts as an add, and other lengths do
        /// nothing. The room lookup throws for an unknown roomID.
        /// </summary>
        public static void ChangeMember(IMultiplayerAVUI frmMultiplayerAV, string roomID, UpdateMemberStatusDelegate SetMultiAVMemberStatus, UCMultiAVChatRoomMember ucChatRoomMember, params object[] parameterArray)
        {
            MultiplayerAVRoom roomInfo = AVRoomManager.Instance.RoomDictionary[roomID];

            string memberJID = string.Empty;

            if (parameterArray != null && parameterArray.Length == 2)
            {
                ChangeMemberEnum changeMemberEnum = (ChangeMemberEnum)parameterArray[0];
                memberJID = parameterArray[1].ToString();

                if (changeMemberEnum == ChangeMemberEnum.Remove)
                {
                    RemoveMember(frmMultiplayerAV, roomInfo, memberJID);
                }
                else
                {
                    AddMemeber(frmMultiplayerAV, roomInfo, memberJID, SetMultiAVMemberStatus, ucChatRoomMember);
                }
            }
        }

        #region 关闭本地所有流


        /// <summary>
        /// Stops each local capture whose channel on the local computer record is above 0, in the
        /// order camera, microphone, desk share. The channel fields themselves are not reset here.
        /// </summary>
        public static void CloseLocalDevice()
        {
            if (IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.VideoChannel > 0)
            {
                MediaWorker.Instance.CloseCamera(IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.VideoChannel);
            }
            if (IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.VoiceChannel > 0)
            {
                MediaWorker.Instance.CloseMic(IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.VoiceChannel);
            }
            if (IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.DeskChannel > 0)
            {
                MediaWorker.Instance.CloseDeskShare(IMPP.Client.MultiplayerAV.Define.Define.Instance.LocalComputer.DeskChannel);
            }
        }
        #endregion

        #region 拒绝其他用户流请求
        /// <summary>
        /// Refuses incoming video and voice from every other joined member of the given room,
        /// calling MediaWorker directly instead of going through a video panel. Desk channels are
        /// not refused here, and a null room does nothing.
        /// </summary>
        public static void RefuseChannel(MultiplayerAVRoom room)
        {
            if (room != null)
            {
                foreach (MemberInfo item in room.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Where(c => c.JID != IMPPManager.Instance.UserInfo.Jid))
                {
                    if (item.VideoChannel > 0)
                    {
                        MediaWorker.Instance.RefuseVideo(item.VideoChannel);
                    }
                    if (item.VoiceChannel > 0)
                    {
                        MediaWorker.Instance.RefuseVoice(item.VoiceChannel);
                    }
                }
            }
        }
        /// <summary>
        /// Asks the server to remove one user from the AV room linked to a chat-room JID. The first
        /// matching room is used, and nothing is sent if no room matches.
        /// </summary>
        public static void RemoveMemeber(string chatRoomJID, string userJID)
        {
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == chatRoomJID).FirstOrDefault();
            if (room != null)
            {
                AVRoomManager.Instance.ChangeMemberRequest(room.RoomID, room.ChatRoomJID, new List<string>() { userJID }, ChangeMemberEnum.Remove);
            }
        }
        /// <summary>
        /// When the media server link drops, leaves the joined room except in one case: exactly two
        /// joined members, one of them the host, and more than two members listed in total.
        /// </summary>
        public static void MediaServerDeConnected()
        {
            /*判断是否有关联媒体服务器的聊天室信息存在，如果该聊天室没有员工(除了抽空员工)，则进行退出操作*/
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                // For example, a joined host and guest with a third member listed keeps the room.
                // A joined host and guest with only those two listed, or three joined members,
                // leads to leaving.
                if (room.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Count() == 2)
                {
                    if (room.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Where(c => c.JID == room.CompereJID).Count() == 1
                        && room.MemberDictionary.Keys.Count > 2)
                    {
                        return;
                    }
                }

                // The leave request is sent while the room's IDs are still at hand. JoinRoomID is
                // then cleared and the local copy updated. The room is dropped from RoomDictionary
                // only if LeaveRoom leaves it in the End state.
                AVRoomManager.Instance.LeaveRoomRequest(room.RoomID, room.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                AVRoomManager.Instance.JoinRoomID = string.Empty;
                room.LeaveRoom(IMPPManager.Instance.UserInfo.Jid);
                if (room.RoomState == RoomStateEnum.End)
                {
                    AVRoomManager.Instance.RoomDictionary.Remove(room.RoomID);
                }
            }
        }

        /// <summary>
        /// Re-sorts the member sub-items of an open reserve chat-room form whose chat room has an
        /// AV room. Bare JIDs are compared on both sides.
        /// </summary>
        public static void RefreshMemberList(com.vision.smack.muc.ChatRoom chatRoom)
        {
            if (AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == chatRoom.ChatRoomJid.getBareJid()).Count() > 0)
            {
                // Only the first open form with a matching bare JID is used, and only the
                // sub-items of its first member-list item are sorted.
                IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom reserveChatRoomFrom = Application.OpenForms.OfType<IMPP.Client.Business.ChatManager.WorkGroup.frmReserveChatRoom>()
                    .Where(c => c._chatRoom.ChatRoomJid.getBareJid() == chatRoom.ChatRoomJid.getBareJid())
                .FirstOrDefault();

                if (reserveChatRoomFrom != null && reserveChatRoomFrom.GetChatRoomMember().Items.Count > 0)
                {
                    reserveChatRoomFrom.GetChatRoomMember().Items[0].SubItems.Sort();
                }
            }
        }
        #endregion

        #region 员工媒体流处理函数

        /// <summary>
        /// Pulls streams from every other joined member of the joined room. In video pattern it
        /// takes the camera channel if above 0, otherwise the desk channel. Voice is pulled in
        /// either pattern.
        /// </summary>
        static void RequestChannel(IMultiplayerAVUI frmMultiplayerAV)
        {
            // ContainsKey guards the lookup. If JoinRoomID is not in RoomDictionary, JoinRoomID is
            // cleared, so the client is no longer treated as being in any room.
            if (AVRoomManager.Instance.RoomDictionary.ContainsKey(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
            if (room != null)
            {
                //拉取其他成员媒体流
                foreach (MemberInfo item in room.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Where(c => c.JID != IMPPManager.Instance.UserInfo.Jid))
                {
                    if (room.Pattern == PatternEnum.Video)
                    {
                        if (item.VideoChannel > 0)
                        {
                            // Video requests go through the video panel, so in video pattern
                            // MultiVideoPanel must exist by the time this runs.
                            frmMultiplayerAV.MultiVideoPanel.RequestVideoChannel(item.VideoChannel);
                        }
                        else if (item.DeskChannel > 0)
                        {
                            frmMultiplayerAV.MultiVideoPanel.RequestVideoChannel(item.DeskChannel);
                        }
                    }
                    if (item.VoiceChannel > 0)
                    {
                        MediaWorker.Instance.RequestVoice(item.VoiceChannel);
                    }
                }
            }
        }
            else
            {
                AVRoomManager.Instance.JoinRoomID = string.Empty;
            }
        }
        /// <summary>
        /// Refuses the streams of one member when jid is given, or of every other joined member
        /// when jid is empty. The filter for a given jid ignores member state, so members who have
        /// already left are still matched.
        /// </summary>
        static void RefuseChannel(IMultiplayerAVUI frmMultiplayerAV, string jid = "")
        {
            // The indexer throws when JoinRoomID is not a key, so callers need a joined room that
            // is still present in RoomDictionary.
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];

            if (room != null)
            {
                List<MemberInfo> memberList = new List<MemberInfo>();
                if (!string.IsNullOrEmpty(jid))
                {
                    memberList = room.MemberDictionary.Values.Where(c => c.JID == jid).ToList();
                }
                else
                {
                    memberList = room.MemberDictionary.Values.Where(c => c.MemberState == MemberStateEnum.Joined).Where(c => c.JID != IMPPManager.Instance.UserInfo.Jid).ToList();
                }

                foreach (MemberInfo mItem in memberList)
                {
                    // Video is refused through the video panel when one exists, and otherwise
                    // directly through MediaWorker. Voice always goes to MediaWorker. Desk
                    // channels are not refused here.
                    if (room.Pattern == PatternEnum.Video && mItem.VideoChannel > 0)
                    {
                        if (frmMultiplayerAV.MultiVideoPanel != null)
                        {
                            frmMultiplayerAV.MultiVideoPanel.RefuseVideoChannel(mItem.VideoChannel);
                        }
                        else
                        {
                            MediaWorker.Instance.RefuseVideo(mItem.VideoChannel);
                        }
                    }
                    if (mItem.VoiceChannel > 0)
                    {
                        MediaWorker.Instance.RefuseVoice(mItem.VoiceChannel);
                    }
                }
            }
        }
        /// <summary>
        /// Shows a newly added member with the Joining status. In the joined room, the video panel
        /// also shows the member's voice as Disabled. Outside it, only the video waiting panel is
        /// updated, and voice rooms that are not joined are left alone.
        /// </summary>
        static void AddMemeber(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom room, string memberJID, UpdateMemberStatusDelegate SetMultiAVMemberStatus, UCMultiAVChatRoomMember ucChatRoomMember)
        {
            if (room.RoomID == AVRoomManager.Instance.JoinRoomID)
            {
                if (room.Pattern == PatternEnum.Video)
                {
                    frmMultiplayerAV.MultiVideoPanel.UpdateMemberStatus(memberJID, UCMultiVideoMember.VoiceStatus.Disabled);
                    SetMultiAVMemberStatus(ucChatRoomMember, memberJID, UserAudioStatus.Joining);
                }
                else
                {
                    SetMultiAVMemberStatus(frmMultiplayerAV.MultiAudioChatPanel.MemberListControl, memberJID, UserAudioStatus.Joining);
                }
            }
            else
            {
                if (room.Pattern == PatternEnum.Video)
                {
                    SetMultiAVMemberStatus(frmMultiplayerAV.VideoWaitForJoinPanel.MemberListControl, memberJID, UserAudioStatus.Joining);
                }
            }
        }
        /// <summary>
        /// Removes a member from the panel for the room's pattern. In the joined room their streams
        /// are refused afterwards, which still finds them because RefuseChannel matches a given JID
        /// regardless of state.
        /// </summary>
        static void RemoveMember(IMultiplayerAVUI frmMultiplayerAV, MultiplayerAVRoom room, string memberJID)
        {
            if (room.RoomID == AVRoomManager.Instance.JoinRoomID)
            {
                if (room.Pattern == PatternEnum.Video)
                {
                    frmMultiplayerAV.MultiVideoPanel.RemoveMemeber(memberJID);
                }
                else
                {
                    frmMultiplayerAV.MultiAudioChatPanel.RemoveMember(memberJID);
                }
                RefuseChannel(frmMultiplayerAV, memberJID);
            }
            else
            {
                if (room.Pattern == PatternEnum.Video)
                {
                    frmMultiplayerAV.VideoWaitForJoinPanel.RemoveMember(memberJID);
                }
                else
                {
                    frmMultiplayerAV.MultiAudioChatPanel.RemoveMember(memberJID);
                }
            }
        }
        /// <summary>
        /// Shared core for device events. It computes voice, video and list statuses from the event
        /// type and lets bans force them to Closed. In the joined room it then requests, switches
        /// or refuses a remote member's channel, or handles the local user's mute and channel
        /// change, before updating the panel for the pattern.
        /// </summary>
        static void RefreshDeviceAndState(
            IMultiplayerAVUI frmMultiplayerAV,
            MultiplayerAVRoom roomInfo,
            UpdateMemberStatusDelegate SetMultiAVMemberStatus,
            UCMultiAVChatRoomMember ucChatRoomMember,
            EventTypeEnum eventType,
            DeviceTypeEnum deviceType,
            string chatRoomJID,
            string jid,
            uint channelID = 0)
        {
            // Missing arguments, or a JID that is not in the room, end the call silently without
            // any display change.
            if (roomInfo == null || SetMultiAVMemberStatus == null || ucChatRoomMember == null
                || string.IsNullOrEmpty(chatRoomJID) || string.IsNullOrEmpty(jid))
            {
                return;
            }

            if (!roomInfo.MemberDictionary.ContainsKey(jid))
            {
                return;
            }

            MemberInfo memberInfo = roomInfo.MemberDictionary[jid];

            UCMultiVideoMember.VoiceStatus voiceStatus = UCMultiVideoMember.VoiceStatus.Disabled;
            UCMultiVideoMember.VideoStatus videoStatus = UCMultiVideoMember.VideoStatus.Disabled;
            UserAudioStatus userAudioStatus = UserAudioStatus.Disabled;

            // Example: OpenDevice for a mic of a member with BannedSpeak first yields Opened, and
            // the ban check below then forces the voice and list status to Closed. RemoveDevice
            // falls through to default and leaves all three Disabled.
            switch (eventType)
            {
                case EventTypeEnum.OpenDevice:
                    voiceStatus = UCMultiVideoMember.VoiceStatus.Opened;
                    userAudioStatus = UserAudioStatus.Opened;
                    videoStatus = UCMultiVideoMember.VideoStatus.Opened;
                    break;

                case EventTypeEnum.CloseDevice:
                    voiceStatus = UCMultiVideoMember.VoiceStatus.Closed;
                    userAudioStatus = UserAudioStatus.Closed;
                    videoStatus = UCMultiVideoMember.VideoStatus.Closed;
                    break;
                case EventTypeEnum.VideoChange:
                    voiceStatus = UCMultiVideoMember.VoiceStatus.Opened;
                    userAudioStatus = UserAudioStatus.Opened;
                    videoStatus = UCMultiVideoMember.VideoStatus.Opened;
                    break;
                default:
                    break;
            }

            if (memberInfo.BannedSpeak)
            {
                voiceStatus = UCMultiVideoMember.VoiceStatus.Closed;
                userAudioStatus = UserAudioStatus.Closed;
            }

            if (memberInfo.BannedVideo)
            {
                videoStatus = UCMultiVideoMember.VideoStatus.Closed;
            }

            if (roomInfo.RoomID == AVRoomManager.Instance.JoinRoomID)
            {
                if (memberInfo.JID != IMPPManager.Instance.UserInfo.Jid)
                {
                    // For other members the channel ID from the event drives the stream. Opening a
                    // camera or desk both use RequestVideoChannel. ChangeVideoChannel gets true
                    // for a camera and false for a desk.
                    switch (eventType)
                    {
                        case EventTypeEnum.OpenDevice:
                            if (deviceType == DeviceTypeEnum.Camera)
                            {
                                frmMultiplayerAV.MultiVideoPanel.RequestVideoChannel(channelID);
                            }
                            else if (deviceType == DeviceTypeEnum.Desk)
                            {
                                frmMultiplayerAV.MultiVideoPanel.RequestVideoChannel(channelID);
                            }
                            else if (deviceType == DeviceTypeEnum.Mic)
                            {
                                // A mic channel is requested through whichever panel matches the
                                // pattern, so that panel must exist.
                                if (roomInfo.Pattern == PatternEnum.Video)
                                {
                                    frmMultiplayerAV.MultiVideoPanel.RequestVoiceChannel(channelID);
                                }
                                else
                                {
                                    frmMultiplayerAV.MultiAudioChatPanel.RequestVoiceChannel(channelID);
                                }
                            }
                            break;
                        case EventTypeEnum.VideoChange:
                            if (deviceType == DeviceTypeEnum.Camera)
                            {
                                frmMultiplayerAV.MultiVideoPanel.ChangeVideoChannel(memberInfo, channelID, true);
                            }
                            else if (deviceType == DeviceTypeEnum.Desk)
                            {
                                frmMultiplayerAV.MultiVideoPanel.ChangeVideoChannel(memberInfo, channelID, false);
                            }
                            break;
                        case EventTypeEnum.CloseDevice:
                        case EventTypeEnum.RemoveDevice:
                            // A camera or mic refusal needs a channel above 0, while a desk
                            // refusal is sent with whatever channel arrived, 0 included.
                            if (deviceType == DeviceTypeEnum.Camera && channelID > 0)
                            {
                                frmMultiplayerAV.MultiVideoPanel.RefuseVideoChannel(channelID);
                            }
                            else if (deviceType == DeviceTypeEnum.Desk)
                            {
                                frmMultiplayerAV.MultiVideoPanel.RefuseVideoChannel(channelID);
                            }
                            else if (deviceType == DeviceTypeEnum.Mic && channelID > 0)
                            {
                                if (roomInfo.Pattern == PatternEnum.Video)
                                {
                                    frmMultiplayerAV.MultiVideoPanel.RefuseVoiceChannel(channelID);
                                }
                                else
                                {
                                    frmMultiplayerAV.MultiAudioChatPanel.RefuseVoiceChannel(channelID);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // For the local user, a speech ban with an active voice channel mutes the
                    // worker. Otherwise video changes are applied to the local panel, unless the
                    // user is video-banned and holds a live video channel.
                    if (memberInfo.BannedSpeak && memberInfo.VoiceChannel > 0)
                    {
                        MediaWorker.Instance.AVAudioMute(true);
                    }
                    else if (!memberInfo.BannedVideo || memberInfo.VideoChannel <= 0)
                    {
                        if (eventType == EventTypeEnum.VideoChange)
                        {
                            if (deviceType == DeviceTypeEnum.Camera)
                            {
                                frmMultiplayerAV.MultiVideoPanel.ChangeVideoChannel(memberInfo, channelID, true);
                            }
                            else if (deviceType == DeviceTypeEnum.Desk)
                            {
                                frmMultiplayerAV.MultiVideoPanel.ChangeVideoChannel(memberInfo, channelID, false);
                            }
                        }
                    }
                }

                // In video pattern a mic event updates the voice icon and the chat-room list, and
                // any other device updates only the video icon. In voice pattern both lists take
                // the list status whatever the device.
                if (roomInfo.Pattern == PatternEnum.Video)
                {
                    if (deviceType == DeviceTypeEnum.Mic)
                    {
                        frmMultiplayerAV.MultiVideoPanel.UpdateMemberStatus(jid, voiceStatus);
                        SetMultiAVMemberStatus(ucChatRoomMember, jid, userAudioStatus);
                    }
                    else
                    {
                        frmMultiplayerAV.MultiVideoPanel.UpdateMemberVideoStatus(jid, videoStatus);
                    }
                }
                else if (roomInfo.Pattern == PatternEnum.Voice)
                {
                    SetMultiAVMemberStatus(frmMultiplayerAV.MultiAudioChatPanel.MemberListControl, jid, userAudioStatus);
                    SetMultiAVMemberStatus(ucChatRoomMember, jid, userAudioStatus);
                }
            }
            else
            {
                // For a room that only belongs to this chat, only mic events update the chat-room
                // member list; camera and desk events return here.
                if (roomInfo.ChatRoomJID == chatRoomJID)
                {
                    if (deviceType != DeviceTypeEnum.Mic)
                    {
                        return;
                    }

                    SetMultiAVMemberStatus(ucChatRoomMember, jid, userAudioStatus);
                }
            }
        }
        #endregion
    }
}
