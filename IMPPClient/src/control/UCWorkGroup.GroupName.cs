/*
 * Renames the list entries of a group chat room when an incoming message is a group-update notice
 * that carries a new name. It looks up the room's sub-items by the room's bare JID, matches the
 * message text against the notice regex, parses it as dynamic JSON and copies Body.newname into
 * each item's DisplayName. Any exception is swallowed, so a malformed message leaves the names as
 * they were.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client;
using com.vision.smack.muc;
using IMPP.UI.SkinControl;

namespace IMPP.Client.control
{
    public partial class UCWorkGroup : ChatListBox, IMucInviteListener
    {
        public void UpdateGroupName(com.vision.smack.Chat pChat, com.vision.smack.packet.XmppMessage pMessage)
        {
            try
            {
                if (pChat is com.vision.smack.muc.ChatRoom)
                {
                    com.vision.smack.muc.ChatRoom room = (com.vision.smack.muc.ChatRoom)pChat;
                    ChatListSubItem[] items = null;
                    try
                    {
                        // If this lookup throws, the lookup falls back to GetSubItemsByOnlyGuid
                        // with the same bare JID.
                        items = GetSubItemsByGuid(((com.vision.smack.muc.ChatRoom)pChat).ChatRoomJid.getBareJid());
                    }
                    catch (Exception) { items = base.GetSubItemsByOnlyGuid(((com.vision.smack.muc.ChatRoom)pChat).ChatRoomJid.getBareJid()); }
                    bool isOk = false;
                    string res = string.Empty;
                    if (pMessage != null && pMessage.body != null && !string.IsNullOrEmpty(pMessage.body.text))
                    {
                        isOk = Business.ChatManager.WorkGroup.Controls.UCNoticeInfo.RegexGroupNotice.IsMatch(pMessage.body.text);
                        if (isOk)
                        {
                            dynamic body = utils.JSON.DynamicParse(pMessage.body.text);
                            if (body != null && !string.IsNullOrEmpty(body.AppId) && body.AppId.StartsWith("group_update"))
                            {
                                // The roomjid field only has to be present here; the new name is
                                // used for this room's items either way.
                                if (body.Body != null && !string.IsNullOrEmpty(body.Body.roomjid) && !string.IsNullOrEmpty(body.Body.newname))
                                {
                                    res = (string)body.Body.newname;
                                }
                            }
                        }
                    }
                    // Both a regex match and a non-empty name are needed before any DisplayName
                    // changes.
                    if (isOk && !string.IsNullOrEmpty(res))
                    {
                        for (int i = 0; i < items.Length; i++)
                        {
                            items[i].DisplayName = res;
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
