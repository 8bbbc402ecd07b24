using System.Windows.Forms;
using Microsoft.Win32;

namespace IMPP.RaldeRia.ButtonManage
{
    /// <summary>
    /// 悬浮球的设置：永久关闭标识（与客户端 RaldeRiaManage 读取的 HKEY_CURRENT_USER\ralderiaReport 相同）和开机自启动
    /// </summary>
    public static class ButtonManage
    {
        private const string _ralderiaReport = "ralderiaReport";
        private const string _isCloseForever = "isCloseForever";
        private const string _runKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string _autoRunName = "IMPP.RaldeRia";

        /// <summary>
        /// 写入是否永久关闭（"true" 时客户端登录后不再自动启动悬浮球）
        /// </summary>
        public static void SetRaldeRiaReportRegistry(string isClosed)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(_ralderiaReport + "\\" + _isCloseForever))
            {
                rk.SetValue(_isCloseForever, isClosed);
            }
        }

        /// <summary>
        /// 是否开机自启动
        /// </summary>
        public static bool IsAutoRun()
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(_runKey))
            {
                return rk != null && rk.GetValue(_autoRunName) != null;
            }
        }

        /// <summary>
        /// 设置开机自启动（写入或删除当前用户 Run 项）
        /// </summary>
        public static void SetAutoRun(bool isAutoRun)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(_runKey))
            {
                if (isAutoRun)
                {
                    rk.SetValue(_autoRunName, "\"" + Application.ExecutablePath + "\"");
                }
                else
                {
                    rk.DeleteValue(_autoRunName, false);
                }
            }
        }
    }
}
