using System;
using com.vision.smack.packet;

namespace com.vision.smack.time
{
    /// <summary>查询服务器时间：&lt;query xmlns='jabber:iq:time'/&gt;</summary>
    public class JabberIqTimeRequest : IQ
    {
        public JabberIqTimeRequest(string p_from, string p_to)
            : base(Guid.NewGuid().ToString(), p_from, p_to, TYPE_GET)
        {
        }

        public override string getChildElementXML()
        {
            return "<query xmlns='jabber:iq:time'/>";
        }
    }

    /// <summary>服务器时间应答（utc 已换成本地时间）。</summary>
    public class JabberIqTimeResponse : IQ
    {
        public JabberIqTimeResponse(string p_id, string p_from, string p_to, string p_type, DateTime p_utc, string p_tz, string p_display)
            : base(p_id, p_from, p_to, p_type)
        {
            UTC = p_utc;
        }

        public DateTime UTC { get; set; }
    }
}
