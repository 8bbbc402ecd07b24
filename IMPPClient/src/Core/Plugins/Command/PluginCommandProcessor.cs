/*
 * Receives plugin-management commands from the command dispatcher and turns each into an action on
 * the plugin manager or its deployer. These actions are upgrade, install on enable or
 * authorization, unload on disable or revocation, delete, new-listing notices and enable-status
 * updates. A single lazily created instance registers itself as a dispatcher listener and
 * subscribes to the plugin manager's init-completed event. Commands that arrive before the manager
 * finishes initializing are held in a list and replayed when that event fires; later commands are
 * handled at once. Both paths run under the same lock, and each command is routed by its name to
 * one handler that reads its parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;

using com.vision.smack.commandCenter;
using com.vision.smack.packet;

using SELTEVIK.IMPP.DAL;

using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Core.Plugins;

using IMPP.Helper.Config;


namespace IMPP.Client.Core.Plugins.Command
{
    class PluginCommandProcessor : ICommandProcessor
    {
    
        #region 成员
        /// <summary>
        /// 指令处理类实例
        /// </summary>
        private static PluginCommandProcessor _instance;

        #endregion

        #region 成员
        /// <summary>
        /// 延迟处理指令，用来缓存在插件管理没有初始化前接收到的消息。
        /// </summary>
        private List<CommandMessage> _delayCommandList = new List<CommandMessage>();
        /// <summary>
        /// 指令处理同步锁
        /// </summary>
        private string _processCommandLock = "PluginProcessCommandLock";
        #endregion
        
        #region 构造函数

        /// <summary>
        /// 构造函数。
        /// </summary>
        private PluginCommandProcessor()
        {
            //先缓存接收到的消息，等待插件管理类初始化后，在处理
            PluginManager.GetInstance().PluginManagerInitCompleted += new EventHandler(pluginManager_PluginManagerInitCompleted);
        }

        #endregion

        #region 方法
        /// <summary>
        /// 处理指令
        /// </summary>
        /// <param name="command">指令</param>
        void ICommandProcessor.ProcessCommand(CommandMessage command)
        {
            // Until the manager is initialized the command is queued rather than handled, because
            // the handlers look plugins up through the manager.
            if (!PluginManager.GetInstance().InitCompleted)
            {
                _delayCommandList.Add(command);
            }
            else
            {
                // Same lock object as the replay in ProcessDelayCommand.
                lock (_processCommandLock)
                {
                    ResolveAndProcessCommand(command);
                }
            }
        }

        /// <summary>
        /// Hooked up in the constructor, so it fires once the manager finishes initializing and
        /// replays everything queued before that point.
        /// </summary>
        private void pluginManager_PluginManagerInitCompleted(object sender, EventArgs e)
        {
            ProcessDelayCommand();
            PluginLog.CommonLog("处理延迟指令");
        }
        /// <summary>
        /// 获取指令处理对象
        /// </summary>
        /// <returns>指令处理对象</returns>
        public static PluginCommandProcessor GetInstance()
        {
            // The first call builds the instance, which subscribes to the init event, and then
            // registers it with the dispatcher; later calls return that same instance.
            if (_instance == null)
            {
                _instance = new PluginCommandProcessor();
                // Registration comes after construction, so the init-event hook already exists
                // before any command can reach this listener.
                CommandDispatcher.GetInstance().AddCommandListener(_instance);
            }
            return _instance;
        }
        #endregion

        #region 成员方法
        /// <summary>
        /// 处理延迟指令
        /// </summary>
        private void ProcessDelayCommand()
        {
            lock (_processCommandLock)
            {
                // Replays commands in the order they were received.
                foreach (CommandMessage command in _delayCommandList)
                {
                    ResolveAndProcessCommand(command);
                }
            }
        }


        /// <summary>
        /// 解析和处理指令
        /// </summary>
        /// <param name="command">指令</param>
        private void ResolveAndProcessCommand(CommandMessage command)
        {
            try
            {
                // Set before dispatch so a recognized command counts as handled even if its
                // handler throws; only the default branch marks it unhandled.
                command.Handled = true;
                // Matching is exact and case-sensitive: "APP_UPGRADE" reaches ProcessUPGRADE,
                // while "app_upgrade" falls to the default branch.
                switch (command.Command)
                {
                    case "APP_UPGRADE"://更新
                        ProcessUPGRADE(command);
                        break;
                    case "APP_ENABLED"://使用
                        ProcessENABLED(command);
                        break;
                    case "APP_DISABLED"://禁用
                        ProcessDISABLED(command);
                        break;
                    case "APP_UNINSTALL"://删除
                        ProcessUNINSTALL(command);
                        break;
                    case "APP_CANCELAUTHORIZATION"://收回
                        ProcessCANCELAUTHORIZATION(command);
                        break;
                    case "APP_AUTHORIZATION"://分发
                        ProcessAUTHORIZATION(command);
                        break;
                    case "APP_PARAMETERCHANGE"://参数变更
                        ProcessPARAMETERCHANGE(command);
                        break;
                    case "APP_SHELF"://新插件上架
                        ProcessNEWPLUGIN(command);
                        break;
                    case "APP_UPDATE_ENABLE":
                        UpdatePluginEnableStatus(command);
                        break;
                    default:
                        command.Handled = false;
                        return;
                }

            }
            catch (NullReferenceException ex)
            {
                // Handler exceptions are logged with the command and swallowed, so one bad command
                // neither stops the replay loop nor propagates to the caller.
                PluginLog.CommandProcessorError(command, ex);
            }
            catch (Exception ex)
            {
                PluginLog.CommandProcessorError(command, ex);
            }
        }



        ///<summary>
        ///更新
        ///</summary>
        ///<param name="command"></param>
        private void ProcessUPGRADE(CommandMessage command)
        {
            // Only plugins the manager already knows are upgraded; an unknown ID returns without
            // action.
            CommandArgs arg = ResolveCommandArgs(command);

            PluginManager manager = PluginManager.GetInstance();

            IMPlugin _plugin = manager.GetPluginInfo(arg.PluginID);

            if (_plugin == null)
            {
                return;
            }
            string pluginID = _plugin.PluginID;
            // The version passed to the deployer is the locally recorded one, not a value from the
            // command; a non-numeric version throws and is logged upstream.
            Int32 version = Convert.ToInt32(_plugin.Version);
            manager.PluginDeployer.UpdatePlugin(pluginID, version);
        }
        ///<summary>
        ///启用
        ///</summary>
        ///<param name="command"></param>
        private void ProcessENABLED(CommandMessage command)
        {
            CommandInstallArgs arg = ResolveInstallCommandArgs(command);
            PluginManager manager = PluginManager.GetInstance();

            IMPlugin _plugin = manager.GetPluginInfo(arg.PluginID);

            // Enabling installs only a plugin the manager does not yet know; an already known
            // plugin is left unchanged.
            if (_plugin != null)
            {
                return;
            }

            PluginAuthInfo _installInfo = new PluginAuthInfo();
            _installInfo.PluginID = arg.PluginID;
            // Taken from the command's patch parameter; a non-numeric value throws here, so
            // nothing is installed.
            _installInfo.Version = Convert.ToInt32(arg.Version);
            _installInfo.DownloadPath = arg.DownLoadPath;
            // The download size comes from a default constant rather than from the command.
            _installInfo.DownloadFileSize = PluginDefaultValue.DownLoadFileSize;
            // Throws for an ID that is not a single directory name, which stops the install before
            // SubscribeAndInstallPlugin is called.
            _installInfo.SetupPath = GetSetupPath(arg.PluginID);
            // True only when installstatus equals the default-plugin code.
            _installInfo.IsDefaultPlugin = arg.InstallStatus == PluginDefaultValue.DefaultPluginCode;

            manager.SubscribeAndInstallPlugin(_installInfo);

        }
        ///<summary>
        ///禁用
        ///</summary>
        ///<param name="command"></param>
        private void ProcessDISABLED(CommandMessage command)
        {
            CommandArgs arg = ResolveCommandArgs(command);
            PluginManager manager = PluginManager.GetInstance();
            // Disabling only unloads the plugin; its files stay, unlike APP_UNINSTALL, which
            // deletes through the deployer.
            manager.UnLoadPlugin(arg.PluginID);
        }
        ///<summary>
        ///删除
        ///</summary>
        ///<param name="command"></param>
        private void ProcessUNINSTALL(CommandMessage command)
        {
            CommandArgs arg = ResolveCommandArgs(command);
            PluginManager manager = PluginManager.GetInstance();
            manager.PluginDeployer.DeletePlugin(arg.PluginID);

        }

        ///<summary>
        /// 收回
        ///</summary>
        ///<param name="command"></param>
        private void ProcessCANCELAUTHORIZATION(CommandMessage command)
        {
            CommandArgs arg = ResolveCommandArgs(command);
            PluginManager manager = PluginManager.GetInstance();
            // Revocation has the same effect as disabling: the plugin is unloaded and not deleted.
            manager.UnLoadPlugin(arg.PluginID);
        }
        /// <summary>
        /// 分发
        /// </summary>
        /// <param name="command"></param>
        private void ProcessAUTHORIZATION(CommandMessage command)
        {
            // Same install steps as ProcessENABLED, including the skip for an already known
            // plugin.
            CommandInstallArgs arg = ResolveInstallCommandArgs(command);
            PluginManager manager = PluginManager.GetInstance();

            IMPlugin _plugin = manager.GetPluginInfo(arg.PluginID);

            if (_plugin != null)
            {
                return;
            }

            PluginAuthInfo _installInfo = new PluginAuthInfo();
            _installInfo.PluginID = arg.PluginID;
            _installInfo.Version = Convert.ToInt32(arg.Version);
            _installInfo.DownloadPath = arg.DownLoadPath;
            _installInfo.DownloadFileSize = PluginDefaultValue.DownLoadFileSize;
            _installInfo.SetupPath = GetSetupPath(arg.PluginID);
            _installInfo.IsDefaultPlugin = arg.InstallStatus == PluginDefaultValue.DefaultPluginCode;

            manager.SubscribeAndInstallPlugin(_installInfo);
        }

        /// <summary>
        /// 获取插件安装目录，插件标识必须是插件目录下的单级名称
        /// </summary>
        /// <param name="pluginID">插件标识</param>
        /// <returns>安装目录</returns>
        private static string GetSetupPath(string pluginID)
        {
            // "weather" passes; "a/b" fails because GetFileName returns "b"; "." and ".." are
            // checked explicitly because GetFileName returns them unchanged.
            if (pluginID == "." || pluginID == ".." || Path.GetFileName(pluginID) != pluginID)
            {
                throw new ArgumentException("插件标识无效", "pluginID");
            }
            // Plain concatenation with no separator added, so the result is a subdirectory only if
            // PluginsPath already ends with one.
            return ConfigPath.Plugins.PluginsPath + pluginID;
        }

        ///<summary>
        ///参数变更
        ///</summary>
        ///<param name="command"></param>
        private void ProcessPARAMETERCHANGE(CommandMessage command)
        {
        }

        /// <summary>
        /// 解析指令
        /// </summary>
        /// <param name="command">指令</param>
        /// <returns>指令参数</returns>
        private CommandArgs ResolveCommandArgs(CommandMessage command)
        {
            CommandArgs arg = new CommandArgs();

            // Only appId is read; a null Parameters throws NullReferenceException, which
            // ResolveAndProcessCommand catches and logs.
            arg.PluginID = command.Parameters.appId;

            return arg;
        }

        /// <summary>
        /// 解析指令
        /// </summary>
        /// <param name="command">指令</param>
        /// <returns>指令参数</returns>
        private CommandInstallArgs ResolveInstallCommandArgs(CommandMessage command)
        {
            CommandInstallArgs arg = new CommandInstallArgs();

            // Maps url to DownLoadPath, patch to Version and installstatus to InstallStatus, all
            // unconverted.
            arg.PluginID = command.Parameters.appId;
            arg.DownLoadPath = command.Parameters.url;
            arg.Version = command.Parameters.patch;
            arg.InstallStatus = command.Parameters.installstatus;

            return arg;
        }

        /// <summary>
        /// 处理上架指令
        /// </summary>
        /// <param name="command">上架指令内容</param>
        private void ProcessNEWPLUGIN(CommandMessage command)
        {
            ResolveCommandArgs(command);
            bool result = false;
            // Only a listing whose forPC parameter is exactly the string "true" is acted on; any
            // other value, or missing parameters, is ignored.
            if (command != null && command.Parameters != null && command.Parameters.forPC == "true")
            {
                result = true;
            }
            if(result){
                    //保存更新消息
                    IMPPDAL.Instance.SavePluginUpdateMsg(command.id, command.Parameters.appId, "", command.Time, "", "true", "false");

                    // The update message is saved before the event is published, so the stored
                    // record exists by the time listeners react.
                    PluginManager Manager = PluginManager.GetInstance();
                    if (Manager != null)
                    {
                        Manager.PublishPluginUpdateCommandEvent(command);
                    }
            }
                     
        }
        private void UpdatePluginEnableStatus(CommandMessage command)
        {
            // appId and enable must both be non-null here and non-empty below; for example, an
            // enable value of "" is ignored.
            if (command != null && command.Parameters != null && command.Parameters.appId != null && command.Parameters.enable != null)
            {
                var manager = PluginManager.GetInstance();
                if (manager != null && !string.IsNullOrEmpty(command.Parameters.appId) && !string.IsNullOrEmpty(command.Parameters.enable))
                {
                    var enable = command.Parameters.enable;
                    // The enable value is forwarded as the raw string, without conversion to a
                    // boolean.
                    manager.PlulishPluginUpdateEnableStatus(command.Parameters.appId, enable);
                }
            }
        }
        #endregion
    }
}
