using com.vision.smack.pluginMessage;

namespace IMPP.Client.Core.Plugins.MessageCenter
{
    /// <summary>
    /// 插件消息过滤器：插件消息分发给插件之前，每个过滤器先收到原始消息
    /// </summary>
    public interface IPluginMsgFilter
    {
        void ProcessPluginMsg(PluginMessage packet);
    }
}
