// Stand-in for every server the client needs (XMPP, SOAP web services, REST gateway, file server,
// update server), on 127.0.0.1 only. Start(dataFile, httpPort, xmppPort) runs it in-process (tests);
// Main runs it as a program: IMPP.StubServer.exe [data.xml] [httpPort] [xmppPort].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IMPP.StubServer
{
    public class StubServer
    {
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();

        public StubData Data { get; private set; }
        public XmppServer Xmpp { get; private set; }
        public SoapService Soap { get; private set; }
        public HttpFront Http { get; private set; }
        public AppStore Apps { get; private set; }
        public int HttpPort { get; private set; }
        public int XmppPort { get; private set; }
        public bool Verbose { get; set; }

        /// <summary>Reads the data file and starts the HTTP and XMPP servers on 127.0.0.1 (a port of 0 takes a free one).</summary>
        public void Start(string dataFile, int httpPort, int xmppPort)
        {
            Data = StubData.Load(dataFile);
            Xmpp = new XmppServer(this);
            Soap = new SoapService(this);
            Apps = new AppStore(this, dataFile);
            Http = new HttpFront(this);
            XmppPort = Xmpp.Start(xmppPort);
            HttpPort = httpPort == 0 ? FreePort() : httpPort;
            Http.Start(HttpPort);
        }

        public void Stop()
        {
            if (Http != null) Http.Stop();
            if (Xmpp != null) Xmpp.Stop();
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>A new access token for a user that logged in over /login.</summary>
        public string IssueToken(string userId)
        {
            var token = Guid.NewGuid().ToString("N");
            lock (_tokens) _tokens[token] = userId;
            return token;
        }

        public string TokenOwner(string token)
        {
            if (string.IsNullOrEmpty(token)) return null;
            lock (_tokens)
            {
                string user;
                return _tokens.TryGetValue(token, out user) ? user : null;
            }
        }

        public void Log(string text)
        {
            if (Verbose) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + text);
        }

        public static int Main(string[] args)
        {
            var data = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
            int http = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 8080;
            int xmpp = args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : 5222;
            var server = new StubServer { Verbose = true };
            server.Start(data, http, xmpp);
            Console.WriteLine("stub server: http://127.0.0.1:{0}/  xmpp 127.0.0.1:{1}  domain {2}  org {3}", server.HttpPort, server.XmppPort, server.Data.Domain, server.Data.OrgId);
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            done.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
