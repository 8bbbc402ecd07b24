using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.Config.Core
{
    /// <summary>
    /// 文件日志配置
    /// </summary>
    public class FileLogConfigElement : IConfig
    {
        /// <summary>
        /// 构造
        /// </summary>
        public FileLogConfigElement()
        {
            this.Days = 7;
            this.LogFileSize = 10;
            this.IsRecordExceptionStackInfo = true;
        }

        /// <summary>
        /// 日志记录器名称（为空是默认记录器，接收所有未按名称配置的日志）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 日志保留天数
        /// </summary>
        public int Days { get; set; }

        /// <summary>
        /// 单个日志文件大小（MB），超过后归档为新文件
        /// </summary>
        public int LogFileSize { get; set; }

        /// <summary>
        /// 按级别分类策略：列出的级别（逗号分隔，如"Error,Faltal"）各自写到以级别命名的子目录
        /// </summary>
        public string LevelCategoryPolicy { get; set; }

        /// <summary>
        /// 日志目录
        /// </summary>
        public string LogDirectory { get; set; }

        /// <summary>
        /// 是否记录异常堆栈信息
        /// </summary>
        public bool IsRecordExceptionStackInfo { get; set; }

        /// <summary>
        /// 安全策略类型名（实现ILogSecurityPolicy）
        /// </summary>
        public string SecurityPolicy { get; set; }

        /// <summary>
        /// 日志输出类型名（继承BaseLogRecorder），为空只写文件
        /// </summary>
        public string LogAppenderType { get; set; }

        /// <summary>
        /// 互斥名称（设置后日志文件可由多个进程共同写入）
        /// </summary>
        public string MutexName { get; set; }

        /// <summary>
        /// 布局
        /// </summary>
        public string Layout { get; set; }

        /// <summary>
        /// 过滤起始级别
        /// </summary>
        public LogLevel? FilterFrom { get; set; }

        /// <summary>
        /// 过滤结束级别
        /// </summary>
        public LogLevel? FilterTo { get; set; }
    }
}
