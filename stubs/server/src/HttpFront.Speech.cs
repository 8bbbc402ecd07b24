// Stand-in for the gateway's speech rights in a parent (virtual) group: which members of its child groups may speak
// there (groupRelation authSpeech / revokeSpeech), answered to the member lists and chat windows that ask
// (queryGroupSpeechMembers: authMemberJids; queryChildMemberSpeechAuth: authGroupJids).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        /// <summary>parent group bare JID → member bare JID → the child group it speaks for (JID, name)</summary>
        private readonly Dictionary<string, Dictionary<string, KeyValuePair<string, string>>> _speech = new Dictionary<string, Dictionary<string, KeyValuePair<string, string>>>();

        /// <summary>Applies authSpeech/revokeSpeech; returns the speech fields of the answer for the parent group and the member asked about.</summary>
        private Dictionary<string, object> SpeechRights(string op, NameValueCollection form)
        {
            var parent = Jid.Bare(form["parentGroupJid"] ?? form["groupJid"] ?? "");
            lock (_speech)
            {
                Dictionary<string, KeyValuePair<string, string>> rights;
                if (!_speech.TryGetValue(parent, out rights)) _speech[parent] = rights = new Dictionary<string, KeyValuePair<string, string>>();
                var child = Jid.Bare(form["childGroupJid"] ?? "");
                if (op == "authspeech")
                {
                    List<Dictionary<string, object>> members;
                    try { members = _json.Deserialize<List<Dictionary<string, object>>>(form["childMembers"] ?? ""); }
                    catch (Exception) { members = null; }
                    foreach (var m in (members ?? new List<Dictionary<string, object>>()).Where(m => m.ContainsKey("childMemberJid")))
                        rights[Jid.Bare(Convert.ToString(m["childMemberJid"]))] = new KeyValuePair<string, string>(child, form["childGroupName"] ?? child);
                }
                else if (op == "revokespeech")
                {
                    foreach (var m in (form["childMemberJids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        rights.Remove(Jid.Bare(m.Trim()));
                }
                var asked = Jid.Bare(form["childMemberJid"] ?? "");
                return Obj("authMemberJids", rights.Keys.ToList(),
                    "authGroupJids", rights.Where(r => r.Key == asked).Select(r => (object)Obj("childGroupJid", r.Value.Key, "childGroupName", r.Value.Value)).ToList());
            }
        }
    }
}
