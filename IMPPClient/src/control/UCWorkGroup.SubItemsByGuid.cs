/*
 * Finds the group entries in this list control that share a given OnlyGuid, searching the created,
 * joined, discussion and other-discussion sections, and declares several delegate types.
 * GetSubItemsByGuid runs GetSubItemsByTagItem once per section and joins the results into one
 * array. Nothing is changed during the search, so the caller decides what to do with each match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IMPP.ServiceBase;
using IMPP.UI.SkinControl;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using com.vision.smack.muc;
using com.vision.smack;
using IMPP.Client.control;
using IMPP.Common;
using IMPP.Model;
using IMPP.Util;
using System.Timers;
using IMPP.Client.MultiplayerAV.AVRoom;

namespace IMPP.Client.control
{
    public partial class UCWorkGroup : ChatListBox, com.vision.smack.muc.IMucInviteListener
    {
        /// <summary>
        /// 通过pOnlyGuid找到对应的群
        /// </summary
        /// <param name="pOnlyGuid"></param>
        /// <returns></returns>
        ChatListSubItem[] GetSubItemsByGuid(string pOnlyGuid)
        {
            // Matches are added in fixed section order: created, joined, discussion, then other
            // discussion. A guid found in two sections gives two entries, and no match gives an
            // empty array rather than null.
            List<ChatListSubItem> items = new List<ChatListSubItem>();
            items.AddRange(GetSubItemsByTagItem(myCreateChatListItem, pOnlyGuid));
            items.AddRange(GetSubItemsByTagItem(myJoinChatListItem, pOnlyGuid));
            items.AddRange(GetSubItemsByTagItem(discussChatListItem, pOnlyGuid));
            items.AddRange(GetSubItemsByTagItem(otherDiscussChatListItem, pOnlyGuid));
            return items.ToArray();
        }

        /// <summary>
        /// 通过pOnlyGuid找到对应的群
        /// </summary
        /// <param name="pOnlyGuid"></param>
        /// <returns></returns>
        List<ChatListSubItem> GetSubItemsByTagItem(ChatListItem item, string pOnlyGuid)
        {
            List<ChatListSubItem> items = new List<ChatListSubItem>();
            // A section field that is null is skipped, so a missing section adds nothing instead
            // of throwing.
            if (item != null)
            {
                for (int i = 0, l = item.SubItems.Count; i < l; i++)
                {
                    // String == is an ordinal, case-sensitive comparison. A null pOnlyGuid matches
                    // only sub-items whose OnlyGuid is also null.
                    if (pOnlyGuid == item.SubItems[i].OnlyGuid)
                    {
                        items.Add(item.SubItems[i]);
                    }
                }
            }
            return items;
        }
        private delegate void SetChatRoomOffLineDelegateHandler();


        public delegate void LoadMemberCompleteDelegate();

        private delegate void RevokedMeFromChatRoomDelegate(ChatRoom chatRoom, Jid jid);
        private delegate void ChatRoomRemovedHandler(ChatRoom chatRoom);
    }
}
