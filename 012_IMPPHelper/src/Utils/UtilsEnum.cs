namespace IMPP.Helper.Utils
{
    public class UtilsEnum
	{
		/// <summary>
		/// 聊天类型。
		/// </summary>
		public enum ChatType
		{
			Chat = 0,
			ChatRoom = 1,
			ChatDiscuss = 2
		}
	}
}
