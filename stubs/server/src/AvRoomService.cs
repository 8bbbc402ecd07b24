// Stand-in XMPP server: the multi-party audio/video room service at AudioVideo@<domain>. It keeps the
// rooms (compere, invited and joined members) and answers the client's room messages (create, join,
// member exit, close, refuse, member changes) as 007's AVRoomMessageFactory reads them; device,
// channel and authority messages are passed on to the room's other members. The media itself is not
// served here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class AvRoom
    {
        public string Id, MucJid, Pattern, ChatRoomType, Compere;
        public List<string> Invited = new List<string>();
        public List<string> Joined = new List<string>();
    }

    public class AvRoomService
    {
        private static readonly XNamespace RoomNs = "urn:xmpp:room";
        private static readonly XNamespace MemberNs = "urn:xmpp:member";

        private readonly XmppServer _xmpp;
        private readonly Dictionary<string, AvRoom> _rooms = new Dictionary<string, AvRoom>();
        private int _next = 1;

        public AvRoomService(XmppServer xmpp) { _xmpp = xmpp; }

        /// <summary>The service's address; the client only reads room messages whose sender contains "AudioVideo@".</summary>
        public string Address { get { return "AudioVideo@" + _xmpp.Data.Domain; } }

        public void Process(XmppSession from, XElement x)
        {
            if (x.Name.LocalName != "message") { _xmpp.Bounce(from, x, "feature-not-implemented"); return; }
            var body = x.Elements().FirstOrDefault(e => e.Name.LocalName == "body");
            var command = body == null ? "" : body.Value.Trim();
            var roomItem = Item(x, RoomNs);
            var members = x.Elements().Where(e => e.Name.LocalName == "member").SelectMany(e => e.Elements()).ToList();
            var me = from.BareJid;
            AvRoom room = null;
            var roomId = roomItem == null ? null : (string)roomItem.Attribute("roomJID");
            if (!string.IsNullOrEmpty(roomId)) lock (_rooms) _rooms.TryGetValue(roomId, out room);

            switch (command.ToLowerInvariant())
            {
                case "create":
                    room = new AvRoom
                    {
                        MucJid = roomItem == null ? null : (string)roomItem.Attribute("mucJID"),
                        Pattern = roomItem == null ? null : (string)roomItem.Attribute("roomType"),
                        ChatRoomType = roomItem == null ? null : (string)roomItem.Attribute("chatroom"),
                        Compere = me
                    };
                    lock (_rooms)
                    {
                        room.Id = "avroom" + (_next++).ToString(CultureInfo.InvariantCulture) + "@" + _xmpp.Data.Domain;
                        _rooms[room.Id] = room;
                    }
                    lock (room) room.Invited.AddRange(JidsOf(members).Where(j => j != me));
                    Send(me, x, "room", room, new XElement("result", new XAttribute("info", "success")));
                    Invite(room, JidsOf(members).Where(j => j != me).ToList());
                    return;
                case "clientjoinroom":
                    if (room == null) { Send(me, x, "ClientJoinRoom", null, new XElement("result", new XAttribute("info", "error:no such room"))); return; }
                    lock (room)
                    {
                        room.Invited.Remove(me);
                        if (!room.Joined.Contains(me)) room.Joined.Add(me);
                    }
                    Send(me, x, "ClientJoinRoom", room, new XElement("result", new XAttribute("info", "success")), new XElement("video", new XAttribute("cam", "true")));
                    MemberInfo(room);
                    return;
                case "memberexit":
                    if (room == null) return;
                    Leave(room, me, x);
                    return;
                case "exit":
                    if (room == null) return;
                    if (room.Compere != me) { Send(me, x, "exit", room, new XElement("result", new XAttribute("info", "error:not the compere"))); return; }
                    Close(room, x);
                    return;
                case "refuse":
                    if (room == null) return;
                    lock (room) room.Invited.Remove(me);
                    ToMembers(room, x, "deletemember", null, Members(new[] { me }, room.Compere));
                    return;
                case "insertmember":
                case "invitemember":
                    if (room == null) return;
                    var added = JidsOf(members).Where(j => { lock (room) return !room.Joined.Contains(j) && !room.Invited.Contains(j); }).ToList();
                    lock (room) room.Invited.AddRange(added);
                    Invite(room, added);
                    ToMembers(room, x, "insertmember", null, Members(added, room.Compere));
                    return;
                case "deletemember":
                    if (room == null || room.Compere != me) return;
                    var removed = JidsOf(members);
                    ToMembers(room, x, "deletemember", null, Members(removed, room.Compere));
                    lock (room) foreach (var j in removed) { room.Joined.Remove(j); room.Invited.Remove(j); }
                    return;
                case "deskrequest":
                case "convertroomtype":
                    if (room == null) return;
                    if (command.ToLowerInvariant() == "convertroomtype" && roomItem != null) lock (room) room.Pattern = (string)roomItem.Attribute("roomType") ?? room.Pattern;
                    Send(me, x, command, room, new XElement("result", new XAttribute("info", "success")), Members(new[] { me }, null));
                    ToMembers(room, x, command, me, x.Elements().Where(e => e.Name.LocalName != "body" && e.Name.LocalName != "room").Select(e => new XElement(e)).ToArray());
                    return;
                default:
                    // device, channel and authority messages go on to the other members
                    if (room == null) return;
                    ToMembers(room, x, command, me, x.Elements().Where(e => e.Name.LocalName != "body" && e.Name.LocalName != "room").Select(e => new XElement(e)).ToArray());
                    return;
            }
        }

        /// <summary>Ends every room a user is the compere of, or leaves the others, when the user goes offline.</summary>
        public void Gone(string bareJid)
        {
            List<AvRoom> rooms;
            lock (_rooms) rooms = _rooms.Values.ToList();
            foreach (var r in rooms)
            {
                bool inRoom;
                lock (r) inRoom = r.Joined.Contains(bareJid);
                if (inRoom) Leave(r, bareJid, null);
            }
        }

        private void Leave(AvRoom room, string who, XElement request)
        {
            int left;
            lock (room)
            {
                room.Joined.Remove(who);
                room.Invited.Remove(who);
                left = room.Joined.Count;
            }
            if (left == 0 || who == room.Compere) { Close(room, request); return; }
            ToMembers(room, request, "MemberExit", null, Members(new[] { who }, room.Compere));
        }

        private void Close(AvRoom room, XElement request)
        {
            lock (_rooms) _rooms.Remove(room.Id);
            ToMembers(room, request, "exit", null);
        }

        private void Invite(AvRoom room, List<string> invited)
        {
            if (invited.Count == 0) return;
            foreach (var j in invited)
                Send(j, null, "ServerInvitedMember", room, Members(new[] { room.Compere }.Concat(invited), null));
        }

        private void MemberInfo(AvRoom room)
        {
            List<string> joined;
            lock (room) joined = room.Joined.ToList();
            var list = new XElement(MemberNs + "member", joined.Select((j, i) => new XElement(MemberNs + "item", new XAttribute("JID", j),
                new XAttribute("type", "PC"), new XAttribute("resolution", ""), new XAttribute("Status", "true"),
                new XAttribute("passagewayInfo", (i + 1).ToString(CultureInfo.InvariantCulture)))));
            foreach (var j in joined) Send(j, null, "memberinfo", room, new XElement(list));
        }

        private static XElement Item(XElement x, XNamespace ns)
        {
            var holder = x.Elements().FirstOrDefault(e => e.Name.LocalName == (ns == RoomNs ? "room" : "member"));
            return holder == null ? null : holder.Elements().FirstOrDefault();
        }

        private static List<string> JidsOf(IEnumerable<XElement> items)
        {
            return items.Select(i => (string)i.Attribute("JID")).Where(j => !string.IsNullOrEmpty(j)).Select(Jid.Bare).Distinct().ToList();
        }

        /// <summary>member items: one per JID, then the compere as a host item when given.</summary>
        private static XElement Members(IEnumerable<string> jids, string host)
        {
            var m = new XElement(MemberNs + "member", jids.Select(j => new XElement(MemberNs + "item", new XAttribute("JID", j))));
            if (host != null) m.Add(new XElement(MemberNs + "item", new XAttribute("host", host)));
            return m;
        }

        private XElement RoomXml(AvRoom room)
        {
            var item = new XElement(RoomNs + "item", new XAttribute("roomJID", room.Id), new XAttribute("mucJID", room.MucJid ?? ""),
                new XAttribute("roomType", room.Pattern ?? ""), new XAttribute("chatroom", room.ChatRoomType ?? ""), new XAttribute("host", room.Compere));
            return new XElement(RoomNs + "room", item);
        }

        private void ToMembers(AvRoom room, XElement request, string command, string except, params XElement[] extra)
        {
            List<string> all;
            lock (room) all = room.Joined.Concat(room.Invited).Distinct().ToList();
            foreach (var j in all.Where(j => j != except)) Send(j, request, command, room, extra);
        }

        private void Send(string toBare, XElement request, string command, AvRoom room, params XElement[] extra)
        {
            var m = new XElement("message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", Address), new XAttribute("to", toBare),
                new XAttribute("type", request == null ? "chat" : (string)request.Attribute("type") ?? "chat"), new XElement("body", command));
            if (room != null) m.Add(RoomXml(room));
            m.Add(extra.Where(e => e != null));
            _xmpp.Deliver(toBare, m);
        }
    }
}
