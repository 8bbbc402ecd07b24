/*
 * Reacts to multiplayer audio/video room events for one work-group chat window, removes the
 * window's event subscriptions when it is disposed, and handles its exit button. AV events come
 * from the AVRoomManager singleton and are screened for this window before most are passed to
 * MultiplayerAVRoomUpdater, together with this form, the member list control and callbacks from
 * the rest of the class. The Disposed handler removes the subscriptions the class makes elsewhere,
 * including the AV event. The exit button dissolves the group when the user owns it, provided no
 * AV room is open for it, and otherwise leaves the group.
 */
using com.vision.smack;
using com.vision.smack.muc;
using RalreRio;
using IMPP.Client.AudioChat.ui;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.Linq.Expressions;
using IMPP.Helper;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    /// 工作组
    /// </summary>
    public partial class frmReserveChatRoom : IMPP.Client.Business.ChatManager.BaseControl.frmChatRoom, MultiAVManage.Classes.IMultiplayerAVUI
    {
        void Instance_OnAVRoomStateChange(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray)
        {
            // AVRoomManager is a singleton that raises this event for every room, so events are
            // dropped unless the room is registered and belongs to this window's chat room; the
            // registration check also keeps the indexer on the next line from throwing
            // KeyNotFoundException.
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(roomJID) || _chatRoom.ChatRoomJid.getBareJid() != chatRoomJID)
            {
                return;
            }
            MultiplayerAVRoom multiplayerRoom = AVRoomManager.Instance.RoomDictionary[roomJID];
            // The updaters and Invoke need a window handle, so events that arrive before the
            // handle exists or after it is destroyed are ignored.
            if (!this.IsHandleCreated)
            {
                return;
            }
            switch (eventType)
            {
                // Create and join success take the same path: member AV status is set first, then
                // CreateOrJoinSuccessed runs with the same callbacks; only the final flag differs,
                // true for create and false for join.
                case EventTypeEnum.CreateRoomSuccessed:
                    SetMultiAVStatus(this.ucChatRoomMember1);
                    MultiplayerAVRoomUpdater.CreateOrJoinSuccessed(this, multiplayerRoom, new VoidFunctionDelegate(OpenMultiVideoTabPage), new OpenMultiAudioChatPanelDelegate(OpenMultiAudioChatPanel), true);
                    break;
                case EventTypeEnum.CreateRoomFailed:
                    MultiplayerAVRoomUpdater.CreateOrJoinFailed(this, multiplayerRoom, true);
                    break;
                case EventTypeEnum.JoinRoomSuccessed:
                    SetMultiAVStatus(this.ucChatRoomMember1);
                    MultiplayerAVRoomUpdater.CreateOrJoinSuccessed(this, multiplayerRoom, new VoidFunctionDelegate(OpenMultiVideoTabPage), new OpenMultiAudioChatPanelDelegate(OpenMultiAudioChatPanel), false);
                    break;
                case EventTypeEnum.JoinRoomFailed:
                    // Unlike create failure, join failure also forwards parameterArray to the
                    // updater.
                    MultiplayerAVRoomUpdater.CreateOrJoinFailed(this, multiplayerRoom, false, parameterArray);
                    break;
                case EventTypeEnum.RoomInvite:
                    MultiplayerAVRoomUpdater.RoomInvite(this, multiplayerRoom, new VoidFunctionDelegate(VideoWaitForJoin), new VoidFunctionDelegate(AudioWaitForJoin), new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1);
                    break;
                case EventTypeEnum.LeaveRoom:
                    MultiplayerAVRoomUpdater.LeaveRoom(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.ChangePatternSuccessed:
                    MultiplayerAVRoomUpdater.ChangePatternSuccessed(this, multiplayerRoom, this.skinTabControl1, this, new VoidFunctionDelegate(OpenMultiVideoTabPage), new VoidFunctionDelegate(VideoWaitForJoin), _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.ChangePatternFailed:
                    // The flag on the audio panel is reset so that pattern switching can be
                    // clicked again. The warning is shown from a Task, so this handler does not
                    // wait on the modal box.
                    _frmMultiAudioChatPanel.ClickChangePattern = false;
                    Task.Factory.StartNew(new Func<DialogResult>(() =>
                    {       
                        return MessageBoxEx.Show("聊天室模式切换失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));

                    break;
                case EventTypeEnum.ChangeMember:
                    MultiplayerAVRoomUpdater.ChangeMember(this, roomJID, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, parameterArray);
                    break;
                case EventTypeEnum.ChangeCompere:
                    // For this event, parameterArray[0] holds the JID of the new host. The notice
                    // appears only when that JID equals the current user's Jid. A null array does
                    // nothing.
                    if (parameterArray != null)
                    {
                        if (IMPPManager.Instance.UserInfo.Jid == parameterArray[0].ToString())
                        {
                            // The Task keeps the event thread from waiting. Invoke then shows the
                            // box on the form's UI thread.
                            Task.Factory.StartNew(new Func<object>(() =>
                            {
                                return this.Invoke(new Action(() =>
                                {
                                    MessageBoxEx.Show("你已成为当前聊天室的主持人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }));
                            }));
                        }
                    }
                    break;
                case EventTypeEnum.CloseRoom:
                    // CloseMulitPanel is passed so the updater can close this window's AV panel
                    // when the room closes.
                    MultiplayerAVRoomUpdater.CloseRoom(this, multiplayerRoom, new VoidFunctionDelegate(CloseMulitPanel), _chatRoom.ChatRoomJid.getBareJid());
                    break;
                case EventTypeEnum.OpenDevice:
                    MultiplayerAVRoomUpdater.OpenDevice(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.RemoveDevice:
                    MultiplayerAVRoomUpdater.RemoveDevice(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.CloseDevice:
                    MultiplayerAVRoomUpdater.CloseDevice(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.SetBannedSpeak:
                    MultiplayerAVRoomUpdater.SetBannedSpeak(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.SetBannedVideo:
                    MultiplayerAVRoomUpdater.SetBannedVideo(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.VideoChange:
                    MultiplayerAVRoomUpdater.VideoChange(this, multiplayerRoom, new UpdateMemberStatusDelegate(SetMultiAVMemberStatus), this.ucChatRoomMember1, _chatRoom.ChatRoomJid.getBareJid(), parameterArray);
                    break;
                case EventTypeEnum.OpenCameraSuccessed:
                    MultiplayerAVRoomUpdater.OpenCameraSuccessed(this, multiplayerRoom);
                    break;
                case EventTypeEnum.OpenCameraFailed:
                    MultiplayerAVRoomUpdater.OpenCameraFailed(this, multiplayerRoom);
                    break;
                case EventTypeEnum.OpenDeskShareSuccessed:
                    MultiplayerAVRoomUpdater.OpenDeskShareSuccessed(this, multiplayerRoom);
                    break;
                case EventTypeEnum.OpenDeskShareFailed:
                    MultiplayerAVRoomUpdater.OpenDeskShareFailed(this, multiplayerRoom);
                    break;
                // Event types without a case here are ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Each handler attached elsewhere in the class is removed here. Because a delegate built
        /// with new compares equal when its target and method match, these removals find the
        /// original subscriptions.
        /// </summary>
        private void frmReserveChatRoom_Disposed(object sender, EventArgs e)
        {
            rtbRecvMessage.KeyDown -= new KeyEventHandler(rtbRecvMessage_KeyDown);
            rtbRecvMessage.MouseMove -= new MouseEventHandler(rtbRecvMessage_MouseMove);
            rtbRecvMessage.MouseDown -= new MouseEventHandler(rtbRecvMessage_MouseDown);
            rtbRecvMessage.MouseUp -= new MouseEventHandler(rtbRecvMessage_MouseUp);
            rtbRecvMessage.MouseLeave -= new EventHandler(rtbRecvMessage_MouseLeave);
            rtbRecvMessage.LinkClicked -= new LinkClickedEventHandler(rtbRecvMessage_LinkClicked);
            rtbRecvMessage.TextChanged -= new EventHandler(rtbRecvMessage_TextChanged);
            rtbRecvMessage.Enter -= new EventHandler(rtbRecvMessage_Enter);
            rtbRecvMessage.OnScrollToTop -= new ScrollToTopDele(rtbRecvMessage_OnScrollToTop);
            rtbRecvMessage.OnLeaveTop -= new ScrollToTopDele(rtbRecvMessage_OnLeaveTop);

            this.ucChatRoomMember1.MemberChangeEvent -= ucChatRoomMember1_MemberChangeEvent;
            this.ucChatRoomMember1.MemberListLoaded -= ucChatRoomMember1_MemberListLoaded;

            // These sources are singletons or a static event that outlive the form. If they kept
            // their handlers, they would keep the disposed form reachable and go on calling into
            // it.
            WorkGroupFileShareManager.GetInstance().NewGroupFileArrived -= frmReserveChatRoom_NewGroupFileArrived;
            FetchBackProcessor.GetInstance().FetchBackEvent -= frmReserveChatRoom_FetchBackEvent;

            // Without this removal, AVRoomManager would keep calling Instance_OnAVRoomStateChange
            // on a disposed form; the IsHandleCreated guard would then be the only thing that
            // stops the work.
            AVRoomManager.Instance.OnAVRoomStateChange -= Instance_OnAVRoomStateChange;

            GroupMemberManager.MessageVerifyList -= OnMessageVerifyList;
            _chatRoom.OnMessageProcessing -= new Chat.OnMessageProcessingHandler(ProccessChatMessage);
            _chatRoom.SendMsgReceipt -= _chatRoom_SendMsgReceipt;
            _chatRoom.ContactMsgReaded -= _chatRoom_ContactMsgReaded;
            ucChatSendMessageBox1.OnSendMessageClick -= new IMPP.Client.UCChatSendMessageBox.SendMessageClickHandler(ucChatSendMessageBox1_OnSendMessageClick);
            ucChatSendMessageBox1.OnCloseClick -= new UCChatSendMessageBox.CloseClickHandler(ucChatSendMessageBox1_OnCloseClick);
            ucChatSendMessageBox1.OnSendFiles -= new UCChatSendMessageBox.SendFilesHandler(ucChatSendMessageBox1_OnSendOfflineFiles);
            ucChatSendMessageBox1.OnChatRecordClick -= new UCChatSendMessageBox.ChatRecordClickHandler(ucChatSendMessageBox1_OnChatRecordClick);

            // The FormClosed handler is detached before Dispose. The field is set to null so that
            // later null checks treat the share window as gone. The tab page below is handled the
            // same way.
            if (_frmWorkGroupShare != null)
            {
                _frmWorkGroupShare.FormClosed -= frmWorkGroupShare_FormClosed;
                _frmWorkGroupShare.Dispose();
                _frmWorkGroupShare = null;
            }
            if (_tabPageWorkGroup != null)
            {
                _tabPageWorkGroup.PageCloseClick -= tabPageWorkGroup_PageCloseClick;
                _tabPageWorkGroup.Dispose();
                _tabPageWorkGroup = null;
            }
        }

        /// <summary>
        /// The owner path dissolves the group and every other user leaves it. Either path ends by
        /// closing workGroupSet when it is open, but any early return for a refusal or a cancel
        /// skips that.
        /// </summary>
        private void toolBtnExit_Click(object sender, EventArgs e)
        {
            if (_isChatRoomOwner)//解散会议
            {
                // This finds any AV room tied to this chat room by bare JID. While one exists the
                // group cannot be dissolved. Any pattern other than Video is reported as a voice
                // call.
                var videoRoom = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.ChatRoomJID == _chatRoom.ChatRoomJid.getBareJid()).FirstOrDefault();
                if (videoRoom != null)
                {
                    string tips = PatternEnum.Video != videoRoom.Pattern ? "工作组正在进行语音通话，无法解散。" : "工作组正在进行视频通话，无法解散。";
                    MessageBoxEx.Show(tips, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Cancel, or closing the box, aborts before anything is dissolved.
                if (MessageBoxEx.Show("确定要解散" + GroupType + "“" + _chatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                DisolvedWorker();

            }
            else//退出会议
            {
                if (MessageBoxEx.Show("确定要退出" + GroupType + "“" + _chatRoom.Name + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // The bookmark for this work group is removed for the current user's bare JID. The
                // name and bare JID of the chat room identify the entry.
                BookMarkManager bookManager = IMPPManager.Instance.BookMarkManager;
                BookMarkConfenerce bookConferenceInfo = new BookMarkConfenerce(_chatRoom.Name, _chatRoom.ChatRoomJid.getBareJid());
                bookManager.LeaveWorkGroup(bookConferenceInfo, IMPPManager.Instance.Connection.Jid.getBareJid());

                // The group's domain is taken as the second dot-separated label of the chat room
                // domain. For example, "conference.abc" gives "abc", which matches a user Jid of
                // "u@abc", so the member deletion below is skipped. The chat room domain must
                // contain at least one dot, or indexing [1] throws.
                string srcDomain = _chatRoom.ChatRoomJid.Domain.Split('.')[1];
                string dstDomain = new Jid(IMPPManager.Instance.UserInfo.Jid).Domain;
                if (srcDomain != dstDomain)
                {
                    // When the domains differ, the user is also removed from the group's member
                    // list and a log entry is recorded on the server.
                    GroupMemberManager.GroupDeleteMember(_chatRoom.ChatRoomJid.getBareJid(), _chatRoom.Name);
                    ServerLog.ServerLog.InsertLog("退出工作组成功", "1", "info", "EXPORT", "", "0");
                }
                // ExitWorker_DoWork runs on a background thread, and this method returns without
                // waiting for it. No completion handler is attached, so nothing here reacts when
                // the work finishes or fails.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(ExitWorker_DoWork);
                worker.RunWorkerAsync();
            }
            // The work-group settings window, if one is open, is closed after either confirmed
            // exit path.
            if (workGroupSet != null)
            {
                workGroupSet.Close();
            }
        }

    }
}
