// Stands in for the missing library Sharp.Xmpp: the JID the server bound for the session.
namespace Sharp.Xmpp
{
    public class Jid
    {
        public Jid(string jid)
        {
            string rest = jid ?? string.Empty;
            int slash = rest.IndexOf('/');
            if (slash >= 0)
            {
                Resource = rest.Substring(slash + 1);
                rest = rest.Substring(0, slash);
            }
            int at = rest.IndexOf('@');
            if (at >= 0)
            {
                Node = rest.Substring(0, at);
                rest = rest.Substring(at + 1);
            }
            Domain = rest;
        }

        public string Node { get; private set; }
        public string Domain { get; private set; }
        public string Resource { get; private set; }

        public override string ToString()
        {
            string s = string.IsNullOrEmpty(Node) ? Domain : Node + "@" + Domain;
            return string.IsNullOrEmpty(Resource) ? s : s + "/" + Resource;
        }
    }
}
