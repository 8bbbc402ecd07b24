namespace IMPP.Client.Business.MessageAlert
{
    /*
     * 消息单元
     */ 
    public class MessageInfo
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public string MessageID { set; get; }

        /// <summary>
        /// 消息主题
        /// </summary>
        public string Content { set; get; }
    }
}
