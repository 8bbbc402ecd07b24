/*
 * Handles the command center's "CUSTOMER_TRANSFER" command by parsing its JSON body, finding the
 * single chat for the previous customer-service ID and passing the current ID to that chat's open
 * window. The single instance registers itself with the CommandDispatcher when first requested.
 */
using com.vision.smack;
using com.vision.smack.commandCenter;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.Framework.Utils;
using IMPP.Common.Json;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.CustomerService
{
   public class CustomerServiceProcessor : ICommandProcessor
    {
        private static CustomerServiceProcessor _instance;

        /// <summary>
        /// Creation and dispatcher registration happen together on the first call only, so later
        /// calls return the same listener without registering it again.
        /// </summary>
        public static CustomerServiceProcessor GetInstance()
        {
            if (_instance == null)
            {
                _instance = new CustomerServiceProcessor();

                CommandDispatcher.GetInstance().AddCommandListener(_instance);
            }
            return _instance;
        }

        public void ProcessCommand(CommandMessage command)
        {
            // Incomplete commands return without setting Handled, so they stay unclaimed.
            if (command == null || string.IsNullOrEmpty(command.Command) || command.Parameters == null)
            {
                return;
            }

            if (command.Command == "CUSTOMER_TRANSFER")
            {
                // The command is claimed before its body is parsed, so malformed transfer commands
                // are still marked handled here.
                command.Handled = true;

                Loger.Info("客服：命令中心消息！" + System.Environment.NewLine + command.body.text);
                dynamic bodytext = Json.DynamicParse(command.body.text);

                // Both IDs must be non-empty. Otherwise the else branch logs an error with an
                // empty exception.
                if (bodytext != null && bodytext.Body != null && bodytext.Body.args != null
                    && !string.IsNullOrEmpty(bodytext.Body.args.preCustomerId)
                    && !string.IsNullOrEmpty(bodytext.Body.args.curCustomerId))//当前客服ID客服ID存在，则替换到“当前聊天框”中
                {
                    try
                    {                        
                        dynamic prevstomerid = bodytext.Body.args.preCustomerId;
                        dynamic curcustomerId = bodytext.Body.args.curCustomerId;
                        // The chat is looked up by the previous ID. If no chat or no frmP2PChat
                        // window exists, the command ends without logging.
                        dynamic query = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, prevstomerid, "","chat");
                        if (query != null)
                        {
                            dynamic chatForm = UtilsForm.GetChatOpenForm(query);
                            if (chatForm != null && chatForm is frmP2PChat)
                            {
                                frmP2PChat fp2pChat = (frmP2PChat)chatForm;
                                fp2pChat.QuestionListCtrl_TransferToLaborEvent(curcustomerId);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Failures are logged against the command instead of being thrown back to
                        // the dispatcher.
                        PluginLog.CommandProcessorError(command, ex);
                    }
                }
                else
                {
                    PluginLog.CommandProcessorError(command, new System.Exception());
                }
            }
        }
    }
}
