// Stand-in for the client's SOAP web services (ElveRexService, IMUCWService, IAppWService, IFileWebService,
// IMUserService and the other proxies of IMPP.Common): document/literal wrapped, answered in the request's own
// namespace with <out> as the proxies' attributes describe. One table maps each operation the client
// calls to a computed answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class SoapCall
    {
        public string Operation;
        public string Namespace;
        public Dictionary<string, XElement> Args = new Dictionary<string, XElement>();
        /// <summary>The caller's user id, from the Ralderia or Auth header, when given.</summary>
        public string Caller;

        public string Arg(string name)
        {
            XElement e;
            if (!Args.TryGetValue(name, out e)) return null;
            var nil = e.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance"));
            return nil != null && nil.Value == "true" ? null : e.Value;
        }
    }

    public class SoapFaultException : Exception
    {
        public SoapFaultException(string message) : base(message) { }
    }

    public partial class SoapService
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private const string Model = "http://model.webservice.systemmanage.elverex.com";
        private const string SysPro = "http://entity.syspro.systemmanage.elverex.com";
        private const string GroupEntity = "http://entity.group.systemmanage.elverex.com";
        private const string MucModel = "http://model.webserviceForMUC.systemmanage.elverex.com";
        private const string ProgramEntity = "http://entity.programManage.systemmanage.elverex.com";
        private const string SenFilterEntity = "http://entity.senFilter.systemmanage.elverex.com";
        private const string WeatherEntity = "http://entity.weather.systemmanage.elverex.com";

        private const string FileDto = "http://DTO.service.file.webservice.impp.velbelia.com";
        private const long ShareQuotaBytes = 1L << 30;
        /// <summary>The answer of an operation without a return value.</summary>
        private static readonly object Void = new object();

        private readonly StubServer _server;
        private readonly List<Dictionary<string, string>> _shared = new List<Dictionary<string, string>>();
        /// <summary>room JID → the extension entries (JOININFO, INTERCONN, ...) that updateMUCInfo was given, by type</summary>
        private readonly Dictionary<string, Dictionary<string, string>> _expansion = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, Func<SoapCall, object>> _ops;

        public SoapService(StubServer server)
        {
            _server = server;
            _ops = new Dictionary<string, Func<SoapCall, object>>
            {
                // ElveRexService
                { "queryOrgIdMultiOrg", c => Data.MultiOrg ? "-1" : Data.OrgId },
                { "queryConfigVersion", QueryConfigVersion },
                { "queryRootDeptsByCompanyID", c => c.Arg("in0") == Data.OrgId ? RootDepts() : new XElement[0] },
                { "queryRootDepts", c => RootDepts() },
                { "queryOrgSeverInfo", QueryOrgServerInfo },
                { "getAllSysPropertyForOrg", c => c.Arg("orgId") == Data.OrgId ? SysProperties() : new XElement[0] },
                { "AllSysProperty", c => SysProperties() },
                { "querySubDepartment", QuerySubDepartment },
                { "queryUserByDeptId", c => UsersOfDept(c.Arg("deptId")) },
                { "queryUserInfo", c => { var u = Data.FindUser(c.Arg("userId")) ?? _server.Http.SuperMessageApp(c.Arg("userId")); return u == null ? null : UserFields(u); } },
                { "allUserByIds", AllUserByIds },
                { "queryFunListByUser", c => Data.Functions.Select(f => Item("TbPclientfunDTO", MucModel, "funid", f.Key, "value", f.Value)).ToArray() },
                { "queryGroupNotice", QueryGroupNotice },
                { "deleteGroupNotice", DeleteGroupNotice },
                { "updateGroupNotice", c => SaveGroupNotice(c, false) },
                { "updateGroupNoticeAndSendMSG", c => SaveGroupNotice(c, true) },
                { "senFilterList", c => Data.SensitiveWords.Select(w => Item("SenFilter", SenFilterEntity, "sensitiveWord", w)).ToArray() },
                { "updateExpansionAttr", UpdateExpansionAttr },
                { "signEmployee", SignEmployee },
                { "checkVersionByAuthorize", CheckVersion },
                // the licence stand-in always refuses
                { "validateAuthorityLicense", c => "false" },
                // IMUCWService
                { "queryMucInforByJID", c => { var r = Xmpp.Muc.Find(c.Arg("mucJID")); return r == null ? null : MucFields(r); } },
                { "checkMucMemberIsLimit", c => { var r = Xmpp.Muc.Find(c.Arg("mucJid")); return r != null && r.Members.Count >= r.MaxUsers ? "true" : "false"; } },
                { "queryMemberOptByMUCJID", QueryMemberOpt },
                { "updateMemberOptByMUCJID", UpdateMemberOpt },
                { "updateMUCInfo", UpdateMucInfo },
                { "updateMUCImgInfo", UpdateMucImg },
                // IAppWService: the app store of the data file; an app nobody paid for can't be subscribed
                { "getNeedInStallApps2", c => _server.Apps.NeedInstallApps(c) },
                { "getAppStoreListByRes", c => _server.Apps.StoreList(c) },
                { "getAppType", c => _server.Apps.Types(c) },
                { "getAppPatchList2", c => _server.Apps.PatchList(c) },
                { "getAppSequenceList", c => _server.Apps.Sequence(c) },
                { "updateAppSequence", c => _server.Apps.UpdateSequence(c) },
                { "subscribeApp", c => _server.Apps.Subscribe(c) },
                { "unSubscribedApp", c => _server.Apps.Unsubscribe(c) },
                // IFileWebService: the work groups' shared files
                { "saveUploadFileInfo", SaveUploadFileInfo },
                { "queryMucShareFileList", QueryMucShareFileList },
                { "queryMucShareFileTotalAndQuota", QueryShareQuota },
                { "searchMucShareFileListByName", SearchMucShareFileList },
                { "fetchBackMucShareFile", c => RemoveShared(c.Arg("fileId"), c.Arg("mucJid")) },
                { "fetchBackP2PFile", c => RemoveShared(c.Arg("fileId"), null) },
                { "deleteFile1", c => RemoveShared(c.Arg("fileId"), null) },
                { "saveDownloadFileInfo1", c => Void },
                // IMUserService
                { "queryOrgId", c => c.Arg("orgId") == Data.OrgId ? new XElement("holder", Fields(Model, "orgId", Data.OrgId, "orgName", Data.OrgName)) : null },
                // ILogService
                { "sysErrorLog", c => { _server.Log("client error log: " + string.Join(" | ", c.Args.Values.Select(a => a.Value))); return Void; } },
                // IWeatherWService: the weather of the data file's cities
                { "queryWeather", QueryWeather },
                { "queryCityByParam", QueryCity },
                // IEmailInfoService: no mail server here, the invitation is only logged; the answer names the invitees without a mailbox
                { "sendClientDisByCn", SendClientDisByCn },
                // IMessageWService: message roaming, from the server's own chat log and room history
                { "msgRoaming4P2P", MsgRoaming4P2P },
                { "msgRoaming4Group", MsgRoaming4Group },
            };
        }

        private StubData Data { get { return _server.Data; } }
        private XmppServer Xmpp { get { return _server.Xmpp; } }

        /// <summary>Answers one SOAP request; returns the response envelope and whether it is a fault.</summary>
        public string Handle(string requestXml, out bool fault)
        {
            fault = false;
            XElement op;
            SoapCall call;
            try
            {
                var env = XElement.Parse(requestXml);
                var body = env.Element(Soap + "Body");
                op = body.Elements().First();
                call = new SoapCall { Operation = op.Name.LocalName, Namespace = op.Name.NamespaceName };
                foreach (var a in op.Elements()) call.Args[a.Name.LocalName] = a;
                var header = env.Element(Soap + "Header");
                if (header != null)
                {
                    var cn = header.Descendants().FirstOrDefault(e => e.Name.LocalName == "cn" || e.Name.LocalName == "user_id");
                    if (cn != null && !string.IsNullOrEmpty(cn.Value)) call.Caller = cn.Value;
                }
            }
            catch (Exception ex)
            {
                fault = true;
                return Fault("soap:Client", "bad request: " + ex.Message);
            }
            Func<SoapCall, object> handler;
            if (!_ops.TryGetValue(call.Operation, out handler))
            {
                fault = true;
                return Fault("soap:Client", "unknown operation " + call.Operation);
            }
            object result;
            try
            {
                result = handler(call);
            }
            catch (SoapFaultException ex)
            {
                fault = true;
                return Fault("soap:Server", ex.Message);
            }
            XNamespace ns = call.Namespace;
            var outEl = new XElement(ns + "out");
            if (result == Void) outEl = null;
            else if (result == null) outEl.Add(new XAttribute(Xsi + "nil", "true"));
            else if (result is string) outEl.Add((string)result);
            else if (result is IEnumerable<XElement>) outEl.Add(((IEnumerable<XElement>)result).ToArray());
            else outEl.Add(((XElement)result).Elements());
            var response = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName),
                new XElement(Soap + "Body", new XElement(ns + (call.Operation + "Response"), new XAttribute("xmlns", call.Namespace), outEl)));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + response.ToString(SaveOptions.DisableFormatting);
        }

        private static string Fault(string code, string message)
        {
            var f = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XElement(Soap + "Body", new XElement(Soap + "Fault", new XElement("faultcode", code), new XElement("faultstring", message))));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + f.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>An array item: element named after the type, its fields in the same namespace.</summary>
        private static XElement Item(string typeName, XNamespace ns, params string[] fields)
        {
            var e = new XElement(ns + typeName);
            e.Add(Fields(ns, fields));
            return e;
        }

        /// <summary>An item of a DTO's array field: named in the DTO's namespace, its fields in the item type's own.</summary>
        private static XElement ArrayItem(string typeName, XNamespace arrayNs, XNamespace fieldNs, params string[] fields)
        {
            return new XElement(arrayNs + typeName, Fields(fieldNs, fields));
        }

        /// <summary>name/value pairs as elements in one namespace; a null value is sent as xsi:nil.</summary>
        private static IEnumerable<XElement> Fields(XNamespace ns, params string[] fields)
        {
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                yield return fields[i + 1] == null
                    ? new XElement(ns + fields[i], new XAttribute(Xsi + "nil", "true"))
                    : new XElement(ns + fields[i], fields[i + 1]);
            }
        }

        private static string Now() { return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); }

        /// <summary>The time on the real server's clock (UTC+8, as the client reads the times the server gives), whatever this machine's zone.</summary>
        private static string ServerNow() { return DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); }

        private object SaveUploadFileInfo(SoapCall c)
        {
            XElement info;
            if (!c.Args.TryGetValue("fileInfo", out info)) return Void;
            var f = info.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            if (!f.ContainsKey("sendertime")) f["sendertime"] = ServerNow();
            AddShared(f);
            return Void;
        }

        /// <summary>A file sent into the room mucJid becomes one of its shared files (the room records it as it passes).</summary>
        public void RecordShared(string mucJid, string sender, string senderName, string fileId, string name, long size)
        {
            AddShared(new Dictionary<string, string> {
                { "fileid", fileId }, { "filepath", fileId }, { "name", name }, { "filesize", size.ToString(CultureInfo.InvariantCulture) },
                { "sender", sender }, { "senderName", senderName }, { "receiver", Jid.Bare(mucJid) }, { "sendertime", ServerNow() } });
        }

        /// <summary>One record per file and room: a second save of the same file (a forward the room also saw) replaces the first.</summary>
        private void AddShared(Dictionary<string, string> f)
        {
            string id, receiver;
            f.TryGetValue("fileid", out id);
            f.TryGetValue("receiver", out receiver);
            lock (_shared)
            {
                if (id != null && receiver != null)
                    _shared.RemoveAll(o => o.ContainsKey("fileid") && o["fileid"] == id && o.ContainsKey("receiver") && Jid.Bare(o["receiver"]) == Jid.Bare(receiver));
                _shared.Add(f);
            }
        }

        private List<Dictionary<string, string>> SharedOf(string mucJid)
        {
            lock (_shared) return _shared.Where(f => f.ContainsKey("receiver") && Jid.Bare(f["receiver"]) == Jid.Bare(mucJid)).ToList();
        }

        private static long SizeOf(Dictionary<string, string> f)
        {
            long size;
            string text;
            return f.TryGetValue("filesize", out text) && long.TryParse(text, out size) ? size : 0;
        }

        private object QueryMucShareFileList(SoapCall c)
        {
            IEnumerable<Dictionary<string, string>> files = SharedOf(c.Arg("mucJid") ?? "");
            string by = c.Arg("by");
            if (!string.IsNullOrEmpty(by))
                files = c.Arg("order") == "desc" ? files.OrderByDescending(f => f.ContainsKey(by) ? f[by] : "") : files.OrderBy(f => f.ContainsKey(by) ? f[by] : "");
            int first, max;
            int.TryParse(c.Arg("firstResult"), out first);
            if (!int.TryParse(c.Arg("maxResults"), out max) || max <= 0) max = int.MaxValue;
            XNamespace ns = FileDto;
            return files.Skip(first).Take(max).Select(f => new XElement(ns + "FileInfoDTO", f.Select(kv => new XElement(ns + kv.Key, kv.Value)))).ToArray();
        }

        /// <summary>
        /// searchMucShareFileListByName(mucJid, name, order, firstResult, maxResults): the shared files whose name holds the text,
        /// newest first for "desc"; maxResults is the row after the last one (the client asks for rows start to start + 20).
        /// </summary>
        private object SearchMucShareFileList(SoapCall c)
        {
            var text = c.Arg("name") ?? "";
            IEnumerable<Dictionary<string, string>> files = SharedOf(c.Arg("mucJid") ?? "")
                .Where(f => f.ContainsKey("name") && f["name"].IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            files = c.Arg("order") == "desc" ? files.OrderByDescending(f => f.ContainsKey("sendertime") ? f["sendertime"] : "") : files.OrderBy(f => f.ContainsKey("sendertime") ? f["sendertime"] : "");
            int first, max;
            int.TryParse(c.Arg("firstResult"), out first);
            if (!int.TryParse(c.Arg("maxResults"), out max) || max <= first) max = int.MaxValue;
            XNamespace ns = FileDto;
            return files.Skip(first).Take(max == int.MaxValue ? max : max - first).Select(f => new XElement(ns + "FileInfoDTO", f.Select(kv => new XElement(ns + kv.Key, kv.Value)))).ToArray();
        }

        private object QueryShareQuota(SoapCall c)
        {
            var files = SharedOf(c.Arg("mucJid") ?? "");
            XNamespace ns = FileDto;
            return new XElement("holder", new XElement(ns + "fileQuota", Fields(ns, "totalquota", ShareQuotaBytes.ToString(CultureInfo.InvariantCulture),
                "used", files.Sum(f => SizeOf(f)).ToString(CultureInfo.InvariantCulture))), new XElement(ns + "quota", files.Count));
        }

        private object RemoveShared(string fileId, string mucJid)
        {
            lock (_shared) _shared.RemoveAll(f => f.ContainsKey("fileid") && f["fileid"] == fileId && (mucJid == null || f.ContainsKey("receiver") && Jid.Bare(f["receiver"]) == Jid.Bare(mucJid)));
            return Void;
        }

        private object QueryConfigVersion(SoapCall c)
        {
            var types = (c.Arg("configType") ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToList();
            var known = types.Count == 0 ? Data.ConfigVersions.Keys.ToList() : types.Where(t => Data.ConfigVersions.ContainsKey(t)).ToList();
            return known.Select(t => Item("ConfigVersionDTO", Model, "version", Data.ConfigVersions[t], "versionType", t)).ToArray();
        }

        private XElement[] RootDepts()
        {
            var root = Data.Root;
            var rootUsers = string.Join(",", root.Users.Select(u => u.Id));
            return new[] { Item("RootDeptDTO", Model, "deptProperty", "", "deptid", Data.OrgId, "deptname", Data.OrgName,
                "messageserverdns", Data.Domain, "messageserverip", Data.Host, "rootUsers", rootUsers) };
        }

        private object QueryOrgServerInfo(SoapCall c)
        {
            if (c.Arg("orgId") != Data.OrgId) return new XElement[0];
            return Data.ServerTypes.Select(t => Item("ServerInfoDTO", Model,
                "port", Data.PortOf(t, _server.HttpPort, _server.XmppPort).ToString(CultureInfo.InvariantCulture),
                "protocol", t == "XMPP" ? "xmpp" : "http", "serPassword", "", "serUserName", "",
                "serverDomain", Data.Domain, "serverIp", Data.Host, "serverName", t, "serverType", t)).ToArray();
        }

        private XElement[] SysProperties()
        {
            // a value may name this server's own address: {host} and {httpPort}
            return Data.Properties.Select(p => Item("SysProperty", SysPro, "propertyName", p.Key, "propertyValue",
                p.Value.Replace("{host}", Data.Host).Replace("{httpPort}", _server.HttpPort.ToString(CultureInfo.InvariantCulture)))).ToArray();
        }

        private object QuerySubDepartment(SoapCall c)
        {
            StubDept dept;
            if (!Data.Depts.TryGetValue(c.Arg("deptId") ?? "", out dept)) return new XElement[0];
            // a department's answer lists the department itself first (the client leaves it out by its id and, seeing an
            // answer, opens the branch, also for a department without sub-departments); the organisation's lists its top ones
            var list = dept == Data.Root ? dept.Children : new[] { dept }.Concat(dept.Children);
            return list.Select(d => Item("DepartmentDTO", Model, "companyId", Data.OrgId,
                "countUser", CountUsers(d).ToString(CultureInfo.InvariantCulture), "deptDisplay", d.Name, "deptId", d.Id)).ToArray();
        }

        private static int CountUsers(StubDept d) { return d.Users.Count + d.Children.Sum(CountUsers); }

        private object UsersOfDept(string deptId)
        {
            StubDept dept;
            if (!Data.Depts.TryGetValue(deptId ?? "", out dept)) return new XElement[0];
            return dept.Users.Select(u => new XElement(XName.Get("UserInfoDTO", Model), UserFields(u).Elements())).ToArray();
        }

        /// <summary>A UserInfoDTO's fields, wrapped in a holder element whose children are used.</summary>
        private XElement UserFields(StubUser u)
        {
            XNamespace ns = Model;
            var holder = new XElement("holder", Fields(ns, "chatAble", "1", "companyId", Data.OrgId, "deptname", u.DeptName,
                "domain", Data.Domain, "duty", u.Duty, "edittime", Now()));
            holder.Add(new XElement(ns + "ee", u.Expansion.Select(kv => Item("EmployeeExpansionDTO", Model, "cn", u.Id, "expansionAttr", kv.Value, "property", kv.Key))));
            holder.Add(Fields(ns, "email", u.Email, "email2", "", "email3", "", "enable", u.Enable, "fax", "", "idcard", "",
                "jid", Data.JidOf(u), "ldeptId", u.DeptId, "mobile", u.Mobile, "mobile2", "", "name", u.Name, "namepy", u.Name.ToLowerInvariant(),
                "sex", u.Sex == "0" ? "男" : "女", "tel", u.Tel, "tel2", ""));
            return holder;
        }

        private object AllUserByIds(SoapCall c)
        {
            var ids = (c.Arg("userIds") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return ids.Select(id => Data.FindUser(id.Trim())).Where(u => u != null)
                .Select(u => new XElement(XName.Get("UserInfoDTO", Model), UserFields(u).Elements())).ToArray();
        }

        private object UpdateExpansionAttr(SoapCall c)
        {
            var u = Data.FindUser(c.Arg("cn"));
            if (u == null) return "false";
            lock (u) u.Expansion[c.Arg("property") ?? ""] = c.Arg("expansionAttr") ?? "";
            return "true";
        }

        /// <summary>queryWeather(city): one CityWeather for each city of the comma-separated list that the data file knows.</summary>
        private object QueryWeather(SoapCall c)
        {
            XNamespace ns = WeatherEntity;
            var today = DateTime.Now;
            return (c.Arg("city") ?? "").Split(',').Select(n => n.Trim())
                .Select(n => Data.Weather.FirstOrDefault(w => (string)w.Attribute("city") == n)).Where(w => w != null)
                .Select((w, i) => Item("CityWeather", ns, "air", (string)w.Attribute("air"), "citycn", (string)w.Attribute("city"),
                    "createTime", today.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                    "future_Temperature", (string)w.Attribute("futureTemperature"), "future_weather", (string)w.Attribute("futureWeather"),
                    "id", (string)w.Attribute("id"), "temperature", (string)w.Attribute("temperature"), "weather", (string)w.Attribute("weather"),
                    "week", "星期" + "日一二三四五六"[(int)today.DayOfWeek], "wind", (string)w.Attribute("wind"))).ToArray();
        }

        /// <summary>queryCityByParam(param): the cities whose name or pinyin starts with the text typed.</summary>
        private object QueryCity(SoapCall c)
        {
            var p = (c.Arg("param") ?? "").Trim().ToLowerInvariant();
            if (p.Length == 0) return new XElement[0];
            return Data.Weather.Where(w => ((string)w.Attribute("city") ?? "").StartsWith(p, StringComparison.Ordinal)
                    || ((string)w.Attribute("pinyin") ?? "").StartsWith(p, StringComparison.Ordinal))
                .Select(w => Item("CityInfo", WeatherEntity, "cityname", (string)w.Attribute("city"))).ToArray();
        }

        /// <summary>sendClientDisByCn(cn, cns): logs one invitation mail per invitee; an empty answer means all were sent.</summary>
        private object SendClientDisByCn(SoapCall c)
        {
            XElement list;
            var cns = c.Args.TryGetValue("cns", out list) ? list.Elements().Select(e => e.Value).ToList() : new List<string>();
            var failed = new List<string>();
            foreach (var cn in cns)
            {
                var u = Data.FindUser(cn);
                if (u == null || string.IsNullOrEmpty(u.Email)) { failed.Add(cn); continue; }
                _server.Log("mail invitation from " + c.Arg("cn") + " to " + u.Email);
            }
            return failed.Count == 0 ? "" : "no mailbox: " + string.Join(",", failed);
        }

        private object QueryGroupNotice(SoapCall c)
        {
            var room = Xmpp.Muc.Find(c.Arg("groupID"));
            if (room == null) return new XElement[0];
            lock (room)
                return room.Notices.Select(n => Item("GroupNoticeDTO", Model, "content", n.Content, "createPerson", n.Person,
                    "createTime", n.Time.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), "groupId", room.Jid, "groupName", room.Name,
                    "name", n.Person, "noticeGuid", n.Guid, "title", n.Title)).ToArray();
        }

        private object DeleteGroupNotice(SoapCall c)
        {
            var room = Xmpp.Muc.Find(c.Arg("groupJID"));
            if (room == null) return "false";
            lock (room) return room.Notices.RemoveAll(n => n.Guid == c.Arg("noticeGuid")) > 0 ? "success" : "false";
        }

        /// <summary>
        /// updateGroupNotice(noticeGuid, groupID, groupName, content, addPerson) and updateGroupNoticeAndSendMSG(..., name, title, appID):
        /// adds the notice or replaces the one with that guid; the second also sends the room's occupants the notice as a
        /// group message from the author ({"AppId":"group_notice","Title":..,"Body":..}), kept in the room's history.
        /// </summary>
        private object SaveGroupNotice(SoapCall c, bool send)
        {
            var room = Xmpp.Muc.Find(c.Arg("groupID"));
            if (room == null) return "false";
            var guid = c.Arg("noticeGuid") ?? Guid.NewGuid().ToString();
            var author = Data.FindUser(c.Arg("addPerson"));
            var person = author == null ? c.Arg("addPerson") ?? "" : Data.JidOf(author).ToLowerInvariant();
            var title = c.Arg("title") ?? "";
            var content = c.Arg("content") ?? "";
            List<MucOccupant> occupants;
            lock (room)
            {
                room.Notices.RemoveAll(n => n.Guid == guid);
                room.Notices.Insert(0, new MucNotice { Guid = guid, Title = title, Content = content, Person = person, Time = DateTime.Now });
                occupants = room.Occupants.Values.ToList();
            }
            if (!send) return "success";
            var json = new System.Web.Script.Serialization.JavaScriptSerializer();
            XNamespace client = "jabber:client";
            var msg = new XElement(client + "message", new XAttribute("id", XmppServer.NewId()), new XAttribute("from", room.Jid + "/" + person),
                new XAttribute("type", "groupchat"), new XElement(client + "body", "{\"AppId\":\"group_notice\",\"Title\":" + json.Serialize(title) + ",\"Body\":" + json.Serialize(content) + "}"));
            Xmpp.StampSendTime(msg);
            lock (room) room.History.Add(new KeyValuePair<DateTime, XElement>(DateTime.UtcNow, new XElement(msg)));
            foreach (var o in occupants)
            {
                var copy = new XElement(msg);
                copy.SetAttributeValue("to", o.FullJid);
                Xmpp.Deliver(o.FullJid, copy);
            }
            return "success";
        }

        /// <summary>Update check: the patches of the data file whose file exists and whose version is newer.</summary>
        private object CheckVersion(SoapCall c)
        {
            var current = c.Arg("currentVersion") ?? "0";
            return Data.AvailablePatches()
                .Where(p => CompareVersion(p.Version + "." + p.Patch, current) > 0)
                .Select(p => Item("UpgradeProgram", ProgramEntity, "appID", c.Arg("appID") ?? Data.AppId,
                    "description", p.Description, "fileName", p.File,
                    "patch", p.Patch, "status", "1",
                    "version", p.Version)).ToArray();
        }

        public static int CompareVersion(string a, string b)
        {
            var x = a.Split('.');
            var y = b.Split('.');
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                long p = 0, q = 0;
                if (i < x.Length) long.TryParse(x[i], out p);
                if (i < y.Length) long.TryParse(y[i], out q);
                if (p != q) return p.CompareTo(q);
            }
            return 0;
        }

        private XElement MucFields(MucRoom r)
        {
            XNamespace ns = MucModel;
            XNamespace ext = GroupEntity;
            lock (r)
            {
                // adminType as the client reads it (UCGroupCard): "10" the owner, "20" an admin
                var admins = r.Members.Where(m => m.Value == "owner" || m.Value == "admin")
                    .Select(m => Item("MucAdminDTO", MucModel, "adminJid", m.Key, "adminType", m.Value == "owner" ? "10" : "20"));
                var expansion = new List<XElement>();
                if (!string.IsNullOrEmpty(r.Image))
                    expansion.Add(ArrayItem("OfMucRoomExpansion", MucModel, GroupEntity, "expansion", r.Image, "id", r.RoomId.ToString(CultureInfo.InvariantCulture), "name", r.Node, "type", "IMAGE"));
                expansion.Add(ArrayItem("OfMucRoomExpansion", MucModel, GroupEntity, "expansion", r.MaxUsers.ToString(CultureInfo.InvariantCulture), "id", r.RoomId.ToString(CultureInfo.InvariantCulture), "name", r.Node, "type", "MEMBERLIMIT"));
                lock (_expansion)
                {
                    Dictionary<string, string> kept;
                    if (_expansion.TryGetValue(r.Jid, out kept))
                        expansion.AddRange(kept.Select(kv => ArrayItem("OfMucRoomExpansion", MucModel, GroupEntity, "expansion", kv.Value, "id", r.RoomId.ToString(CultureInfo.InvariantCulture), "name", r.Node, "type", kv.Key)));
                }
                var holder = new XElement("holder", new XElement(ns + "administrator", admins));
                holder.Add(Fields(ns, "chatAble", "true",
                    "creationdate", r.Created.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), "description", r.Description,
                    "membership", r.Members.Count.ToString(CultureInfo.InvariantCulture)));
                holder.Add(new XElement(ns + "mucexpansion", expansion));
                holder.Add(Fields(ns, "name", r.Node, "naturalname", r.Name, "orgid", Data.OrgId, "roomid", r.RoomId.ToString(CultureInfo.InvariantCulture)));
                return holder;
            }
        }

        /// <summary>queryMemberOptByMUCJID(mucJID, memberJID): the member's own settings in the room (OfMemberExpansion type/expansion).</summary>
        private object QueryMemberOpt(SoapCall c)
        {
            var room = Xmpp.Muc.Find(c.Arg("mucJID"));
            if (room == null) return new XElement[0];
            var member = Jid.Bare(c.Arg("memberJID") ?? "");
            lock (room)
            {
                Dictionary<string, string> opts;
                if (!room.MemberOptions.TryGetValue(member, out opts)) return new XElement[0];
                return opts.Select(o => Item("OfMemberExpansion", GroupEntity, "expansion", o.Value, "type", o.Key)).ToArray();
            }
        }

        /// <summary>updateMemberOptByMUCJID(med): med names the room (name) and the member (cn); each entry of its meList (type, expansion) is kept.</summary>
        private object UpdateMemberOpt(SoapCall c)
        {
            XElement med;
            if (!c.Args.TryGetValue("med", out med)) return "false";
            Func<string, string> field = n => med.Elements().Where(x => x.Name.LocalName == n).Select(x => x.Value).FirstOrDefault();
            var room = Xmpp.Muc.Find(field("name"));
            var member = field("cn");
            if (room == null || string.IsNullOrEmpty(member)) return "false";
            var entries = med.Elements().Where(x => x.Name.LocalName == "meList").SelectMany(x => x.Elements())
                .Select(x => x.Elements().ToDictionary(y => y.Name.LocalName, y => y.Value)).Where(x => x.ContainsKey("type"));
            lock (room)
            {
                Dictionary<string, string> opts;
                if (!room.MemberOptions.TryGetValue(Jid.Bare(member), out opts)) room.MemberOptions[Jid.Bare(member)] = opts = new Dictionary<string, string>();
                foreach (var e in entries)
                {
                    string value;
                    e.TryGetValue("expansion", out value);
                    opts[e["type"]] = value ?? "";
                }
            }
            return "true";
        }

        private object UpdateMucInfo(SoapCall c)
        {
            XElement muc;
            if (!c.Args.TryGetValue("muc", out muc)) return "false";
            var f = muc.Elements().ToDictionary(x => x.Name.LocalName, x => x.Value);
            string name;
            f.TryGetValue("name", out name);
            var room = Xmpp.Muc.Find(name);
            if (room == null) return "false";
            string newName;
            lock (room)
            {
                string v;
                if (f.TryGetValue("description", out v)) room.Description = v;
            }
            if (f.TryGetValue("naturalname", out newName) && newName != "") Xmpp.Muc.Rename(room, newName);
            // the room's other settings (join method, ...) come as extension entries; the picture and member limit have their own fields
            var entries = muc.Elements().Where(x => x.Name.LocalName == "mucexpansion").SelectMany(x => x.Elements())
                .Select(x => x.Elements().ToDictionary(y => y.Name.LocalName, y => y.Value)).Where(x => x.ContainsKey("type"));
            lock (_expansion)
                foreach (var e in entries)
                {
                    string value;
                    e.TryGetValue("expansion", out value);
                    if (e["type"] == "IMAGE") { if (!string.IsNullOrEmpty(value)) lock (room) room.Image = value; continue; }
                    if (e["type"] == "MEMBERLIMIT") continue;
                    Dictionary<string, string> kept;
                    if (!_expansion.TryGetValue(room.Jid, out kept)) _expansion[room.Jid] = kept = new Dictionary<string, string>();
                    kept[e["type"]] = value ?? "";
                }
            return "true";
        }

        private object UpdateMucImg(SoapCall c)
        {
            var room = Xmpp.Muc.Find(c.Arg("name"));
            if (room == null) return "false";
            lock (room) room.Image = c.Arg("expansion");
            return "true";
        }
    }
}
