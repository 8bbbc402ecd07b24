/*
 * Process-wide helpers for hiding the user interface and for shutting the client down. Exit arms a
 * 60-second watchdog, shuts down the CEF runtime, kills the child browser helper processes found
 * by KillCefProcess, and then kills its own process. HideSystem hides the main window, its tray
 * icon and the other open forms except the lock screen, running each change on the owning UI
 * thread.
 */
using IMPP.Client.Business.MessageAlert;
using IMPP.Client.Framework.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using IMPP.Cef4CSharp;
using System.Diagnostics;

namespace IMPP.Client
{
	public class ImppEnvironment
	{
		private static ImppEnvironment _instance;
		public static ImppEnvironment Instance
		{
			get
			{
				// Created lazily on first access and reused after that.
				return _instance ?? (_instance = new ImppEnvironment());
			}
		}
		
		public void Exit()
		{
			// Watchdog: if the shutdown steps below hang, this task kills the process after 60000
			// ms, that is 60 seconds.
			Task.Factory.StartNew(() =>
			{
				System.Threading.Thread.Sleep(60000);
				Process.GetCurrentProcess().Kill();
			});
			Xilium.CefGlue.CefRuntime.Shutdown();

            //退出时关闭聊天记录CEF后台进程
            KillCefProcess();
			// Ends the process at once, so Exit never returns to its caller.
			Process.GetCurrentProcess().Kill();
		}
        /// <summary>
        /// 隐藏所有窗体
        /// </summary>
        public void HideSystem()
        {
            // Does nothing until the main form exists.
            if (IMPPManager.Instance.frmMain != null)
            {
                //隐藏托盘
                if (IMPPManager.Instance.frmMain.InvokeRequired)
                {
                    // Invoke runs the change on the form's UI thread and blocks until it finishes;
                    // the chained assignment hides both the tray icon and the form.
                    IMPPManager.Instance.frmMain.Invoke(new Action(() =>
                                                                       {
                                                                           IMPPManager.Instance.
                                                                               frmMain.notifyIcon.
                                                                               Visible =
                                                                               IMPPManager.Instance.frmMain.Visible = false;
                                                                       }));
                }
                else
                {
                    IMPPManager.Instance.frmMain.notifyIcon.Visible =
                   IMPPManager.Instance.frmMain.Visible = false;
                }

                {
                    // Each Invoke is synchronous, so the captured loop variable i still indexes
                    // the same form when the lambda runs.
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        // The form named frmLock is skipped, so it stays on screen while the
                        // others are hidden.
                        if (Application.OpenForms[i].Name != "frmLock")
                        {
                            if (Application.OpenForms[i].InvokeRequired)
                            {
                                Application.OpenForms[i].Invoke(new Action(() =>
                                                                               {
                                                                                   Application.OpenForms[i].Hide();
                                                                               }));
                            }
                            else
                            {
                                Application.OpenForms[i].Hide();
                            }
                        }
                    }
                }

                {   
                    // Pop-up windows kept by FrmStacking are hidden separately.
                    FrmStacking.HidePopWindow();
                }
            }
        }

        /// <summary>
        /// 退出应用程序时关闭聊天记录CEF后台进程，避免进程驻留
        /// </summary>
        /// <returns></returns>
        private void KillCefProcess()
        {
            try
            {
                Process[] processes = Process.GetProcessesByName("IMPlatformClient.Web");

                Process ParentProcess = Process.GetCurrentProcess();
                List<Process> ChildProcesses = new List<Process>();

                foreach (Process p in processes)
                {
                    Process parentPro = UtilsProcess.Parent(p);
                    // Keeps only helpers whose parent is this process, so browser processes that
                    // belong to other client instances keep running.
                    if (parentPro != null && ParentProcess.Id == parentPro.Id)
                    {
                        ChildProcesses.Add(p);
                    }
                }

                foreach (Process p in ChildProcesses)
                {
                    p.Kill();
                }


            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so Exit still reaches its final kill.
                Utilities.Lib.Base.NLog.Loger.Error("KillCefProcess", ex);
            }
        }
	}
}
