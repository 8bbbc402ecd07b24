/*
 * Sets the log file prefix, then runs the updater's main form with the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace AutoPatch
{
  static class Program
  {
    /// <summary>
    /// 应用程序的主入口点。
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      LogManager.LogFielPrefix = "autopatch_";
      Application.Run(new MainForm(args));
    }
  }
}
