/*
 * Handles balance commands from the command center. The first GetInstance call creates the single
 * processor and registers it with CommandDispatcher; after that, ProcessCommand receives the
 * dispatched messages. For an ACCOUNT_BALANCE command it parses the message body text as
 * SigninInfoJson. It then passes the balance and a show flag to the main form's AccountSignin, and
 * logs malformed payloads through PluginLog.
 */
using System;
using com.vision.smack.commandCenter;
using IMPP.Client.Core.Plugins.Deployer;
using Utilities.Lib.Base.NLog;
using System.Web.Script.Serialization;
using IMPP.Client.Core.MessageEngine;
using IMPP.Common;

namespace IMPP.Client.Business.Account
{
    public class AccountProcessor : ICommandProcessor
    {
        private static AccountProcessor _instance;

        public static AccountProcessor GetInstance()
        {
            if (_instance == null)
            {
                _instance = new AccountProcessor();
                CommandDispatcher.GetInstance().AddCommandListener(_instance);
            }
            return _instance;
        }

        public void ProcessCommand(CommandMessage command)
        {
            // Offline messages, and commands without a name or parameters, return at once and
            // leave Handled unchanged.
            if (command == null || string.IsNullOrEmpty(command.Command) || command.Parameters == null
                || command.IsOfflineMsg)
            {
                return;
            }

            if (command.Command == "ACCOUNT_BALANCE")
            {
                // Handled is set before the payload is checked, so a malformed ACCOUNT_BALANCE
                // message is still marked as handled.
                command.Handled = true;
                Loger.Info("账户：命令中心消息！" + System.Environment.NewLine + command.body.text);

                JavaScriptSerializer js = new JavaScriptSerializer();
                SigninInfoJson obj = js.Deserialize<SigninInfoJson>(command.body.text);

                if (obj != null && obj.Body != null && obj.Body.args != null
                    && !string.IsNullOrEmpty(obj.Body.args.balance)
                    && !string.IsNullOrEmpty(obj.Body.args.show))
                {
                    Boolean _show = false;
                    try
                    {
                        // Convert.ToBoolean accepts only "true" or "false" in any letter case. Any
                        // other value, such as "1", throws and is logged, and the form is still
                        // updated with show left false.
                        _show = Convert.ToBoolean(obj.Body.args.show);
                    }
                    catch (Exception ex)
                    {
                        PluginLog.CommandProcessorError(command, ex);
                    }

                    IMPPManager.Instance.frmMain.AccountSignin(obj.Body.args.balance, _show);

                    return;
                }
                else
                {
                    PluginLog.CommandProcessorError(command, new Exception());
                }
            }
        }
    }
}
