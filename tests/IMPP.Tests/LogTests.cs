using System;
using System.Collections.Generic;
using System.IO;
using IMPP.Model.Constant;
using IMPP.Util.Log;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog.LogRecorder;
using Utilities.Lib.Base.NLog.Model;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// IMPP.Util.Log: LogSetting.Set applied to Loger, as Program.Main (no user) and the login (a user) call it.
    /// Loger is one per process, so these run apart from the other tests that configure it.
    /// </summary>
    [Collection("Loger")]
    public class LogTests
    {
        /// <summary>An appender named by type, as the login names its log-service appender.</summary>
        public class SeenAppender : BaseLogRecorder
        {
            public static readonly List<LogItem> Seen = new List<LogItem>();
            public override IConfig BaseConfig { get; set; }
            public override void WriteLog(List<LogItem> items) { items.ForEach(WriteLog); }
            public override void WriteLog(LogItem item) { lock (Seen) Seen.Add(item); }
        }

        private static string LogFile(params string[] dirs)
        {
            string dir = Path.Combine(Path.GetTempPath(), "elverex", "localcache");
            foreach (string d in dirs) dir = Path.Combine(dir, d);
            return Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        }

        private static string Decrypted(string file)
        {
            string plain = file + "." + Guid.NewGuid().ToString("N") + ".txt";
            LogSetting.Decryption(file, plain);
            return File.ReadAllText(plain);
        }

        [Fact]
        public void LogSetting_Set_WritesErrorsDesEncryptedInTheUsersFolderOrTheLoginFolder()
        {
            string link = "link" + Guid.NewGuid().ToString("N");
            LogSetting.Set(new LogInitInfo(link, "jid013", "org013", null));
            Loger.Error("user error log");
            LogSetting.Set(null);
            Loger.Error("login error log");

            string userLog = LogFile(link, "org013", "Log", "jid013", "Default", "Error");
            Assert.DoesNotContain("user error log", File.ReadAllText(userLog));
            Assert.Contains("user error log", Decrypted(userLog));
            Assert.Contains("login error log", Decrypted(LogFile("LoginLog", "Default", "Error")));
        }

        [Fact]
        public void LogSetting_Set_AttachesTheLoginsAppenderAndTheMemoryInfo()
        {
            LogSetting.Set(new LogInitInfo("link" + Guid.NewGuid().ToString("N"), "jid013", "org013", typeof(SeenAppender).AssemblyQualifiedName));
            Loger.Info("hello log", IMPPLogConstant.LoginInfo);

            LogItem item;
            lock (SeenAppender.Seen) item = SeenAppender.Seen.Find(i => i.Message == "hello log");
            Assert.NotNull(item);
            Assert.Equal(IMPPLogConstant.LoginInfo, item.Name);
            Assert.StartsWith("内存：", item.ExtendInfo.ToString());
        }
    }
}
