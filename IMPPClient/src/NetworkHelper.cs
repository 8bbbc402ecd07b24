using System.Linq;
using System.Net.NetworkInformation;

namespace Config.Services
{
    /// <summary>
    /// 网络是否存活：本机有处于连通状态的网络接口
    /// </summary>
    public class NetworkHelper
    {
        private static readonly NetworkHelper _instance = new NetworkHelper();

        public static NetworkHelper GetNetworkHelperInstance()
        {
            return _instance;
        }

        public bool HasNetworkAlive()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up);
        }
    }
}
