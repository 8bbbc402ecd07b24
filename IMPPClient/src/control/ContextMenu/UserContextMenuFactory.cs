/*
 * Builds the right-click menu for a user shown in the roster, the organization tree, the recent
 * list or a chat room's member list. Common items come first, gated on chatAble being exactly "1"
 * and on file-transfer authority. Items for the menu kind follow, and last, when a reserved chat
 * room is passed, come the owner and admin management items, decided by affiliations in the room's
 * Occupants under bare JIDs. A user whose Id equals the configured CustomerCN value gets no
 * remarks, group or contact-removal items.
 */
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Controls.ContextMenu.UserItem;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Common;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.control.ContextMenu.UserItem;
namespace IMPP.Client.control.ContextMenu
{
    public class UserContextMenuFactory
    {
        public enum ContextMenuType
        {
            Roster,
            Orgnigation,
            ChatRoom_Member,
            Recent,
        }

        public static ContextMenuStrip BuildContextMenu(ContextMenuType pType, UserInfo pUserInfo, ChatRoom _chatroom = null)
        {
            SkinContextMenuStrip _menuStrip = new SkinContextMenuStrip();
            _menuStrip.ItemRadiusStyle = RoundStyle.None;
            // isCustomer stays false when no base config is loaded.
            bool isCustomer = false;

            if (Config.BaseConfig != null && pUserInfo != null && pUserInfo.Id == Config.BaseConfig.CustomerCN())
            {
                isCustomer = true;
            }

            if (pUserInfo.chatAble == "1") { _menuStrip.Items.Add(new UserSendMessageItem(pUserInfo));}
            if (UserAuthorityManager.HasAuthority(AuthorityName.FileTransfer)&& pUserInfo.chatAble == "1")
            {
                _menuStrip.Items.Add(new UserSendFileItem(pUserInfo));
            }
            if (pUserInfo.chatAble == "1")
            {
                List<IMPlugin> plugins = PluginManager.GetInstance().GetPluginList();
                for (int i = 0; i < plugins.Count; i++)
                {
                    ArrayList menus = plugins[i].UserContextMenu;
                    if (menus != null)
                    {
                        for (int j = 0; j < menus.Count; j++)
                        {
                            IMPP.Client.Core.Plugins.Manager.UserContextMenuItem menu = (IMPP.Client.Core.Plugins.Manager.UserContextMenuItem)menus[j];
                            menu.SetUserInfo(pUserInfo);
                            _menuStrip.Items.Add(menu);
                        }
                    }
                }
            }
            if (pUserInfo.chatAble == "1")
            {
                _menuStrip.Items.Add(new ToolStripSeparator());
            }
            // ChatRoomAtOther appears only when a room is passed, unlike the member menu in
            // ChatRoomContextMenuFactory, which always adds it.
            if (_chatroom != null)
            {
                _menuStrip.Items.Add(new IMPP.Client.Controls.ContextMenu.UserItem.ChatRoomAtOther(pUserInfo, _chatroom));
            }
            if (!isCustomer && pUserInfo.Jid != IMPPManager.Instance.UserInfo.Jid && RosterRemarksManager.GetRosterByJid(pUserInfo.Jid) != null
                && pUserInfo.chatAble == "1") { _menuStrip.Items.Add(new RosterRemarksItem(pUserInfo)); }
            _menuStrip.Items.Add(new UserDetailItem(pUserInfo) { });
            _menuStrip.Items.Add(new UserMessageRecordItem(pUserInfo) { });
            // Items for the menu kind. The whole block is skipped when chatAble is not "1", and
            // ChatRoom_Member has no case, so it adds nothing here.
            if (pUserInfo.chatAble == "1")
            { 
                switch (pType)
                {
                    case ContextMenuType.Roster:
                        // A non-customer roster entry gets a separator, User2GroupItem and
                        // UserRemoveItem.
                        if (!isCustomer)
                        {
                            _menuStrip.Items.Add(new ToolStripSeparator());
                            _menuStrip.Items.Add(new UserItem.User2GroupItem(pUserInfo));
                            _menuStrip.Items.Add(new UserItem.UserRemoveItem(pUserInfo));
                        }
                        break;
                    case ContextMenuType.Orgnigation:
                        // The organization tree offers UserAdd2GroupItem only for someone other
                        // than the current user and the customer.
                        if (!isCustomer && pUserInfo.Jid != IMPPManager.Instance.UserInfo.Jid)
                        {
                            _menuStrip.Items.Add(new ToolStripSeparator());
                            _menuStrip.Items.Add(new UserItem.UserAdd2GroupItem(pUserInfo));
                        }
                        break;
                    // Recent always gets its separator and recent-remove item, even for the
                    // customer or the current user; only add-to-group is withheld from them.
                    case ContextMenuType.Recent:
                        _menuStrip.Items.Add(new ToolStripSeparator());
                        if (!isCustomer && pUserInfo.Jid != IMPPManager.Instance.UserInfo.Jid) {
                            _menuStrip.Items.Add(new UserItem.UserAdd2GroupItem(pUserInfo));
                        }
                        _menuStrip.Items.Add(new UserItem.UserRecentRemoveItem(pUserInfo));
                        break;
                }
            }
            // 聊天窗口群成员列表操作
            if (_chatroom != null && "RESERVED" == _chatroom.Type && pUserInfo.chatAble == "1")
            {
                // These follow the same rules as the chat-room member menu: owners promote or
                // demote and remove, admins remove only plain members, and nothing is offered for
                // the current user.
                if (IMPPManager.Instance.Connection.Jid.getBareJid() != pUserInfo.Jid)
                {
                    // Both occupants are looked up by bare JID, the key form Occupants uses for
                    // the current user.
                    Occupant mn = (Occupant)_chatroom.Occupants[IMPPManager.Instance.Connection.Jid.getBareJid()];
                    Occupant occupant = (Occupant)_chatroom.Occupants[new Jid(pUserInfo.Jid).getBareJid()];
                    ChatRoomMemberRemoveItem memberRemove = new ChatRoomMemberRemoveItem(_chatroom, pUserInfo);
                    if ("owner" == mn.Affiliation)
                    {
                        if ("admin" == occupant.Affiliation)
                        {
                            _menuStrip.Items.Add(new ChatRoomMemberAdminMinusItem(_chatroom, pUserInfo));
                        }
                        else
                        {
                            _menuStrip.Items.Add(new ChatRoomMemberAdminPlusItem(_chatroom, pUserInfo));
                        }
                        _menuStrip.Items.Add(memberRemove);
                    }
                    else if ("admin" == mn.Affiliation)
                    {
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

            return _menuStrip;
        }
    }
}
