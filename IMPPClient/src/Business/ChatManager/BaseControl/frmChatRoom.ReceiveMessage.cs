/*
 * Takes one incoming XMPP message for a group chat window and routes it by exact message type,
 * then by body prefix or subclass, into on-screen entries in BaseRtbRecvMessage and into changes
 * on the shared _chatRoom. Receipts and work-group events are handled first and return early; a
 * member message with an empty subject then goes to the file, voice, notice, super, notify,
 * speech-permission, group-card, parent-dissolved or plain-text branch. The file, voice and
 * plain-text branches consult and consume _chatRoom.FetchBackedFileIDS so an entry already drawn
 * is not drawn twice, and file messages also feed AtMyLts and ShowAtPanel. Exceptions reaching the
 * outer handlers are logged and swallowed, so a malformed message never propagates to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.vision.smack.packet;
using IMPP.Common;
using com.vision.smack.muc.packet;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.VirtualGroup;
using IMPP.Client.Forms;
using IMPP.Client.Controls.Audio;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Client.Framework.Utils;
using IMPP.Model.ChatRecord;
using IMPP.Client.Core;
using System.Drawing;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Controls;
using IMPP.Helper.Utils;
using IMPP.Client.Business.SystemMessage;
using System.Linq;
using System.IO;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.WorkGroupFileShare;
using SELTEVIK.IMPP.DAL;
using System.ComponentModel;
using IMPP.Client.Business.ChatManager.WorkGroup.Classes;
using IMPP.Client.Business.ChatManager.WorkGroup.Controls;
using static IMPP.Client.control.MessageCenter;
using System.Text;
using IMPP.Client.utils;

namespace IMPP.Client.Business.ChatManager.BaseControl
{
    public partial class frmChatRoom : frmChatBase
    {
        /// <summary>
        /// 处理接收到消息事件
        /// </summary>
        public override void ProccessRecvMessage(XmppMessage xmppMessage)
        {
            // The field is set before the IgnoreToShow check, so it also holds messages that are
            // then dropped without being shown.
            _xmppMessage = xmppMessage;
            try
            {
                // Ignored messages return before any flash, focus change or record keeping.
                if (xmppMessage.IgnoreToShow)
                {
                    return;
                }
                // In a room message the resource part carries the sender's own JID, which later
                // lines parse again with new Jid(jid.Resource); for example, a from of
                // "room@conf/user@host" gives Resource "user@host", and parsing that gives Name
                // "user".
                Jid jid = new Jid(xmppMessage.from);
                // This is an exact type test rather than "is", so subclasses of ReceiptMessage
                // fall through to the later branches.
                if (typeof(ReceiptMessage) == xmppMessage.GetType())
                {
                    ReceiptMessage rmsg = (ReceiptMessage)xmppMessage;
                    // Receipt types other than Receipt skip the control update and reminder but
                    // still reach the flash check and return.
                    if (rmsg.ReceiptType == ReceiptMessage.ReceiptTypes.Receipt)
                    {
                        //文件消息，发送成功后，不会立即回执，会将自己的jid群发到xmpp，以便告诉群里有人收到消息，同时群里的任何人收到后都将自己的jid群发到xmpp，
                        //这样一来该文件的回执消息会有好几个，显示出来的时候很难看，这里做一个处理，不让好几个回执显示到对话框中
                        if (rmsg.IsReceived)//群发jid消息不显示
                        {
                            return;
                        }
                        // The control for the original message id is updated with the receipting
                        // member's JID, which is parsed from the resource.
                        UpdateReceiptControl(rmsg.MessageID, new Jid(jid.Resource));
                        // The reminder text is built from the receipt type and appended as a group
                        // reminder line under the conversation.
                        ReminderMessage message = new ReminderMessage(rmsg.ReceiptType);
                        message.AppendGroupReminder(BaseRtbRecvMessage, rmsg);
                    }

                    // Only the Name parts are compared, so a receipt sent from any of the user's
                    // own devices does not flash the window.
                    if (BaseConnection.Jid.Name != (new Jid(jid.Resource)).Name)
                    {
                        Utils.FlashWindow(this.Handle, true);
                    }
                    return;
                }
                else if (typeof(WorkGroupEventNotity) == xmppMessage.GetType())
                {
                    #region 解散房间
                    // Events other than dissolving a room or deleting a member skip this region
                    // and go straight to the reminder below.
                    if ((xmppMessage as WorkGroupEventNotity).GroupEvent == SystemMessageType.DisolveRoom
                        || (xmppMessage as WorkGroupEventNotity).GroupEvent == SystemMessageType.DeleteMemberFrom)
                    {
                        WorkGroupEventNotity workGroupMsg = (WorkGroupEventNotity)xmppMessage;
                        // The literal is lower-cased, so only member JIDs starting with lowercase
                        // "reserved" are treated as child-group keys; the match is case-sensitive.
                        if (workGroupMsg.MemberJid != null && workGroupMsg.MemberJid.StartsWith("RESERVED".ToLower()))
                        {
                            // The null check covers the case where nothing is stored under that
                            // key, and then nothing is removed or published.
                            ChildGroup childGroup = (ChildGroup)_chatRoom.Groups[workGroupMsg.MemberJid];
                            if (childGroup != null)
                            {
                                // The name is copied before the entry is removed, so the same
                                // message object still carries it when it is passed to
                                // ShowGroupEventReminder.
                                workGroupMsg.GroupName = childGroup.Name;
                                _chatRoom.Groups.Remove(workGroupMsg.MemberJid);
                                // The leave event is published with the bare form of the child
                                // group JID.
                                GroupMessageManager.GetInstance().PublishVirtualGroupLeaveEvent(_chatRoom, new Jid(workGroupMsg.MemberJid).getBareJid());
                                //发布预约组离开消息
                                if (!_chatRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                                {
                                    bool isExists = false;
                                    List<ChatRoom> roomList = UtilsChat.GetChatRoomList();
                                    // The loop stops at the first remaining child group whose JID
                                    // matches the bare JID of any room in the user's chat list.
                                    foreach (ChildGroup child in _chatRoom.Groups.Values)
                                    {
                                        if (roomList.Find(p => (p.ChatRoomJid.getBareJid() == child.Jid)) != null)
                                        {
                                            isExists = true;
                                            break;
                                        }
                                    }
                                    // When no child group is left in the list, any open form for
                                    // the room is closed and the room is removed from the MUC
                                    // manager.
                                    if (!isExists)//如果所有预约组都不存在，则关闭工作组窗口
                                    {
                                        frmChatBase chatForm = UtilsForm.GetChatOpenForm(_chatRoom);
                                        if (chatForm != null)
                                        {
                                            chatForm.Close();
                                        }

                                        IMPPManager.Instance.MucManager.RemoveJidChat(_chatRoom);
                                    }
                                    else//更新预约组成员管理界面：管理按钮是否可见
                                    {
                                        // When a child group remains, only an open
                                        // frmReserveChatRoom has its member-management permissions
                                        // refreshed.
                                        frmChatBase chatForm = UtilsForm.GetChatOpenForm(_chatRoom);
                                        if (chatForm != null && chatForm is frmReserveChatRoom)
                                        {
                                            (chatForm as frmReserveChatRoom).SetMemberAuth();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    // The reminder is shown for every WorkGroupEventNotity, including after the
                    // form was closed by the region above.
                    GroupMessageManager.GetInstance().ShowGroupEventReminder(_chatRoom,
                        (WorkGroupEventNotity)xmppMessage, BaseRtbRecvMessage);
                    return;
                }
                else if (string.IsNullOrWhiteSpace(jid.Resource))
                {
                    return;
                }

                // This uses the same own-name test as for receipts, so the user's own messages do
                // not flash the window.
                if (BaseConnection.Jid.Name != (new Jid(jid.Resource)).Name)
                {
                    Utils.FlashWindow(this.Handle, true);
                }
                // A non-empty subject skips all display branches, and control goes straight to the
                // focus step.
                if (string.IsNullOrWhiteSpace(xmppMessage.subject))
                {
                    Jid _senderJid = new Jid(xmppMessage.from);
                    Jid _senderJid1 = new Jid(_senderJid.Resource);
                    string _senderName = _senderJid1.Name;
                    // The name taken from the JID is overwritten by the roster-remark lookup, so
                    // _senderName is whatever that lookup returns for the sender's bare JID.
                    _senderName = RosterRemarksManager.GetSubStringRosterRemarks(_senderJid1.getBareJid(), string.Empty);

                    // When the remark-derived name contains "imp_pc", a block with the sender,
                    // user, from, resource and message id is appended to a log file named relative
                    // to the current working directory.
                    if (_senderName != null && _senderName.Contains("imp_pc"))
                    {
                        //test linux消息的重复bug
                        StringBuilder saveToFileStr = new StringBuilder();
                        saveToFileStr.AppendLine("---------------------------------------------------------------------------------------------------------------------");
                        saveToFileStr.Append("_senderJid.getBareJid():");
                        saveToFileStr.AppendLine(_senderJid1.getBareJid());
                        saveToFileStr.Append("_senderJid.ToString():");
                        saveToFileStr.AppendLine(_senderJid1.ToString());
                        saveToFileStr.Append("IMPPManager.Instance.UserInfo.Jid:");
                        saveToFileStr.AppendLine(IMPPManager.Instance.UserInfo.Jid);
                        saveToFileStr.Append("from:");
                        saveToFileStr.AppendLine(xmppMessage.from);
                        saveToFileStr.Append("Resource:");
                        saveToFileStr.AppendLine(jid.Resource);
                        saveToFileStr.Append("MessageID:");
                        saveToFileStr.AppendLine(xmppMessage.id);
                        File.AppendAllText("imp_pc_ProccessRecvMessage.log", saveToFileStr.ToString());
                    }

                    // A null body throws here and ends the method in the NullReferenceException
                    // handler.
                    string body = xmppMessage.body.text;

                    // The file body is ';'-separated, with the id at index 1, the name at index 2
                    // and the size at index 3. For example, "OFFLINE_FILE_TRANSFER;abc;a.txt;1024"
                    // gives fileId "abc", fileName "a.txt" and fileSize 1024. Fewer than four
                    // fields, or a non-numeric size, throws and is caught and logged by the outer
                    // handler.
                    if (body.StartsWith("OFFLINE_FILE_TRANSFER"))
                    {
                        //如果是自己发送的离线文件,这里为区分PC与手机端,PC发送的文件消息类型为OTR
                        //PC接收消息时如果是MessageType是OTR 则不处理离线消息
                        if (BaseConnection.Jid.getBareJid().Equals(_senderJid1.getBareJid()) && _senderJid1.Resource.Contains("imp_pc")
                            && xmppMessage.MessageType != XmppMessageType.OTR)
                        {
                            return;
                        }
                        #region 如果消息id已经再Chat的FetchBackedFileIDS已经先存储并更新UI，则这里不重复更新
                        // Contains is checked outside the lock and Remove runs inside it, so each
                        // stored id suppresses one arrival and is then consumed.
                        if (_chatRoom.FetchBackedFileIDS.Contains(xmppMessage.id))
                        {
                            lock (_chatRoom.FetchBackedFileIDS.SyncRoot)
                            {
                                _chatRoom.FetchBackedFileIDS.Remove(xmppMessage.id);
                            }
                            return;
                        }
                        #endregion

                        string[] strArr = xmppMessage.body.text.Split(';');
                        string fileId = strArr[1];
                        string fileName = strArr[2];
                        long fileSize = long.Parse(strArr[3]);

                        // Only rooms of type "RESERVED" take this branch; other rooms go straight
                        // to DownLoadFile.
                        if (_chatRoom.Type == "RESERVED")
                        {
                            // When auto-download is off, the file is drawn as an inline
                            // UC_WorkGroupFile control instead of being downloaded.
                            if (!_chatRoom.Extend.AutoDownloadSet)//工作组共享的文件不下载
                            {
                                // A 1×1 label carrying "FileState", the message version and the
                                // file message id is inserted in front of the entry, so the entry
                                // is tied to this message id in the text box.
                                UCfetchBackLabel label = new UCfetchBackLabel();
                                label.Width = 1;
                                label.Height = 1;
                                label.MessageId = "FileState";
                                label.MessageStamp = xmppMessage.MsgVersion;
                                label.FileMsgId = xmppMessage.id;
                                BaseRtbRecvMessage.InsertControl(label);
                                // Collapsing the selection to the end makes the colour, indent and
                                // font below apply to the title text that follows.
                                BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                                // Entries sent by the current user use the ChatTo colour; all
                                // others use the ChatForm colour.
                                if (_senderJid1.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                                {
                                    BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                                }
                                else
                                {
                                    BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                                }
                                // The title is written at indent 0, the file control at indent 10,
                                // and two line breaks end the entry.
                                BaseRtbRecvMessage.SelectionIndent = 0;
                                BaseRtbRecvMessage.SelectionFont = new Font("宋体", 9);
                                DisplayChatTitle(_senderJid1, xmppMessage);
                                UC_WorkGroupFile file = new UC_WorkGroupFile(_chatRoom, xmppMessage, this, _senderName, fileName, fileId, fileSize);
                                BaseRtbRecvMessage.SelectionIndent = 10;
                                file.Tag = xmppMessage.id;
                                BaseRtbRecvMessage.InsertControl(file);
                                BaseRtbRecvMessage.AppendText("\r\n");
                                BaseRtbRecvMessage.AppendText("\r\n");
                            }

                            // The handler is raised for every file in a RESERVED room, whether or
                            // not auto-download is set.
                            if (FileUploadCompleted != null)
                            {
                                FileInfoDTO file = new FileInfoDTO();
                                file.name = fileName;
                                // The sender is the member's bare JID taken from the resource,
                                // while receiver is the bare JID of the full from address, that is
                                // the room.
                                file.sender = _senderJid1.getBareJid();
                                file.receiver = _senderJid.getBareJid();
                                file.senderName = _senderName;
                                // If Time does not parse, the exception skips the handler call,
                                // the record and the @ entry below.
                                file.sendertime = DateTime.Parse(xmppMessage.Time);
                                file.filesize = fileSize;
                                file.filepath = fileId;
                                file.fileid = fileId;
                                #region
                                bool isManager = false;
                                // isManager becomes true only when the current user's occupant
                                // entry exists and has the affiliation "owner" or "admin".
                                Occupant occupant = (Occupant)_chatRoom.Occupants[BaseConnection.Jid.getBareJid()];
                                if (occupant != null)
                                {
                                    if (occupant.Affiliation == "owner" || occupant.Affiliation == "admin")
                                    {
                                        isManager = true;
                                    }
                                }
                                #endregion
                                FileUploadCompleted(file, isManager);
                            }


                            // With auto-download off, the method records the message id and
                            // returns here, so DownLoadFile is never reached for this file.
                            if (!_chatRoom.Extend.AutoDownloadSet)//工作组离线文件：工作组共享的文件不下载，需记录文件MID，在打开文件资源列表或图片资源列表时提取范围内数据
                            {
                                SystemMessageRecord record = new SystemMessageRecord(xmppMessage.id, "group_file", fileName);
                                // The record time is the local time shifted back by
                                // UtilsDateTime.OpenfireTimeSpan.
                                IMPPDAL.Instance.AddSyetemMessageTime(System.DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), record);

                                //追加离线@我的消息处理
                                AtMyMessage atMyMsg = new AtMyMessage();
                                atMyMsg.MessageID = xmppMessage.id;
                                // The @ panel entry reads as the sender name, a full-width colon,
                                // then the file name, and is passed through the remark lookup.
                                atMyMsg.MessageText = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, _senderName + "：" + fileName);
                                AtMyLts.Add(atMyMsg);
                                ShowAtPanel();
                                return;
                            }
                        }
                        // Non-RESERVED rooms and RESERVED rooms with auto-download on reach this
                        // call, and the room's AutoDownloadSet flag is passed through.
                        DownLoadFile(fileName, fileSize, fileId, _senderName, xmppMessage, false, false, "", true, _chatRoom.Extend.AutoDownloadSet, false);
                        AtMyMessage atMyMsg1 = new AtMyMessage();
                        atMyMsg1.MessageID = xmppMessage.id;
                        atMyMsg1.MessageText = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, _senderName + "：" + fileName);
                        AtMyLts.Add(atMyMsg1);
                        ShowAtPanel();
                    }
                    else if (xmppMessage.body.text.StartsWith("OFFLINE_VOICE_TRANSFER"))
                    {
                        #region 如果消息id已经再Chat的FetchBackedFileIDS已经先存储并更新UI，则这里不重复更新
                        // The same consume-once duplicate check as for files applies to voice
                        // messages.
                        if (_chatRoom.FetchBackedFileIDS.Contains(xmppMessage.id))
                        {
                            lock (_chatRoom.FetchBackedFileIDS.SyncRoot)
                            {
                                _chatRoom.FetchBackedFileIDS.Remove(xmppMessage.id);
                            }
                            return;
                        }
                        #endregion

                        // The voice body needs at least five ';'-separated fields: the id at index
                        // 1, the size at index 3 and the remote path at index 4.
                        string[] strArr = xmppMessage.body.text.Split(';');
                        string fileId = strArr[1];
                        long fileSize = long.Parse(strArr[3]);
                        string filePath = strArr[4];
                        AudioBuilder builder = new AudioBuilder();
                        builder.ReceiveCompleted += new TransCompletedHandler(builder_ReceiveCompleted);
                        // The local target is the user's voices folder plus a new GUID in "N"
                        // format (32 hex digits, no dashes) with an ".amr" extension;
                        // builder_ReceiveCompleted runs when the transfer completes.
                        builder.GetReceiveAudioControl(_chatRoom, fileId, ConfigPath.User.VoicesPath + Guid.NewGuid().ToString("N") + ".amr", filePath, xmppMessage);

                    }
                    else if (UCNoticeInfo.RegexGroupNotice.IsMatch(body))
                    {
                        //处理公告信息
                        dynamic chatNotitcejson = JSON.DynamicParse(body);
                        // An AppId starting with "group_update" marks a rename notice, and any
                        // other notice matching the pattern is parsed as a work-group notice.
                        if (chatNotitcejson != null
                            && !string.IsNullOrEmpty(chatNotitcejson.AppId)
                            && chatNotitcejson.AppId.StartsWith("group_update"))
                        {
                            try
                            {
                                // A rename needs both a room JID and a new name; without them,
                                // nothing changes.
                                if (chatNotitcejson.Body != null
                                    && !string.IsNullOrEmpty(chatNotitcejson.Body.roomjid)
                                    && !string.IsNullOrEmpty(chatNotitcejson.Body.newname))
                                {
                                    string operationContent = "工作组";
                                    ChatRoom groupChatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(chatNotitcejson.Body.roomjid);
                                    if (groupChatRoom != null)
                                    {
                                        // When modifyName is present, the notice begins with the
                                        // quoted modifier name. For example, modifyName "X" and
                                        // newname "Y" on a work group give the modifier prefix,
                                        // the group label, then "Y" in quotes.
                                        String modifyTypeShowStr = !string.IsNullOrEmpty(chatNotitcejson.Body.modifyName) ? "\"" + chatNotitcejson.Body.modifyName + "\"更改" : "";
                                        //对话框显示提示信息
                                        if (groupChatRoom.Type == "INSTANT")
                                        {
                                            // The label changes only when the named room's type is
                                            // "INSTANT".
                                            operationContent = "讨论组";
                                        }
                                        String msg = modifyTypeShowStr + operationContent + "名称为\"" + chatNotitcejson.Body.newname + "\"";
                                        ReminderMessage message = new ReminderMessage();

                                        message.AppendSystemMessageReminder(BaseRtbRecvMessage, msg);

                                        //更改群聊列表显示的名称
                                        groupChatRoom.Name = chatNotitcejson.Body.newname;
                                        if (IMPPManager.Instance.frmMain != null)
                                        {
                                            if (IMPPManager.Instance.frmMain.ucRecentChat1 != null)
                                            {
                                                IMPPManager.Instance.frmMain.ucRecentChat1.UpdateGroupName(groupChatRoom, xmppMessage);
                                            }
                                            if (IMPPManager.Instance.frmMain.ucPnlWorkGroup1 != null)
                                            {
                                                if (IMPPManager.Instance.frmMain.ucPnlWorkGroup1.ucWorkGroup1 != null)
                                                {
                                                    IMPPManager.Instance.frmMain.ucPnlWorkGroup1.ucWorkGroup1.UpdateGroupName(groupChatRoom, xmppMessage);
                                                }
                                            }
                                        }
                                    }
                                    //更新群聊标题
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new Action(() =>
                                        {
                                            Text = chatNotitcejson.Body.newname;
                                        }));
                                    }
                                    else
                                    {
                                        Text = chatNotitcejson.Body.newname;
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        else//工作组公告
                        {
                            JsonMessage classNoticeClientMsgPostJson = null;
                            try
                            {
                                // Raw line breaks are turned into "\n" escapes so they can sit
                                // inside JSON string values; a parse failure is logged and
                                // returns, which also skips the focus step.
                                classNoticeClientMsgPostJson = JSON.parse<JsonMessage>(body.Replace("\n", "\\n"), false);
                            }
                            catch (NullReferenceException ex)
                            {
                                Loger.Error(ex);
                                return;
                            }
                            catch (Exception ex)
                            {
                                Loger.Error(ex);
                                return;
                            }
                            string strTime = UtilsDateTime.getDTime(xmppMessage.Time);
                            UCfetchBackLabel label = new UCfetchBackLabel();
                            label.Width = 1;
                            label.Height = 1;
                            label.MessageId = "FileState";
                            label.MessageStamp = xmppMessage.MsgVersion;
                            label.FileMsgId = xmppMessage.id;
                            BaseRtbRecvMessage.InsertControl(label);
                            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);

                            Jid noticeSenderJid = new Jid(xmppMessage.from);
                            // The colour choice compares the sender JID in the resource with the
                            // current user's JID.
                            if (new Jid(noticeSenderJid.Resource).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                            {
                                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                            }
                            else
                            {
                                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                            }
                            BaseRtbRecvMessage.SelectionIndent = 0;
                            BaseRtbRecvMessage.SelectionFont = new Font("宋体", 9);
                            // The title uses the member JID from the resource, while
                            // noticeSenderJid keeps the room address.
                            DisplayChatTitle(_senderJid1, xmppMessage);
                            UCNoticeInfo item = new UCNoticeInfo(classNoticeClientMsgPostJson.Title, classNoticeClientMsgPostJson.Body);
                            BaseRtbRecvMessage.SelectionIndent = 10;
                            BaseRtbRecvMessage.InsertControl(item);
                            BaseRtbRecvMessage.AppendText("\r\n");

                            //更新对应的工作组公告信息的显示,接收的JID一般都会带有资源部分
                            BaseUCGroupNotice.groupNoticeLoad(BaseUCGroupNotice.SearchGroupNotice(noticeSenderJid.Name + "@" + noticeSenderJid.Domain));

                            // Each notice is stored under a fresh GUID id with the notice key and
                            // the raw JSON body.
                            SystemMessageRecord record = new SystemMessageRecord(Guid.NewGuid().ToString(), UCNoticeInfo.GroupNoticeKey, body);
                            IMPPDAL.Instance.AddSyetemMessageTime(System.DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), record);
                        }
                    }
                    else if (xmppMessage is SuperXmppMessage)
                    {
                        // Only new super messages move the caret to the end; update messages leave
                        // the selection as it is before InsertSuperMessage runs.
                        if (!(xmppMessage as SuperXmppMessage).IsUpdateMessage)
                        {
                            BaseRtbRecvMessage.SelectionStart = BaseRtbRecvMessage.Text.Length;
                        }

                        // The title callback is handed to InsertSuperMessage, and the trailing
                        // line break is added only when that call returns true.
                        if (InsertSuperMessage(BaseRtbRecvMessage, xmppMessage as SuperXmppMessage, () =>
                        {
                            DisplayChatTitle(_senderJid1, xmppMessage);
                        }))
                        {
                            BaseRtbRecvMessage.AppendText("\r\n");
                        }
                    }
                    else if (xmppMessage is NotifyMessage)
                    {
                        InsertNotifyMessage(BaseRtbRecvMessage, xmppMessage as NotifyMessage);
                    }
                    else if (xmppMessage is SpeechAuthMessage)
                    {
                        // Speech-permission messages are ignored when the current user is a direct
                        // occupant of this room.
                        if (_chatRoom.Occupants.Contains(IMPPManager.Instance.UserInfo.Jid))
                        {
                            return;
                        }

                        ReminderMessage m = new ReminderMessage();
                        m.AppendSystemMessageReminder(BaseRtbRecvMessage, xmppMessage.body.text);
                        SpeechAuthMessage msg = (SpeechAuthMessage)xmppMessage;
                        // "speech" enables the input box and records the group JID; the group name
                        // is recorded only when MucManager knows that group.
                        if (msg.AuthType == "speech")
                        {
                            BaseRtbSendMessage.Enabled = true;
                            _chatRoom.HasSpeechAuthJid = msg.GroupJid;//更新禁言标识
                                                                      //更新禁言群名称
                            ChatRoom groupChatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(msg.GroupJid);
                            if (groupChatRoom != null)
                            {
                                _chatRoom.HasSpeechAuthName = groupChatRoom.Name;
                                // When the permitted group's name equals this room's name, group
                                // information is queried on a background worker.
                                if (_chatRoom != null && groupChatRoom.Name.Equals(_chatRoom.Name))
                                {
                                    BackgroundWorker bw = new BackgroundWorker();
                                    bw.DoWork += new DoWorkEventHandler(QueryGroupInfo_DoWork);
                                    bw.RunWorkerAsync();
                                }
                            }
                        }
                        else if (msg.AuthType == "cancel")
                        {
                            // "cancel" disables and clears the input box, and any exception from
                            // the control is ignored.
                            try
                            {
                                BaseRtbSendMessage.Enabled = false;
                                BaseRtbSendMessage.Clear();
                            }
                            catch { }
                        }
                    }
                    else if (xmppMessage is GroupCardMessage)
                    {
                        // The sender is taken from the resource, and an empty bare JID falls back
                        // to the current user, so the title callback always has a JID.
                        var senderJid = new Jid(_senderJid.Resource);
                        senderJid = string.IsNullOrEmpty(senderJid.getBareJid())
                        ? new Jid(IMPPManager.Instance.UserInfo.Jid) : senderJid;
                        // The trailing line break is appended only when InsertGroupCardMessage
                        // returns true.
                        if (InsertGroupCardMessage(BaseRtbRecvMessage, xmppMessage as GroupCardMessage, () =>
                        {
                            DisplayChatTitle(senderJid, xmppMessage);
                        }, false))
                        {
                            BaseRtbRecvMessage.AppendText("\r\n");
                        }
                    }
                    else if (xmppMessage is ParentDisolvedMessage)
                    {
                        ReminderMessage m = new ReminderMessage();
                        m.AppendSystemMessageReminder(BaseRtbRecvMessage, xmppMessage.body.text);
                    }
                    else
                    {
                        #region 如果消息id已经再Chat的FetchBackedFileIDS已经先存储并更新UI，则这里不重复更新
                        // Plain messages use the same consume-once duplicate check as files and
                        // voice.
                        if (_chatRoom.FetchBackedFileIDS.Contains(xmppMessage.id))
                        {
                            lock (_chatRoom.FetchBackedFileIDS.SyncRoot)
                            {
                                _chatRoom.FetchBackedFileIDS.Remove(xmppMessage.id);
                            }
                            return;
                        }
                        #endregion
                        UCMessageReply quoteCtr = null;
                        if (xmppMessage is ReplyMessage)
                        {
                            var reply = xmppMessage as ReplyMessage;
                            // The quoted original is reduced to its content and image tokens are
                            // turned to text before the quote reads “nick：text”.
                            var originMsg = FrmUtils.getMessageContent(reply.Entity.ralderia.origin.originbody);
                            originMsg = FrmUtils.ImgToStr(originMsg);
                            quoteCtr = new UCMessageReply($"“{reply.Entity.ralderia.origin.nick}：{originMsg.Trim()}",
                                reply.Entity.ralderia.origin, xmppMessage.id, true);
                        }
                        // The quote control is null for anything that is not a ReplyMessage.
                        ShowNormalMessage(xmppMessage, null, quoteCtr);

                        #region 运维助手在工作组消息
                        // After the normal entry is shown, these body markers add extra content.
                        // They are tested in order and the first match wins; the last two fire
                        // only for messages the current user sent.
                        string senderBareJid = new Jid(_senderJid.Resource).getBareJid();
                        string msgToPcUser = "运维助手";

                        if (xmppMessage.body.text.Contains(msgToPcUser + " 警报编号GW3K2"))
                        {
                            // The header time is the current server-adjusted time, not the message
                            // time.
                            string sendTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                            string txtMsg = "运维助手 " + sendTime + "\r\n";
                            Color color = ConfigSystemManager.ChatForm_UserName_Color;
                            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                            BaseRtbRecvMessage.SelectionColor = color;
                            BaseRtbRecvMessage.SelectionFont = new Font("宋体", 9);
                            BaseRtbRecvMessage.SelectionIndent = 0;
                            BaseRtbRecvMessage.AppendText(txtMsg);
                            BaseRtbRecvMessage.AppendText("\r\n");

                            Control control = new AlertDetails();
                            // The alert control is inserted at the current selection start, right
                            // after the header text and line break.
                            BaseRtbRecvMessage.InsertControl(control, BaseRtbRecvMessage.SelectionStart);
                            BaseRtbRecvMessage.AppendText("\r\n");
                        }
                        else if (xmppMessage.body.text.Contains(msgToPcUser + " 运行日志"))
                        {
                            string sendTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime());
                            string txtMsg = "运维助手 " + sendTime + "\r\n";
                            Color color = ConfigSystemManager.ChatForm_UserName_Color;
                            BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);
                            BaseRtbRecvMessage.SelectionColor = color;
                            BaseRtbRecvMessage.SelectionFont = new Font("宋体", 9);
                            BaseRtbRecvMessage.SelectionIndent = 0;
                            BaseRtbRecvMessage.AppendText(txtMsg);
                            BaseRtbRecvMessage.AppendText("\r\n");

                            // This mirrors the branch above, but inserts an AlertLog control.
                            Control control = new AlertLog();
                            BaseRtbRecvMessage.InsertControl(control, BaseRtbRecvMessage.SelectionStart);
                            BaseRtbRecvMessage.AppendText("\r\n");
                        }
                        else if (xmppMessage.body.text.Contains(msgToPcUser + " K2服务器异常报警"))
                        {
                            // The alarm marker starts worker_DoWork on a background thread, and
                            // worker_RunWorkerCompleted handles the result.
                            BackgroundWorker bw = new BackgroundWorker();
                            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                            bw.DoWork += new DoWorkEventHandler(worker_DoWork);
                            bw.RunWorkerAsync();
                        }
                        else if (xmppMessage.body.text.Contains(msgToPcUser + " 新建工单") && senderBareJid == IMPPManager.Instance.UserInfo.Jid)
                        {
                            IMPP.Interface.PluginMessage message = new IMPP.Interface.PluginMessage();
                            // The plugin content is built from a fixed command prefix, the user id
                            // and fixed '&'-separated fields.
                            message.Content = "createworkorder|#" + IMPPManager.Instance.UserInfo.Id + "&设备检修单&现场检查设备运行状况";
                            IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().DoNotifyAction("plugins.oamp", message);
                        }
                        else if (xmppMessage.body.text.Contains(msgToPcUser + " 4A系统") && senderBareJid == IMPPManager.Instance.UserInfo.Jid)
                        {
                            // Opens the plugin form registered as "plugins.foura".
                            IMPP.Interface.AbsPlugin.AppContextManager.ShowPluginForm("plugins.foura");
                        }
                        #endregion
                    }
                }

                // The input box regains focus only while this window is the foreground window.
                if (this.Handle == Utils.GetForegroundWindow())
                {
                    this.BaseRtbSendMessage.Focus();
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
                return;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return;
            }
        }

    }
}
