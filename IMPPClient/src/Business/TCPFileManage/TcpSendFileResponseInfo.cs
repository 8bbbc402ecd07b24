namespace IMPP.Client.Business.TCPFileManage
{
    /// <summary>
    /// 接收方对 tcp 文件通知消息的回复：接收方账号及其监听的 IP、端口，按通知消息的 guid 存放。
    /// </summary>
    public class TcpSendFileResponseInfo
    {
        public TcpSendFileResponseInfo(string recvJid, string ip, string port, string msgGuid)
        {
            RecvJid = recvJid;
            IP = ip;
            Port = port;
            MsgGuid = msgGuid;
        }

        public string RecvJid { get; private set; }

        public string IP { get; private set; }

        public string Port { get; private set; }

        public string MsgGuid { get; private set; }
    }
}
