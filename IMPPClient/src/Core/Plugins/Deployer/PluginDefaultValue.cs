/*
 * Fallback values for plugin deployment; each getter re-evaluates on access, so DefaultImage calls
 * ResManager on every read.
 */
using IMPP.Client.Business.ResourceManage;
using System;
using System.Drawing;
namespace IMPP.Client.Core.Plugins.Deployer
{
    public class PluginDefaultValue
    {
        public static long DownLoadFileSize => 10000;
        public static int Version => 6001;
        public static string TempDownloadFile => "temp.rar";
        public static Image DefaultImage => ResManager<Image>.Resource("no_img");
        public static string DefaultPluginCode => "0";
    }
}
