/*
 * Relays removals of recent contacts: callers report a removed user or chat room, and the matching
 * event is raised for its subscribers.
 */
using IMPP.Common;
using com.vision.smack.muc;

namespace IMPP.Client
{

  /// <summary>
    /// 最近联系人管理
    /// </summary>
    public class RecentManager
    {

      /// <summary>
      /// Raising is skipped when no handler is attached, so a call with no subscribers does
      /// nothing.
      /// </summary>
      public void UserRecentRemoved(UserInfo pUserInfo){
          if (OnUserRecentRemoved != null)
          {
              OnUserRecentRemoved(pUserInfo);
          }
      }

      public void ChatRoomRecentRemoved(ChatRoom pChatRoom){
          if (OnChatRoomRecentRemoved != null){
              OnChatRoomRecentRemoved(pChatRoom);
          }
      }
      

        /// <summary>
        /// 用户联系人移除通知事件
        /// </summary>
        public event UserRecentRemovedHandler OnUserRecentRemoved;

        /// <summary>
        /// 群组聊天联系人移除通知事件
        /// </summary>
        public event ChatRoomRecentRemovedHandler OnChatRoomRecentRemoved;
       
    }
}
