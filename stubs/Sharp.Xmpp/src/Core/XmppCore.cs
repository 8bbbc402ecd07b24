// Stands in for the missing library Sharp.Xmpp (the fork com.vision.smack uses): a small XMPP client core over
// TCP, with STARTTLS where asked and offered, SASL PLAIN, resource binding and session. After the
// login it hands every whole top-level stanza, as raw text, to MessageArrived; a lost stream or a
// stream error is raised on Error (a <conflict/> as XmppConflictException).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Sharp.Xmpp.Core.Sasl;

namespace Sharp.Xmpp.Core
{
    public class XmppCore
    {
        private const string StreamNs = "http://etherx.jabber.org/streams";
        private static readonly XNamespace TlsNs = "urn:ietf:params:xml:ns:xmpp-tls";
        private static readonly XNamespace SaslNs = "urn:ietf:params:xml:ns:xmpp-sasl";
        private static readonly XNamespace BindNs = "urn:ietf:params:xml:ns:xmpp-bind";
        private static readonly XNamespace SessionNs = "urn:ietf:params:xml:ns:xmpp-session";

        private readonly string _hostname;
        private readonly int _port;
        private readonly bool _tls;
        private readonly RemoteCertificateValidationCallback _validate;
        private readonly object _writeLock = new object();
        private readonly object _connectLock = new object();
        private readonly List<string> _early = new List<string>();
        private TcpClient _client;
        private Stream _stream;
        private StanzaSplitter _splitter;
        private Decoder _decoder;
        private Thread _reader;
        private volatile bool _closing;

        public XmppCore(string hostname, int port = 5222, bool tls = true, RemoteCertificateValidationCallback validate = null)
        {
            if (string.IsNullOrEmpty(hostname))
            {
                throw new ArgumentNullException("hostname");
            }
            _hostname = hostname;
            _port = port;
            _tls = tls;
            _validate = validate;
        }

        /// <summary>The JID the server bound for this session.</summary>
        public Jid SharpJid { get; private set; }

        public bool Connected { get; set; }

