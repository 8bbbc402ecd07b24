/*
 * A lazily created singleton that turns workgroup and discussion-group events into stored
 * system-message records and chat-window reminders, and keeps a ChatRoom's Occupants and Groups
 * collections in step. ProcessGroupEvent is the main path: it updates membership, raises
 * JoinWorkGroupEvent or LeaveWorkGroupEvent, and then saves text built by BuildGroupEventMessage.
 * IsRepeat stores the matched session id in RepeatSessionID, and UpDateAuth and SyncUpDateAuth
 * pass that id to the data layer, so IsRepeat has to be called first. Stored timestamps are the
 * current time minus UtilsDateTime.OpenfireTimeSpan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.commandCenter;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using com.vision.smack.status;
using RalreRio;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Controls.Classes;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.SystemMessage
{
	public class GroupMessageManager
	{
		private static GroupMessageManager _instance;

		/// <summary>
		/// Written only when IsRepeat finds a match and never cleared, so a later miss leaves the
		/// previous id in place.
		/// </summary>
		private string RepeatSessionID = string.Empty;

		/// <summary>
		/// The first call builds the instance, which subscribes to room creation and system
		/// commands, and runs MergeValidation, so the duplicate cleanup happens only when the
		/// instance is created.
		/// </summary>
		public static GroupMessageManager GetInstance()
		{
			if (_instance == null)
			{
				_instance = new GroupMessageManager();
				_instance.MergeValidation();
			}
			return _instance;
		}

		private GroupMessageManager()
		{
			IMPPManager.Instance.MucManager.NewChatRoomCreated += MucManager_NewChatRoomCreated;
			SysCmdProcessor.GetInstance().SystemCommandArrived += GroupMessageManager_SystemCommandArrived;
		}

		private void GroupMessageManager_SystemCommandArrived(object sender, SystemCommandArgs e)
		{
			CommandMessage command = e.Command;
			// Only command titles beginning with "message" or "delete" are handled. Every "*" is
			// turned into a double quote before the body is stored and shown. The notification
			// window is created through Invoke on the main form.
			if (command.Title.StartsWith("message") || command.Title.StartsWith("delete"))
			{
				command.MessageBody = command.MessageBody.Replace("*", "\"");
				SystemMessageRecord pSystemMessageRecord = new SystemMessageRecord(Guid.NewGuid().ToString(), "WORK", command.MessageBody, new Jid(command.from).getBareJid(), "");
				IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), pSystemMessageRecord);
				IMPPManager.Instance.frmMain.Invoke(new Action(delegate
				{
					new FrmSysNotify(command.MessageBody).Show();
				}));
			}
		}

		private void MucManager_NewChatRoomCreated(ChatRoom chatRoom, bool showGroupWindow = true)
		{
			// Stores a room-creation notice; the showGroupWindow parameter does not affect the
			// result.
			string empty = $"您创建了“{chatRoom.Name}”工作组";
			SaveSystemMessage(chatRoom, empty);
		}

		public event LeaveOrJoinWorkGroupHandler LeaveWorkGroupEvent;

		public event LeaveOrJoinWorkGroupHandler JoinWorkGroupEvent;

		public void InvitedToWorkGroup(ChatRoom pChatRoom, string from)
		{
			Jid jid = new Jid(from);
			string name = GetName(jid);
			string message = $"“{name}”邀请您加入“{pChatRoom.Name}”工作组";
			SaveSystemMessage(pChatRoom, message);
		}

		public void JoinWorkGroup(ChatRoom pChatRoom, string from)
		{
		}

		public void LeaveWorkGroup(ChatRoom pChatRoom, string from)
		{
		}

		/// <summary>
		/// Returns true unless ChildGroupRemoved reports that the parent room was dropped, and any
		/// exception is logged and also returns true. GroupInfoChanged returns without saving
		/// anything, and an event without MemberJid is saved without any membership change.
		/// </summary>
		public bool ProcessGroupEvent(ChatRoom pChatRoom, WorkGroupEventNotity message)
		{
			try
			{
				bool result = true;
				if (message.GroupEvent == SystemMessageType.GroupInfoChanged)
				{
					return result;
				}
				if (string.IsNullOrEmpty(message.MemberJid))
				{
					SaveGroupEventMessage(pChatRoom, BuildGroupEventMessage(pChatRoom, message), message.id);
					return result;
				}
				string bareJid = new Jid(message.MemberJid).getBareJid();
				switch (message.GroupEvent)
				{
				case SystemMessageType.Invitation:
				{
					// A new occupant gets an "away" show and offline status text; an existing
					// entry with the same bare JID is left as it is.
					Occupant occupant = new Occupant(bareJid, bareJid, "member", "none");
					occupant.Show = "away";
					occupant.Status = "离线";
					if (!pChatRoom.Occupants.ContainsKey(bareJid))
					{
						pChatRoom.Occupants.Add(bareJid, occupant);
					}
					if (this.JoinWorkGroupEvent != null)
					{
						this.JoinWorkGroupEvent(pChatRoom, bareJid);
					}
					break;
				}
				case SystemMessageType.Revoked:
					// When no one subscribes to LeaveWorkGroupEvent, the member is removed from
					// the multi-AV member list directly, and errors from that step are ignored.
					if (this.LeaveWorkGroupEvent != null)
					{
						this.LeaveWorkGroupEvent(pChatRoom, bareJid);
					}
					else
					{
						try
						{
							ChatListSubItem chatListSubItem = UCMultiAVChatRoomMemberHelper.FindItem(pChatRoom.ChatRoomJid.Name, new Jid(bareJid).getBareJid());
							if (chatListSubItem != null)
							{
								UCMultiAVChatRoomMemberHelper.RemoveItem(pChatRoom.ChatRoomJid.Name, chatListSubItem);
							}
						}
						catch
						{
						}
					}
					pChatRoom.Occupants.Remove(bareJid);
					// Offline replays of a revoke leave the status cache untouched; only live
					// events clear it.
					if (!message.IsOffLineMessage)
					{
						StatusCachePool.GetInstance().Remove(bareJid, pChatRoom.ChatRoomJid);
					}
					// If the current user was revoked, the room is marked as a parent group and no
					// longer as the user's own group.
					if (bareJid == IMPPManager.Instance.UserInfo.Jid)
					{
						pChatRoom.IsParentGroup = true;
						pChatRoom.IsMyOwnGroup = false;
					}
					break;
				case SystemMessageType.GroupInvitation:
				{
					string name = ((!string.IsNullOrEmpty(message.GroupName)) ? message.GroupName : bareJid);
					ChildGroup value = new ChildGroup(bareJid, name);
					// When the parent room is not yet known to MucManager, LoadGroupInfo_DoWork
					// fetches and loads it on a background thread.
					if (IMPPManager.Instance.MucManager.GetChat(pChatRoom.ChatRoomJid.getBareJid()) == null)
					{
						BackgroundWorker backgroundWorker = new BackgroundWorker();
						backgroundWorker.DoWork += LoadGroupInfo_DoWork;
						backgroundWorker.RunWorkerAsync(pChatRoom.ChatRoomJid.getBareJid());
					}
					if (!pChatRoom.Groups.ContainsKey(bareJid))
					{
						pChatRoom.Groups.Add(bareJid, value);
					}
					if (this.JoinWorkGroupEvent != null)
					{
						this.JoinWorkGroupEvent(pChatRoom, bareJid);
					}
					break;
				}
				case SystemMessageType.GroupRevoked:
				case SystemMessageType.GroupRevoked_2:
					if (this.LeaveWorkGroupEvent != null)
					{
						this.LeaveWorkGroupEvent(pChatRoom, bareJid);
					}
					else
					{
						// Looks up the child room by the raw MemberJid rather than the bare JID;
						// the result of ChildGroupRemoved becomes the return value.
						ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(message.MemberJid);
						if (chatRoom != null)
						{
							result = ChildGroupRemoved(chatRoom, pChatRoom);
						}
					}
					pChatRoom.Groups.Remove(bareJid);
					break;
				}
				// The saved text can be empty for event types that BuildGroupEventMessage does not
				// cover, or when the group name is empty.
				string pMsg = BuildGroupEventMessage(pChatRoom, message);
				SaveGroupEventMessage(pChatRoom, pMsg, message.id);
				return result;
			}
			catch (NullReferenceException t)
			{
				Loger.Error(t);
				return true;
			}
			catch (Exception t2)
			{
				Loger.Error(t2);
				return true;
			}
		}

		/// <summary>
		/// Raises LeaveWorkGroupEvent only, without touching membership or saving a record, and
		/// logs exceptions thrown by handlers.
		/// </summary>
		public void PublishVirtualGroupLeaveEvent(ChatRoom pChatRoom, string jid)
		{
			try
			{
				if (this.LeaveWorkGroupEvent != null)
				{
					this.LeaveWorkGroupEvent(pChatRoom, jid);
				}
			}
			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex2)
			{
				Loger.Error(ex2);
			}
		}

		private string BuildGroupEventMessage(ChatRoom pChatRoom, WorkGroupEventNotity message)
		{
			// Rooms of type "RESERVED" get workgroup wording, and every other type gets
			// discussion-group wording.
			string text = ((pChatRoom.Type == "RESERVED") ? "工作组" : "讨论组");
			string empty = string.Empty;
			string empty2 = string.Empty;
			// The member's display name comes from roster remarks, unless MemberJid starts with
			// "reserved_" (a group JID), in which case it is empty.
			empty2 = ((message.MemberJid != null && !message.MemberJid.StartsWith("RESERVED".ToLower() + "_")) ? RosterRemarksManager.GetRosterRemarksByJid(message.MemberJid) : string.Empty);
			switch (message.GroupEvent)
			{
			case SystemMessageType.Invitation:
				// Names are cut by CutByteString with a 10 limit and "...", and "&" is doubled so
				// that WinForms text shows a literal ampersand instead of a mnemonic.
				empty = $"“{RegValue.CutByteString(empty2, 10, "...").Replace("&", "&&")}”已加入“{pChatRoom.Name}”{text}";
				break;
			case SystemMessageType.Revoked:
			case SystemMessageType.User_Self_Quit:
				empty = $"“{RegValue.CutByteString(empty2, 10, "...").Replace("&", "&&")}”已离开“{pChatRoom.Name}”{text}";
				break;
			case SystemMessageType.TOPIC:
				// TOPIC events show the body text verbatim, as sent by SendPluginSystemMessage.
				empty = message.body.text;
				break;
			case SystemMessageType.GroupInvitation:
			{
				string groupName = RegValue.CutByteString(message.GroupName, 10, "...").Replace("&", "&&");
				if (!string.IsNullOrEmpty(groupName))
				{
					empty = $"群组“{groupName}”已加入“{pChatRoom.Name}”工作组";
				}
				break;
			}
			case SystemMessageType.GroupRevoked:
			case SystemMessageType.GroupRevoked_2:
			{
				string groupName = RegValue.CutByteString(message.GroupName, 10, "...").Replace("&", "&&");
				if (!string.IsNullOrEmpty(groupName))
				{
					empty = $"群组“{groupName}”已离开“{pChatRoom.Name}”工作组";
				}
				break;
			}
			}
			return empty;
		}

		public void ShowGroupEventReminder(ChatRoom pChatRoom, WorkGroupEventNotity message, ChatRichTextBox recvBox)
		{
			string text = BuildGroupEventMessage(pChatRoom, message);
			// Nothing is shown for a null box, for User_Self_Quit, or when the built text is
			// empty.
			if (recvBox != null && message.GroupEvent != SystemMessageType.User_Self_Quit && !string.IsNullOrEmpty(text))
			{
				ReminderMessage reminderMessage = new ReminderMessage();
				reminderMessage.AppendSystemMessageReminder(recvBox, text);
			}
		}

		public void RevokeMember(ChatRoom pChatRoom, string member)
		{
			Jid jid = new Jid(member);
			string name = GetName(jid);
			string text = $"您将“{name}”移出“{pChatRoom.Name}”工作组";
			// Shows the reminder in an open workgroup window and also stores it, whereas
			// RevokeOtherFromChatRoom only shows it and RevokeMeFromChatRoom only stores it.
			AppendReminder(pChatRoom, text);
			SaveSystemMessage(pChatRoom, text);
		}

		public void RevokeOtherFromChatRoom(ChatRoom pChatRoom, string member)
		{
			string empty = string.Empty;
			empty = RosterRemarksManager.GetRosterRemarksByJid(member);
			string showMsg = $"“{RegValue.CutByteString(empty, 10, "...").Replace("&", "&&")}”被移出“{pChatRoom.Name}”工作组";
			AppendReminder(pChatRoom, showMsg);
		}

		public void RevokeMeFromChatRoom(ChatRoom pChatRoom)
		{
			string message = $"您已经被移除“{pChatRoom.Name}”工作组";
			SaveSystemMessage(pChatRoom, message);
		}

		public void ExitFromGroup(ChatRoom pChatRoom)
		{
			string message = $"您已成功退出“{pChatRoom.Name}”工作组";
			SaveSystemMessage(pChatRoom, message);
		}

		public void DestroyWorkGroup(ChatRoom pChatRoom)
		{
			string message = $"您已经成功解散“{pChatRoom.Name}”工作组";
			SaveSystemMessage(pChatRoom, message);
		}

		public void ProcessDestroyed(ChatRoom pChatRoom)
		{
			// INSTANT rooms get discussion-group wording; all other rooms get workgroup wording.
			string message = ((pChatRoom != null && pChatRoom.Type == "INSTANT") ? $"“{pChatRoom.Name}”讨论组已被解散" : $"“{pChatRoom.Name}”工作组已被解散");
			SaveSystemMessage(pChatRoom, message);
		}

		private void AppendReminder(ChatRoom pChatRoom, string showMsg)
		{
			// INSTANT rooms get no reminder. For other rooms the text appears only if the RESERVED
			// room's chat window is open and has a receive box.
			if (pChatRoom.Type != "INSTANT")
			{
				string bareJid = pChatRoom.ChatRoomJid.getBareJid();
				ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, bareJid, null, "RESERVED");
				frmReserveChatRoom frmReserveChatRoom = (frmReserveChatRoom)UtilsForm.GetChatOpenForm(chatRoom);
				if (frmReserveChatRoom != null && frmReserveChatRoom.BaseRtbRecvMessage != null)
				{
					ReminderMessage reminderMessage = new ReminderMessage();
					reminderMessage.AppendSystemMessageReminder(frmReserveChatRoom.BaseRtbRecvMessage, showMsg);
				}
			}
		}

		private string GetName(Jid jid)
		{
			// The current user is shown with the second-person word; other users are shown by
			// roster remark, cut like the other names.
			if (jid.getBareJid().Equals(IMPPManager.Instance.Connection.Jid.getBareJid()))
			{
				return "您";
			}
			string empty = string.Empty;
			empty = RosterRemarksManager.GetRosterRemarksByJid(jid.getBareJid());
			return $"{RegValue.CutByteString(empty, 10, "...").Replace("&", "&&")}";
		}

		private void SaveSystemMessage(ChatRoom pChatRoom, string message)
		{
			// General notices use the "WORK" type with a fresh GUID, while SaveGroupEventMessage
			// uses "group_event".
			SystemMessageRecord pSystemMessageRecord = new SystemMessageRecord(Guid.NewGuid().ToString(), "WORK", message, pChatRoom.ChatRoomJid.getBareJid(), pChatRoom.Name);
			IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), pSystemMessageRecord);
		}

		private void SaveGroupEventMessage(ChatRoom pChatRoom, string message, string msgGUID)
		{
			string text = "";
			// Uses the server message id as the record id when it has one, and a new GUID
			// otherwise.
			text = ((!string.IsNullOrEmpty(msgGUID)) ? msgGUID : Guid.NewGuid().ToString());
			SystemMessageRecord pSystemMessageRecord = new SystemMessageRecord(text, "group_event", message, pChatRoom.ChatRoomJid.getBareJid(), pChatRoom.Name);
			IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), pSystemMessageRecord);
		}

		public void SendPluginSystemMessage(string groupJid, string content, string pluginID)
		{
			// Sends a TOPIC groupchat notice from the current user to groupJid, with the plugin id
			// in Params, and receivers display its body text.
			WorkGroupEventNotity workGroupEventNotity = new WorkGroupEventNotity(Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(), groupJid, "groupchat", SystemMessageType.TOPIC);
			workGroupEventNotity.body = new XmppMessage.Body(content);
			workGroupEventNotity.Params = pluginID;
			IMPPManager.Instance.Connection.send(workGroupEventNotity.toXML());
		}

		public void MergeValidation()
		{
			// Runs only when TD_WorkGroupAuth exists. Session ids that occur more than once have
			// their duplicate rows deleted from both the auth table and the system-message table.
			if (IMPPDAL.Instance.ExistTable("TD_WorkGroupAuth"))
			{
				List<string> list = IMPPDAL.Instance.QueryRepeatSessionid();
				IMPPDAL.Instance.AsynDeleteTD_WorkGroupAuthRepeatRecord(list);
				IMPPDAL.Instance.AsynDeleteTD_SystemMessageRecordRepeatRecord(list);
			}
		}

		public bool IsRepeat(string sessionid, string SessionStatus, string GroupId, string SendPersonJid, string childGroupJid)
		{
			// Matches first by session id, then by status, group, sender and child group, and in
			// either case remembers the matched id for the update calls.
			if (IMPPDAL.Instance.IsRepeat(sessionid))
			{
				RepeatSessionID = sessionid;
				return true;
			}
			bool flag = IMPPDAL.Instance.IsRepeat(SessionStatus, GroupId, SendPersonJid, out var DbSessionid, childGroupJid);
			if (flag)
			{
				RepeatSessionID = DbSessionid;
			}
			return flag;
		}

		public void UpDateAuth(string Sessionid, string applyInfo, DateTime applyDateTime, string SessionStatus = null)
		{
			IMPPDAL.Instance.UpDateAuth(Sessionid, applyInfo, applyDateTime, RepeatSessionID, SessionStatus);
		}

		public void SyncUpDateAuth(string Sessionid, string SessionStatus = null)
		{
			IMPPDAL.Instance.SyncUpDateAuth(Sessionid, RepeatSessionID, SessionStatus);
		}

		/// <summary>
		/// Keeps the parent room if the current user is a direct occupant, or an occupant of any
		/// other child group that is not the one being removed. Otherwise it removes the parent
		/// from MucManager. Returns whether the room was kept.
		/// </summary>
		private bool ChildGroupRemoved(ChatRoom childChatRoom, ChatRoom parentChatRoom)
		{
			bool flag = false;
			foreach (ChildGroup value in parentChatRoom.Groups.Values)
			{
				if (!(value.Jid == childChatRoom.ChatRoomJid.getBareJid()))
				{
					ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(value.Jid);
					if (chatRoom != null && chatRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
					{
						flag = true;
						break;
					}
				}
			}
			if (parentChatRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
			{
				flag = true;
			}
			if (!flag)
			{
				IMPPManager.Instance.MucManager.RemoveJidChat(parentChatRoom);
			}
			return flag;
		}

		private void LoadGroupInfo_DoWork(object sender, DoWorkEventArgs e)
		{
			// Waits 200 ms, then fetches or creates the RESERVED room for the bare JID passed as
			// the argument and loads it if the fetch returned a room.
			Thread.Sleep(200);
			string empty = string.Empty;
			empty = e.Argument.ToString();
			ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, empty, "", "RESERVED");
			chatRoom?.Load();
		}
	}
}
