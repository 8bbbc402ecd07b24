// Stand-in for the OA application server behind the client's "super message" cards: /stub/supermessage plays an
// application sending a card (the card's JSON as the body of a message marked <ralderia type='5000'/>, as com.vision.smack reads
// it, headed by the app's plugin part when the card has none), and the gateway's
// /ElveRexServerP2/restApi/v1/message/callBack/<button url> takes a button's call, answering
// {"state":1,"data":...} as the card's HandResult. The calls taken are kept while the server runs.
using System.Collections.Generic;
using System.Net;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        public const string SuperMessageCallBackPath = "/elverexserverp2/restapi/v1/message/callback/";

        /// <summary>The applications that sent a card: the directory knows each as an account (queryUserInfo, the gateway's
        /// getEnterUserDetailByToken), so its chat opens.</summary>
        public readonly Dictionary<string, StubUser> SuperMessageApps = new Dictionary<string, StubUser>();

        /// <summary>An application that sent a card, by its id or JID, or null.</summary>
        public StubUser SuperMessageApp(string idOrJid)
        {
            StubUser app;
            lock (SuperMessageApps) return SuperMessageApps.TryGetValue((Jid.Node(idOrJid) ?? idOrJid ?? "").ToLowerInvariant(), out app) ? app : null;
        }

        /// <summary>The button calls taken: the button's url and the calling user.</summary>
        public readonly List<KeyValuePair<string, string>> SuperMessageCalls = new List<KeyValuePair<string, string>>();

        /// <summary>?to=&lt;user&gt;&amp;app=&lt;sender name&gt;&amp;card=&lt;the card's JSON&gt;: the card goes to the user (or waits offline).</summary>
        private void SendSuperMessage(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var to = Data.FindUser(req.QueryString["to"]);
            string card = req.QueryString["card"];
            if (to == null || string.IsNullOrEmpty(card))
            {
                Json(ctx, 404, Obj("state", "0"));
                return;
            }
            string bare = Data.JidOf(to).ToLowerInvariant();
            string app = req.QueryString["app"] ?? "oa";
            string from = app + "@" + Data.Domain;
            lock (SuperMessageApps)
                if (!SuperMessageApps.ContainsKey(app.ToLowerInvariant()))
                    SuperMessageApps[app.ToLowerInvariant()] = new StubUser { Id = app, Name = app, Sex = "1", Duty = "", Tel = "", Mobile = "", Email = "", DeptId = "", DeptName = "" };
            // a card is headed by its app (the plugin part: the app's id and name, the store's name where the store has the app)
            var parts = _json.Deserialize<Dictionary<string, object>>(card);
            if (!parts.ContainsKey("plugin"))
            {
                var storeApp = _stub.Apps.Find(app);
                parts["plugin"] = Obj("id", app, "value", storeApp == null ? app : storeApp.Name);
                card = _json.Serialize(parts);
            }
            var m = new XElement("message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", from), new XAttribute("to", bare),
                new XAttribute("type", "chat"), new XElement("body", card), new XElement("ralderia", new XAttribute("type", "5000")));
            if (!_stub.Xmpp.Deliver(bare, m)) _stub.Xmpp.StoreOffline(bare, m);
            Json(ctx, 200, Obj("state", "1"));
        }

        /// <summary>A card button's call (POST): recorded, and answered as done.</summary>
        private void SuperMessageCallBack(HttpListenerContext ctx, string path)
        {
            string url = WebUtility.UrlDecode(path.Substring(SuperMessageCallBackPath.Length));
            var caller = Caller(ctx.Request);
            lock (SuperMessageCalls) SuperMessageCalls.Add(new KeyValuePair<string, string>(url, caller == null ? null : Data.JidOf(caller)));
            _stub.Log("super message button " + url);
            Json(ctx, 200, Obj("state", 1, "data", "已处理"));
        }
    }
}
