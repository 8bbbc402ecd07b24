using System;
using System.Collections.Generic;
using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.LogRecorder
{
    /// <summary>
    /// 日志记录器基类（文件记录器与扩展输出都由此派生）
    /// </summary>
    public abstract class BaseLogRecorder : IDisposable
    {
        /// <summary>
        /// 配置对象
        /// </summary>
        public abstract IConfig BaseConfig { get; set; }

        /// <summary>
        /// 多条日志信息记录
        /// </summary>
        /// <param name="items">日志项集</param>
        public abstract void WriteLog(List<LogItem> items);

        /// <summary>
        /// 单个日志信息记录
        /// </summary>
        /// <param name="item">日志项</param>
        public abstract void WriteLog(LogItem item);

        /// <summary>
        /// 级别是否在配置的过滤范围之内
        /// </summary>
        /// <param name="level">日志级别</param>
        protected bool FilterValidate(LogLevel level)
        {
            IConfig config = BaseConfig;
            if (config == null)
            {
                return true;
            }

            if (config.FilterFrom.HasValue && level < config.FilterFrom.Value)
            {
                return false;
            }

            if (config.FilterTo.HasValue && level > config.FilterTo.Value)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
