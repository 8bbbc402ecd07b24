/*
 * Carries a bytestreams set IQ listing candidate proxies for one session id. FileRecv checks its
 * sid against the request's, tries StreamHostItemList in order, and answers with StreamHostUsed
 * naming the item that connected.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.filetransfer
{
    public class StreamHost : IQ
    {
        private string _sid;

        public StreamHost(string p_id, string p_from, string p_to, string p_sid) :
        base(p_id, p_from, p_to, "set")
        {
            _sid = p_sid;

            // Starts empty, so the serializer and FileRecv loop over zero items rather than a null
            // list unless the setter later replaces it.
            StreamHostItemList = new List<StreamHostItem>();
        }

        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        public IList<StreamHostItem> StreamHostItemList { get; set; }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<query xmlns='http://jabber.org/protocol/bytestreams' sid='" + SecurityElement.Escape(_sid) + "'>");

            foreach (StreamHostItem _item in StreamHostItemList)
            {
                // Host, jid and port are all text and each is escaped. Port is not checked as a
                // number here.
                sb.Append("<streamhost host='" + SecurityElement.Escape(_item.Host) + "' jid='" + SecurityElement.Escape(_item.ProxyJid) + "' port='" + SecurityElement.Escape(_item.Port) + "'/>");
            }

            sb.Append("</query>");

            return sb.ToString();
        }

        public class StreamHostItem
        {
            public string Host { get; set; }

            public string ProxyJid { get; set; }

            public string Port { get; set; }

            public StreamHostItem(string p_host,string p_proxyJid,string p_port)
            {
                Host = p_host;

                ProxyJid = p_proxyJid;

                Port = p_port;
            }
        }
    }
}
