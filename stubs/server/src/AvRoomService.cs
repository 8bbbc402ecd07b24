// Stand-in XMPP server: the multi-party audio/video room service at AudioVideo@<domain> and the status server's
// room queries (/plugins/av/av). It keeps the rooms under the IDs the clients give them (compere, members invited
// and joined, each member's devices, bans, sign-in and order) and answers the client's room messages as com.vision.smack's
// AVRoomMessageFactory reads them: create, join, member exit, member changes (insert, invite, delete), refuse,
// device and channel reports (the compere's passagewayInfo reaches the others as memberInfo, as the callee's session
// expects), speaking and video authority, camera and desk requests, pattern change. A one-to-one
// room ends when one of its two members is removed; a multi-party room when its compere or its last member leaves.
// The media itself is not served here.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class AvMember
    {
        public string Jid, Resource;
        public bool Joined, IgnoreInvite, SpeakOff, VideoOff, SignIn;
        public int Order = -1;
        /// <summary>the member's last reported devices: type (audio, video, desk) → Status, passagewayInfo, resolution</summary>
        public Dictionary<string, string[]> Devices = new Dictionary<string, string[]>();
    }

    public class AvRoom
    {
        public string Id, MucJid, Pattern, ChatRoomType, Compere;
        public int Limit = 50;
        public List<AvMember> Members = new List<AvMember>();

        public AvMember Member(string jid) { return Members.FirstOrDefault(m => m.Jid == jid); }
        public bool OneToOne { get { return ChatRoomType != "group" && ChatRoomType != "dis"; } }
    }

    public class AvRoomService
    {
        private static readonly XNamespace RoomNs = "urn:xmpp:room";
        private static readonly XNamespace MemberNs = "urn:xmpp:member";
        private static readonly string[] DeviceBodies = { "passagewayinfo", "memberinfo", "videostart", "deskstart", "videochange", "audiostart" };

        private readonly XmppServer _xmpp;
        private readonly Dictionary<string, AvRoom> _rooms = new Dictionary<string, AvRoom>();

        public AvRoomService(XmppServer xmpp) { _xmpp = xmpp; }

        /// <summary>The service's address; the client only reads room messages whose sender contains "AudioVideo@". They go
        /// out as "normal" messages: a "chat" one would also reach a one-to-one chat with the service (a notice from "AudioVideo").</summary>
        public string Address { get { return "AudioVideo@" + _xmpp.Data.Domain; } }

        public void Process(XmppSession from, XElement x)
        {
            if (x.Name.LocalName != "message") { _xmpp.Bounce(from, x, "feature-not-implemented"); return; }
            var body = x.Elements().FirstOrDefault(e => e.Name.LocalName == "body");
            var command = body == null ? "" : body.Value.Trim();
            var lower = command.ToLowerInvariant();
            var roomItem = Item(x);
            var items = x.Elements().Where(e => e.Name.LocalName == "member").SelectMany(e => e.Elements()).ToList();
            var me = from.BareJid;
            var roomId = Attr(roomItem, "roomJID");
            AvRoom room = null;
            lock (_rooms)
            {
                if (!string.IsNullOrEmpty(roomId)) _rooms.TryGetValue(roomId, out room);
                else if (Attr(roomItem, "mucJID") != null) room = _rooms.Values.FirstOrDefault(r => r.MucJid == Attr(roomItem, "mucJID"));
            }

            if (lower == "create") { Create(from, x, roomItem, JidsOf(items)); return; }
            if (room == null)
            {
                if (lower == "clientjoinroom") Send(me, x, command, roomId, Attr(roomItem, "mucJID"), Result("error:相关聊天室已解散！"));
                return;
            }
            lock (room)
            {
                var member = room.Member(me);
                switch (lower)
                {
                    case "clientjoinroom":
                        if (member == null) { Send(me, x, command, room.Id, room.MucJid, Result("error:您不是该聊天室的成员！")); return; }
                        if (!member.Joined && room.Members.Count(m => m.Joined) >= room.Limit) { Send(me, x, command, room.Id, room.MucJid, Result("error:成员已满，请等待！")); return; }
                        if (!member.Joined) member.Order = room.Members.Max(m => m.Order) + 1;
                        member.Joined = true;
                        member.IgnoreInvite = false;
                        member.Resource = from.FullJid;
                        Send(me, x, command, room.Id, room.MucJid, Result("success"), new XElement("video", new XAttribute("cam", "true")));
                        return;
                    case "memberexit":
                        if (member == null || !member.Joined) return;
                        Leave(room, member, x);
                        return;
                    case "refuse":
                        if (member != null && !member.Joined) member.IgnoreInvite = true;
                        return;
                    case "insertmember":
                    case "invitemember":
                        var added = JidsOf(items).Where(j => room.Member(j) == null).ToList();
                        foreach (var j in added) room.Members.Add(new AvMember { Jid = j });
                        foreach (var j in added) Send(j, x, command, room, Members(new[] { j }, null));
                        return;
                    case "deletemember":
                        var removed = JidsOf(items).Where(j => room.Member(j) != null && (j == me || me == room.Compere)).ToList();
                        if (removed.Count == 0) return;
                        if (room.OneToOne || removed.Contains(room.Compere) || room.Members.Count - removed.Count < 2) { Close(room, x); return; }
                        foreach (var j in removed) ToMembers(room, x, command, null, Members(new[] { j }, room.Compere));
                        room.Members.RemoveAll(m => removed.Contains(m.Jid));
                        return;
                    case "speakingauthority":
                    case "videoauthority":
                        if (me != room.Compere) return;
                        var target = items.Select(i => Attr(i, "JID")).FirstOrDefault();
                        var off = items.Select(i => Attr(i, lower == "speakingauthority" ? "Speakingauthority" : "videoAuthority")).FirstOrDefault() == "off";
                        foreach (var m in room.Members.Where(m => string.Equals(target, "all", StringComparison.OrdinalIgnoreCase) ? m.Jid != room.Compere : m.Jid == Jid.Bare(target)))
                            if (lower == "speakingauthority") m.SpeakOff = off; else m.VideoOff = off;
                        ToMembers(room, x, command, null, Copy(x));
                        return;
                    case "videorequest":
                    case "deskrequest":
                        Send(me, x, command, room, Result("success"));
                        return;
                    case "convertroomtype":
                        room.Pattern = Attr(roomItem, "roomType") ?? room.Pattern;
                        ToMembers(room, x, command, null, Result("success"), Members(new[] { me }, null));
                        return;
                    default:
                        if (!DeviceBodies.Contains(lower) || member == null) return;
                        foreach (var i in items.Where(i => Jid.Bare(Attr(i, "JID")) == me && Attr(i, "type") != null))
                            member.Devices[Attr(i, "type")] = new[] { Attr(i, "Status") ?? "", Attr(i, "passagewayInfo") ?? "0", Attr(i, "resolution") ?? "" };
                        // the compere's channels (passagewayInfo) reach the others as its member info
                        ToMembers(room, x, lower == "passagewayinfo" ? "memberInfo" : command, me, Copy(x));
                        return;
                }
            }
        }

        private void Create(XmppSession from, XElement request, XElement roomItem, List<string> invited)
        {
            var me = from.BareJid;
            var room = new AvRoom
            {
                Id = Attr(roomItem, "roomJID"),
                MucJid = Attr(roomItem, "mucJID"),
                Pattern = Attr(roomItem, "roomType"),
                ChatRoomType = Attr(roomItem, "chatroom"),
                Compere = me
            };
            int limit;
            if (int.TryParse(Attr(roomItem, "roomMemberLimit"), NumberStyles.Integer, CultureInfo.InvariantCulture, out limit) && limit > 0) room.Limit = limit;
            lock (_rooms)
            {
                if (string.IsNullOrEmpty(room.Id) || _rooms.ContainsKey(room.Id))
                {
                    Send(me, request, "room", room.Id, room.MucJid, Result("error:相关聊天室已存在，无法创建聊天室！"));
                    return;
                }
                room.Members.Add(new AvMember { Jid = me, Joined = true, Order = 1, Resource = from.FullJid });
                foreach (var j in invited.Where(j => j != me)) room.Members.Add(new AvMember { Jid = j });
                _rooms[room.Id] = room;
            }
            lock (room)
            {
                Send(me, request, "room", room, Result("success"));
                var others = room.Members.Where(m => m.Jid != me).Select(m => m.Jid).ToList();
                foreach (var j in others) Send(j, null, "ServerInvitedMember", room, Members(new[] { me }.Concat(others), null));
            }
        }

        /// <summary>Ends every one-to-one room of a user who went offline, and leaves the others.</summary>
        public void Gone(string bareJid)
        {
            List<AvRoom> rooms;
            lock (_rooms) rooms = _rooms.Values.ToList();
            foreach (var r in rooms)
                lock (r)
                {
                    var m = r.Member(bareJid);
                    if (m == null || !m.Joined) continue;
                    if (r.OneToOne) Close(r, null); else Leave(r, m, null);
                }
        }

        /// <summary>A member leaves but stays in the room (it may join again); the room ends with its compere or its last member.</summary>
        private void Leave(AvRoom room, AvMember member, XElement request)
        {
            member.Joined = false;
            member.Devices.Clear();
            if (member.Jid == room.Compere || !room.Members.Any(m => m.Joined)) { Close(room, request); return; }
            ToMembers(room, request, "MemberExit", null, Members(new[] { member.Jid }, room.Compere));
        }

        private void Close(AvRoom room, XElement request)
        {
            lock (_rooms) _rooms.Remove(room.Id);
            ToMembers(room, request, "exit", null);
        }

        // ---------------- the status server's room queries ----------------

        /// <summary>/plugins/av/av?type=roominfo&amp;roomjid=, type=roomlist&amp;jid= (the rooms a user is a member of) and type=signin&amp;roomjid=&amp;jid=.</summary>
        public string Query(NameValueCollection q)
        {
            var json = new JavaScriptSerializer();
            var type = (q["type"] ?? "").ToLowerInvariant();
            var jid = Jid.Bare(q["jid"]);
            List<AvRoom> rooms;
            lock (_rooms) rooms = _rooms.Values.ToList();
            var room = rooms.FirstOrDefault(r => r.Id == q["roomjid"]);
            switch (type)
            {
                case "roominfo":
                    if (room == null) break;
                    lock (room) return json.Serialize(new Dictionary<string, object> { { "success", true }, { "room", RoomJson(room, null) } });
                case "roomlist":
                    var mine = new List<object>();
                    foreach (var r in rooms) lock (r) if (r.Member(jid) != null) mine.Add(RoomJson(r, jid));
                    return json.Serialize(new Dictionary<string, object> { { "success", true }, { "rooms", mine } });
                case "signin":
                    if (room == null) break;
                    lock (room)
                    {
                        var m = room.Member(jid);
                        if (m == null || !m.Joined) break;
                        m.SignIn = true;
                        return json.Serialize(new Dictionary<string, object> { { "success", true } });
                    }
            }
            return json.Serialize(new Dictionary<string, object> { { "success", false } });
        }

        private static Dictionary<string, object> RoomJson(AvRoom room, string forJid)
        {
            var answer = new Dictionary<string, object>
            {
                { "roomJID", room.Id }, { "mucJID", room.MucJid ?? "" }, { "roomType", room.Pattern ?? "" }, { "chatroom", room.ChatRoomType ?? "" }, { "host", room.Compere },
                { "members", room.Members.Select(m => new Dictionary<string, object>
                    {
                        { "JID", m.Jid }, { "state", m.Joined ? "joined" : "wait" }, { "resource", Jid.Resource(m.Resource) ?? "" }, { "order", m.Order },
                        { "speakingAuthority", m.SpeakOff ? "off" : "on" }, { "videoAuthority", m.VideoOff ? "off" : "on" }, { "signIn", m.SignIn },
                        { "devices", m.Devices.Select(d => new Dictionary<string, object> { { "type", d.Key }, { "Status", d.Value[0] }, { "passagewayInfo", d.Value[1] }, { "resolution", d.Value[2] } }).ToList() }
                    }).ToList() }
            };
            if (forJid != null) answer["ignoreInvite"] = room.Member(forJid).IgnoreInvite;
            return answer;
        }

        // ---------------- message building ----------------

        private static XElement Item(XElement x)
        {
            var holder = x.Elements().FirstOrDefault(e => e.Name.LocalName == "room");
            return holder == null ? null : holder.Elements().FirstOrDefault();
        }

        private static string Attr(XElement e, string name)
        {
            return e == null ? null : (string)e.Attribute(name);
        }

        private static List<string> JidsOf(IEnumerable<XElement> items)
        {
            return items.Select(i => Attr(i, "JID")).Where(j => !string.IsNullOrEmpty(j)).Select(Jid.Bare).Distinct().ToList();
        }

        private static XElement Result(string info)
        {
            return new XElement("result", new XAttribute("info", info));
        }

        /// <summary>The request's child elements other than body and room, passed on as they are.</summary>
        private static XElement[] Copy(XElement request)
        {
            return request.Elements().Where(e => e.Name.LocalName != "body" && e.Name.LocalName != "room").Select(e => new XElement(e)).ToArray();
        }

        /// <summary>member items: one per JID, then the compere as a host item when given.</summary>
        private static XElement Members(IEnumerable<string> jids, string host)
        {
            var m = new XElement(MemberNs + "member", jids.Select(j => new XElement(MemberNs + "item", new XAttribute("JID", j))));
            if (host != null) m.Add(new XElement(MemberNs + "item", new XAttribute("host", host)));
            return m;
        }

        private void ToMembers(AvRoom room, XElement request, string command, string except, params XElement[] extra)
        {
            foreach (var j in room.Members.Select(m => m.Jid).Where(j => j != except).ToList()) Send(j, request, command, room, extra);
        }

        private void Send(string toBare, XElement request, string command, AvRoom room, params XElement[] extra)
        {
            var item = new XElement(RoomNs + "item", new XAttribute("roomJID", room.Id), new XAttribute("mucJID", room.MucJid ?? ""),
                new XAttribute("roomType", room.Pattern ?? ""), new XAttribute("chatroom", room.ChatRoomType ?? ""), new XAttribute("host", room.Compere));
            Deliver(toBare, request, command, item, extra);
        }

        private void Send(string toBare, XElement request, string command, string roomId, string mucJid, params XElement[] extra)
        {
            Deliver(toBare, request, command, new XElement(RoomNs + "item", new XAttribute("roomJID", roomId ?? ""), new XAttribute("mucJID", mucJid ?? "")), extra);
        }

        private void Deliver(string toBare, XElement request, string command, XElement roomItem, XElement[] extra)
        {
            var m = new XElement("message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", Address), new XAttribute("to", toBare),
                new XAttribute("type", "normal"), new XElement("body", command),
                new XElement(RoomNs + "room", roomItem));
            m.Add(extra.Where(e => e != null));
            _xmpp.Deliver(toBare, m);
        }
    }
}
