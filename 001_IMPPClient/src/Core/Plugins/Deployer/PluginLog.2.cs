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
    public class PluginLog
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
        /// string.Join throws when names is null.
        /// </summary>
        public static void GetPluginNameList(string[] names)
        {
            Loger.Info("PC应用---->调用获取应用名称列表接口");
            Loger.Info("PC应用---->获取应用名称列表:" + string.Join(",", names));
        }

        /// <summary>
        /// 获取插件认证列表时发生错误
        /// </summary>
        /// <param name="ex">异常错误信息</param>
        public static void GetPluginAutInfoError(Exception ex)
        {
            Loger.Info("PC应用---->调用获取应用认证列表接口");
            Loger.Error("获取插件认证列表时发生错误", ex);
        }
        /// <summary>
        /// 请求轻应用补丁升级信息时出错
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        /// <param name="ex">异常错误信息</param>
        public static void RequestAppPatchListError(String pluginID, Exception ex)
        {

            // The pluginID parameter is not written to the log.
            Loger.Info("PC应用---->调用获取应用补丁列表接口");
            Loger.Info("PC应用---->获取应用");
            Loger.Error("请求轻应用补丁升级信息时出错", ex);
        }

        /// <summary>
        /// 订阅轻应用
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        /// <param name="version">插件版本</param>
        public static void SubscribePlugin(String pluginID, String version)
        {
            Loger.Info("PC应用---->调用应用下载（升级）接口");
            var sb = new StringBuilder();
            sb.Append("订阅轻应用：pluginID=").Append(pluginID).Append(",插件版本：").Append(version);

            Loger.Info(sb.ToString());
        }

        /// <summary>
        /// 退订轻应用
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        public static void UnSubscribePlugin(String pluginID)
        {
            Loger.Info("退订轻应用：pluginID=" + pluginID);
        }

        /// <summary>
        /// 获取轻应用顺序列表出现异常
        /// </summary>
        /// <param name="ex">异常信息</param>
        public static void RequestAppOrderListError(Exception ex)
        {
            // Writes the method name as the first argument and the Chinese text as the second
            // argument.
            Loger.Info("RequestAppOrderList", "获取轻应用顺序列表出现异常 ");
            Loger.Error("RequestAppOrderListError", ex);
        }

        /// <summary>
        /// 获取本地存储的轻应用顺序时出现异常
        /// </summary>
        /// <param name="error">异常信息</param>
        public static void GetLocalAppOrderListError(Exception error)
        {
            // Only the message is kept; the stack trace is not logged.
            Loger.Info("获取本地存储的轻应用顺序时出现异常 " + error.Message);
        }

        /// <summary>
        /// 上传轻应用顺序时出现异常
        /// </summary>
        /// <param name="error">异常信息</param>
        public static void UploadPluginOrderListError(Exception error)
        {
            // Logged at Info level with the message only, so the stack trace is lost.
            Loger.Info("上传轻应用顺序时出现异常 " + error.Message);
        }

        #endregion

        /// <summary>
        /// 写入获取应用商店列表日志
        /// </summary>
        /// <param name="message">日志内容</param>
        public static void CommonLog(string message)
        {
        }

    }
}
