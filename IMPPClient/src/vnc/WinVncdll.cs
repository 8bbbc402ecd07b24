/*
 * Launches the VNC server file tvnserver.dll as a separate Win32 process on a worker thread and
 * waits there until it exits. The constructor stores the command-line string and creates m_thread
 * without starting it; startWinVNC in VncMessageDamon starts it. The thread body calls
 * CreateProcess through P/Invoke, blocks in WaitForSingleObject, reads the exit code and closes
 * the process and thread handles. Any failure, including a false CreateProcess result, is logged
 * instead of propagated.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace IMPP.Client.vnc
{
    /// <summary>
    /// 远程协助服务端接口
    /// </summary>
    public class WinVncdll
    {
        /// <summary>
        /// WinVNC安全属性
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SECURITY_ATTRIBUTES
        {
            public int nLength;
            public string lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        /// <summary>
        /// WinVNC启动进程信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public int lpTitle;
            public int dwX;
            public int dwY;
            public int dwXSize;
            public int dwYSize;
            public int dwXCountChars;
            public int dwYCountChars;
            public int dwFillAttribute;
            public int dwFlags;
            public int wShowWindow;
            public int cbReserved2;
            public byte lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        /// <summary>
        /// The Unicode form is selected under CharSet.Auto, and the command line is a StringBuilder
        /// because CreateProcessW may modify its buffer.
        /// </summary>
        [DllImportAttribute("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CreateProcess(System.Text.StringBuilder lpApplicationName,//String命令
            System.Text.StringBuilder lpCommandLine,//命令行参数及路径
            SECURITY_ATTRIBUTES lpProcessAttributes,//通常为空
            SECURITY_ATTRIBUTES lpThreadAttributes,//通常为空
            bool bInheritHandles,//通常为空
            int dwCreationFlags,//运行优先级为0
            System.Text.StringBuilder lpEnvironment,//通常为空
            System.Text.StringBuilder lpCurrentDirectory,//当前路径，通常为空
            ref STARTUPINFO lpStartupInfo,//该进程窗口相关的属性
            ref PROCESS_INFORMATION lpProcessInformation//当前调用进程窗口属性，通常为空
            );
        [DllImport("Kernel32.dll")]
        public static extern uint WaitForSingleObject(
            IntPtr hHandle,   //创建的进程句柄
            UInt32 dwMilliseconds  //时间间隔，2147483647为无限大
            );
        [DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);
        [DllImport("Kernel32.dll")]
        private static extern bool GetExitCodeProcess(
                IntPtr hProcess,
                ref uint lpExitCode
        );

        /// <summary>
        /// The caller must call Start; the process is created on that thread, not in the
        /// constructor.
        /// </summary>
        public Thread m_thread;
        private String m_handleStr;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="handleStr">聊天窗口句柄</param>
        public WinVncdll(String handleStr)
        {
            // The string is used unchanged as the whole command line of the server process.
            m_handleStr = handleStr;
            m_thread = new Thread
                (new ThreadStart(startWinVnc));
        }

        /// <summary>
        /// 启动WinVNC.dll
        /// </summary>
        private void startWinVnc()
        {
            try
            {
                String path = "tvnserver.dll";

                STARTUPINFO startupinfo = new STARTUPINFO();
                PROCESS_INFORMATION processInformation = new PROCESS_INFORMATION();
                // Both security arguments are null and the startup structure is all zero, so
                // Windows defaults apply; a false result becomes an exception that the catch below
                // logs.
                if (CreateProcess(new StringBuilder(path), new StringBuilder(m_handleStr), null, null, false, 0, null, null, ref startupinfo, ref processInformation) == false)
                {
                    throw new Exception("调用失败");
                }
                UInt32 exitCode = 0;
                // 2147483647 ms is about 24.8 days, so the thread stays blocked until the server
                // process exits, for example after CloseWinVnc sends it WM_CLOSE.
                WaitForSingleObject(processInformation.hProcess, 2147483647);
                GetExitCodeProcess(processInformation.hProcess, ref exitCode);

                CloseHandle(processInformation.hProcess);
                CloseHandle(processInformation.hThread);
            }
            catch (NullReferenceException e)
            {
                Utilities.Lib.Base.NLog.Loger.Error(e);
            }
            catch (Exception e)
            {
                Utilities.Lib.Base.NLog.Loger.Error(e);
            }
        }
    }
}
