/*
 * A single command listener, which adds itself to the CommandDispatcher when first created. It
 * raises SystemCommandArrived for commands whose AppId starts with the system-message or
 * online-message prefix. Matching commands are marked Handled even when nobody subscribes, and
 * exceptions are logged, not rethrown.
 */
using com.vision.smack.commandCenter;
using IMPP.Client.Core.MessageEngine;
using IMPP.UI;
using System;

using System.Net.Sockets;
using com.vision.smack.util;
using com.vision.smack.packet;
using System.Windows.Forms;
using Utilities.Lib.Base;
using Utilities.Lib.Base.NLog;


namespace IMPP.Client.Business.SystemMessage
{
    public class SysCmdProcessor : ICommandProcessor
    {
        /// <summary>
        /// Created on the first GetInstance call, and that creation registers it with the
        /// dispatcher, so no commands arrive before then.
        /// </summary>
        private static SysCmdProcessor _instance;
        /// <summary>
        /// 命令
        /// </summary>
        public event SystemCommandHandler SystemCommandArrived;

        public static SysCmdProcessor GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SysCmdProcessor();
            }
            return _instance;
        }

        private SysCmdProcessor()
        {
            CommandDispatcher.GetInstance().AddCommandListener(this);
        }

        public void ProcessCommand(CommandMessage command)
        {
            try
            {
                // A null or empty AppId is ignored and the command is left unhandled.
                if (string.IsNullOrEmpty(command.AppId)) return;

                if (command.AppId.StartsWith("app.systemmessage") || command.AppId.StartsWith("app.onlinemessage"))
                {
                    command.Handled = true;

                    if (SystemCommandArrived != null)
                    {
                        SystemCommandArgs e = new SystemCommandArgs();
                        e.Command = command;
                        // The sender is null; subscribers read the command from the args.
                        SystemCommandArrived(null, e);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("ProcessCommand", ex);
            }
            catch (Exception ex)
            {
                Loger.Error("ProcessCommand", ex);
            }
        }
    }

    /// <summary>
    /// Event arguments carrying an XmppMessage in notify.
    /// </summary>
    public class GroupAuthorityNotifyArgs : EventArgs
    {
        public XmppMessage notify { get; set; }
    }

    public class SystemCommandArgs : EventArgs
    {
        public CommandMessage Command { get; set; }
    }
}
