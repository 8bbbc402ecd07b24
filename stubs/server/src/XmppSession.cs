// Stand-in XMPP server: one client connection (stream, SASL PLAIN, bind, session), splitting the
// incoming text into top-level stanzas and handing them to the server.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class XmppSession
    {
        private const string SaslNs = "urn:ietf:params:xml:ns:xmpp-sasl";
        private const string BindNs = "urn:ietf:params:xml:ns:xmpp-bind";
        private const string SessionNs = "urn:ietf:params:xml:ns:xmpp-session";

        private readonly XmppServer _server;
        private readonly TcpClient _client;
        private Stream _stream;
        private readonly object _writeLock = new object();
        private readonly StringBuilder _pending = new StringBuilder();
        private Decoder _decoder = Encoding.UTF8.GetDecoder();
        private volatile bool _closed;
        private bool _closing;
        private bool _streamOpen;

        public string User;          // node of the authenticated user
        public string FullJid;       // set once bound
        public bool Available;       // has sent available presence
        public bool InitialPresenceDone;
        public XElement Presence;    // last broadcast presence
        public int Priority;

        public XmppSession(XmppServer server, TcpClient client)
        {
            _server = server;
            _client = client;
            _stream = client.GetStream();
        }

        public string BareJid { get { return Jid.Bare(FullJid); } }

        public void Run()
        {
            var thread = new Thread(ReadLoop) { IsBackground = true, Name = "xmpp-session" };
            thread.Start();
        }

        private void ReadLoop()
        {
            var buffer = new byte[8192];
            var chars = new char[8192 * 2];
            try
            {
                while (!_closed)
                {
                    int n = _stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0) break;
                    int c = _decoder.GetChars(buffer, 0, n, chars, 0);
                    _pending.Append(chars, 0, c);
                    if (!Drain()) break;
                }
            }
            catch (Exception)
            {
                // connection dropped
            }
            Close(null);
        }

        /// <summary>Takes every complete top-level item out of the pending text. False when the stream ended.</summary>
        private bool Drain()
        {
            while (true)
            {
                var s = _pending.ToString();
                int i = 0;
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (i > 0) { _pending.Remove(0, i); s = s.Substring(i); }
                if (s.Length == 0) return true;
                if (s[0] != '<') { int lt = s.IndexOf('<'); if (lt < 0) { _pending.Clear(); return true; } _pending.Remove(0, lt); continue; }
                if (s.StartsWith("<?"))
                {
                    int end = s.IndexOf("?>", StringComparison.Ordinal);
                    if (end < 0) return true;
                    _pending.Remove(0, end + 2);
                    continue;
                }
                if (s.StartsWith("</stream:stream", StringComparison.Ordinal))
                {
                    return false;
                }
                if (s.StartsWith("<stream:stream", StringComparison.Ordinal))
                {
                    int end = TagEnd(s, 0);
                    if (end < 0) return true;
                    var header = s.Substring(0, end + 1);
                    _pending.Remove(0, end + 1);
                    // a stream header sent again once the session is bound (the client's re-login) is ignored
                    if (FullJid == null) OnStreamOpen(header);
                    continue;
                }
                int len = ElementLength(s);
                if (len < 0) return true;
                var stanza = s.Substring(0, len);
                _pending.Remove(0, len);
                XElement x;
                try { x = XElement.Parse(stanza); }
                catch (Exception) { continue; }
                if (!OnElement(x)) return false;
            }
        }

        /// <summary>Index of the '>' closing the tag that starts at start, skipping quoted values; -1 if incomplete.</summary>
        private static int TagEnd(string s, int start)
        {
            char quote = '\0';
            for (int i = start + 1; i < s.Length; i++)
            {
                char ch = s[i];
                if (quote != '\0') { if (ch == quote) quote = '\0'; }
                else if (ch == '"' || ch == '\'') quote = ch;
                else if (ch == '>') return i;
            }
            return -1;
        }

        /// <summary>Length of the complete element at the start of s; -1 if incomplete.</summary>
        private static int ElementLength(string s)
        {
            int depth = 0;
            int i = 0;
            while (i < s.Length)
            {
                if (s[i] != '<') { i++; continue; }
                if (string.CompareOrdinal(s, i, "<!--", 0, 4) == 0)
                {
                    int e = s.IndexOf("-->", i, StringComparison.Ordinal);
                    if (e < 0) return -1;
                    i = e + 3; continue;
                }
                if (string.CompareOrdinal(s, i, "<![CDATA[", 0, 9) == 0)
                {
                    int e = s.IndexOf("]]>", i, StringComparison.Ordinal);
                    if (e < 0) return -1;
                    i = e + 3; continue;
                }
                int end = TagEnd(s, i);
                if (end < 0) return -1;
                if (s[i + 1] == '/') depth--;
                else if (s[end - 1] != '/') depth++;
                i = end + 1;
                if (depth == 0) return i;
            }
            return -1;
        }

        private void OnStreamOpen(string header)
        {
            _streamOpen = true;
            var id = Guid.NewGuid().ToString("N").Substring(0, 10);
            var sb = new StringBuilder();
            sb.Append("<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' from='")
              .Append(_server.Data.Domain).Append("' id='").Append(id).Append("' version='1.0' xml:lang='en'>");
            sb.Append("<stream:features>");
            if (User == null)
            {
                sb.Append("<mechanisms xmlns='").Append(SaslNs).Append("'><mechanism>PLAIN</mechanism></mechanisms>");
            }
            else
            {
                sb.Append("<bind xmlns='").Append(BindNs).Append("'/><session xmlns='").Append(SessionNs).Append("'/>");
            }
            sb.Append("</stream:features>");
            SendRaw(sb.ToString());
        }

        private bool OnElement(XElement x)
        {
            var name = x.Name.LocalName;
            if (name == "auth")
            {
                Authenticate(x);
                return true;
            }
            if (User == null) return true;
            if (FullJid == null)
            {
                // only the bind IQ is accepted before binding
                var bind = x.Element(XName.Get("bind", BindNs));
                if (name == "iq" && bind != null)
                {
                    var res = (string)bind.Element(XName.Get("resource", BindNs));
                    if (string.IsNullOrEmpty(res)) res = Guid.NewGuid().ToString("N").Substring(0, 8);
                    FullJid = User + "@" + _server.Data.Domain + "/" + res;
                    _server.Bind(this);
                    Send(new XElement("iq", new XAttribute("type", "result"), new XAttribute("id", (string)x.Attribute("id") ?? ""),
                        new XElement(XName.Get("bind", BindNs), new XElement(XName.Get("jid", BindNs), FullJid))));
                }
                return true;
            }
            if (name == "iq" && x.Element(XName.Get("session", SessionNs)) != null)
            {
                Send(new XElement("iq", new XAttribute("type", "result"), new XAttribute("id", (string)x.Attribute("id") ?? "")));
                return true;
            }
            // the sender is always this session
            x.SetAttributeValue("from", FullJid);
            try
            {
                _server.Process(this, x);
            }
            catch (Exception ex)
            {
                _server.Log("stanza failed: " + ex);
            }
            return true;
        }

        private void Authenticate(XElement auth)
        {
            string user = null, password = null;
            if ((string)auth.Attribute("mechanism") == "PLAIN")
            {
                try
                {
                    var parts = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Value.Trim())).Split('\0');
                    if (parts.Length == 3) { user = parts[1]; password = parts[2]; }
                }
                catch (FormatException) { }
            }
            var u = _server.CheckLogin(user, password);
            if (u == null)
            {
                SendRaw("<failure xmlns='" + SaslNs + "'><not-authorized/></failure>");
                return;
            }
            User = u.Id.ToLowerInvariant();
            SendRaw("<success xmlns='" + SaslNs + "'/>");
            // the client opens a new stream next
            _decoder = Encoding.UTF8.GetDecoder();
        }

        public void Send(XElement stanza)
        {
            SendRaw(stanza.ToString(SaveOptions.DisableFormatting | SaveOptions.OmitDuplicateNamespaces));
        }

        public void SendRaw(string text)
        {
            if (_closed) return;
            var bytes = Encoding.UTF8.GetBytes(text);
            try
            {
                lock (_writeLock)
                {
                    _stream.Write(bytes, 0, bytes.Length);
                    _stream.Flush();
                }
            }
            catch (Exception)
            {
                if (!_closing) Close(null);
                _closed = true;
            }
        }

        /// <summary>Ends the connection, optionally with a stream error condition first.</summary>
        public void Close(string streamError)
        {
            lock (_writeLock)
            {
                if (_closing) return;
                _closing = true;
            }
            if (streamError != null)
            {
                SendRaw("<stream:error><" + streamError + " xmlns='urn:ietf:params:xml:ns:xmpp-streams'/></stream:error></stream:stream>");
            }
            else if (_streamOpen)
            {
                SendRaw("</stream:stream>");
            }
            _closed = true;
            try { _client.Close(); } catch (Exception) { }
            _server.Unbind(this);
        }

        public bool Closed { get { return _closed; } }
    }
}
