/*
 * Plain record of a plugin patch: plugin ID, version number, download location and file size.
 */
using System;
namespace IMPP.Client.Core.Plugins.Deployer
{
    public class PluginPatchInfo
    {
        public string PluginID { get; set; }
        public int Version { get; set; }
        public string DownloadPatch { get; set; }
        public long DownloadFileSize { get; set; }
    }
}
