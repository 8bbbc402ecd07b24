using System;
using com.vision.smack.commandCenter;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.Deployer;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 互联互通断开：命令中心通知本单位与某个互联单位的互联关系断开后，主界面重新取互联单位列表。
    /// 与其他命令处理一样，GetInstance 第一次调用时注册到命令分发器。
    /// </summary>
    public class ConnectivityProcesser : ICommandProcessor
    {
        private const string CONNECTIVITY_DISCONNECT = "CONNECTIVITY_DISCONNECT";

        private static ConnectivityProcesser _instance;

        public static ConnectivityProcesser GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ConnectivityProcesser();
                CommandDispatcher.GetInstance().AddCommandListener(_instance);
            }
            return _instance;
        }

        public void ProcessCommand(CommandMessage command)
        {
            if (command == null || command.Command != CONNECTIVITY_DISCONNECT || command.IsOfflineMsg)
            {
                return;
            }
            command.Handled = true;
            Loger.Info("互联互通：命令中心消息！" + Environment.NewLine + command.body.text);
            try
            {
                string orgId = command.Parameters == null ? null : (string)command.Parameters.orgId;
                if (IMPPManager.Instance.frmMain != null)
                {
                    IMPPManager.Instance.frmMain.InterConnectionManager_Restart(orgId);
                }
            }
            catch (Exception ex)
            {
                PluginLog.CommandProcessorError(command, ex);
            }
        }
    }
}
