/*
 * Reads and writes a room's nickname display mode, stored as text under the NICK_SHOW_TYPE key in
 * the MucInfoDTO expansion array and in the room's local Extend.Extends dictionary. GetDisplayType
 * prefers the DTO when one is given and otherwise falls back to the local dictionary, while
 * SaveDisPlayType writes the enum's integer value to both stores. A lazily created, stateless
 * singleton serves all callers.
 */
using System;
using System.Linq;
using com.vision.smack.muc;
using IMPP.Client.control;
using IMPP.Common;

namespace IMPP.Client.Business.WorkGroupManage
{
    public class GroupRoleDisplayHandler
    {
        private static GroupRoleDisplayHandler _instance;

        /// <summary>
        /// Compared case-insensitively against expansion types and dictionary keys.
        /// </summary>
        public const string Key = "NICK_SHOW_TYPE";

        public static GroupRoleDisplayHandler GetInstance()
        {
            return _instance ?? (_instance = new GroupRoleDisplayHandler());
        }

        /// <summary>
        /// "0" maps to NoneDisplay, "1" to OnlyName and anything else to WithRole. Defaults differ
        /// by path: a DTO without the entry, or a local dictionary without the key, gives
        /// NoneDisplay, while no DTO and no dictionary gives WithRole.
        /// </summary>
        public GroupDisplayType GetDisplayType(ChatRoom room, MucInfoDTO groupInfo)
        {
            if (groupInfo != null)
            {
                OfMucRoomExpansion expansionItem = groupInfo.mucexpansion.FirstOrDefault(n => n.type.ToUpper() == Key);
                if (expansionItem == null)
                {
                    return GroupDisplayType.NoneDisplay;
                }
                if (expansionItem.expansion == "0")
                {
                    return GroupDisplayType.NoneDisplay;
                }
                else if (expansionItem.expansion == "1")
                {
                    return GroupDisplayType.OnlyName;
                }
                else
                {
                    return GroupDisplayType.WithRole;
                }
            }

            // Reached only when no DTO was passed.
            if (room.Extend == null || room.Extend.Extends == null)
            {
                return GroupDisplayType.WithRole;
            }

            foreach (var extend in room.Extend.Extends)
            {
                if (extend.Key.ToUpper() == Key)
                {
                    return extend.Value == "0"
                               ? GroupDisplayType.NoneDisplay
                               : extend.Value == "1"
                                     ? GroupDisplayType.OnlyName
                                     : GroupDisplayType.WithRole;
                }
            }
            return GroupDisplayType.NoneDisplay;
        }

        /// <summary>
        /// Stores the enum's numeric value as text; reading it back maps "0" and "1" as above and
        /// treats any other number as WithRole.
        /// </summary>
        public bool SaveDisPlayType(ChatRoom room, MucInfoDTO groupInfo, GroupDisplayType type)
        {
            // Returns false before touching the DTO when the room has no local extension
            // dictionary.
            if (room.Extend == null || room.Extend.Extends == null)
                return false;
            OfMucRoomExpansion expansionItem = groupInfo.mucexpansion.FirstOrDefault(n => n.type.ToUpper() == Key);
            if (expansionItem == null)
            {
                expansionItem = new OfMucRoomExpansion
                {
                    expansion = ((int)type).ToString(),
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
                expansionItem.expansion = ((int)type).ToString();
            }
            // The existing key spelling, upper- or lower-case, is reused; otherwise the upper-case
            // key is added.
            if (room.Extend.Extends.ContainsKey(Key))
            {
                room.Extend.Extends[Key] = ((int)type).ToString();
            }
            else if (room.Extend.Extends.ContainsKey(Key.ToLower()))
            {
                room.Extend.Extends[Key.ToLower()] = ((int)type).ToString();
            }
            else
            {
                room.Extend.Extends[Key] = ((int)type).ToString();
            }
            return true;
          
        }


    }
}
