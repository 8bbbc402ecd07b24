using System;
using System.IO;
using Utilities.Lib.Base.NLog.Config.Core;
using Utilities.Lib.Base.NLog.Config.Framework;
using Utilities.Lib.Base.NLog.Core;
using Utilities.Lib.Base.NLog.LogRecorderInterface;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog
{
    /// <summary>
    /// 日志记录入口
    /// </summary>
    public static class Loger
    {
        /// <summary>
        /// 锁
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// 当前日志记录器（未调用CreateLogRecoder时，第一次记录时创建默认记录器，写到程序目录下的Log目录）
        /// </summary>
        private static volatile ILogRecorder _logRecorder;

        /// <summary>
        /// 扩展信息生成器
        /// </summary>
        private static volatile IGenerateExtendInfo _generateExtendInfo;

        /// <summary>
        /// 按配置创建日志记录器，替换当前记录器
        /// </summary>
        /// <param name="config">日志配置</param>
        public static void CreateLogRecoder(LogConfigSection config)
        {
            ILogRecorder recorder = (ILogRecorder)Activator.CreateInstance(Type.GetType(config.LogRecorderType, true));
            recorder.Init(config);

            ILogRecorder old;
            lock (_syncRoot)
            {
                old = _logRecorder;
                _logRecorder = recorder;
            }

            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// 设置自动生成扩展信息（每条日志带上）
        /// </summary>
        /// <param name="generateExtendInfo">扩展信息生成器</param>
        public static void SetAutoGenerateExtendInfo(IGenerateExtendInfo generateExtendInfo)
        {
            _generateExtendInfo = generateExtendInfo;
        }

        /// <summary>
        /// 记录调试日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Debug(string msg, string name = null)
        {
            Write(LogLevel.Debug, name, msg, null);
        }

        /// <summary>
        /// 记录调试日志
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Debug(Exception ex, string name = null)
        {
            Write(LogLevel.Debug, name, null, ex);
        }

        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Info(string msg, string name = null)
        {
            Write(LogLevel.Info, name, msg, null);
        }

        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Info(Exception ex, string name = null)
        {
            Write(LogLevel.Info, name, null, ex);
        }

        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        /// <param name="ex">异常</param>
        public static void Info(string msg, string name, Exception ex)
        {
            Write(LogLevel.Info, name, msg, ex);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Error(string msg, string name = null)
        {
            Write(LogLevel.Error, name, msg, null);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Error(Exception ex, string name = null)
        {
            Write(LogLevel.Error, name, null, ex);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="ex">异常</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Error(string msg, Exception ex, string name = null)
        {
            Write(LogLevel.Error, name, msg, ex);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        /// <param name="ex">异常</param>
        public static void Error(string msg, string name, Exception ex)
        {
            Write(LogLevel.Error, name, msg, ex);
        }

        /// <summary>
        /// 记录致命错误日志
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="name">日志记录器名称（为空写默认记录器）</param>
        public static void Faltal(Exception ex, string name = null)
        {
            Write(LogLevel.Faltal, name, null, ex);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        private static void Write(LogLevel level, string name, string msg, Exception ex)
        {
            try
            {
                IGenerateExtendInfo generate = _generateExtendInfo;
                LogItem item = new LogItem(level, name, msg, ex, generate == null ? null : generate.GetExtendInfo());
                lock (_syncRoot)
                {
                    GetLogRecorder().WriteLog(item);
                }
            }
            catch (Exception e)
            {
                LogSysInnerLog.OnRaiseLog(null, e);
            }
        }

        /// <summary>
        /// 当前日志记录器
        /// </summary>
        private static ILogRecorder GetLogRecorder()
        {
            if (_logRecorder == null)
            {
                LogConfigSection config = new LogConfigSection();
                config.FileLogConfig.Add(new FileLogConfigElement
                {
                    LogDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log")
                });
                XLog recorder = new XLog();
                recorder.Init(config);
                _logRecorder = recorder;
            }

            return _logRecorder;
        }
    }
}
