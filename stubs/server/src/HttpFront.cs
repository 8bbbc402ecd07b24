// Stand-in for the client's HTTP servers on one port: the REST login and clock (/auth_sync_time, /login),
// the gateway calls under /IMUserServer, /pweb and /ifim, the presence status poll, the AV room queries, every SOAP service,
// the file server (/FS/resource/upload and /download) and the updater's patch downloads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        // the client's own placeholder for the login DES key and IV (its DESEncryptor uses the first 8 characters)
        private const string DesKey = "<DES_KEY>";

        private readonly StubServer _stub;
        private HttpListener _listener;
        private volatile bool _running;
        private readonly Dictionary<string, KeyValuePair<string, byte[]>> _files = new Dictionary<string, KeyValuePair<string, byte[]>>();
        /// <summary>parent group bare JID → its child groups (bare JID → name)</summary>
        private readonly Dictionary<string, Dictionary<string, string>> _childGroups = new Dictionary<string, Dictionary<string, string>>();
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public HttpFront(StubServer stub) { _stub = stub; }

        private StubData Data { get { return _stub.Data; } }

        public void Start(int port)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
            _listener.Start();
            _running = true;
            var t = new Thread(Loop) { IsBackground = true, Name = "http-accept" };
            t.Start();
        }

        public void Stop()
        {
            _running = false;
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }

        private void Loop()
        {
            while (_running)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { if (!_running) return; continue; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                Route(ctx);
            }
            catch (Exception ex)
            {
                _stub.Log("http " + ctx.Request.RawUrl + " failed: " + ex);
                try { Text(ctx, 500, "text/plain", ex.Message); } catch (Exception) { }
            }
        }

        private void Route(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var path = req.Url.AbsolutePath;
            var lower = path.ToLowerInvariant();
            byte[] body = ReadAll(req.InputStream);
            var bodyText = Encoding.UTF8.GetString(body);

            if (req.HttpMethod == "POST" && ((req.ContentType ?? "").Contains("xml") || bodyText.Contains("Envelope")) && !lower.StartsWith("/fs/"))
            {
                bool fault;
                var answer = _stub.Soap.Handle(bodyText, out fault);
                Text(ctx, fault ? 500 : 200, "text/xml; charset=utf-8", answer);
                return;
            }
            if (lower.EndsWith("/auth_sync_time")) { Json(ctx, 200, new Dictionary<string, object> { { "sync_time", NowMs().ToString(CultureInfo.InvariantCulture) } }); return; }
            if (lower == "/login") { Login(ctx, Form(req, bodyText)); return; }
            if (lower.StartsWith("/cas/v1/tickets")) { CasTickets(ctx, path, Form(req, bodyText)); return; }
            if (lower == "/fs/resource/upload" || lower.EndsWith("/fs/resource/upload")) { Upload(ctx, body); return; }
            if (lower == "/fs/resource/download" || lower.EndsWith("/fs/resource/download")) { Download(ctx); return; }
            if (lower.StartsWith("/plugins/presence/status")) { PresenceStatus(ctx); return; }
            if (lower.EndsWith("/userinfo/pass/update")) { PasswordUpdate(ctx, Form(req, bodyText)); return; }
            if (lower.StartsWith("/plugins/av/av")) { Text(ctx, 200, "application/json; charset=utf-8", _stub.Xmpp.Av.Query(HttpUtility.ParseQueryString(req.Url.Query))); return; }
            if (lower == "/stub/notice")
            {
                // plays the administrator sending a system notice: ?to=<user>&title=&body=
                var to = Data.FindUser(req.QueryString["to"]);
                if (to != null) _stub.Xmpp.SendNotice(Data.JidOf(to).ToLowerInvariant(), req.QueryString["title"], req.QueryString["body"]);
                Json(ctx, to == null ? 404 : 200, Obj("state", to == null ? "0" : "1"));
                return;
            }
            if (lower == "/stub/supermessage") { SendSuperMessage(ctx); return; }
            if (lower.StartsWith(SuperMessageCallBackPath)) { SuperMessageCallBack(ctx, path); return; }
            if (lower.StartsWith("/imuserserver/")) { UserServer(ctx, lower, path); return; }
            if (lower.StartsWith("/auth/scanqrcodeauth/rest/qrcode/")) { QrCodeLogin(ctx, lower); return; }
            if (lower == "/auth/riddle/recover") { RiddleRecover(ctx); return; }
            if (lower.StartsWith("/pweb/")) { Pweb(ctx, lower, bodyText); return; }
            if (lower.StartsWith("/ifim/")) { Ifim(ctx, lower, path, bodyText); return; }
            if (lower.StartsWith("/appstore/")) { _stub.Apps.Serve(ctx, path); return; }
            if (lower.StartsWith("/plugin-workbench/")) { _stub.Apps.ServeWorkbench(ctx, lower); return; }
            if (lower.EndsWith("/user/loginbypc.action")) { WebConsole(ctx, Form(req, bodyText)); return; }
            if (lower.StartsWith("/plugin-problem/") || lower.StartsWith("/allchannelservice/")) { CustomerService(ctx, lower, Form(req, bodyText)); return; }
            if (lower.StartsWith("/ralderia/")) { Assistant(ctx, lower); return; }
            if (lower.StartsWith("/contacts/")) { BusinessContacts(ctx); return; }
            Text(ctx, 404, "text/plain", "not found");
        }

        // ---------------- business contacts (the page the client's frmContacts shows) ----------------

        /// <summary>The organisation's address book: each department with its people, their duty and phones.</summary>
        private void BusinessContacts(HttpListenerContext ctx)
        {
            var html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>企业通讯录</title></head><body>");
            html.Append("<h1>").Append(HttpUtility.HtmlEncode(Data.OrgName)).Append("</h1>");
            Action<StubDept, int> dept = null;
            dept = (d, level) =>
            {
                html.Append("<h").Append(Math.Min(level + 2, 6)).Append(">").Append(HttpUtility.HtmlEncode(d.Name)).Append("</h").Append(Math.Min(level + 2, 6)).Append(">");
                if (d.Users.Count > 0)
                {
                    html.Append("<table><tr><th>姓名</th><th>职务</th><th>电话</th><th>手机</th></tr>");
                    foreach (var u in d.Users)
                        html.Append("<tr><td>").Append(HttpUtility.HtmlEncode(u.Name)).Append("</td><td>").Append(HttpUtility.HtmlEncode(u.Duty))
                            .Append("</td><td>").Append(HttpUtility.HtmlEncode(u.Tel)).Append("</td><td>").Append(HttpUtility.HtmlEncode(u.Mobile)).Append("</td></tr>");
                    html.Append("</table>");
                }
                foreach (var c in d.Children) dept(c, level + 1);
            };
            if (Data.Root != null)
                foreach (var c in Data.Root.Children) dept(c, 0);
            html.Append("</body></html>");
            Text(ctx, 200, "text/html; charset=utf-8", html.ToString());
        }

        // ---------------- helpers ----------------

        private static byte[] ReadAll(Stream s)
        {
            var ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        private static long NowMs() { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds; }

        private static void Text(HttpListenerContext ctx, int status, string type, string text)
        {
            Bytes(ctx, status, type, Encoding.UTF8.GetBytes(text));
        }

        private static void Bytes(HttpListenerContext ctx, int status, string type, byte[] data)
        {
            var res = ctx.Response;
            res.StatusCode = status;
            res.ContentType = type;
            res.ContentLength64 = data.Length;
            res.OutputStream.Write(data, 0, data.Length);
            res.OutputStream.Close();
        }

        private void Json(HttpListenerContext ctx, int status, object value)
        {
            Text(ctx, status, "application/json; charset=utf-8", _json.Serialize(value));
        }

        private static NameValueCollection Form(HttpListenerRequest req, string body)
        {
            var form = HttpUtility.ParseQueryString(req.Url.Query);
            if (!(req.ContentType ?? "").Contains("json"))
            {
                var posted = HttpUtility.ParseQueryString(body);
                foreach (string k in posted) if (k != null) form[k] = posted[k];
            }
            return form;
        }

        private static Dictionary<string, object> Obj(params object[] kv)
        {
            var d = new Dictionary<string, object>();
            for (int i = 0; i + 1 < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>The calling user: the user_id header, the token of a /login, or the fromJid/user given.</summary>
        private StubUser Caller(HttpListenerRequest req)
        {
            var q = HttpUtility.ParseQueryString(req.Url.Query);
            foreach (var candidate in new[] { req.Headers["user_id"], req.Headers["user"], _stub.TokenOwner(req.Headers["token"]), q["fromJid"], q["user"], q["user_id"] })
            {
                var u = Data.FindUser(candidate);
                if (u != null) return u;
            }
            return null;
        }

        // ---------------- login ----------------

        private void Login(HttpListenerContext ctx, NameValueCollection form)
        {
            var user = Data.FindUser(form["user_name"]);
            var time = form["time"] ?? "";
            var plain = DecryptDes(form["password"] ?? "");
            if (form["org_id"] != Data.OrgId || user == null || plain == null || !plain.StartsWith(time, StringComparison.Ordinal) || plain.Substring(time.Length) != user.Password)
            {
                // refused with no body: the client words it itself (UnifiedAuthenticationCenter)
                Text(ctx, 401, "text/plain", "");
                return;
            }
            var token = _stub.IssueToken(user.Id);
            Json(ctx, 200, Obj("access_token", token, "userId", user.Id, "userStatus", "0", "error_description", "", "httpStatus", 200));
        }

        /// <summary>The client's DES-CBC/PKCS7 over base64, with its placeholder key and IV.</summary>
        private static string DecryptDes(string text)
        {
            try
            {
                var key = Encoding.UTF8.GetBytes(DesKey.Substring(0, 8));
                var iv = Encoding.ASCII.GetBytes(DesKey.Substring(0, 8));
                var data = Convert.FromBase64String(text);
                using (var des = new DESCryptoServiceProvider { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
                using (var dec = des.CreateDecryptor(key, iv))
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
            catch (Exception)
            {
                return null;
            }
        }

        // ---------------- IMUserServer ----------------

        private void UserServer(HttpListenerContext ctx, string lower, string path)
        {
            if (lower.Contains("/organize/property/"))
            {
                Json(ctx, 200, Obj("code", "200", "data", Data.Properties.Select(p => Obj("propertyName", p.Key, "propertyValue", p.Value)).ToList()));
                return;
            }
            if (lower.Contains("/organize/"))
            {
                var org = path.Substring(path.LastIndexOf('/') + 1);
                if (org != Data.OrgId) { Json(ctx, 200, Obj("code", "404", "data", 0)); return; }
                string v;
                Data.ConfigVersions.TryGetValue("ORGANIZE_PROPERTY", out v);
                int version;
                int.TryParse(v, out version);
                Json(ctx, 200, Obj("code", "200", "data", version));
                return;
            }
            if (lower.Contains("/log/savelog"))
            {
                _stub.Log("client log: " + ctx.Request.Url.Query);
                Json(ctx, 200, Obj("code", "200", "data", true));
                return;
            }
            Json(ctx, 404, Obj("code", "404", "message", "unknown"));
        }

        // ---------------- pweb: profiles and groups ----------------

        private Dictionary<string, object> Profile(StubUser u)
        {
            return Obj("jid", Data.JidOf(u), "name", u.Name, "myEnterId", Data.OrgId, "dept_id", u.DeptId, "deptname", u.DeptName,
                "dept_fullname", u.DeptName, "sex", u.Sex, "duty", u.Duty, "tel", u.Tel, "tel2", "", "fax", "", "mobile", u.Mobile, "mobile2", "",
                "email", u.Email, "email2", "", "email3", "", "idcard", "", "enable", u.Enable, "chatAble", "1", "s_py", u.Name.ToLowerInvariant(),
                "edittime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), "userEx", new Dictionary<string, object>(u.Expansion.ToDictionary(kv => kv.Key, kv => (object)kv.Value)));
        }

        private void Pweb(HttpListenerContext ctx, string lower, string body)
        {
            var q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            if (lower.EndsWith("/getenteruserdetailbytoken"))
            {
                var u = Data.FindUser(q["toJid"]) ?? SuperMessageApp(q["toJid"]);
                Json(ctx, 200, u == null ? Obj("code", 404, "data", null, "message", "no such user") : Obj("code", 200, "data", Profile(u)));
                return;
            }
            if (lower.EndsWith("/getuserdetaillist"))
            {
                var ids = (q["fromJids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Json(ctx, 200, Obj("code", 200, "data", ids.Select(i => Data.FindUser(i.Trim())).Where(u => u != null).Select(Profile).ToList()));
                return;
            }
            if (lower.EndsWith("/getuserinfolistbysearch"))
            {
                Dictionary<string, object> args;
                try { args = _json.Deserialize<Dictionary<string, object>>(body) ?? new Dictionary<string, object>(); }
                catch (Exception) { args = new Dictionary<string, object>(); }
                var text = (args.ContainsKey("searchText") ? Convert.ToString(args["searchText"]) : "") ?? "";
                int page, size;
                if (!int.TryParse(args.ContainsKey("pageNum") ? Convert.ToString(args["pageNum"]) : "1", out page) || page < 1) page = 1;
                if (!int.TryParse(args.ContainsKey("pageSize") ? Convert.ToString(args["pageSize"]) : "20", out size) || size < 1) size = 20;
                var hits = Data.Users.Values.Where(u => u.Id.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || u.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                var pageHits = hits.Skip((page - 1) * size).Take(size).Select(Profile).ToList();
                bool last = page * size >= hits.Count;
                Json(ctx, 200, Obj("code", 200, "data", Obj("list", pageHits, "total", hits.Count, "hasNextPage", !last, "isLastPage", last)));
                return;
            }
            if (lower.EndsWith("/checkuserisinrelationship"))
            {
                // a user named in one of the data's interconnection relationships (who may create an interconnect group)
                var u = Caller(ctx.Request);
                Json(ctx, 200, Obj("code", 200, "data", u != null && Data.Relationships.Any(r => r.Elements("member").Any(m => Data.FindUser((string)m.Attribute("id")) == u))));
                return;
            }
            if (lower.EndsWith("/getmygrouplistbytoken"))
            {
                var u = Caller(ctx.Request);
                var rooms = u == null ? new List<MucRoom>() : _stub.Xmpp.Muc.RoomsOf(Data.JidOf(u));
                Json(ctx, 200, Obj("code", "200", "data", rooms.Select(r => Obj("jid", r.Jid, "naturalname", r.Name, "groupType", r.Type,
                    "myEnterId", Data.OrgId, "creatorJID", r.Owner, "description", r.Description)).ToList()));
                return;
            }
            if (lower.EndsWith("/getmucmembersbytoken"))
            {
                var room = _stub.Xmpp.Muc.Find(q["mucId"]);
                if (room == null) { Json(ctx, 200, Obj("code", "404", "data", new object[0], "message", "no such group")); return; }
                List<KeyValuePair<string, string>> members;
                lock (room) members = room.Members.ToList();
                int page, size;
                if (!int.TryParse(q["page"], out page) || page < 1) page = 1;
                if (!int.TryParse(q["size"], out size) || size < 1) size = members.Count;
                var list = members.Skip((page - 1) * size).Take(size).Select(m =>
                {
                    var u = Data.FindUser(m.Key);
                    var name = u == null ? Jid.Node(m.Key) : u.Name;
                    return Obj("jid", m.Key, "username", name, "affiliation", m.Value, "headImg", "", "jppy", name.ToLowerInvariant());
                }).ToList();
                Json(ctx, 200, Obj("code", "200", "category", "", "data", list, "message", ""));
                return;
            }
            Json(ctx, 404, Obj("code", 404, "message", "unknown"));
        }

        private string NameOf(string jid)
        {
            var u = Data.FindUser(jid);
            return u == null ? Jid.Node(jid) : u.Name;
        }

        // ---------------- ifim: work groups and offline history ----------------

        private void Ifim(HttpListenerContext ctx, string lower, string path, string body)
        {
            var req = ctx.Request;
            var q = HttpUtility.ParseQueryString(req.Url.Query);
            var caller = Caller(req);
            var callerJid = caller == null ? null : Data.JidOf(caller).ToLowerInvariant();
            var muc = _stub.Xmpp.Muc;
            bool json = (req.ContentType ?? "").Contains("json");
            Dictionary<string, object> args = null;
            if (json)
            {
                try { args = _json.Deserialize<Dictionary<string, object>>(body); } catch (Exception) { }
            }
            var form = Form(req, body);

            if (lower.StartsWith("/ifim/muc/grouprelation/"))
            {
                GroupRelation(ctx, lower.Substring("/ifim/muc/grouprelation/".Length), form);
                return;
            }
            if (lower.StartsWith("/ifim/message"))
            {
                var user = Data.FindUser(q["user"]) ?? caller;
                var list = user == null ? new List<XElement>() : _stub.Xmpp.PeekOffline(Data.JidOf(user));
                Json(ctx, 200, Obj("code", 200, "data", list.Select(m => m.ToString(SaveOptions.DisableFormatting)).ToList()));
                return;
            }
            if (!lower.StartsWith("/ifim/group")) { Json(ctx, 404, Obj("state", "0", "data", "unknown")); return; }
            var rest = path.Substring("/ifim/group".Length).Trim('/');
            if (rest.StartsWith("checknum/", StringComparison.OrdinalIgnoreCase))
            {
                var owner = Data.FindUser(rest.Substring("checknum/".Length));
                var owned = owner == null ? 0 : muc.RoomsOf(Data.JidOf(owner)).Count(r => r.Owner == Data.JidOf(owner).ToLowerInvariant());
                Json(ctx, 200, Obj("state", owner == null ? "0" : "1", "data", owned < 50 ? "true" : "false"));
                return;
            }
            if (rest.Equals("member", StringComparison.OrdinalIgnoreCase))
            {
                if (req.HttpMethod == "GET")
                {
                    var room = muc.Find(q["id"]);
                    if (room == null) { Json(ctx, 200, Obj("state", "0", "data", new object[0])); return; }
                    lock (room) Json(ctx, 200, Obj("state", "1", "data", room.Members.Select(m => Obj("id", m.Key, "role", m.Value)).ToList()));
                    return;
                }
                var target = args == null ? null : muc.Find(Convert.ToString(args["id"]));
                if (target == null) { Json(ctx, 200, Obj("state", "0", "data", "no such group")); return; }
                foreach (Dictionary<string, object> m in ((System.Collections.ArrayList)args["members"]).Cast<Dictionary<string, object>>())
                {
                    var id = Convert.ToString(m["id"]);
                    var u = Data.FindUser(id);
                    var jid = u == null ? id : Data.JidOf(u);
                    if (m.ContainsKey("role") && Convert.ToString(m["role"]) == "none") muc.RemoveMember(target, jid, "321");
                    else muc.AddMember(target, jid);
                }
                Json(ctx, 200, Obj("state", "1", "data", "true"));
                return;
            }
            if (rest.Equals("join", StringComparison.OrdinalIgnoreCase) || rest.Equals("quit", StringComparison.OrdinalIgnoreCase))
            {
                var room = muc.Find(form["id"]);
                if (room == null || callerJid == null) { Json(ctx, 200, Obj("state", "0", "data", "no such group")); return; }
                if (rest.Equals("join", StringComparison.OrdinalIgnoreCase)) muc.AddMember(room, callerJid);
                else
                {
                    var newOwner = Data.FindUser(form["newOwner"]);
                    muc.Quit(room, callerJid);
                    if (newOwner != null) lock (room) { room.Owner = Data.JidOf(newOwner).ToLowerInvariant(); room.Members[room.Owner] = "owner"; }
                }
                Json(ctx, 200, Obj("state", "1", "data", "true"));
                return;
            }
            if (rest.Length > 0 && req.HttpMethod == "DELETE")
            {
                var parts = rest.Split('/');
                var room = muc.Find(parts[0]);
                if (room == null) { Json(ctx, 200, Obj("state", "0", "data", "no such group")); return; }
                if (parts.Length > 1)
                {
                    var u = Data.FindUser(parts[1]);
                    muc.RemoveMember(room, u == null ? parts[1] : Data.JidOf(u), "321");
                }
                else if (callerJid != null) muc.Quit(room, callerJid);
                else { Json(ctx, 200, Obj("state", "0", "data", "unknown user")); return; }
                Json(ctx, 200, Obj("state", "1", "data", "true"));
                return;
            }
            if (req.HttpMethod == "POST" && Uri.UnescapeDataString(rest).Trim().Equals("upgrade", StringComparison.OrdinalIgnoreCase))
            {
                // a discussion group kept as a group: the caller owns it, the members given join it
                if (callerJid == null || args == null || !args.ContainsKey("id")) { Json(ctx, 200, Obj("state", "0", "data", "no such group")); return; }
                var id = Convert.ToString(args["id"]);
                var room = muc.Find(id) ?? muc.Create(Jid.Node(id) ?? id, null, callerJid, "discussion");
                AddMembers(room, args);
                Json(ctx, 200, Obj("state", "1", "data", "true"));
                return;
            }
            if (req.HttpMethod == "POST")
            {
                // create a group: JSON {type, members:[{id}]} or form name, type, desc, icon, maxusers
                if (callerJid == null) { Json(ctx, 200, Obj("state", "0", "data", "unknown user")); return; }
                string type = json ? (args != null && args.ContainsKey("type") ? Convert.ToString(args["type"]) : "discussion") : (form["type"] ?? "reserved");
                string name = json ? (args != null && args.ContainsKey("name") ? Convert.ToString(args["name"]) : null) : form["name"];
                var node = (type == "discussion" ? "tmp" : "reserved") + XmppServer.NewId();
                var room = muc.Create(node, name, callerJid, type == "discussion" ? "discussion" : "reserved");
                lock (room)
                {
                    room.Description = form["desc"] ?? "";
                    room.Image = form["icon"];
                    int max;
                    if (int.TryParse(form["maxusers"], out max) && max > 0) room.MaxUsers = max;
                }
                if (json && args != null) AddMembers(room, args);
                // a discussion made without a name is named after its members, the creator first (as the client's chat window names one)
                if (string.IsNullOrEmpty(name) && room.Type == "discussion") lock (room) room.Name = string.Join("、", room.Members.Keys.Select(NameOf));
                if (json) Json(ctx, 200, Obj("state", "1", "data", Obj("id", room.Jid, "name", room.Name)));
                else Json(ctx, 200, Obj("state", "1", "data", room.Jid));
                return;
            }
            // GET /ifim/group[?id=]: the caller's groups, or one group
            var rooms = !string.IsNullOrEmpty(q["id"]) ? new[] { muc.Find(q["id"]) }.Where(r => r != null).ToList()
                : callerJid == null ? new List<MucRoom>() : muc.RoomsOf(callerJid);
            Json(ctx, 200, Obj("state", "1", "data", rooms.Select(r => Obj("id", r.Jid, "name", r.Name, "type", r.Type, "desc", r.Description, "icon", r.Image ?? "",
                "owner", r.Owner, "creatationDate", r.Created.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), "maxusers", r.MaxUsers)).ToList()));
        }

        /// <summary>The users of a JSON body's members [{id}] join the group.</summary>
        private void AddMembers(MucRoom room, Dictionary<string, object> args)
        {
            if (!args.ContainsKey("members") || !(args["members"] is System.Collections.ArrayList)) return;
            foreach (Dictionary<string, object> m in ((System.Collections.ArrayList)args["members"]).Cast<Dictionary<string, object>>())
            {
                var u = Data.FindUser(Convert.ToString(m["id"]));
                if (u != null) _stub.Xmpp.Muc.AddMember(room, Data.JidOf(u));
            }
        }

        /// <summary>
        /// Parent and child (virtual) groups, kept as the client adds and removes child groups: every call answers
        /// the group's members, its child groups and its parent groups, and the parent groups of the user's groups.
        /// </summary>
        private void GroupRelation(HttpListenerContext ctx, string op, NameValueCollection form)
        {
            var muc = _stub.Xmpp.Muc;
            var groupJid = Jid.Bare(form["groupJid"] ?? form["parentGroupJid"] ?? "");
            if (op == "addchildgroups" || op == "deletechildgroups")
            {
                List<Dictionary<string, object>> given;
                try { given = _json.Deserialize<List<Dictionary<string, object>>>(form["childGroups"] ?? ""); }
                catch (Exception) { given = null; }
                if (given == null) { Json(ctx, 200, Obj("code", "400", "data", Obj("result", "fail"))); return; }
                lock (_childGroups)
                {
                    Dictionary<string, string> children;
                    if (!_childGroups.TryGetValue(groupJid, out children)) _childGroups[groupJid] = children = new Dictionary<string, string>();
                    foreach (var c in given.Where(c => c.ContainsKey("childGroupJid")))
                    {
                        var child = Jid.Bare(Convert.ToString(c["childGroupJid"]));
                        if (op == "addchildgroups") children[child] = c.ContainsKey("childGroupName") ? Convert.ToString(c["childGroupName"]) : child;
                        else children.Remove(child);
                    }
                }
                ChildGroupsChanged(groupJid, op == "addchildgroups" ? "GroupInvitation" : "GroupRevoked", given, Jid.Bare(form["operatorJid"] ?? ""));
            }
            var room = muc.Find(groupJid);
            List<KeyValuePair<string, string>> members;
            if (room == null) members = new List<KeyValuePair<string, string>>();
            else lock (room) members = room.Members.ToList();
            List<KeyValuePair<string, string>> childs;
            lock (_childGroups)
            {
                Dictionary<string, string> children;
                childs = _childGroups.TryGetValue(groupJid, out children) ? children.ToList() : new List<KeyValuePair<string, string>>();
            }
            var parents = ParentGroups(groupJid);
            if (op == "disbandgroup")
                lock (_childGroups)
                {
                    _childGroups.Remove(groupJid);
                    foreach (var c in _childGroups.Values) c.Remove(groupJid);
                }
            var user = Data.FindUser(form["userJid"]);
            var groups = user == null ? new List<object>() : muc.RoomsOf(Data.JidOf(user))
                .Select(r => new { r.Jid, Parents = ParentGroups(r.Jid) }).Where(g => g.Parents.Count > 0)
                .Select(g => (object)Obj("groupJid", g.Jid, "parentGroups", g.Parents)).ToList();
            var answer = Obj("result", "success",
                "childs", childs.Select(c => Obj("groupjid", c.Key, "groupname", c.Value)).ToList(),
                "members", members.Select(m => Obj("jid", m.Key, "name", NameOf(m.Key), "affiliation", m.Value == "owner" ? 10 : m.Value == "admin" ? 20 : 30)).ToList(),
                "groupList", parents, "parentGroupJids", parents.Select(p => p["groupjid"]).ToList(), "groups", groups);
            foreach (var kv in SpeechRights(op, form)) answer[kv.Key] = kv.Value;
            Json(ctx, 200, Obj("code", "200", "data", answer));
        }

        /// <summary>
        /// Tells the parent group's members that child groups joined or left it, as the server's group event
        /// (&lt;system&gt;&lt;event&gt;GroupInvitation|GroupRevoked&lt;/event&gt;&lt;member&gt;child&lt;/member&gt;&lt;groupname&gt;): their clients
        /// add or drop the child group in the room and show "群组“…”已加入/离开". It comes from the room as the operator
        /// (a room message without a resource is dropped as the room's own).
        /// </summary>
        private void ChildGroupsChanged(string groupJid, string groupEvent, List<Dictionary<string, object>> given, string operatorJid)
        {
            var room = _stub.Xmpp.Muc.Find(groupJid);
            if (room == null) return;
            List<string> members;
            lock (room) members = room.Members.Keys.ToList();
            foreach (var c in given.Where(c => c.ContainsKey("childGroupJid")))
            {
                var child = Jid.Bare(Convert.ToString(c["childGroupJid"]));
                var name = c.ContainsKey("childGroupName") ? Convert.ToString(c["childGroupName"]) : child;
                foreach (var m in members)
                {
                    XNamespace ns = "jabber:client";
                    var msg = new XElement(ns + "message", new XAttribute("id", XmppServer.NewId()), new XAttribute("type", "groupchat"),
                        new XAttribute("from", room.Jid + "/" + (string.IsNullOrEmpty(operatorJid) ? room.Owner : operatorJid)), new XAttribute("to", m), new XElement(ns + "body", name),
                        new XElement(ns + "system", new XElement(ns + "event", groupEvent), new XElement(ns + "member", child), new XElement(ns + "groupname", name)));
                    _stub.Xmpp.StampSendTime(msg);
                    _stub.Xmpp.Deliver(m, msg);
                }
            }
        }

        private List<Dictionary<string, object>> ParentGroups(string groupJid)
        {
            List<string> parents;
            lock (_childGroups) parents = _childGroups.Where(kv => kv.Value.ContainsKey(Jid.Bare(groupJid))).Select(kv => kv.Key).ToList();
            return parents.Select(p =>
            {
                var r = _stub.Xmpp.Muc.Find(p);
                return Obj("groupjid", p, "groupname", r == null ? Jid.Node(p) : r.Name);
            }).ToList();
        }

        // ---------------- presence status poll ----------------

        private void PresenceStatus(HttpListenerContext ctx)
        {
            var q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            var p = _stub.Xmpp.CurrentPresence(q["jid"] ?? "");
            XElement answer;
            if (p == null) answer = new XElement("presence", new XAttribute("type", "unavailable"), new XElement("status", "Unavailable"));
            else
            {
                answer = new XElement("presence");
                foreach (var e in p.Elements().Where(e => e.Name.LocalName == "show" || e.Name.LocalName == "status"))
                    answer.Add(new XElement(e.Name.LocalName, e.Value));
                if (answer.Element("show") == null) answer.AddFirst(new XElement("show", "chat"));
            }
            Text(ctx, 200, "text/xml; charset=utf-8", answer.ToString(SaveOptions.DisableFormatting));
        }

        // ---------------- file server ----------------

        private void Upload(HttpListenerContext ctx, byte[] body)
        {
            var ct = ctx.Request.ContentType ?? "";
            var m = Regex.Match(ct, "boundary=\"?([^\";]+)\"?");
            if (!m.Success) { Text(ctx, 200, "application/json", "{\"State\":-1,\"Data\":\"no multipart body\"}"); return; }
            var parts = Multipart(body, m.Groups[1].Value);
            KeyValuePair<string, byte[]> filePart = default(KeyValuePair<string, byte[]>);
            string fileName = null;
            bool found = false;
            foreach (var p in parts)
            {
                if (p.Key.Contains("filename=")) { filePart = p; found = true; }
                else if (Regex.IsMatch(p.Key, "name=\"file\"")) fileName = Encoding.UTF8.GetString(p.Value);
            }
            if (!found) { Text(ctx, 200, "application/json", "{\"State\":-1,\"Data\":\"no file\"}"); return; }
            if (fileName == null) fileName = Regex.Match(filePart.Key, "filename=\"([^\"]*)\"").Groups[1].Value;
            var id = Guid.NewGuid().ToString("N");
            lock (_files) _files[id] = new KeyValuePair<string, byte[]>(fileName, filePart.Value);
            Text(ctx, 200, "application/json", _json.Serialize(Obj("State", 1, "Data", id)));
        }

        /// <summary>The parts of a multipart body: each part's header text with its content bytes.</summary>
        private static List<KeyValuePair<string, byte[]>> Multipart(byte[] body, string boundary)
        {
            var result = new List<KeyValuePair<string, byte[]>>();
            var delim = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 2 <= body.Length && body[start] == '-' && body[start + 1] == '-') break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headerEnd < 0) break;
                var header = Encoding.UTF8.GetString(body, start, headerEnd - start);
                int contentStart = headerEnd + 4;
                int next = IndexOf(body, delim, contentStart);
                if (next < 0) break;
                int contentEnd = next - 2; // the CRLF before the delimiter
                if (contentEnd < contentStart) contentEnd = contentStart;
                var content = new byte[contentEnd - contentStart];
                Buffer.BlockCopy(body, contentStart, content, 0, content.Length);
                result.Add(new KeyValuePair<string, byte[]>(header, content));
                pos = next;
            }
            return result;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        private void Download(HttpListenerContext ctx)
        {
            var query = HttpUtility.UrlDecode(ctx.Request.Url.Query ?? "");
            var m = Regex.Match(query, @"fileInfo\['([^']*)'\]");
            KeyValuePair<string, byte[]> file;
            bool found;
            lock (_files) found = m.Success && _files.TryGetValue(m.Groups[1].Value, out file);
            if (!found)
            {
                var patch = m.Success ? Path.Combine(Data.PatchFolder, Path.GetFileName(m.Groups[1].Value)) : null;
                if (patch != null && File.Exists(patch)) { SendPatch(ctx, Path.GetFileName(patch)); return; }
                var package = m.Success ? _stub.Apps.Package(m.Groups[1].Value) : null;
                if (package != null) { Bytes(ctx, 200, "application/octet-stream", package); return; }
                ctx.Response.Headers["FS_ERROR"] = "404";
                Text(ctx, 404, "text/plain", "");
                return;
            }
            lock (_files) file = _files[m.Groups[1].Value];
            ctx.Response.Headers["Content-Disposition"] = "attachment; filename=\"" + Uri.EscapeDataString(file.Key) + "\"";
            Bytes(ctx, 200, "application/octet-stream", file.Value);
        }

        private void SendPatch(HttpListenerContext ctx, string name)
        {
            var file = Path.Combine(Data.PatchFolder, Path.GetFileName(name));
            if (!File.Exists(file)) { Text(ctx, 404, "text/plain", "no such patch"); return; }
            Bytes(ctx, 200, "application/octet-stream", File.ReadAllBytes(file));
        }
    }
}
