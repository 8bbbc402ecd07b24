/*
 * One plugin's saved order for the current user, built by PluginLocalConfig.LoadConfig.
 */
namespace IMPP.Client.Core.Plugins.Deployer
{
    internal class PluginConfigInfo
    {
        public string PluginID { get; set; }
        public int Order { get; set; }
    }
}
