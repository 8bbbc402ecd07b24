namespace Utilities.Lib.Base.NLog.Config.Interface
{
    /// <summary>
    /// 日志安全策略（日志行写入前加密）
    /// </summary>
    public interface ILogSecurityPolicy
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="logMsg">日志信息</param>
        string Encryption(string logMsg);
    }
}
