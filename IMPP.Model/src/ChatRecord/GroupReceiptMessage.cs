namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 群组的回执消息
    /// </summary>
    public class GroupReceiptMessage
    {
        /// <summary>
        ///  消息ID
        /// </summary>
        public string MsgGuid { get; set; }
        /// <summary>
        /// 回执人的ID
        /// </summary>
        public string PersonID{ get; set; }
        /// <summary>
        /// 回执人的回复时间
        /// </summary>
        public string ReceiptTime { get; set; }
    }
}
