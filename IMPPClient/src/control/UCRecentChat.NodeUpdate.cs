/*
 * Keeps the recent-chat list in step with incoming messages and drives its hover tooltips.
 * fnUpdateNodePosition turns raw message text into a short preview label. It then re-runs itself
 * on the UI thread and, under m_oLock, updates the matching sub-item's name, preview, id and date,
 * moving it to the top when it is not already first. GetLastMessageDate, MultiplayerAVPrefix and
 * UpdateInterconnectGroupIcon support that update. Both mouse-enter handlers store text in
 * showMsgBackup and arm _timerShowTip. Its tick replaces any open tip form with a new one, and
 * both handlers share _oldChatListSubItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager.WorkGroup.Controls;
using IMPP.Client.Business.MessageAlert;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.MultiplayerAV;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    public partial class UCRecentChat : ChatListBox
    {
        /// <summary>
        /// Static, so every instance of the control sees the same two lists.
        /// </summary>
        public static List<XmppMessage> _workVeriMessage = new List<XmppMessage>();
        public static List<XmppMessage> _readBurnMessage = new List<XmppMessage>();

        /// <summary>
        /// Read-only bundle of a chat, a message and a send/receive label; all values are fixed in
        /// the constructor.
        /// </summary>
        private class RecentMessageModel
        {
            private Chat _chatObject;
            private XmppMessage _message;
            private string _sendorReceive;

            public Chat ChatObject
            {
                get { return _chatObject; }
            }

            public XmppMessage Message
            {
                get { return _message; }
            }

            public string SendorReceive
            {
                get { return _sendorReceive; }
            }

            public RecentMessageModel(Chat chat, XmppMessage message, string sendOrReceive)
            {
                _chatObject = chat;
                _message = message;
                _sendorReceive = sendOrReceive;
            }
        }


        /// <summary>
        /// The rewritten _lastMsg becomes the preview. If the first sub-item already belongs to
        /// _sObjId, it is updated in place and keeps its slot. Otherwise the matching item is
        /// found, updated, removed and re-inserted near the top.
        /// </summary>
        private void fnUpdateNodePosition(int _nIndex, string _sObjId, string _lastMsg, string fSendorReceive, DateTime dt, string messageId, XmppMessage message)
        {
            var tmpDisplayName = string.Empty;


            // Question-list messages take precedence over every other label rule, SuperXmppMessage
            // included.
            if (UnreadMsgManager.IsQuestionListMsg(message.from, message.body.text))
            {
                _lastMsg = "[问题确认]";
            }
            else
            {
                // SuperXmppMessage keeps the preview text exactly as passed in.
                if (message is SuperXmppMessage)
                {

                }
                else
                {
                    // Only the first matching marker applies, in this order: ftp image, offline
                    // file, voice, group notice.
                    if (_lastMsg.IndexOf("#ftp#") != -1)
                    {
                        _lastMsg = "[图片]";
                    }
                    else if (_lastMsg.IndexOf("OFFLINE_FILE_TRANSFER") != -1)
                    {
                        // The third ';' field is used, so fewer than four fields leaves the text
                        // unchanged. Example: "A：OFFLINE_FILE_TRANSFER;x;b.txt;y" with label L
                        // becomes "A：" + L + "b.txt" + "”", because the part up to the first
                        // full-width colon is kept.
                        var sArray = _lastMsg.Split(';');
                        if (sArray.Length >= 4)
                        {
                            if (_lastMsg.IndexOf("：OFFLINE_FILE_TRANSFER") != -1)
                            {
                                _lastMsg = _lastMsg.Substring(0, _lastMsg.IndexOf("：") + 1) + fSendorReceive + sArray[2]+"”";
                            }
                            else
                            {
                                _lastMsg = fSendorReceive + sArray[2]+ "”";
                            }
                        }


                    }
                    else if (_lastMsg.Contains("VOICE"))
                    {
                        if (fSendorReceive.Contains("发送"))
                        {
                            _lastMsg = "[语音消息]";
                        }
                        else
                        {
                            _lastMsg = "[语音消息]";
                        }

                    }
                    else if (UCNoticeInfo.RegexGroupNotice.IsMatch(_lastMsg))
                    {
                        // The sender is the text before the first full-width colon; if there is no
                        // colon, the whole message becomes the sender.
                        var sendor = "";
                        try
                        {
                            sendor = _lastMsg.Split('：') [0];     
                        }
                        catch
                        {
                            
                        }
                      
                        _lastMsg = sendor + "发布了一条公告。";
                    }

                }
         
            }

            // For robot chats, any preview except exactly "?" or "@" is replaced by a fixed
            // instruction label.
            if (!string.IsNullOrWhiteSpace(_robotProperty) && _sObjId.Contains(_robotProperty))
            {
                if (!_lastMsg.Equals("?") && !_lastMsg.Equals("@"))
                {
                    _lastMsg = "指令消息";
                }
            }

            // Re-runs the whole method on the UI thread with the already rewritten preview; Invoke
            // blocks the caller until that run finishes.
            if (InvokeRequired)
            {
                Invoke(new Action(() => { fnUpdateNodePosition(_nIndex, _sObjId, _lastMsg, fSendorReceive, dt, messageId, message); }));
                return;
            }
            // Serialises list edits with every other block that locks m_oLock.
            lock (m_oLock)
            {
                // Assumes at least one sub-item whose Tag is a tblRecent.
                var recent = (tblRecent)thisChatItems.SubItems[0].Tag;
                if (recent.PersonId == _sObjId && !recent._IsAuthInfo)
                {
                    if (recent.FType == "PERSON")
                    {
                        tmpDisplayName = RosterRemarksManager.GetRosterRemarksByJid(_sObjId, "");
                        // The user's own JID gets a fixed own-device label instead of a remarks
                        // name.
                        if (_sObjId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            thisChatItems.SubItems[0].DisplayName = "我的手机";
                        }
                        else
                        {
                            thisChatItems.SubItems[0].DisplayName = tmpDisplayName;
                        }
                    }

                    thisChatItems.SubItems[0].PersonalMsg = _lastMsg;

                    // Must follow the PersonalMsg assignment because it prepends a call-status
                    // label to it.
                    MultiplayerAVPrefix(thisChatItems.SubItems[0].OnlyGuid, thisChatItems.SubItems[0]);

                    // Unlike the reordering path, this path assigns the id even when it is empty.
                    recent.Id = messageId;
                    recent.LastMsg = _lastMsg;
                    thisChatItems.SubItems[0].LastMessageDate = GetLastMessageDate(dt);
                }
                else
                {
                    // Stays null when no sub-item matches _sObjId.
                    ChatListSubItem item = null;

                    foreach (ChatListSubItem i in thisChatItems.SubItems)
                    {
                        var ReTag = (tblRecent)i.Tag;
                        // In this path the robot label is applied without the "?" / "@" exception.
                        if (!string.IsNullOrWhiteSpace(_robotProperty) && _sObjId.Contains(_robotProperty))
                        {
                            _lastMsg = "指令消息";
                        }
                        if (ReTag.PersonId == _sObjId && !ReTag._IsAuthInfo)
                        {
                            ReTag.LastMsg = _lastMsg;

                            // Only contacts known to RosterManager get a remarks name and the
                            // NickChanged hook; unknown contacts keep their current DisplayName.
                            MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(_sObjId);
                            if (_sObjId == IMPPManager.Instance.UserInfo.Jid)
                            {
                                i.DisplayName = "我的手机";
                            }
                            else if (roster != null)
                            {
                                tmpDisplayName = RosterRemarksManager.GetRosterRemarksByJid(_sObjId, "");
                                roster.NickChanged += myRoster_NickChanged;
                                i.DisplayName = tmpDisplayName;
                            }
                            item = i;

                            item.PersonalMsg = _lastMsg;
                            // Previews over 50 chars become the first 48 plus a two-char ellipsis.
                            // Example: 60 chars give a 50-char result, while exactly 50 chars are
                            // kept whole.
                            if (_lastMsg.Length > 50)
                                item.PersonalDeptName = _lastMsg.Substring(0, 48) + "……";
                            else
                                item.PersonalDeptName = _lastMsg;

                            if (item.Tag != null && item.Tag is tblRecent && !String.IsNullOrEmpty(messageId))
                            {
                                (item.Tag as tblRecent).Id = messageId;
                            }
                            item.LastMessageDate = GetLastMessageDate(dt);
                            break;
                        }
                    }
                    // Reordering: the item is removed, then inserted at index 1 when the user has
                    // ShowBurnMode authority, else at index 0, which leaves the first slot to
                    // another item.
                    UpdateInterconnectGroupIcon(item);
                    thisChatItems.SubItems.Remove(item);
                    if (UserAuthorityManager.HasAuthority(AuthorityName.ShowBurnMode))
                    {
                        thisChatItems.SubItems.Insert(1, item);
                    }
                    else
                    {
                        thisChatItems.SubItems.Insert(0, item);
                    }                   
                }
            }
        }


        public delegate void dgtInvokeUpdateNodePosition(int _nIndex, string _sObjId, string _lastMsg, string fSendorReceive, DateTime dt, string messageId);

        public delegate void dgtInvokeUpdateNodePositionValidation(string _sObjId, string _lastMsg, DateTime dt);

        /// <summary>
        /// 监控的对象 状态 变化 的 UI变化 的 代理
        /// </summary>
        /// <param name="fMonitoredObject">监控的对象</param>
        /// <param name="fStatus">状态 的 新值</param>
        public delegate void OnStatusChangedUIDelegate(MonitoredObject fMonitoredObject, string fStatus);

        /// <summary>
        /// Scans left to right after turning ftp markers into img markers. Each leading
        /// #img#…#/img# token whose content starts "Face_" and ends "gif" becomes its face
        /// description, and any other token becomes "[图片]". All other characters are copied one at
        /// a time. Example: "hi#img#Face_1.gif#/img#" gives "hi" + the description.
        /// </summary>
        private string ImgToStr(string temp, string showStr)
        {
            temp = temp.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
            FaceDescription faceDescription = new FaceDescription();
            string str = String.Empty;
            Regex regImg = new Regex(@"#img#([^#]*)#/img#");
            while (true)
            {
                if (temp.Length == 0)
                {
                    break;
                }
                if (temp.StartsWith("#img#") && Regex.IsMatch(temp, @"^#img#[^#]*#/img#"))
                {
                    // The pattern has a capture group and temp starts with a match, so [0] is
                    // empty and [1] is the first token's content.
                    string[] strTempArray = regImg.Split(temp);

                    if (strTempArray[1].StartsWith("Face_") && strTempArray[1].EndsWith("gif"))  // 图像 消息
                    {
                        str += faceDescription[strTempArray[1]].ToString();
                    }
                    else
                    {
                        str += "[图片]";
                    }
                    // 11 =#img#.Length + #/img#.Length
                    temp = temp.Substring(11 + strTempArray[1].Length);
                }
                else
                {
                    str += temp[0].ToString();
                    temp = temp.Substring(1);
                }
            }
            return str;
        }

        /// <summary>
        /// Compares against the server time from UtilsDateTime rather than the local clock. Today
        /// gives hour and minute without a leading '0' (e.g. "09:05" → "9:05"). Yesterday gives
        /// "昨天", and the same year gives "M-d" (March 7 → "3-7"). Older messages show only the
        /// four-digit year.
        /// </summary>
        private string GetLastMessageDate(DateTime dt)
        {
            string lastMessageDate = "";
            DateTime now = UtilsDateTime.GetOpenfireDateTime();
            if (dt.Year == now.Year && dt.Month == now.Month && dt.Day == now.Day)
            {
                lastMessageDate = UtilsDateTime.GetHourAndMin(dt);
                if (lastMessageDate[0] == '0')
                {
                    lastMessageDate = lastMessageDate.Substring(1);
                }
            }
            else
            {
                DateTime yesterday = now.AddDays(-1);
                if (yesterday.Year == dt.Year && yesterday.Month == dt.Month && yesterday.Day == dt.Day)
                {
                    lastMessageDate = "昨天";
                }
                else if (dt.Year == now.Year)
                {
                    lastMessageDate = dt.ToString("M-d");
                }
                else
                {
                    lastMessageDate = dt.ToString("yyyy");
                }
            }
            return lastMessageDate;
        }

        /// <summary>
        /// Acts only when the pointer moves to a different item. The preview is copied with
        /// anything past 60 chars cut and "..." appended, and the timer is armed; the tip appears
        /// on the next tick.
        /// </summary>
        void UCChatRecent_MouseEnterSignature(object sender, ChatListSubItemEventArgs e)
        {
            try
            {
                _chatListSubItem = e.MouseOnSubItem;
                if (_chatListSubItem != null)
                {
                    if (_chatListSubItem != _oldChatListSubItem)
                    {
                        _oldChatListSubItem = _chatListSubItem;
                        showMsgBackup = _chatListSubItem.PersonalMsg;
                        if (showMsgBackup.Length > 60)
                        {
                            showMsgBackup = showMsgBackup.Substring(0, 60) + "...";
                        }
                        _timerShowTip.Enabled = true;
                    }
                }
            }
            catch (NullReferenceException nE)
            {
                Loger.Error("MouseEnterSignature", nE);
            }
            catch (Exception ex)
            {
                Loger.Error("MouseEnterSignature", ex);
            }
        }

        /// <summary>
        /// One-shot: disabling the timer first means each arming shows at most one tip, and the old
        /// tip form is disposed before the new one appears.
        /// </summary>
        private void timerTip_Tick(object sender, EventArgs e)
        {
            if (_timerShowTip.Enabled)
            {
                _timerShowTip.Enabled = false;
                hiddenTipFrm();
                showTipFrm(showMsgBackup);
            }
        }

        private void hiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        /// <summary>
        /// Blank text creates no form; the form is placed at the mouse position read on entry.
        /// </summary>
        private void showTipFrm(string showTip)
        {
            Point nowPoint = MousePosition;
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }
            _frmShowTipCommon = new FrmShowTipCommon(showTip, nowPoint);
            ShowWindow(_frmShowTipCommon.Handle, 0x4);
        }

        /// <summary>
        /// Fires only for names longer than 15 chars on a newly hovered item. DISCUSS and WORK
        /// items cancel any pending tip, and other items arm the timer only when a remarks name
        /// exists. Since _oldChatListSubItem is shared with the signature handler, an item already
        /// reached through one handler is skipped by the other.
        /// </summary>
        private void UCRecentChat_MouseEnterSubItemText(object sender, ChatListSubItemEventArgs e)
        {
            _chatListSubItem = e.MouseOnSubItem;
            if (_chatListSubItem == null)
            {
                return;
            }
            if (_chatListSubItem.DisplayName.Length > 15)
            {
                if (_chatListSubItem != _oldChatListSubItem)
                {
                    _oldChatListSubItem = _chatListSubItem;
                    tblRecent tabRecent = (tblRecent)_chatListSubItem.Tag;
                    if (tabRecent != null)
                    {
                        if (tabRecent.FType == "DISCUSS" || tabRecent.FType == "WORK")
                        {
                            _timerShowTip.Enabled = false;
                            return;
                        }
                    }
                    showMsgBackup = RosterRemarksManager.GetRosterRemarksByJid(_chatListSubItem.OnlyGuid, "");
                    if (showMsgBackup != String.Empty)
                    {
                        _timerShowTip.Enabled = true;
                    }
                }
            }
        }

        private void MultiplayerAVPrefix(string chatRoomJID, ChatListSubItem subItem)
        {
			// Uses the first room whose ChatRoomJID contains chatRoomJID as a substring; with no
			// match, the preview is left unchanged.
			MultiplayerAVRoom theSame = ( from c in AVRoomManager.Instance.RoomDictionary.Values
                                          where c.ChatRoomJID.Contains(chatRoomJID)
                                          select c).FirstOrDefault();
			if (theSame != null)
			{
                string s = string.Empty;
                // reserved_, temp_ and discu_ ids (case-insensitive) get the multi-person label.
                // Example: "temp_x" with a video room gives "[多人视频通话]" before the preview.
                if ((chatRoomJID.ToLower().StartsWith("reserved_")))
				{
                    s = "[多人";
				}
                else if ((chatRoomJID.ToLower().StartsWith("temp_")))
                {
                    s = "[多人";
                }
                else if ((chatRoomJID.ToLower().StartsWith("discu_")))
                {
                    s = "[多人";
                }
                else
                {
                    s = "[";
                }
				if (theSame.Pattern == PatternEnum.Video)
				{
					s += "视频通话]";
				}
				else
				{
					s += "音频通话]";
				}
				subItem.PersonalMsg = s + subItem.PersonalMsg;
			}
		}

        /// <summary>
        /// 更新最近会话列表中互联群的头像
        /// </summary>
        /// <param name="subItem"></param>
        private void UpdateInterconnectGroupIcon(ChatListSubItem subItem)
        {
            try
            {
                // Only ids starting with lowercase "reserved" are checked. The flag is only ever
                // set to true, and any exception, including one from a null item, is swallowed by
                // the empty catch.
                if (subItem.OnlyGuid.StartsWith("RESERVED".ToLower()))
                {
                    var chat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(subItem.OnlyGuid);
                    if (chat != null && chat.IsInterconnectGroup)
                    {
                        subItem.IsInterconnect = chat.IsInterconnectGroup;
                    }                    
                }                
            }
            catch
            {
            }            
        }
    }
}
