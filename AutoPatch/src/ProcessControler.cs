/*
 * Stops and starts the client's processes by name and launches helper executables from the
 * updater's base directory. The Close methods kill every process whose name matches, then pause
 * 200 ms. The launch methods log failures through ErrorLog instead of throwing. StartExePatch
 * blocks until the launched program exits.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace AutoPatch
{
  public class ProcessControler
  {
    private string _mainProcessName = "IMPlatformClient";
    private string _cefProcessName = "IMPlatformClient.Web";
    private const string _ralderiaProcessName = "IMPP.RaldeRia";

    /// <summary>
    /// 结束主程序的进程
    /// </summary>
    public void CloseMainProcess()
    {
      // Exceptions from Kill are not caught here, so they reach the caller and skip the remaining
      // kills and the pause.
      foreach (var process in Process.GetProcessesByName(_mainProcessName))
      {
        process.Kill();
      }
      //必须停200ms才能保证进程真正被关闭
      Thread.Sleep(200);
    }

    /// <summary>
    /// 结束RaldeRia进程,该进程可能不存在
    /// </summary>
    public void CloseRaldeRiaProcess()
    {
      // Unlike the other Close methods, any failure here is swallowed, which also skips the pause.
      try
      {
        foreach (var process in Process.GetProcesses().Where(p => p.ProcessName == _ralderiaProcessName))
        {
          process.Kill();
        }
        //必须停200ms才能保证进程真正被关闭
        Thread.Sleep(200);
      }
      catch
      { }
    }

    public void CloseCEFProcess()
    {
      foreach (var process in Process.GetProcessesByName(_cefProcessName))
      {
        process.Kill();
      }
      //必须停200ms才能保证进程真正被关闭
      Thread.Sleep(200);
    }

    /// <summary>
    /// 启动主程序,带参数
    /// </summary>
    /// <param name="arguments"></param>
    public void StartMainProcess(string arguments)
    {
      try
      {
        // The arguments are passed to the client unchanged.
        Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IMPlatformClient.exe"), arguments);
      }
      catch (Exception exc)
      {
        var logger = new ErrorLog();
        logger.WriteErrorLog(exc);
      }
    }

    public void StartRepair()
    {
      try
      {
        Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Repair.exe"));
      }
      catch (Exception exc)
      {
        var logger = new ErrorLog();
        logger.WriteErrorLog(exc);
      }
    }

    /// <summary>
    /// 主程序是否正在运行
    /// </summary>
    public bool IsMainProcessRunning()
    {
      // Process names carry no .exe extension and are compared with exact, case-sensitive
      // equality.
      var process = Process.GetProcesses().Where(p => p.ProcessName == _mainProcessName).FirstOrDefault();
      if (process != null)
      {
        return true;
      }
      return false;
    }

    public void StartExePatch(string path)
    {
      try
      {
        // WaitForExit keeps the caller, and so the patch loop in UpdateServer, blocked until the
        // patch program ends; its exit code is not checked.
        Process.Start(path).WaitForExit();
      }
      catch (Exception exc)
      {
        var logger = new ErrorLog();
        logger.WriteErrorLog(exc);
      }
    }
  }
}
