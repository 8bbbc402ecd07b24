using System;
using System.Net.Sockets;
using System.Text;

namespace com.vision.smack.socks5
{
    /// <summary>
    /// SOCKS5 客户端（RFC 1928，无认证）：连上代理后请求连接到目标（域名地址，文件传输时为 SHA-1 串、端口 0），
    /// 返回已连通的套接字。
    /// </summary>
    public class Proxy
    {
        public string ProxyHost { get; set; }

        public UInt16 ProxyPort { get; set; }

        public string TargetHost { get; set; }

        public UInt16 TargetPort { get; set; }

        public Socket GetSocket()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(ProxyHost, ProxyPort);
                // 问候：版本5，一种方法：无认证
                Send(socket, new byte[] { 5, 1, 0 });
                byte[] choice = Receive(socket, 2);
                if (choice[0] != 5 || choice[1] != 0)
                {
                    throw new Exception("SOCKS5 代理拒绝无认证方式");
                }
                byte[] host = Encoding.ASCII.GetBytes(TargetHost);
                byte[] request = new byte[7 + host.Length];
                request[0] = 5;   // 版本
                request[1] = 1;   // CONNECT
                request[2] = 0;
                request[3] = 3;   // 域名
                request[4] = (byte)host.Length;
                Buffer.BlockCopy(host, 0, request, 5, host.Length);
                request[5 + host.Length] = (byte)(TargetPort >> 8);
                request[6 + host.Length] = (byte)(TargetPort & 0xFF);
                Send(socket, request);
                byte[] reply = Receive(socket, 5);
                if (reply[0] != 5 || reply[1] != 0)
                {
                    throw new Exception("SOCKS5 连接失败，代码 " + reply[1]);
                }
                // 读完应答中的绑定地址和端口：IPv4 4字节、域名 1+n、IPv6 16字节，已读了其中的第一个字节。
                int rest = reply[3] == 1 ? 3 : reply[3] == 3 ? reply[4] : 15;
                Receive(socket, rest + 2);
                return socket;
            }
            catch
            {
                socket.Close();
                throw;
            }
        }

        private static void Send(Socket p_socket, byte[] p_data)
        {
            int sent = 0;
            while (sent < p_data.Length)
            {
                sent += p_socket.Send(p_data, sent, p_data.Length - sent, SocketFlags.None);
            }
        }

        private static byte[] Receive(Socket p_socket, int p_count)
        {
            byte[] data = new byte[p_count];
            int read = 0;
            while (read < p_count)
            {
                int n = p_socket.Receive(data, read, p_count - read, SocketFlags.None);
                if (n == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                read += n;
            }
            return data;
        }
    }
}
