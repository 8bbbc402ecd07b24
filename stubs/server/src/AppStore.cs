// Stand-in for the app store behind the client's IAppWService and for the apps' own servers: the apps of the
// data file (<app> elements), each user's subscriptions and app order, the apps' packages on the file server
// (a zip built from the app's folder, its plugin.xml marked with the version asked for) and their pages under
// /appstore/<app>/. An app whose licence limit is not 0 is one nobody paid for: the store lists it with that
// limit and refuses to subscribe it. /appstore/<app>/notify?to=<user>&title=&body= is the app's server sending
// its user a plug-in message; /appstore/<app>/publish?version= is the store publishing a newer version of the app.
// /plugin-workbench/ is the workbench: the user's subscribed apps on one page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class StubApp
    {
        public string Mark, Name, Type, Version, Limit, Description, PcVersion, Published;
        public List<KeyValuePair<string, string>> Parameters = new List<KeyValuePair<string, string>>();
        /// <summary>The newer versions (patches), lowest first.</summary>
        public List<int> Patches = new List<int>();
    }

    public class AppStore
    {
        private const string Model = "http://model.webservice.appStore.module.impp.velbelia.example";
        public const string Free = "0";

        private readonly StubServer _server;
        private readonly Dictionary<string, HashSet<string>> _subscribed = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<string, int>> _order = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);

        public List<StubApp> Apps = new List<StubApp>();
        public string AppFolder;

        public AppStore(StubServer server, string dataFile)
        {
            _server = server;
            var doc = XDocument.Load(dataFile);
            var folder = (string)doc.Root.Element("settings").Attribute("appFolder") ?? "apps";
            AppFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), folder);
            foreach (var a in doc.Root.Elements("app"))
            {
                var app = new StubApp
                {
                    Mark = (string)a.Attribute("mark"), Name = (string)a.Attribute("name"), Type = (string)a.Attribute("type"),
                    Version = (string)a.Attribute("version"), Limit = (string)a.Attribute("limit") ?? Free,
                    Description = (string)a.Attribute("description") ?? "", PcVersion = (string)a.Attribute("pcversion"),
                    Published = (string)a.Attribute("published") ?? DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                };
                foreach (var p in a.Elements("parameter"))
                    app.Parameters.Add(new KeyValuePair<string, string>((string)p.Attribute("name"), (string)p.Attribute("value")));
                app.Patches.AddRange(a.Elements("patch").Select(p => (int)p.Attribute("version")).OrderBy(v => v));
                Apps.Add(app);
            }
        }

        private StubData Data { get { return _server.Data; } }

        public StubApp Find(string mark)
        {
            return Apps.FirstOrDefault(a => string.Equals(a.Mark, mark, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsSubscribed(string user, string mark)
        {
            lock (_subscribed)
            {
                HashSet<string> marks;
                return _subscribed.TryGetValue(UserOf(user), out marks) && marks.Contains(mark);
            }
        }

        private static string UserOf(string cn) { return Jid.Node(cn) ?? (cn ?? "").ToLowerInvariant(); }

        /// <summary>The package's file id: the app and its version.</summary>
        public static string PackageName(string mark, int version)
        {
            return mark + "_" + version.ToString(CultureInfo.InvariantCulture) + ".zip";
        }

        // ---------------- IAppWService ----------------

        /// <summary>getNeedInStallApps2: the apps the user subscribed.</summary>
        public XElement[] NeedInstallApps(SoapCall c)
        {
            return Apps.Where(a => IsSubscribed(c.Arg("cn"), a.Mark)).Select(a => AppInfo(a, c.Arg("cn"))).ToArray();
        }

        /// <summary>getAppStoreListByRes: every app of the store for this kind of client ("pc").</summary>
        public XElement[] StoreList(SoapCall c)
        {
            return Apps.Select(a => AppInfo(a, c.Arg("cn"))).ToArray();
        }

        /// <summary>getAppType: the apps' types, in the order the data file first names them.</summary>
        public XElement[] Types(SoapCall c)
        {
            XNamespace ns = c.Namespace;
            return Apps.Select(a => a.Type).Distinct().Select(t => new XElement(ns + "string", t)).ToArray();
        }

        /// <summary>getAppPatchList2: the app's versions newer than the one the client has.</summary>
        public XElement[] PatchList(SoapCall c)
        {
            var app = Find(c.Arg("appMark"));
            int have;
            if (app == null || !int.TryParse(c.Arg("version"), out have)) return new XElement[0];
            XNamespace ns = Model;
            return app.Patches.Where(v => v > have).Select(v => Item("AppPatchVersionDTO",
                "fileSize", SizeOf(app, v).ToString(CultureInfo.InvariantCulture), "fileUrl", PackageName(app.Mark, v),
                "patch", v.ToString(CultureInfo.InvariantCulture))).ToArray();
        }

        /// <summary>subscribeApp: "0" once the user is subscribed; an app nobody paid for answers its licence limit.</summary>
        public string Subscribe(SoapCall c)
        {
            var app = Find(c.Arg("appMark"));
            if (app == null) return LimitError;
            if (app.Limit != Free) return app.Limit;
            lock (_subscribed)
            {
                HashSet<string> marks;
                var user = UserOf(c.Arg("cn"));
                if (!_subscribed.TryGetValue(user, out marks)) _subscribed[user] = marks = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                marks.Add(app.Mark);
            }
            _server.Log("app store: " + c.Arg("cn") + " subscribed " + app.Mark);
            return Free;
        }

        private const string LimitError = "3";

        public string Unsubscribe(SoapCall c)
        {
            lock (_subscribed)
            {
                HashSet<string> marks;
                if (_subscribed.TryGetValue(UserOf(c.Arg("cn")), out marks)) marks.Remove(c.Arg("appMark") ?? "");
            }
            _server.Log("app store: " + c.Arg("cn") + " unsubscribed " + c.Arg("appMark"));
            return "true";
        }

        public XElement[] Sequence(SoapCall c)
        {
            lock (_order)
            {
                Dictionary<string, int> order;
                if (!_order.TryGetValue(UserOf(c.Arg("cn")), out order)) return new XElement[0];
                return order.Select(kv => Item("AppSequenceDTO", "appMark", kv.Key, "orderNum", kv.Value.ToString(CultureInfo.InvariantCulture))).ToArray();
            }
        }

        /// <summary>updateAppSequence(in0: the apps' order, in1: the user).</summary>
        public string UpdateSequence(SoapCall c)
        {
            XElement list;
            if (!c.Args.TryGetValue("in0", out list)) return "false";
            var order = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in list.Elements())
            {
                var f = item.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                string mark, num;
                int n;
                if (f.TryGetValue("appMark", out mark) && f.TryGetValue("orderNum", out num) && int.TryParse(num, out n)) order[mark] = n;
            }
            lock (_order) _order[UserOf(c.Arg("in1"))] = order;
            return "true";
        }

        private XElement AppInfo(StubApp a, string cn)
        {
            int version = int.Parse(a.Version, CultureInfo.InvariantCulture);
            var e = new XElement(XName.Get("AppInfoDTO", Model));
            e.Add(Fields("appMark", a.Mark, "appName", a.Name, "appType", a.Type, "description", a.Description, "enable", "1",
                "filesize", SizeOf(a, version).ToString(CultureInfo.InvariantCulture), "installstatus", "1", "isLimit", a.Limit,
                "isNewApp", "0", "isSubscribe", IsSubscribed(cn, a.Mark) ? "1" : "0"));
            XNamespace ns = Model;
            e.Add(new XElement(ns + "parameters", a.Parameters.Select(p => Item("AppParameterDTO", "name", p.Key, "value", ParameterValue(p.Value)))));
            e.Add(Fields("patch", a.Patches.Count > 0 ? a.Patches.Last().ToString(CultureInfo.InvariantCulture) : null,
                "pcversion", a.PcVersion, "publishTime", a.Published, "url", PackageName(a.Mark, version), "version", a.Version));
            return e;
        }

        /// <summary>A parameter that names a path of this server ("/...") is sent as its full address.</summary>
        private string ParameterValue(string value)
        {
            return value != null && value.StartsWith("/", StringComparison.Ordinal)
                ? string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}{2}", Data.Host, _server.HttpPort, value)
                : value;
        }

        private static XElement Item(string typeName, params string[] fields)
        {
            var e = new XElement(XName.Get(typeName, Model));
            e.Add(Fields(fields));
            return e;
        }

        private static IEnumerable<XElement> Fields(params string[] fields)
        {
            XNamespace ns = Model;
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            for (int i = 0; i + 1 < fields.Length; i += 2)
                yield return fields[i + 1] == null
                    ? new XElement(ns + fields[i], new XAttribute(xsi + "nil", "true"))
                    : new XElement(ns + fields[i], fields[i + 1]);
        }

        // ---------------- packages and pages ----------------

        private long SizeOf(StubApp app, int version)
        {
            var package = Package(PackageName(app.Mark, version));
            return package == null ? 0 : package.Length;
        }

        /// <summary>
        /// The package of a file id "&lt;app&gt;_&lt;version&gt;.zip": that file of the app folder as it is, or else a zip of
        /// the app's folder whose plugin.xml carries the version; null for an unknown app, version or folder.
        /// </summary>
        public byte[] Package(string fileId)
        {
            var m = Regex.Match(fileId ?? "", @"^(.+)_(\d+)\.zip$");
            if (!m.Success) return null;
            var app = Find(m.Groups[1].Value);
            int version = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            if (app == null || version != int.Parse(app.Version, CultureInfo.InvariantCulture) && !app.Patches.Contains(version)) return null;
            var file = Path.Combine(AppFolder, PackageName(app.Mark, version));
            if (File.Exists(file)) return File.ReadAllBytes(file);
            var folder = Path.Combine(AppFolder, app.Mark);
            if (!Directory.Exists(folder)) return null;
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var path in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    var name = path.Substring(folder.Length + 1).Replace('\\', '/');
                    using (var entry = archive.CreateEntry(name).Open())
                    {
                        byte[] bytes = File.ReadAllBytes(path);
                        if (name == "plugin.xml")
                        {
                            var xml = XDocument.Load(path);
                            xml.Root.SetAttributeValue("version", version);
                            bytes = Encoding.UTF8.GetBytes(xml.ToString());
                        }
                        entry.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            return zip.ToArray();
        }

        /// <summary>
        /// /appstore/&lt;app&gt;/publish adds a newer version; /appstore/&lt;app&gt;/notify sends the user a plug-in message;
        /// /appstore/&lt;app&gt;/&lt;file&gt; is the app's page.
        /// </summary>
        public void Serve(HttpListenerContext ctx, string path)
        {
            var parts = path.Trim('/').Split(new[] { '/' }, 3);
            var app = parts.Length == 3 ? Find(parts[1]) : null;
            if (app == null) { Send(ctx, 404, "text/plain", "no such app"); return; }
            if (parts[2] == "publish")
            {
                int version;
                if (!int.TryParse(ctx.Request.QueryString["version"], out version) || version <= int.Parse(app.Version, CultureInfo.InvariantCulture))
                {
                    Send(ctx, 400, "text/plain", "version must be newer than " + app.Version);
                    return;
                }
                app.Patches = app.Patches.Concat(new[] { version }).Distinct().OrderBy(v => v).ToList();
                _server.Log("app store: " + app.Mark + " " + version + " published");
                Send(ctx, 200, "text/plain", "published");
                return;
            }
            if (parts[2] == "notify")
            {
                var q = ctx.Request.QueryString;
                bool online = Notify(app, q["to"], q["title"] ?? app.Name, q["body"] ?? "");
                Send(ctx, 200, "text/plain", online ? "sent" : "stored");
                return;
            }
            var file = Path.GetFullPath(Path.Combine(AppFolder, app.Mark, parts[2]));
            if (!file.StartsWith(Path.GetFullPath(Path.Combine(AppFolder, app.Mark)) + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Send(ctx, 404, "text/plain", "not found");
                return;
            }
            Send(ctx, 200, file.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ? "text/html; charset=utf-8" : "application/octet-stream", File.ReadAllBytes(file));
        }

        /// <summary>
        /// The app's message to a user, from &lt;app&gt;@domain, its body the JSON the client's plug-in messages carry
        /// (AppId, Title, Body); delivered now or kept for the user's next login. True when delivered.
        /// </summary>
        public bool Notify(StubApp app, string user, string title, string body)
        {
            var to = Data.JidOf(Data.FindUser(user) ?? new StubUser { Id = UserOf(user) });
            var json = new JavaScriptSerializer().Serialize(new Dictionary<string, object> { { "AppId", app.Mark }, { "Title", title }, { "Body", body } });
            var message = new XElement("message", new XAttribute("from", app.Mark + "@" + Data.Domain), new XAttribute("to", to),
                new XAttribute("type", "chat"), new XAttribute("id", XmppServer.NewId()), new XElement("body", json));
            if (_server.Xmpp.Deliver(to, message)) return true;
            _server.Xmpp.StoreOffline(Jid.Bare(to), message);
            return false;
        }

        /// <summary>
        /// The workbench (plugin-workbench): common/pc/isActivity answers that the user's workbench is on and where its
        /// page is; pc/index.html is the page, listing the apps the user subscribed. Its refreshPlugin() is what the
        /// client calls when a to-do plug-in reports a change.
        /// </summary>
        public void ServeWorkbench(HttpListenerContext ctx, string lower)
        {
            var cn = ctx.Request.QueryString["cn"] ?? "";
            if (lower.EndsWith("/common/pc/isactivity"))
            {
                var url = string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/plugin-workbench/pc/index.html?cn={2}", Data.Host, _server.HttpPort, Uri.EscapeDataString(cn));
                var answer = new Dictionary<string, object> { { "state", "1" }, { "message", "" },
                    { "data", new Dictionary<string, object> { { "state", true }, { "type", "url" }, { "url", url } } } };
                Send(ctx, 200, "application/json; charset=utf-8", new JavaScriptSerializer().Serialize(answer));
                return;
            }
            if (!lower.EndsWith("/pc/index.html")) { Send(ctx, 404, "text/plain", "not found"); return; }
            var names = Apps.Where(a => IsSubscribed(cn, a.Mark)).Select(a => a.Name).ToList();
            var json = new JavaScriptSerializer().Serialize(names);
            var page = "<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>工作台</title><script>\n"
                + "var apps = " + json + ";\nvar refreshed = [];\n"
                + "function refreshPlugin(param) { refreshed.push(decodeURI(param)); return '已刷新：' + refreshed.join('；'); }\n"
                + "function commonWork() { return '常用应用 ' + apps.length + ' 个：' + apps.join('、'); }\n"
                + "</script></head><body><h3>工作台</h3><ul>" + string.Concat(names.Select(n => "<li>" + System.Security.SecurityElement.Escape(n) + "</li>")) + "</ul></body></html>";
            Send(ctx, 200, "text/html; charset=utf-8", page);
        }

        private static void Send(HttpListenerContext ctx, int status, string type, string text)
        {
            Send(ctx, status, type, Encoding.UTF8.GetBytes(text));
        }

        private static void Send(HttpListenerContext ctx, int status, string type, byte[] bytes)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
