/*
 * Singleton that receives plugin messages from the message manager and routes them to plugins.
 * Messages arriving before PluginManager finishes initialising are queued under a lock and
 * replayed when the init-completed event fires. DispatchMessage parses the JSON body, trying a
 * second format if the first fails, and runs every filter on the raw message. It then looks up the
 * plugin by the sender, drops offline messages the plugin does not accept, stores the message in
 * the local database and hands the body to MessageDispatcher. Offline plugin messages from the
 * unread-message manager skip all of this and go straight to MessageDispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.pluginMessage;
using com.vision.smack.util;
using com.vision.smack.packet;
using com.vision.smack.filter;
using SELTEVIK.IMPP.DAL;
using static IMPP.Client.control.MessageCenter;
using IMPP.Client.utils;
using IMPP.Common.Json;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Core.Plugins.MessageCenter.Classes;

namespace IMPP.Client.Core.Plugins.MessageCenter
{
    public class PluginMessageDispatcher
    {
        private static PluginMessageDispatcher _instance = null;
        private readonly ArrayList _pluginMsgFilterList = new ArrayList();

        private List<PluginMessage> _delayMessageList = new List<PluginMessage>();
        private readonly static Object _dealMessageKey = new Object();

        #region constructor method

        /// <summary>
        /// Subscriptions are made here, so this class sees no events raised before the first
        /// GetInstance call.
        /// </summary>
        private PluginMessageDispatcher()
        {
            IMPPManager.Instance.PluginMessageManager.PluginMessageArrived += PluginMessageManager_PluginMessageArrived;
            PluginManager.GetInstance().PluginManagerInitCompleted += new EventHandler(PluginMessageDispatcher_PluginManagerInitCompleted);
            //手动启动插件离线消息处理
            IMPPManager.Instance.UnreadMsgChatManager.PluginMsgArrived += UnreadMsgChatManager_PluginMsgArrived;

            // The process-communication helper is initialised only when Config.CEFProcesMode is
            // false.
            if (!Config.CEFProcesMode)
            {
                PluginLightAppMulProcessCommunication.Init();
            }

            //初始化插件消息发送过滤器
            _pluginMsgFilterList.Add(new TodoPluginMsgFilter());
        }

        void PluginMessageDispatcher_PluginManagerInitCompleted(object sender, EventArgs e)
        {
            PluginMessage[] list = null;
            lock (_dealMessageKey)
            {
                // Copied under the lock so dispatch runs without holding it.
                list = _delayMessageList.ToArray();
            }

            foreach (PluginMessage message in list)
            {
                this.DispatchMessage(message);
            }
            PluginLog.CommonLog("处理延迟消息");
        }

        /// <summary>
        /// Offline plugin messages bypass parsing, filters and database storage.
        /// </summary>
        void UnreadMsgChatManager_PluginMsgArrived(string pluginId, string msg)
        {
            MessageDispatcher.Dispatcher(pluginId, msg);
        }

        void PluginMessageManager_PluginMessageArrived(PluginMessage message)
        {
            // Before init completes, plugin lookup cannot be relied on, so the message is queued
            // for replay.
            if (!PluginManager.GetInstance().InitCompleted)
            {
                lock (_dealMessageKey)
                {
                    _delayMessageList.Add(message);
                }
            }
            else
            {
                this.DispatchMessage(message);
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// Created on first call, and that first call also wires up the event subscriptions in the
        /// constructor.
        /// </summary>
        public static PluginMessageDispatcher GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PluginMessageDispatcher();
            }
            return _instance;
        }

        #endregion

        #region private method

        private void DispatchMessage(PluginMessage message)
        {
            JsonMessage jMessage = null;

            try
            {

                String json = message.Body.text;
                // Literal line breaks become the two-character escape so they survive inside JSON
                // string values.
                json = json.Replace("\n", "\\n");

                //解决兼容性问题
                jMessage = JSON.parse<JsonMessage>(json, ignoreException: true);
                // A null result means the first format did not fit, so the body is read as
                // PluginMessageExtend and copied into a JsonMessage.
                if (jMessage == null)
                {
                    var messageExtend = new PluginMessageExtend();
                    messageExtend = Json.ParseToObject<PluginMessageExtend>(json);
                    jMessage = new JsonMessage();
                    jMessage.AppId = messageExtend.AppId;
                    jMessage.Body = messageExtend.Body.ToString();
                    jMessage.IsPlugin = messageExtend.IsPlugin;
                    jMessage.Title = messageExtend.Title;
                    // Messages flagged ignoreMessageForPC are dropped before filtering, storage
                    // and dispatch.
                    if (messageExtend.Body.ignoreMessageForPC)
                    {
                        return;
                    }
                }

                if (_pluginMsgFilterList != null && _pluginMsgFilterList.Count > 0)
                {
                    for (var i = 0; i < _pluginMsgFilterList.Count; i++)
                    {
                        var filter = _pluginMsgFilterList[i] as IPluginMsgFilter;

                        if (filter != null)
                        {
                            // Filters get the raw PluginMessage, not the parsed JsonMessage, and
                            // run even if the plugin turns out to be unknown.
                            filter.ProcessPluginMsg(message);
                        }
                    }
                }
            }
            catch (NullReferenceException nullEx)
            {
                // Any failure in parsing or filtering is logged and the message is dropped.
                Utilities.Lib.Base.NLog.Loger.Error(nullEx);
                return;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                return;
            }

            // The plugin ID is taken from the sender address through Jid.
            var pluginId = new Jid(message.from).Name;
            IMPlugin pluginInfo = PluginManager.GetInstance().GetPluginInfo(pluginId);
            if (pluginInfo == null)
            {
                return;
            }
            // Offline messages are dropped for plugins that do not accept them, before anything is
            // stored.
            if (!pluginInfo.HasOffLineMessage && message.IsOffLineMessage)
                return;

            // Stored before dispatch, so the record exists even if the plugin then fails.
            IMPPDAL.Instance.InsertPluginMsg(message.id, pluginId, IMPPManager.Instance.UserInfo.Jid,
              message.Body.text, message.toXML(), message.Stamp, "");

            // Only the parsed body reaches the plugin, and this call waits until the plugin has
            // processed it.
            MessageDispatcher.Dispatcher(pluginId, jMessage.Body);
        }
        #endregion

    }
}
