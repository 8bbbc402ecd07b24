namespace IMPP.Client.Business.QuickMarkLogin
{
    /// <summary>
    /// QID，二维码唯一ID
    /// </summary>
    public class QuickMarkQIDJson
    {
        /// <summary>
        /// Reply that carries the QR code's unique ID; successful is a string, "1" or "0", not a
        /// boolean.
        /// </summary>
        public string extMap { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errCode { get; set; }
        /// <summary>
        /// 判断返回的代码, 1为成功，0为失败。
        /// </summary>
        public string successful { get; set; }
        /// <summary>
        /// 返回的数据, 就是需要的QR码
        /// </summary>
        public string resultValue { get; set; }
        /// <summary>
        /// 如果success为true，返回提示信息。如果success为false，返回错误信息，如异常堆栈信息
        /// </summary>
        public string resultHint { get; set; }
    }
}
