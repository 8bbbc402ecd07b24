// Stand-in for the message roaming of the client's IMessageWService (msgRoaming4P2P, msgRoaming4Group): the
// one-to-one messages this server routed between two users, and a room's kept history, sent after (isBefore 0)
// or before (isBefore 1) a date, as Ofmessageaudit / Ofmucconversationlog items.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public partial class SoapService
    {
        private const string EmployeeEntity = "http://entity.employee.systemmanage.elverex.com";

        /// <summary>The send time (ms) a routed message carries on its ralderia element.</summary>
        private static long SendTimeOf(XElement message)
        {
            var r = message.Elements().FirstOrDefault(e => e.Name.LocalName == "ralderia");
            long ms;
            return r != null && long.TryParse((string)r.Attribute("sendtime"), out ms) ? ms : 0;
        }

        private static string BodyOf(XElement message)
        {
            var b = message.Elements().FirstOrDefault(e => e.Name.LocalName == "body");
            return b == null ? "" : b.Value;
        }

        /// <summary>Whether a send time is on the asked side of the client's date (its local time).</summary>
        private static bool OnSide(long ms, string currentDate, string isBefore)
        {
            DateTime date;
            if (!DateTime.TryParse(currentDate, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out date)) return true;
            long dateMs = new DateTimeOffset(date).ToUnixTimeMilliseconds();
            return isBefore == "1" ? ms < dateMs : ms >= dateMs;
        }

        private string NameOf(string bareJid)
        {
            var u = Data.FindUser(bareJid);
            return u == null ? Jid.Node(bareJid) : u.Name;
        }

        private object MsgRoaming4P2P(SoapCall c)
        {
            string a = Jid.Bare(c.Arg("request") ?? ""), b = Jid.Bare(c.Arg("response") ?? "");
            List<XElement> log;
            lock (Xmpp.ChatLog) log = Xmpp.ChatLog.ToList();
            return log.Where(m =>
                {
                    string from = Jid.Bare((string)m.Attribute("from") ?? ""), to = Jid.Bare((string)m.Attribute("to") ?? "");
                    return (from == a && to == b || from == b && to == a) && OnSide(SendTimeOf(m), c.Arg("currentDate"), c.Arg("isBefore"));
                })
                .Select(m =>
                {
                    string from = Jid.Bare((string)m.Attribute("from")), to = Jid.Bare((string)m.Attribute("to"));
                    string ms = SendTimeOf(m).ToString(CultureInfo.InvariantCulture);
                    return Item("Ofmessageaudit", EmployeeEntity, "body", BodyOf(m), "logtime", ms, "msgid", (string)m.Attribute("id"),
                        "receiverJID", to, "receivername", NameOf(to), "senderJID", from, "sendername", NameOf(from), "time", ms);
                }).ToArray();
        }

        private object MsgRoaming4Group(SoapCall c)
        {
            var room = Xmpp.Muc.Find(c.Arg("response"));
            if (room == null) return new XElement[0];
            List<KeyValuePair<DateTime, XElement>> history;
            lock (room) history = room.History.ToList();
            return history.Select(h => h.Value)
                .Where(m => OnSide(SendTimeOf(m), c.Arg("currentDate"), c.Arg("isBefore")))
                .Select(m =>
                {
                    string sender = Jid.Resource((string)m.Attribute("from")) ?? "";
                    return Item("Ofmucconversationlog", GroupEntity, "body", BodyOf(m), "logtime", SendTimeOf(m).ToString(CultureInfo.InvariantCulture),
                        "msgid", (string)m.Attribute("id"), "naturalname", room.Name, "nickname", sender, "sender", sender);
                }).ToArray();
        }
    }
}
