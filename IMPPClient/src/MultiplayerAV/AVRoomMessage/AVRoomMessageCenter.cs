/*
 * Receives multi-party audio/video room messages raised by the AV room message manager, queues
 * them, and handles them one at a time on a background task, and it also sends outgoing room
 * messages over the shared connection. Analysis takes the PC marker from the sender's resource and
 * routes each message by its concrete type to a handler. The handlers update the rooms and members
 * held in AVRoomManager.Instance.RoomDictionary and report each change through
 * AVRoomManager.Instance.TriggerEventInform. UI work, such as invitation pop-ups, closing tips
 * windows and waiting for the chat room panel, goes through form Invoke calls or short polling. A
 * create or join request held by DelayedTimeProcessing is sent again after a leave or close
 * message has been handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using com.vision.smack.packet.MultiplayerAV;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.Business.ChatManager.BaseControl;
using System.Threading.Tasks;
using IMPP.Client.Core.MessageEngine;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.Framework.Utils;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.MultiplayerAV.AVRoomMessage
{
    /// <summary>
    /// 音视频消息中心
    /// </summary>
    public class AVRoomMessageCenter
    {
        /// <summary>
        /// Shared between the event callback, which enqueues, and the worker task, which dequeues.
        /// Every access to it, and to _queueTask, happens while this queue object is locked.
        /// </summary>
        private Queue<AVRoomMessageBase> _messageQueue = new Queue<AVRoomMessageBase>();
        /// <summary>
        /// The single worker that drains the queue. It is null or completed when no worker is
        /// running, and that is the signal for the next arrival to start a new one.
        /// </summary>
        private Task _queueTask;

        /// <summary>
        /// Created lazily by Instance. The subscription happens in the private constructor, so no
        /// message is queued until Instance has been read once.
        /// </summary>
        private static AVRoomMessageCenter _instance;

        /// <summary>
        /// 多人音视频消息处理中心实例
        /// </summary>
        public static AVRoomMessageCenter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AVRoomMessageCenter();
                }

                return _instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private AVRoomMessageCenter()
        {
            // This is the only entry point for incoming messages. Each arrival goes to the queue,
            // not straight into processing, so the connection's thread only does an enqueue.
            IMPPManager.Instance.AVRoomMessageManager.OnAVRoomMessageArrived += new AVRoomMessageManager.AVRoomMessageHandler(AVRoomMessageManager_OnAVRoomMessageArrived);
        }

        /// <summary>
        /// 通用发送消息
        /// </summary>
        /// <param name="message"></param>
        public void Send(AVRoomMessageBase message)
        {
            // Serializes the message with toXML and sends it at once on the caller's thread.
            // Outgoing messages skip the incoming queue completely.
            IMPPManager.Instance.Connection.send(message.toXML());
        }
        
        /// <summary>
        /// Runs on whichever thread raises the manager's event. It appends the message and makes
        /// sure exactly one worker is draining the queue.
        /// </summary>
        private void AVRoomMessageManager_OnAVRoomMessageArrived(AVRoomMessageBase message)
        {
            lock (_messageQueue)
            {
                _messageQueue.Enqueue(message);
                // The check and the start happen under the same lock in which ProccessMessage
                // clears _queueTask. A message that arrives while a worker is finishing is
                // therefore either seen by that worker or starts a new one, and it is never left
                // in the queue.
                if (_queueTask == null || _queueTask.IsCompleted)
                {
                    _queueTask = Task.Factory.StartNew(() => 
                        {
                            ProccessMessage();
                        });
                }
            }
        }

        /// <summary>
        /// The worker loop. It takes one message at a time under the lock and runs Analysis outside
        /// the lock, so new arrivals can be queued while a slow handler, such as one that waits on
        /// the UI, is running. Messages are handled strictly in arrival order.
        /// </summary>
        private void ProccessMessage()
        {
            while (true)
            {
                AVRoomMessageBase message;
                lock (_messageQueue)
                {
                    if (_messageQueue.Count == 0)
                    {
                        // Clearing the task here, while still holding the lock, lets the next
                        // enqueue start a fresh worker as soon as this one decides to exit.
                        _queueTask = null;
                        return;
                    }
                    message = _messageQueue.Dequeue();
                }
                // A null entry is dropped and the loop goes on with the next message.
                if (message != null)
                {
                    Analysis(message);
                }
            }
        }

        /// <summary>
        /// Works out whether the sender is a PC terminal, then dispatches by concrete message type.
        /// ResultMessage is split further by ResultMessageType. Any type not listed is logged as an
        /// error and dropped.
        /// </summary>
        private void Analysis(AVRoomMessageBase message)
        {
            #region 拒绝处理 PC 消息
            // The flag starts as true and is cleared only in one case. Example:
            // "user@host/imp_pc_1" keeps true; "user@host/Mobile" gives false; a sender with no
            // '/' after the first character also keeps true.
            bool isPCOperation = true;
            int resourceIndex = message.from.LastIndexOf('/');
            // The comparison is case-insensitive, because the resource is lower-cased before the
            // "imp_pc_" prefix test.
            if (resourceIndex >0 && !message.from.Substring(resourceIndex + 1).ToLower().StartsWith("imp_pc_"))//处理pc消息
            {
                isPCOperation = false;
            }
            #endregion

            if (message is ResultMessage)  //服务器处理结果消息
            {
                ResultMessage result = message as ResultMessage;
                switch (result.ResultMessageType)
                {
                    case MessageTypeEnum.ChangePattern:
                        ProcessChangePatternMessage(result);
                        break;
                    case MessageTypeEnum.CreateRoom:
                        // A create result is handled only when it comes from a PC-marked or
                        // resource-less sender. Otherwise it is ignored.
                        if (isPCOperation)
                        {
                            ProcessCreateRoomMessage(result);
                        }
                        break;
                    // The same result type leads to two different handlers. A PC-marked sender
                    // means this client's own join completed. Any other sender goes to the
                    // other-terminal handler.
                    case MessageTypeEnum.JoinRoom:                        
                        if (isPCOperation)//发起人创建成功（消息里没有 PC 标记 JID）
                        {
                            ProcessJoinRoomMessage(result);
                        }
                        else//在其他终端创建成功（消息里会有 PC 标记 JID）
                        {
                            ProcessOtherTerminalsIoined(result);//主动加入会议（管理员）
                        }
                        break;
                    case MessageTypeEnum.OpenCamera:
                        ProcessOpenCameraMessage(result);
                        break;
                    case MessageTypeEnum.OpenDeskShare:
                        ProcessOpenDeskShareMessage(result);
                        break;
                    default:
                        break;
                }
            }
            else if (message is InviteMessage)  //接收到邀请通知
            {
                ProcessInviteMessage(message as InviteMessage);
            }
            else if (message is DeviceAndChannelMessage)  //设备和通道变更 消息
            {
                ProcessDeviceAndChannelMessage(message as DeviceAndChannelMessage, isPCOperation);
            }
            else if (message is BannedSpeakMessage)  //单设备禁止发言 消息
            {
                ProcessBannedSpeakMessage(message as BannedSpeakMessage);
            }
            else if (message is BannedVideoMessage)  //单设备禁止视频 消息
            {
                ProcessBannedVideoMessage(message as BannedVideoMessage);
            }
            else if (message is LeaveRoomMessage)  //离开聊天室 消息
            {
                ProcessLeaveRoomMessage(message as LeaveRoomMessage, isPCOperation);
            }
            else if (message is CloseRoomMessage)  //关闭聊天室 消息
            {
                ProcessCloseRoomMessage(message as CloseRoomMessage);
            }
            else if (message is ChangeMemberMessage)  //变更成员（增加、删除） 消息
            {
                ProcessChangeMemberMessage(message as ChangeMemberMessage);
            }
            else
            {
                // An unknown message is logged together with its XML and its type name, and
                // nothing else happens.
                Loger.Error(message.toXML(), new ApplicationException("未解析的消息类型：" + message.GetType().ToString()));
                return;
            }
        }

        #region 公共方法

        /// <summary>
        /// Maps a nullable device flag to the numeric state that SetDeviceAndChannel and the event
        /// payload use: false gives 0 (closed), true gives 1 (open), and null gives -1 (removed).
        /// </summary>
        private int SetDeviceState(bool? deviceState)
        {
            int state = -1;
            // bool? formats null as an empty string and true or false as "True" or "False". After
            // ToLower, null falls into the default branch.
            switch (deviceState.ToString().ToLower())
            {
                case "false": //关闭设备
                    state = 0;
                    break;
                case "true": //打开设备
                    state = 1;
                    break;
                default: //移除设备
                    state = -1;
                    break;
            }

            return state;
        }

        /// <summary>
        /// Shows at most one invitation tips window per room. If a FrmMultiAVChatTips for this room
        /// ID is already open, it returns without doing anything.
        /// </summary>
        private void ShowAVRoomInvite(MultiplayerAVRoom room)
        {
            try
            {
                // The scan over Application.OpenForms sits inside an empty catch, so any exception
                // during the check is ignored and execution goes on to show the window.
                if (Application.OpenForms.OfType<FrmMultiAVChatTips>().Where(c => c.RoomJID == room.RoomID).FirstOrDefault() != null)
                {
                    return;
                }
            }
            catch
            {
            }
            frmMain fm = IMPPManager.Instance.frmMain;
            // The tips window is created only through Invoke on the main form's thread, and this
            // happens only when the call comes from a thread other than the UI thread, which is
            // the case for the queue worker.
            if (fm.InvokeRequired)
            {
                fm.Invoke(new Action(() =>
                {
                    FrmMultiAVChatTips frm = new FrmMultiAVChatTips(room.CompereJID, room.RoomID, room.ChatRoomJID, room.Pattern);
                    frm.ShowMessage(room.CompereJID);
                }));
            }
        }

        /// <summary>
        /// 保证界面加载流程，方便处理音视频消息
        /// </summary>
        /// <param name="chatRoomJID"></param>
        private void WaitUIThread(string chatRoomJID)
        {
            // Blocks the worker for up to about one second. It waits until the chat room window
            // for this bare JID is open and reports LoadMultiPanelCompulete, so the AV events
            // raised next reach a loaded panel.
            frmChatRoom chatRoom = UtilsForm.GetOpenChatList().OfType<frmChatRoom>().Where(c => c._chatRoom.ChatRoomJid.getBareJid().Equals(chatRoomJID)).FirstOrDefault();
            int time = 0;
            // The window is searched for again only while it has not been found. Once found, the
            // loop only polls its load flag.
            while (chatRoom == null || !chatRoom.LoadMultiPanelCompulete)
            {
                System.Threading.Thread.Sleep(50);
                if (chatRoom == null)
                {
                    chatRoom = UtilsForm.GetOpenChatList().OfType<frmChatRoom>().Where(c => c._chatRoom.ChatRoomJid.getBareJid().Equals(chatRoomJID)).FirstOrDefault();
                }
                time += 50;
                // After 20 sleeps of 50 ms, time reaches 1000 and the wait ends whether or not the
                // panel has loaded. The caller then goes on regardless.
                if (time >= 1000)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes an invitation notice into the chat history of the related conversation and
        /// refreshes the recent-chat list. The text depends on the pattern and the room type.
        /// </summary>
        private void SaveMessage(MultiplayerAVRoom room)
        {
            string msg = "邀请您加入多人音频";
            if (room.Pattern == PatternEnum.Video)
            {
                msg = "邀请您加入多人视频";
            }
            // For one-to-one rooms the multi-party wording is removed. For example, "邀请您加入多人视频"
            // becomes "邀请您加入视频".
            if (room.ChatRoomType == ChatRoomTypeEnum.P2P)
            {
                msg = msg.Replace("多人", "");
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(msg);
            Chat chat = null;
            XmppMessage xmpp = null;
            // The prefix of the chat room JID decides the kind of chat: "reserved_" gives a
            // RESERVED group chat, "tmp_" or "discu_" gives an INSTANT chat, and anything else is
            // treated as a personal chat with the compere.
            if (room.ChatRoomJID.ToLower().StartsWith("reserved_"))
            {
                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, room.ChatRoomJID, null, "RESERVED");
                xmpp = chatRoom.CreateXmppMessage(null, sb.ToString(), false, null, null);
                chat = chatRoom;
            }
            else if (room.ChatRoomJID.ToLower().StartsWith("tmp_") || room.ChatRoomJID.ToLower().StartsWith("discu_"))
            {
                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, room.ChatRoomJID, null, "INSTANT");
                xmpp = chatRoom.CreateXmppMessage(null, sb.ToString(), false, null, null);
                chat = chatRoom;
            }
            else
            {//个人会话
                // For a personal conversation, the chat is looked up by the compere's JID rather
                // than by the room JID.
                P2PChat p2PChat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, room.CompereJID, null, null);
                xmpp = p2PChat.CreateXmppMessage(null, sb.ToString(), false, null);
                chat = p2PChat;
            }
            // The created message is turned around so it reads as sent to this user. The old to
            // becomes the base of from, with the compere JID and this client's resource appended,
            // and the old from becomes to.
            string from = xmpp.from;
            xmpp.from = xmpp.to + "/" + room.CompereJID + "/" + chat.myJid.Resource;
            xmpp.to = from;
            // The timestamp comes from the server-time helper and not from the local clock,
            // formatted as "yyyy-MM-dd HH:mm:ss".
            xmpp.Time = IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime().ToString("yyyy-MM-dd HH:mm:ss");
            // The message is handed to the shared message thread queue with the flag false, and
            // then shown in the recent-chat list.
            IMPP.Client.Core.MessageEngine.MessageThreadQueue.GetThreadQueue().Add(chat, xmpp, false);

            // 刷新最近会话
            IMPPManager.Instance.frmMain.ucRecentChat1.UCRecentChat_OnRecentlyMessageArrived(chat, xmpp);
        }

        /// <summary>
        /// Builds an in-memory room from the fields of an invite or change-member message. It
        /// returns null when any of the five strings is null or empty, and callers log and stop in
        /// that case.
        /// </summary>
        private MultiplayerAVRoom MessageCreateMultiplayerAVRoom(string roomID, string chatRoomJID, string roomType, string compereJID, string pattern)
        {
            if (string.IsNullOrEmpty(roomID) || string.IsNullOrEmpty(chatRoomJID) || string.IsNullOrEmpty(roomType) || string.IsNullOrEmpty(compereJID) || string.IsNullOrEmpty(pattern))
            {
                return null;
            }
            ChatRoomTypeEnum chatRoomType = ChatRoomTypeEnum.P2P;
            // "group" maps to Reserve and "dis" maps to Temp. Any other value, including an
            // unexpected one, stays P2P.
            switch (roomType)
            {
                case "group":
                    chatRoomType = ChatRoomTypeEnum.Reserve;
                    break;
                case "dis":
                    chatRoomType = ChatRoomTypeEnum.Temp;
                    break;
                default:
                    break;
            }

            MultiplayerAVRoom multiplayerAVRoom = new MultiplayerAVRoom(roomID, chatRoomJID, chatRoomType);
            multiplayerAVRoom.CompereJID = compereJID;
            multiplayerAVRoom.IgnoreInviteMessage = false;
            multiplayerAVRoom.RoomState = RoomStateEnum.Normal;
            // Only the exact lowercase value "video" selects video. Every other value, for example
            // "Video" or "voice", gives Voice.
            if (pattern == "video")
            {
                multiplayerAVRoom.Pattern = PatternEnum.Video;
            }
            else
            {
                multiplayerAVRoom.Pattern = PatternEnum.Voice;
            }
            return multiplayerAVRoom;
        }
        #endregion

        #region 消息处理过程

        /// <summary>
        /// 创建聊天室成功
        /// </summary>
        /// <param name="result"></param>
        private void ProcessCreateRoomMessage(ResultMessage result)
        {
            // A create result for a room this client did not register is ignored, so only rooms
            // created locally are completed.
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(result.RoomID))
            {
                return;
            }

            if (result.Result == ResultEnum.Success)
            {
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[result.RoomID];
                // The creator joins with camera permission set to true. The creator's member entry
                // is then given Order 1, which puts it first in the join ordering used by
                // memberinfo handling.
                room.JoinRoom(IMPPManager.Instance.UserInfo.Jid, true);
                //创建房间后变为管理员身份
                room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid].Order = 1;

                // JoinRoomID is set before the event is raised, so handlers can already see this
                // room as the current one.
                AVRoomManager.Instance.JoinRoomID = result.RoomID;
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.CreateRoomSuccessed, result.RoomID, result.ChatRoomJID, result.body.text);
            }
            else
            {
                // The failure event is raised first, and only then is the room removed with
                // CreateRoomFailed. Handlers therefore still find the room in the dictionary.
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.CreateRoomFailed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.Message });
                AVRoomManager.Instance.CreateRoomFailed(result.RoomID);//删除房间
            }
        }

        /// <summary>
        /// 进入聊天室成功 或 有其他终端加入聊天室
        /// </summary>
        /// <param name="result"></param>
        private void ProcessJoinRoomMessage(ResultMessage result)
        {
            if (result.Result == ResultEnum.Success)
            {
                // The room is looked up directly by RoomID, so this handler expects a room that is
                // already registered.
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[result.RoomID];
                //重新进入音视频通道
                if (room.MemberDictionary.Count == 0)
                {
                    // An empty member list means the member data was never received. GetAVRoomInfo
                    // asks the status server for the room info, and the check after it decides
                    // whether to go on.
                    AVRoomManager.Instance.GetAVRoomInfo(Config.ServerInfo.StatusServer.IP, Config.ServerInfo.StatusServer.Port, result.RoomID);
                    if (room.MemberDictionary.Count == 0 || !room.MemberDictionary.ContainsKey(IMPPManager.Instance.UserInfo.Jid))//重新进入会议，还是无成员信息，视为本端异常
                    {
                        Loger.Error(new ApplicationException(string.Format("{0}未能获取到聊天室成员信息，聊天室编号为：{1}；成员编号为{2}", DateTime.Now.ToString(), result.RoomID, IMPPManager.Instance.UserInfo.Jid)));
                        return;
                    }
                }
                // Joins with the camera permission from the result. The same value goes into the
                // event payload.
                room.JoinRoom(IMPPManager.Instance.UserInfo.Jid, result.CameraJurisdiction.Value);

                AVRoomManager.Instance.JoinRoomID = result.RoomID;
                // Waits for the chat room panel to load before the JoinRoomSuccessed event, so the
                // UI that reacts to the event already exists.
                WaitUIThread(result.ChatRoomJID);
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.JoinRoomSuccessed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.CameraJurisdiction.Value });
            }
            else
            {
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.JoinRoomFailed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.Message });
            }
        }

        /// <summary>
        /// 处理修改会议模式 消息
        /// </summary>
        /// <param name="result"></param>
        private void ProcessChangePatternMessage(ResultMessage result)
        {
            if (result.Result == ResultEnum.Success)
            {
                // The room's pattern is changed only on success. The event then carries the member
                // JID from the result.
                AVRoomManager.Instance.RoomDictionary[result.RoomID].ChangePattern();
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangePatternSuccessed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.MemberJID });
            }
            else
            {
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangePatternFailed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.Message });
            }
        }

        /// <summary>
        /// 处理主动/被动开户视频通道
        /// </summary>
        /// <param name="result"></param>
        private void ProcessOpenCameraMessage(ResultMessage result)
        {
            // Camera results only relay success or failure as events. No room or member state is
            // changed here, and on failure the server's message is passed on.
            if (result.Result == ResultEnum.Success)
            {
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.OpenCameraSuccessed, result.RoomID, result.ChatRoomJID, result.body.text);
            }
            else
            {
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.OpenCameraFailed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.Message });
            }
        }

        /// <summary>
        /// 处理主动/被动开户桌面共享
        /// </summary>
        /// <param name="result"></param>
        private void ProcessOpenDeskShareMessage(ResultMessage result)
        {
            // Desk-share results are relayed the same way as camera results, without changing
            // local state.
            if (result.Result == ResultEnum.Success)
            {
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.OpenDeskShareSuccessed, result.RoomID, result.ChatRoomJID, result.body.text);
            }
            else
            {
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.OpenDeskShareFailed, result.RoomID, result.ChatRoomJID, result.body.text, new object[] { result.Message });
            }
        }

        /// <summary>
        /// 接收到邀请消息
        /// </summary>
        /// <param name="invite"></param>
        private void ProcessInviteMessage(InviteMessage invite)
        {
            MultiplayerAVRoom room = null;
            // An invite for a known room reuses that room object. Otherwise a room is built from
            // the invite, and the handler stops if any required field is missing.
            if (AVRoomManager.Instance.RoomDictionary.ContainsKey(invite.RoomID))
            {
                room = AVRoomManager.Instance.RoomDictionary[invite.RoomID];
            }
            else
            {
                room = MessageCreateMultiplayerAVRoom(invite.RoomID, invite.ChatRoomJID, invite.ChatRoomType, invite.CompereJID, invite.Pattern);
                if (room == null)
                {
                    Loger.Error(invite.toXML(), new ApplicationException("从邀请消息构建聊天室对象失败！"));
                    return;
                }
                AVRoomManager.Instance.RoomDictionary.Add(room.RoomID, room);
            }
            // The RoomInvite event is raised for every invite that yields a room, even when no
            // pop-up follows. Its payload is the room's pattern and the compere's JID.
            AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.RoomInvite, invite.RoomID, invite.ChatRoomJID, invite.body.text, new object[] { room.Pattern, invite.CompereJID });
            // The pop-up is shown only when all three conditions hold. One-to-one invites, invites
            // that come from this user, and invites that do not list this user produce no window.
            if (invite.CompereJID != IMPPManager.Instance.UserInfo.Jid && room.ChatRoomType != ChatRoomTypeEnum.P2P && invite.HasMyJid)//接收到音视频会议邀请 且主持人不是自己 且 音视频成员包含自己
            {
                ShowAVRoomInvite(room);
            }

            // The history entry is written for every invite that reaches this point, including
            // one-to-one ones.
            SaveMessage(room);
        }

        /// <summary>
        /// 设备和通道变更 消息
        /// </summary>
        /// <param name="deviceAndChannel"></param>
        private void ProcessDeviceAndChannelMessage(DeviceAndChannelMessage deviceAndChannel, bool isPCOperation)
        {
            // The body text names the operation and is compared in lowercase, for example
            // "memberinfo", "passagewayinfo", "deskstart" or "videochange".
            string msg = deviceAndChannel.body.text.ToLower();
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(deviceAndChannel.RoomID))
            {
                return;
            }

            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[deviceAndChannel.RoomID];
            // A room with no known members is skipped completely, so device updates are applied
            // only after member info has been received.
            if (room.MemberDictionary.Keys.Count == 0)//当前端因推送数据问题，在未收到聊天室成员信息的情况下。进而收到服务端的消息,则聊天室成员为0 ,此时不做处理
            {
                return;
            }
            foreach (MessageMemberInfo memberInfo in deviceAndChannel.MemberList)
            {
                // "audio" maps to Mic and "desk" maps to Desk. Any other device type, including a
                // missing one, is treated as Camera.
                DeviceTypeEnum deviceType = DeviceTypeEnum.Camera;
                if (memberInfo.DeviceType == "audio")
                {
                    deviceType = DeviceTypeEnum.Mic;
                }
                else if (memberInfo.DeviceType == "desk")
                {
                    deviceType = DeviceTypeEnum.Desk;
                }

                // A non-PC message that lists the local user skips only that entry.
                if (!isPCOperation && memberInfo.JID == IMPPManager.Instance.UserInfo.Jid)
                {
                    continue;
                }

                // Any passagewayinfo entry moves the room back to Normal, even an entry that is
                // skipped further down.
                if (msg == "passagewayinfo")
                {
                    room.RoomState = RoomStateEnum.Normal;//变更音视频房间状态为正常用 , 以免停留在closed 状态
                }

                // Member info is the only operation here that adds unknown JIDs to the room.
                if (msg == "memberinfo")
                {
                    if (!room.MemberDictionary.Keys.Contains(memberInfo.JID))
                    {
                        MemberInfo newMember = new MemberInfo(memberInfo.JID);
                        room.MemberDictionary.Add(memberInfo.JID, newMember);
                    }
                    MemberInfo viewMember = room.MemberDictionary[memberInfo.JID];
                    //根据加入先后排序
                    if (viewMember.Order < 0)
                    {
                        // A member without an order is placed after all others. For example, with
                        // orders 1 and 2 and a new entry below zero, the maximum is 2, so the
                        // member gets 3 and becomes Joined.
                        int maxOrder = room.MemberDictionary.Values.Select(c => c.Order).Max();
                        viewMember.Order = ++maxOrder;
                        viewMember.MemberState = MemberStateEnum.Joined;
                    }
                }

                // A start operation applies only to entries of the matching device. An audio start
                // skips camera entries and a video start skips microphone entries.
                if (deviceType == DeviceTypeEnum.Camera && msg == "audiostart")//设备类型：视频 ；操作状态：audio 开启
                {
                    continue;
                }

                if (deviceType == DeviceTypeEnum.Mic && msg == "videostart")//设备类型：音频 ；操作状态：video 开启
                {
                    continue;
                }

                // For operations other than memberinfo, an entry for a JID the room does not know
                // is skipped rather than added.
                if (!room.MemberDictionary.ContainsKey(memberInfo.JID))
                {
                    continue;
                }

                // Example: Device true gives state 1 and OpenDevice; false gives 0 and
                // CloseDevice; null gives -1 and RemoveDevice.
                int deviceState = SetDeviceState(memberInfo.Device);
                EventTypeEnum eventType = EventTypeEnum.OpenDevice;
                // For an open, the event reports the channel the server sent. For a close or
                // remove, the channel is replaced below by the one stored locally for that device.
                uint deviceChannel = memberInfo.Channel;//open设备使用服务端传回来的通道号
                if (deviceState == 0) { eventType = EventTypeEnum.CloseDevice; }
                else if (deviceState < 0) { eventType = EventTypeEnum.RemoveDevice; }
                // The stored channel is picked per device type: VideoChannel for camera,
                // DeskChannel for desk, and VoiceChannel for microphone.
                if (eventType == EventTypeEnum.CloseDevice || eventType == EventTypeEnum.RemoveDevice)
                {//close设备 使用本端保存的通道号 
                    //修改：未收到MemberInfoMessage解析设备状态，则会出现异常
                    if (deviceType == DeviceTypeEnum.Camera)
                    {
                        deviceChannel = room.MemberDictionary[memberInfo.JID].VideoChannel;
                    }
                    else if (deviceType == DeviceTypeEnum.Desk)
                    {
                        deviceChannel = room.MemberDictionary[memberInfo.JID].DeskChannel;
                    }
                    else
                    {
                        deviceChannel = room.MemberDictionary[memberInfo.JID].VoiceChannel;
                    }
                }
                // An open desk share during deskstart is reported with state 2, which sets it
                // apart from an ordinary open state of 1.
                if (eventType == EventTypeEnum.OpenDevice && msg == "deskstart" && deviceState > 0)//设备类型：桌面共享 ；操作状态：deskstart 开启
                {
                    deviceState = 2;
                }

                MemberInfo member = room.MemberDictionary[memberInfo.JID];
                // videochange overrides the open, close or remove event type. If the desk channel
                // is still 0 on a camera entry, it is filled from the video channel.
                if (msg == "videochange")
                {
                    eventType = EventTypeEnum.VideoChange;
                    //在 pvp 音频切换至视频时，desk 的 channel 没有设置
                    if (member != null && deviceType == DeviceTypeEnum.Camera && member.DeskChannel == 0)
                    {
                        member.DeskChannel = member.VideoChannel;
                    }
                }

                // The member is updated with the server's channel and rate in every case, while
                // the event below may carry the local channel that was picked for a close or
                // remove.
                member.SetDeviceAndChannel(deviceType, deviceState, memberInfo.Channel, memberInfo.Rate);

                // The payload order is JID, device type, state, channel, rate, and event handlers
                // read it by position.
                AVRoomManager.Instance.TriggerEventInform(eventType, deviceAndChannel.RoomID, deviceAndChannel.ChatRoomJID, deviceAndChannel.body.text, new object[] { memberInfo.JID, deviceType, deviceState, deviceChannel, memberInfo.Rate });
            }
        }

        /// <summary>
        /// 单设备禁止发言 消息
        /// </summary>
        /// <param name="bannedSpeak"></param>
        private void ProcessBannedSpeakMessage(BannedSpeakMessage bannedSpeak)
        {
            // A message for a room not registered locally is ignored.
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(bannedSpeak.RoomID))
            {
                return;
            }
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[bannedSpeak.RoomID];
            if (room.MemberDictionary.Keys.Count == 0)//当前端因推送数据问题，在未收到聊天室成员信息的情况下。进而收到服务端的消息,则聊天室成员为0 ,此时不做处理
            {
                return;
            }
            if (room != null)
            {
                // "all", matched case-insensitively, applies the ban to every member except the
                // current compere. The event then carries "all" as the member JID.
                if (bannedSpeak.MemberJID.ToLower() == "all")//全部设备
                {
                    foreach (MemberInfo member in room.MemberDictionary.Values.Where(c => { return c.JID != room.CompereJID; }))
                    {
                        member.BannedSpeak = bannedSpeak.BannedSpeak;
                    }
                }
                else
                {
                    // A single-member ban adds the member first if the room does not know it yet,
                    // so the flag is always stored.
                    if (!room.MemberDictionary.Keys.Contains(bannedSpeak.MemberJID))
                    {
                        MemberInfo newMember = new MemberInfo(bannedSpeak.MemberJID);
                        room.MemberDictionary.Add(bannedSpeak.MemberJID, newMember);
                    }
                    room.MemberDictionary[bannedSpeak.MemberJID].BannedSpeak = bannedSpeak.BannedSpeak;
                }

                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.SetBannedSpeak, bannedSpeak.RoomID, bannedSpeak.ChatRoomJID, bannedSpeak.body.text, new object[] { bannedSpeak.MemberJID, bannedSpeak.BannedSpeak });
            }
        }

        /// <summary>
        /// 单设备禁止视频 消息
        /// </summary>
        /// <param name="bannedVideo"></param>
        private void ProcessBannedVideoMessage(BannedVideoMessage bannedVideo)
        {
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(bannedVideo.RoomID))
            {
                return;
            }
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[bannedVideo.RoomID];
            if (room.MemberDictionary.Keys.Count == 0)//当前端因推送数据问题，在未收到聊天室成员信息的情况下。进而收到服务端的消息,则聊天室成员为0 ,此时不做处理
            {
                return;
            }
            if (room != null)
            {
                // Video bans have no "all" form. Only the named member is updated, and it is added
                // if it is missing.
                if (!room.MemberDictionary.Keys.Contains(bannedVideo.MemberJID))
                {
                    MemberInfo newMember = new MemberInfo(bannedVideo.MemberJID);
                    room.MemberDictionary.Add(bannedVideo.MemberJID, newMember);
                }

                room.MemberDictionary[bannedVideo.MemberJID].BannedVideo = bannedVideo.BannedVideo;

                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.SetBannedVideo, bannedVideo.RoomID, bannedVideo.ChatRoomJID, bannedVideo.body.text, new object[] { bannedVideo.MemberJID, bannedVideo.BannedVideo });
            }
        }

        /// <summary>
        /// 离开聊天室 消息 
        /// </summary>
        /// <param name="leaveRoom"></param>
        private void ProcessLeaveRoomMessage(LeaveRoomMessage leaveRoom, bool isPCOperation)
        {
            if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(leaveRoom.RoomID))
            {
                return;
            }

            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[leaveRoom.RoomID];
            if (room.MemberDictionary.Keys.Count == 0)//当前端因推送数据问题，在未收到聊天室成员信息的情况下。进而收到服务端的消息,则聊天室成员为0 ,此时不做处理
            {
                return;
            }
            // A leave message can also carry a new compere. The compere is changed before the
            // member is handled, and this happens even when the leave itself is skipped below.
            if (room.CompereJID != leaveRoom.CompereJID)//主持人变更 消息
            {
                if (!room.MemberDictionary.Keys.Contains(leaveRoom.CompereJID))
                {
                    MemberInfo newMember = new MemberInfo(leaveRoom.CompereJID);
                    room.MemberDictionary.Add(leaveRoom.CompereJID, newMember);
                }

                room.ChangeCompere(leaveRoom.CompereJID);
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangeCompere, leaveRoom.RoomID, leaveRoom.ChatRoomJID, leaveRoom.body.text, new object[] { leaveRoom.CompereJID });
            }

            // A leave of this user reported by a non-PC sender is not applied locally. Processing
            // stops here, and any delayed request is left pending.
            if (!isPCOperation && leaveRoom.MemberJID == IMPPManager.Instance.UserInfo.Jid)//auto leaveroom
            {
                return;
            }

            // The LeaveRoom event is raised before room.LeaveRoom runs. JoinRoomID is cleared only
            // when this user leaves the current room.
            AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.LeaveRoom, leaveRoom.RoomID, leaveRoom.ChatRoomJID, leaveRoom.body.text, new object[] { leaveRoom.MemberJID });
            room.LeaveRoom(leaveRoom.MemberJID);
            if (AVRoomManager.Instance.JoinRoomID == leaveRoom.RoomID && leaveRoom.MemberJID == IMPPManager.Instance.UserInfo.Jid)
            {
                AVRoomManager.Instance.JoinRoomID = string.Empty;
            }

            //操作延时处理：当前端因服务端尚未处理完上次的会议模式修改而发送本次变更延迟请求时  生成
            DelayedTimeAVRoom delayedTimeAVRoom = DelayedTimeProcessing.Instance.DelayedTimeAVRoom;
            if (delayedTimeAVRoom != null)
            {
                // A pending delayed operation is sent now. Create sends a full create request, and
                // any other type sends a join for this user. The pending entry is then cleared, so
                // it is sent only once.
                if (delayedTimeAVRoom.OperationType == OperationTypeEnum.Create)
                {
                    AVRoomManager.Instance.CreateRoomRequest(delayedTimeAVRoom.RoomJID, delayedTimeAVRoom.ChatRoomJID, delayedTimeAVRoom.MemberList, delayedTimeAVRoom.Pattern, delayedTimeAVRoom.ChatRoomType);
                }
                else
                {
                    AVRoomManager.Instance.JoinRoomRequest(delayedTimeAVRoom.RoomJID, delayedTimeAVRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                }

                DelayedTimeProcessing.Instance.DelayedTimeAVRoom = null;
            }
        }

        /// <summary>
        /// 关闭聊天室 消息
        /// </summary>
        /// <param name="closeRoom"></param>
        private void ProcessCloseRoomMessage(CloseRoomMessage closeRoom)
        {
            // The room is found by scanning the values for a matching RoomID. A close for an
            // unknown room does nothing.
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary.Values.Where(c => c.RoomID == closeRoom.RoomID).FirstOrDefault();
            if (room == null)
            {
                return;
            }

            // The room is marked Closing before the UI wait and the event, so handlers can see the
            // room is being closed.
            room.RoomState = RoomStateEnum.Closing;
            WaitUIThread(closeRoom.ChatRoomJID);
            AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.CloseRoom, closeRoom.RoomID, closeRoom.ChatRoomJID, closeRoom.body.text);
            // The event is raised before CloseRoom runs, so handlers still see the room's state.
            AVRoomManager.Instance.CloseRoom(closeRoom.RoomID);
            if (AVRoomManager.Instance.JoinRoomID == closeRoom.RoomID)
            {
                AVRoomManager.Instance.JoinRoomID = string.Empty;
            }
            // Any invitation tips window still open for this room is closed on its own thread
            // through Invoke.
            FrmMultiAVChatTips tips = Application.OpenForms.OfType<FrmMultiAVChatTips>().Where(c => c.RoomJID == closeRoom.RoomID).FirstOrDefault();
            if (tips != null)
            {
                tips.Invoke(new Action(() => tips.Close()));
            }
            //操作延时处理：当前端因服务端尚未处理完上次的会议模式修改而发送本次变更延迟请求时  生成
            DelayedTimeAVRoom delayedTimeAVRoom = DelayedTimeProcessing.Instance.DelayedTimeAVRoom;
            // The same delayed-operation replay as after a leave. A pending create or join is sent
            // once and then cleared.
            if (delayedTimeAVRoom != null)
            {
                if (delayedTimeAVRoom.OperationType == OperationTypeEnum.Create)
                {
                    AVRoomManager.Instance.CreateRoomRequest(delayedTimeAVRoom.RoomJID, delayedTimeAVRoom.ChatRoomJID, delayedTimeAVRoom.MemberList, delayedTimeAVRoom.Pattern, delayedTimeAVRoom.ChatRoomType);
                }
                else
                {
                    AVRoomManager.Instance.JoinRoomRequest(delayedTimeAVRoom.RoomJID, delayedTimeAVRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                }

                DelayedTimeProcessing.Instance.DelayedTimeAVRoom = null;
            }
        }

        /// <summary>
        /// 变更成员（增加、删除） 消息
        /// </summary>
        /// <param name="changeMember"></param>
        private void ProcessChangeMemberMessage(ChangeMemberMessage changeMember)
        {
            // A delete message without a member list is logged and dropped before any room is
            // looked up.
            if (changeMember.body.text == "deleteMember")
            {
                if (changeMember.MemberList == null || changeMember.MemberList.Count == 0)
                {
                    Loger.Error(changeMember.toXML(), new ApplicationException("成员变更消息内容缺失！"));
                    return;
                }
            }

            MultiplayerAVRoom room = null;
            ChangeMemberEnum changeValue = ChangeMemberEnum.Add;

            if (changeMember.body.text == "deleteMember")//移除成员
            {
                if (AVRoomManager.Instance.RoomDictionary.ContainsKey(changeMember.RoomID))
                {
                    room = AVRoomManager.Instance.RoomDictionary[changeMember.RoomID];
                    changeValue = ChangeMemberEnum.Remove;
                    // Only the first JID in the list is removed. Any further entries are ignored.
                    string deleteJID = changeMember.MemberList[0];
                    // The removal event is raised before the member is removed, and the member is
                    // removed only when the room has member data.
                    AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangeMember, changeMember.RoomID, changeMember.ChatRoomJID, changeMember.body.text, new object[] { changeValue, deleteJID });
                    if (room.MemberDictionary.Keys.Count > 0)
                    {
                        room.ChangeMember(deleteJID);
                    }
                    // When members are known, ChangeCompere runs. Without member data, only
                    // CompereJID is set, because there are no member entries to update.
                    if (room.CompereJID != changeMember.CompereJID)
                    {
                        //修改：未收到 memberinfo 的消息，切 leaveroom 消息中带有更换主持人的情况下重新赋值当前端的主持人
                        if (room.MemberDictionary.Keys.Count > 0)
                        {
                            room.ChangeCompere(changeMember.CompereJID);
                        }
                        else
                        {
                            room.CompereJID = changeMember.CompereJID;
                        }

                        AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangeCompere, changeMember.RoomID, changeMember.ChatRoomJID, changeMember.body.text, new object[] { changeMember.CompereJID });
                    }
                }
                else
                {
                    Loger.Error(changeMember.toXML(), new ApplicationException("本地无相关聊天室信息！"));
                    return;
                }
            }
            else if (changeMember.body.text == "inviteMember")//成员邀请消息
            {
                // The room is built from the message, but it is registered only if the ID is new.
                // An existing room stays as it is and is checked below.
                room = MessageCreateMultiplayerAVRoom(changeMember.RoomID, changeMember.ChatRoomJID, changeMember.ChatRoomType, changeMember.CompereJID, changeMember.Pattern);
                if (room == null)
                {
                    Loger.Error(changeMember.toXML(), new ApplicationException("从添加成员消息构建聊天室对象失败！"));
                    return;
                }
                if (!AVRoomManager.Instance.RoomDictionary.ContainsKey(room.RoomID))
                {
                    AVRoomManager.Instance.RoomDictionary.Add(room.RoomID, room);
                }
                MultiplayerAVRoom existingRoom = AVRoomManager.Instance.RoomDictionary[room.RoomID];//若已存在则继续同步操作
                if (existingRoom != null)
                {
                    // If this user is already Joined in the registered room, the invite is ignored
                    // and no window or event follows.
                    var member = existingRoom.MemberDictionary.Where(p => p.Key == IMPPManager.Instance.UserInfo.Jid).FirstOrDefault();
                    if (member.Value != null && member.Value.MemberState == MemberStateEnum.Joined)
                    {
                        return;
                    }
                }
                // The pop-up uses the room built from this message and not the registered room.
                // Both carry the same room ID, which the duplicate-window check compares.
                ShowAVRoomInvite(room);
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangeMember, changeMember.RoomID, changeMember.ChatRoomJID, changeMember.body.text, new object[] { changeValue, IMPPManager.Instance.UserInfo.Jid });
            }
            else//管理员添加成员 消息
            {
                // Any other body text replaces the registered room with a freshly built one.
                // Member and state data held for that room ID are discarded.
                room = MessageCreateMultiplayerAVRoom(changeMember.RoomID, changeMember.ChatRoomJID, changeMember.ChatRoomType, changeMember.CompereJID, changeMember.Pattern);
                if (room == null)
                {
                    Loger.Error(changeMember.toXML(), new ApplicationException("从添加成员消息构建聊天室对象失败！"));
                    return;
                }
                if (AVRoomManager.Instance.RoomDictionary.ContainsKey(room.RoomID))
                {
                    AVRoomManager.Instance.RoomDictionary.Remove(room.RoomID);
                }
                AVRoomManager.Instance.RoomDictionary.Add(room.RoomID, room);

                ShowAVRoomInvite(room);
                AVRoomManager.Instance.TriggerEventInform(EventTypeEnum.ChangeMember, changeMember.RoomID, changeMember.ChatRoomJID, changeMember.body.text, new object[] { changeValue, IMPPManager.Instance.UserInfo.Jid });
            }
        }

        /// <summary>
        /// Reports a successful join that came from a non-PC terminal. Exceptions are logged and do
        /// not reach the queue worker.
        /// </summary>
        private void ProcessOtherTerminalsIoined(ResultMessage result)
        {
            try
            {
                // Only a successful result whose chat room JID contains a comma leads to the
                // notification. Anything else is ignored.
                if (result.Result == ResultEnum.Success && result.ChatRoomJID.Contains(","))
                {
                    //特殊终端处理：如果是会议邀请者，做提示处理
                    AVRoomManager.Instance.TriggerOtherTerminalsIoined(result.RoomID, result.ChatRoomJID);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        #endregion
    }
}
