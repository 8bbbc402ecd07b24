/*
 * Builds the right-click menus for group chat rooms, for one member in a room's member list, and
 * for child groups, each as a new SkinContextMenuStrip with square item corners. Which items
 * appear depends on the menu kind, the room's Type string, the caller's roomType string,
 * file-transfer authority, the items each plugin contributes, and the current user's affiliation
 * as found in the room's Occupants under a bare JID. Items are only constructed and added here;
 * their actions run when an item is clicked. Every item that depends on a member being chatable
 * requires the chatAble field to be exactly "1".
 */
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Controls.ContextMenu.UserItem;
using IMPP.Client.Core.Plugins.Manager;

using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using static IMPP.UI.SkinControl.ChatListSubItem;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.vision.smack.muc;
using com.vision.smack;
using IMPP.Common;
using System.Collections;
using IMPP.Client.control.ContextMenu.UserItem;
using IMPP.Client.control.ContextMenu.ChatRoomItem;
using IMPP.Client.Business.VirtualGroup;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.MultiplayerAV.AVRoom;
namespace IMPP.Client.control.ContextMenu
{
    public class ChatRoomContextMenuFactory
    {
        public enum ContextMenuType
        {
            Reserved,
            /// <summary>
            /// Disccuss has no case in BuildContextMenu, so asking for it returns an empty strip.
            /// </summary>
            Disccuss,
            Recent,
            Recent_Reserved_Removed
        }

        /// <summary>
        /// pType selects the layout, and roomType is the caller's own classification (WORK, DISCUSS
        /// and VALIDATION are tested). roomType is checked separately from pChatRoom.Type (RESERVED
        /// and INSTANT are tested).
        /// </summary>
        public static ContextMenuStrip BuildContextMenu(ContextMenuType pType, ChatRoom pChatRoom, string roomType)
        {

            SkinContextMenuStrip _menuStrip = new SkinContextMenuStrip();
            _menuStrip.ItemRadiusStyle = RoundStyle.None;
            List<IMPlugin> plugins = null;
            // The current user's occupant record is looked up by bare JID. A null result hides the
            // owner/admin rename item and, in Reserved, the remove item.
            Occupant occupant = (Occupant)pChatRoom.Occupants[IMPPManager.Instance.Connection.Jid.getBareJid()];
            switch (pType)
            {
                case ContextMenuType.Reserved:
                    // 发送群消息
                    _menuStrip.Items.Add(new ChatRoomSendMessageItem(pChatRoom));
                    // 发送文件
                    if (UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer))
                    {
                        _menuStrip.Items.Add(new ChatRoomSendFileItem(pChatRoom));
                    }

                    // 插件里面加入的菜单
                    plugins = PluginManager.GetInstance().GetPluginList();
                    // Each plugin may contribute group items, and a null list is skipped.
                    // SetChatRoom binds each item to this room before it is added, so the item's
                    // action targets the room that was right-clicked.
                    for (int i = 0; i < plugins.Count; i++)
                    {
                        ArrayList menus = plugins[i].GroupContextMenu;
                        if (menus != null)
                        {
                            for (int j = 0; j < menus.Count; j++)
                            {
                                IMPP.Client.Core.Plugins.Manager.GroupContextMenuItem menu = (IMPP.Client.Core.Plugins.Manager.GroupContextMenuItem)menus[j];
                                menu.SetChatRoom(pChatRoom);
                                _menuStrip.Items.Add(menu);
                            }
                        }
                    }

                    _menuStrip.Items.Add(new ToolStripSeparator());

                    // Renaming a reserved work room is offered only to owners and admins; both
                    // branches add the same item. Example: roomType WORK, Type RESERVED and
                    // affiliation member add nothing here, and because Type is not INSTANT the
                    // else branch adds nothing either.
                    if (occupant != null && roomType == "WORK" && pChatRoom.Type == "RESERVED")
                    {
                        Occupant occ = (Occupant)pChatRoom.Occupants[occupant.Jid];
                        if ("owner" == occupant.Affiliation)
                        {
                            _menuStrip.Items.Add(new ChatRoomRename(pChatRoom));
                        }
                        else if ("admin" == occupant.Affiliation)
                        {
                            _menuStrip.Items.Add(new ChatRoomRename(pChatRoom));
                        }
                    }
                    else if (pChatRoom.Type == "INSTANT")
                    {
                        // Reached for an INSTANT room whenever the occupant/WORK/RESERVED test
                        // fails, whatever the user's affiliation.
                        _menuStrip.Items.Add(new DiscussChatRoomRename(pChatRoom));
                    }
                    _menuStrip.Items.Add(new ChatRoomMessageRecordItem(pChatRoom));
                    // Leaving is offered only when the user is an occupant. The item type follows
                    // the room Type, and any Type other than RESERVED gets the discussion remove
                    // item.
                    if (occupant != null)

                    {
                        if (pChatRoom.Type == "RESERVED")
                        {
                            _menuStrip.Items.Add(new ChatRoomRemoveItem(pChatRoom));
                        }
                        else
                        {
                            _menuStrip.Items.Add(new DiscussChatRoomRemoveItem(pChatRoom));
                        }
                    }
                    break;
                case ContextMenuType.Recent:
                    // For a VALIDATION roomType everything in this block is skipped, leaving only
                    // the recent-remove item added below.
                    if (roomType != "VALIDATION")
                    {
                        // 发送群消息
                        _menuStrip.Items.Add(new ChatRoomSendMessageItem(pChatRoom));
                        // 发送文件
                        if (UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer))
                        {
                            _menuStrip.Items.Add(new ChatRoomSendFileItem(pChatRoom));
                        }

                        // 插件里面加入的菜单
                        plugins = PluginManager.GetInstance().GetPluginList();
                        for (int i = 0; i < plugins.Count; i++)
                        {
                            ArrayList menus = plugins[i].GroupContextMenu;
                            if (menus == null)
                            {
                                continue;
                            }
                            for (int j = 0; j < menus.Count; j++)
                            {
                                IMPP.Client.Core.Plugins.Manager.GroupContextMenuItem menu = (IMPP.Client.Core.Plugins.Manager.GroupContextMenuItem)menus[j];
                                menu.SetChatRoom(pChatRoom);
                                _menuStrip.Items.Add(menu);
                            }
                        }

                        _menuStrip.Items.Add(new ToolStripSeparator());

                        // Unlike Reserved, rename here depends on roomType alone, not
                        // pChatRoom.Type. WORK needs owner or admin, DISCUSS needs nothing, and
                        // any other roomType gets no rename.
                        if (occupant != null && roomType == "WORK")
                        {
                            Occupant occ = (Occupant)pChatRoom.Occupants[occupant.Jid];
                            if ("owner" == occupant.Affiliation || "admin" == occupant.Affiliation)
                            {
                                _menuStrip.Items.Add(new ChatRoomRename(pChatRoom));
                            }
                        }
                        else if (roomType == "DISCUSS")
                        {
                            _menuStrip.Items.Add(new DiscussChatRoomRename(pChatRoom));
                        }


                        _menuStrip.Items.Add(new ChatRoomMessageRecordItem(pChatRoom));
                    }

