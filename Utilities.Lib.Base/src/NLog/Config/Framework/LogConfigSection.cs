using Utilities.Lib.Base.NLog.Config.Core;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.Config.Framework
{
    /// <summary>
    /// 日志配置
    /// </summary>
    public class LogConfigSection
    {
        /// <summary>
        /// 构造
        /// </summary>
        public LogConfigSection()
        {
            this.Level = LogLevel.Debug;
            this.FileLogConfig = new FileLogConfigElementCollection();
        }

        /// <summary>
        /// 日志记录器类型名（实现ILogRecorder）
        /// </summary>
        public string LogRecorderType { get; set; }

        /// <summary>
        /// 记录的最低级别
        /// </summary>
        public LogLevel Level { get; set; }

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public string ConfigFilePath { get; set; }

        /// <summary>
        /// 文件日志配置集合
        /// </summary>
        public FileLogConfigElementCollection FileLogConfig { get; private set; }
    }
}
