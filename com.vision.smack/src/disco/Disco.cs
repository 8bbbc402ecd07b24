using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using com.vision.smack.filter;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.disco
{
    /// <summary>服务发现请求：&lt;query xmlns='http://jabber.org/protocol/disco#info'/&gt;</summary>
    public class DiscoInfoRequest : IQ
    {
        public DiscoInfoRequest(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, TYPE_GET)
        {
        }

        public override string getChildElementXML()
        {
            return "<query xmlns='http://jabber.org/protocol/disco#info'/>";
        }
    }

    /// <summary>服务发现应答：标识、特性和扩展表单字段。</summary>
    public class DiscoInfoResponse : IQ
    {
        public DiscoInfoResponse(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {
            FeatureList = new List<string>();
            XList = new List<X>();
        }

        public Identity Identity1 { get; set; }

        public IList<string> FeatureList { get; set; }

        public IList<X> XList { get; set; }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<query xmlns='http://jabber.org/protocol/disco#info'>");
            if (Identity1 != null)
            {
                sb.Append("<identity category='" + SecurityElement.Escape(Identity1.Category) + "' name='" + SecurityElement.Escape(Identity1.Name)
                          + "' type='" + SecurityElement.Escape(Identity1.Type) + "'/>");
            }
            foreach (string feature in FeatureList)
            {
                sb.Append("<feature var='" + SecurityElement.Escape(feature) + "'/>");
            }
            if (XList != null && XList.Count > 0)
            {
                sb.Append("<x xmlns='jabber:x:data' type='result'>");
                foreach (X x in XList)
                {
                    sb.Append("<field var='" + SecurityElement.Escape(x.Key) + "'><value>" + SecurityElement.Escape(x.Value) + "</value></field>");
                }
                sb.Append("</x>");
            }
            sb.Append("</query>");
            return sb.ToString();
        }

        public class Identity
        {
            public Identity(string p_category, string p_name, string p_type)
            {
                Category = p_category;
                Name = p_name;
                Type = p_type;
            }

            public string Category { get; set; }

            public string Name { get; set; }

            public string Type { get; set; }
        }

        public class X
        {
            public X(string p_key, string p_value)
            {
                Key = p_key;
                Value = p_value;
            }

            public string Key { get; set; }

            public string Value { get; set; }
        }
    }

    public class DiscoItem
    {
        public DiscoItem(string p_jid, string p_name)
        {
            Jid = p_jid;
            Name = p_name;
        }

        public string Jid { get; set; }

        public string Name { get; set; }
    }

    /// <summary>服务发现条目应答：&lt;query xmlns='http://jabber.org/protocol/disco#items'&gt;</summary>
    public class DiscoItemResponse : IQ
    {
        private readonly List<DiscoItem> _items = new List<DiscoItem>();

        public DiscoItemResponse(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        public void add(DiscoItem p_item)
        {
            _items.Add(p_item);
        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder("<query xmlns='http://jabber.org/protocol/disco#items'>");
            foreach (DiscoItem item in _items)
            {
                sb.Append("<item jid='" + SecurityElement.Escape(item.Jid) + "' name='" + SecurityElement.Escape(item.Name) + "'/>");
            }
            sb.Append("</query>");
            return sb.ToString();
        }
    }

    /// <summary>
    /// 服务发现：查询一个实体（如群）的信息，并应答别人对本客户端的查询。
    /// </summary>
    public class DiscoManager : Manager
    {
        public DiscoManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }

        /// <summary>查询实体信息，最多等 5 秒；失败返回 null。</summary>
        public DiscoInfoResponse getDiscoInfo(string p_jid)
        {
            DiscoInfoRequest request = new DiscoInfoRequest(Guid.NewGuid().ToString(), Connection.Jid.ToString(), p_jid);
            PacketCollector collector = new PacketCollector(Connection, new PacketIDFilter(request.id), 5000);
            Connection.send(request.toXML());
            Packet packet = collector.nextResult();
            collector.cancel();
            return packet as DiscoInfoResponse != null && IQ.TYPE_RESULT.Equals(packet.type) ? (DiscoInfoResponse)packet : null;
        }

        /// <summary>对本客户端的 disco#info 查询回答客户端身份。</summary>
        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                if (p_packet is DiscoInfoRequest && IQ.TYPE_GET.Equals(p_packet.type))
                {
                    DiscoInfoResponse response = new DiscoInfoResponse(p_packet.id, Connection.Jid.ToString(), p_packet.from, IQ.TYPE_RESULT);
                    response.Identity1 = new DiscoInfoResponse.Identity("client", "pc", "pc");
                    response.FeatureList.Add("http://jabber.org/protocol/disco#info");
                    response.FeatureList.Add("urn:xmpp:ping");
                    response.FeatureList.Add("urn:xmpp:receipts");
                    Connection.send(response.toXML());
                }
            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.from + "DiscoManager-ProccessPacket", ex);
            }
        }
    }
}
