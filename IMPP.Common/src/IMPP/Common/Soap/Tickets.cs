namespace IMPP.Common.Soap
{
    /// <summary>
    /// 服务票据
    /// </summary>
    public static class Tickets
    {
        /// <summary>
        /// 当前的服务票据(ST)，随RequestSOAPHeader发送
        /// </summary>
        public static string Ticket { get; set; }

        /// <summary>
        /// 票据服务地址
        /// </summary>
        public static string TokenUrl { get; set; }

        /// <summary>
        /// 票据验证失败后重新获取票据的次数
        /// </summary>
        public static int StCount { get; set; }
    }
}
