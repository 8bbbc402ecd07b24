/*
 * Plain property bags for plugin commands: one carries only a plugin ID, the other adds download
 * path, version and install status.
 */
using IMPP.Client.Core.Plugins;

namespace IMPP.Client.Core.Plugins.Command
{
    public class CommandArgs
    {
        public string PluginID { get; set; }
        
    }
    public class CommandInstallArgs
    {
        public string PluginID { get; set; }
        public string DownLoadPath { get; set; }
        public string Version { get; set; }
        public string InstallStatus { get; set; }
    }
}
