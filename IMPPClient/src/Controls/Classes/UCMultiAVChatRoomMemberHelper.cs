/*
 * Keeps an in-memory cache of member list items for each room, keyed by room id. Each room's list
 * has its own ReaderWriterLockSlim, held in a second dictionary under the same key. AddItem,
 * FindItem and GetRoomAllItem create both the list and the lock for a room they have not seen.
 * RemoveItem and the count helpers return early for such a room instead. Lookups take the room's
 * read lock and additions and removals take its write lock. OnLineMemeberString turns two counts
 * into a "成员(online/total)" label, and both counts leave out items whose OnlyGuid starts with
 * "reserved".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IMPP.UI.SkinControl;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.Business;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Utilities.Lib.Base.NLog;



namespace IMPP.Client.Controls.Classes
{
    /// <summary>
    /// Carries a checkbox state together with the tree node it belongs to. Both values are fixed in
    /// the constructor and exposed read-only.
    /// </summary>
    internal class CheckBoxStateChangedEventArgs : EventArgs
    {
        private CheckBoxState _State;
        public CheckBoxState State
        {
            get
            {
                return _State;
            }
        }

        private TreeNode _Node;
        public TreeNode Node
        {
            get
            {
                return _Node;
            }
        }

        public CheckBoxStateChangedEventArgs(CheckBoxState state, TreeNode node)
        {
            _State = state;
            _Node = node;
        }
    }

    internal static class UCMultiAVChatRoomMemberHelper
    {
        //多人房间成员
        public static Dictionary<string, List<ChatListSubItem>> RoomMemberCacheList = new Dictionary<string, List<ChatListSubItem>>();
        public static Dictionary<string, ReaderWriterLockSlim> RoomReaderWriterLock = new Dictionary<string, ReaderWriterLockSlim>();

        /// <summary>
        /// Adds the item to the room's list unless an item with the same OnlyGuid is already there.
        /// The duplicate check runs under the read lock and the add runs under a separate write
        /// lock.
        /// </summary>
        public static void AddItem(string roomid, ChatListSubItem item)
        {
            if (!RoomMemberCacheList.ContainsKey(roomid))
            {
                RoomMemberCacheList[roomid] = new List<ChatListSubItem>();
            }

            if (!RoomReaderWriterLock.ContainsKey(roomid))
            {
                RoomReaderWriterLock[roomid] = new ReaderWriterLockSlim();
            }


            try
            {
                // A timeout of -1 makes TryEnterReadLock wait with no time limit.
                RoomReaderWriterLock[roomid].TryEnterReadLock(-1);
                if (RoomMemberCacheList[roomid].Exists(n => n.OnlyGuid == item.OnlyGuid))
                {
                    return;
                }
            }
            finally
            {
                RoomReaderWriterLock[roomid].ExitReadLock();
            }

            // The write lock is taken only after the read lock has been released.
            // ReaderWriterLockSlim with its default recursion policy throws if a thread holding
            // the read lock tries to enter write mode.
            try
            {
                RoomReaderWriterLock[roomid].TryEnterWriteLock(-1);
                RoomMemberCacheList[roomid].Add(item);
            }
            finally
            {
                RoomReaderWriterLock[roomid].ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes the item through List.Remove, which matches by the type's equality rather than
        /// by OnlyGuid. A room with no list or no lock is left untouched, and any exception is
        /// logged rather than rethrown.
        /// </summary>
        public static void RemoveItem(string roomid, ChatListSubItem item)
        {
            if (!RoomMemberCacheList.ContainsKey(roomid))
            {
                return;
            }

            if (!RoomReaderWriterLock.ContainsKey(roomid))
            {
                return;
            }


            try
            {
                RoomReaderWriterLock[roomid].TryEnterWriteLock(-1);
                RoomMemberCacheList[roomid].Remove(item);

            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            finally
            {
                RoomReaderWriterLock[roomid].ExitWriteLock();
            }
        }

        /// <summary>
        /// Example: a room holds 5 items, one whose OnlyGuid starts with "reserved" and one
        /// offline. The result is "成员(3/4)". An unknown room gives "成员(0/0)".
        /// </summary>
        public static string OnLineMemeberString(string roomid)
        {
            return "成员" + "(" + GetOnLineNumber(roomid) + "/" + GetAllNumber(roomid) + ")";
        }

        private static int GetOnLineNumber(string roomid)
        {
            if (!RoomMemberCacheList.ContainsKey(roomid))
            {
                return 0;
            }

            try
            {
                RoomReaderWriterLock[roomid].TryEnterReadLock(-1);
                // Counts items that are not OffLine and whose OnlyGuid does not begin with
                // "reserved".
                return RoomMemberCacheList[roomid].Count(n => n.Status != ChatListSubItem.UserStatus.OffLine && !n.OnlyGuid.StartsWith("RESERVED".ToLower()));
            }
            finally
            {
                RoomReaderWriterLock[roomid].ExitReadLock();
            }
        }

        private static int GetAllNumber(string roomid)
        {
            if (!RoomMemberCacheList.ContainsKey(roomid))
            {
                return 0;
            }

            try
            {
                // If the filtered count throws, the method falls back to the raw count, which
                // includes reserved items.
                return RoomMemberCacheList[roomid].Count(c => !c.OnlyGuid.StartsWith("RESERVED".ToLower()));
            }
            catch (Exception)
            {
                return RoomMemberCacheList[roomid].Count;
            }
        }

        /// <summary>
        /// Returns the first item with the given OnlyGuid, or null if there is none. An unknown
        /// room gets an empty list and a lock registered, so later calls find both.
        /// </summary>
        public static ChatListSubItem FindItem(string roomid, string guid)
        {
            if (!RoomMemberCacheList.ContainsKey(roomid))
            {
                RoomMemberCacheList[roomid] = new List<ChatListSubItem>();
            }

            if (!RoomReaderWriterLock.ContainsKey(roomid))
            {
                RoomReaderWriterLock[roomid] = new ReaderWriterLockSlim();
            }

            try
            {
                RoomReaderWriterLock[roomid].TryEnterReadLock(-1);
                return RoomMemberCacheList[roomid].FirstOrDefault(n => n.OnlyGuid == guid);
            }
            finally
            {
                RoomReaderWriterLock[roomid].ExitReadLock();
            }
        }

        /// <summary>
        /// Loops over a snapshot array of the room dictionary and skips null lists. Each room that
        /// contains a matching item maps to its first match, and rooms with no match are absent
        /// from the result.
        /// </summary>
        public static Dictionary<string, ChatListSubItem> FindItemAll(string guid)
        {
            var findItems = new Dictionary<string, ChatListSubItem>();
            foreach (var kv in RoomMemberCacheList.ToArray())
            {
                if(kv.Value == null)
                    continue;

                try
                {
                    // Assumes the lock dictionary has an entry for every key in the member
                    // dictionary. The methods that create a list also create its lock.
                    RoomReaderWriterLock[kv.Key].TryEnterReadLock(-1);
                    ChatListSubItem findItem = kv.Value.FirstOrDefault(n => n.OnlyGuid == guid);
                    if (findItem != null)
                    {
                        findItems.Add(kv.Key, findItem);
                    }
                }
                finally
                {
                    RoomReaderWriterLock[kv.Key].ExitReadLock();
                }
            }

            return findItems;
        }

        /// <summary>
        /// Returns a new list copied under the read lock, so the caller can iterate it without
        /// holding the lock. The items inside are the same objects that are in the cache.
        /// </summary>
        public static List<ChatListSubItem> GetRoomAllItem(string roomid)
        {
            if (!RoomMemberCacheList.ContainsKey(roomid))
            {
                RoomMemberCacheList[roomid] = new List<ChatListSubItem>();
            }

            if (!RoomReaderWriterLock.ContainsKey(roomid))
            {
                RoomReaderWriterLock[roomid] = new ReaderWriterLockSlim();
            }

            try
            {
                RoomReaderWriterLock[roomid].TryEnterReadLock(-1);
                return RoomMemberCacheList[roomid].ToList();
            }
            finally
            {
                RoomReaderWriterLock[roomid].ExitReadLock();
            }
        }
    }
}
