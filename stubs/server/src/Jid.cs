// Stand-in XMPP server: JID helpers (node@domain/resource).
namespace IMPP.StubServer
{
    public static class Jid
    {
        public static string Bare(string jid)
        {
            if (jid == null) return null;
            var slash = jid.IndexOf('/');
            return (slash < 0 ? jid : jid.Substring(0, slash)).ToLowerInvariant();
        }

        public static string Resource(string jid)
        {
            if (jid == null) return null;
            var slash = jid.IndexOf('/');
            return slash < 0 ? null : jid.Substring(slash + 1);
        }

        public static string Node(string jid)
        {
            var bare = Bare(jid);
            if (bare == null) return null;
            var at = bare.IndexOf('@');
            return at < 0 ? null : bare.Substring(0, at);
        }

        public static string Domain(string jid)
        {
            var bare = Bare(jid);
            if (bare == null) return null;
            var at = bare.IndexOf('@');
            return at < 0 ? bare : bare.Substring(at + 1);
        }
    }
}
