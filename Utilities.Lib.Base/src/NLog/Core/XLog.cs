using System;
using System.Collections.Generic;
using Utilities.Lib.Base.NLog.Config.Core;
using Utilities.Lib.Base.NLog.Config.Framework;
using Utilities.Lib.Base.NLog.LogRecorder;
using Utilities.Lib.Base.NLog.LogRecorderInterface;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.Core
{
    /// <summary>
    /// 日志记录器：按名称把日志项分给配置的文件记录器（及其扩展输出）
    /// </summary>
    public class XLog : ILogRecorder
    {
        /// <summary>
        /// 按配置项分组的记录器
        /// </summary>
        private readonly List<KeyValuePair<FileLogConfigElement, List<BaseLogRecorder>>> _recorders = new List<KeyValuePair<FileLogConfigElement, List<BaseLogRecorder>>>();

        /// <summary>
        /// 记录的最低级别
        /// </summary>
        private LogLevel _level = LogLevel.Debug;

        /// <summary>
        /// 按配置初始化
        /// </summary>
        public void Init(LogConfigSection config)
        {
            _level = config.Level;
            foreach (FileLogConfigElement element in config.FileLogConfig)
            {
                var recorders = new List<BaseLogRecorder> { new FileLogRecorder(element) };
                if (!string.IsNullOrEmpty(element.LogAppenderType))
                {
                    var appender = (BaseLogRecorder)Activator.CreateInstance(Type.GetType(element.LogAppenderType, true));
                    appender.BaseConfig = element;
                    recorders.Add(appender);
                }

                _recorders.Add(new KeyValuePair<FileLogConfigElement, List<BaseLogRecorder>>(element, recorders));
            }
        }

        /// <summary>
        /// 记录日志项：写到同名的记录器，没有同名记录器时写到默认（未命名）记录器
        /// </summary>
        public void WriteLog(LogItem item)
        {
            if (item.Level < _level)
            {
                return;
            }

            bool hasNamed = !string.IsNullOrEmpty(item.Name) && _recorders.Exists(r => r.Key.Name == item.Name);
            foreach (var pair in _recorders)
            {
                bool match = hasNamed ? pair.Key.Name == item.Name : string.IsNullOrEmpty(pair.Key.Name);
                if (!match)
                {
                    continue;
                }

                foreach (BaseLogRecorder recorder in pair.Value)
                {
                    try
                    {
                        recorder.WriteLog(item);
                    }
                    catch (Exception ex)
                    {
                        LogSysInnerLog.OnRaiseLog(recorder, ex);
                    }
                }
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            foreach (var pair in _recorders)
            {
                foreach (BaseLogRecorder recorder in pair.Value)
                {
                    recorder.Dispose();
                }
            }

            _recorders.Clear();
        }
    }
}