                    // Added to every Recent menu, so a VALIDATION room gets a one-item menu.
                    _menuStrip.Items.Add(new ChatRoomRecentRemoveItem(pChatRoom));
                    break;
                case ContextMenuType.Recent_Reserved_Removed:
                    // Only history and removal from the recent list, with no occupant or authority
                    // checks.
                    _menuStrip.Items.Add(new ChatRoomMessageRecordItem(pChatRoom));
                    _menuStrip.Items.Add(new ChatRoomRecentRemoveItem(pChatRoom));
                    break;
            }
            return _menuStrip;
        }

        /// <summary>
        /// isMultiAVStatus asks for a banned-speak item, which appears only when the current user
        /// is the compere of the joined multiplayer audio-video room.
        /// </summary>
        public static ContextMenuStrip BuildChatRoomMemberContextMenu(ChatRoom pChatRoom, UserInfo pUserInfo,bool isMultiAVStatus = false)
        {
            SkinContextMenuStrip _menuStrip = new SkinContextMenuStrip();
            _menuStrip.ItemRadiusStyle = RoundStyle.None;
            if (pChatRoom!=null && !pChatRoom.IsInterconnectGroup)
            {//互联群 屏蔽以下功能
                // Send, file and plugin items, and the separator after them, all require chatAble
                // "1"; a member that is not chatable gets none of them.
                if (pUserInfo.chatAble == "1") { _menuStrip.Items.Add(new UserSendMessageItem(pUserInfo)); }
                if (UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer) && pUserInfo.chatAble == "1")
                {
                    _menuStrip.Items.Add(new UserSendFileItem(pUserInfo));
                }
                if (pUserInfo.chatAble == "1")
                {
                    // SetUserInfo binds each plugin item to this member before it is added; a
                    // plugin with a null list is skipped.
                    List<IMPlugin> plugins = PluginManager.GetInstance().GetPluginList();
                    for (int i = 0; i < plugins.Count; i++)
                    {
                        ArrayList menus = plugins[i].UserContextMenu;
                        if (menus == null)
                        {
                            continue;
                        }
                        for (int j = 0; j < menus.Count; j++)
                        {
                            IMPP.Client.Core.Plugins.Manager.UserContextMenuItem menu = (IMPP.Client.Core.Plugins.Manager.UserContextMenuItem)menus[j];
                            menu.SetUserInfo(pUserInfo);
                            _menuStrip.Items.Add(menu);
                        }
                    }
                }
                if (pUserInfo.chatAble == "1")
                {
                    _menuStrip.Items.Add(new ToolStripSeparator());
                }
            }
            // ChatRoomAtOther is added for every member, with no chatAble or room-kind check.
            _menuStrip.Items.Add(new IMPP.Client.Controls.ContextMenu.UserItem.ChatRoomAtOther(pUserInfo, pChatRoom));
            // Remarks need three things: a roster entry for the member, a member other than the
            // current user, and chatAble "1".
            if (RosterRemarksManager.GetRosterByJid(pUserInfo.Jid) != null && pUserInfo.Jid != IMPPManager.Instance.UserInfo.Jid
                && pUserInfo.chatAble == "1") { _menuStrip.Items.Add(new RosterRemarksItem(pUserInfo)); }
            _menuStrip.Items.Add(new UserDetailItem(pUserInfo));
            _menuStrip.Items.Add(new UserMessageRecordItem(pUserInfo));
            if (pUserInfo.Jid != IMPPManager.Instance.UserInfo.Jid && pUserInfo.chatAble == "1")
            {
                _menuStrip.Items.Add(new UserAdd2GroupItem(pUserInfo));
            }
            // Reserved rooms offer management items only for a chatable member other than the
            // current user. The check compares the connection's bare JID with pUserInfo.Jid as
            // stored.
            if ("RESERVED" == pChatRoom.Type && pUserInfo.chatAble == "1")
            {
                if (IMPPManager.Instance.Connection.Jid.getBareJid() != pUserInfo.Jid)
                {
                    Occupant mn = (Occupant)pChatRoom.Occupants[IMPPManager.Instance.Connection.Jid.getBareJid()];
                    // The member's JID is reduced to bare form before the lookup, matching the
                    // bare-JID key used for the current user above.
                    Occupant occupant = (Occupant)pChatRoom.Occupants[new Jid(pUserInfo.Jid).getBareJid()];
                    ChatRoomMemberRemoveItem memberRemove = new ChatRoomMemberRemoveItem(pChatRoom, pUserInfo);
                    // If the current user has no occupant entry, no management items appear.
                    if (mn != null)
                    {
                        // Owners toggle admin status: an admin member gets the demote item, and
                        // anyone else gets the promote item. An owner can then also remove the
                        // member.
                        if ("owner" == mn.Affiliation)
                        {
                            if ("admin" == occupant.Affiliation)
                            {
                                _menuStrip.Items.Add(new ChatRoomMemberAdminMinusItem(pChatRoom, pUserInfo));
                            }
                            else
                            {
                                _menuStrip.Items.Add(new ChatRoomMemberAdminPlusItem(pChatRoom, pUserInfo));
                            }
                            _menuStrip.Items.Add(memberRemove);
                        }
                        else if ("admin" == mn.Affiliation)
                        {
                            // Admins may remove only plain members. For an owner or admin target
                            // the remove item is disabled and is not added to the strip.
                            if ("owner" == occupant.Affiliation || "admin" == occupant.Affiliation)
                            {
                                memberRemove.Enabled = false;
                            }
                            else
                            {
                                _menuStrip.Items.Add(memberRemove);
                            }
                        }
                    }
                }
            }
            else
            {
                // Any room that is not RESERVED, or any member not chatable, comes here; only a
                // room owner may remove members, and never another owner. If either occupant entry
                // is missing, no remove item is added.
                Occupant mn = (Occupant)pChatRoom.Occupants[IMPPManager.Instance.Connection.Jid.getBareJid()];
                Occupant occupant = (Occupant)pChatRoom.Occupants[new Jid(pUserInfo.Jid).getBareJid()];
                IMPP.Client.control.ContextMenu.UserItem.DiscussRoomMemberRemoveItem memberRemove = new IMPP.Client.control.ContextMenu.UserItem.DiscussRoomMemberRemoveItem(pChatRoom, pUserInfo);
                if (mn != null && occupant != null && "owner" == mn.Affiliation)
                {
                    if ("owner" == occupant.Affiliation)
                    {
                        memberRemove.Enabled = false;
                    }
                    else
                    {
                        _menuStrip.Items.Add(memberRemove);
                    }
                }
            }
            if (isMultiAVStatus)
            {
                // The room currently joined for audio-video is found by JoinRoomID. The
                // banned-speak item is added only if the current user's JID equals that room's
                // CompereJID.
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (room != null && room.CompereJID == IMPPManager.Instance.UserInfo.Jid)
                {
                    MultiAVBannedSpeakItem _bananSpeak = new MultiAVBannedSpeakItem(room);
                    _menuStrip.Items.Add(_bananSpeak);
                }
            }
            return _menuStrip;
        }

        /// <summary>
        /// The plain overload builds a single remove item with no permission check.
        /// </summary>
        public static ContextMenuStrip BuildChildGroupContextMenu(ChatRoom parent, ChatRoom child)
        {
            SkinContextMenuStrip _menuStrip = new SkinContextMenuStrip();
            _menuStrip.ItemRadiusStyle = RoundStyle.None;

            ChildGroupRemoveItem item = new ChildGroupRemoveItem(parent, child);
            _menuStrip.Items.Add(item);

            return _menuStrip;
        }
        /// <summary>
        /// A type of True adds the speech-authority and access items, False adds only access, and
        /// any other value adds neither. A remove item is then added at most once, if the current
        /// user is owner or admin in the parent or, failing that, in the child.
        /// </summary>
        public static ContextMenuStrip BuildChildGroupContextMenu(ChatRoom parent, ChatRoom child, UserHasGroupAuth type)
        {
            SkinContextMenuStrip _menuStrip = new SkinContextMenuStrip();
            _menuStrip.ItemRadiusStyle = RoundStyle.None;

            bool hasGroupAuth = type == UserHasGroupAuth.True;
            if (hasGroupAuth)
            {
                ChildGroupSpeechAuthItem chatroomItem = new ChildGroupSpeechAuthItem(parent, child);
                _menuStrip.Items.Add(chatroomItem);

                ChildGroupAccess access = new ChildGroupAccess(child);
                _menuStrip.Items.Add(access);
            }
            else if (type == UserHasGroupAuth.False)
            {
                ChildGroupAccess access = new ChildGroupAccess(child);
                _menuStrip.Items.Add(access);
            }

            bool hasRemoveAuth = false;
            // The parent is checked first. The scan stops at the occupant whose Jid equals the
            // current bare JID, and that occupant's affiliation decides.
            if (parent.Occupants.ContainsKey(IMPPManager.Instance.Connection.Jid.getBareJid()))
            {
                bool auth = false;
                foreach (Occupant occupant in parent.Occupants.Values)
                {
                    if (occupant.Jid == IMPPManager.Instance.Connection.Jid.getBareJid())
                    {
                        auth = occupant.Affiliation == "owner" || occupant.Affiliation == "admin";
                        break;
                    }
                }
                if (auth)
                {
                    hasRemoveAuth = true;
                    ChildGroupRemoveItem item = new ChildGroupRemoveItem(parent, child);
                    _menuStrip.Items.Add(item);
                }
            }

            // The child check runs when the parent granted no right, including when the user is in
            // the parent only as a member. Example: member in parent and admin in child adds the
            // remove item here; member in both adds none.
            if (!hasRemoveAuth)
            {
                bool auth = false;
                foreach (Occupant occupant in child.Occupants.Values)
                {
                    if (occupant.Jid == IMPPManager.Instance.Connection.Jid.getBareJid())
                    {
                        auth = occupant.Affiliation == "owner" || occupant.Affiliation == "admin";
                        break;
                    }
                }

                if (auth)
                {
                    ChildGroupRemoveItem item = new ChildGroupRemoveItem(parent, child);
                    _menuStrip.Items.Add(item);
                }
            }

            return _menuStrip;
        }
    }
}
