using System.Collections.Generic;

namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// 正在焚毁的消息ID集合
    /// </summary>
    public static class BurningMessage
    {
        /// <summary>
        /// 正在销毁中的消息
        /// </summary>
        public static List<string> BurningMessageIDList = new List<string>();
    }
}
