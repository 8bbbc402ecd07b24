/*
 * Fixed operation codes as strings; UploadOpenPluginLog starts its log text with OpenPlugin.
 */
namespace IMPP.Client.Core.Plugins.Deployer
{
    public class PluginCoding
    {
        public static string OpenPlugin => "100801001";
        public static string ClosePlugin => "100801002";
        public static string DownloadPlugin => "100801003";
        public static string DeletePlugin => "100801004";
    }
}
