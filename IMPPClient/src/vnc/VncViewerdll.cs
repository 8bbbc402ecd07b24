/*
 * Launches the external file vncviewer.dll as a separate Win32 process on a worker thread and
 * waits there for it to exit. The constructor builds the command line from the chat window handle,
 * the remote IP and the caption, and creates m_thread without starting it; the caller must call
 * m_thread.Start. startVncViewer calls CreateProcess through P/Invoke with StringBuilder buffers,
 * blocks in WaitForSingleObject, reads the exit code and closes both returned handles. Failures
 * are logged, not thrown.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace IMPP.Client.vnc
{
    /// <summary>
    /// VNCViewer接口
    /// </summary>
    public class VncViewerdll
    {
        
            /// <summary>
            /// Passed as null for both security arguments in startVncViewer, so the process and
            /// thread get default security.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class SECURITY_ATTRIBUTES
            {
                public int nLength;
                public string lpSecurityDescriptor;
                public bool bInheritHandle;
            }
            [StructLayout(LayoutKind.Sequential)]
            public struct PROCESS_INFORMATION
            {
                public IntPtr hProcess;
                public IntPtr hThread;
                public int dwProcessId;
                public int dwThreadId;
            }
            /// <summary>
            /// Passed zero-initialised, so every field, including cb, is 0 or null when
            /// CreateProcess reads it.
            /// </summary>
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
            /// 调用VNCViewer
            /// </summary>
            public delegate int vncViewerDele(IntPtr hMoudle, System.Text.StringBuilder ip, IntPtr chat, System.Text.StringBuilder caption);

            /// <summary>
            /// CharSet.Auto selects the Unicode CreateProcessW on current Windows; the command line
            /// is a StringBuilder because that function may write into the buffer it is given.
            /// </summary>
            [DllImportAttribute("Kernel32.dll", CharSet = CharSet.Auto)]
            public static extern bool CreateProcess(System.Text.StringBuilder lpApplicationName,  //String命令
                System.Text.StringBuilder lpCommandLine,   //命令行参数及路径
                SECURITY_ATTRIBUTES lpProcessAttributes,  //通常为空
                SECURITY_ATTRIBUTES lpThreadAttributes,   //通常为空
                bool bInheritHandles,                     //通常为空
                int dwCreationFlags,                      //运行优先级为0
                System.Text.StringBuilder lpEnvironment,                      //通常为空
                System.Text.StringBuilder lpCurrentDirectory,                 //当前路径，通常为空
                ref STARTUPINFO lpStartupInfo,            //该进程窗口相关的属性
                ref PROCESS_INFORMATION lpProcessInformation//当前调用进程窗口属性，通常为空
                );
            [DllImport("Kernel32.dll")]
            public static extern uint WaitForSingleObject(
                IntPtr hHandle,        //创建的进程句柄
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
        /// Created by the constructor but not started; nothing is launched until the caller calls
        /// Start.
        /// </summary>
        public Thread m_thread;
        private String m_command;
        private IntPtr m_chatWnd;
        private String m_caption;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ip">远程IP</param>
        /// <param name="chatWnd">聊天窗口句柄</param>
        /// <param name="caption">聊天窗口标题</param>
        public VncViewerdll(String ip, IntPtr chatWnd, String caption)
        {
            // Example: a handle of 1234 gives "1234 " + ip + " " + caption, because
            // IntPtr.ToString prints the handle in decimal; a caption containing spaces becomes
            // several tokens.
            StringBuilder tempStr = new StringBuilder();
            tempStr.Append(chatWnd.ToString() + " ");
            tempStr.Append(ip + " ");
            tempStr.Append(caption);
            m_command = tempStr.ToString();

            m_chatWnd = chatWnd;
            m_caption = caption;
            m_thread = new Thread
                (new ThreadStart(startVncViewer));
        }

        /// <summary>
        /// 启动VNCViewer.dll方法
        /// </summary>
        private void startVncViewer()
        {
            try
            {
                String path = "vncviewer.dll";
                STARTUPINFO startupinfo = new STARTUPINFO();
                PROCESS_INFORMATION processInformation = new PROCESS_INFORMATION();

                // A false return is turned into an exception, so the catch below logs it and no
                // wait or handle close is attempted.
                if (CreateProcess(new StringBuilder(path), new StringBuilder(m_command), null, null, false, 0, null, null, ref startupinfo, ref processInformation) == false)
                {
                    throw new Exception("调用失败");
                }
                UInt32 exitCode = 0;
                // 2147483647 ms is about 24.8 days, so in practice this worker thread blocks until
                // the viewer process ends.
                WaitForSingleObject(processInformation.hProcess, 2147483647);
                GetExitCodeProcess(processInformation.hProcess, ref exitCode);

                // The handles are closed only on the success path, after the process has ended.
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
