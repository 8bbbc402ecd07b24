/*
 * Plain record of a plugin's ID, version number and local path.
 */
using System;
namespace IMPP.Client.Core.Plugins.Deployer
{
    public class PluginLocalInfo
    {
        public string PluginID { get; set; }
        public int Version { get; set; }
        public string LocalPath { get; set; }
    }
}
