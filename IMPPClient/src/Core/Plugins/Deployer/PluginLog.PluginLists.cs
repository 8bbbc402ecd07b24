/*
 * Static logging helpers for plugin handling that write Info-level lines through Loger. The
 * private constructor means the class is never instantiated.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.Plugins.Deployer
{
    /// <summary>
    /// 插件处理日志类
    /// </summary>
    public partial class PluginLog
    {
        #region Constructor

        /// <summary>
        /// 初始化插件处理日志类的新实例
        /// </summary>
        private PluginLog()
        {
        }

        #endregion

        #region pubilc

        /// <summary>
        /// Writes two lines: one noting the call and one with the names joined by commas. A null
        /// array makes string.Join throw ArgumentNullException.
        /// </summary>
        public static void GetPluginNameList(string[] names)
        {
            Loger.Info("PC应用---->调用获取应用名称列表接口");
            Loger.Info("PC应用---->获取应用名称列表:" + string.Join(",", names));
        }





        /// <summary>
        /// 获取本地存储的轻应用顺序时出现异常
        /// </summary>
        /// <param name="error">异常信息</param>
        public static void GetLocalAppOrderListError(Exception error)
        {
            // Logs only the exception message at Info level; the stack trace is not recorded.
            Loger.Info("获取本地存储的轻应用顺序时出现异常 " + error.Message);
        }


        #endregion


    }
}
