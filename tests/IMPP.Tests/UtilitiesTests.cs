using System;
using System.IO;
using System.Linq;
using System.Text;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base.NLog.Config.Core;
using Utilities.Lib.Base.NLog.Config.Framework;
using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog.LogRecorderInterface;
using Utilities.Lib.Base.NLog.Model;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// Utilities.Lib.Base: Loger configured the way IMPP.Util.Log's LogSetting configures it.
    /// </summary>
    [Collection("Loger")]
    public class UtilitiesTests
    {
        /// <summary>Stands for IMPP.Util.Log's DES policy: each line becomes one base64 line.</summary>
        public class Base64Policy : ILogSecurityPolicy
        {
            public string Encryption(string logMsg) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(logMsg)); }
            public string Decryption(string logMsg) { return Encoding.UTF8.GetString(Convert.FromBase64String(logMsg)); }
        }

        private class Memory : IGenerateExtendInfo
        {
            public object GetExtendInfo() { return "mem=42KB"; }
        }

        private static string NewRoot()
        {
            return Path.Combine(Path.GetTempPath(), "UtilitiesLog", Guid.NewGuid().ToString("N"));
        }

        private static string Today { get { return DateTime.Now.ToString("yyyy-MM-dd") + ".log"; } }

        private static LogConfigSection Section(params FileLogConfigElement[] elements)
        {
            var section = new LogConfigSection
            {
                LogRecorderType = "Utilities.Lib.Base.NLog.Core.XLog,Utilities.Lib.Base, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null",
                Level = LogLevel.Debug
            };
            foreach (var element in elements)
            {
                section.FileLogConfig.Add(element);
            }
            return section;
        }

        [Fact]
        public void Loger_WritesLinesToTheConfiguredLogFile_ErrorsInTheirCategory()
        {
            string dir = Path.Combine(NewRoot(), "Default");
            Loger.CreateLogRecoder(Section(new FileLogConfigElement
            {
                Days = 7, LogFileSize = 10, LevelCategoryPolicy = "Error,Faltal", LogDirectory = dir, IsRecordExceptionStackInfo = true
            }));
            string id = Guid.NewGuid().ToString("N");

            Loger.Info("info " + id);
            new InvalidOperationException("boom " + id).Error();

            Assert.Contains("info " + id, File.ReadAllText(Path.Combine(dir, Today)));
            string errors = File.ReadAllText(Path.Combine(dir, "Error", Today));
            Assert.Contains("boom " + id, errors);
            Assert.Contains("InvalidOperationException", errors);
        }

        [Fact]
        public void Loger_RoutesByName_FiltersLevels_EncryptsLines()
        {
            string root = NewRoot();
            Loger.CreateLogRecoder(Section(
                new FileLogConfigElement { LogDirectory = Path.Combine(root, "Default") },
                new FileLogConfigElement
                {
                    Name = "Smark.SendReceive", Layout = "%d %m\r\n%c", FilterFrom = LogLevel.Debug, FilterTo = LogLevel.Debug,
                    LogDirectory = Path.Combine(root, "SendReceive"), SecurityPolicy = typeof(Base64Policy).AssemblyQualifiedName
                }));
            Loger.SetAutoGenerateExtendInfo(new Memory());
            string id = Guid.NewGuid().ToString("N");
            try
            {
                Loger.Debug("heartbeat " + id, "Smark.SendReceive");
                Loger.Error("filtered " + id, "Smark.SendReceive");
                Loger.Debug("unnamed " + id, "NoSuchLoger");
            }
            finally
            {
                Loger.SetAutoGenerateExtendInfo(null);
            }

            string[] lines = File.ReadAllLines(Path.Combine(root, "SendReceive", Today));
            Assert.DoesNotContain(lines, l => l.Contains(id));
            string plain = string.Join("\n", lines.Select(new Base64Policy().Decryption));
            Assert.Contains(" mem=42KB\r\nheartbeat " + id, plain);
            Assert.DoesNotContain("filtered " + id, plain);

            string other = File.ReadAllText(Path.Combine(root, "Default", Today));
            Assert.Contains("NoSuchLoger unnamed " + id, other);
            Assert.DoesNotContain("filtered " + id, other);
        }
    }
}
