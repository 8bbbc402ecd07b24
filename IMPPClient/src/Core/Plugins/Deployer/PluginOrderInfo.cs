/*
 * Plain pair of a plugin ID and its numeric order position.
 */
namespace IMPP.Client.Core.Plugins.Deployer
{
    public class PluginOrderInfo
    {
        public string PluginID { get; set; }
        public int Order { get; set; }
    }
}
