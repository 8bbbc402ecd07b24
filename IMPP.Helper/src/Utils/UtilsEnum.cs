namespace IMPP.Helper.Utils
{
    public class UtilsEnum
	{
		/// <summary>
		/// 聊天类型。
		/// </summary>
		/// <remarks>
		/// The client names the same three kinds in several ways: a single chat (Lixin, P2PChat, ...),
		/// a work group (ReservedChatRoom, GroupChat, ...) and a discussion group (RegularChatRoom,
		/// DISCUSSION, TempGroupChat, ...). Each name shares the value of its kind.
		/// </remarks>
		public enum ChatType
		{
			Chat = 0,
			ChatRoom = 1,
			ChatDiscuss = 2,

			Lixin = Chat,
			chat = Chat,
			Single = Chat,
			SingleChat = Chat,
			ChatSingle = Chat,
			kSingleChat = Chat,
			AloneChat = Chat,
			P2PChat = Chat,
			P2P = Chat,
			Person = Chat,
			Friend = Chat,
			// the assistant's default when the page names no type ("ChatRoom" and "ChatDiscuss" are the others)
			Work = Chat,
			个人会话 = Chat,

			ReservedChatRoom = ChatRoom,
			chatroom = ChatRoom,
			GroupChat = ChatRoom,
			ChatGroup = ChatRoom,
			Group = ChatRoom,
			Room = ChatRoom,
			RoomChat = ChatRoom,
			IMPPChatRoom = ChatRoom,
			工作组会话 = ChatRoom,

			RegularChatRoom = ChatDiscuss,
			DISCUSSION = ChatDiscuss,
			Discuss = ChatDiscuss,
			IMPPDiscuss = ChatDiscuss,
			TempChat = ChatDiscuss,
			TempGroupChat = ChatDiscuss,
			讨论组会话 = ChatDiscuss
		}
	}
}
