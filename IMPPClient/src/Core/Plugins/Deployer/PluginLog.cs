/*
 * Static, partial logging surface for the plugin framework. Other plugin code calls its named
 * hooks at each step or failure, passing the plugin ID or path and the exception or failure text;
 * PluginAuth and PluginLocalConfig are such callers. UploadOpenPluginLog is the member here that
 * writes through Loger, combining an operation code from PluginCoding, a millisecond timestamp
 * from GetTimeStamp and the module name into one Debug entry. Its own failures are caught, written
 * as an Error entry, and shown in a message box only when the _assert switch is on.
 */
using com.vision.smack.commandCenter;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Model.Constant;
using System;
using System.Collections.Generic;
using Utilities.Lib.Base.NLog;
using System.Windows.Forms;


namespace IMPP.Client.Core.Plugins.Deployer
{
    public partial class PluginLog
    {
        /// <summary>
        /// Prefixed to the text of the error entry written when UploadOpenPluginLog fails.
        /// </summary>
        private static readonly string _logFileName = "应用框架";
        /// <summary>
        /// When true, a failure inside UploadOpenPluginLog also shows its error text in a
        /// MessageBox; it starts as false.
        /// </summary>
        private static bool _assert = false;//断言开关

        /// <summary>
        /// Placed in the open-plugin log entry between the timestamp and the plugin name.
        /// </summary>
        private static readonly string _module = "应用框架";//日志所属业务

        //消息处理全局错误
        public static void GlobalMessageHandlerError(Exception exc, string occurplace)
        {
        }
        //指令处理错误
        public static void CommandProcessorError(CommandMessage command, Exception exc)
        {
        }
        //请求应用补丁信息失败
        public static void RequestAppPatchListError(string pluginID, Exception exc)
        {
        }
        //上传应用排序失败
        public static void UploadPluginOrderListError(Exception exc)
        {
        }
        //获取应用排序失败
        public static void RequestAppOrderListError(Exception exc)
        {
        }
        //存储本地配置失败
        public static void WriteLocalConfigError(Exception exc)
        {
        }
        //加载本地配置失败
        public static void ReadLocalConfigError(Exception exc)
        {
        }
        //应用output消息发送处理失败
        public static void CallPluginMessageNotifyEventError(string pluginID, Exception exc)
        {
        }
        //调用应用初始化完成出错
        public static void CallPluginManagerInitCompletedEventError(Exception exc)
        {
        }
        //应用初始化错误
        public static void CallPluginManagerInitFailEventError(Exception exc)
        {
        }
        //应用排序改变错误
        public static void CallPluginOrderChangedEventError(Exception exc)
        {
        }
        //应用初始化错误
        public static void CallPluginInitError(string pluginID, Exception exc)
        {
        }
        //触发maintoolbar上的按钮点击事件错误
        public static void CallPluginDoMainToolBarActionError(string pluginID, Exception exc)
        {
        }
        //加载todo窗体错误
        public static void LoadTodoFormError(string pluginID, Exception exc)
        {
        }
        //打开插件窗体错误
        public static void OpenPluginFormError(string pluginID, Exception exc)
        {
        }
        //withlogo图片转换出错
        public static void PluginImageConvertError(string pluginID, Exception exc)
        {
        }
        //应用商店logo图片转换错误
        public static void AppStoreImageConvertError(string pluginID, Exception exc)
        {
        }
        //请求应用类型列表失败
        public static void RequestAppTypeError(Exception exc)
        {
        }
        //请求应用列表失败
        public static void RequestAppStoreListError(Exception exc)
        {
        }
        //应用下载线程方法出错
        public static void AppStoreDownloadError(Exception exc)
        {
        }
        //App下载线程方法返回值出错
        public static void AppStoreDownloadThreadReturnValueError(string ret)
        {
        }
        //响应下载进度出错
        public static void CallPluginDownloadProgressEventError(string pluginID, Exception exc)
        {
        }
        //响应插件下载错误出错
        public static void CallPluginDownloadErrorEvent(string pluginID, Exception exc)
        {
        }
        //响应插件下载取消处理出错
        public static void CallPluginDownloadCancelEventError(string pluginID, Exception exc)
        {
        }
        //响应插件安装完成处理出错
        public static void CallPluginInstallCompleteEventError(string pluginID, Exception exc)
        {
        }
        //响应插件删除完成处理出错
        public static void CallPluginDeleteEventError(string pluginID, Exception exc)
        {
        }
        //加载本地应用错误
        public static void AddLocalPluginError(string pluginPath, Exception exc)
        {
        }
        //解压许错误
        public static void UnZipError(string pluginID, Exception exc)
        {
        }
        //服务端获取插件权限信息错误
        public static void GetPluginAutInfoError(Exception exc)
        {
        }
        //下载应用错误
        public static void DownLoadPluginError(string pluginID, Exception exc)
        {
        }
        //加载应用错误
        public static void LoadPluginError(string pluginPath, Exception exc)
        {
        }
        //删除应用错误
        public static void DeletePluginError(string pluginID, Exception exc)
        {
        }
        //加载应用权限信息出错
        public static void LoadPluginAuthInfoError(string pluginID, Exception exc)
        {
        }
        //加载应用事件出错
        public static void LoadPluginEventError(string pluginID, Exception exc)
        {
        }
        //调用应用销毁事件出错
        public static void CallPluginDestroyError(string pluginID, Exception exc)
        {
        }
        //调用应用关闭事件出错
        public static void CallPluginCloseError(string pluginID, Exception exc)
        {
        }
        //应用绘制错误
        public static void PaintError(string control, Exception exc)
        {

        }
        //插件浮动按钮点击出错
        public static void FloatButtonClickError(string pluginID, Exception exc)
        {

        }


