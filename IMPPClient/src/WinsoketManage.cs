using System;
using System.Diagnostics;
using System.IO;
using IMPP.Helper.Config;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 网络套接字修复：登录时多次连接服务器失败且门户开启了 Winsocket_Repair，登录窗体登记一次修复；
    /// 下次启动时执行 netsh winsock reset 并清除登记。
    /// </summary>
    public static class WinsoketManage
    {
        private const string RepairFlagFile = "winsocket.repair";

        private static string FlagPath
        {
            get { return Path.Combine(ConfigPath.RootApplicationPath, RepairFlagFile); }
        }

        /// <summary>
        /// 登记一次修复，下次启动时执行
        /// </summary>
        public static void RegisterRepair()
        {
            try
            {
                Directory.CreateDirectory(ConfigPath.RootApplicationPath);
                File.WriteAllText(FlagPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch (Exception ex)
            {
                Loger.Error("WinsoketManage-RegisterRepair", ex);
            }
        }

        /// <summary>
        /// 有登记时执行修复；返回本次启动是否做了修复
        /// </summary>
        public static bool WinsocketRepair()
        {
            try
            {
                if (!File.Exists(FlagPath))
                {
                    return false;
                }
                File.Delete(FlagPath);
                ProcessStartInfo info = new ProcessStartInfo("netsh", "winsock reset");
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (Process p = Process.Start(info))
                {
                    p.WaitForExit(30000);
                    return p.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("WinsoketManage-WinsocketRepair", ex);
                return false;
            }
        }
    }
}