        /// <summary>One whole top-level stanza (&lt;message/&gt;, &lt;iq/&gt;, &lt;presence/&gt;) per call.</summary>
        public event Action<string> MessageArrived;

        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Opens a new stream to the server (dropping any earlier one), logs in with SASL PLAIN,
        /// binds the resource and opens the session. A refused login throws
        /// XmppAuthenticationException.
        /// </summary>
        public void Authenticate(string username, string password, string resource, string localIp)
        {
            lock (_connectLock)
            {
                CloseSocket();
                _closing = false;
                try
                {
                    _client = new TcpClient();
                    _client.Connect(_hostname, _port);
                    _stream = _client.GetStream();
                    XElement features = OpenStream();
                    XElement startTls = features.Element(TlsNs + "starttls");
                    if (_tls && startTls != null)
                    {
                        Write("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
                        XElement answer = Parse(ReadRaw());
                        if (answer.Name != TlsNs + "proceed")
                        {
                            throw new XmppException("The server refused STARTTLS.");
                        }
                        SslStream ssl = new SslStream(_stream, false, _validate);
                        ssl.AuthenticateAsClient(_hostname);
                        _stream = ssl;
                        features = OpenStream();
                    }
                    else if (startTls != null && startTls.Element(TlsNs + "required") != null)
                    {
                        throw new XmppException("The server requires TLS.");
                    }

                    XElement mechanisms = features.Element(SaslNs + "mechanisms");
                    if (mechanisms == null || !mechanisms.Elements(SaslNs + "mechanism").Any(m => m.Value == SaslPlain.Name))
                    {
                        throw new XmppAuthenticationException("The server offers no SASL PLAIN.");
                    }
                    Write("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" +
                          SaslPlain.InitialResponse(username, password) + "</auth>");
                    XElement result = Parse(ReadRaw());
                    if (result.Name != SaslNs + "success")
                    {
                        XElement condition = result.Elements().FirstOrDefault();
                        throw new XmppAuthenticationException("SASL PLAIN refused: " +
                            (condition != null ? condition.Name.LocalName : result.Name.LocalName));
                    }

                    features = OpenStream();
                    if (features.Element(BindNs + "bind") == null)
                    {
                        throw new XmppException("The server offers no resource binding.");
                    }
                    XElement bound = Request("<iq type='set' id='bind_1'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'>" +
                        (string.IsNullOrEmpty(resource) ? "" : "<resource>" + System.Security.SecurityElement.Escape(resource) + "</resource>") +
                        "</bind></iq>", "bind_1");
                    XElement jid = bound.Descendants(BindNs + "jid").FirstOrDefault();
                    if (jid == null)
                    {
                        throw new XmppException("The server bound no JID.");
                    }
                    SharpJid = new Jid(jid.Value);
                    if (features.Element(SessionNs + "session") != null)
                    {
                        Request("<iq type='set' id='sess_1'><session xmlns='urn:ietf:params:xml:ns:xmpp-session'/></iq>", "sess_1");
                    }
                    Connected = true;
                    _reader = new Thread(ReadLoop) { IsBackground = true, Name = "XmppCore reader" };
                    _reader.Start();
                }
                catch
                {
                    CloseSocket();
                    throw;
                }
            }
        }

        /// <summary>Writes raw XML text to the stream.</summary>
        public void Send(string xml)
        {
            lock (_writeLock)
            {
                if (_stream == null)
                {
                    throw new XmppDisconnectionException("The stream is not open.");
                }
                Write(xml);
            }
        }

        /// <summary>Ends the stream and closes the socket; raises no error.</summary>
        public void Close()
        {
            _closing = true;
            try
            {
                lock (_writeLock)
                {
                    if (_stream != null)
                    {
                        Write("</stream:stream>");
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            CloseSocket();
        }

        private void CloseSocket()
        {
            Connected = false;
            Stream stream = _stream;
            TcpClient client = _client;
            _stream = null;
            _client = null;
            if (stream != null) stream.Dispose();
            if (client != null) client.Close();
        }

        private XElement OpenStream()
        {
            _splitter = new StanzaSplitter();
            _decoder = new UTF8Encoding(false).GetDecoder();
            Write("<?xml version='1.0' encoding='UTF-8'?><stream:stream to='" + System.Security.SecurityElement.Escape(_hostname) +
                  "' xmlns='jabber:client' xmlns:stream='" + StreamNs + "' version='1.0'>");
            while (true)
            {
                XElement element = Parse(ReadRaw());
                if (element.Name == XName.Get("features", StreamNs))
                {
                    return element;
                }
                ThrowIfStreamError(element);
            }
        }

        /// <summary>Sends an IQ and waits for the answer with the given id; stanzas that come first are kept for later.</summary>
        private XElement Request(string iq, string id)
        {
            Write(iq);
            while (true)
            {
                string raw = ReadRaw();
                XElement element = Parse(raw);
                ThrowIfStreamError(element);
                if (element.Name.LocalName == "iq" && (string)element.Attribute("id") == id)
                {
                    if ((string)element.Attribute("type") != "result")
                    {
                        throw new XmppException("The server refused " + id + ".");
                    }
                    return element;
                }
                _early.Add(raw);
            }
        }

        private void ReadLoop()
        {
            try
            {
                foreach (string raw in _early)
                {
                    Deliver(raw);
                }
                _early.Clear();
                while (!_closing)
                {
                    string raw = ReadRaw();
                    if (raw.StartsWith("<stream:error"))
                    {
                        Connected = false;
                        Exception error = raw.Contains("<conflict")
                            ? (Exception)new XmppConflictException("The server closed the stream: conflict.")
                            : new XmppDisconnectionException("The server closed the stream: " + raw);
                        RaiseError(error);
                        return;
                    }
                    Deliver(raw);
                }
            }
            catch (Exception e)
            {
                if (_closing)
                {
                    return;
                }
                Connected = false;
                RaiseError(e as XmppDisconnectionException ?? new XmppDisconnectionException(e.Message, e));
            }
        }

        private void Deliver(string raw)
        {
            Action<string> handler = MessageArrived;
            if (handler != null)
            {
                handler(raw);
            }
        }

        private void RaiseError(Exception e)
        {
            EventHandler<ErrorEventArgs> handler = Error;
            if (handler != null)
            {
                handler(this, new ErrorEventArgs(e));
            }
        }

        private string ReadRaw()
        {
            byte[] bytes = new byte[4096];
            char[] chars = new char[4097];
            while (_splitter.Count == 0)
            {
                if (_splitter.StreamClosed)
                {
                    throw new XmppDisconnectionException("The server ended the stream.");
                }
                Stream stream = _stream;
                if (stream == null)
                {
                    throw new XmppDisconnectionException("The stream is closed.");
                }
                int n = stream.Read(bytes, 0, bytes.Length);
                if (n == 0)
                {
                    throw new XmppDisconnectionException("The server closed the connection.");
                }
                int count = _decoder.GetChars(bytes, 0, n, chars, 0);
                _splitter.Feed(chars, count);
            }
            return _splitter.Dequeue();
        }

        private void Write(string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
        }

        private static void ThrowIfStreamError(XElement element)
        {
            if (element.Name == XName.Get("error", StreamNs))
            {
                if (element.Elements().Any(e => e.Name.LocalName == "conflict"))
                {
                    throw new XmppConflictException("The server closed the stream: conflict.");
                }
                throw new XmppDisconnectionException("The server closed the stream: " + element);
            }
        }

        /// <summary>Parses one raw element; the stream: prefix is declared around it, as the stream header does.</summary>
        private static XElement Parse(string raw)
        {
            XElement wrapper = XElement.Parse("<w xmlns='jabber:client' xmlns:stream='" + StreamNs + "'>" + raw + "</w>");
            return wrapper.Elements().First();
        }
    }
}