        //应用output消息处理错误
        public static void PluginMessageNotifyFail(string pluginID)
        {
        }
        //打开应用窗体错误
        public static void OpenPluginFormFail(string pluginID, string failInfo)
        {
        }
        //加载本地插件XML文件错误
        public static void LoadLocalPluginXMLFail(string pluginPath)
        {
        }
        public static void AddLocalPluginFail(string pluginID)
        {
        }
        //应用商店更新应用状态失败
        public static void AppStroeUpdatePluginStateFail(string pluginID, string failInfo)
        {
        }
        //应用加载失败
        public static void LoadPluginFail(string pluginPath, string failInfo)
        {
        }
        public static void AskUnloadPluginFail(string pluginID)
        {
        }
        //请求应用关闭失败
        public static void AskClosePluginFail(string pluginID)
        {
        }
        //请求应用删除失败
        public static void AskDeletePluginFail(string pluginID)
        {
        }
        //删除应用失败
        public static void DeletePluginFail(string pluginID, string Path)
        {
        }

        public static void PluginManagerInitStart()
        {

        }
        public static void PluginManagerInitComplete()
        {

        }
        public static void SubscribePlugin(string pluginID, string ret)
        {

        }
        public static void UnSubscribePlugin(string pluginID)
        {

        }
        /// <summary>
        /// PluginAuth.AddPluginAuth calls this after storing the entry, and never for an info
        /// skipped because its DownloadPath is blank.
        /// </summary>
        public static void AddLocalPluginAuth(PluginAuthInfo info)
        {

        }
        /// <summary>
        /// PluginAuth.RemovePluginAuth calls this with the requested ID whether or not a matching
        /// entry existed.
        /// </summary>
        public static void RemoveLocalPluginAuth(string pluginID)
        {

        }

        public static void AskloadPlugin(string pluginPath)
        {

        }
        public static void AskClosePlugin(string pluginID)
        {

        }
        public static void ClosePlugin(string pluginID)
        {

        }
        public static void AskUnloadPlugin(string pluginID)
        {

        }
        public static void UnloadPlugin(string pluginID)
        {

        }
        public static void AskDeletePlugin(string pluginID)
        {

        }
        public static void DeletePlugin(string pluginID)
        {

        }
        public static void InstallPluginComplete(string pluginID)
        {

        }
        public static void InstallPluginEnd(string pluginID)
        {

        }

        public static void InstallPluginBegin(string pluginID)
        {

        }
        public static void DownLoadPluginEnd(string pluginID)
        {

        }
        public static void DownLoadPluginBegin(string pluginID)
        {

        }

        public static void AskForDownLoadPlugin(string pluginID)
        {

        }
        public static void AskForInstallPlugin(string pluginID)
        {

        }



        public static void PluginLocalList(List<PluginLocalInfo> infos)
        {

        }
        /// <summary>
        /// Receives the whole accumulated list at the end of InitPluginAuthList, including entries
        /// added by earlier calls.
        /// </summary>
        public static void PluginAuthList(List<PluginAuthInfo> infos)
        {

        }
        /// <summary>
        /// Receives the array after the pcversion filter, before the subscription and limit checks
        /// drop further records.
        /// </summary>
        public static void AppInfoDTOList(AppInfoDTO[] apps)
        {

        }
        public static void StoreAppInfoDTOList(AppInfoDTO[] apps)
        {

        }
        public static void StoreAppTypeList(string[] types)
        {

        }
        public static void CommonLog(string str)
        {

        }


        /// <summary>
        /// Writes one Debug entry under IMPPLogConstant.Plugin recording that a plugin was opened.
        /// Any exception is caught here, so callers never see a logging failure.
        /// </summary>
        public static void UploadOpenPluginLog(string pluginID, string pluginName)
        {
            try
            {
                // false selects milliseconds rather than seconds.
                long time = PluginLog.GetTimeStamp(false);

                // The parts are joined with no separator: pluginID "abc" and time 12345 give
                // "100801001abc12345" followed by the module text and the plugin name, so anything
                // reading the entry must split it by known lengths.
                Loger.Debug(PluginCoding.OpenPlugin + pluginID + time + _module + pluginName, IMPPLogConstant.Plugin);
            }
            catch (Exception exc)
            {
                // Error text framed by begin and end markers, with the local date and time and the
                // exception message, then prefixed with _logFileName.
                string strContent = "----上传打开应用操作日志失败Begin----";
                strContent += (GetDateTimeNow() + "Exception: " + exc.Message);
                strContent += "----End----";
                Loger.Error(_logFileName + strContent, IMPPLogConstant.Plugin);
                // The message box appears only while the _assert switch is true.
                if (_assert)
                {
                    MessageBox.Show(strContent);
                }
            }
        }
        /// <summary>
        /// Time since the Unix epoch in UTC; true, the default, gives whole seconds and false gives
        /// milliseconds.
        /// </summary>
        public static long GetTimeStamp(bool bflag = true)
        {
            // UtcNow is used so the count does not depend on the machine's time zone.
            TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            if (bflag)
            {
                // "f0" rounds to a whole number with no separators before parsing: a span of 90.6
                // seconds gives "91" and then 91.
                return long.Parse(span.TotalSeconds.ToString("f0"));
            }
            // The same span in milliseconds: 90.6 seconds gives 90600.
            return long.Parse(span.TotalMilliseconds.ToString("f0"));
        }
        /// <summary>
        /// Local date and time for human reading; the format follows the current culture.
        /// </summary>
        private static string GetDateTimeNow()
        {
            return "日期：" + DateTime.Now.ToShortDateString() + "时间：" + DateTime.Now.ToLongTimeString();
        }
    }
}
