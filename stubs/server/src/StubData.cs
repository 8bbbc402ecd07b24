// Stand-in for the organisation directory of the client's servers: reads the one plain data file
// (organisation, departments, users with passwords, groups, server settings) at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IMPP.StubServer
{
    public class StubDept
    {
        public string Id, Name;
        public List<StubDept> Children = new List<StubDept>();
        public List<StubUser> Users = new List<StubUser>();
    }

    public class StubUser
    {
        public string Id, Name, Password, Sex, Duty, Tel, Mobile, Email, DeptId, DeptName;
        /// <summary>the account's enable attribute: "2" may change its own password from the client's menu</summary>
        public string Enable = "1";
        public Dictionary<string, string> Expansion = new Dictionary<string, string>();
    }

    public class StubPatch
    {
        public string Version, Patch, File, Description;
    }

    public class StubData
    {
        public string Host = "127.0.0.1";
        public string Domain = "im.local";
        public string OrgId, OrgName, AppId;
        public bool MultiOrg;
        public string PatchFolder;
        public List<string> ServerTypes = new List<string>();
        public List<KeyValuePair<string, string>> Properties = new List<KeyValuePair<string, string>>();
        public Dictionary<string, string> ConfigVersions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<string> SensitiveWords = new List<string>();
        /// <summary>the PC client's functions every user is granted (id, value or null)</summary>
        public List<KeyValuePair<string, string>> Functions = new List<KeyValuePair<string, string>>();
        public StubDept Root;
        public Dictionary<string, StubDept> Depts = new Dictionary<string, StubDept>();
        public Dictionary<string, StubUser> Users = new Dictionary<string, StubUser>(StringComparer.OrdinalIgnoreCase);
        public List<XElement> Groups = new List<XElement>();
        /// <summary>the interconnection relationships with other organisations, each naming its members</summary>
        public List<XElement> Relationships = new List<XElement>();
        public List<StubPatch> Patches = new List<StubPatch>();
        /// <summary>the cities with their weather (IWeatherWService)</summary>
        public List<XElement> Weather = new List<XElement>();
        /// <summary>the customer service: consultation groups, their questions and agents</summary>
        public XElement Service = new XElement("service");
        /// <summary>the desktop assistant's floating-ball buttons</summary>
        public List<XElement> BallButtons = new List<XElement>();

        public string ConferenceDomain { get { return "conference." + Domain; } }

        public static StubData Load(string path)
        {
            var doc = XDocument.Load(path);
            var d = new StubData();
            var settings = doc.Root.Element("settings");
            d.Host = (string)settings.Attribute("host") ?? "127.0.0.1";
            d.Domain = (string)settings.Attribute("domain") ?? "im.local";
            d.MultiOrg = (string)settings.Attribute("multiOrg") == "true";
            d.AppId = (string)settings.Attribute("appId");
            var folder = (string)settings.Attribute("patchFolder") ?? "patches";
            d.PatchFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), folder);
            foreach (var s in settings.Elements("server")) d.ServerTypes.Add((string)s.Attribute("type"));
            foreach (var p in settings.Elements("property"))
                d.Properties.Add(new KeyValuePair<string, string>((string)p.Attribute("name"), (string)p.Attribute("value")));
            foreach (var c in settings.Elements("config")) d.ConfigVersions[(string)c.Attribute("type")] = (string)c.Attribute("version");
            foreach (var w in settings.Elements("sensitive")) d.SensitiveWords.Add((string)w.Attribute("word"));
            foreach (var f in settings.Elements("function"))
                d.Functions.Add(new KeyValuePair<string, string>((string)f.Attribute("id"), (string)f.Attribute("value")));
            var org = doc.Root.Element("org");
            d.OrgId = (string)org.Attribute("id");
            d.OrgName = (string)org.Attribute("name");
            d.Root = d.ReadDept(org);
            d.Groups.AddRange(doc.Root.Elements("group"));
            d.Relationships.AddRange(doc.Root.Elements("relationship"));
            d.Weather.AddRange(doc.Root.Elements("weather"));
            d.Service = doc.Root.Element("service") ?? d.Service;
            d.BallButtons.AddRange(doc.Root.Elements("ballButton"));
            foreach (var p in doc.Root.Elements("patch"))
                d.Patches.Add(new StubPatch { Version = (string)p.Attribute("version"), Patch = (string)p.Attribute("patch"), File = (string)p.Attribute("file"), Description = (string)p.Attribute("description") });
            return d;
        }

        private StubDept ReadDept(XElement e)
        {
            var dept = new StubDept { Id = (string)e.Attribute("id"), Name = (string)e.Attribute("name") };
            Depts[dept.Id] = dept;
            foreach (var u in e.Elements("user"))
            {
                var user = new StubUser
                {
                    Id = (string)u.Attribute("id"), Name = (string)u.Attribute("name"), Password = (string)u.Attribute("password"),
                    Sex = (string)u.Attribute("sex") ?? "0", Duty = (string)u.Attribute("duty") ?? "", Tel = (string)u.Attribute("tel") ?? "",
                    Mobile = (string)u.Attribute("mobile") ?? "", Email = (string)u.Attribute("email") ?? "", DeptId = dept.Id, DeptName = dept.Name,
                    Enable = (string)u.Attribute("enable") ?? "1"
                };
                // a user's expansion attributes (e.g. ExistFirendByPhoneNumber 1: adding him as a contact needs his consent)
                foreach (var x in u.Elements("expansion")) user.Expansion[(string)x.Attribute("property")] = (string)x.Attribute("value") ?? "";
                dept.Users.Add(user);
                Users[user.Id] = user;
            }
            foreach (var c in e.Elements("dept")) dept.Children.Add(ReadDept(c));
            return dept;
        }

        /// <summary>The user named by an id, a bare or full JID, or null.</summary>
        public StubUser FindUser(string idOrJid)
        {
            if (string.IsNullOrEmpty(idOrJid)) return null;
            var node = idOrJid;
            var at = node.IndexOf('@');
            if (at >= 0) node = node.Substring(0, at);
            StubUser u;
            return Users.TryGetValue(node, out u) ? u : null;
        }

        public string JidOf(StubUser u) { return u.Id + "@" + Domain; }

        /// <summary>Port of a server role: the XMPP role is on the XMPP port, every other role on the HTTP port.</summary>
        public int PortOf(string serverType, int httpPort, int xmppPort)
        {
            return serverType == "XMPP" ? xmppPort : httpPort;
        }

        public IEnumerable<StubPatch> AvailablePatches()
        {
            return Patches.Where(p => File.Exists(Path.Combine(PatchFolder, p.File)));
        }
    }
}
