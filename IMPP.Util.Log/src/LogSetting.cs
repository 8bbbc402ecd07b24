/*
 * Builds the logging configuration in code and hands it to Loger. With no LogInitInfo, logs go to
 * a LoginLog folder in the temp cache and the default file log gets a mutex name. With a
 * LogInitInfo, logs go under a link/organization/user path and use the caller's appender type. Six
 * file logs are registered: an unnamed default one plus five named channels from IMPPLogConstant.
 * Each has Days set to 7 and LogFileSize 10, and each names LogSecurityPolicy as its security
 * policy. Decryption uses that same policy class to read log files back.
 */
using System;
using IMPP.Model.Constant;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base.NLog.Config.Core;
using Utilities.Lib.Base.NLog.Config.Framework;
using Utilities.Lib.Base.NLog.Core;
using Utilities.Lib.Base.NLog.Model;
using System.IO;

namespace IMPP.Util.Log
{
    /// <summary>
    /// 日志设置
    /// </summary>
    public static class LogSetting
    {
        #region 类方法

        /// <summary>
        /// 设置
        /// </summary>
        public static void Set(LogInitInfo logInitInfo)
        {
            // The recorder is given as an assembly-qualified type name string, and Debug is set as
            // the configured level.
            LogConfigSection logCfg = new LogConfigSection
                                         {
                                             LogRecorderType = "Utilities.Lib.Base.NLog.Core.XLog,Utilities.Lib.Base, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null",
                                             Level = LogLevel.Debug,
                                             ConfigFilePath = null
                                         };

            // Example: with a temp path of C:\Temp\, root starts as C:\Temp\elverex\localcache.
            string root = Path.Combine(Path.GetTempPath(), "elverex\\localcache");

            string securityPolicy;
            string logAppenderType = null;

            // Every channel below gets this assembly-qualified name. Decryption at the end of this
            // class uses the same class to read the files back.
            securityPolicy = typeof (LogSecurityPolicy).AssemblyQualifiedName;

            // Without init info, every log goes under the single LoginLog folder, and
            // logAppenderType stays null for all channels.
            if (logInitInfo == null)
            {
                root = Path.Combine(root, "LoginLog");
            }
            else
            {
                root = Path.Combine(root, string.Format("{0}\\{1}\\Log\\{2}", logInitInfo.LinkInfo, logInitInfo.OrganID, logInitInfo.Jid));
                logAppenderType = logInitInfo.LogAppenderType;
            }

            // This is the unnamed default channel, which writes to root\Default. It is the only
            // channel given a LevelCategoryPolicy and the only one that sets neither FilterFrom
            // nor FilterTo.
            FileLogConfigElement logConfigElement = new FileLogConfigElement
                                                       {
                                                           Name = null,
                                                           Days = 7,
                                                           LogFileSize = 10,
                                                           LevelCategoryPolicy = "Error,Faltal",
                                                           LogDirectory = Path.Combine(root, "Default"),
                                                           IsRecordExceptionStackInfo = true,
                                                           SecurityPolicy = securityPolicy,
                                                           LogAppenderType = logAppenderType
                                                       };
            // The mutex name is set only when the LoginLog folder is used. Logs with init info use
            // a per-user folder and get no mutex name.
            if(logInitInfo == null)
            {
                logConfigElement.MutexName = "39384D03-23CB-4A55-BF85-A2A220B5B795";
            }

            logCfg.FileLogConfig.Add(logConfigElement);

            // The SendReceive channel takes only Debug entries, because FilterFrom and FilterTo
            // are both Debug. Its layout writes the date and message, then a line break and %c.
            logCfg.FileLogConfig.Add(new FileLogConfigElement
                                            {
                                                Name = IMPPLogConstant.SendReceive,
                                                Days = 7,
                                                Layout = "%d %m\r\n%c",
                                                LogFileSize = 10,
                                                IsRecordExceptionStackInfo = true,
                                                LogAppenderType = logAppenderType,
                                                LogDirectory = Path.Combine(root, IMPPLogConstant.SendReceive),
                                                FilterFrom = LogLevel.Debug,
                                                FilterTo = LogLevel.Debug,
                                                SecurityPolicy = securityPolicy
                                            });

            // ProcessPacket, like Plugin, LoginInfo and SaveToDB below, takes Debug through Info.
            // Its layout puts the date on one line and %c on the next.
            logCfg.FileLogConfig.Add(new FileLogConfigElement
                                            {
                                                Name = IMPPLogConstant.ProcessPacket,
                                                Layout = "%d\r\n%c",
                                                FilterFrom = LogLevel.Debug,
                                                FilterTo = LogLevel.Info,
                                                Days = 7,
                                                LogFileSize = 10,
                                                IsRecordExceptionStackInfo = true,
                                                LogAppenderType = logAppenderType,
                                                LogDirectory = Path.Combine(root, IMPPLogConstant.ProcessPacket),
                                                SecurityPolicy = securityPolicy
                                            });

            // Plugin sets no Layout, as SaveToDB does not either, so it uses whatever default the
            // library applies.
            logCfg.FileLogConfig.Add(new FileLogConfigElement
                                            {
                                                Name = IMPPLogConstant.Plugin,
                                                FilterFrom = LogLevel.Debug,
                                                FilterTo = LogLevel.Info,
                                                Days = 7,
                                                LogFileSize = 10,
                                                IsRecordExceptionStackInfo = true,
                                                LogAppenderType = logAppenderType,
                                                LogDirectory = Path.Combine(root, IMPPLogConstant.Plugin),
                                                SecurityPolicy = securityPolicy
                                            });

            // LoginInfo uses the same date-then-%c layout as ProcessPacket, with its own folder
            // under root.
            logCfg.FileLogConfig.Add(new FileLogConfigElement
                                            {
                                                Name = IMPPLogConstant.LoginInfo,
                                                Layout = "%d\r\n%c",
                                                FilterFrom = LogLevel.Debug,
                                                FilterTo = LogLevel.Info,
                                                Days = 7,
                                                LogFileSize = 10,
                                                IsRecordExceptionStackInfo = true,
                                                LogAppenderType = logAppenderType,
                                                LogDirectory = Path.Combine(root, IMPPLogConstant.LoginInfo),
                                                SecurityPolicy = securityPolicy
                                            });

            // SaveToDB is the last channel. Its files go to root plus the SaveToDB name.
            logCfg.FileLogConfig.Add(new FileLogConfigElement
                                            {
                                                Name = IMPPLogConstant.SaveToDB,
                                                FilterFrom = LogLevel.Debug,
                                                FilterTo = LogLevel.Info,
                                                Days = 7,
                                                LogFileSize = 10,
                                                IsRecordExceptionStackInfo = true,
                                                LogAppenderType = logAppenderType,
                                                LogDirectory = Path.Combine(root, IMPPLogConstant.SaveToDB),
                                                SecurityPolicy = securityPolicy
                                            });

            // The whole configuration is handed over in this call, so every channel must already
            // be in FileLogConfig before it runs.
            Loger.CreateLogRecoder(logCfg);
            if (logInitInfo != null)
            {
                // Only logs with init info get the extend-info generator, which lets the library
                // attach a LogExtendInfo (working set in KB). The LoginLog setup does not register
                // one.
                Loger.SetAutoGenerateExtendInfo(new GenerateExtendInfo());
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static void Decryption(string srcLogFilePath, string targetLogFilePath)
        {
            // A fresh policy instance is enough because the key and IV are fixed fields. Decrypted
            // lines are appended to the target file.
            LogSecurityPolicy logSecurityPolicy = new LogSecurityPolicy();
            logSecurityPolicy.Decryption(srcLogFilePath, targetLogFilePath);
        }

        #endregion
    }
}
