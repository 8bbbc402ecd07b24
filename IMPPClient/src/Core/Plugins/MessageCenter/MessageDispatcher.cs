/*
 * Hands a message to the plugin registered under an ID by running the plugin's MessageArrived on a
 * new thread. Dispatcher blocks on Join, so the caller waits until the plugin has finished.
 */
using System;
using System.Threading;
using com.vision.smack.pluginMessage;
using com.vision.smack.util;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Interface;

namespace IMPP.Client.Core.Plugins.MessageCenter
{
    public class MessageDispatcher
    {
        public static void Dispatcher(String pluginID, String message)
        {
            AbsPlugin plugin = PluginManager.GetInstance().GetPlugin(pluginID);
            // Messages for unknown plugin IDs are dropped silently.
            if (plugin == null)
            {
                return;
            }

            var task = new Thread(new PluginMessageArrived(plugin, message).Proccess);
            task.Start();
            // Exceptions from MessageArrived are raised on the new thread, so the caller cannot
            // catch them.
            task.Join();
        }
        
        private class PluginMessageArrived
        {
            private AbsPlugin _plugin;
            private String _message;

            public PluginMessageArrived(AbsPlugin plugin, String message)
            {
                _plugin = plugin;
                _message = message;
            }

            public void Proccess()
            {
                _plugin.MessageArrived(_message);
            }
        }
    }
}
