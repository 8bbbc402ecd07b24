namespace IMPP.Common
{
    /// <summary>
    /// 日志信息类型
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 信息
        /// </summary>
        Information
    }
}
