using System;
using Utilities.Lib.Base.NLog.Config.Framework;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.LogRecorderInterface
{
    /// <summary>
    /// 日志记录器（由LogConfigSection.LogRecorderType按类型名创建）
    /// </summary>
    public interface ILogRecorder : IDisposable
    {
        /// <summary>
        /// 按配置初始化
        /// </summary>
        /// <param name="config">日志配置</param>
        void Init(LogConfigSection config);

        /// <summary>
        /// 记录日志项
        /// </summary>
        /// <param name="item">日志项</param>
        void WriteLog(LogItem item);
    }
}
