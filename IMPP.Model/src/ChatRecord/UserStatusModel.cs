namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 用户状态
    /// </summary>
    public class UserStatusModel
    {
        /// <summary>
        /// 人员Jid
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 用户状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 个性签名
        /// </summary>
        public string Information { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 回复状态
        /// </summary>
        public int StatusAnswer { get; set; }
    }
}
