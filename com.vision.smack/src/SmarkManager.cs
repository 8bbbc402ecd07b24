/*
 * Holds one XMPP connection together with the feature managers built on it, and keeps that
 * connection alive. SmarkManager.Init creates an XMPPConnection, hooks its reconnect, error and
 * close callbacks to track IsConnected, and hands the same connection to each manager it creates.
 * XMPPConnection wraps an XmppCore: Connect creates the core, and LoginVerify authenticates within
 * a 30-second limit and then starts a periodic ping timer. Incoming text is queued into a
 * PacketReader, and send records the ids of outgoing messages. Failures from the core, from the
 * ping timer or from SetOffline raise OnConnectError and put a WaitTimer to sleep for a random 1
 * to 119 seconds; when it wakes, ReConnectWaitTimerOnAwaken refreshes the token, re-authenticates
 * and reopens the stream. Request/response helpers register a PacketCollector filtered by packet
 * id and block until a reply arrives or the timeout passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sharp.Xmpp.Core.Sasl;
using System.Security.Authentication;
using System.Net.Security;
using System.Net.Sockets;
using System.Xml.Linq;
using System.IO;
using System.Threading;
using System.ComponentModel;
using Sharp.Xmpp;
using Sharp.Xmpp.Core;
using System.Collections;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Utilities.Lib.Base.NLog;
using System.Diagnostics;
using IMPP.Helper.Utils;
using IMPP.Common.Authentication;
using com.vision.smack.last;
using System.Timers;
using com.vision.smack.filter;
using com.vision.smack.time;
using com.vision.smack;
using IMPP.Model.Constant;
using com.vision.smack.coutomCommand;
using com.vision.Bind;
using com.vision.smack.muc;
using com.vision.smack.vcard;
using com.vision.smack.ping;
using com.vision.smack.vnc;
using com.vision.smack.MultiAVChat;
using System.Threading.Tasks;
using com.vision.smack.packet.MultiplayerAV;

namespace com.vision.smack
{
    /// <summary>
    /// XMPP连接管理器抽象类。
    /// </summary>
    public abstract class SmarkManager
    {
        /// <summary>
        /// Seconds elapsed since the connection's recorded disconnect start, as passed to the most
        /// recent successful-reconnect callback.
        /// </summary>
        protected long _lastActivitySenconds;

        /// <summary>
        /// Instances come only from subclasses, and the static SmarkManagerInstance setter is also
        /// protected.
        /// </summary>
        protected SmarkManager()
        {
        }

        #region 属性

        /// <summary>
        /// XMPP连接管理器实例
        /// </summary>
        public static SmarkManager SmarkManagerInstance { get; protected set; }

        /// <summary>
        /// Within this class it is set false by Init and by every connect error, and set true only
        /// by the reconnect callback, which the connection raises from the second successful login
        /// or reconnect onward; the first login does not set it here.
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// XMPP连接
        /// </summary>
        public XMPPConnection Connection { get; private set; }

        /// <summary>
        /// 在线状态管理器
        /// </summary>
        public PresenceManager PresenceManager { get; private set; }

        /// <summary>
        /// 好友列表管理器
        /// </summary>
        public RosterManager RosterManager { get; private set; }

        /// <summary>
        /// P2P聊天管理器
        /// </summary>
        public P2PChatManager P2PChatManager { get; private set; }

        /// <summary>
        /// 多人聊天管理器
        /// </summary>
        public MucManager MucManager { get; private set; }

        /// <summary>
        /// 书签管理器
        /// </summary>
        public BookMarkManager BookMarkManager { get; private set; }

        /// <summary>
        /// VCard管理器
        /// </summary>
        public VCardManager VCardManager { get; private set; }
        /// <summary>
        /// Ping管理器
        /// </summary>
        public PingManager PingManager { get; private set; }

        public VncManager VncManager { get; private set; }
        public videoChat.VideoChatManager videoChatManager { get; private set; } 
        public MultiAVChatManager multiAVChatManager { get; private set; }

        /// <summary>
        /// 通知信息管理器
        /// </summary>
        public commandCenter.CommandMessageManager CmdMsgManager { get; private set; } 

        /// <summary>
        /// 应用管理信息
        /// </summary>
        public pluginMessage.PluginMessageManager PluginMessageManager { get; private set; }

        /// <summary>
        /// 自定义命令
        /// </summary>
        public CoustomCmdManager CoustomCmdManager { get; private set; }

        /// <summary>
        /// 服务发现
        /// </summary>
        public disco.DiscoManager DiscoManager { get; private set; }

        /// <summary>
        /// 文件传输
        /// </summary>
        public filetransfer.FileTransferManager FileTransferManager { get; private set; }

        public AVRoomMessageManager AVRoomMessageManager { get; private set; }
        /// <summary>
        /// 设备绑定，对web平台绑定的封装。
        /// </summary>
        public DeviceBindManager DeviceBindManager { get; private set; }
        /// <summary>
        /// 车间相关修改
        /// </summary>
        public com.vision.smack.InterConnectionManager InterConnectionManager { get; private set; }
        /// <summary>
        /// 插件\应用\组件更新
        /// </summary>
        public PluginContentUpdateManager PluginContentUpdateManager { get; private set; }

        public MessageCount.UnreadMsgChatManager UnreadMsgChatManager { get; private set; }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init()
        {
            // A non-SDK connection, so LoginVerify will not send the initial presence packets that
            // IsSdk enables.
            Connection = new XMPPConnection(isSdk: false);
            IsConnected = false;
            Connection.OnReConnectOk += Connection_OnReConnectOk;
            Connection.OnConnectError += Connection_OnConnectError;
            // OnClose is a plain delegate, so this assignment replaces any handler set earlier
            // instead of adding to it; Close invokes it before shutting the core.
            Connection.OnClose = ConnectionOnClose;

            // Every manager receives this one connection object, so the connection and its
            // handlers must exist first; calling Init again replaces the connection and every
            // manager.
            PresenceManager = new PresenceManager(Connection);
            BookMarkManager = new BookMarkManager(Connection);
            VCardManager = new VCardManager(Connection);
            DiscoManager = new disco.DiscoManager(Connection);

            RosterManager = new RosterManager(Connection);
            // BookMarkManager must already exist here because P2PChatManager takes it as a
            // constructor argument.
            P2PChatManager = new P2PChatManager(Connection, BookMarkManager);
            MucManager = new MucManager(Connection);
            PingManager = new PingManager(Connection);
            VncManager = new VncManager(Connection);          
            videoChatManager = new videoChat.VideoChatManager(Connection);
            multiAVChatManager = new MultiAVChatManager(Connection);
            CmdMsgManager = new commandCenter.CommandMessageManager(Connection);
            PluginMessageManager = new pluginMessage.PluginMessageManager(Connection);
            CoustomCmdManager = new CoustomCmdManager(Connection);
            AVRoomMessageManager = new AVRoomMessageManager(Connection);
            DeviceBindManager = new DeviceBindManager(Connection);
            InterConnectionManager = new InterConnectionManager(Connection);
            PluginContentUpdateManager = new PluginContentUpdateManager(Connection);
            UnreadMsgChatManager = new com.vision.smack.MessageCount.UnreadMsgChatManager(Connection);
        }

        /// <summary>
        /// Runs from XMPPConnection.Close before the core is closed, ending the one-to-one and
        /// group chat sessions and skipping any manager not yet created.
        /// </summary>
        private void ConnectionOnClose()
        {
            if (P2PChatManager != null)
            {
                P2PChatManager.Exit();
            }
            if (MucManager != null)
            {
                MucManager.Exit();
            }
        }

        /// <summary>
        /// pSeconds is the time since the connection last recorded the start of a disconnect,
        /// truncated to whole seconds.
        /// </summary>
        private void Connection_OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            _lastActivitySenconds = pSeconds;
            IsConnected = true;
        }

        /// <summary>
        /// Marks this manager offline and clears the shared status cache; the error code is ignored
        /// here (0 for stream and IO errors and manual disconnects, 3 for ping failures).
        /// </summary>
        private void Connection_OnConnectError(int p_error_code)
        {
            IsConnected = false;
            smack.status.StatusCachePool.GetInstance().SetOffLine();
        }
    }

    //休眠计时器
    public class WaitTimer
    {
        /// <summary>
        /// Raised once per sleep, either when the countdown reaches SleepTime or when Awaken is
        /// called early; in the first case it runs on the timer's thread-pool thread.
        /// </summary>
        public event EventHandler OnAwaken;

        public bool IsSleep
        {
            get { return _isSleep; }
        }

        public int SleepTime
        {
            get { return _sleepTime; }
        }

        /// <summary>
        /// Whole seconds counted since the last Sleep, which resets it to 0.
        /// </summary>
        public int Elapsed
        {
            get { return _elapsed; }
        }

        /// <summary>
        /// Ticks once a second while sleeping and wakes when the count equals SleepTime; for
        /// example, SleepTime 45 wakes on the 45th tick, about 45 seconds after Sleep.
        /// </summary>
        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _elapsed++;
            if (_elapsed == _sleepTime)
            {
                Awaken();
            }
        }
        private readonly System.Timers.Timer _timer = new System.Timers.Timer();
        private bool _isSleep;
        private int _sleepTime;
        private int _elapsed;
        public WaitTimer()
        {
            _timer.Elapsed += _timer_Elapsed;
            // A 1000 ms interval makes each tick equal one second of SleepTime.
            _timer.Interval = 1000D;
        }

        /// <summary>
        /// Does nothing if a wait is already running, so repeated failure reports during one wait
        /// do not restart the countdown. Otherwise it picks a delay of 1 to 119 seconds, because
        /// Random.Next excludes its upper bound, and starts ticking.
        /// </summary>
        public void Sleep()
        {
            if (_isSleep == false)
            {
                _sleepTime = new Random().Next(1, 120);
                _elapsed = 0;
                _isSleep = true;
                _timer.Enabled = true;
            }
        }
        /// <summary>
        /// The timer is stopped and the flag cleared before OnAwaken is raised, so a handler that
        /// calls Sleep again starts a fresh countdown; calling Awaken while awake has no effect.
        /// </summary>
        public void Awaken()
        {
            if (_isSleep == true)
            {
                _timer.Enabled = false;
                _isSleep = false;
                if (OnAwaken != null)
                {
                    OnAwaken(this, new EventArgs());
                }
            }
        }
    }

    /// <summary>
    /// XMPP连接类。
    /// </summary>
    public class XMPPConnection
    {

        #region private methods

        /// <summary>
        /// Steps run in a fixed order: ping timer, then the OnClose callback, then the core, then
        /// the packet reader after a 100 ms pause. Any exception is logged and not rethrown, and
        /// the listener list is cleared in the finally block whatever happened.
        /// </summary>
        public void Close()
        {
            try
            {
                if (_timerRemoteNetworkPing != null)
                {
                    _timerRemoteNetworkPing.Close(); //先关心跳，防止退出时的网络异常重新发起连接
                }
                if (OnClose != null)
                {
                    OnClose(); //关服务端所有登录人的会话窗口
                }
                _xmppCore.Close();
                Thread.Sleep(100);
                _PacketReader.Exit();
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                Loger.Error("XMPPConnection.Close", ex);
                //忽略“强迫关闭”异常。
            }
            catch (Exception ex)
            {
                Loger.Error("XMPPConnection.Close", ex);
            }
            finally
            {
                try
                {
                    _packetListeners.Clear();
                }
                catch (IndexOutOfRangeException ex)
                {
                    Loger.Error("XMPPConnection.Socket-Close", ex);
                }
                catch (Exception e)
                {
                    Loger.Error("XMPPConnection.Socket-Close", e);
                }

            }
        }

        /// <summary>
        ///  发送jabber:iq:last类型消息，同步到最后活动时间。
        /// </summary>        
        /// <returns>返回null，则失败</returns>
        public LastActivityResponse QueryLastActivity()
        {
            // Jid must already be set, as a successful LoginVerify does; the caller blocks for up
            // to 3000 ms waiting for the reply whose id matches this request.
            LastActivityRequest lastActivityRequest = new LastActivityRequest(Jid.ToString(), Jid.getBareJid());
            // The collector is registered before sending, so a reply that arrives quickly is still
            // captured.
            PacketCollector collector = new PacketCollector(this, new PacketIDFilter(lastActivityRequest.id), 3000);
            send(lastActivityRequest.toXML());
            vision.smack.packet.Packet packet = collector.nextResult();
            // Stop queuing results
            collector.cancel();
            // Null means no reply within 3000 ms; a reply of a type other than result also yields
            // null below, so callers cannot tell the two cases apart.
            if (packet == null)
            {
                return null;
            }
            else
            {
                if ("result".Equals(packet.type))
                {
                    return (LastActivityResponse)packet;
                }
                return null;
            }
        }

        /// <summary>
        /// 更新离线状态
        /// </summary>
        public void SetOffline()
        {
            // Runs the offline toggle on a background worker and returns at once.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += ReConnectedWorker_DoWork;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Works as a toggle. If a reconnect wait is already pending, it wakes the timer, which
        /// starts reconnecting immediately; otherwise it starts a new wait, stops pings and reports
        /// error code 0. A second call during the wait therefore reconnects early.
        /// </summary>
        void ReConnectedWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_reConnectWaitTimer.IsSleep == true)
            {
                _reConnectWaitTimer.Awaken();
            }
            else
            {
                _reConnectWaitTimer.Sleep();
                if (_timerRemoteNetworkPing != null)
                {
                    _timerRemoteNetworkPing.Stop();
                }
                ConnectErrorHandler(0);
            }
        }


        //离线，断开连接
        public void DisconnectConnection()
        {
            // Unlike SetOffline, it neither starts nor wakes the reconnect wait timer. It stops
            // pings, reports error code 0 and closes the core, logging any failure to close.
            if (_timerRemoteNetworkPing != null)
            {
                _timerRemoteNetworkPing.Stop();

            }

            ConnectErrorHandler(0);

            try
            {
                _xmppCore.Close();
            }
            catch (Exception ex)
            {

                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns>返回null，则失败</returns>
        public JabberIqTimeResponse QueryJabberIqTime()
        {
            // Sends a time IQ, waits up to 3000 ms, and on a result stores the clock offset in
            // UtilsDateTime.OpenfireTimeSpan before returning the reply.
            JabberIqTimeRequest jabberIqTimeRequest = new JabberIqTimeRequest(Jid.ToString(), Jid.getBareJid());

            PacketCollector collector = new PacketCollector(this, new PacketIDFilter(jabberIqTimeRequest.id), 3000);
            DateTime _clientTimeBegin = DateTime.Now;
            DateTime _serverTime;
            // The stopwatch measures only the send call, not the wait for the reply.
            Stopwatch m_Watch = new Stopwatch();
            m_Watch.Start();
            send(jabberIqTimeRequest.toXML());
            m_Watch.Stop();
            vision.smack.packet.Packet packet = collector.nextResult();
            // Stop queuing results
            collector.cancel();
            if (packet != null && packet.type == "result")
            {
                Console.WriteLine("************************请服务器时间： 时长为：【" + m_Watch.Elapsed + "】");

                _serverTime = ((JabberIqTimeResponse)(packet)).UTC;
                // Offset = client time before sending, minus server UTC, minus send duration. For
                // example, client 10:00:05.0, server 10:00:00.0 and a 0.2 s send give 4.8 seconds.
                UtilsDateTime.OpenfireTimeSpan = _clientTimeBegin - _serverTime - m_Watch.Elapsed;
                Console.WriteLine("************************计算间隔：【" + UtilsDateTime.OpenfireTimeSpan.ToString() + "】");
                return (JabberIqTimeResponse)(packet);
            }
            else
            {
                return null;
            }


        }

        #endregion
        public delegate void OnConnectErrorHandler(int errorCode);
        public delegate void OnReConnectOkHandler(XMPPConnection xmppConnection, long seconds);
        public delegate void ReloginBeginHandler();

        /// <summary>
        /// A synchronized ArrayList, so single add, remove and clear calls can come from different
        /// threads; Close clears it.
        /// </summary>
        private readonly ArrayList _packetListeners =
            ArrayList.Synchronized(new ArrayList());

        /// <summary>
        ///检查消息是否插入数据库
        /// </summary>
        public Func<string, bool> MessageExistCheck;

        /// <summary>
        /// 取出最后一条聊天记录
        /// </summary>
        public Func<DateTime?> GetLastChatDateTime;

        public Func<string, bool> CheckHasCompany;
        public Func<Jid, bool> CheckInterConnectionUser;

        public Func<string, string> PluginNameLoader;

        /// <summary>
        /// Its message version is captured into ConnectErrorMessageVersion on each connect error,
        /// and its ProcessState is reset whenever the core reports an error.
        /// </summary>
        public com.OffLineMessage.OfflineMessageManager offLineMessage = new com.OffLineMessage.OfflineMessageManager();

        public event OnConnectErrorHandler OnConnectError;

        public Action OnClose;

        /// <summary>
        /// Raised when the core reports a conflict; by then pings have stopped and IsClosing is
        /// set, so the wait-timer reconnect returns without doing anything.
        /// </summary>
        public event EventHandler XmppConflict;

        public event OnReConnectOkHandler OnReConnectOk;

        /// <summary>
        /// Seconds are truncated, so a disconnect start 95.7 seconds ago is reported as 95.
        /// </summary>
        private void OnRaiseOnReConnectOk()
        {
            if (OnReConnectOk != null)
            {
                // Seconds since _disConnectStartTime; that field is set when the link is reported
                // lost outside a reconnect attempt.
                TimeSpan ts = DateTime.Now - _disConnectStartTime;
                long seconds = (long) ts.TotalSeconds;
                OnReConnectOk(this, seconds);
            }
        }

        public event ReloginBeginHandler OnReloginBegin;

        public event EventHandler OnReConnectionSucceed;

        public event EventHandler OnReConnectionAuthFailure;

        /// <summary>
        /// Must be set before any reconnect, because OnRaiseUpdateToken calls it directly.
        /// </summary>
        public Func<AuthenticationResult> UpdateToken;

        /// <summary>
        /// Replaces Token and UserName with the values from the UpdateToken callback, and the
        /// reconnect path then passes them to Authenticate.
        /// </summary>
        public AuthenticationResult OnRaiseUpdateToken()
        {
            AuthenticationResult result = UpdateToken();
            Token = result.access_token;
            UserName = result.userId;

            return result;
        }

        /// <summary>
        /// Time the core last delivered incoming data; PingSend treats recent traffic as proof the
        /// link is alive, even when ping replies are missing.
        /// </summary>
        private DateTime _latestMessageTime = DateTime.Now;

        public LastActivityResponse LastActivityTime { get; private set; }

        internal bool IsSdk { get; private set; } 

        /// <summary>
        /// Reads false until Connect has created the core; the setter writes straight to the core,
        /// so it needs Connect to have run.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (_xmppCore == null)
                {
                    return false;
                }
                return _xmppCore.Connected;
            }
            set { _xmppCore.Connected = value; }
        }

        public int Port { get; private set; }

        public string UserName { get; private set; }

        public string Token { get; private set; }

        public string Resource { get; private set; }

        public string LoginState { get; set; }

        public bool IsReConn { get; set; }

        public string CompanyID { get; set; }

        public string LoginInfo { get; set; }

        public string IP { get; set; }

        public Jid Jid { get; set; }

        public bool IsClosing { get; set; }

        public bool IsSafeMode;

        public Func<string, com.vision.Bind.EnumBindType> ValidateBind;

        public Action<string> AutoBind;

        /// <summary>
        /// 从公共XmppCore.cs监听中，监听SDK发过来的消息
        /// </summary>
        public Action<string> ReceiveSDKMessage;

        /// <summary>
        /// The delegate is copied into a local first, so a concurrent reset to null between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        internal void OnRaiseReceiveSDKMessage(string msg)
        {
            Action<string> tempHandler = ReceiveSDKMessage;
            if (tempHandler != null)
            {
                tempHandler(msg);
            }
        }

        private XmppCore _xmppCore;
        /// <summary>
        /// Schedules reconnect attempts; its OnAwaken event drives ReConnectWaitTimerOnAwaken.
        /// </summary>
        private WaitTimer _reConnectWaitTimer;
        /// <summary>
        /// Set when a link loss is handled outside a reconnect attempt, or when a reconnect begins
        /// while Connected is still true; OnReConnectOk measures downtime from it.
        /// </summary>
        private DateTime _disConnectStartTime;
        /// <summary>
        /// Counts successful logins and reconnections; OnReConnectOk is raised only from the second
        /// success on, so the first login is never reported as a reconnect.
        /// </summary>
        private int _connectCount;

        /// <summary>
        /// 收集包数组
        /// </summary>
        private readonly List<PacketCollector> _packetCollectors = new List<PacketCollector>();

        public XMPPConnection(bool isSdk = false)
        {
            IsSdk = isSdk;
            // The wait timer and the packet reader exist from construction, but the core exists
            // only after Connect, so sending, logging in and pinging all require Connect first.
            _reConnectWaitTimer = new WaitTimer();
            _reConnectWaitTimer.OnAwaken += ReConnectWaitTimerOnAwaken;          

            _PacketReader = new PacketReader(this);
            _PacketReader.proccess();
        }

        /// <summary>
        /// ReConnection Thread
        /// </summary>
        void ReConnectWaitTimerOnAwaken(object sender, EventArgs e)
        {
            // Runs on the timer thread when the random wait ends or is cut short. It returns at
            // once if closing, or if another attempt is running and the core is already connected.
            if (IsClosing)
            {
                return;
            }
            if ((IsReConn == true) && (_xmppCore.Connected))
            {
                return;
            }
            // IsReConn marks an attempt in progress, so ConnectErrorHandler keeps the original
            // disconnect start time; the finally block resets it whatever the outcome.
            IsReConn = true;
            if (Connected)
            {
                _disConnectStartTime = DateTime.Now;
            }
            if (_timerRemoteNetworkPing != null)
            {
                _timerRemoteNetworkPing.Stop(); //关闭检测网络定时器
                _pingFailCount = 0;
            }
            try
            {
                // The token is refreshed before authenticating; if UpdateToken throws, the generic
                // handler below reports the error and schedules another wait.
                OnRaiseUpdateToken();
                //token valid 
                _xmppCore.Authenticate(UserName, Token, Resource, GetLocalIP());
                ReLogin();

                if (_timerRemoteNetworkPing != null)
                {
                    _timerRemoteNetworkPing.Start(); //恢复检测网络定时器
                }
                if (OnReConnectionSucceed != null)
                {
                    OnReConnectionSucceed(null, new EventArgs());
                }
                _connectCount++;
                if (_connectCount > 1)
                {
                    OnRaiseOnReConnectOk();
                }
            }
            catch (XmppAuthenticationException xmppExp)
            {
                // Credential failures raise OnReConnectionAuthFailure and do not schedule another
                // wait, so attempts stop until Sleep or SetOffline is triggered again.
                Loger.Error("用户名或者密码错误", xmppExp);
                if (OnReConnectionAuthFailure != null)
                {
                    OnReConnectionAuthFailure(this, EventArgs.Empty);
                }
            }
            catch (AuthenticationException authExp)
            {
                Loger.Error("用户名或者密码错误", authExp);
                if (OnReConnectionAuthFailure != null)
                {
                    OnReConnectionAuthFailure(this, EventArgs.Empty);
                }
            }
            catch (Exception exp)
            {
                // Any other failure reports code 0 and starts a new random wait, so attempts
                // repeat until one succeeds or fails on credentials.
                Loger.Error(Jid.Name + "ReConnection", exp);
                ConnectErrorHandler(0);
                _reConnectWaitTimer.Sleep();
            }
            finally
            {
                IsReConn = false;
            }
        }

        /// <summary>
        /// Returns the first IPv4 address of the local host, since the InterNetwork family name
        /// means IPv4. With no IPv4 address the call throws, which login and reconnect both catch
        /// as a generic failure.
        /// </summary>
        private string GetLocalIP()
        {
            IPHostEntry ipe = Dns.GetHostEntry(Dns.GetHostName());
            return ipe.AddressList.FirstOrDefault(a =>a.AddressFamily.ToString().Equals("InterNetwork")).ToString();
        }

        /// <summary>
        /// Only creates the core and subscribes to its events; no authentication happens here. An
        /// exception during construction is logged and gives false.
        /// </summary>
        public bool Connect(String pIp, int pPort)
        {
            try
            {
                IP = pIp;
                Port = pPort;
                // create a new xmppcore.
                _xmppCore = new XmppCore(IP, pPort, true, null);
                // subscribe to events
                _xmppCore.MessageArrived += _xmppCore_MessageArrived;

                _xmppCore.Error += _xmppCore_Error;
                return true;
            }
            catch (NullReferenceException ex)
            {
                Loger.Error("InitConnection", ex);
                return false;
            }
            catch (Exception ex)
            {
                Loger.Error("InitConnection", ex);
                return false;
            }
        }

        /// <summary>
        /// Marks the packet reader as not processed and offline messages as unprocessed before
        /// deciding how to react to the error.
        /// </summary>
        void _xmppCore_Error(object sender, ErrorEventArgs e)
        {
            _PacketReader.Processed = false;
            offLineMessage.ProcessState = com.OffLineMessage.OfflineProcessState.未处理;

            // Disconnect and IO errors report code 0 and start the random reconnect wait. A
            // conflict stops pings, sets IsClosing so that no reconnect runs, and raises
            // XmppConflict. Any other error only resets the two flags above.
            if (e.GetException() is Sharp.Xmpp.XmppDisconnectionException || e.GetException() is System.IO.IOException)
            {
                ConnectErrorHandler(0);
                _reConnectWaitTimer.Sleep();
            }
            else if (e.GetException() is Sharp.Xmpp.XmppConflictException)
            {
                _timerRemoteNetworkPing.Stop();
                IsClosing = true;
                OnXmppConflict();
            }
        }
        public PacketReader _PacketReader;
        /// <summary>
        /// Queues raw incoming text for the packet reader and records when it arrived.
        /// </summary>
        void _xmppCore_MessageArrived(string obj)
        {
            _PacketReader.add(obj);
            _latestMessageTime = DateTime.Now;
        }
        private System.Timers.Timer _timerRemoteNetworkPing;
        private int _pingFailCount;
        /// <summary>
        /// Runs every PingDuration seconds on a timer thread and blocks up to 5000 ms per ping. An
        /// unanswered ping adds one to the fail count; any reply, or any inbound data within the
        /// last PingDuration seconds, resets the count to 0. A third consecutive failure (count
        /// above 2) stops the timer, reports code 3 and starts the reconnect wait; with
        /// PingDuration 30, that means about 90 seconds without any traffic.
        /// </summary>
        private void PingSend(object source, ElapsedEventArgs e)
        {
            try
            {
                smack.packet.Packet packet = SendPingMessage();
                if (packet == null)
                {
                    _pingFailCount++;
                    Loger.Debug("未收到心跳回执信息", IMPPLogConstant.SendReceive);
                }
                else
                {
                    if (_pingFailCount > 0)
                    {
                        Loger.Debug(" 收到心跳-心跳失败计数清零：count=" + _pingFailCount, IMPPLogConstant.SendReceive);
                    }
                    _pingFailCount = 0;
                }

                if ((DateTime.Now  - _latestMessageTime).TotalSeconds <= SmackConfiguration.PingDuration)
                {
                    if (_pingFailCount > 0)
                    {
                        Loger.Debug("有收消息-心跳失败计数清零：count=" + _pingFailCount, IMPPLogConstant.SendReceive);
                    }
                    _pingFailCount = 0;
                }

                if (_pingFailCount > 2)
                {
                    Loger.Debug(string.Format("心跳异常,未收到心跳回执信息{0}次", _pingFailCount), IMPPLogConstant.SendReceive);
                    _timerRemoteNetworkPing.Stop();
                    ConnectErrorHandler(3);
                    _reConnectWaitTimer.Sleep();
                }
            }
            catch (Exception ex)
            {
                // An exception while pinging is treated as an immediate link loss, without waiting
                // for three failures.
                Loger.Error("心跳异常",ex);
                _timerRemoteNetworkPing.Stop(); //关闭检测网络定时器
                ConnectErrorHandler(3);
                _reConnectWaitTimer.Sleep();
            }

        }

        /// <summary>
        /// Sends an XMPP ping IQ to the user's domain and returns whatever packet carries the same
        /// random id within 5000 ms, or null; the reply type is not checked, so an error reply
        /// still counts as alive.
        /// </summary>
        private smack.packet.Packet SendPingMessage()
        {
            String Id = Guid.NewGuid().ToString();
            smack.packet.IQ iq = new smack.packet.IQ(Id, Jid.ToString(), Jid.Domain, "get");
            iq.childElementXML = "<ping xmlns='urn:xmpp:ping'/>";
            String pingMsg = iq.toXML();
            PacketCollector collector = new PacketCollector(this, new PacketIDFilter(Id), 5000);
            send(pingMsg);
            smack.packet.Packet packet = collector.nextResult();
            collector.cancel();
            return packet;

        }
        /// <summary>
        /// 登陆
        /// </summary>
        public string LoginVerify(string resource, string loginState, bool isEnabledDeviceBind)
        {
            // Returns the resulting LoginInfo text. The bind check and authentication run on a
            // task given 30 seconds; if the task has not finished by then, the result is set to
            // the timeout text, but the task is not cancelled.
            Resource = resource;
            LoginState = loginState;

            bool success = Task.Factory.StartNew(() =>
            {
                try
                {
                    // When binding is disabled, the default bind value falls through to the final
                    // else and authenticates.
                    vision.Bind.EnumBindType bindDest = EnumBindType.不绑定;
                    if (isEnabledDeviceBind)
                    {
                        // ValidateBind must be set whenever binding is enabled, because it is
                        // called directly.
                        bindDest = OnValidateBind(UserName);
                    }
                    // Four bind results refuse login with their own message; every other result,
                    // including the auto-bind value, goes on to authenticate.
                    if (bindDest == vision.Bind.EnumBindType.未绑定需自主绑定)
                    {
                        LoginInfo = "未绑定";
                    }
                    else if (bindDest == vision.Bind.EnumBindType.已绑定仍可自主绑定)
                    {
                        LoginInfo = "绑定设备不一致,仍可自主绑定";
                    }
                    else if (bindDest == vision.Bind.EnumBindType.已绑定但不合法)
                    {
                        LoginInfo = "绑定设备不一致,不可自主绑定";
                    }
                    else if (bindDest == EnumBindType.未知)
                    {
                        LoginInfo = "绑定规则未知";
                    }
                    else
                    {
                        _xmppCore.Authenticate(UserName, Token, Resource, GetLocalIP());
                        // Jid is copied from the core after authentication, and every later IQ,
                        // ping and presence is built from it.
                        Jid = new Jid(_xmppCore.SharpJid.Node, _xmppCore.SharpJid.Domain, _xmppCore.SharpJid.Resource);
                        LoginInfo = "认证成功";

                        if (bindDest == vision.Bind.EnumBindType.未绑定需自动绑定 && AutoBind!= null)
                        {
                            AutoBind(UserName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (ex is XmppAuthenticationException || ex is AuthenticationException)
                    {
                        LoginInfo = "认证失败";
                    }
                    else if (ex is WebException)
                    {
                        LoginInfo = ex.Message;
                    }
                    else
                    {
                        // Every other exception, including a failed local IPv4 lookup, is reported
                        // with the same text as a real timeout.
                        LoginInfo = "连接超时";
                    }
                }
            }).Wait(30000);
            if (!success)
            {
                LoginInfo = "连接超时";
            }
 
            // The outcome is decided by comparing against the exact success text set above, so
            // LoginInfo carries both the user-facing message and the result.
            if (LoginInfo.Equals("认证成功"))
            {
                _connectCount++;
                if (_connectCount > 1)
                {
                    OnRaiseOnReConnectOk();
                }

                // A new ping timer is created on each successful login with an interval of
                // PingDuration seconds; for example, 30 becomes 30000 ms.
                _timerRemoteNetworkPing = new System.Timers.Timer(SmackConfiguration.PingDuration * 1000);
                _timerRemoteNetworkPing.Elapsed += PingSend;
                _timerRemoteNetworkPing.Start();

                // Each of these queries blocks for up to 3000 ms; a failed last-activity query
                // leaves LastActivityTime null.
                LastActivityTime = QueryLastActivity();
                QueryJabberIqTime();

                // Only SDK connections announce presence at this point.
                if (IsSdk)
                {
                    SendOnlingMsg();
                }

            }
            return LoginInfo;
        }

        private vision.Bind.EnumBindType OnValidateBind(string userId)
        {
            return ValidateBind(userId);
        }

        /// <summary>
        /// Reopens the XML stream by sending a raw stream header addressed to the server IP, then
        /// raises OnReloginBegin. The unclosed header fails the XML parse inside send, which is
        /// ignored, so the header still reaches the core.
        /// </summary>
        private void ReLogin()
        {
            Loger.Debug("发起重连...");
            String stream = "<stream:stream to='" + IP + "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0' >";
            send(stream);
            if (OnReloginBegin != null)
            {
                OnReloginBegin();
            }
        }

        /// <summary>
        /// Before sending, records the id of any outgoing message stanza in the packet reader's
        /// repeat-id list. Text that does not parse as one XML document skips this step but is
        /// still sent.
        /// </summary>
        public void send(String data)
        {
            try
            {
                XDocument doc = XDocument.Parse(data);
                if (doc.Root.Name.LocalName.Equals("message", StringComparison.OrdinalIgnoreCase))
                {
                    XAttribute attr = doc.Root.Attribute("id");
                    if (attr != null)
                    {
                        _PacketReader.AddRepeatMessageID(attr.Value);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception e1)
            {
                // Ignore.
            }


            _xmppCore.Send(data);
        }

        /// <summary>
        /// Sends two presences: the first carries a history window of 0 seconds, the resource and
        /// LoginState as its status; the second comes from the full JID with a fixed status text.
        /// </summary>
        private void SendOnlingMsg()
        {
            String status;
            long seconds = 0;
            status = "<presence ><x  xmlns='http://jabber.org/protocol/p2p'><history seconds='" + seconds + "'/><resource version='" + Jid.Resource + "'/></x><show>chat</show><status>" + LoginState + "</status></presence>";

            send(status);

            status = "<presence  from='" + Jid.getBareJid() + "/" + Jid.Resource + "'><show>chat</show><status>在线</status></presence>";
            send(status);
        }

        /// <summary>
        /// Common path for every link failure. During a reconnect attempt it keeps the first
        /// disconnect time, so measured downtime covers the whole outage; it also snapshots the
        /// offline-message version and resets the packet reader.
        /// </summary>
        protected void ConnectErrorHandler(int errorcode)
        {
            if (!IsReConn)
            {
                _disConnectStartTime = DateTime.Now;
            }
            ConnectErrorMessageVersion = offLineMessage.GetMessageVersion();
            _PacketReader.Processed = false;
            OnConnectErrorHandler tempHandler = OnConnectError;
            if (tempHandler != null)
            {
                Connected = false;
                tempHandler(errorcode);
            }

        }

        protected void OnXmppConflict()
        {
            EventHandler tempHandler = XmppConflict;
            if (tempHandler != null)
            {
                tempHandler(this, EventArgs.Empty);
            }
        }

        public string ConnectErrorMessageVersion;

        /// <summary>
        /// Duplicates are skipped, so a single removePacketListener call removes the listener
        /// entirely.
        /// </summary>
        internal void addPacketListener(IPacketListener p_listener)
        {
            if (!_packetListeners.Contains(p_listener))
            {
                _packetListeners.Add(p_listener);
            }
        }

        internal void removePacketListener(IPacketListener p_listener)
        {
            if (_packetListeners.Contains(p_listener))
            {
                _packetListeners.Remove(p_listener);
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, unlike getPacketCollectors.
        /// </summary>
        public ArrayList getPacketListeners()
        {
            return _packetListeners;
        }

        /// <summary>
        /// All access to the collector list locks on the list itself.
        /// </summary>
        public void addPacketCollector(PacketCollector p_collector)
        {
            lock (_packetCollectors)
            {
                _packetCollectors.Add(p_collector);
            }
        }

        public void removePacketCollector(PacketCollector p_collector)
        {
            lock (_packetCollectors)
            {
                _packetCollectors.Remove(p_collector);
            }
        }

        /// <summary>
        /// Returns a snapshot copied under the lock, so callers can iterate it while collectors are
        /// added or removed.
        /// </summary>
        public List<PacketCollector> getPacketCollectors()
        {
            List<PacketCollector> _collectors;
            lock (_packetCollectors)
            {
                _collectors = new List<PacketCollector>(_packetCollectors);
            }
            return _collectors;
        }
    }
}
