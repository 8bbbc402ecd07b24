using System.Collections.Generic;

namespace IMPP.Interface.Plugins
{
    /// <summary>The client's plug-in manager as plug-ins see it (AbsPlugin.PluginManager).</summary>
    public interface IPluginManager
    {
        AbsPlugin GetPlugin(string pPluginId);

        List<AbsPlugin> GetAllPlugins();

        List<CommandInfo> GetCommandInfo(string pluginId);

        bool IsPluginLoaded(string pPluginId);

        /// <summary>Calls a method of a loaded plug-in by name.</summary>
        object InvokePlugin(string pPluginId, string pMethod, object[] pArgs);

        GetPluginParameterReturnValue GetPluginParameter(GetPluginParameterArgs e);
    }
}
