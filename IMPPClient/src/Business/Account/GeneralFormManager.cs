/*
 * Opens web-page business plugins inside the client. OpenGenralForm wraps a URL in an IMPlugin
 * backed by a GeneralPlugin, registers it with PluginManager together with an AppInfoDTO, and
 * starts it. InitGeneralPluginInfo registers the account page under the fixed AccountID without
 * starting it. OpenFormByType starts that registered entry if it exists; otherwise it builds the
 * account URL from the APP server config and the current user and opens it through OpenGenralForm.
 * Each method catches and logs its exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using IMPP.Client.Business.Account;
using IMPP.Client.Business.ResourceManage;
using IMPP.Common;
using IMPP.Client.Core.Plugins.Manager;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.Account
{
    public static class GeneralFormManager
    {
        /// <summary>
        /// GeneralPlugin.DoCloseAction compares against this same literal to keep the account entry
        /// registered after its window closes, so the two must change together.
        /// </summary>
        public const string AccountID = "general.account"; //账户ID与原来的ID保持一致

        //存储插件列表
        public static List<AppInfoDTO> PluginsInfo = new List<AppInfoDTO>();

        /// <summary>
        /// The placeholders, in order, take the user's Id, Name, CompanyID, DeptID and Jid, and the
        /// ServiceManager.GetAuthUrl output is appended after this query.
        /// </summary>
        private static string _urlParam = "?cn={0}&userName={1}&orgId={2}&deptId={3}&jid={4}&device=pc";

        public const string HasTaskParam = "queryShowWarn?cn={0}&orgId={1}";

        public static void OpenGenralForm(string name, string url, string pluginID = "")
        {
            try
            {
                IMPlugin oPlugin = new IMPlugin();
                oPlugin.Clazz = string.Empty;
                oPlugin.Command = url;
                oPlugin.ImageLarge = ResManager<System.Drawing.Image>.Resource("account_plugin_logo");
                oPlugin.ImageNormal = ResManager<System.Drawing.Image>.Resource("account_plugin_logo");
                oPlugin.ImageSmall = ResManager<System.Drawing.Image>.Resource("account_plugin_logo");
                oPlugin.Lib = string.Empty;
                oPlugin.Name = name;
                oPlugin.Order = 99;
                oPlugin.Path = string.Empty;
                // An empty pluginID yields a fresh GUID, so each such call registers a separate
                // plugin, while a given ID such as AccountID reuses one identity.
                oPlugin.PluginID = !string.IsNullOrEmpty(pluginID) ? pluginID : Guid.NewGuid().ToString();
                oPlugin.MainPluginObject = new GeneralPlugin() { PluginID = oPlugin.PluginID };
                oPlugin.Version = "6001";//业务插件版本，和平台做区分

                AppInfoDTO info = new AppInfoDTO();
                info.appMark = oPlugin.PluginID;
                info.appName = name;
                info.appType = "平台工具";
                PluginManager.GetInstance().AddGeneralPluginInfo(oPlugin, info);
                
                //打开插件窗口
                PluginManager.GetInstance().StartPlugin(oPlugin.PluginID);
            }
            catch (Exception e)
            {
                Loger.Error("OpenGenralForm", e);
            }
        }

        public static void OpenFormByType(GeneralFormType type)
        {
            try
            {
                // Only GeneralFormType.Account has a case; any other value does nothing.
                switch (type)
                {
                    case GeneralFormType.Account:
                        {
                            // If InitGeneralPluginInfo already registered the entry, it is reused
                            // instead of building a new URL.
                            if (PluginManager.GetInstance().GetPluginInfo(AccountID) != null)
                            {
                                PluginManager.GetInstance().StartPlugin(AccountID);
                            }
                            else
                            {
                                Boolean _enable = Config.BaseConfig.AccountEnable();
                                string url = string.Empty;
                                if (Config.ServerInfo != null && Config.ServerInfo.APPServer != null)
                                {
                                    Server _server = Config.ServerInfo.APPServer;
                                    url =  _server.Protocol + "://" + _server.IP + ":"  + _server.Port;
                                }
                                 
                                // Nothing opens when the account feature is disabled or no APP
                                // server is configured, because url then stays empty.
                                if (_enable && !string.IsNullOrEmpty(url))
                                {
                                    UserInfo user = IMPPManager.Instance.UserInfo;

                                    var apiPath = string.Format(url + "/plugins-account" + "/pc" + "/index" + _urlParam, user.Id, user.Name, user.CompanyID, user.DeptID, user.Jid);
                                    apiPath = apiPath + ServiceManager.GetAuthUrl();
                                    OpenGenralForm("账户", apiPath, AccountID);
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("OpenFormByType", ex);
            }
        }

        public static void SetPluginsInfo(List<AppInfoDTO> appInfo)
        {
            PluginsInfo = appInfo;
        }

        /// <summary>
        /// 初始化业务插件信息
        /// </summary>
        public static void InitGeneralPluginInfo()
        {
            try
            {
                Boolean _enable = Config.BaseConfig.AccountEnable();
                // ServerInfo and APPServer are read here without the null checks used in
                // OpenFormByType. If either is missing, the exception is logged by the catch and
                // nothing is registered.
                Server _server = Config.ServerInfo.APPServer;
                string url = _server.Protocol + "://" + _server.IP + ":" + _server.Port;
                UserInfo user = IMPPManager.Instance.UserInfo;

                var apiPath = string.Format(url + "/plugins-account" + "/pc" + "/index" + _urlParam, user.Id, user.Name, user.CompanyID, user.DeptID, user.Jid);
                apiPath = apiPath + ServiceManager.GetAuthUrl();
                IMPlugin oPlugin = new IMPlugin();
                oPlugin.Clazz = string.Empty;
                oPlugin.Command = apiPath;
                oPlugin.ImageLarge = ResManager<System.Drawing.Image>.Resource("account_plugin_logo");
                oPlugin.ImageNormal = ResManager<System.Drawing.Image>.Resource("account_plugin_logo");
                oPlugin.ImageSmall = ResManager<System.Drawing.Image>.Resource("account_plugin_logo");
                oPlugin.Lib = string.Empty;
                oPlugin.Name = "账户";
                oPlugin.Order = 99;
                oPlugin.Path = string.Empty;
                oPlugin.PluginID = AccountID;
                oPlugin.MainPluginObject = new GeneralPlugin() { PluginID = oPlugin.PluginID };
                oPlugin.Version = "6001";//业务插件版本，和平台做区分

                AppInfoDTO info = new AppInfoDTO();
                info.appMark = oPlugin.PluginID;
                info.appName = "账户";
                info.appType = "平台工具";
                // The plugin is only registered here; its window opens later, when OpenFormByType
                // calls StartPlugin(AccountID).
                PluginManager.GetInstance().AddGeneralPluginInfo(oPlugin, info);
            }
            catch (Exception e)
            {
                Loger.Error("InitGeneralPluginInfo", e);
            }
        }
    }
}
