using System;
using System.Diagnostics;

namespace Utilities.Lib.Base.NLog
{
    /// <summary>
    /// 日志系统内部日志（日志记录本身出错时的出口，不再回到日志记录器）
    /// </summary>
    public static class LogSysInnerLog
    {
        /// <summary>
        /// 报告日志系统内部错误
        /// </summary>
        /// <param name="sender">出错的记录器</param>
        /// <param name="ex">异常</param>
        public static void OnRaiseLog(object sender, Exception ex)
        {
            Trace.WriteLine((sender == null ? "LogSys" : sender.GetType().Name) + ": " + ex);
        }
    }
}
