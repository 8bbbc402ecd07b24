/*
 * Keeps per-workgroup extended settings (name, description, portrait, member limit, join method,
 * interconnect flag and the current user's own options) in step with the multi-user-chat web
 * service, the local database, the main window's lists and a local config file. A lazily created
 * shared instance loads room info by bare JID, converts it with ConvertOldType, and applies it
 * through SaveGroupExtendInfo. SaveGroupExtendInfo first calls SaveMucInfoDTO for room-level data,
 * then SaveMucByUserInfo for each per-user option. After loading, LoadExtendCompleted is raised
 * per room, and SaveLocalConfig writes the extend info of every "RESERVED" room, which
 * ReadLocalConfig later puts back onto rooms already known to the chat manager.
 */
using IMPP.Client.control;
using IMPP.Client.Framework.Config;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Utilities.Lib.Base.NLog;
using System.Windows.Forms;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;

namespace IMPP.Client.Business.WorkGroupManage
{
    public class WorkGroupExtendManager
    {
        /// <summary>
        /// Shared instance handed out by GetInstance; it stays null until the first call.
        /// </summary>
        private static WorkGroupExtendManager _instance;
        /// <summary>
        /// Raised with the room whenever its extend data has been applied; the load methods and
        /// SaveMucInfoDTO each raise it, so a room whose info was saved during a load is reported
        /// twice.
        /// </summary>
        public event LoadExtendCompleteDelegate LoadExtendCompleted;
        #region 单一模式实例化
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call;
        /// there is no lock around the null check.
        /// </summary>
        public static WorkGroupExtendManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new WorkGroupExtendManager();
            }
            return _instance;
        }
        #endregion

        #region 加载工作组扩展信息
        /// <summary>
        ///  加载工作组扩展信息
        /// </summary>
        /// <param name="chatRoomList"></param>
        public void LoadWorkGroupExtendInfos(List<com.vision.smack.muc.ChatRoom> chatRoomList)
        {
            // Iterates a copy of the list, so changes to the caller's list during the long loop do
            // not disturb the enumeration.
            var list = new com.vision.smack.muc.ChatRoom[chatRoomList.Count];
            chatRoomList.CopyTo(list);
            foreach (var chatRoom in list)
            {
                try
                {
                    // Both service queries are keyed by the room's bare JID, and the member query
                    // also takes the current user's bare JID, so the options returned are this
                    // user's own settings for the room.
                    var roomJid = chatRoom.ChatRoomJid.getBareJid();

                    var mundto = ServiceManager.MUCWService.queryMucInforByJID(roomJid);

                    var dto = GetInstance().ConvertOldType(mundto);

                    // Pauses 100 ms between the two service calls for every room, so N rooms add
                    // at least N × 100 ms to the load.
                    Thread.Sleep(100);
                    var users = ServiceManager.MUCWService.queryMemberOptByMUCJID(roomJid,
                        IMPPManager.Instance.Connection.Jid.getBareJid());

                    // Nothing is applied unless both the room info and the member options came
                    // back, but the room is still marked ready and announced either way.
                    if (dto != null && users != null)
                    {
                        // Passes updateLocal false so the config file is written once, after the
                        // loop, rather than once per room.
                        SaveGroupExtendInfo(chatRoom, dto, users, false);
                    }
                    chatRoom.ExtendReady = true;
                    if (LoadExtendCompleted != null)
                    {
                        LoadExtendCompleted(chatRoom);
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and the loop moves on to the next room; that room is
                    // neither marked ready nor announced.
                    Loger.Error("LoadWorkGroupExtendInfos", ex);
                }
            }
            // Runs even if every room failed, rewriting the local file from the rooms currently
            // held by the chat manager.
            SaveLocalConfig();
        }

        /// <summary>
        /// Single-room version of the loop above, without the pause; it returns the same room
        /// object it was given, whether or not loading succeeded.
        /// </summary>
        public com.vision.smack.muc.ChatRoom LoadWorkGroupExtendInfo(com.vision.smack.muc.ChatRoom chatRoom)
        {
            try
            {
                var roomJid = chatRoom.ChatRoomJid.getBareJid();
                      
                var mundto = ServiceManager.MUCWService.queryMucInforByJID(roomJid);

                var dto = GetInstance().ConvertOldType(mundto);

                var users = ServiceManager.MUCWService.queryMemberOptByMUCJID(roomJid,
                        IMPPManager.Instance.Connection.Jid.getBareJid());

                if (dto != null && users != null)
                {
                    SaveGroupExtendInfo(chatRoom, dto, users, false);
                }
                chatRoom.ExtendReady = true;
                if (LoadExtendCompleted != null)
                {
                    LoadExtendCompleted(chatRoom);
                }
            }
            catch (Exception ex)
            {
                // A service-ticket validation failure is recognised only by this text in the
                // exception message; it bumps the shared attempt counter and asks for a fresh
                // ticket from Tickets.TokenUrl.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        // The user is told to log in again only once the attempt count exceeds
                        // ServiceTicket.CASRequestCount(); this check runs whether or not fetching
                        // the new ticket threw.
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                }
                // Every failure is logged, including ticket failures that were handled above.
                Loger.Error(ex);
            }
            return chatRoom;
        }

        /// <summary>
        /// Refreshes only the room-level info of a room the chat manager already holds; an unknown
        /// JID does nothing and raises no event.
        /// </summary>
        public void LoadSingleWorkGroupExtendInfo(string chatRoomJid)
        {
            com.vision.smack.muc.ChatRoom chat = (com.vision.smack.muc.ChatRoom)IMPPManager.Instance.MucManager.GetChat(chatRoomJid);
            if (chat != null)
            {
                try
                {
                    var roomJid = chat.ChatRoomJid.getBareJid();
                    var mundto = ServiceManager.MUCWService.queryMucInforByJID(roomJid);
                    var dto = GetInstance().ConvertOldType(mundto);
                    if (dto != null)
                    {
                        // An empty member-options array leaves the user's own settings untouched,
                        // and updateLocal true writes the config file at once.
                        SaveGroupExtendInfo(chat, dto, new OfMemberExpansion[0], true);
                    }
                    if (LoadExtendCompleted != null)
                    {
                        LoadExtendCompleted(chat);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("票据验证失败"))
                    {
                        Tickets.StCount++;
                        try
                        {
                            GetTicket.GetSt(Tickets.TokenUrl);
                            if (Tickets.StCount > ServiceTicket.CASRequestCount())
                                MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                        catch
                        {
                            if (Tickets.StCount > ServiceTicket.CASRequestCount())
                                MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    Loger.Error("LoadSingleWorkGroupExtendInfo", ex);
                }
            }
        }

        /// <summary>
        /// 保存群组扩展属性
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="dto"></param>
        public void SaveGroupExtendInfo(com.vision.smack.muc.ChatRoom chatRoom, MucInfoDTO dto, OfMemberExpansion[] extends, bool updateLocal)
        {
            // Room-level data is applied first because it sets RoomJid and other fields on
            // chatRoom.Extend, which the per-user loop then writes into.
            SaveMucInfoDTO(chatRoom, dto);

            var extendInfo = chatRoom.Extend;

            for (int i = 0; i < extends.Length; i++)
            {
                // Null entries in the array are skipped.
                if (extends[i] != null)
                    SaveMucByUserInfo(extendInfo, extends[i].type, extends[i].expansion);
            }

            if (updateLocal)
                SaveLocalConfig();
        }

        /// <summary>
        /// 保存群组扩展属性
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="dto"></param>
        public void SaveGroupExtendInfo(com.vision.smack.muc.ChatRoom chatRoom, MucInfoDTO dto, MemberExpansionDTO memberDTO,
            bool updateLocal)
        {
            SaveMucInfoDTO(chatRoom, dto);

            var extendInfo = chatRoom.Extend;
            if (memberDTO != null && memberDTO.meList != null)
            {
                for (int i = 0; i < memberDTO.meList.Length; i++)
                {
                    MemberExpansionVO expansion = memberDTO.meList[i];
                    if (expansion == null) continue;

                    SaveMucByUserInfo(extendInfo, expansion.type, expansion.expansion);
                }
            }

            if (updateLocal)
                SaveLocalConfig();
        }
        /// <summary>
        /// Only rooms whose Type is "RESERVED" are persisted, so extend data of any other room type
        /// never reaches the local file.
        /// </summary>
        public void SaveLocalConfig()
        {
            var extendList = new List<com.vision.smack.muc.ChatRoomExtendInfo>();
            foreach (com.vision.smack.muc.ChatRoom chat in IMPPManager.Instance.MucManager.JidChats.Values)
            {
                if (chat.Type == "RESERVED")
                {
                    extendList.Add(chat.Extend);
                }
            }
            ConfigGroupManager.SaveLocalGroup(extendList);
        }
        /// <summary>
        /// Applies stored extend info only to entries whose RoomJid the chat manager already has;
        /// other stored entries are ignored, and a null read leaves everything as it is.
        /// </summary>
        public void ReadLocalConfig()
        {
            var configExtends = ConfigGroupManager.ReadLocalConfig();
            if (configExtends == null) return;

            var limit = IMPPManager.Instance.MucManager.DefaultMemberLimit;
            foreach (var item in configExtends)
            {
                if (IMPPManager.Instance.MucManager.JidChats.Contains(item.RoomJid))
                {
                    // Fetches the existing room as a "RESERVED" chat and replaces its whole Extend
                    // object with the stored one.
                    var chat = (com.vision.smack.muc.ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.RoomJid, null, "RESERVED");
                    chat.Extend = item;
                    if (chat.Extend != null)
                    {
                        // A stored member limit is passed through GetValidGrouplimit, so a value
                        // from the file is not used as is.
                        chat.Extend.MemberLimit = IMPPManager.Instance.MucManager.GetValidGrouplimit(chat.Extend.MemberLimit);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the web-service room info field by field into MucInfoDTO; a null input gives
        /// null, which the callers treat as "nothing to save".
        /// </summary>
        public MucInfoDTO ConvertOldType(MucInforDTO mucInforDTO)
        {
            if (mucInforDTO != null)
            {
                MucInfoDTO dto = new MucInfoDTO();
                dto.creationdate = mucInforDTO.creationdate;
                dto.description = mucInforDTO.description;
                dto.membership = mucInforDTO.membership;
                dto.membershipSpecified = mucInforDTO.membershipSpecified;
                dto.mucexpansion = mucInforDTO.mucexpansion;
                dto.name = mucInforDTO.name;
                dto.naturalname = mucInforDTO.naturalname;

                dto.roomid = mucInforDTO.roomid;
                dto.orgid = mucInforDTO.orgid;
                dto.roomidSpecified = mucInforDTO.roomidSpecified;

                dto.chatAble = mucInforDTO.chatAble;
                // Each administrator becomes a two-element object array in the order {adminJid,
                // adminType}, so readers of dto.administrator must index by position.
                MucAdminDTO[] dtos = mucInforDTO.administrator;
                List<object[]> admins = new List<object[]>();
                for (int i = 0; i < dtos.Length; i++)
                {
                    object[] adminInfo = { dtos[i].adminJid, dtos[i].adminType };
                    admins.Add(adminInfo);
                }

                dto.administrator = admins.ToArray();

                return dto;
            }
            return null;
        }

        /// <summary>
        /// Renames the group in both local database tables first, then changes the display name of
        /// the matching entry in the work group list and in the recent chat list.
        /// </summary>
        private void UpdateLocalGroupName(string groupJid, string newName, string oldName)
        {
            try
            {
                IMPPDAL.Instance.UpdateGroupName(groupJid, newName);
                IMPPDAL.Instance.UpdateGroupNameRecent(groupJid, newName);
                var frmMain = IMPPManager.Instance.frmMain;
                ChatListBox group = frmMain.ucPnlWorkGroup1.ucWorkGroup1;

                var item = this.GetSubItemsByJid(group, groupJid);
                if (item != null)
                {
                    item.DisplayName = newName;
                }

                group = frmMain.ucRecentChat1;
                item = this.GetSubItemsByJid(group, groupJid);
                if (item != null)
                {
                    item.DisplayName = newName;
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("UpdateLocalGroupName", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("UpdateLocalGroupName", ex);
            }
        }

        /// <summary>
        /// Scans every sub-item of every item and returns the first match, or null. A sub-item
        /// whose Tag is a ChatRoom matches on that room's bare JID; any other sub-item matches on
        /// OnlyGuid.
        /// </summary>
        public ChatListSubItem GetSubItemsByJid(ChatListBox group, string jid)
        {
            int itemCount = group.Items.Count;
            for (int i = 0; i < itemCount; i++)
            {
                int subItemCount = group.Items[i].SubItems.Count;
                for (int j = 0; j < subItemCount; j++)
                {
                    // Example: a recent-chat entry tagged with a room whose bare JID equals jid is
                    // returned here even if its OnlyGuid differs.
                    if (group.Items[i].SubItems[j].Tag is com.vision.smack.muc.ChatRoom)
                    {
                        com.vision.smack.muc.ChatRoom _chatroom = group.Items[i].SubItems[j].Tag as com.vision.smack.muc.ChatRoom;
                        if (_chatroom != null && _chatroom.ChatRoomJid.getBareJid() == jid)
                            return group.Items[i].SubItems[j];
                    }
                    else if (group.Items[i].SubItems[j] != null && group.Items[i].SubItems[j] is ChatListSubItem)
                    {
                        ChatListSubItem subItem = group.Items[i].SubItems[j];
                        if (subItem != null && subItem.OnlyGuid == jid)
                        {
                            return group.Items[i].SubItems[j];
                        }
                    }
                }
            }
            return null;
        }

        private void SaveMucByUserInfo(com.vision.smack.muc.ChatRoomExtendInfo extendInfo, string typeStr, string expansion)
        {
            ExtendType type;
            // The type name is matched case-insensitively; a string that matches no ExtendType is
            // dropped, unlike in SaveMucInfoDTO, where such strings are kept in Extends.
            if (Enum.TryParse(typeStr, true, out type))
            {
                switch (type)
                {
                    case ExtendType.MSGINFO:
                        int t = 0;
                        // A numeric value is cast straight to GroupMessagePrompt; any non-numeric
                        // value falls back to MassageRemindAndShowDetail.
                        if (int.TryParse(expansion, out t))
                        {
                            extendInfo.MessagePromptSet = (com.vision.smack.muc.GroupMessagePrompt)t;
                        }
                        else
                            extendInfo.MessagePromptSet = com.vision.smack.muc.GroupMessagePrompt.MassageRemindAndShowDetail;
                        break;
                    case ExtendType.AUTOMATICRECEIVEDOCUMENTINFO:
                        bool ar = false;
                        // bool.TryParse accepts only "true" or "false" in any case; anything else,
                        // such as "1", leaves the flag false. The same holds for the two cases
                        // below.
                        bool.TryParse(expansion, out ar);
                        extendInfo.AutoDownloadSet = ar;
                        break;
                    case ExtendType.STOPDOCUMENTINFO:
                        bool sdoi = false;
                        bool.TryParse(expansion, out sdoi);
                        extendInfo.StopDocInfoSet = sdoi;
                        break;
                    case ExtendType.PERSONNELCHANGES:
                        bool ip = false;
                        bool.TryParse(expansion, out ip);
                        extendInfo.PersonnelChangesSet = ip;
                        break;
                    default:
                        // Any other known type is kept in the Extends dictionary under the type
                        // string exactly as received.
                        extendInfo.Extends[typeStr] = expansion;
                        break;
                }
            }
        }

        private void SaveMucInfoDTO(com.vision.smack.muc.ChatRoom chatRoom, MucInfoDTO dto)
        {
            // A blank room name is replaced with a fixed placeholder, and this changes the
            // caller's dto as well.
            if (string.IsNullOrWhiteSpace(dto.naturalname))
                dto.naturalname = "（未命名工作组）";
            var extendInfo = chatRoom.Extend;
            extendInfo.RoomJid = chatRoom.ChatRoomJid.getBareJid();
            // A missing roomid is stored as 0.
            extendInfo.RoomID = dto.roomid.HasValue ? dto.roomid.Value : 0;

            extendInfo.CreationDate = dto.creationdate;

            // The member limit is reset to the default before the expansions are read, so a limit
            // from an earlier load does not survive unless MEMBERLIMIT is sent again.
            extendInfo.MemberLimit = IMPPManager.Instance.MucManager.DefaultMemberLimit;

            // The local database and list entries are renamed before chatRoom.Name is overwritten,
            // so the comparison sees the old name.
            if (chatRoom.Name != dto.naturalname)
            {
                UpdateLocalGroupName(extendInfo.RoomJid, dto.naturalname, chatRoom.Name);
            }
            chatRoom.Name = dto.naturalname;



            chatRoom.description = dto.description;

            #region 扩展属性

            if (dto.mucexpansion != null)
            {
                for (int i = 0; i < dto.mucexpansion.Length; i++)
                {
                    ExtendType type;
                    if (Enum.TryParse(dto.mucexpansion[i].type, true, out type))
                    {
                        switch (type)
                        {
                            case ExtendType.IMAGE:
                                extendInfo.Portrait = dto.mucexpansion[i].expansion;
                                break;
                            case ExtendType.JOININFO:
                                int t1 = 0;
                                // An unparseable join method leaves t1 at 0, which is then cast to
                                // GroupAddingMethod.
                                int.TryParse(dto.mucexpansion[i].expansion, out t1);
                                extendInfo.AddingMethodSet = (com.vision.smack.muc.GroupAddingMethod)t1;
                                break;
                            case ExtendType.MEMBERLIMIT:
                                var defaultLimit = IMPPManager.Instance.MucManager.DefaultMemberLimit;
                                var limit = 0;
                                int.TryParse(dto.mucexpansion[i].expansion, out limit);
                                // Zero or an unparseable value uses the default; for example, "0"
                                // or "abc" both become DefaultMemberLimit, while "50" becomes 50.
                                extendInfo.MemberLimit = limit == 0 ? defaultLimit : limit;
                                break;
                            case ExtendType.TWODIMENPIC:
                                extendInfo.TwoDimenPic = dto.mucexpansion[i].expansion;
                                break;
                            case ExtendType.INTERCONN:
                                extendInfo.Extends[dto.mucexpansion[i].type] = dto.mucexpansion[i].expansion;
                                break;
                            // Other recognised types sent at room level are ignored here; they are
                            // handled per user in SaveMucByUserInfo.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Type strings that match no ExtendType are kept in Extends under their
                        // raw name.
                        extendInfo.Extends[dto.mucexpansion[i].type] = dto.mucexpansion[i].expansion;
                    }
                }
            }

            // Marks the room ready and raises the event before the interconnect flag below has
            // been applied.
            chatRoom.ExtendReady = true;

            if (LoadExtendCompleted != null)
            {
                LoadExtendCompleted(chatRoom);
            }

            #endregion

            var isInterconnect = false;
            if (extendInfo != null && extendInfo.Extends != null && extendInfo.Extends.ContainsKey(ExtendType.INTERCONN.ToString()))
            {
                // The value must equal lower-case "true" exactly, so "True" counts as not
                // interconnected. Extends is never cleared here, so an INTERCONN value from an
                // earlier load is still read.
                isInterconnect = extendInfo.Extends[ExtendType.INTERCONN.ToString()] == Boolean.TrueString.ToLower();
                if (IMPPManager.Instance != null
                    && IMPPManager.Instance.frmMain != null
                    && IMPPManager.Instance.frmMain.ucPnlWorkGroup1 != null)
                {
                    var ucWorkGroup = IMPPManager.Instance.frmMain.ucPnlWorkGroup1.GetUCWorkGroup();
                    if (ucWorkGroup != null)
                    {
                        // Only the first list entry whose OnlyGuid is the room's bare JID is
                        // updated, in the work group list and in the recent chat list.
                        var Items = ucWorkGroup.GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
                        if (Items != null && Items.Length > 0)
                        {
                            Items[0].IsInterconnect = isInterconnect;
                        }
                    }

                    var recentChat = IMPPManager.Instance.frmMain.ucRecentChat1;
                    if (recentChat != null)
                    {
                        var Items = recentChat.GetSubItemsByOnlyGuid(chatRoom.ChatRoomJid.getBareJid());
                        if (Items != null && Items.Length > 0)
                        {
                            Items[0].IsInterconnect = isInterconnect;
                        }
                    }
                }
            }

            // The room flag only ever goes from false to true here; a later false value clears the
            // list entries' flag but not the room's.
            if (!chatRoom.IsInterconnectGroup)
            {
                chatRoom.IsInterconnectGroup = isInterconnect;
            }
        }
        #endregion

        #region 工作组扩展属性转成UserInfo对象
        /// <summary>
        ///  创建userInfo对象
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <returns></returns>
        public UserInfo CreateUserInfo(com.vision.smack.muc.ChatRoom chatRoom)
        {
            var user = new UserInfo();
            user.Id = chatRoom.ChatRoomJid.Name;
            user.Jid = chatRoom.ChatRoomJid.getBareJid();
            user.Name = chatRoom.Name;

            var mundto = new EmployeeExpansionDTO();
            mundto.property = UserInfoExpansionType.Image.ToString();
            mundto.expansionAttr = chatRoom.Extend.Portrait;

            user.EmpExArray = new EmployeeExpansionDTO[] { mundto };

            return user;
        }
        #endregion
                
        /// <summary>
        /// Signature of LoadExtendCompleted handlers; they receive the room whose extend data was
        /// just applied.
        /// </summary>
        public delegate void LoadExtendCompleteDelegate(com.vision.smack.muc.ChatRoom chatRoom);
    }
}
