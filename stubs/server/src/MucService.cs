// Stand-in XMPP server: the MUC service at conference.<domain>: rooms and work groups (join with
// history, member lists, group messages with the server receipt, invites, kick/leave/destroy).
// Reserved groups come from the data file; other rooms are created by their first join or by the
// gateway's group calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class MucOccupant
    {
        public string Nick, FullJid, Role, Affiliation;
        public XElement Presence;
    }

    public class MucNotice
    {
        public string Guid, Title, Content, Person;
        public DateTime Time;
    }

    public class MucRoom
    {
        public string Jid, Node, Name, Description = "", Owner, Type, Image;
        public long RoomId;
        public int MaxUsers = 500;
        public DateTime Created = DateTime.Now;
        /// <summary>bare JID → affiliation (owner, admin, member)</summary>
        public Dictionary<string, string> Members = new Dictionary<string, string>();
        public Dictionary<string, MucOccupant> Occupants = new Dictionary<string, MucOccupant>();
        public List<KeyValuePair<DateTime, XElement>> History = new List<KeyValuePair<DateTime, XElement>>();
        public List<MucNotice> Notices = new List<MucNotice>();
        public Dictionary<string, Dictionary<string, string>> MemberOptions = new Dictionary<string, Dictionary<string, string>>();
    }

    public class MucService
    {
        private const string MucNs = "http://jabber.org/protocol/muc";
        private const string UserNs = "http://jabber.org/protocol/muc#user";
        private const string AdminNs = "http://jabber.org/protocol/muc#admin";
        private const string OwnerNs = "http://jabber.org/protocol/muc#owner";
        private const int HistoryKept = 200;

        private readonly XmppServer _xmpp;
        private readonly Dictionary<string, MucRoom> _rooms = new Dictionary<string, MucRoom>();
        private long _nextRoomId = 1;
        private bool _loaded;

        public MucService(XmppServer xmpp) { _xmpp = xmpp; }

        private StubData Data { get { return _xmpp.Data; } }

        private void EnsureLoaded()
        {
            lock (_rooms)
            {
                if (_loaded) return;
                _loaded = true;
                foreach (var g in Data.Groups)
                {
                    var owner = Data.FindUser((string)g.Attribute("owner"));
                    var room = Create((string)g.Attribute("id"), (string)g.Attribute("name"), owner == null ? null : Data.JidOf(owner).ToLowerInvariant(), "reserved");
                    room.Description = (string)g.Attribute("desc") ?? "";
                    foreach (var m in g.Elements("member"))
                    {
                        var u = Data.FindUser((string)m.Attribute("id"));
                        if (u != null && !room.Members.ContainsKey(Data.JidOf(u).ToLowerInvariant())) room.Members[Data.JidOf(u).ToLowerInvariant()] = "member";
                    }
                }
            }
        }

        /// <summary>Creates a room (node at the conference domain); the owner becomes its first member.</summary>
        public MucRoom Create(string node, string name, string ownerBare, string type)
        {
            lock (_rooms)
            {
                node = node.ToLowerInvariant();
                var jid = node + "@" + Data.ConferenceDomain.ToLowerInvariant();
                MucRoom room;
                if (_rooms.TryGetValue(jid, out room)) return room;
                room = new MucRoom { Jid = jid, Node = node, Name = string.IsNullOrEmpty(name) ? node : name, Owner = ownerBare, Type = type, RoomId = _nextRoomId++ };
                if (ownerBare != null) room.Members[ownerBare] = "owner";
                _rooms[jid] = room;
                return room;
            }
        }

        /// <summary>A room by its JID or node, or null.</summary>
        public MucRoom Find(string jidOrNode)
        {
            if (string.IsNullOrEmpty(jidOrNode)) return null;
            EnsureLoaded();
            var bare = Jid.Bare(jidOrNode);
            if (bare.IndexOf('@') < 0) bare = bare + "@" + Data.ConferenceDomain.ToLowerInvariant();
            lock (_rooms)
            {
                MucRoom r;
                return _rooms.TryGetValue(bare, out r) ? r : null;
            }
        }

        public List<MucRoom> RoomsOf(string bareJid)
        {
            EnsureLoaded();
            var bare = Jid.Bare(bareJid);
            lock (_rooms) return _rooms.Values.Where(r => { lock (r) return r.Members.ContainsKey(bare); }).ToList();
        }

        public void Destroy(MucRoom room, string reason)
        {
            lock (_rooms) _rooms.Remove(room.Jid);
            List<MucOccupant> occupants;
            lock (room) { occupants = room.Occupants.Values.ToList(); room.Occupants.Clear(); }
            foreach (var o in occupants)
            {
                var p = new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", room.Jid + "/" + o.Nick), new XAttribute("to", o.FullJid),
                    new XElement(XName.Get("x", UserNs), new XElement(XName.Get("item", UserNs), new XAttribute("affiliation", "none"), new XAttribute("role", "none")),
                        new XElement(XName.Get("destroy", UserNs), new XAttribute("jid", room.Jid), new XElement(XName.Get("reason", UserNs), reason ?? ""))));
                _xmpp.Deliver(o.FullJid, p);
            }
        }

        /// <summary>Adds a member (affiliation member unless the JID already has one); a new member gets the room's invitation from its owner.</summary>
        public void AddMember(MucRoom room, string bare)
        {
            bare = Jid.Bare(bare);
            lock (room)
            {
                if (room.Members.ContainsKey(bare)) return;
                room.Members[bare] = "member";
            }
            var invite = new XElement("message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", room.Jid), new XAttribute("to", bare),
                new XElement(XName.Get("x", UserNs), new XElement(XName.Get("invite", UserNs), new XAttribute("from", room.Owner ?? room.Jid),
                    new XElement(XName.Get("reason", UserNs), room.Name))));
            if (!_xmpp.Deliver(bare, invite) && Data.FindUser(bare) != null) _xmpp.StoreOffline(bare, invite);
        }

        /// <summary>The occupants learn that a member who is not in the room was removed: its unavailable presence with affiliation none and the status code.</summary>
        private void MembershipRevoked(MucRoom room, string bare, string code)
        {
            var x = new XElement(XName.Get("x", UserNs), new XElement(XName.Get("item", UserNs), new XAttribute("jid", bare), new XAttribute("affiliation", "none"), new XAttribute("role", "none")),
                new XElement(XName.Get("status", UserNs), new XAttribute("code", code)));
            Broadcast(room, new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", room.Jid + "/" + bare), x), null);
        }

        /// <summary>A new room name: kept, and sent to the members online as the group-name-changed message (ralderia type 4012).</summary>
        public void Rename(MucRoom room, string name)
        {
            List<string> members;
            lock (room)
            {
                if (string.IsNullOrEmpty(name) || room.Name == name) return;
                room.Name = name;
                members = room.Members.Keys.ToList();
            }
            XNamespace client = "jabber:client";
            var body = "{\"info\":{\"name\":" + new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(name) + "}}";
            foreach (var m in members)
                _xmpp.Deliver(m, new XElement(client + "message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", room.Jid), new XAttribute("to", m), new XAttribute("type", "groupchat"),
                    new XElement(client + "body", body), new XElement(XName.Get("ralderia", "ralderia.im"), new XAttribute("type", "4012"))));
        }

        /// <summary>Removes a member: an occupant it has is sent out with status 321 (membership revoked).</summary>
        public void RemoveMember(MucRoom room, string bare, string code)
        {
            bare = Jid.Bare(bare);
            List<MucOccupant> gone;
            lock (room)
            {
                room.Members.Remove(bare);
                gone = room.Occupants.Values.Where(o => Jid.Bare(o.FullJid) == bare).ToList();
                foreach (var o in gone) room.Occupants.Remove(o.Nick);
            }
            if (gone.Count == 0) MembershipRevoked(room, bare, code);
            foreach (var o in gone)
            {
                var x = new XElement(XName.Get("x", UserNs), new XElement(XName.Get("item", UserNs), new XAttribute("jid", o.FullJid), new XAttribute("affiliation", "none"), new XAttribute("role", "none")),
                    new XElement(XName.Get("status", UserNs), new XAttribute("code", code)));
                Broadcast(room, new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", room.Jid + "/" + o.Nick), x), null);
                _xmpp.Deliver(o.FullJid, new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", room.Jid + "/" + o.Nick), new XAttribute("to", o.FullJid), new XElement(x)));
            }
        }

        /// <summary>A member leaving the group: no longer a member, and out of the room if in it.</summary>
        public void Quit(MucRoom room, string bare)
        {
            List<MucOccupant> present;
            List<string> told;
            lock (room)
            {
                told = room.Members.Keys.ToList();
                room.Members.Remove(Jid.Bare(bare));
                present = room.Occupants.Values.Where(o => Jid.Bare(o.FullJid) == Jid.Bare(bare)).ToList();
            }
            foreach (var o in present) Leave(room, o, null);
            // the group's event, a groupchat message with <system> from the member's place in the room: the members
            // learn the member was revoked, the member that it quit
            var u = Data.FindUser(bare);
            XNamespace client = "jabber:client";
            foreach (var m in told)
                _xmpp.Deliver(m, new XElement(client + "message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", room.Jid + "/" + Jid.Bare(bare)), new XAttribute("to", m), new XAttribute("type", "groupchat"),
                    new XElement(client + "body", ""), new XElement(client + "system", new XElement(client + "event", m == Jid.Bare(bare) ? "User_Self_Quit" : "Revoked"), new XElement(client + "member", Jid.Bare(bare)),
                        new XElement(client + "membername", u == null ? Jid.Bare(bare) : u.Name), new XElement(client + "groupname", room.Name ?? ""))));
        }

        public void LeaveAll(string fullJid)
        {
            List<MucRoom> rooms;
            lock (_rooms) rooms = _rooms.Values.ToList();
            foreach (var r in rooms)
            {
                MucOccupant o;
                lock (r) o = r.Occupants.Values.FirstOrDefault(x => x.FullJid == fullJid);
                if (o != null) Leave(r, o, null);
            }
        }

        public void Process(XmppSession from, XElement x)
        {
            EnsureLoaded();
            var to = (string)x.Attribute("to");
            var bare = Jid.Bare(to);
            var nick = Jid.Resource(to);
            if (Jid.Node(to) == null) return;
            MucRoom room;
            lock (_rooms) _rooms.TryGetValue(bare, out room);
            switch (x.Name.LocalName)
            {
                case "presence": OnPresence(from, x, room, bare, nick); break;
                case "message": OnMessage(from, x, room, nick); break;
                case "iq": OnIq(from, x, room, nick); break;
            }
        }

        private static XElement UserX(MucOccupant o, bool withJid, params int[] codes)
        {
            var item = new XElement(XName.Get("item", UserNs), new XAttribute("affiliation", o.Affiliation), new XAttribute("role", o.Role));
            if (withJid) item.Add(new XAttribute("jid", o.FullJid));
            var x = new XElement(XName.Get("x", UserNs), item);
            foreach (var c in codes) x.Add(new XElement(XName.Get("status", UserNs), new XAttribute("code", c)));
            return x;
        }

        /// <summary>An occupant's presence as the room sends it: the client's own show/status/priority plus the muc#user item.</summary>
        private static XElement OccupantPresence(MucRoom room, MucOccupant o, string to, bool self)
        {
            var p = new XElement("presence", new XAttribute("from", room.Jid + "/" + o.Nick), new XAttribute("to", to));
            if (o.Presence != null)
                p.Add(o.Presence.Elements().Where(e => e.Name.LocalName == "show" || e.Name.LocalName == "status" || e.Name.LocalName == "priority").Select(e => new XElement(e)));
            if (self) p.Add(UserX(o, true, 110));
            else p.Add(UserX(o, true));
            return p;
        }

        private void OnPresence(XmppSession from, XElement x, MucRoom room, string bare, string nick)
        {
            var type = (string)x.Attribute("type");
            if (type == "unavailable")
            {
                if (room == null) return;
                MucOccupant o;
                lock (room) o = room.Occupants.Values.FirstOrDefault(v => v.FullJid == from.FullJid);
                if (o != null) Leave(room, o, x);
                return;
            }
            if (type != null && type != "available") return;
            if (string.IsNullOrEmpty(nick)) { _xmpp.Bounce(from, x, "jid-malformed"); return; }
            if (room == null)
            {
                var node = Jid.Node(bare);
                room = Create(node, node, from.BareJid, node.StartsWith("tmp") ? "discussion" : "reserved");
            }
            MucOccupant me;
            List<MucOccupant> others;
            bool joined;
            lock (room)
            {
                me = room.Occupants.Values.FirstOrDefault(v => v.FullJid == from.FullJid);
                joined = me == null;
                if (joined)
                {
                    MucOccupant taken;
                    if (room.Occupants.TryGetValue(nick, out taken) && taken.FullJid != from.FullJid)
                    {
                        _xmpp.Bounce(from, x, "conflict");
                        return;
                    }
                    string aff;
                    if (!room.Members.TryGetValue(from.BareJid, out aff)) room.Members[from.BareJid] = aff = "member";
                    me = new MucOccupant { Nick = nick, FullJid = from.FullJid, Affiliation = aff, Role = aff == "owner" || aff == "admin" ? "moderator" : "participant" };
                    room.Occupants[nick] = me;
                }
                me.Presence = x;
                others = room.Occupants.Values.Where(v => v != me).ToList();
            }
            if (joined)
                foreach (var o in others) from.Send(OccupantPresence(room, o, from.FullJid, false));
            foreach (var o in others) _xmpp.Deliver(o.FullJid, OccupantPresence(room, me, o.FullJid, false));
            from.Send(OccupantPresence(room, me, from.FullJid, true));
            if (joined) SendHistory(from, room, x);
        }

        private void SendHistory(XmppSession to, MucRoom room, XElement join)
        {
            var h = join.Descendants().FirstOrDefault(e => e.Name.LocalName == "history");
            int max = 20;
            int seconds = -1;
            if (h != null)
            {
                int v;
                if (int.TryParse((string)h.Attribute("maxstanzas"), out v)) max = v;
                if (int.TryParse((string)h.Attribute("seconds"), out v)) seconds = v;
            }
            List<KeyValuePair<DateTime, XElement>> list;
            lock (room)
            {
                IEnumerable<KeyValuePair<DateTime, XElement>> q = room.History;
                if (seconds >= 0) q = q.Where(kv => kv.Key >= DateTime.UtcNow.AddSeconds(-seconds));
                list = q.ToList();
            }
            if (list.Count > max) list = list.Skip(list.Count - max).ToList();
            foreach (var kv in list)
            {
                var receiptTarget = ReceiptTarget(kv.Value);
                if (receiptTarget != null && receiptTarget != to.BareJid) continue;
                var m = new XElement(kv.Value);
                m.SetAttributeValue("to", to.FullJid);
                m.Add(new XElement(XName.Get("delay", "urn:xmpp:delay"), new XAttribute("from", room.Jid),
                    new XAttribute("stamp", kv.Key.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture))));
                to.Send(m);
            }
        }

        private void Leave(MucRoom room, MucOccupant o, XElement presence)
        {
            List<MucOccupant> others;
            lock (room)
            {
                room.Occupants.Remove(o.Nick);
                others = room.Occupants.Values.ToList();
            }
            o.Role = "none";
            foreach (var v in others)
                _xmpp.Deliver(v.FullJid, new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", room.Jid + "/" + o.Nick), new XAttribute("to", v.FullJid), UserX(o, true)));
            _xmpp.Deliver(o.FullJid, new XElement("presence", new XAttribute("type", "unavailable"), new XAttribute("from", room.Jid + "/" + o.Nick), new XAttribute("to", o.FullJid), UserX(o, true, 110)));
        }

        private void Broadcast(MucRoom room, XElement stanza, string except, string onlyTo = null)
        {
            List<MucOccupant> list;
            lock (room) list = room.Occupants.Values.ToList();
            foreach (var o in list)
            {
                if (o.FullJid == except || (onlyTo != null && Jid.Bare(o.FullJid) != onlyTo)) continue;
                var copy = new XElement(stanza);
                copy.SetAttributeValue("to", o.FullJid);
                _xmpp.Deliver(o.FullJid, copy);
            }
        }

        /// <summary>
        /// A member's receipt answer (the client's ReceiptProcessor sends it to the room, its urn:xmpp:receipts
        /// received naming the answered message's sender as target): the bare JID of that sender, who alone is told;
        /// null for any other message.
        /// </summary>
        private static string ReceiptTarget(XElement message)
        {
            var received = message.Elements().FirstOrDefault(e => e.Name.LocalName == "received" && e.Name.NamespaceName == "urn:xmpp:receipts");
            return received == null ? null : Jid.Bare((string)received.Attribute("target"));
        }

        private void OnMessage(XmppSession from, XElement x, MucRoom room, string nick)
        {
            if (room == null) { _xmpp.Bounce(from, x, "item-not-found"); return; }
            MucOccupant me;
            lock (room) me = room.Occupants.Values.FirstOrDefault(v => v.FullJid == from.FullJid);
            var type = (string)x.Attribute("type");
            var userX = x.Elements().FirstOrDefault(e => e.Name.LocalName == "x" && e.Name.NamespaceName == UserNs);
            if (userX != null && userX.Elements().Any(e => e.Name.LocalName == "invite" || e.Name.LocalName == "decline"))
            {
                Invite(from, x, room, userX);
                return;
            }
            if (type == "groupchat")
            {
                bool member;
                lock (room) member = room.Members.ContainsKey(from.BareJid);
                if (me == null && !member) { _xmpp.Bounce(from, x, "not-acceptable"); return; }
                var senderNick = me != null ? me.Nick : from.FullJid;
                x.SetAttributeValue("from", room.Jid + "/" + senderNick);
                var sendTime = _xmpp.StampSendTime(x);
                if (nick == null)
                {
                    var stored = new XElement(x);
                    stored.SetAttributeValue("to", null);
                    lock (room)
                    {
                        room.History.Add(new KeyValuePair<DateTime, XElement>(DateTime.UtcNow, stored));
                        if (room.History.Count > HistoryKept) room.History.RemoveAt(0);
                    }
                    Broadcast(room, x, from.FullJid, ReceiptTarget(x));
                    RecordSharedFile(room, from, x);
                    // the sender's own copy is marked with status 100
                    if (me != null)
                    {
                        var own = new XElement(x);
                        own.SetAttributeValue("to", from.FullJid);
                        own.Add(new XElement(XName.Get("x", UserNs), new XElement(XName.Get("status", UserNs), new XAttribute("code", "100"))));
                        from.Send(own);
                    }
                    _xmpp.SendReceipt(from, x, sendTime);
                }
                return;
            }
            // a private message to one occupant
            if (nick == null || me == null) { _xmpp.Bounce(from, x, "not-acceptable"); return; }
            MucOccupant target;
            lock (room) room.Occupants.TryGetValue(nick, out target);
            if (target == null) { _xmpp.Bounce(from, x, "item-not-found"); return; }
            x.SetAttributeValue("from", room.Jid + "/" + me.Nick);
            x.SetAttributeValue("to", target.FullJid);
            var privateTime = _xmpp.StampSendTime(x);
            _xmpp.Deliver(target.FullJid, x);
            _xmpp.SendReceipt(from, x, privateTime);
        }

        /// <summary>
        /// A file sent into a work group ("OFFLINE_FILE_TRANSFER;fileId;name;size", uploaded to the file server first)
        /// becomes one of the group's shared files, as the file server records them: the client itself saves
        /// (saveUploadFileInfo) only the files it forwards without uploading.
        /// </summary>
        private void RecordSharedFile(MucRoom room, XmppSession from, XElement x)
        {
            var body = x.Elements().FirstOrDefault(e => e.Name.LocalName == "body");
            if (body == null || !body.Value.StartsWith("OFFLINE_FILE_TRANSFER;")) return;
            var parts = body.Value.Split(';');
            long size;
            if (parts.Length < 4 || string.IsNullOrEmpty(parts[1]) || !long.TryParse(parts[3], out size)) return;
            var user = Data.FindUser(from.BareJid);
            _xmpp.Soap.RecordShared(room.Jid, from.BareJid, user != null ? user.Name : from.BareJid, parts[1], parts[2], size);
        }

        /// <summary>Invites become members and get the invitation from the room; a decline goes back to the inviter.</summary>
        private void Invite(XmppSession from, XElement x, MucRoom room, XElement userX)
        {
            foreach (var inv in userX.Elements().ToList())
            {
                var target = (string)inv.Attribute("to");
                if (string.IsNullOrEmpty(target)) continue;
                var copy = new XElement(x);
                copy.SetAttributeValue("from", room.Jid);
                copy.SetAttributeValue("to", target);
                var cx = copy.Elements().First(e => e.Name.LocalName == "x" && e.Name.NamespaceName == UserNs);
                cx.RemoveNodes();
                var forwarded = new XElement(inv);
                forwarded.SetAttributeValue("to", null);
                forwarded.SetAttributeValue("from", from.FullJid);
                cx.Add(forwarded);
                if (inv.Name.LocalName == "invite")
                {
                    lock (room) if (!room.Members.ContainsKey(Jid.Bare(target))) room.Members[Jid.Bare(target)] = "member";
                    if (!_xmpp.Deliver(target, copy) && Data.FindUser(target) != null)
                        _xmpp.StoreOffline(Jid.Bare(target), copy);
                }
                else
                {
                    _xmpp.Deliver(target, copy);
                }
            }
        }

        private void OnIq(XmppSession from, XElement x, MucRoom room, string nick)
        {
            var type = (string)x.Attribute("type");
            if (room == null) { _xmpp.Bounce(from, x, "item-not-found"); return; }
            // the client sends its member grants and revocations (muc#admin) to the room under its own nick: the room's
            if (nick != null && x.Elements().Any(e => e.Name.NamespaceName == AdminNs))
            {
                MucOccupant self;
                lock (room) self = room.Occupants.Values.FirstOrDefault(v => v.FullJid == from.FullJid);
                if (self != null && self.Nick == nick) nick = null;
            }
            if (nick != null)
            {
                // to an occupant
                MucOccupant target, me;
                lock (room) { room.Occupants.TryGetValue(nick, out target); me = room.Occupants.Values.FirstOrDefault(v => v.FullJid == from.FullJid); }
                if (target == null || me == null) { _xmpp.Bounce(from, x, "item-not-found"); return; }
                x.SetAttributeValue("from", room.Jid + "/" + me.Nick);
                x.SetAttributeValue("to", target.FullJid);
                _xmpp.Deliver(target.FullJid, x);
                return;
            }
            var q = x.Elements().FirstOrDefault();
            var ns = q == null ? "" : q.Name.NamespaceName;
            string myAff;
            lock (room) room.Members.TryGetValue(from.BareJid, out myAff);
            bool isAdmin = myAff == "owner" || myAff == "admin";
            switch (ns)
            {
                case AdminNs:
                    if (type == "get")
                    {
                        var wanted = q.Elements().Select(e => (string)e.Attribute("affiliation") ?? (string)e.Attribute("role")).Where(v => v != null).ToList();
                        var result = new XElement(XName.Get("query", AdminNs));
                        lock (room)
                        {
                            foreach (var m in room.Members)
                            {
                                if (wanted.Count > 0 && !wanted.Contains(m.Value)) continue;
                                var occ = room.Occupants.Values.FirstOrDefault(o => Jid.Bare(o.FullJid) == m.Key);
                                var u = Data.FindUser(m.Key);
                                var item = new XElement(XName.Get("item", AdminNs), new XAttribute("affiliation", m.Value), new XAttribute("jid", m.Key),
                                    new XAttribute("nick", u == null ? Jid.Node(m.Key) : u.Name));
                                if (occ != null) item.Add(new XAttribute("role", occ.Role));
                                result.Add(item);
                            }
                            foreach (var o in room.Occupants.Values.Where(o => wanted.Contains(o.Role)))
                                result.Add(new XElement(XName.Get("item", AdminNs), new XAttribute("affiliation", o.Affiliation), new XAttribute("jid", o.FullJid), new XAttribute("nick", o.Nick), new XAttribute("role", o.Role)));
                        }
                        _xmpp.Reply(from, x, result);
                        return;
                    }
                    if (!isAdmin) { _xmpp.Bounce(from, x, "forbidden"); return; }
                    foreach (var item in q.Elements().Where(e => e.Name.LocalName == "item"))
                    {
                        var aff = (string)item.Attribute("affiliation");
                        var role = (string)item.Attribute("role");
                        var jid = (string)item.Attribute("jid");
                        var itemNick = (string)item.Attribute("nick");
                        if (role == "none" && itemNick != null)
                        {
                            MucOccupant o;
                            lock (room) room.Occupants.TryGetValue(itemNick, out o);
                            if (o != null) RemoveMember(room, o.FullJid, "307");
                        }
                        else if (jid != null && (aff == "none" || aff == "outcast"))
                        {
                            RemoveMember(room, jid, "321");
                        }
                        else if (jid != null && aff != null)
                        {
                            // a member granted anew gets the room's invitation, as one the gateway adds
                            bool granted;
                            lock (room) granted = aff == "member" && !room.Members.ContainsKey(Jid.Bare(jid));
                            if (granted) { AddMember(room, jid); continue; }
                            lock (room)
                            {
                                room.Members[Jid.Bare(jid)] = aff;
                                foreach (var o in room.Occupants.Values.Where(o => Jid.Bare(o.FullJid) == Jid.Bare(jid)))
                                {
                                    o.Affiliation = aff;
                                    o.Role = aff == "owner" || aff == "admin" ? "moderator" : "participant";
                                }
                            }
                            MucOccupant changed;
                            lock (room) changed = room.Occupants.Values.FirstOrDefault(o => Jid.Bare(o.FullJid) == Jid.Bare(jid));
                            if (changed != null)
                            {
                                List<MucOccupant> all;
                                lock (room) all = room.Occupants.Values.ToList();
                                foreach (var v in all) _xmpp.Deliver(v.FullJid, OccupantPresence(room, changed, v.FullJid, v == changed));
                            }
                        }
                    }
                    _xmpp.Reply(from, x, null);
                    return;
                case OwnerNs:
                    var destroy = q.Elements().FirstOrDefault(e => e.Name.LocalName == "destroy");
                    if (type == "set" && destroy != null)
                    {
                        if (myAff != "owner") { _xmpp.Bounce(from, x, "forbidden"); return; }
                        Destroy(room, (string)destroy.Elements().FirstOrDefault(e => e.Name.LocalName == "reason"));
                        _xmpp.Reply(from, x, null);
                        return;
                    }
                    if (!isAdmin) { _xmpp.Bounce(from, x, "forbidden"); return; }
                    foreach (var f in q.Descendants().Where(e => e.Name.LocalName == "field"))
                    {
                        var v = f.Elements().FirstOrDefault(e => e.Name.LocalName == "value");
                        if (v == null) continue;
                        lock (room)
                        {
                            if ((string)f.Attribute("var") == "muc#roomconfig_roomdesc") room.Description = v.Value;
                            int max;
                            if ((string)f.Attribute("var") == "muc#roomconfig_maxusers" && int.TryParse(v.Value, out max) && max > 0) room.MaxUsers = max;
                        }
                        // a room just made by a join still bears its node: its first name is configuration, not a rename to push
                        if ((string)f.Attribute("var") == "muc#roomconfig_roomname") { if (room.Name == room.Node) lock (room) room.Name = v.Value; else Rename(room, v.Value); }
                    }
                    _xmpp.Reply(from, x, null);
                    return;
                case "http://jabber.org/protocol/disco#info":
                    _xmpp.Reply(from, x, new XElement(XName.Get("query", ns),
                        new XElement(XName.Get("identity", ns), new XAttribute("category", "conference"), new XAttribute("type", "text"), new XAttribute("name", room.Name)),
                        new XElement(XName.Get("feature", ns), new XAttribute("var", MucNs)),
                        new XElement(XName.Get("feature", ns), new XAttribute("var", "muc_membersonly")),
                        new XElement(XName.Get("feature", ns), new XAttribute("var", "muc_persistent"))));
                    return;
                default:
                    _xmpp.Reply(from, x, null);
                    return;
            }
        }
    }
}
