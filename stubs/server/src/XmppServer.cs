// Stand-in XMPP server: sessions, roster (get/set/push, subscriptions), presence broadcast, one-to-one
// routing with the server receipt (ralderia.im.message.receipt), offline storage and delivery, the
// server IQs the client sends (ping, jabber:iq:last, jabber:iq:time, jabber:iq:private), and the
// system notices an administrator would send (SendNotice, behind the HTTP route /stub/notice).
// Everything it knows beyond the data file is computed from what the clients send.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class RosterItem
    {
        public string Jid, Name, Subscription, Ask;
        public List<string> Groups = new List<string>();
    }

    public class XmppServer
    {
        public const string ReceiptNs = "ralderia.im.message.receipt";
        private static readonly XNamespace DelayNs = "urn:xmpp:delay";
        private static readonly XNamespace StanzasNs = "urn:ietf:params:xml:ns:xmpp-stanzas";

        private readonly StubServer _stub;
        private TcpListener _listener;
        private volatile bool _running;
        private readonly object _lock = new object();
        private readonly List<XmppSession> _sessions = new List<XmppSession>();
        private readonly Dictionary<string, Dictionary<string, RosterItem>> _rosters = new Dictionary<string, Dictionary<string, RosterItem>>();
        private readonly Dictionary<string, List<XElement>> _offline = new Dictionary<string, List<XElement>>();
        private readonly Dictionary<string, Dictionary<string, XElement>> _private = new Dictionary<string, Dictionary<string, XElement>>();
        private readonly Dictionary<string, DateTime> _lastLogout = new Dictionary<string, DateTime>();
        /// <summary>Every routed one-to-one message with a body (the message roaming service reads it).</summary>
        public readonly List<XElement> ChatLog = new List<XElement>();
        private readonly DateTime _started = DateTime.UtcNow;
        // presence changes and the initial presence exchange happen one at a time
        private readonly object _presenceLock = new object();

        public MucService Muc;
        public AvRoomService Av;

        public XmppServer(StubServer stub)
        {
            _stub = stub;
            Muc = new MucService(this);
            Av = new AvRoomService(this);
        }

        public StubData Data { get { return _stub.Data; } }

        public void Log(string text) { _stub.Log(text); }

        /// <summary>The SOAP side (work groups' shared files are recorded there when a file message passes a room).</summary>
        public SoapService Soap { get { return _stub.Soap; } }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _running = true;
            var t = new Thread(AcceptLoop) { IsBackground = true, Name = "xmpp-accept" };
            t.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _running = false;
            try { _listener.Stop(); } catch (Exception) { }
            XmppSession[] all;
            lock (_lock) all = _sessions.ToArray();
            foreach (var s in all) s.Close(null);
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                try
                {
                    var client = _listener.AcceptTcpClient();
                    client.NoDelay = true;
                    var session = new XmppSession(this, client);
                    lock (_lock) _sessions.Add(session);
                    session.Run();
                }
                catch (Exception)
                {
                    if (!_running) return;
                }
            }
        }

        /// <summary>The user for a SASL PLAIN login: the user id (or JID) with its password, or with an access token from /login.</summary>
        public StubUser CheckLogin(string user, string password)
        {
            var u = Data.FindUser(user);
            if (u == null || password == null) return null;
            if (password == u.Password) return u;
            // unified certification sends "token,app_key,client_secret,time"
            var token = password.Split(',')[0];
            return _stub.TokenOwner(token) == u.Id ? u : null;
        }

        public void Bind(XmppSession session)
        {
            XmppSession old;
            lock (_lock) old = _sessions.FirstOrDefault(s => s != session && s.FullJid == session.FullJid && !s.Closed);
            if (old != null) old.Close("conflict");
        }

        public void Unbind(XmppSession session)
        {
            lock (_lock)
            {
                if (!_sessions.Remove(session)) return;
                if (session.BareJid != null) _lastLogout[session.BareJid] = DateTime.UtcNow;
            }
            if (session.FullJid == null) return;
            Muc.LeaveAll(session.FullJid);
            if (SessionsOf(session.BareJid).Count == 0) Av.Gone(session.BareJid);
            lock (_presenceLock)
                if (session.Available)
                {
                    session.Available = false;
                    BroadcastPresence(session, new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", session.FullJid)));
                }
        }

        public List<XmppSession> SessionsOf(string bareJid)
        {
            var bare = Jid.Bare(bareJid);
            lock (_lock) return _sessions.Where(s => s.FullJid != null && s.BareJid == bare && !s.Closed).ToList();
        }

        public XmppSession SessionOf(string fullJid)
        {
            lock (_lock) return _sessions.FirstOrDefault(s => s.FullJid != null && string.Equals(s.FullJid, fullJid, StringComparison.OrdinalIgnoreCase) && !s.Closed);
        }

        private bool IsServer(string to)
        {
            return string.IsNullOrEmpty(to) || string.Equals(to, Data.Domain, StringComparison.OrdinalIgnoreCase) || to == Data.Host;
        }

        /// <summary>Delivers a stanza to a JID: a full JID to its session, a bare JID to every available session.</summary>
        public bool Deliver(string to, XElement stanza)
        {
            if (Jid.Resource(to) != null)
            {
                var s = SessionOf(to);
                if (s == null) return false;
                s.Send(stanza);
                return true;
            }
            var list = SessionsOf(to).Where(s => s.Available || stanza.Name.LocalName != "message").ToList();
            foreach (var s in list) s.Send(stanza);
            return list.Count > 0;
        }

        public void Process(XmppSession from, XElement x)
        {
            var to = (string)x.Attribute("to");
            var domain = Jid.Domain(to);
            if (Jid.Node(to) == "audiovideo" && string.Equals(domain, Data.Domain, StringComparison.OrdinalIgnoreCase))
            {
                Av.Process(from, x);
                return;
            }
            if (domain != null && string.Equals(domain, Data.ConferenceDomain, StringComparison.OrdinalIgnoreCase))
            {
                Muc.Process(from, x);
                return;
            }
            switch (x.Name.LocalName)
            {
                case "presence": OnPresence(from, x); break;
                case "message": OnMessage(from, x); break;
                case "iq": OnIq(from, x); break;
            }
        }

        // ---------------- presence ----------------

        private void OnPresence(XmppSession from, XElement x)
        {
            var to = (string)x.Attribute("to");
            var type = (string)x.Attribute("type");
            if (IsServer(to) || Jid.Bare(to) == from.BareJid && type != "subscribe")
            {
                lock (_presenceLock)
                {
                    if (type == null || type == "available")
                    {
                        x.SetAttributeValue("to", null);
                        from.Presence = x;
                        from.Available = true;
                        int priority;
                        var pe = x.Elements().FirstOrDefault(e => e.Name.LocalName == "priority");
                        from.Priority = pe != null && int.TryParse(pe.Value, out priority) ? priority : 0;
                        BroadcastPresence(from, x);
                        if (!from.InitialPresenceDone)
                        {
                            from.InitialPresenceDone = true;
                            SendContactPresences(from);
                            DeliverOffline(from);
                        }
                    }
                    else if (type == "unavailable")
                    {
                        from.Available = false;
                        x.SetAttributeValue("to", null);
                        BroadcastPresence(from, x);
                    }
                }
                return;
            }
            switch (type)
            {
                case "subscribe":
                case "subscribed":
                case "unsubscribe":
                case "unsubscribed":
                    Subscription(from, x, type, Jid.Bare(to));
                    break;
                case "probe":
                    foreach (var s in SessionsOf(to).Where(s => s.Available))
                        from.Send(Stamp(new XElement(s.Presence), s.FullJid, from.FullJid));
                    break;
                default:
                    // directed presence
                    Deliver(to, x);
                    break;
            }
        }

        private static XElement Stamp(XElement x, string from, string to)
        {
            x.SetAttributeValue("from", from);
            x.SetAttributeValue("to", to);
            return x;
        }

        /// <summary>Sends a user's presence to the user's sessions (the sending one too, RFC 6121 4.2.2) and to every contact whose roster holds the user.</summary>
        private void BroadcastPresence(XmppSession from, XElement presence)
        {
            var bare = from.BareJid;
            List<XmppSession> all;
            lock (_lock) all = _sessions.Where(s => s.FullJid != null && !s.Closed && s.InitialPresenceDone).ToList();
            foreach (var s in all)
            {
                if (s.BareJid == bare || SeesPresenceOf(s.BareJid, bare))
                    s.Send(Stamp(new XElement(presence), from.FullJid, s.FullJid));
            }
        }

        /// <summary>True when owner's roster has contact with a subscription to its presence.</summary>
        private bool SeesPresenceOf(string owner, string contact)
        {
            var roster = RosterOf(owner);
            lock (roster)
            {
                RosterItem item;
                return roster.TryGetValue(contact, out item) && (item.Subscription == "to" || item.Subscription == "both");
            }
        }

        private void SendContactPresences(XmppSession to)
        {
            var roster = RosterOf(to.BareJid);
            List<string> contacts;
            lock (roster) contacts = roster.Values.Where(i => i.Subscription == "to" || i.Subscription == "both").Select(i => i.Jid).ToList();
            contacts.Add(to.BareJid);
            foreach (var c in contacts)
                foreach (var s in SessionsOf(c).Where(s => s.Available && s.Presence != null))
                    to.Send(Stamp(new XElement(s.Presence), s.FullJid, to.FullJid));
        }

        /// <summary>Current presence of a user for the HTTP status poll: the best available session's, or null when offline.</summary>
        public XElement CurrentPresence(string bareJid)
        {
            var s = SessionsOf(bareJid).Where(x => x.Available && x.Presence != null).OrderByDescending(x => x.Priority).FirstOrDefault();
            return s == null ? null : s.Presence;
        }

        // ---------------- roster ----------------

        /// <summary>A user's roster; it starts as every colleague of the organisation, grouped by department.</summary>
        public Dictionary<string, RosterItem> RosterOf(string bareJid)
        {
            var bare = Jid.Bare(bareJid);
            lock (_rosters)
            {
                Dictionary<string, RosterItem> roster;
                if (_rosters.TryGetValue(bare, out roster)) return roster;
                roster = new Dictionary<string, RosterItem>();
                if (Data.FindUser(bare) != null && Jid.Domain(bare) == Data.Domain.ToLowerInvariant())
                {
                    foreach (var u in Data.Users.Values)
                    {
                        var jid = Data.JidOf(u).ToLowerInvariant();
                        if (jid == bare) continue;
                        var item = new RosterItem { Jid = jid, Name = u.Name, Subscription = "both" };
                        item.Groups.Add(u.DeptName);
                        roster[jid] = item;
                    }
                }
                _rosters[bare] = roster;
                return roster;
            }
        }

        private static readonly XNamespace RosterNs = "jabber:iq:roster";

        private static XElement ItemXml(RosterItem i)
        {
            var e = new XElement(RosterNs + "item", new XAttribute("jid", i.Jid), new XAttribute("subscription", i.Subscription));
            if (i.Name != null) e.Add(new XAttribute("name", i.Name));
            if (i.Ask != null) e.Add(new XAttribute("ask", i.Ask));
            foreach (var g in i.Groups) e.Add(new XElement(RosterNs + "group", g));
            return e;
        }

        private void PushRoster(string owner, RosterItem item)
        {
            foreach (var s in SessionsOf(owner))
            {
                s.Send(new XElement("iq", new XAttribute("type", "set"), new XAttribute("id", "push" + NewId()), new XAttribute("to", s.FullJid),
                    new XElement(XName.Get("query", "jabber:iq:roster"), ItemXml(item))));
            }
        }

        private void Subscription(XmppSession from, XElement x, string type, string contact)
        {
            var me = from.BareJid;
            // a user whose consent is not needed (no ExistFirendByPhoneNumber 1) is added at once, as the client's 添加联系人
            // tells the asker ("联系人添加成功！", no request is shown to the user)
            var target = Data.FindUser(contact);
            string consent;
            if (type == "subscribe" && target != null && (!target.Expansion.TryGetValue("ExistFirendByPhoneNumber", out consent) || consent == "" || consent == "0"))
            {
                LinkContact(me, contact, null);
                LinkContact(contact, me, null);
                foreach (var pair in new[] { new[] { contact, me }, new[] { me, contact } })
                    foreach (var s in SessionsOf(pair[0]).Where(s => s.Available && s.Presence != null))
                        Deliver(pair[1], Stamp(new XElement(s.Presence), s.FullJid, pair[1]));
                return;
            }
            var mine = RosterOf(me);
            var theirs = RosterOf(contact);
            RosterItem a = null, b = null;
            lock (mine)
            {
                RosterItem i;
                if (!mine.TryGetValue(contact, out i)) mine[contact] = i = new RosterItem { Jid = contact, Subscription = "none" };
                a = i;
                if (type == "subscribe") { if (i.Subscription != "to" && i.Subscription != "both") i.Ask = "subscribe"; }
                else if (type == "subscribed") i.Subscription = Add(i.Subscription, "from");
                // the asker's item carries ask="unsubscribe", which the client reads as the contact removed
                else if (type == "unsubscribe") { i.Subscription = Remove(i.Subscription, "to"); i.Ask = "unsubscribe"; }
                else if (type == "unsubscribed") i.Subscription = Remove(i.Subscription, "from");
            }
            lock (theirs)
            {
                RosterItem i;
                if (theirs.TryGetValue(me, out i))
                {
                    b = i;
                    if (type == "subscribed") { i.Subscription = Add(i.Subscription, "to"); i.Ask = null; }
                    else if (type == "unsubscribe") i.Subscription = Remove(i.Subscription, "from");
                    else if (type == "unsubscribed") { i.Subscription = Remove(i.Subscription, "to"); i.Ask = null; }
                }
            }
            PushRoster(me, a);
            if (b != null) PushRoster(contact, b);
            x.SetAttributeValue("from", me);
            x.SetAttributeValue("to", contact);
            if (!Deliver(contact, x) && type == "subscribe") StoreOffline(contact, x);
            if (type == "subscribed")
                foreach (var s in SessionsOf(me).Where(s => s.Available && s.Presence != null))
                    Deliver(contact, Stamp(new XElement(s.Presence), s.FullJid, contact));
        }

        private static string Add(string sub, string part)
        {
            if (sub == "both" || sub == part) return sub;
            return sub == "none" || sub == null ? part : "both";
        }

        private static string Remove(string sub, string part)
        {
            if (sub == "both") return part == "to" ? "from" : "to";
            return sub == part ? "none" : (sub ?? "none");
        }

        // ---------------- messages ----------------

        private void OnMessage(XmppSession from, XElement x)
        {
            var to = (string)x.Attribute("to");
            var type = (string)x.Attribute("type") ?? "normal";
            if (IsServer(to)) return;
            ContactValidation(from, x, to);
            var sendTime = StampSendTime(x);
            if (type == "chat" && x.Elements().Any(e => e.Name.LocalName == "body")) lock (ChatLog) ChatLog.Add(new XElement(x));
            var delivered = Deliver(to, x);
            if (!delivered && Jid.Resource(to) != null)
            {
                // the resource is gone: hand it to the user's other sessions
                delivered = Deliver(Jid.Bare(to), x);
            }
            if (!delivered && (type == "chat" || type == "normal") && Data.FindUser(to) != null)
            {
                // tried again under the presence lock: a first presence (its DeliverOffline) is then wholly before or after
                lock (_presenceLock) if (!(delivered = Deliver(Jid.Bare(to), x))) StoreOffline(Jid.Bare(to), x);
            }
            if (!delivered && Data.FindUser(to) == null)
            {
                Bounce(from, x, "item-not-found");
                return;
            }
            SendReceipt(from, x, sendTime);
        }

        /// <summary>the group each passing contact request (by its session id) asks the contact to be put in</summary>
        private readonly Dictionary<string, string> _contactRequests = new Dictionary<string, string>();

        /// <summary>
        /// A contact validation (the maker's friend request, a validation element in a chat message): the server keeps
        /// each request's session; when the asked user agrees in that session, each has the other in the roster
        /// ("both"): the asker in the group of his request, the agreeing user in the group of his answer.
        /// </summary>
        private void ContactValidation(XmppSession from, XElement x, string to)
        {
            var v = x.Elements().FirstOrDefault(e => e.Name.LocalName == "validation");
            if (v == null || to == null) return;
            Func<string, string> field = n => (string)v.Elements().FirstOrDefault(e => e.Name.LocalName == n);
            var ev = (field("event") ?? "").ToLowerInvariant();
            var session = field("sessionid");
            if (string.IsNullOrEmpty(session)) return;
            var asker = Jid.Bare(to);
            string askerGroup;
            lock (_contactRequests)
            {
                if (ev == "request") { _contactRequests[session] = field("groupname"); return; }
                if (ev != "agree" || !_contactRequests.TryGetValue(session, out askerGroup)) return;
                _contactRequests.Remove(session);
            }
            if (Data.FindUser(asker) == null) return;
            LinkContact(asker, from.BareJid, askerGroup);
            LinkContact(from.BareJid, asker, field("groupname"));
            foreach (var pair in new[] { new[] { asker, from.BareJid }, new[] { from.BareJid, asker } })
                foreach (var s in SessionsOf(pair[0]).Where(s => s.Available && s.Presence != null))
                    Deliver(pair[1], Stamp(new XElement(s.Presence), s.FullJid, pair[1]));
        }

        private void LinkContact(string owner, string contact, string group)
        {
            var roster = RosterOf(owner);
            RosterItem item;
            lock (roster)
            {
                if (!roster.TryGetValue(contact, out item)) roster[contact] = item = new RosterItem { Jid = contact };
                item.Subscription = "both";
                item.Ask = null;
                if (item.Name == null) item.Name = NameOf(contact);
                if (!string.IsNullOrEmpty(group)) item.Groups = new List<string> { group };
                else if (item.Groups.Count == 0) item.Groups.Add("我的联系人");
            }
            PushRoster(owner, item);
        }

        private string NameOf(string jid)
        {
            var u = Data.FindUser(jid);
            return u == null ? Jid.Node(jid) : u.Name;
        }

        /// <summary>
        /// Stamps a message with a body before it is routed: its ralderia element (added when missing) gets the send
        /// time, which is also its version (ms), the same value the sender's receipt carries. Returns that value.
        /// </summary>
        public string StampSendTime(XElement message)
        {
            var ms = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
            if (message.Elements().Any(e => e.Name.LocalName == "body"))
            {
                var r = message.Elements().FirstOrDefault(e => e.Name.LocalName == "ralderia");
                if (r == null) message.Add(r = new XElement(XName.Get("ralderia", "ralderia.im")));
                r.SetAttributeValue("sendtime", ms);
                r.SetAttributeValue("version", ms);
            }
            return ms;
        }

        /// <summary>The server receipt the sender waits for: status, the message id, the send time and version (ms).</summary>
        public void SendReceipt(XmppSession to, XElement message, string ms)
        {
            var id = (string)message.Attribute("id");
            if (string.IsNullOrEmpty(id) || message.Element(message.Name.Namespace + "body") == null && message.Element("body") == null) return;
            XNamespace ns = ReceiptNs;
            to.Send(new XElement("iq", new XAttribute("type", "set"), new XAttribute("id", "rcpt" + NewId()),
                new XAttribute("from", Data.Domain), new XAttribute("to", to.FullJid),
                new XElement(ns + "receipt", new XElement(ns + "status", "true"), new XElement(ns + "id", id),
                    new XElement(ns + "sendtime", ms), new XElement(ns + "version", ms))));
        }

        public void StoreOffline(string bare, XElement x)
        {
            var copy = new XElement(x);
            copy.Add(new XElement(DelayNs + "delay", new XAttribute("from", Data.Domain),
                new XAttribute("stamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture))));
            copy.Add(new XElement("offline"));
            lock (_offline)
            {
                List<XElement> list;
                if (!_offline.TryGetValue(bare, out list)) _offline[bare] = list = new List<XElement>();
                list.Add(copy);
            }
        }

        private void DeliverOffline(XmppSession to)
        {
            List<XElement> list;
            lock (_offline)
            {
                if (!_offline.TryGetValue(to.BareJid, out list)) return;
                _offline.Remove(to.BareJid);
            }
            foreach (var m in list) to.Send(m);
        }

        /// <summary>A system notice (the app.systemmessage command the client pops up) to a user's sessions, or kept for the user's next login.</summary>
        public void SendNotice(string toBare, string title, string body)
        {
            var json = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new Dictionary<string, object> { { "AppId", "app.systemmessage" }, { "Title", title ?? "" }, { "Body", body ?? "" } });
            var m = new XElement("message", new XAttribute("id", NewId()), new XAttribute("from", Data.Domain), new XAttribute("to", toBare), new XAttribute("type", "chat"), new XElement("body", json));
            if (!Deliver(toBare, m)) StoreOffline(toBare, m);
        }

        /// <summary>Offline messages still stored for a user (the gateway's history call reads them).</summary>
        public List<XElement> PeekOffline(string bare)
        {
            lock (_offline)
            {
                List<XElement> list;
                return _offline.TryGetValue(Jid.Bare(bare), out list) ? list.ToList() : new List<XElement>();
            }
        }

        public void Bounce(XmppSession to, XElement x, string condition)
        {
            var type = (string)x.Attribute("type");
            if (type == "error" || type == "result") return;
            var err = new XElement(x.Name, new XAttribute("type", "error"), new XAttribute("id", (string)x.Attribute("id") ?? ""),
                new XAttribute("from", (string)x.Attribute("to") ?? Data.Domain), new XAttribute("to", to.FullJid),
                new XElement("error", new XAttribute("type", "cancel"), new XElement(StanzasNs + condition)));
            to.Send(err);
        }

        public static string NewId() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

        // ---------------- IQ ----------------

        private void OnIq(XmppSession from, XElement x)
        {
            var to = (string)x.Attribute("to");
            var type = (string)x.Attribute("type");
            var child = x.Elements().FirstOrDefault();
            var ns = child == null ? "" : child.Name.NamespaceName;
            if (type == "result" || type == "error")
            {
                if (!IsServer(to)) Deliver(to, x);
                return;
            }
            if (ns == ReadReceiptNs)
            {
                ReadReceipt(from, x, child);
                return;
            }
            bool toSelfBare = to != null && Jid.Resource(to) == null && Jid.Bare(to) == from.BareJid;
            if (IsServer(to) || toSelfBare)
            {
                ServerIq(from, x, child, ns);
                return;
            }
            if (Jid.Resource(to) != null)
            {
                if (!Deliver(to, x)) Bounce(from, x, "service-unavailable");
                return;
            }
            // a bare JID of another user: to the user's best available session
            if (Data.FindUser(to) == null || Jid.Domain(to) != Data.Domain.ToLowerInvariant()) { Bounce(from, x, "item-not-found"); return; }
            var target = SessionsOf(to).Where(s => s.Available).OrderByDescending(s => s.Priority).FirstOrDefault();
            if (target == null) Bounce(from, x, "service-unavailable");
            else target.Send(x);
        }

        public const string ReadReceiptNs = "ralderia.im.message.readreceipt";

        /// <summary>
        /// A user has read a conversation up to a message version (stamp): the contact of a one-to-one chat is told so
        /// (its messages up to that version were read); for a group (groupid) the reader's other sessions are told.
        /// </summary>
        private void ReadReceipt(XmppSession from, XElement x, XElement query)
        {
            Reply(from, x, null);
            XNamespace ns = ReadReceiptNs;
            var stamp = (string)query.Elements().FirstOrDefault(e => e.Name.LocalName == "stamp");
            var group = (string)query.Elements().FirstOrDefault(e => e.Name.LocalName == "groupid");
            var receipt = new XElement(ns + "readreceipt", new XElement(ns + "type", "pc"), new XElement(ns + "stamp", stamp ?? ""));
            if (string.IsNullOrEmpty(group))
            {
                var to = (string)x.Attribute("to");
                if (Data.FindUser(to) == null) return;
                Deliver(Jid.Bare(to), new XElement("message", new XAttribute("id", NewId()), new XAttribute("type", "chat"), new XAttribute("from", from.BareJid), new XAttribute("to", Jid.Bare(to)), receipt));
                return;
            }
            receipt.Add(new XElement(ns + "groupid", group));
            foreach (var s in SessionsOf(from.BareJid).Where(s => s != from))
                s.Send(new XElement("message", new XAttribute("id", NewId()), new XAttribute("type", "groupchat"), new XAttribute("from", group), new XAttribute("to", s.FullJid), new XElement(receipt)));
        }

        public void Reply(XmppSession to, XElement request, XElement payload)
        {
            var r = new XElement("iq", new XAttribute("type", "result"), new XAttribute("id", (string)request.Attribute("id") ?? ""),
                new XAttribute("from", (string)request.Attribute("to") ?? Data.Domain), new XAttribute("to", to.FullJid));
            if (payload != null) r.Add(payload);
            to.Send(r);
        }

        private void ServerIq(XmppSession from, XElement x, XElement child, string ns)
        {
            var type = (string)x.Attribute("type");
            switch (ns)
            {
                case "jabber:iq:roster":
                    if (type == "get") RosterGet(from, x);
                    else RosterSet(from, x, child);
                    break;
                case "urn:xmpp:ping":
                    Reply(from, x, null);
                    break;
                case "jabber:iq:last":
                    // the user's own last activity: seconds since its last logout (the client asks for the group history of that span)
                    DateTime last;
                    lock (_lock) if (!_lastLogout.TryGetValue(from.BareJid, out last)) last = _started;
                    Reply(from, x, new XElement(XName.Get("query", ns), new XAttribute("seconds", (long)(DateTime.UtcNow - last).TotalSeconds)));
                    break;
                case "jabber:iq:time":
                    var now = DateTime.UtcNow;
                    Reply(from, x, new XElement(XName.Get("query", ns),
                        new XElement(XName.Get("utc", ns), now.ToString("yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture)),
                        new XElement(XName.Get("tz", ns), TimeZoneInfo.Local.StandardName),
                        new XElement(XName.Get("display", ns), now.ToLocalTime().ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture))));
                    break;
                case "jabber:iq:private":
                    PrivateStorage(from, x, child, type);
                    break;
                default:
                    // the maker's own IQs to the server are acknowledged
                    Reply(from, x, null);
                    break;
            }
        }

        private void PrivateStorage(XmppSession from, XElement x, XElement query, string type)
        {
            var item = query.Elements().FirstOrDefault();
            if (item == null) { Bounce(from, x, "not-acceptable"); return; }
            var key = item.Name.ToString();
            Dictionary<string, XElement> store;
            lock (_private)
            {
                if (!_private.TryGetValue(from.BareJid, out store)) _private[from.BareJid] = store = new Dictionary<string, XElement>();
                if (type == "set")
                {
                    foreach (var e in query.Elements().Where(e => e.Name.LocalName != "notify")) store[e.Name.ToString()] = new XElement(e);
                }
            }
            if (type == "set")
            {
                // a notify next to the bookmarks is the user leaving that work group
                foreach (var n in query.Elements().Where(e => e.Name.LocalName == "notify"))
                {
                    var room = Muc.Find((string)n.Attribute("jid"));
                    if (room != null) Muc.Quit(room, from.BareJid);
                }
                Reply(from, x, null);
                return;
            }
            lock (_private)
            {
                XElement saved;
                Reply(from, x, new XElement(query.Name, store.TryGetValue(key, out saved) ? new XElement(saved) : new XElement(item.Name)));
            }
        }

        private void RosterGet(XmppSession from, XElement x)
        {
            var roster = RosterOf(from.BareJid);
            var q = new XElement(RosterNs + "query");
            lock (roster)
                foreach (var i in roster.Values) q.Add(ItemXml(i));
            Reply(from, x, q);
        }

        private void RosterSet(XmppSession from, XElement x, XElement query)
        {
            var roster = RosterOf(from.BareJid);
            var items = query.Elements().Where(e => e.Name.LocalName == "item").ToList();
            if (items.Count != 1) { Bounce(from, x, "bad-request"); return; }
            var ie = items[0];
            var jid = Jid.Bare((string)ie.Attribute("jid"));
            RosterItem item;
            lock (roster)
            {
                if ((string)ie.Attribute("subscription") == "remove")
                {
                    if (!roster.TryGetValue(jid, out item)) item = new RosterItem { Jid = jid };
                    roster.Remove(jid);
                    item = new RosterItem { Jid = jid, Subscription = "remove" };
                }
                else
                {
                    if (!roster.TryGetValue(jid, out item)) roster[jid] = item = new RosterItem { Jid = jid, Subscription = "none" };
                    item.Name = (string)ie.Attribute("name");
                    item.Groups = ie.Elements().Where(g => g.Name.LocalName == "group").Select(g => g.Value).ToList();
                }
            }
            Reply(from, x, null);
            PushRoster(from.BareJid, item);
        }
    }
}
