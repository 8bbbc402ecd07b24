// Stand-in for the customer-service servers the client's service chat calls on the gateway: the FAQ plug-in
// (/plugin-problem: consultation groups and their questions) and the all-channel service (/allChannelService:
// the agent of a group, the welcome text, a service conversation's start and end). Groups, questions, agents
// and the welcome text come from the data file's <service>; conversations are kept while the server runs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        /// <summary>open service conversations: chatId → "userId|customId"</summary>
        private readonly Dictionary<string, string> _serviceChats = new Dictionary<string, string>();

        private void CustomerService(HttpListenerContext ctx, string lower, NameValueCollection form)
        {
            var groups = Data.Service.Elements("group").ToList();
            if (lower.EndsWith("/initpluginprsystem"))
            {
                Json(ctx, 200, Obj("code", 200, "data", groups.Select(g => Obj("id", (string)g.Attribute("id"), "groupName", (string)g.Attribute("name"))).ToArray()));
                return;
            }
            if (lower.EndsWith("/initpluginprsystemtop5"))
            {
                Json(ctx, 200, Obj("code", 200, "data", groups.Take(5).Select(g => Obj("id", (string)g.Attribute("id"), "systemName", (string)g.Attribute("name"))).ToArray()));
                return;
            }
            if (lower.EndsWith("/getkfknowledgelist"))
            {
                var g = groups.FirstOrDefault(x => (string)x.Attribute("id") == form["id"]);
                var questions = g == null ? new XElement[0] : g.Elements("question").ToArray();
                Json(ctx, 200, Obj("code", 200, "data", questions.Select(q => Obj("question", (string)q.Attribute("text"), "answer", (string)q.Attribute("answer"))).ToArray()));
                return;
            }
            if (lower.EndsWith("/gettocustomer"))
            {
                // the agent of the group asked for, when that agent is one of the organisation's users
                var g = groups.FirstOrDefault(x => (string)x.Attribute("id") == form["systemId"]);
                var agent = g == null ? null : Data.FindUser((string)g.Attribute("agent"));
                Json(ctx, 200, Obj("code", 200, "data", agent == null ? null : Obj("userId", Data.JidOf(agent))));
                return;
            }
            if (lower.EndsWith("/getwelcomemsg"))
            {
                Json(ctx, 200, Obj("code", 200, "data", Obj("content", (string)Data.Service.Attribute("welcome") ?? "")));
                return;
            }
            if (lower.EndsWith("/addcustomerchats"))
            {
                var chatId = Guid.NewGuid().ToString("N");
                lock (_serviceChats) _serviceChats[chatId] = form["userId"] + "|" + form["customId"];
                _stub.Log("service conversation " + chatId + " of " + form["userId"] + " with " + form["customId"]);
                Json(ctx, 200, Obj("resultCode", "100", "resultObject", Obj("data", Obj("chatId", chatId))));
                return;
            }
            if (lower.EndsWith("/updcustomerchatstatus"))
            {
                bool ended;
                lock (_serviceChats) ended = form["chatId"] != null && _serviceChats.Remove(form["chatId"]);
                Json(ctx, 200, Obj("resultCode", ended ? "100" : "101"));
                return;
            }
            if (lower.EndsWith("/updcustomerstatusbyuseridandcustomerid"))
            {
                int ended;
                lock (_serviceChats)
                {
                    var keys = _serviceChats.Where(kv => kv.Value == form["userId"] + "|" + form["customId"]).Select(kv => kv.Key).ToList();
                    keys.ForEach(k => _serviceChats.Remove(k));
                    ended = keys.Count;
                }
                Json(ctx, 200, Obj("resultCode", "100", "resultObject", Obj("data", ended)));
                return;
            }
            Json(ctx, 404, Obj("code", 404, "message", "unknown"));
        }
    }
}
