using System;

namespace Utilities.Lib.Base.NLog.Model
{
    /// <summary>
    /// 日志项
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <param name="name">日志记录器名称</param>
        /// <param name="message">日志信息</param>
        /// <param name="exception">异常</param>
        /// <param name="extendInfo">扩展信息</param>
        public LogItem(LogLevel level, string name, string message, Exception exception, object extendInfo)
        {
            this.Time = DateTime.Now;
            this.Level = level;
            this.Name = name;
            this.Message = message;
            this.Exception = exception;
            this.ExtendInfo = extendInfo;
        }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// 日志级别
        /// </summary>
        public LogLevel Level { get; private set; }

        /// <summary>
        /// 日志记录器名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 日志信息
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// 异常
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        public object ExtendInfo { get; private set; }
    }
}
