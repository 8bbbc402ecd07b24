/*
 * Holds fixed string names, one for each log area: message send/receive, packet processing, plugin
 * loading, login and saving.
 */
namespace IMPP.Model.Constant
{
    public class IMPPLogConstant
    {
        public readonly static string SendReceive = "Smark.SendReceive";  //收发消息日志
        public readonly static string ProcessPacket = "PacketReader.ProcessPacket";  //数据包处理日志
        public readonly static string Plugin = "Plugin";  //插件加载
        public readonly static string LoginInfo = "LoginInfo";  //登陆
        public readonly static string SaveToDB = "SaveToDB";  //保存
    }
}
