/*
 * Keeps one static instance of the class. Init creates it and calls
 * StartLightAppMultProssCommunication; calling Init again replaces the stored instance.
 */
using System.IO.Pipes;

namespace IMPP.Client.Core.Plugins.MessageCenter.Classes
{
    class PluginLightAppMulProcessCommunication
    {
        private static PluginLightAppMulProcessCommunication _instance;


        private NamedPipeServerStream _pipeServer;


        private PluginLightAppMulProcessCommunication()
        {
        }

        public static void Init()
        {
            // Each call creates and stores a new instance.
            _instance = new PluginLightAppMulProcessCommunication();
            _instance.StartLightAppMultProssCommunication();
        }

        /// <summary>
        /// 开启多进程模式
        /// </summary>
        public void StartLightAppMultProssCommunication()
        {
        }
    }
}
