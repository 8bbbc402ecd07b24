using System;

namespace AutoPatch
{
  /// <summary>
  /// 错误日志
  /// </summary>
  public class ErrorLog
  {
    public void WriteErrorLog(Exception exc)
    {
      try
      {
        LogManager.WriteLog("[Error] " + exc);
      }
      catch
      {
      }
    }
  }
}
