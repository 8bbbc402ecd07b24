/*
 * Saves and restores chat window positions and sizes, and the main window position, through
 * ConfigRecoverManager. It uses two lists: recover entries typed "P2PChat", "ChatRoom" or
 * "FromMain", and chat size entries. Entries are keyed by a chat's bare JID together with the
 * domain of the current connection's JID, so one file holds data for several servers. Each write
 * reads the whole list, changes it in memory and saves it back. Each restore checks the stored
 * top-left point against SystemParameters.WorkArea before applying it. Chat rooms whose Type is
 * "INSTANT" are never stored.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Config;
using IMPP.Client.Framework.Utils;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.muc;
using RalreRio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Utilities.Lib.Base;
using IMPP.Interface;
using IMPP.Client.Core.Plugins.Manager;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace IMPP.Client.Business.ChatManager
{
    /// <summary>
    /// 聊天窗口恢复管理器
    /// </summary>
    public class ChatRecoverManager
    {
        /// <summary>
        /// 控制每次开启主窗口
        /// </summary>
        public static bool Execute = true;

        /// <summary>
        /// 读取设置聊天窗口配置
        /// </summary>
        /// <returns>聊天窗口恢复列表</returns>
        public static List<ConfigRecover> ReadChatList()
        {
            // Callers in this class treat a null result as "no configuration yet".
            return ConfigRecoverManager.GetRecoverList();
        }

        /// <summary>
        /// 写聊天窗口配置
        /// </summary>
        /// <param name="chat">聊天对象</param>
        /// <param name="location">聊天窗口位置</param>
        /// <param name="mark">是否标记聊天窗口（解锁时不标记，锁屏时标记）</param>
        /// <returns>成功/失败</returns>
        public static bool WriteChatList(Chat chat, Point location, bool mark = true)
        {
            // Returns false for a null chat, or when SetChatList returns null (an instant room).
            // Otherwise it returns the save result. With mark true, an entry is added only if none
            // exists; with mark false, matching entries are removed.
            bool flag = false;
            if (chat == null)
            {
                return flag;
            }
            List<ConfigRecover> list = null;
            list = SetChatList(chat, location, mark);

            if (list == null)
            {
                return flag;
            }
            flag = ConfigRecoverManager.SaveRecoverList(list);

            return flag;
        }

        /// <summary>
        /// 改变聊天窗口信息
        /// </summary>
        public static void ChangChatListLocation()
        {
            // Refreshes stored locations from the open chat windows. It only updates entries that
            // already exist for the window's bare JID and the current domain, and never adds new
            // ones.
            string domain = string.Empty;
            domain = GetDomainName();

            List<ConfigRecover> list = ReadChatList();
            if (list == null)
            {
                return;
            }
            List<frmChatBase> chatList = UtilsForm.GetOpenChatList();
            if (chatList != null && chatList.Count > 0)
            {
                foreach (frmChatBase chatFrm in chatList)
                {
                    //若配置文件中有该聊天信息，则移动该位置
                    string id = string.Empty;
                    if (chatFrm.BaseChat is P2PChat)
                    {
                        id = ((P2PChat)chatFrm.BaseChat).OtherJid.getBareJid();
                    }
                    else if (chatFrm.BaseChat is ChatRoom)
                    {
                        id = ((ChatRoom)chatFrm.BaseChat).ChatRoomJid.getBareJid();
                    }
                    if (id == null || id == string.Empty)
                    {
                        continue;
                    }
                    // Only the first matching entry is updated; any later duplicates keep their
                    // old location.
                    if (list.Exists(p => p.chatId == id && p.domain == domain))
                    {
                        foreach (ConfigRecover item in list)
                        {
                            if (item.chatId == id && item.domain == domain)
                            {
                                item.location = chatFrm.Location;
                                break;
                            }
                        }
                    }
                }
                // Saved once after the loop, and only when at least one chat window is open.
                ConfigRecoverManager.SaveRecoverList(list);
            }
        }

        /// <summary>
        /// 写自己窗口信息
        /// </summary>
        /// <param name="location">位置</param>
        /// <param name="windowState">状态</param>
        /// <param name="windowSize">大小</param>
        public static void WriteFromMainLocation(Point location,FormWindowState windowState, Size windowSize)
        {
            // Only a Normal window state is recorded, so minimized or maximized placement never
            // overwrites the stored position.
            if (windowState != FormWindowState.Normal)
            {
                return;
            }

            string domain = string.Empty;
            domain = GetDomainName();

            List<ConfigRecover> list = null;
            list = ReadChatList();

            //若配置文件中不存在任何信息
            if (list == null)
            {
                // An empty list is saved here, then saved again below once the main-window entry
                // is added.
                list = new List<ConfigRecover>();
                ConfigRecoverManager.SaveRecoverList(list);
            }
            ConfigRecover configRecover = new ConfigRecover();
            //若配置文件中不存在自己窗口信息
            if (!list.Exists(p => p.type == "FromMain" && p.domain == domain))
            {
                configRecover.type = "FromMain";
                //纠正意外位置
                if (location.Y < 0)
                {
                    location.Y = 0;
                }
                configRecover.location = location;
                configRecover.domain = domain;
                list.Add(configRecover);
                ConfigRecoverManager.SaveRecoverList(list);
                return;
            }
            //若配置文件中存在状态
            foreach (ConfigRecover item in list)
            {
                if (item.type == "FromMain" && item.domain == domain)
                {
                    //纠正意外位置
                    if (location.Y < 0)
                    {
                        location.Y = 0;
                    }
                    item.location = location;
                    ConfigRecoverManager.SaveRecoverList(list);
                    return;
                }
            }
        }

        /// <summary>
        /// 读取自己窗口位置
        /// </summary>
        /// <returns>位置</returns>
        public static Point ReadFromMainLocation()
        {
            // Returns the stored main-window location, or (0,-1) when there is no entry, the point
            // lies outside the work area, or an exception occurs. Writes clamp Y to at least 0, so
            // a Y of -1 serves as the "nothing usable" signal. Example: with a 1920x1040 work
            // area, a stored (1950,100) returns (0,-1).
            try
            {
                string strDomain = string.Empty; //domain
                strDomain = GetDomainName();

                List<ConfigRecover> list = null;
                list = ReadChatList();

                if (list != null && list.Count > 0)
                {
                    foreach (ConfigRecover item in list)
                    {
                        if (item.type == "FromMain" && item.domain == strDomain)
                        {
                            //避免用户修改配置文件可能出现的意外情况，防止窗口弹出无法移动，使用新方法，强转一下
                            //考虑到分辨率变化的影响
                            return (item.location.X <= (int)(SystemParameters.WorkArea.Width) && item.location.X >= 0
                                && item.location.Y <= (int)(SystemParameters.WorkArea.Height) && item.location.Y >= 0) ?
                                item.location : new Point(0, -1);
                        }
                    }
                }

                return new Point(0, -1);
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
                return new Point(0, -1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return new Point(0, -1);
            }
        }

        /// <summary>
        /// 清楚保存的聊天信息
        /// </summary>
        public static void ClearSaveChatInfo()
        {
            //清除位置信息
            List<ConfigRecover> list = null;
            // Removes every recover entry for the current domain, including "FromMain", then the
            // size entries for that domain. If the recover list is null, an empty list is saved
            // and the size entries are left alone.
            list = ReadChatList();

            //若配置文件中不存在任何信息
            if (list == null)
            {
                list = new List<ConfigRecover>();
                ConfigRecoverManager.SaveRecoverList(list);
                return;
            }
            string domain = string.Empty;
            domain = GetDomainName();

            list.RemoveAll(p => p.domain == domain);
            ConfigRecoverManager.SaveRecoverList(list);
            ClearChatSizeInfo();
        }

        /// <summary>
        /// 恢复聊天窗口
        /// </summary>
        public static void RecoverPosition()
        {
            // The domain is read before the lock check, so a missing connection throws even when
            // the screen is locked.
            string domain = string.Empty; //domain
            domain = GetDomainName();

            //非锁屏状态进行恢复位置操作
            if (!IMPPManager.Instance.frmLockFlag)
            {
                List<ConfigRecover> list = null;
                list = ReadChatList();

                if (list != null && list.Count > 0)
                {
                    foreach (ConfigRecover item in list)
                    {
                        frmChatBase objChatWin = null;
                        if (item.type == "P2PChat" && item.domain == domain)
                        {
                            // Opens the stored chat. The saved location is applied only if a form
                            // comes back and the point lies within the work area; otherwise the
                            // form keeps its default position.
                            objChatWin = UtilsForm.ShowChatFrmAll(item.chatId, UtilsEnum.ChatType.P2PChat, null, "");
                        }
                        else if (item.type == "ChatRoom" && item.domain == domain)
                        {
                            objChatWin = UtilsForm.ShowChatFrmAll(item.chatId, UtilsEnum.ChatType.GroupChat, null, "");
                        }
                        if (objChatWin != null)
                        {
                            //避免用户修改配置文件可能出现的意外情况，防止窗口弹出无法移动，使用新方法，强转一下
                            //改变位置
                            if (item.location.X <= (int)(SystemParameters.WorkArea.Width) && item.location.X >= 0
                                && item.location.Y <= (int)(SystemParameters.WorkArea.Height) && item.location.Y >= 0)
                            {
                                objChatWin.Location = item.location;
                            }
                        }
                    }
                }
            }
            else
            {
                // When the lock flag is set, no windows are reopened and only this flag changes.
                ChatRecoverManager.Execute = false;
            }
        }

        /// <summary>
        /// 更新聊天窗口宽高信息
        /// </summary>
        /// <param name="chat">聊天对象</param>
        /// <param name="location">聊天窗口位置</param>
        /// <param name="size">聊天窗口宽高</param>
        /// <param name="isAddInfo">是否进行添加操作</param>
        public static void UpdateChatSizeInfo(Chat chat, Point location, Size size, bool isAddInfo = true)
        {
            // With isAddInfo true, the chat's size entry is added or replaced; with false, it is
            // removed. Nothing is saved for a null chat or an instant room.
            if (chat == null)
            {
                return;
            }
            List<ConfigChatSizeModel> list = SetChatSizeInfo(chat, location, size, isAddInfo);

            if (list == null)
            {
                return;
            }
            ConfigRecoverManager.SaveChatSizeList(list);
        }

        /// <summary>
        /// 设置聊天窗口宽高位置信息
        /// </summary>
        /// <param name="chatBase"></param>
        public static void SetChatSize(frmChatBase chatBase)
        {
            // Applies a stored position and size to a chat form. The lookup matches chatId alone
            // and takes the first such entry, whatever its domain.
            string strDomain = GetDomainName();

            List<ConfigChatSizeModel> chatSizeModelList = ConfigRecoverManager.GetChatSizeList();
            string chatId = string.Empty;

            if (chatSizeModelList == null || chatBase == null)
            {
                return;
            }
            if (chatBase.BaseChat is P2PChat)
            {
                chatId = ((P2PChat)chatBase.BaseChat).OtherJid.getBareJid();
            }
            else if (chatBase.BaseChat is ChatRoom)
            {
                // Instant rooms have no stored size, so the form keeps its defaults.
                if (((ChatRoom)chatBase.BaseChat).Type == "INSTANT")
                {
                    return;
                }
                chatId = ((ChatRoom)chatBase.BaseChat).ChatRoomJid.getBareJid();
            }
            else
            {
                return;
            }
            if (chatSizeModelList.Exists(p => p.chatId == chatId))
            {
                ConfigChatSizeModel chatSizeModel = chatSizeModelList.Find(p => p.chatId == chatId);

                //避免用户修改配置文件可能出现的意外情况，防止窗口弹出无法移动，使用新方法，强转一下
                //位置
                if (chatSizeModel.location.X <= (int)(SystemParameters.WorkArea.Width) && chatSizeModel.location.X >= 0
                    && chatSizeModel.location.Y <= (int)(SystemParameters.WorkArea.Height) && chatSizeModel.location.Y >= 0)
                {
                    chatBase.Location = chatSizeModel.location;
                }

                //大小
                if (chatSizeModel.size.Width <= (int)(SystemParameters.WorkArea.Width) 
                    && chatSizeModel.size.Height <= (int)(SystemParameters.WorkArea.Height)
                    && chatSizeModel.size.Width >= chatBase.MinimumSize.Width 
                    && chatSizeModel.size.Height >= chatBase.MinimumSize.Height)
                {
                    // A stored size of exactly the work-area width by height-1 is treated as
                    // maximized. Example: with a 1920x1040 work area, 1920x1039 maximizes the
                    // form, while 1920x1000 is set as the size.
                    if (chatSizeModel.size.Width == SystemParameters.WorkArea.Width 
                        && chatSizeModel.size.Height == SystemParameters.WorkArea.Height - 1)
                    {
                        chatBase.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        chatBase.Size = chatSizeModel.size;
                    }
                }
            }
        }

        /// <summary>
        /// 设置聊天窗口配置
        /// </summary>
        /// <param name="chat">聊天对象</param>
        /// <param name="location">聊天窗口位置</param>
        /// <returns>聊天窗口配置</returns>
        private static List<ConfigRecover> SetChatList(Chat chat, Point location, bool mark)
        {
            // Builds the entry for this chat and returns the modified list without saving it. It
            // returns null for an instant room, which tells WriteChatList to skip the save.
            string strDomain = string.Empty; //domain
            strDomain = GetDomainName();

            List<ConfigRecover> list = null;
            list = ReadChatList();

            //若配置文件中不存在任何信息
            if (list == null)
            {
                list = new List<ConfigRecover>();
            }
            ConfigRecover configRecover = new ConfigRecover();

            if (chat is P2PChat)
            {
                configRecover.chatId = ((P2PChat)chat).OtherJid.getBareJid(); //sender_id
                configRecover.type = "P2PChat";
                configRecover.domain = strDomain;
                configRecover.location = location; //位置信息
            }
            else if (chat is ChatRoom)
            {
                //排除及时讨论组
                if (((ChatRoom)chat).Type == "INSTANT")
                {
                    return null;
                }
                string roomId = ((ChatRoom)chat).ChatRoomJid.getBareJid();
                configRecover.chatId = roomId; //sender_id
                configRecover.type = "ChatRoom";
                configRecover.domain = strDomain;
                configRecover.location = location; //位置信息
            }
            if (mark)
            {
                // An existing entry keeps its old location; marking only adds a missing entry.
                if (!list.Exists(p => p.chatId == configRecover.chatId && p.domain == configRecover.domain))
                {
                    list.Add(configRecover);
                }
            }
            else
            {
                // Unmarking removes every entry with the same id and domain, not just the first.
                if (list.Exists(p => p.chatId == configRecover.chatId && p.domain == configRecover.domain))
                {
                    list.RemoveAll(p => p.chatId == configRecover.chatId && p.domain == configRecover.domain);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取DomainName
        /// </summary>
        /// <returns></returns>
        private static string GetDomainName()
        {
            string domain = string.Empty;

            // Every entry in this class is scoped by this value.
            domain = IMPPManager.Instance.Connection.Jid.Domain;
            return domain;
        }

        /// <summary>
        /// 清楚保存的聊天窗口宽高信息
        /// </summary>
        private static void ClearChatSizeInfo()
        {
            // If no size list exists, an empty one is saved so the file is initialized.
            List<ConfigChatSizeModel> list = ConfigRecoverManager.GetChatSizeList();

            //若配置文件中不存在任何信息
            if (list == null)
            {
                ConfigRecoverManager.SaveChatSizeList(new List<ConfigChatSizeModel>());
                return;
            }
            string strDomain = GetDomainName();

            list.RemoveAll(delegate(ConfigChatSizeModel p) { return p.domain == strDomain; });
            ConfigRecoverManager.SaveChatSizeList(list);
        }

        /// <summary>
        /// 设置聊天窗口宽高配置
        /// </summary>
        /// <param name="chat">聊天对象</param>
        /// <param name="location">聊天窗口位置</param>
        /// <returns>聊天窗口配置</returns>
        private static List<ConfigChatSizeModel> SetChatSizeInfo(Chat chat, Point location, Size size, bool isAddInfo)
        {
            // Returns the modified size list without saving it, or null for an instant room.
            string domain = GetDomainName();

            List<ConfigChatSizeModel> list = ConfigRecoverManager.GetChatSizeList();
            list = (list == null) ? new List<ConfigChatSizeModel>() : list;

            ConfigChatSizeModel configChatSize = new ConfigChatSizeModel();
            if (chat is P2PChat)
            {
                configChatSize.chatId = ((P2PChat)chat).OtherJid.getBareJid();
                configChatSize.type = "P2PChat";
                configChatSize.domain = domain;
                configChatSize.location = location; //位置信息
                configChatSize.size = size; //宽高信息
            }
            else if (chat is ChatRoom)
            {
                //排除及时讨论组
                if (((ChatRoom)chat).Type == "INSTANT")
                {
                    return null;
                }
                string roomId = ((ChatRoom)chat).ChatRoomJid.getBareJid();
                configChatSize.chatId = roomId;
                configChatSize.type = "ChatRoom";
                configChatSize.domain = domain;
                configChatSize.location = location; //位置信息
                configChatSize.size = size; //宽高信息
            }
            if (isAddInfo)
            {
                if (!list.Exists(p => p.chatId == configChatSize.chatId && p.domain == configChatSize.domain))
                {
                    list.Add(configChatSize);
                }
                else//存在则更新大小
                {
                    // Replaces the entry by removing the first match and appending the new one, so
                    // an updated chat moves to the end of the list.
                    ConfigChatSizeModel currChatSizeModel = list.Find(p => p.chatId == configChatSize.chatId && p.domain == configChatSize.domain);
                    list.Remove(currChatSizeModel);

                    list.Add(configChatSize);
                }
            }
            else
            {
                if (list.Exists(p => p.chatId == configChatSize.chatId && p.domain == configChatSize.domain))
                {
                    // Removal deletes all entries matching the id and domain.
                    list.RemoveAll(p => p.chatId == configChatSize.chatId && p.domain == configChatSize.domain);
                }
            }
            return list;
        }
    }
}
