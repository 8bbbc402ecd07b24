namespace IMPP.Util.Log
{
    /// <summary>
    /// 日志编码
    /// </summary>
    public class LogCode
    {
        /// <summary>
        /// 编码开始
        /// </summary>
        public const int StartCode=200299001;
        /// <summary>
        /// UI模块
        /// </summary>
        public const int UICode=200299002;
        /// <summary>
        /// 非UI模块
        /// </summary>
        public const int NoUiCode = 200299003;
    }
}
