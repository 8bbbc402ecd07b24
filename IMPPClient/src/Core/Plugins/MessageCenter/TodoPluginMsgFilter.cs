using System;
using com.vision.smack;
using com.vision.smack.pluginMessage;
using IMPP.Client.utils;
using IMPP.Common.Json;
using IMPP.Client.Core.Plugins.Manager;

namespace IMPP.Client.Core.Plugins.MessageCenter
{
    /// <summary>
    /// 待办插件消息过滤器，收到新增或删除待办的消息时刷新首页的待办内容
    /// </summary>
    public class TodoPluginMsgFilter : IPluginMsgFilter
    {
        private const string _todoPluginId = "plugins.todo";
        private const string _delCmd = "delTask";
        private const string _addCmd = "addTask";

        public void ProcessPluginMsg(PluginMessage packet)
        {
            try
            {
                var domain = string.Empty;
                if (IMPPManager.Instance != null && IMPPManager.Instance.UserInfo != null)
                {
                    domain = IMPPManager.Instance.UserInfo.Domain;
                }

                if (packet == null)
                {
                    return;
                }

                if (packet.from != _todoPluginId && packet.from != "plugins.todo@" + domain)
                {
                    return;
                }

                // Same newline escaping as the dispatcher, so both parse the body the same way.
                String json = packet.Body.text.Replace("\n", "\\n");
                var messageExtend = new PluginMessageExtend();
                messageExtend = Json.ParseToObject<PluginMessageExtend>(json);
                // Bodies that do not parse or have no Body are ignored.
                if (messageExtend == null || messageExtend.Body == null)
                {
                    return;
                }

                if (messageExtend.Body.flag == _delCmd || messageExtend.Body.flag == _addCmd)
                {
                    var pluginManager = PluginManager.GetInstance();
                    if (pluginManager != null && pluginManager.CefHomePage != null)
                    {
                        pluginManager.CefHomePage.RefreshPluginContent("{\"cid\":\"plugins.todolist\"}");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
