/*
 * Renames an entry in the recent-chat list when a work group rename notice arrives.
 * UpdateGroupName checks that the chat is a ChatRoom, matches the message text against the group
 * notice pattern, parses it as JSON and takes the room jid and new name from its Body. It then
 * finds the sub item whose OnlyGuid equals that jid and sets its DisplayName on the UI thread. Any
 * exception is swallowed, so a bad message leaves the list unchanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.util;
using IMPP.Model;
using IMPP.Client.Business.ChatManager.WorkGroup.Controls;

namespace IMPP.Client.control
{
    //自定义控件-最近聊天
    public partial class UCRecentChat : ChatListBox
    {
        /// <summary>
        /// 响应用户修改工作组名称的全局广播
        /// </summary>
        public void UpdateGroupName(Chat pChat, XmppMessage pMessage)
        {
            try
            {
                // Chats that are not rooms are ignored.
                if (pChat is ChatRoom)
                {
                    //chat会话设置为ChatRoom
                    ChatRoom crChat = (ChatRoom)pChat;
                    bool blIsRelationChange = false;
                    string newGroupName = string.Empty;
                    string groupJid = string.Empty;
                    if (pMessage != null && pMessage.body != null && !string.IsNullOrEmpty(pMessage.body.text))
                    {
                        // Only text that matches the notice pattern is parsed; otherwise the flag
                        // stays false and nothing is renamed.
                        blIsRelationChange = UCNoticeInfo.RegexGroupNotice.IsMatch(pMessage.body.text);
                        if (blIsRelationChange)
                        {
                            dynamic jo = IMPP.Client.utils.JSON.DynamicParse(pMessage.body.text);
                            // AppId must begin with "group_update"; other notices leave the name
                            // and jid empty.
                            if (jo != null && (!string.IsNullOrEmpty(jo.AppId)) && jo.AppId.StartsWith("group_update"))
                            {
                                if (jo.Body != null && (!string.IsNullOrEmpty(jo.Body.roomjid)) && (!string.IsNullOrEmpty(jo.Body.newname)))
                                {
                                    newGroupName = jo.Body.newname;
                                    groupJid = jo.Body.roomjid;
                                }
                            }
                        }
                    }

                    // All three conditions must hold; an empty name or jid skips the update.
                    if (blIsRelationChange && !string.IsNullOrEmpty(newGroupName) && !string.IsNullOrEmpty(groupJid))
                    {
                        // Takes the first sub item keyed by the room jid; no match means nothing
                        // changes.
                        ChatListSubItem tagSubItem = thisChatItems.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == groupJid);
                        if (tagSubItem != null)
                        {
                            // Invoke blocks until the UI thread has applied the rename.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new Action(() => {
                                    tagSubItem.DisplayName = newGroupName;
                                }));
                            }
                            else
                            {
                                tagSubItem.DisplayName = newGroupName;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
    }

}
