/*
 * Runs direct peer-to-peer file transfers through a native TCP library and uses XMPP messages for
 * the handshake. The sender calls SendTcpFile, which sends a notify message with a fresh guid and
 * waits up to WaitTime for the peer's reply. ProcessTcpMessage files that reply under the guid
 * through AddRecvIPAdress, and StartConnectRecvTcp then builds a TcpSenderInfo whose thread
 * connects, picks the file and streams it. The receiver answers the notify through
 * GetLocalIPEndPoint, which starts the native listener the first time it is needed. Each accepted
 * socket becomes a TcpReceiverInfo through SocketCallBack; its FileInfoCallBack announces the
 * file, and Accept starts reception. The native handle, the port and three shared collections are
 * static, and each collection has its own lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Security;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.util;
using System.Net.NetworkInformation;
using System.Linq;
using com.vision.smack.packet.TCPManage;
using System.Threading.Tasks;
using IMPP.Helper.Utils;
using IMPP.Client.Core;

namespace IMPP.Client.Business.TCPFileManage
{
    /// <summary>
    /// TCP文件传输管理
    /// </summary>
    public class TCPFileManager
    {
        /// <summary>
        /// Used in two places: as the timeout SendTcpFile gives the reply-polling task, and as the
        /// limit GetRecvResponseByJid polls against.
        /// </summary>
        public const int WaitTime = 1000;//等待接收端收到tcp通知消息返回保时间（毫秒）
        #region 字段/属性
        /// <summary>
        /// Cached local address for the listener. GetLocalIPEndPoint fills it on first use, and an
        /// empty value means no address could be resolved.
        /// </summary>
        public static string CurIPv4 { get; set; }
        /// <summary>
        /// Port the native listener was started on. It holds -1 after a failed FindFreeTCPPort.
        /// </summary>
        public static int CurPort { get; set; }
        /// <summary>
        /// Handle from GetTcpInstance for the receiving listener. IntPtr.Zero means no listener is
        /// running, and GetLocalIPEndPoint keeps to that rule by resetting the handle when StartTcp
        /// fails.
        /// </summary>
        public static IntPtr TcpSocket;

        private static TcpListener _listener = null;
        private static Thread _thread = null;
        //snder--TCP文件发送方使用
        #region snder
        /// <summary>
        /// 收文件方返回的IP及端口
        /// （用于存放发送tcp文件通知消息，对方返回的信息，
        /// 根据key获取IP及端口；接收到tcp文件通知返回后，将当前对象移除）
        /// </summary>
        private static Dictionary<string, TcpSendFileResponseInfo> _recvIPAdressInfos = new Dictionary<string, TcpSendFileResponseInfo>();
        /// <summary>
        /// Guards _recvIPAdressInfos. AddRecvIPAdress runs on the message-processing path while
        /// GetRecvIPAdressByJid polls from a worker task.
        /// </summary>
        private static readonly object _lock = new object();
        #endregion
        #region receive
        /// <summary>
        /// 接收者tcp状态信息
        /// </summary>
        private static List<TcpReceiverInfo> _receiverInfos = new List<TcpReceiverInfo>();
        /// <summary>
        /// Guards _receiverInfos. Native accept callbacks add to the list while GetRecvInfoByGuid
        /// reads from message handling.
        /// </summary>
        private static readonly object _recvInfosLock = new object();
        #endregion

        #region sender
        /// <summary>
        /// 发送者tcp状态信息
        /// </summary>
        private static List<TcpSenderInfo> _senderInfos = new List<TcpSenderInfo>();
        /// <summary>
        /// Guards _senderInfos between StartConnectRecvTcp and GetSendInfoByGuid.
        /// </summary>
        private static readonly object _sendInfosLock = new object();
        #endregion

        #region  回调
        public static SendFilePercent sendFilePercent = null;
        public static RecvFilePercent recvFilePercent = null;
        public static RecvFileInfo recvFileInfo = null;
        /// <summary>
        /// Holds the SocketCallBack delegate given to StartTcp. Keeping it in a static field keeps
        /// it reachable for as long as native code may call through the function pointer made from
        /// it.
        /// </summary>
        public static CallBack callBack = null;
        #endregion

        #region DLL接口
        /// <summary>
        /// Every import below resolves against this library. Each one's CallingConvention must
        /// match its native export, and both StdCall and Cdecl are used here.
        /// </summary>
        public const string DllPath = "TcpFileTransfer.dll";

        /// <summary>
        /// Returns the native instance handle. Every other import takes it as its first argument,
        /// and DeleteTcpInstrance releases it.
        /// </summary>
        [DllImport(DllPath, EntryPoint = "GetTcpInstance", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetTcpInstance();

        /// <summary>
        /// 启动监听
        /// </summary>
        /// <param name="tcp"></param>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        [DllImport(DllPath, EntryPoint = "StartTcp", CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartTcp(IntPtr tcp, string host, UInt16 port,
            [MarshalAs(UnmanagedType.FunctionPtr)] CallBack socketCallBack);

        /// <summary>
        /// 发起连接请求
        /// </summary>
        /// <param name="tcp"></param>
        /// <param name="host">接收者IP</param>
        /// <param name="port">接收者端口</param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        [DllImport(DllPath, EntryPoint = "Connect", CallingConvention = CallingConvention.StdCall)]
        public static extern bool Connect(IntPtr tcp, string host, UInt16 port,
            [MarshalAs(UnmanagedType.FunctionPtr)] ConnectedCallBack callBack);

        /// <summary>
        /// Called right after ChoseFile on the sender, once the connection callback has run.
        /// </summary>
        [DllImport(DllPath, EntryPoint = "SendFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendFile(IntPtr tcp);

        /// <summary>
        /// Registers the file path, the sender's jid and the transfer guid with the native
        /// instance. The receiver gets the same values in FileInfoCallBack.
        /// </summary>
        [DllImport(DllPath, EntryPoint = "ChoseFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ChoseFile(IntPtr tcp, string name, string senderJid, string fileGuid);

        [DllImport(DllPath, EntryPoint = "Send", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Send(IntPtr tcp, UInt32 socket, string buff, int len, int flag);

        [DllImport(DllPath, EntryPoint = "Recv", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Recv(IntPtr tcp, UInt32 socket, string buff, int len, int flag, [MarshalAs(UnmanagedType.FunctionPtr)] RecvCallBack callBack);

        /// <summary>
        /// 接收文件
        /// </summary>
        /// <param name="tcp"></param>
        /// <param name="socket"></param>
        [DllImport(DllPath, EntryPoint = "Accept", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Accept(IntPtr tcp, UInt32 socket);

        /// <summary>
        /// 取消接收文件
        /// </summary>
        /// <param name="tcp"></param>
        /// <param name="socket"></param>
        [DllImport(DllPath, EntryPoint = "Cancel", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Cancel(IntPtr tcp, UInt32 socket);

        /// <summary>
        /// Starts the native per-connection command thread. That thread reports an announced file
        /// through fileInfoCallBack, which TcpReceiverInfo points at FileInfoCallBack.
        /// </summary>
        [DllImport(DllPath, EntryPoint = "StartListenerCmdThread", CallingConvention = CallingConvention.StdCall)]
        public static extern void StartListenerCmdThread(IntPtr tcp, UInt32 listener,
                    [MarshalAs(UnmanagedType.FunctionPtr)] RecvFileInfo fileInfoCallBack);


        /// <summary>
        /// 开启等待发送文件线程
        /// </summary>
        [DllImport(DllPath, EntryPoint = "StartWaitForSendFileThread", CallingConvention = CallingConvention.StdCall)]
        public static extern void StartWaitForSendFileThread(IntPtr tcp,
            [MarshalAs(UnmanagedType.FunctionPtr)] SendFilePercent sendFilePercent);


        /// <summary>
        /// 接收文件
        /// </summary>
        /// <param name="socket"></param>
        /// <returns></returns>
        [DllImport(DllPath, EntryPoint = "StartRecvFileThread", CallingConvention = CallingConvention.StdCall)]
        public static extern void StartRecvFileThread(IntPtr tcp, UInt32 socket, Int64 fileSize,
            [MarshalAs(UnmanagedType.LPStr)] string fileName,
            [MarshalAs(UnmanagedType.FunctionPtr)] RecvFilePercent percentCallBack);

        /// <summary>
        /// 关闭socket
        /// </summary>
        /// <param name="tcp"></param>
        /// <param name="socket"></param>
        [DllImport(DllPath, EntryPoint = "CloseSocket", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CloseSocket(IntPtr tcp, uint socket);

        /// <summary>
        /// Frees a native instance. GetLocalIPEndPoint calls it after a failed StartTcp, before it
        /// clears TcpSocket.
        /// </summary>
        [DllImport(DllPath, EntryPoint = "DeleteTcpInstrance", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteTcpInstrance(IntPtr tcp);
        #endregion

        #endregion

        #region 公共方法
        #region 监听

        /// <summary>
        /// 分配本地监听tcp文件端口
        /// </summary>
        /// <param name="startPort"></param>
        /// <returns></returns>
        public static int FindFreeTCPPort(int startPort = 64200)
        {
            // Scans upward from startPort for a port with no active TCP listener. Example: with
            // startPort 64200 and listeners on 64200 and 64201, the loop moves to 64202 and
            // returns it. It returns -1 when every port up to 65535 is taken or anything throws.
            try
            {
                var mutexId = "8875BD8E-4D5B-11DE-B2F4-691756D89593";
                var portStartIndex = startPort;
                bool isAvailable = true;

                // A named mutex makes callers that share this name scan one at a time. It is
                // released in the finally block, even on early return.
                using (Mutex mutex = new Mutex(false, "Global/" + mutexId))
                {
                    mutex.WaitOne();
                    try
                    {
                        // The listener list is read once, before the scan. A port that starts
                        // listening during the scan is not seen.
                        var activePortsArray = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
                        do
                        {
                            // The flag is cleared inside the loop only after a clash. The first
                            // pass therefore tests startPort itself before any increment.
                            if (!isAvailable)
                            {
                                portStartIndex++;
                                isAvailable = true;
                            }

                            foreach (IPEndPoint endPoint in activePortsArray)
                            {
                                if (endPoint.Port == portStartIndex)
                                {
                                    isAvailable = false;
                                    break;
                                }
                            }
                        } while (!isAvailable && portStartIndex < 65535);

                        if (!isAvailable)
                        {
                            return -1;
                        }

                        return portStartIndex;
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-FindFreeTCPPort", ex);
                return -1;
            }
        }

        /// <summary>
        /// 获取IPv4
        /// </summary>
        /// <returns></returns>
        public static string GetClientLocalIPv4Address()
        {
            try
            {
                // Resolves this host's name and takes the first address in the resolved list. It
                // returns an empty string on any failure, and GetLocalIPEndPoint reads that as
                // having no usable address.
                string HostName = Dns.GetHostName(); //得到主机名
                IPHostEntry IpEntry = Dns.Resolve(HostName);
                string address = IpEntry.AddressList[0].ToString();     //从IP地址列表中取一个IP地址
                return address;
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-GetClientLocalIPv4Address", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 接收到tcp连接，生成接收方实体
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="tcp"></param>
        public static void SocketCallBack(uint socket, IntPtr tcp)
        {
            // Native code calls this for each accepted connection, passing the socket and the
            // listener's instance. Building TcpReceiverInfo starts that socket's command thread,
            // so the entry is in _receiverInfos before any file info arrives for it.
            try
            {
                var recvInfo = new TcpReceiverInfo(socket, tcp);

                lock (TCPFileManager._recvInfosLock)
                {
                    TCPFileManager._receiverInfos.Add(recvInfo);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-StartAcceptClients", ex);
            }
        }

        #endregion



        #region 发送者
        /// <summary>
        /// 发送T文件
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static IPEndPoint SendTcpFile(string jid)
        {
            try
            {
                // The returned guid is the key the peer's reply is stored under. If the send
                // fails, the guid is an empty string.
                string msgGuid = SendTcpNotifyMsg(jid);

                DateTime tempTime = DateTime.Now;

                // Polls for the reply on a worker task, so this thread can bound the wait with
                // Wait(WaitTime).
                Task<IPEndPoint> waitForIPAndPortRes =
                    Task.Factory.StartNew(new Func<object, IPEndPoint>(GetRecvResponseByJid), msgGuid);

                waitForIPAndPortRes.Wait(WaitTime);

                // The reply did not arrive within WaitTime. Any entry filed under this guid is
                // dropped so it does not linger in the dictionary.
                if (waitForIPAndPortRes.Status != TaskStatus.RanToCompletion)
                {
                    RemoveRecvIPAdress(msgGuid);
                    return null;
                }

                // A second elapsed-time check, measured from before the task started. On failure
                // it also drops the pending entry.
                if ((DateTime.Now - tempTime).Milliseconds > WaitTime)
                {
                    RemoveRecvIPAdress(msgGuid);
                    return null;
                }

                // On success the endpoint comes from the parsed reply. The entry stays in
                // _recvIPAdressInfos after this return.
                return waitForIPAndPortRes.Result;
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-SendTcpFile", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取接收端监听IP和端口
        /// </summary>
        /// <param name="msgGuid"></param>
        /// <returns></returns>
        private static IPEndPoint GetRecvResponseByJid(object msgGuid)
        {
            // Busy-polls the reply dictionary with no sleep between checks. It stops when an
            // endpoint is found or more than WaitTime has passed, and returns null in the second
            // case.
            try
            {
                IPEndPoint ipInfo = null;
                DateTime tempTime = DateTime.Now;

                while (true)
                {
                    ipInfo = TCPFileManager.GetRecvIPAdressByJid(msgGuid as string);
                    if (ipInfo != null)
                    {
                        var tempSpaceTime = (DateTime.Now - tempTime).Milliseconds;
                        if (tempSpaceTime <= WaitTime)
                        {
                            break;
                        }
                    }
                    else if ((DateTime.Now - tempTime).TotalMilliseconds > WaitTime)
                    {
                        break;
                    }
                }

                return ipInfo;
            }
            catch (Exception)
            {
                // Exceptions from GetRecvIPAdressByJid end up here, such as a reply whose IP or
                // port cannot be parsed. The caller then sees no endpoint.
                return null;
            }
        }

        /// <summary>
        /// 存储接收端回复信息
        /// </summary>
        /// <param name="recvJid"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="guid"></param>
        public static void AddRecvIPAdress(string recvJid, string ip, string port, string guid)
        {
            // Stores the peer's listener address under the notify guid. Only the first reply for a
            // guid is kept, later duplicates are ignored, and any exception is swallowed.
            try
            {
                if (TCPFileManager._recvIPAdressInfos != null)
                {
                    lock (TCPFileManager._lock)
                    {
                        // Checks whether the guid already has an entry before adding it. Calling
                        // Add on an existing key would throw.
                        var key = TCPFileManager._recvIPAdressInfos.FirstOrDefault(p => p.Key == guid).Value;
                        if (key == null)
                        {
                            TCPFileManager._recvIPAdressInfos.Add(guid,
                                new TcpSendFileResponseInfo(recvJid, ip, port, guid));
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 移除记录的接收端回复信息
        /// </summary>
        /// <param name="guid"></param>
        public static void RemoveRecvIPAdress(string guid)
        {
            // Removes the entry for the guid if there is one. A missing key or an exception leaves
            // the dictionary as it was.
            try
            {
                if (TCPFileManager._recvIPAdressInfos != null)
                {
                    lock (_lock)
                    {
                        var tempValue = TCPFileManager._recvIPAdressInfos.FirstOrDefault(p => p.Key == guid).Value;

                        if (tempValue != null)
                        {
                            TCPFileManager._recvIPAdressInfos.Remove(guid);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取接收端ip和端口
        /// </summary>
        /// <param name="msgGuid"></param>
        /// <returns></returns>
        public static IPEndPoint GetRecvIPAdressByJid(string msgGuid)
        {
            // The lookup key is the notify message guid, not a jid. The stored strings are turned
            // into an IPEndPoint under the lock.
            if (TCPFileManager._recvIPAdressInfos != null)
            {
                lock (_lock)
                {
                    var tempValue = TCPFileManager._recvIPAdressInfos.FirstOrDefault(p => p.Key == msgGuid).Value;
                    if (tempValue == null)
                    {
                        return null;
                    }
                    else
                    {
                        // IPAddress.Parse and Convert.ToInt32 throw on a reply with no usable IP
                        // or port. This method has no catch, so the exception reaches the caller.
                        var ipEndpoint = new IPEndPoint(IPAddress.Parse(tempValue.IP), Convert.ToInt32(tempValue.Port));
                        return ipEndpoint;
                    }
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取本地监听IP和端口
        /// </summary>
        /// <returns></returns>
        public static IPEndPoint GetLocalIPEndPoint()
        {
            // Returns the address peers should connect to for incoming files, starting the native
            // listener the first time. Example: on the first call with CurIPv4 empty, the address
            // is resolved, a free port such as 64200 is found, and StartTcp runs. Later calls
            // reuse CurIPv4 and CurPort while TcpSocket is non-zero.
            try
            {
                // A TcpListener takes priority when one is set. Its bound endpoint is returned
                // directly.
                if (TCPFileManager._listener != null)
                {
                    return (IPEndPoint)TCPFileManager._listener.LocalEndpoint;
                }
                else
                {
                    if (string.IsNullOrEmpty(TCPFileManager.CurIPv4))
                    {
                        TCPFileManager.CurIPv4 = TCPFileManager.GetClientLocalIPv4Address();
                    }

                    // A native listener is already running, so the cached address and port are
                    // returned without starting another.
                    if (TCPFileManager.TcpSocket != IntPtr.Zero && !string.IsNullOrEmpty(TCPFileManager.CurIPv4))
                    {
                        return new IPEndPoint(IPAddress.Parse(
                            TCPFileManager.CurIPv4), TCPFileManager.CurPort);
                    }

                    if (!string.IsNullOrEmpty(TCPFileManager.CurIPv4))
                    {
                        // No listener yet. It needs a free port first, and a -1 result falls
                        // through to return null without creating a native instance.
                        TCPFileManager.CurPort = TCPFileManager.FindFreeTCPPort();
                        if (TCPFileManager.CurPort != -1)
                        {
                            TCPFileManager.TcpSocket = TCPFileManager.GetTcpInstance();
                            // The delegate is created once and kept in the static field, so a
                            // later StartTcp reuses the same callback.
                            if (TCPFileManager.callBack == null)
                            {
                                TCPFileManager.callBack = TCPFileManager.SocketCallBack;
                                System.GC.KeepAlive(callBack);
                            }
                            var isConnected = TCPFileManager.StartTcp(TCPFileManager.TcpSocket,
                                 TCPFileManager.CurIPv4, (UInt16)TCPFileManager.CurPort, TCPFileManager.callBack);

                            if (isConnected)
                            {
                                return new IPEndPoint(IPAddress.Parse(
                                    TCPFileManager.CurIPv4), TCPFileManager.CurPort);
                            }
                            else
                            {
                                // The failed instance is released and the handle is zeroed, so the
                                // next call starts over instead of returning an endpoint with no
                                // listener behind it.
                                TCPFileManager.DeleteTcpInstrance(TCPFileManager.TcpSocket);
                                TCPFileManager.TcpSocket = IntPtr.Zero;
                                return null;
                            }
                        }
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-GetLocalIPEndPoint", ex);
                return null;
            }
        }

        /// <summary>
        /// 开启TCP文件发送线程
        /// </summary>
        /// <param name="info"></param>
        /// <param name="receiverJid"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static TcpSenderInfo StartConnectRecvTcp(IPEndPoint info, string receiverJid, string filePath)
        {
            try
            {
                // The TcpSenderInfo constructor starts a background thread that connects to info,
                // so the transfer is already under way when this returns. A missing file makes the
                // constructor throw, and null is returned.
                var tcpSender = new TcpSenderInfo(receiverJid, info, filePath);
                lock (TCPFileManager._sendInfosLock)
                {
                    // Registered so that GetSendInfoByGuid can find the sender by its FileGuid
                    // later.
                    TCPFileManager._senderInfos.Add(tcpSender);
                }
                return tcpSender;
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-StartConnectRecvTcp", ex);
                return null;
            }
        }

        /// <summary>
        /// 是否在线
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static bool IsOnline(string jid)
        {
            try
            {
                // Only the exact status string "Unavailable" counts as offline. Any other value
                // counts as online, and an exception counts as offline.
                var userStatue = StatusMonitor.GetStatus(jid);

                if (userStatue == "Unavailable")
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-IsOnline", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送tcpnotify消息
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static string SendTcpNotifyMsg(string jid)
        {
            try
            {
                XMPPConnection conn = IMPPManager.Instance.Connection;

                // A new guid per notify. SendTcpFile uses it as the dictionary key it waits on.
                var msgGuid = Guid.NewGuid().ToString();

                TCPNotifyMessage tcpNotifyMsg = new TCPNotifyMessage(msgGuid,
                    conn.Jid.getBareJid(), jid, "chat");

                conn.send(tcpNotifyMsg.toXML());
                return msgGuid;
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-SendTcpNotifyMsg", ex);
                return "";
            }
        }

        /// <summary>
        /// 回复tcpnotify消息（返回本地监听IP和端口）
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="msgId"></param>
        public static void SendTcpResponseMsg(string jid, string msgId)
        {
            // Runs on a worker task because GetLocalIPEndPoint may resolve the host name and start
            // the native listener, and the caller should not wait for that.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    IPEndPoint ipEndPoint = GetLocalIPEndPoint();

                    // When no local endpoint is available, the reply still goes out, with empty IP
                    // and port.
                    string ip = string.Empty, port = string.Empty;
                    if (ipEndPoint != null)
                    {
                        ip = ipEndPoint.Address.ToString();
                        port = ipEndPoint.Port.ToString();
                    }

                    XMPPConnection conn = IMPPManager.Instance.Connection;

                    // msgId echoes the notify's id back to the sender, which files the reply under
                    // it through AddRecvIPAdress.
                    TCPResponseMsg tcpNotifyMsg = new TCPResponseMsg(Guid.NewGuid().ToString(),
                        conn.Jid.getBareJid(), jid, "chat", ip, port, msgId);

                    conn.send(tcpNotifyMsg.toXML());
                }
                catch (Exception ex)
                {
                    Loger.Error("TCPFileManager-SendTcpResponseMsg", ex);
                }
            });
        }

        /// <summary>
        /// 处理收到的tcp文件控制消息（不是聊天消息）：通知消息回复本地监听IP和端口，回复消息记下接收端的IP和端口，
        /// 转离线文件、取消发送消息交给对应的接收方。返回是否是这几种消息。
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool ProcessTcpMessage(XmppMessage message)
        {
            // Returns true for the three TCP control message types, including when handling one
            // throws, and false for any other message.
            try
            {
                if (message is TCPNotifyMessage)
                {
                    SendTcpResponseMsg(new Jid(message.from).getBareJid(), message.id);
                }
                else if (message is TCPResponseMsg)
                {
                    TCPResponseMsg response = (TCPResponseMsg)message;
                    // The reply is keyed by its MsgGuid, which is the guid SendTcpFile is polling
                    // for.
                    AddRecvIPAdress(new Jid(message.from).getBareJid(), response.IP, response.Port, response.MsgGuid);
                }
                else if (message is TCPOnlineToOfflineMsg)
                {
                    TCPOnlineToOfflineMsg notify = (TCPOnlineToOfflineMsg)message;
                    TcpReceiverInfo recvInfo = GetRecvInfoByGuid(notify.MsgGuid);
                    if (recvInfo != null)
                    {
                        // Any status other than OnlineToOffline is handled as the sender
                        // cancelling the transfer.
                        if (notify.Status == TCPOnlineToOfflineMsg.OnlineToOffline)
                        {
                            recvInfo.PublishRecvToOfflineFileEvent();
                        }
                        else
                        {
                            recvInfo.PublishRecvCancelSendFileEvent();
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-ProcessTcpMessage", ex);
            }
            return true;
        }

        #endregion

        #region 接收者

        /// <summary>
        /// 根据guid获取生成的接收方实体
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static TcpReceiverInfo GetRecvInfoByGuid(string guid)
        {
            // Finds a receiver by its FileGuid, either an exact match or one where the FileGuid
            // contains the given guid. Receivers whose file info has not arrived yet have a null
            // FileGuid and are passed over by the Contains branch.
            try
            {
                TcpReceiverInfo info = null;

                lock (TCPFileManager._recvInfosLock)
                {
                    info = TCPFileManager._receiverInfos.FirstOrDefault(p => p.FileGuid == guid || (p.FileGuid != null && p.FileGuid.Contains(guid)));
                }

                return info;
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-GetRecvInfoByGuid", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据guid获取生成的发送方实体
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static TcpSenderInfo GetSendInfoByGuid(string guid)
        {
            try
            {
                TcpSenderInfo info = null;

                // An exact FileGuid match only, unlike the receiver lookup above.
                lock (TCPFileManager._sendInfosLock)
                {
                    info = TCPFileManager._senderInfos.FirstOrDefault(p => p.FileGuid == guid);
                }

                return info;
            }
            catch (Exception ex)
            {
                Loger.Error("TCPFileManager-GetRecvInfoByGuid", ex);
                return null;
            }
        }


        #endregion

        #endregion
    }

    /// <summary>
    /// 接收者
    /// </summary>
    public class TcpReceiverInfo
    {
        /// <summary>
        /// The native socket this receiver was accepted on. Every native call from this instance
        /// targets it.
        /// </summary>
        private UInt32 _socketHandle = 0;
        private IntPtr _tcpInstance = IntPtr.Zero;
        public string SenderJid { get; set; }
        public string FileName { get; set; }
        public string FileGuid { get; set; }
        public Int64 FileSize { get; set; }
        /// <summary>
        /// Delegates handed to native code are kept in fields so they stay reachable as long as
        /// this receiver is referenced.
        /// </summary>
        public RecvFileInfo recvFileInfo = null;
        public RecvFilePercent recvFilePercent = null;
        public TCPFileMessage FileMsg { get; set; }
        /// <summary>
        /// The local save path. FileInfoCallBack sets it and Accept may replace it, and completion
        /// reports and stores it.
        /// </summary>
        private string _fileFullPath = "";

        public event Action<double, double> RecvProgress;
        public event Action<string> RecvCompeleted;
        public event Action<Exception> RecvError;
        public event Action RecvCancel;
        public event Action RecvToOfflineFile;
        public event Action RecvCancelSendFile;

        /// <summary>
        /// Set by Cancel, so that a failure code reported after a user cancel does not also raise
        /// RecvError.
        /// </summary>
        private bool _isCancelRecv = false; //是否已经取消接收


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="tcp"></param>
        public TcpReceiverInfo(UInt32 socket, IntPtr tcp)
        {
            _socketHandle = socket;
            _tcpInstance = tcp;

            // Both delegates are created before the command thread starts, so FileInfoCallBack can
            // already be invoked when StartListenerCmdThread returns.
            recvFileInfo = new RecvFileInfo(FileInfoCallBack);
            System.GC.KeepAlive(recvFileInfo);

            recvFilePercent = new RecvFilePercent(this.RecvFilePercentCallBack);
            System.GC.KeepAlive(recvFilePercent);

            TCPFileManager.StartListenerCmdThread(_tcpInstance, socket, recvFileInfo);
        }

        /// <summary>
        /// 接收
        /// </summary>
        /// <param name="savePath"></param>
        /// <param name="isAutoAccept">是否自动接收</param>
        public void Accept(string savePath, bool isAutoAccept)
        {
            // Starts reception on this connection. A blank savePath keeps the path worked out in
            // FileInfoCallBack.
            try
            {
                // An automatic accept waits 100 ms before starting the receive thread.
                if (isAutoAccept)
                {
                    Thread.Sleep(100);
                }

                // The file goes where the user chose (save as); otherwise to the path worked out
                // in FileInfoCallBack. The native receive thread is started before Accept is
                // signalled, so it is in place when data starts to flow.
                if (!string.IsNullOrWhiteSpace(savePath))
                {
                    this._fileFullPath = savePath;
                }
                TCPFileManager.StartRecvFileThread(_tcpInstance, _socketHandle, FileSize, this._fileFullPath, recvFilePercent);
                
                // Accept is signalled after StartRecvFileThread so the receive thread exists
                // first.
                TCPFileManager.Accept(_tcpInstance, _socketHandle);
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-Accept", ex);
            }
        }

        /// <summary>
        /// 取消接收
        /// </summary>
        public void Cancel()
        {
            try
            {
                // The flag is set before the native cancel, so a -2 report that the cancel
                // triggers is already suppressed when it arrives.
                this._isCancelRecv = true;
                TCPFileManager.Cancel(_tcpInstance, _socketHandle);
                // The socket is closed right after the cancel.
                TCPFileManager.CloseSocket(_tcpInstance, _socketHandle);
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-Cancel", ex);
            }
        }

        /// <summary>
        /// 发布转离线文件事件
        /// </summary>
        /// <returns></returns>
        public bool PublishRecvToOfflineFileEvent()
        {
            // Returns true only if a handler was attached and ran. The socket is closed either
            // way, because the sender has given up on this connection.
            var res = false;
            try
            {
                if (this.RecvToOfflineFile != null)
                {
                    this.RecvToOfflineFile();
                    res = true;
                }
                TCPFileManager.CloseSocket(_tcpInstance, _socketHandle);
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-PublishRecvToOfflineFileEvent", ex);
            }

            return res;
        }

        /// <summary>
        /// 发布取消接收文件
        /// </summary>
        public bool PublishRecvCancelSendFileEvent()
        {
            // Works the same way as the offline event: true only when a handler ran, and the
            // socket is closed in every case that does not throw.
            var res = false;
            try
            {
                if (this.RecvCancelSendFile != null)
                {
                    this.RecvCancelSendFile();
                    res = true;
                }
                TCPFileManager.CloseSocket(_tcpInstance, _socketHandle);
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-PublishRecvCancelSendFileEvent", ex);
            }
            return res;
        }

        #region 文件接收


        #region 回调
        /// <summary>
        /// The native receive thread reports progress here. A percent of -1 means cancelled and -2
        /// means failure. Example: percent 42.5 with allSize 1000 and curSize 425 raises
        /// RecvProgress(1000, 425), and percent 100 raises completion, saves the chat record and
        /// closes the socket.
        /// </summary>
        public void RecvFilePercentCallBack(float percent, Int64 allSize, Int64 curSize)
        {
            try
            {
                // -1 and -2 are also below 100, so they must be tested before the progress branch
                // or they would be reported as progress.
                if (percent == -1)
                {
                    if (RecvCancel != null)
                    {
                        RecvCancel();
                    }
                    TCPFileManager.CloseSocket(_tcpInstance, _socketHandle);
                }
                else if (percent == -2 && !_isCancelRecv)
                {
                    if (RecvError != null)
                    {
                        RecvError(new Exception("TCP通道异常，接收失败！"));
                    }
                    TCPFileManager.CloseSocket(_tcpInstance, _socketHandle);
                }
                else if (percent < 100)
                {
                    if (RecvProgress != null)
                    {
                        RecvProgress(allSize, curSize);
                    }
                }
                else if (percent == 100)
                {
                    if (RecvCompeleted != null)
                    {
                        // Passes the final save path, which may be the one Accept chose.
                        RecvCompeleted(this._fileFullPath);
                    }
                    // Saving the completion record needs SenderJid and FileGuid, which
                    // FileInfoCallBack filled in earlier.
                    SaveRecvFileCompletedMsg();
                    
                    TCPFileManager.CloseSocket(_tcpInstance, _socketHandle);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-RecvFilePercentCallBack", ex);
            }
        }

        /// <summary>
        /// Called by native code once the sender has announced a file. It records the metadata,
        /// works out the local save path, then posts a chat message about the incoming file.
        /// </summary>
        public void FileInfoCallBack(string fileName, Int64 fileSize, string senderJid, string fileGuid)
        {
            try
            {
                // The metadata is stored first so that later lookups by FileGuid and the receive
                // thread's FileSize see it.
                FileName = fileName;
                FileSize = fileSize;
                SenderJid = senderJid;
                FileGuid = fileGuid;

                string me = IMPPManager.Instance.Connection.Jid.getBareJid();

                TCPFileMessage msg = new TCPFileMessage(Guid.NewGuid().ToString(),
                    senderJid, me, "chat", fileGuid, fileName, fileSize);

                Chat session = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, senderJid, "", "chat");
                
                // The chat preview body is a fixed label followed by the sender's file name.
                msg.body = new XmppMessage.Body("<文件>" + msg.FileName);
                msg.Time = IMPP.Helper.Utils.UtilsDateTime.GetOpenfireTime();
                FileMsg = msg;
                // Only the name part of the sender-supplied file name is kept, so any directory
                // parts cannot move the file out of the save folder. An empty name, ".", or ".."
                // throws, is logged below, and the chat is never told.
                string localFileName = Path.GetFileName(FileName);
                if (string.IsNullOrEmpty(localFileName) || localFileName == "." || localFileName == "..")
                {
                    throw new ArgumentException("Invalid file name: " + FileName);
                }
                this._fileFullPath = (ConfigSystemManager.GetReceiveFileSavePath() + localFileName);
                // If the helper returns a different path, that path replaces the default one.
                var newFileFullPath = IMPP.Helper.Utils.UtilsFile.GetNewPathForDupes(this._fileFullPath);
                if (this._fileFullPath != newFileFullPath)
                {
                    this._fileFullPath = newFileFullPath;
                }
                // The chat is told once the save path is worked out: an open chat window accepts a
                // small file at once, on its own thread while this call waits, and the path that
                // accept chooses is then the one the bytes, the result and the record keep.
                IMPPManager.Instance.GetMessageCenter().TcpFileMsgArrived(session, msg);
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-FileInfoCallBack", ex);
            }
        }

        #endregion


        /// <summary>
        /// 存储TCP文件接收完成的聊天记录
        /// </summary>
        private void SaveRecvFileCompletedMsg()
        {
            try
            {
                // The record is saved only if a chat with the sender can be obtained.
                P2PChat chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(
                    IMPPManager.Instance.Connection, SenderJid, "", "chat");

                if (chat != null)
                {
                    string filePath = this._fileFullPath;

                    // The message is built from the saved path and FileGuid. Its fields are then
                    // set explicitly.
                    XmppMessage xmppMsg = chat.CreateXmppMessage(null, filePath, true, this.FileGuid);

                    string tmpStr = StringUtils.escapeForXML(xmppMsg.body.text);
                    xmppMsg.body = new XmppMessage.Body(tmpStr);
                    xmppMsg.FileType = FileTransferType.TCPFile;
                    xmppMsg.MessageType = XmppMessageType.CHAT;
                    xmppMsg.body = new XmppMessage.Body(filePath);
                    // The record uses the transfer's FileGuid as its id, which ties it to the file
                    // announced in FileInfoCallBack.
                    xmppMsg.id = this.FileGuid;
                    xmppMsg.type = "OFFLINE_FILE_RECV_OK";
                    xmppMsg.from = SenderJid + "/" + IMPPManager.Instance.Connection.Resource;
                    xmppMsg.to = IMPPManager.Instance.Connection.Jid.getBareJid();

                    Core.MessageEngine.MessageManager.SaveTcpRecvFileCompeletedMsg(chat, xmppMsg, true);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TcpReceiverInfo-SaveRecvFileCompletedMsg", ex);
            }
        }

        #endregion
    }

    /// <summary>
    /// 发送者
    /// </summary>
    public class TcpSenderInfo
    {
        #region 字段
        /// <summary>
        /// Connection state. The native handle comes from SendCmdThread's GetTcpInstance, and the
        /// two flags let whichever of Connect's return or the connected callback comes second start
        /// the transfer.
        /// </summary>
        FileInfo _fileInfo = null;
        IntPtr _tcpSocket = IntPtr.Zero;
        ConnectedCallBack _tcpConnectedCallBack = null;
        bool _isConnected = false;
        bool _isRunConnectedCallBack = false;
        private string _fileName = "";

        /// <summary>
        /// Kept in a field so the progress delegate passed to StartWaitForSendFileThread stays
        /// reachable.
        /// </summary>
        public SendFilePercent sendFilePercent;

        /// <summary>
        /// A new guid per sender instance. It is sent to the receiver through ChoseFile and is the
        /// key for GetSendInfoByGuid.
        /// </summary>
        public string FileGuid { get; set; }
        public string ReceiverJid { get; set; }
        public IPEndPoint IPInfo { get; set; }
        public string FilePath { get; set; }
        public Int64 FileSize { get; set; }

        public event Action<TcpSenderInfo> Connected;
        /// <summary>
        /// Despite the Recv names, these events report this sender's outgoing transfer.
        /// </summary>
        public event Action<int, double, double> RecvProgress;
        public event Action<XmppMessage, string> RecvCompeleted;
        public event Action<Exception> RecvError;
        public event Action RecvCanceled;

        private UInt32 _socketHandle = 0;
        /// <summary>
        /// Once true, SendFilePercentCallBack ignores any further reports, so each terminal event
        /// fires at most once per close.
        /// </summary>
        private bool _isSocketClosed = false;  //socket是否关闭
        #endregion
        /// <summary>
        /// socket连接成功返回
        /// </summary>
        /// <param name="socket"></param>
        private void TcpConnectedCallBack(UInt32 socket)
        {
            // Native code calls this when the connection completes. It records the socket and
            // starts sending only if Connect has already returned true. Otherwise SendCmdThread
            // does it after Connect returns.
            try
            {
                this._socketHandle = socket;
                this._isRunConnectedCallBack = true;
            
                if (_isConnected && _isRunConnectedCallBack)
                {
                    System.Threading.Thread.Sleep(50);
                    sendFilePercent = new SendFilePercent(SendFilePercentCallBack);
                    System.GC.KeepAlive(sendFilePercent);

                    // The sequence is: register the file and guid, start sending, then start the
                    // native thread that reports progress through sendFilePercent.
                    TCPFileManager.ChoseFile(_tcpSocket, this.FilePath, IMPPManager.Instance.UserInfo.Jid,
                        this.FileGuid);

                    TCPFileManager.SendFile(_tcpSocket);
                    TCPFileManager.StartWaitForSendFileThread(_tcpSocket, sendFilePercent);

                    if (Connected != null)
                    {
                        Connected(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TcpSenderInfo-TcpConnectedCallBack", ex);
            }
        }


        private void SendCmdThread(string jid, IPEndPoint ipInfo, string filePath)
        {
            // Runs on the constructor's background thread. It creates a native instance and
            // connects to the receiver's advertised endpoint.
            try
            {
                _tcpSocket = TCPFileManager.GetTcpInstance();

                _isConnected = TCPFileManager.Connect(_tcpSocket,
                    ipInfo.Address.ToString(),
                    Convert.ToUInt16(ipInfo.Port),
                    _tcpConnectedCallBack);

                // Covers the case where the connected callback ran before Connect returned. The
                // transfer is started here with the same steps as in TcpConnectedCallBack.
                if (_isConnected && _isRunConnectedCallBack)
                {
                    Thread.Sleep(50);
                    sendFilePercent = new SendFilePercent(SendFilePercentCallBack);
                    System.GC.KeepAlive(sendFilePercent);

                    TCPFileManager.ChoseFile(_tcpSocket, filePath, IMPPManager.Instance.UserInfo.Jid,
                        this.FileGuid);

                    TCPFileManager.SendFile(_tcpSocket);
                    TCPFileManager.StartWaitForSendFileThread(_tcpSocket, sendFilePercent);

                    if (Connected != null)
                    {
                        Connected(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TcpSenderInfo-SendCmdThread", ex);
            }
        }


        /// <summary>
        /// The native send thread reports here, with the same codes as the receiver: -1 cancelled,
        /// -2 disconnected, below 100 progress, 100 done. Each terminal code closes the socket and
        /// sets _isSocketClosed.
        /// </summary>
        public void SendFilePercentCallBack(float percent, UInt32 allSize, UInt32 curSize)
        {
            try
            {
                if (_isSocketClosed)
                {
                    return;
                }

                // -1 and -2 are checked before the progress branch, because both are also below
                // 100.
                if (percent == -1)
                {
                    if (RecvCanceled != null)
                    {
                        RecvCanceled();
                    }

                    TCPFileManager.CloseSocket(_tcpSocket, _socketHandle);
                    _isSocketClosed = true;
                }
                else if (percent == -2)
                {
                    if (RecvError != null)
                    {
                        RecvError(new Exception("文件传输已断开"));
                    }

                    TCPFileManager.CloseSocket(_tcpSocket, _socketHandle);
                    _isSocketClosed = true;
                }
                else if (percent < 100)
                {
                    if (RecvProgress != null)
                    {
                        // The first argument is always 0. The sizes arrive as UInt32 and widen to
                        // double.
                        RecvProgress(0, allSize, curSize);
                    }
                }
                else if (percent == 100)
                {
                    if (RecvCompeleted != null)
                    {
                        // The completion event gets a message carrying only the FileGuid as its
                        // id, plus the guid itself.
                        XmppMessage msg = new XmppMessage(this.FileGuid, "", "", "");
                        RecvCompeleted(msg, this.FileGuid);
                    }

                    TCPFileManager.CloseSocket(_tcpSocket, _socketHandle);
                    _isSocketClosed = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("TcpSenderInfo-SendFilePercentCallBack", ex);
            }
        }

        /// <summary>
        /// Records the target and file details, then starts the connect thread right away.
        /// FileInfo.Length throws when the file does not exist, which happens before the thread
        /// starts.
        /// </summary>
        public TcpSenderInfo(string jid, IPEndPoint ipInfo, string filePath)
        {
            ReceiverJid = jid;
            IPInfo = ipInfo;
            FilePath = filePath;
            // The connected-callback delegate is stored in a field before SendCmdThread passes it
            // to Connect, so it stays reachable for native code.
            _tcpConnectedCallBack = TcpConnectedCallBack;
            System.GC.KeepAlive(_tcpConnectedCallBack);
            this._fileInfo = new FileInfo(filePath);
            this._fileName = System.IO.Path.GetFileName(filePath);
            FileGuid = Guid.NewGuid().ToString();
            FileSize = this._fileInfo.Length;
            Thread tcpSendThread = new Thread(new ThreadStart(() =>
            {
                this.SendCmdThread(jid, ipInfo, filePath);
            }));
            // A background thread, so a transfer that is still connecting does not keep the
            // process alive on exit.
            tcpSendThread.IsBackground = true;
            tcpSendThread.Start();
        }

        /// <summary>
        /// Closes the socket and marks it closed, so later progress reports from the native thread
        /// are ignored and no terminal event fires.
        /// </summary>
        public void Cancel()
        {
            try
            {
                TCPFileManager.CloseSocket(_tcpSocket, _socketHandle);
                _isSocketClosed = true;
            }
            catch (Exception ex)
            {
                Loger.Error("TcpSenderInfo-Cancel", ex);
            }
        }

        /// <summary>
        /// Tells the receiver the transfer is switching to an offline file by sending status "1".
        /// The receiver looks it up by FileGuid in ProcessTcpMessage and raises RecvToOfflineFile.
        /// </summary>
        public void SendOnlineToOfflineMsg()
        {
            try
            {
                XMPPConnection conn = IMPPManager.Instance.Connection;

                string ip = this.IPInfo.Address.ToString();

                string port = this.IPInfo.Port.ToString();

                TCPOnlineToOfflineMsg tcpNotifyMsg = new TCPOnlineToOfflineMsg(System.Guid.NewGuid().ToString(),
                    conn.Jid.getBareJid(), this.ReceiverJid, "chat", ip, port, this.FileGuid, "1");

                conn.send(tcpNotifyMsg.toXML());
            }
            catch (Exception ex)
            {
                Loger.Error("TcpSenderInfo-SendOnlineToOfflineMsg", ex);
            }
        }

        /// <summary>
        /// The same message with status "0". The receiver treats any status other than
        /// OnlineToOffline as a cancel and raises RecvCancelSendFile.
        /// </summary>
        public void SendCancelSendMsg()
        {
            try
            {
                XMPPConnection conn = IMPPManager.Instance.Connection;

                string ip = this.IPInfo.Address.ToString();

                string port = this.IPInfo.Port.ToString();

                TCPOnlineToOfflineMsg tcpNotifyMsg = new TCPOnlineToOfflineMsg(System.Guid.NewGuid().ToString(),
                    conn.Jid.getBareJid(), this.ReceiverJid, "chat", ip, port, this.FileGuid, "0");

                conn.send(tcpNotifyMsg.toXML());
            }
            catch (Exception ex)
            {
                Loger.Error("TcpSenderInfo-SendCancelSendMsg", ex);
            }
        }

    }

}
