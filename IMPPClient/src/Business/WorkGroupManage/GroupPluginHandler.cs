/*
 * Keeps a room's enabled plugin list as a comma-separated string of plugin IDs under the
 * EXT_COMPONENTS key, in two stores: the MucInfoDTO expansion array and the room's local
 * Extend.Extends dictionary. GetPluginAppItems reads the DTO to build a checkable item for every
 * installed plugin, GetGroupPluginMenuList reads only the local dictionary and returns the enabled
 * plugins, and SavePluginState writes one value to both stores. Keys are matched
 * case-insensitively through ToUpper, and a lazily created, stateless singleton serves all
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack.muc;
using IMPP.Client.control;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Common;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 工作群插件管理
    /// </summary>
    public class GroupPluginHandler
    {
        public const string Key = "EXT_COMPONENTS";
        private static GroupPluginHandler _instance;
        public static GroupPluginHandler GetInstance()
        {
            return _instance ?? (_instance = new GroupPluginHandler());
        }

        /// <summary>
        /// 构造群插件AppItem列表
        /// </summary>
        /// <param name="room">群组</param>
        /// <param name="groupInfo">群信息</param>
        /// <returns>插件AppItem列表</returns>
        public List<AppItem> GetPluginAppItems(ChatRoom room, MucInfoDTO groupInfo)
        {
            List<string> pluginIDs;
            if (groupInfo != null)
            {
                // The first expansion whose upper-cased type equals Key decides. With no DTO or no
                // such entry, no item is checked.
                OfMucRoomExpansion expansionItem = groupInfo.mucexpansion.FirstOrDefault(n => n.type.ToUpper() == Key);
                if (expansionItem == null)
                {
                    pluginIDs = new List<string>();
                }
                else
                {
                    // Example: "p1,p2" yields IDs p1 and p2. IDs are not trimmed and are matched
                    // exactly, so spaces around commas remain part of an ID.
                    pluginIDs = expansionItem.expansion.Split(new[] {','}).ToList();
                }
            }
            else
            {
                pluginIDs = new List<string>();
            }

            List<AppItem> items = new List<AppItem>();
            List<IMPlugin> plugins = PluginManager.GetInstance().GetPluginList();
            // With no installed plugins the result is empty, whatever is stored.
            if (plugins == null || plugins.Count == 0) return items;
            foreach (IMPlugin impl in plugins)
            {
                // Every installed plugin becomes an item; IsChecked marks the stored IDs, and
                // GroupCaption comes from the plugin group info, or is empty.
                AppItem item = new AppItem
                {
                    AppImg = impl.ImageLarge,
                    Caption = impl.Name,
                    GroupCaption = GetGroup(impl.PluginID),
                    IsChecked = pluginIDs.Contains(impl.PluginID),
                    PluginID = impl.PluginID,
                    Tag = impl
                };
                items.Add(item);
            }
            return items;
        }

        public List<IMPlugin> GetGroupPluginMenuList(ChatRoom room)
        {
            List<IMPlugin> items = new List<IMPlugin>();
            try
            {
                // The first dictionary key that matches Key case-insensitively decides. Plugins
                // come back in PluginManager's order, not the stored order, and any exception is
                // logged and yields an empty list.
                if (room.Extend == null || room.Extend.Extends == null) return items;
                foreach (KeyValuePair<string, string> extend in room.Extend.Extends)
                {
                    if (extend.Key.ToUpper() == Key)
                    {
                        List<IMPlugin> plugins = PluginManager.GetInstance().GetPluginList();
                        if (plugins == null || plugins.Count == 0) return items;
                        List<string> temp = extend.Value.Split(',').ToList();
                        return plugins.Where(n => temp.Contains(n.PluginID)).ToList();
                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return items;
            }
        }
        private string GetGroup(string pluginID)
        {
            // Returns the appType of the first group info whose appMark equals the plugin ID,
            // otherwise an empty string.
            AppInfoDTO groupInfo = PluginManager.GetInstance().PluginGroupInfo.FirstOrDefault(n=>n.appMark == pluginID);
            if(groupInfo !=null)
            {
                return groupInfo.appType;
            }
            return string.Empty;
        }

        public bool SavePluginState(ChatRoom room, MucInfoDTO groupInfo, List<AppItem> items)
        {
            // Returns false without touching either store when the room has no local extension
            // dictionary.
            if (room.Extend == null || room.Extend.Extends == null) return false;
            // The guard is needed because Aggregate without a seed throws on an empty sequence. A
            // null or empty list stores an empty string, which leaves every plugin unchecked;
            // items p1 and p2 store "p1,p2".
            string value = items == null || items.Count == 0 ? string.Empty : items.Select(n => n.PluginID).Aggregate((a, b) => a + "," + b);
            OfMucRoomExpansion expansionItem = groupInfo.mucexpansion.FirstOrDefault(n => n.type.ToUpper() == Key);
            if (expansionItem == null)
            {
                expansionItem = new OfMucRoomExpansion
                    {
                        expansion = value,
                        id = Guid.NewGuid().ToString(),
                        name = room.ChatRoomJid.getBareJid(),
                        type = Key
                    };
                // A new entry gets a fresh GUID id and the room's bare JID as its name, and the
                // array is replaced with a copy that has the entry appended.
                var buffer = groupInfo.mucexpansion.ToList();
                buffer.Add(expansionItem);
                groupInfo.mucexpansion = buffer.ToArray();
            }
            else
            {
                expansionItem.expansion = value;
            }
            // The existing key spelling, upper- or lower-case, is reused; otherwise the upper-case
            // key is added, so a lower-case key does not end up with a second copy.
            if (room.Extend.Extends.ContainsKey(Key))
            {
                room.Extend.Extends[Key] = value;
            }
            else if (room.Extend.Extends.ContainsKey(Key.ToLower()))
            {
                room.Extend.Extends[Key.ToLower()] = value;
            }
            else
            {
                room.Extend.Extends[Key] = value;
            }
            return true;
        }
    }
}
