using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.status;
using IMPP.Common.Authentication;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// 007 (com.vision.smack) through its own SmarkManager/XMPPConnection, over stubs/Sharp.Xmpp,
    /// against a minimal loopback XMPP listener driven by the test.
    /// </summary>
    public class Part007SmackTests
    {
        private const string Domain = "test.local";
        private const string Room = "room1@conference.test.local";

        private class Smack : SmarkManager
        {
        }

        /// <summary>Builds the managers on a new connection and logs the user in, as frmLogin does.</summary>
        private static Smack Login(LoopbackXmpp server, string user, string token, out string loginInfo)
        {
            Smack smack = new Smack();
            smack.Init();
            XMPPConnection con = smack.Connection;
            con.UpdateToken = () => new AuthenticationResult { access_token = token, userId = user };
            con.OnRaiseUpdateToken();
            Assert.True(con.Connect("127.0.0.1", server.Port));
            loginInfo = con.LoginVerify("pc", "在线", false);
            return smack;
        }

        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        [Fact]
        public void TwoUsersLogInSeeRosterPresenceAndExchangeChatAndGroupMessages()
        {
            using (LoopbackXmpp server = new LoopbackXmpp())
            {
                string info;
                Smack alice = Login(server, "alice", "token-a", out info);
                Assert.Equal("认证成功", info);
                Smack bob = Login(server, "bob", "token-b", out info);
                Assert.Equal("认证成功", info);
                Assert.Equal("bob@" + Domain + "/pc", bob.Connection.Jid.ToString());

                // roster fetch (an IQ answered through a PacketCollector); a contact who only follows us ("from") is left out
                List<MyRoster> roster = bob.RosterManager.getRoster();
                MyRoster contact = Assert.Single(roster);
                Assert.Equal("alice@" + Domain, contact.Jid.getBareJid());
                Assert.Equal("Friends", contact.Groups[0]);

                // alice's presence reaches bob's status cache
                alice.PresenceManager.sendPresence(new Presence(null, null, null, null, "dnd", "请勿打扰", null));
                WaitFor(() => StatusCachePool.GetInstance().GetStatus("alice@" + Domain).Status == "请勿打扰");

                // one-to-one message, parsed by PacketUtils into the XmppMessage the chat window gets
                BlockingCollection<XmppMessage> aliceGot = new BlockingCollection<XmppMessage>();
                P2PChat aliceChat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@" + Domain);
                aliceChat.OnMessageProcessing += m => aliceGot.Add(m);
                P2PChat bobChat = (P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@" + Domain);
                XmppMessage sent = bobChat.sendMessage("greeting", "hello alice", true);
                XmppMessage got;
                Assert.True(aliceGot.TryTake(out got, 10000));
                Assert.Equal(typeof(XmppMessage), got.GetType());
                Assert.Equal(sent.id, got.id);
                Assert.Equal("bob@" + Domain + "/pc", got.from);
                Assert.Equal("hello alice", got.body.text);
                Assert.Equal("greeting", got.subject);
                Assert.True(got.IsReceipt);

                // group message in a MUC room reaches the other member, not the sender's own window
                ChatRoom aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "Room One", ChatRoom.CHATROOM_RESERVED);
                ChatRoom bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, Room, "Room One", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<XmppMessage> aliceRoomGot = new BlockingCollection<XmppMessage>();
                BlockingCollection<XmppMessage> bobRoomGot = new BlockingCollection<XmppMessage>();
                aliceRoom.OnMessageProcessing += m => aliceRoomGot.Add(m);
                bobRoom.OnMessageProcessing += m => bobRoomGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                WaitFor(() => aliceRoom.Occupants.ContainsKey("bob@" + Domain));
                bobRoom.sendMessage(null, "hello room");
                Assert.True(aliceRoomGot.TryTake(out got, 10000));
                Assert.Equal("groupchat", got.type);
                Assert.Equal(Room + "/bob@" + Domain + "/pc", got.from);
                Assert.Equal("hello room", got.body.text);
                Assert.False(bobRoomGot.TryTake(out got, 1000));

                // an IQ to the room answered through a PacketCollector
                Assert.Equal("Room One", alice.DiscoManager.getDiscoInfo(Room).Identity1.Name);

                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void WrongTokenFailsTheLogin()
        {
            using (LoopbackXmpp server = new LoopbackXmpp())
            {
                string info;
                Login(server, "alice", "wrong", out info);
                Assert.Equal("认证失败", info);
            }
        }

        [Fact]
        public void StreamConflictRaisesXmppConflict()
        {
            using (LoopbackXmpp server = new LoopbackXmpp())
            {
                string info;
                Smack alice = Login(server, "alice", "token-a", out info);
                ManualResetEventSlim conflict = new ManualResetEventSlim();
                alice.Connection.XmppConflict += (s, e) => conflict.Set();
                server.SendConflict("alice");
                Assert.True(conflict.Wait(10000));
                Assert.True(alice.Connection.IsClosing);
                alice.Connection.Close();
            }
        }

        /// <summary>
        /// The least XMPP server the client needs: stream, SASL PLAIN, bind, session, last/time/ping,
        /// roster, presence broadcast, chat routing, one MUC room (join, member presence, groupchat, disco#info).
        /// </summary>
        private sealed class LoopbackXmpp : IDisposable
        {
            private static readonly Dictionary<string, string> Tokens = new Dictionary<string, string> { { "alice", "token-a" }, { "bob", "token-b" } };
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly ConcurrentDictionary<string, Session> _sessions = new ConcurrentDictionary<string, Session>();
            private readonly ConcurrentDictionary<string, string> _occupants = new ConcurrentDictionary<string, string>();

            public LoopbackXmpp()
            {
                _listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient client = _listener.AcceptTcpClient();
                            new Thread(() => new Session(this, client).Run()) { IsBackground = true }.Start();
                        }
                    }
                    catch (SocketException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
            }

            public void SendConflict(string user)
            {
                _sessions.Values.First(s => s.User == user).Write("<stream:error><conflict xmlns='urn:ietf:params:xml:ns:xmpp-streams'/></stream:error></stream:stream>");
            }

            public void Dispose()
            {
                _listener.Stop();
                foreach (Session s in _sessions.Values)
                {
                    s.Client.Close();
                }
            }

            private class Session
            {
                private readonly LoopbackXmpp _server;
                private readonly NetworkStream _stream;
                private readonly object _writeLock = new object();
                public readonly TcpClient Client;
                public string User;
                public string FullJid;

                public Session(LoopbackXmpp server, TcpClient client)
                {
                    _server = server;
                    Client = client;
                    _stream = client.GetStream();
                }

                public void Write(string xml)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(xml);
                    lock (_writeLock)
                    {
                        _stream.Write(bytes, 0, bytes.Length);
                    }
                }

                public void Run()
                {
                    try
                    {
                        foreach (string raw in ReadElements())
                        {
                            Handle(raw);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                private void Handle(string raw)
                {
                    if (raw.StartsWith("<stream:stream"))
                    {
                        Write("<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' from='" + Domain + "' id='s1' version='1.0'>");
                        Write(User == null
                            ? "<stream:features><mechanisms xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><mechanism>PLAIN</mechanism></mechanisms></stream:features>"
                            : "<stream:features><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/><session xmlns='urn:ietf:params:xml:ns:xmpp-session'/></stream:features>");
                        return;
                    }
                    XElement e = XElement.Parse(raw);
                    string name = e.Name.LocalName;
                    if (name == "auth")
                    {
                        string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(e.Value)).Split('\0');
                        string token;
                        bool ok = Tokens.TryGetValue(parts[1], out token) && token == parts[2];
                        User = ok ? parts[1] : null;
                        Write(ok ? "<success xmlns='urn:ietf:params:xml:ns:xmpp-sasl'/>" : "<failure xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><not-authorized/></failure>");
                    }
                    else if (name == "iq")
                    {
                        HandleIq(e);
                    }
                    else if (name == "presence")
                    {
                        HandlePresence(e);
                    }
                    else if (name == "message")
                    {
                        HandleMessage(e);
                    }
                }

                private void HandleIq(XElement iq)
                {
                    string id = (string)iq.Attribute("id");
                    XElement child = iq.Elements().FirstOrDefault();
                    string ns = child == null ? "" : child.Name.NamespaceName;
                    string payload = "";
                    string from = (string)iq.Attribute("to") ?? Domain;
                    if (ns == "urn:ietf:params:xml:ns:xmpp-bind")
                    {
                        FullJid = User + "@" + Domain + "/" + (string)child.Element(child.Name.Namespace + "resource");
                        _server._sessions[FullJid] = this;
                        payload = "<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'><jid>" + FullJid + "</jid></bind>";
                    }
                    else if (ns == "jabber:iq:last")
                    {
                        payload = "<query xmlns='jabber:iq:last' seconds='0'/>";
                    }
                    else if (ns == "jabber:iq:time")
                    {
                        payload = "<query xmlns='jabber:iq:time'><utc>" + DateTime.UtcNow.ToString("yyyyMMdd'T'HH:mm:ss") + "</utc><tz>UTC</tz></query>";
                    }
                    else if (ns == "jabber:iq:roster")
                    {
                        string other = User == "alice" ? "bob" : "alice";
                        payload = "<query xmlns='jabber:iq:roster'><item jid='" + other + "@" + Domain + "' name='" + other + "' subscription='both'><group>Friends</group></item>"
                            + "<item jid='carol@" + Domain + "' name='carol' subscription='from'/></query>";
                    }
                    else if (ns == "http://jabber.org/protocol/disco#info")
                    {
                        payload = "<query xmlns='http://jabber.org/protocol/disco#info'><identity category='conference' name='Room One' type='text'/><feature var='http://jabber.org/protocol/muc'/></query>";
                    }
                    Write("<iq type='result' id='" + id + "' from='" + from + "' to='" + (FullJid ?? "") + "'>" + payload + "</iq>");
                }

                private void HandlePresence(XElement p)
                {
                    string to = (string)p.Attribute("to");
                    if (to != null && to.StartsWith(Room + "/"))
                    {
                        string nick = to.Substring(Room.Length + 1);
                        _server._occupants[FullJid] = nick;
                        foreach (KeyValuePair<string, string> occupant in _server._occupants)
                        {
                            Session other;
                            if (!_server._sessions.TryGetValue(occupant.Key, out other))
                            {
                                continue;
                            }
                            other.Write(MucPresence(nick, FullJid, occupant.Key));
                            if (occupant.Key != FullJid)
                            {
                                Write(MucPresence(occupant.Value, occupant.Key, FullJid));
                            }
                        }
                        return;
                    }
                    foreach (Session other in _server._sessions.Values.Where(s => s != this))
                    {
                        XElement copy = new XElement(p);
                        copy.SetAttributeValue("from", FullJid);
                        copy.SetAttributeValue("to", other.FullJid);
                        other.Write(copy.ToString(SaveOptions.DisableFormatting));
                    }
                }

                private static string MucPresence(string nick, string realJid, string to)
                {
                    return "<presence from='" + Room + "/" + nick + "' to='" + to + "'><x xmlns='http://jabber.org/protocol/muc#user'><item jid='" + realJid + "' affiliation='member' role='participant'/></x></presence>";
                }

                private void HandleMessage(XElement m)
                {
                    string to = (string)m.Attribute("to");
                    if ((string)m.Attribute("type") == "groupchat")
                    {
                        foreach (string occupant in _server._occupants.Keys)
                        {
                            XElement copy = new XElement(m);
                            copy.SetAttributeValue("from", Room + "/" + _server._occupants[FullJid]);
                            copy.SetAttributeValue("to", occupant);
                            if (occupant == FullJid)
                            {
                                copy.Add(new XElement(XName.Get("x", "http://jabber.org/protocol/muc#user"), new XElement(XName.Get("status", "http://jabber.org/protocol/muc#user"), new XAttribute("code", "100"))));
                            }
                            _server._sessions[occupant].Write(copy.ToString(SaveOptions.DisableFormatting));
                        }
                        return;
                    }
                    string bare = to.Split('/')[0];
                    foreach (Session other in _server._sessions.Values.Where(s => s.FullJid.StartsWith(bare + "/")))
                    {
                        XElement copy = new XElement(m);
                        copy.SetAttributeValue("from", FullJid);
                        other.Write(copy.ToString(SaveOptions.DisableFormatting));
                    }
                }

                /// <summary>Cuts the client's stream into the stream header and whole top-level elements.</summary>
                private IEnumerable<string> ReadElements()
                {
                    byte[] buffer = new byte[4096];
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    StringBuilder text = new StringBuilder();
                    while (true)
                    {
                        int n = _stream.Read(buffer, 0, buffer.Length);
                        if (n == 0)
                        {
                            yield break;
                        }
                        char[] chars = new char[n + 1];
                        text.Append(chars, 0, decoder.GetChars(buffer, 0, n, chars, 0));
                        string element;
                        while ((element = Cut(text)) != null)
                        {
                            yield return element;
                        }
                    }
                }

                private static string Cut(StringBuilder text)
                {
                    string s = text.ToString();
                    int depth = 0, start = -1;
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (s[i] != '<')
                        {
                            continue;
                        }
                        int end = i + 1;
                        char quote = '\0';
                        while (end < s.Length && (quote != '\0' || s[end] != '>'))
                        {
                            if (quote == '\0' && (s[end] == '\'' || s[end] == '"')) quote = s[end];
                            else if (s[end] == quote) quote = '\0';
                            end++;
                        }
                        if (end >= s.Length)
                        {
                            return null;
                        }
                        string tag = s.Substring(i, end - i + 1);
                        if (tag.StartsWith("<?") || tag.StartsWith("</stream:stream"))
                        {
                            if (depth == 0) { text.Remove(0, end + 1); return Cut(text); }
                        }
                        else if (tag.StartsWith("<stream:stream"))
                        {
                            text.Remove(0, end + 1);
                            return tag;
                        }
                        else if (tag.StartsWith("</"))
                        {
                            depth--;
                        }
                        else if (!tag.EndsWith("/>"))
                        {
                            if (depth++ == 0) start = i;
                        }
                        else if (depth == 0)
                        {
                            start = i;
                        }
                        if (depth == 0 && start >= 0)
                        {
                            text.Remove(0, end + 1);
                            return s.Substring(start, end - start + 1);
                        }
                        i = end;
                    }
                    return null;
                }
            }
        }
    }
}
