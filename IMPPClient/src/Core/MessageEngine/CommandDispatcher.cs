/*
 * Collects command messages from the client's command message manager and hands them to registered
 * listeners on one background thread. Init must run once the manager exists: it subscribes to its
 * arrival event and starts the thread. Arrival only queues the message and signals an event. The
 * thread then parses each message's JSON body and offers it to every listener. Messages that no
 * listener marks handled are kept, and a listener added later is offered them at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using com.vision.smack.commandCenter;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.MessageEngine
{
    public class CommandDispatcher
    {
        private CommandMessageManager _cmdMsgManager;
        private static CommandDispatcher _instance = null;
        /// <summary>
        /// Creates the instance on the first call; later calls return that same object.
        /// </summary>
        public static CommandDispatcher GetInstance()
        {
            if (_instance == null)
            {
                _instance = new CommandDispatcher();
            }
            return _instance;
        }

        private Queue _queue = new Queue();
        /// <summary>
        /// Wakes the dispatch thread; it is set when a command is queued or a new listener is
        /// added.
        /// </summary>
        private ManualResetEvent _event = new ManualResetEvent(false);
   
        private System.Threading.Thread _Thread = null;

        private ArrayList _commandListenerList = new ArrayList();
        /// <summary>
        /// Synchronized because the dispatch thread adds to it while AddCommandListener removes
        /// from it on the caller's thread.
        /// </summary>
        private ArrayList _unHandledList = ArrayList.Synchronized(new ArrayList());

        private CommandDispatcher()
        {
        }

        public void Init()
        {
            _cmdMsgManager = IMPPManager.Instance.CmdMsgManager;
            // If the manager is still null, nothing is subscribed and no thread starts, so no
            // command is ever dispatched.
            if (_cmdMsgManager != null)
            {
                _cmdMsgManager.CommandArrived += OnCommandArrived;
                _Thread = new Thread(DispatchCommand);
                _Thread.IsBackground = true;
                _Thread.Start();
            }
            else
            {
                Loger.Debug("CommandDispatcherCmdMsgManager is null");
            }
        }

        public void AddCommandListener(ICommandProcessor p_listener)
        {
            lock (_commandListenerList.SyncRoot)
            {
                if (!_commandListenerList.Contains(p_listener))
                {
                    _commandListenerList.Add(p_listener);
                    // Wakes the thread in case commands were queued while no listener existed.
                    _event.Set();
                }
            }
            // Replays stored commands to the new listener on the caller's thread, working on a
            // copy so that removing entries during the loop is allowed.
            CommandMessage[] list = new CommandMessage[_unHandledList.Count];
            _unHandledList.CopyTo(list, 0);
            foreach (CommandMessage cmd in list)
            {
                if (!cmd.Handled)
                {
                    p_listener.ProcessCommand(cmd);
                }
                // Checked after processing, so a command the new listener just handled leaves the
                // list.
                if (cmd.Handled)
                {
                    _unHandledList.Remove(cmd);
                }
            }

        }

        public void RemoveCommandListener(ICommandProcessor p_listener)
        {

            lock (_commandListenerList.SyncRoot)
            {
                if (_commandListenerList.Contains(p_listener))
                {
                    _commandListenerList.Remove(p_listener);
                }
            }

        }

        public void OnCommandArrived(CommandMessage command)
        {
            lock (_queue.SyncRoot)
            {
                _queue.Enqueue(command);
            }
            _event.Set();
        }

        private void DispatchCommand()
        {
            while (true)
            {
                try
                {
                    // Sleeps while either count is zero; after waking and resetting, the loop
                    // checks both counts again.
                    if ((_commandListenerList.Count < 1) || (_queue.Count < 1))
                    {
                        _event.WaitOne();
                        _event.Reset();
                        continue;
                    }

                    CommandMessage command;
                    lock (_queue.SyncRoot)
                    {
                        command = (CommandMessage)_queue.Dequeue();
                    }
                    if (command == null)
                    {
                        continue;
                    }

                    // A command whose body fails to parse is dropped; it is neither dispatched nor
                    // stored as unhandled.
                    if(ParseCommandBody(command))
                    {
                        // The listener lock stays held while listeners run, so adding or removing
                        // a listener waits for this command to finish.
                        lock (_commandListenerList.SyncRoot)
                        {
                            foreach (ICommandProcessor processor in _commandListenerList.ToArray())
                            {
                                processor.ProcessCommand(command);
                            }

                            if (!command.Handled)
                            {
                                _unHandledList.Add(command);
                            }
                        }
                    }
                  
                }
                catch (NullReferenceException nullExc)
                {
                    // Errors are only logged, so the loop keeps running for the next command.
                    Loger.Error(nullExc);
                }
                catch(Exception exc)
                {
                    Loger.Error("CommandDispatcher.Init", exc);
                }
               

            }
        }

        private bool ParseCommandBody(CommandMessage command)
        {
            try
            {
                string body = command.body.text;
                // Turns real newlines into the two characters backslash and n, so that they are
                // valid inside JSON strings.
                body = body.Replace("\n", "\\n");
                if (body.StartsWith("[外网]") || body.StartsWith("[内网]"))
                {
                    // Replace removes every occurrence of each prefix, not only the leading one.
                    body = body.Replace("[外网]", "").Replace("[内网]", "");
                }

                dynamic bodyObj = IMPP.Client.utils.JSON.DynamicParse(body);
                if (bodyObj != null)
                {
                    string appId = bodyObj.AppId;
                    // For example, AppId "cmdsender1" fills Command, Parameters and CommandSender
                    // from fields inside Body; any other AppId keeps Title and the whole Body
                    // instead.
                    if (!string.IsNullOrEmpty(appId) && appId.StartsWith("cmdsender"))
                    {
                        command.AppId = appId;
                        command.Command = bodyObj.Body.command;
                        command.Parameters = bodyObj.Body.args;
                        command.CommandSender = bodyObj.Body.commandSender;
                    }
                    else
                    {
                        command.AppId = appId;
                        command.Title = bodyObj.Title;
                        command.MessageBody = bodyObj.Body;
                    }

                }

                // Also true when parsing yields null; the command is then dispatched with none of
                // these fields set.
                return true;
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
                return false;
            }
            catch (Exception exc)
            {
                Loger.Error(exc);
                return false;
            }
        }
    }
}
