using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Utilities.Lib.Base.NLog.Config.Core;
using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog.Layout;
using Utilities.Lib.Base.NLog.Model;
using NLogFactory = global::NLog.LogFactory;
using NLogLevel = global::NLog.LogLevel;

namespace Utilities.Lib.Base.NLog.LogRecorder
{
    /// <summary>
    /// 文件日志记录器：一个FileLogConfigElement写到它的日志目录（文件写入、按大小归档交给NLog）
    /// </summary>
    public class FileLogRecorder : BaseLogRecorder
    {
        /// <summary>
        /// 分类子目录的事件属性名
        /// </summary>
        private const string CategoryProperty = "category";

        /// <summary>
        /// NLog日志工厂（每个记录器一个，互不干扰）
        /// </summary>
        private readonly NLogFactory _factory;

        /// <summary>
        /// NLog日志对象
        /// </summary>
        private readonly global::NLog.Logger _logger;

        /// <summary>
        /// 单独分类写的级别
        /// </summary>
        private readonly HashSet<LogLevel> _categoryLevels = new HashSet<LogLevel>();

        /// <summary>
        /// 日志目录
        /// </summary>
        private readonly string _logDirectory;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="config">文件日志配置</param>
        public FileLogRecorder(FileLogConfigElement config)
        {
            BaseConfig = config;
            _logDirectory = config.LogDirectory.Replace('\\', Path.DirectorySeparatorChar);

            if (!string.IsNullOrEmpty(config.LevelCategoryPolicy))
            {
                foreach (string name in config.LevelCategoryPolicy.Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    _categoryLevels.Add((LogLevel)Enum.Parse(typeof(LogLevel), name.Trim(), true));
                }
            }

            Directory.CreateDirectory(_logDirectory);
            DeleteExpiredFiles(config.Days);

            string category = "${event-properties:item=" + CategoryProperty + "}";
            var target = new global::NLog.Targets.FileTarget("file")
            {
                FileName = Path.Combine(_logDirectory, category + "${date:format=yyyy-MM-dd}.log"),
                ArchiveFileName = Path.Combine(_logDirectory, category + "${date:format=yyyy-MM-dd}.{#}.log"),
                ArchiveNumbering = global::NLog.Targets.ArchiveNumberingMode.Sequence,
                ArchiveAboveSize = config.LogFileSize > 0 ? config.LogFileSize * 1024L * 1024L : 0,
                MaxArchiveDays = config.Days > 0 ? config.Days : 0,
                Layout = "${message}",
                Encoding = Encoding.UTF8,
                // 互斥名称表示该文件由多个进程共同写入：每次写入时打开文件
                KeepFileOpen = string.IsNullOrEmpty(config.MutexName),
                ConcurrentWrites = !string.IsNullOrEmpty(config.MutexName),
                AutoFlush = true
            };

            var nlogConfig = new global::NLog.Config.LoggingConfiguration();
            nlogConfig.AddRuleForAllLevels(target);
            _factory = new NLogFactory();
            _factory.Configuration = nlogConfig;
            _logger = _factory.GetLogger(string.IsNullOrEmpty(config.Name) ? "Default" : config.Name);
        }

        /// <summary>
        /// 配置对象
        /// </summary>
        public override IConfig BaseConfig { get; set; }

        /// <summary>
        /// 多条日志信息记录
        /// </summary>
        public override void WriteLog(List<LogItem> items)
        {
            foreach (LogItem item in items)
            {
                WriteLog(item);
            }
        }

        /// <summary>
        /// 单个日志信息记录
        /// </summary>
        public override void WriteLog(LogItem item)
        {
            if (item == null || !FilterValidate(item.Level))
            {
                return;
            }

            string text = LayoutManager.LayoutLog(item, BaseConfig, true);
            var logEvent = new global::NLog.LogEventInfo(ToNLogLevel(item.Level), _logger.Name, text);
            logEvent.TimeStamp = item.Time;
            logEvent.Properties[CategoryProperty] = _categoryLevels.Contains(item.Level) ? item.Level + Path.DirectorySeparatorChar.ToString() : string.Empty;
            _logger.Log(logEvent);
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Dispose()
        {
            _factory.Shutdown();
        }

        /// <summary>
        /// 删除超过保留天数的日志文件
        /// </summary>
        private void DeleteExpiredFiles(int days)
        {
            if (days <= 0)
            {
                return;
            }

            DateTime expired = DateTime.Now.Date.AddDays(-days);
            foreach (string file in Directory.GetFiles(_logDirectory, "*.log", SearchOption.AllDirectories))
            {
                try
                {
                    if (File.GetLastWriteTime(file) < expired)
                    {
                        File.Delete(file);
                    }
                }
                catch (IOException ex)
                {
                    LogSysInnerLog.OnRaiseLog(this, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    LogSysInnerLog.OnRaiseLog(this, ex);
                }
            }
        }

        /// <summary>
        /// 级别转换
        /// </summary>
        private static NLogLevel ToNLogLevel(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Debug:
                    return NLogLevel.Debug;
                case LogLevel.Info:
                    return NLogLevel.Info;
                case LogLevel.Error:
                    return NLogLevel.Error;
                default:
                    return NLogLevel.Fatal;
            }
        }
    }
}
