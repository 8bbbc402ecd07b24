/*
 * Starts the client by first setting up logging and global exception handlers. It then reads an
 * optional impp: launch URL into URLEnter and initialises configuration paths, commands and
 * process-wide WinForms and networking defaults. Finally it hands the arguments to MvpLogin and
 * runs the login form as the main message loop.
 */
using System;
using System.Windows.Forms;
using IMPP.Service;
using IMPP.Interface;
using IMPP.Common;
using IMPP.Client.Business.ResourceManage;
using System.IO;
using IMPP.Util.Log;
using IMPP.Client.Business.Logon;
using System.Threading.Tasks;
using IMPP.Client.Business.URLEnter;
using IMPP.Client.Business.SafetyProtection;
using IMPP.Helper.Config;

namespace IMPP.Client
{
    static class Program
    {
   
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                LogSetting.Set(null);
                // CatchException routes UI-thread exceptions to the ThreadException handler below
                // instead of the default error dialog, so they are logged and the loop keeps
                // running.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) =>
                {
                    Utilities.Lib.Base.NLog.Loger.Error(e.Exception);
                };

                TaskScheduler.UnobservedTaskException += (s, e) =>
                {
                    // Marking the exception observed stops a faulted task nobody awaited from
                    // escalating once it has been logged.
                    e.SetObserved();
                    Utilities.Lib.Base.NLog.Loger.Error(e.Exception);
                };

                AppDomain.CurrentDomain.UnhandledException += (s, e) =>
                {
                    Utilities.Lib.Base.NLog.Loger.Error(e.ExceptionObject as Exception);
                };

                // Moves the working directory to the executable's folder so relative paths resolve
                // there, whatever directory the launcher used.
                System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

                //处理Url调用
                if (args != null && args.Length == 1 && !string.IsNullOrEmpty(args[0]) && args[0].ToLower().StartsWith("impp:"))
                {
                    Utilities.Lib.Base.NLog.Loger.Debug("启动参数:" + string.Join("|", args));
                    // The whole argument is lowercased before splitting, so IMPP:AbC&riddle=XyZ
                    // gives the parts abc and xyz, and empty parts are dropped. The same key
                    // serves as both DES key and IV below.
                    string[] users = args[0].ToLower().Replace("impp:", "").Split(new string[] { "&riddle=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (users != null)
                    {
                        string key = "<DES_KEY>";
                        // URL entry is flagged only when exactly two parts remain; any other count
                        // leaves URLEnter untouched.
                        if (users.Length == 2)
                        {
                            URLEnter.UserName = DESEncryptor.Decode(users[0], key, key);
                            URLEnter.UserRiddle = DESEncryptor.Decode(users[1], key, key);
                            URLEnter.IsURLEnter = true;
                        }
                    }
                }

                ConfigPath.Init();
                Utilities.Lib.Base.NLog.Loger.Debug("初始化配置文件路径完成");
                WinCommand.Init();
                Utilities.Lib.Base.NLog.Loger.Debug("初始化系统功能控制类完成");
                InitClientEnvironmentParameters();
                Utilities.Lib.Base.NLog.Loger.Debug("初始化环境变量完成");

                MvpLogin.ProcessCmdArgs(args);
                Utilities.Lib.Base.NLog.Loger.Debug("处理MVP命令行参数");
                Application.Run(new frmLogin());
            }
            catch (Exception ex)
            {
                // Anything thrown during startup or escaping the message loop ends up here, and
                // Main returns after logging it.
                Utilities.Lib.Base.NLog.Loger.Faltal(ex);
            }
        }

        /// <summary>
        /// Must run before any window is created, because SetCompatibleTextRenderingDefault is only
        /// allowed then. A null DefaultWebProxy stops default web requests from using a proxy, and
        /// the limit allows up to 512 concurrent connections per host.
        /// </summary>
        private static void InitClientEnvironmentParameters()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            System.Net.WebRequest.DefaultWebProxy = null;
            System.Net.ServicePointManager.DefaultConnectionLimit = 512;
        }

    }
}
