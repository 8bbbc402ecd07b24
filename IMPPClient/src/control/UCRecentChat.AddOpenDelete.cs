/*
 * Maintains the recent-conversation list. Incoming and outgoing messages are filtered and turned
 * into rows, and rows that already exist are moved to the top. Validation and work-group notices
 * are folded into a single verification row, and the oldest row is trimmed once more than 50 are
 * keyed. Each row lives in two places kept in step: thisChatItems.SubItems for display and
 * m_oDicRecent keyed by PersonId, with the local store row deleted alongside. Removal handlers set
 * _deleteType before calling DeleteRecentInfo, so DeleteRecent knows whether to reset the
 * verification flags or stop status monitoring. Mouse handlers read the selected row's tblRecent
 * tag to pick a context menu or a chat window, and the verification and read-after-burn rows open
 * their own windows and then clear their queued messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Business.MessageCount;
using System.Threading.Tasks;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm;
using Utilities.Lib.Base.NLog;
using NLog = Utilities.Lib.Base.NLog;
using IMPP.Client.control;
using IMPP.UI;
using IMPP.UI.SkinControl;
using com.vision.smack;
using com.vision.smack.status;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.muc.packet;
using SELTEVIK.IMPP.DAL;
using IMPP.Model.ChatRecord;

namespace IMPP.Client.control
{
	#region 定义自已的控件箱
	public partial class UCRecentChat : IMPP.UI.SkinControl.ChatListBox
	{
        #region 接收新消息并在最近会话列表中添加新消息
		/// <summary>
		/// 最近会话窗口中添加一个节点项，参数为会话、新消息和发送或接收标识
		/// </summary>
		/// <param name="pChat"></param>
		/// <param name="pMessage"></param>
		/// <param name="fSendorReceive"></param>
        private void AddLatelyContact(Chat pChat, XmppMessage pMessage, string fSendorReceive)
        {
            try
            {
                // myJid is read before anything else; if myUserInfo is null, the
                // NullReferenceException is caught and logged at the end and no row is added.
                string myJid = myUserInfo.Jid;

                //聊天消息
                if (pMessage is ReceiptMessage)
                {
                    // Read receipts never create or move a row.
                    return;
                }

                //客服会话不加入最近会话
                try
                {
                    // P2P chats whose peer JID name ends with the configured customer-service
                    // suffix are skipped unless SaveAsCustomerJid is set. For example, with suffix
                    // "_cs", a peer named "sales_cs" returns here. Any exception in this check is
                    // swallowed, so a failing config lookup lets the message through.
                    if (Config.BaseConfig != null)
                    {
                        string suffix = Config.BaseConfig.CustomerServiceSuffix();
                        if (!string.IsNullOrEmpty(suffix) && pChat is P2PChat && (pChat as P2PChat).SaveAsCustomerJid == null)
                        {
                            if (pChat != null)
                            {
                                if ((pChat as P2PChat).OtherJid.Name.EndsWith(suffix))
                                {
                                    return;
                                }
                            }
                            else if (pMessage != null)
                            {
                                if (!string.IsNullOrEmpty(pMessage.from))
                                {
                                    Jid fromJid = new Jid(pMessage.from);
                                    if (fromJid != null && !string.IsNullOrEmpty(fromJid.Name) && fromJid.Name.EndsWith(suffix))
                                    {
                                        return;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(pMessage.to))
                                {
                                    Jid toJid = new Jid(pMessage.to);
                                    if (toJid != null && !string.IsNullOrEmpty(toJid.Name) && toJid.Name.EndsWith(suffix))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }

                // fnConvertRecent builds the row model from the chat and message; a null result
                // means there is nothing to show.
                tblRecent recent = fnConvertRecent(pChat, pMessage, myJid);
                if (recent == null)
                    return;

                //漫游消息早于已有记录时不更新
                if (pChat is P2PChat && pMessage.IsRoaming && m_oDicRecent.ContainsKey(recent.PersonId))
                {
                    // A roaming P2P message older than the row already stored is dropped, so
                    // replayed history cannot overwrite newer text. Equal times still pass because
                    // the test is strict.
                    tblRecent oldRecent = m_oDicRecent[recent.PersonId];
                    if (recent.MessageTime < oldRecent.MessageTime)
                        return;
                }

                if (recent.FType == "TODOLIST")
                    return;

                recent.ActionTime = recent.MessageTime;
                // .Value throws when MessageTime is null; the general catch below logs it, and no
                // row is added for that message.
                DateTime dt = recent.ActionTime.Value;

                //验证消息
                if ((pMessage.GetType() == typeof(ContactValidation)) || (pMessage.GetType() == typeof(WorkGroupEventNotity)))
                {
                    // NewMember work-group events are ignored completely; other work-group events
                    // and contact validations become VALIDATION rows.
                    if (pMessage is WorkGroupEventNotity)
                    {
                        if (((WorkGroupEventNotity)pMessage).GroupEvent == SystemMessageType.NewMember)
                            return;
                    }

                    recent.FType = "VALIDATION";
                    recent.LastMsg = PersonAuthManager.GetInstance().GetLastMsg(pMessage);
                    // When no unread messages are counted for the verification JID, the queue that
                    // OpenForm later passes to WorkGroupVerification is emptied instead of
                    // extended; otherwise this message is queued.
                    if (GetMessageCount(_authInfoJid) == 0)
                    {
                        _workVeriMessage.Clear();
                    }
                    else
                    {
                        _workVeriMessage.Add(pMessage);
                    }
                }

                if ((pMessage.GetType() == typeof(ContactValidation)) || (pMessage.GetType() == typeof(WorkGroupEventNotity)))
                {
                    // While _isAuthInfo is false, the existing verification row is updated in
                    // place. PersonId is redirected to _authInfoJid, and the three-argument
                    // fnUpdateNodePosition rewrites that row's text and date and moves it up. When
                    // _isAuthInfo is true, which DeleteRecent sets after a chat-room-type removal,
                    // execution falls through and a new row is created below.
                    if (!_isAuthInfo)
                    {
                        recent.LastMsg = PersonAuthManager.GetInstance().GetLastMsg(pMessage);
                        recent.PersonId = _authInfoJid;
                        fnUpdateNodePosition(recent.PersonId, recent.LastMsg, dt);
                        return;
                    }
                }

                if (pMessage.GetType() == typeof(ReadAfterBurnMessage))
                {
                    // Queued for the read-after-burn entrance window; OpenForm clears this list
                    // when that row is opened. The match is on the exact type, so subclasses are
                    // not queued.
                    _readBurnMessage.Add(pMessage);
                }

                // For a conversation that is already listed, the other fnUpdateNodePosition
                // overload refreshes and moves the existing row instead of inserting a duplicate.
                // Validation messages never take this path, because their rows are not kept in
                // m_oDicRecent.
                if (m_oDicRecent.ContainsKey(recent.PersonId) && (pMessage.GetType() != typeof(ContactValidation) && pMessage.GetType() != typeof(WorkGroupEventNotity)))
                {
                    // Rows whose PersonId starts with one of these prefixes are never refreshed or
                    // moved once listed.
                    if (recent.PersonId.StartsWith("l_maintainrobot") || recent.PersonId.StartsWith("lmaintainrobot") || recent.PersonId.StartsWith("dr_123"))
                    {
                        return;
                    }
                    fnUpdateNodePosition(0, recent.PersonId, recent.LastMsg, fSendorReceive, dt, pMessage.id, pMessage);
                    return;
                }

                if (string.IsNullOrEmpty(recent.PersonName))
                {
                    // fnGetObjectName reuses a stored row's name, falls back to a group name from
                    // the store, or uses the user profile name; it also writes nSex through the
                    // ref parameter.
                    recent.PersonName = fnGetObjectName(recent, ref recent.nSex);
                }

                if (recent.FType == "DISCUSS" && !string.IsNullOrEmpty(recent.PersonName))
                {
                    recent.PersonName = recent.PersonName;
                }

                if ("PERSON" == recent.FType)
                {
                    // Person rows carry a UserInfo, whose Jid the trimming and delete code use to
                    // stop status monitoring.
                    UserInfo ui = UserInfoManager.getUserInfo(recent.PersonId, true);
                    recent.UserInfo = ui;
                }

                if (pMessage is SuperXmppMessage)
                {
                    recent.isSuperMessage = true;
                }

                ChatListSubItem node = CreateSubItem(thisChatItems, recent);
                if (node != null)
                {
                    UpdateInterconnectGroupIcon(node);

                    // New rows go to index 1 when the user has ShowBurnMode authority and to index
                    // 0 otherwise, the same placement rule fnUpdateNodePosition applies to the
                    // verification row.
                    if (UserAuthorityManager.HasAuthority(AuthorityName.ShowBurnMode))
                        thisChatItems.SubItems.Insert(1, node);
                    else
                        thisChatItems.SubItems.Insert(0, node);

                    // Validation rows stay out of the dictionary, which is why every later
                    // validation message reaches the _isAuthInfo check instead of the move path.
                    if (pMessage.GetType() != typeof(ContactValidation) && pMessage.GetType() != typeof(WorkGroupEventNotity)
                         && !m_oDicRecent.ContainsKey(recent.PersonId))
                        m_oDicRecent.Add(recent.PersonId, recent);

                    //更新好友状态
                    Jid otherjid = new Jid(recent.PersonId);
                    // Copies the cached status for the contact's bare JID onto its monitored
                    // object. ChangeStatus is called only when the cached status differs from the
                    // one the monitor holds.
                    string sobjid = otherjid.getBareJid();
                    MonitoredObject monitorObj = mStatusMonitor.GetMonitoredObject(sobjid);
                    if (monitorObj != null)
                    {
                        StatusEntity status = StatusCachePool.GetInstance().GetStatus(sobjid);
                        monitorObj.StatusEntity = status;
                        if (status.Status != monitorObj.mStatus)
                        {
                            monitorObj.mStatus = status.Status;
                            monitorObj.ChangeStatus(status.Status);
                        }
                    }

                    //删除最近会话最后一条记录
                    if (m_oDicRecent.Count > 50)
                    {
                        // Trims the list once the dictionary exceeds 50 entries, which happens
                        // when the 51st is added. The bottom row is deleted from the store, the
                        // list, the dictionary and status monitoring, so at most one row goes per
                        // added message.
                        ChatListSubItem lastItem = thisChatItems.SubItems[thisChatItems.SubItems.Count - 1];
                        if (lastItem == null)
                            return;
                        tblRecent tagRecent = (tblRecent)lastItem.Tag;
                        IMPPDAL.Instance.DeleteRecent(tagRecent.Id);
                        thisChatItems.SubItems.Remove(lastItem);
                        m_oDicRecent.Remove(tagRecent.PersonId);
                        mStatusMonitor.RemoveMonitoredObject(tagRecent.UserInfo.Jid);
                    }
                }

            }
            catch (NullReferenceException ex)
            {
                // Both handlers only log. A failure partway leaves the steps that already ran in
                // place; for example, a row may be inserted but never keyed.
                NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                NLog.Loger.Error(ex);
            }
        }

        private void UCRecentChat_OnChatRoomRecentRemoved(ChatRoom chatRoom)
        {
            try
            {
                // _deleteType must be set before DeleteRecentInfo, because DeleteRecent branches
                // on it. Exceptions are swallowed, and the read receipt and unread-status reset
                // run even when the delete failed.
                _deleteType = chatRoom;
                DeleteRecentInfo(chatRoom);
            }
            catch { }
            MessageCountManager.SendMsgReadReceipt(chatRoom);
            MessageCountManager.UpdateUnreadMsgStatus(chatRoom, false);
        }

        private void DeleteRecentInfo(Object deleteType)
        {
            // Acts on the currently selected row and stores it in selectSubitem and _deleteRecent,
            // which DeleteRecent reads. If nothing is selected, or the tag is not a tblRecent,
            // nothing is deleted.
            selectSubitem = SelectSubItem;
            if (selectSubitem == null)
                return;
            _deleteRecent = selectSubitem.Tag as tblRecent;
            if (_deleteRecent == null)
                return;

            // The store delete runs on the calling UI thread. The fields set above are read there.
            DeleteRecent(selectSubitem.Tag);
        }

        private void DeleteRecent(Object obj)
        {
            tblRecent recent = obj as tblRecent;

            if (recent == null)
            {
                return;
            }

            try
            {
                // The store delete comes first. If it throws, the catch shows the warning and
                // leaves the list, dictionary and selection unchanged.
                IMPPDAL.Instance.DeleteRecent(recent.Id);
                // A chat-room-type removal clears the row's _IsAuthInfo flag and sets _isAuthInfo
                // to true, so AddLatelyContact creates a fresh verification row for the next
                // validation message. A user removal instead stops status monitoring for that
                // user's JID.
                if (_deleteType is ChatRoom)
                {
                    if (_deleteRecent._IsAuthInfo)
                    {
                        _deleteRecent._IsAuthInfo = false;
                    }

                    if (!_isAuthInfo)
                    {
                        _isAuthInfo = true;
                    }
                }
                else
                {
                    mStatusMonitor.RemoveMonitoredObject(_deleteRecent.UserInfo.Jid);
                }
                thisChatItems.SubItems.Remove(selectSubitem);
                m_oDicRecent.Remove(_deleteRecent.PersonId);
                // The selection is cleared only if it still points at the removed row.
                if (this.SelectSubItem == selectSubitem)
                    this.SelectSubItem = null;
            }
            catch (Exception)
            {
                MessageBoxEx.Show("删除最近会话失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void UCRecentChat_OnUserRecentRemoved(UserInfo userInfo)
        {
            // The row is deleted only after the user confirms with OK; Cancel leaves everything as
            // it was.
            DialogResult result = MessageBoxEx.Show("确定要删除最近会话“" + userInfo.Name + "”吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;

            try
            {
                _deleteType = userInfo;
                DeleteRecentInfo(userInfo);
            }
            catch { }

            // The read receipt and unread-status reset are sent only when a P2P chat exists for
            // this user.
            Chat chat = IMPPManager.Instance.P2PChatManager.GetChat(userInfo.Jid);
            if (chat != null)
            {
                MessageCountManager.SendMsgReadReceipt(chat);
                MessageCountManager.UpdateUnreadMsgStatus(chat, false);
            }
        }
        #endregion

        #region 最近会话列表
		private void UCRecentChat_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ChatListSubItem subItem = this.SelectSubItem;
				if (subItem == null)
					return;
				// A right click counts only inside the selected row: X must lie between Bounds.X
				// and Bounds.Width, and Y must not be past the bottom edge. For Bounds X=0, Y=40,
				// Width=200, Height=50, a click at (120, 95) is ignored because 95 > 90.
				if (e.X < subItem.Bounds.X || e.X > subItem.Bounds.Width ||
					e.Y > subItem.Bounds.Y + subItem.Bounds.Height)
				{
					return;
				}

				tblRecent recent = (tblRecent)subItem.Tag;
				ChatRoom chatRoom = null;
				XMPPConnection conn = IMPPManager.Instance.Connection;

				// A null room means the client holds no room for this PersonId, which selects the
				// Recent_Reserved_Removed menu in the WORK and DISCUSS branches.
				chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(recent.PersonId);

				if (recent.FType == "PERSON")
				{
					UserInfo userInfo = recent.UserInfo;
					// The profile is fetched again from UserInfoManager by the stored JID before
					// the user menu is built.
					userInfo = UserInfoManager.getUserInfo(userInfo.Jid, true);
					control.ContextMenu.UserContextMenuFactory.BuildContextMenu(control.ContextMenu.UserContextMenuFactory.ContextMenuType.Recent, userInfo, null).Show(this, e.X, e.Y);
				}
				else if (recent.FType == "WORK")
				{
					if (chatRoom == null)
					{
						// With no live room, a placeholder ChatRoom named after the row feeds the
						// Recent_Reserved_Removed menu. WORK rows use room type "RESERVED" and
						// DISCUSS rows use "INSTANT".
						chatRoom = new ChatRoom(conn, recent.PersonId, null, "RESERVED");
						chatRoom.Name = subItem.DisplayName;

						control.ContextMenu.ChatRoomContextMenuFactory.BuildContextMenu(control.ContextMenu.ChatRoomContextMenuFactory.ContextMenuType.Recent_Reserved_Removed, chatRoom, recent.FType).Show(this, e.X, e.Y);
						return;
					}
                    control.ContextMenu.ChatRoomContextMenuFactory.BuildContextMenu(control.ContextMenu.ChatRoomContextMenuFactory.ContextMenuType.Recent, chatRoom, recent.FType).Show(this, e.X, e.Y);
				}
				else if (recent.FType == "DISCUSS")
				{
					if (chatRoom == null)
					{
						chatRoom = new ChatRoom(conn, recent.PersonId, null, "INSTANT");
						chatRoom.Name = subItem.DisplayName;
						control.ContextMenu.ChatRoomContextMenuFactory.BuildContextMenu(control.ContextMenu.ChatRoomContextMenuFactory.ContextMenuType.Recent_Reserved_Removed, chatRoom, recent.FType).Show(this, e.X, e.Y);
						return;
					}
					// For a known discussion room, the room is fetched through the four-argument
					// GetChat and renamed to the row's display name before the menu is shown.
					chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(conn, recent.PersonId, recent.PersonName, "INSTANT");
					chatRoom.Name = subItem.DisplayName;
                    control.ContextMenu.ChatRoomContextMenuFactory.BuildContextMenu(control.ContextMenu.ChatRoomContextMenuFactory.ContextMenuType.Recent, chatRoom, recent.FType).Show(this, e.X, e.Y);
				}
			}

			// Reached for every mouse button; the early returns above skip it.
			RegisterEvent(SelectSubItem);
		}

		void backgroundWorkerDelay_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs once. _isOnLoad is cleared on the first pass that finds rows in the first
			// group, and each PERSON row then gets RegisterEvent. While the list is still empty,
			// the flag stays set for a later run.
			if (_isOnLoad &&
				Items.Count > 0 &&
				Items[0].SubItems.Count > 0)
			{
				_isOnLoad = false;

				for (int i = 0; i < Items[0].SubItems.Count; i++)
				{
					tblRecent item = (tblRecent)Items[0].SubItems[i].Tag;
					if (item != null)
					{
						if (item.FType == "PERSON")
						{
							RegisterEvent(Items[0].SubItems[i]);
						}
					}
				}
			}
		}

		private void RegisterEvent(ChatListSubItem subItem)
		{
			if (subItem == null)
				return;

			// Only rows whose OnlyGuid belongs to a roster contact are touched.
			MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(subItem.OnlyGuid);
			if (roster != null)
			{
				//监听用户昵称的变化
				string strNickName = string.Empty;
				strNickName = RosterRemarksManager.GetRosterRemarksByJid(subItem.OnlyGuid, "");
				// The user's own JID gets a fixed label, and no remark or nickname handler is
				// applied to it.
				if (IMPPManager.Instance.UserInfo.Jid == subItem.OnlyGuid)
				{
					subItem.DisplayName = "我的手机";
					return;
				}
				else
				{
					// The display name is replaced by a non-empty remark, and NickChanged is
					// subscribed, only when the two differ. Repeated calls for a row that was
					// already renamed therefore add no further handler.
					if (strNickName != "" && subItem.DisplayName != strNickName)
					{
						subItem.DisplayName = strNickName;
						roster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
					}
				}
			}
		}

		#region 打开聊天窗口

		/// <summary>
		/// 最近会话列表的鼠标双击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UCRecentChat_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OpenForm(e);
		}

		/// <summary>
		/// 打开聊天窗口
		/// </summary>
		/// <param name="e"></param>
		private void OpenForm(MouseEventArgs e)
		{
            // Any tip form is hidden before a window is opened.
            hiddenTipFrm();
			ChatListSubItem subItem = this.SelectSubItem;
			if (subItem == null)
				return;

			// With a null event the bounds check is skipped; with a mouse event, the same in-row
			// rule as the right click applies.
			if (e != null)
			{
				if (e.X < subItem.Bounds.X || e.X > subItem.Bounds.Width ||
					e.Y > subItem.Bounds.Y + subItem.Bounds.Height)
					return;
			}

			tblRecent recent = (tblRecent)subItem.Tag;

			/* 以下代码使用客户端内部映射出来的JID，不要使用登录时输入用户名 */
			XMPPConnection conn = IMPPManager.Instance.Connection;
			// The chat JID is built from PersonId plus the connection's own domain and resource.
			Jid chatClientJid = new Jid(recent.PersonId, conn.Jid.Domain, conn.Jid.Resource);

            int iCount;
			if (recent._IsAuthInfo)
			{
				iCount = GetMessageCount(_authInfoJid);

				// If the verification window is closed, a new one is created, given the queued
				// messages when any are queued or unread, and given null otherwise. If it is open,
				// it is brought to front. The queue is cleared either way, so messages are never
				// handed over twice.
				if (IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm.WorkGroupVerification._isClosed)
				{
					if (_workVeriMessage.Count > 0 || iCount > 0)
					{
						IMPPManager.Instance.WorkGroupVerification = new IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm.WorkGroupVerification(_workVeriMessage);
						IMPPManager.Instance.WorkGroupVerification.Show();
					}
					else
					{
						IMPPManager.Instance.WorkGroupVerification = new IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm.WorkGroupVerification(null);
						IMPPManager.Instance.WorkGroupVerification.Show();
					}

					IMPPManager.Instance.frmMain.ucRecentChat1.Refresh();
				}
				else
				{
					IMPPManager.Instance.WorkGroupVerification.BringToFront();
					IMPPManager.Instance.WorkGroupVerification.Focus();
				}

                _workVeriMessage.Clear();
				return;
			}

			if (recent._IsReadBurnedInfo)
			{
				// The read-after-burn entrance singleton is shown, activated and restored from
				// minimised, and the queue filled by AddLatelyContact is then cleared.
				if (_readBurnMessage.Count > 0)
				{
					IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Show();
					IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Activate();
					IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().WindowState = FormWindowState.Normal;
				}
				else
				{
					IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Show();
					IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Activate();
					IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().WindowState = FormWindowState.Normal;
				}

				IMPPManager.Instance.frmMain.ucRecentChat1.Refresh();
				_readBurnMessage.Clear();
				return;
			}

			if ("PERSON".Equals(recent.FType))
			{
                // A person chat opens only when both the interconnection check and the
                // interworking check return true; otherwise the method just returns.
                if (!UtilsForm.CheckInterConnection(new Jid(recent.PersonId)))
                {
                    return;
                }
				if (!UtilsForm.CheckP2PChatInterworking(MemoryCacheHelper.GetUserInfo(recent.PersonId, true)))
				{
					return;
				}
                UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(conn
                        , chatClientJid.ToString(), null, null) as P2PChat, false);
			}
			else
			{
				string _sObjId = recent.PersonId;

                // A PersonId starting with "reserved" is treated as a work group. Its room must
                // still be known to MucManager, or the user is told they left the group or it was
                // dissolved.
                if (_sObjId.StartsWith("reserved"))
                {
                    if (!UtilsForm.CheckInterConnection(new Jid(_sObjId)))
                    {
                        return;
                    }
                    ChatRoom cr = IMPPManager.Instance.MucManager.GetChat(_sObjId) as ChatRoom;
                    if (cr == null)
                    {
                        MessageBoxEx.Show("无法进行会话，您已经退出工作组或作组已被解散。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return; //无法进行会话
                    }
                    UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.MucManager.GetChat(conn, chatClientJid.getBareJid(), recent.PersonName, "RESERVED") as ChatRoom, false);
                }
                else
                {
                    if (!UtilsForm.CheckInterConnection(new Jid(_sObjId)))
                    {
                        return;
                    }
                    //开启讨论组窗口
                    ChatRoom cr = IMPPManager.Instance.MucManager.GetChat(_sObjId) as ChatRoom;
                    // A discussion row with no known room and no group info in the store is
                    // upgraded using member JIDs from GetChatUserJids. On state "1", a room is
                    // created with the current user as owner and announced through
                    // RaiseNewChatRoomCreated; no chat window opens on this path. If group info
                    // does exist, the user gets a warning instead.
                    if (cr == null)
                    {
                        Jid discussroomjid = new Jid(recent.PersonId);
                        bool isexist = IMPPDAL.Instance.IsExistGroupInfomation(discussroomjid);
                        if (!isexist)
                        {
                            List<string> customerlist = UtilsForm.GetChatUserJids(discussroomjid);
                            GroupHandle hd = new GroupHandle();
                            
                            IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.DefaultReturnValue result = hd.DiscussGroupUpgrade(discussroomjid.getBareJid(), customerlist);
                            if (result != null && result.state == "1")
                            {
                                ChatRoom room = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, discussroomjid.getBareJid(), recent.PersonName, "INSTANT") as ChatRoom;
                                room.OwnerJid = IMPPManager.Instance.UserInfo.Jid;
                                room.Name = recent.PersonName;
                                IMPPManager.Instance.MucManager.RaiseNewChatRoomCreated(room,true);
                            }
                            return;
                        }
                        else
                        {
                            MessageBoxEx.Show("无法进行会话，您已经退出讨论组或讨论组已被解散！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return; //无法进行会话
                        }
                    }
                    else
                    {
                        UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.MucManager.GetChat(conn, chatClientJid.getBareJid(), recent.PersonName, "INSTANT") as ChatRoom, false);
                    }
                }
			}
		}
        #endregion

		#region 得到最近会话新的消息并发送消息
		/// <summary>
		/// 得到名称
		/// </summary>
		private string fnGetObjectName(tblRecent recent, ref int _nSex)
		{
			string _sObjID = recent.PersonId;
			string _sReceiveName = recent.PersonName;
			string _sType = recent.FType;
			string _sObjName = "";
			// A row already in m_oDicRecent wins: its stored name and nSex are copied.
			if (m_oDicRecent.ContainsKey(_sObjID))
			{
				tblRecent _oRecent = new tblRecent();
				m_oDicRecent.TryGetValue(_sObjID, out _oRecent);
				_sObjName = _oRecent.PersonName;
				_nSex = _oRecent.nSex;
			}
			else if (_sType == "WORK" || _sType == "DISCUSS")
			{
				// Group rows get nSex 8 for DISCUSS and 5 for WORK. The name comes from the
				// message, or from GetGroupName with argument 3 when the message carries none.
				_nSex = _sType == "DISCUSS" ? 8 : 5;

				_sObjName = _sReceiveName;
				if (string.IsNullOrEmpty(_sReceiveName))
				{
					_sObjName = IMPPDAL.Instance.GetGroupName(_sObjID, _sType, 3);
				}
			}
			else
			{
				// Person rows default to nSex 2, which becomes 3 when the profile's Sex is "女". A
				// found profile's name replaces the received name, while a missing profile keeps
				// the received one.
				_nSex = 2;
				_sObjName = _sReceiveName;
				UserInfo _oUserInfo = UserInfoManager.getUserInfo(_sObjID, true);
				if (_oUserInfo != null)
				{
					if (_oUserInfo.Sex=="女")
					{
						_nSex = 3;
					}
					_sObjName = _oUserInfo.Name;
				}
			}
			return _sObjName;
		}

        /// <summary>
        /// 更新节点位置
        /// </summary>
        /// <param name="_sObjId"></param>
        /// <param name="_lastMsg"></param>
        private void fnUpdateNodePosition(string _sObjId, string _lastMsg, DateTime dt)
        {
            // Calls from other threads are marshalled onto the UI thread and return there; the
            // rest runs under m_oLock.
            if (this.InvokeRequired)
            {
                Invoke(new dgtInvokeUpdateNodePositionValidation(fnUpdateNodePosition), new object[] { _sObjId, _lastMsg, dt });
                return;
            }

            lock (m_oLock)
            {
                tblRecent tagRecent = (tblRecent)thisChatItems.SubItems[0].Tag;
                // If the top row is already the verification row, only its text and date change
                // and no reordering happens.
                if (tagRecent._IsAuthInfo)
                {
                    thisChatItems.SubItems[0].PersonalMsg = _lastMsg;
                    tagRecent.LastMsg = _lastMsg;
                    thisChatItems.SubItems[0].LastMessageDate = GetLastMessageDate(dt);
                    return;
                }

                ChatListSubItem authNode = null;
                foreach (ChatListSubItem subitem in thisChatItems.SubItems)
                {
                    tblRecent tagRecentItem = (tblRecent)subitem.Tag;
                    // Only the verification row receives _lastMsg.
                    if (tagRecentItem._IsAuthInfo)
                    {
                        tagRecentItem.LastMsg = _lastMsg;
                        authNode = subitem;
                        authNode.PersonalMsg = _lastMsg;
                        authNode.LastMessageDate = GetLastMessageDate(dt);
                        break;
                    }
                }

                if (thisChatItems.SubItems.Count == 0)
                {
                    thisChatItems.SubItems.Remove(authNode);
                    thisChatItems.SubItems.Insert(0, authNode);
                    return;
                }
                else
                {
                    // Remove-then-insert places the row at index 1 with ShowBurnMode authority and
                    // at 0 otherwise. For example, without that authority a verification row at
                    // index 4 ends at 0, and rows 0 to 3 shift down one.
                    thisChatItems.SubItems.Remove(authNode);
                    if (UserAuthorityManager.HasAuthority(AuthorityName.ShowBurnMode))
                        thisChatItems.SubItems.Insert(1, authNode);
                    else
                        thisChatItems.SubItems.Insert(0, authNode);
                }
            }
        }
        #endregion
        #endregion
    }
	#endregion
}
