using System;
using System.IO;
using System.Text;

namespace AutoPatch
{
  /// <summary>
  /// 日志文件管理：日志写在安装目录的Log文件夹，文件名为 前缀+日期.log
  /// </summary>
  public static class LogManager
  {
    private static readonly object _lock = new object();

    /// <summary>
    /// 日志文件名前缀
    /// </summary>
    public static string LogFielPrefix { get; set; } = "";

    /// <summary>
    /// 写一条日志
    /// </summary>
    public static void WriteLog(string text)
    {
      lock (_lock)
      {
        string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, LogFielPrefix + DateTime.Today.ToString("yyyyMMdd") + ".log");
        File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine, Encoding.UTF8);
      }
    }
  }
}
