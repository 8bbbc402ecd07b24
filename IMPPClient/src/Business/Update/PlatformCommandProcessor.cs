/*
 * Listens for platform commands from CommandDispatcher and acts on two of them. UPGRADE waits a
 * random number of seconds on a RandmWaitTimer and then starts UpdateServer.RunAutoPatch; ROLLBACK
 * starts UpdateServer.RunFastrollback at once. Any other command is left unhandled. GetInstance
 * must be called once so the single instance gets registered as a listener.
 */
using System;
using com.vision.smack.commandCenter;
using IMPP.Client.Core.MessageEngine;

namespace IMPP.Client.Business.Update
{
    class PlatformCommandType
    {
        public const string UPGRADE = "UPGRADE";
        public const string ROLLBACK = "ROLLBACK";
    }

    class PlatformCommandProcessor : ICommandProcessor
    {
        private static PlatformCommandProcessor _instance;

        #region ICommandProcessor 成员

        void ICommandProcessor.ProcessCommand(CommandMessage command)
        {
            ResolveAndProcessCommand(command);
        }

        #endregion
        
        public static PlatformCommandProcessor GetInstance()
        {
            // Lazy creation without a lock; registration happens only on first creation, so the
            // listener is added to the dispatcher once per instance.
            if (_instance == null)
            {
                _instance = new PlatformCommandProcessor();
                CommandDispatcher.GetInstance().AddCommandListener(_instance);
            }
            return _instance;
        }

        //解析并处理命令
        private void ResolveAndProcessCommand(CommandMessage command)
        {
            try
            {
                // Set to true before the switch so that only UPGRADE and ROLLBACK end up marked
                // handled; the default branch clears it again. A handler that throws leaves it
                // true.
                command.Handled = true;
                switch (command.Command)
                {
                    case PlatformCommandType.UPGRADE:
                        ProcessUPGRADE(command);
                        break;
                    case PlatformCommandType.ROLLBACK:
                        ProcessROLLBACK(command);
                        break;
                    default:
                        command.Handled = false;
                        break;
                }
            }
            catch (NullReferenceException exc)
            {
                // Both catch branches pass the command and exception to UpdateLog, so no error
                // leaves this method.
                UpdateLog.CommandProcessorError(command, exc);
            }
            catch (Exception exc)
            {
                UpdateLog.CommandProcessorError(command, exc);
            }
        }

        private void ProcessUPGRADE(CommandMessage command)
        {
            // Each UPGRADE gets its own timer with the default range, so the patch starts 1 to 119
            // seconds later, on the timer's thread pool thread.
            RandmWaitTimer timer = new RandmWaitTimer();
            timer.OnAwaken += new EventHandler(WaitTimer_OnAwaken);
            timer.Sleep();
        }

        private void WaitTimer_OnAwaken(object sender, EventArgs e)
        {
            try
            {
                // The handler is removed only after RunAutoPatch returns; if it throws, the error
                // is logged and the subscription stays.
                UpdateServer.RunAutoPatch();
                (sender as RandmWaitTimer).OnAwaken -= new EventHandler(WaitTimer_OnAwaken);
            }
            catch (Exception exc)
            {
                Utilities.Lib.Base.NLog.Loger.Error("PlatformCommandProcessor_WaitTimer_OnAwaken", exc);
            }
        }

        private void ProcessROLLBACK(CommandMessage command)
        {
            UpdateServer.RunFastrollback();
        }
    }
}
