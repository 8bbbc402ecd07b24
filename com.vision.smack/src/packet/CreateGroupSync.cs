using System;
using System.Linq;
using System.Xml.Linq;

namespace com.vision.smack.packet
{
    /// <summary>
    /// 建群同步消息：别的终端建了群（&lt;msgSynchronization/&gt; + &lt;information createMucJID=".."/&gt;，
    /// 或 ralderia type=4011 ctype=3），本端据 GroupID 加入该群。
    /// </summary>
    public class CreateGroupSync : XmppMessage
    {
        public CreateGroupSync(String p_id, String p_from, String p_to, String p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        /// <summary>从 ralderia 4011 消息原文中取群 JID（createMucJID 或 groupjid 属性）。</summary>
        public CreateGroupSync(String p_id, String p_from, String p_to, String p_type, string p_message, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            Connection = connection;
            XElement root = XElement.Parse(p_message);
            XAttribute attr = root.Descendants().Attributes()
                .FirstOrDefault(a => a.Name.LocalName == "createMucJID" || a.Name.LocalName == "groupjid");
            if (attr != null)
            {
                GroupID = attr.Value;
            }
        }

        public XMPPConnection Connection { get; set; }

        /// <summary>群 JID</summary>
        public string GroupID { get; set; }

        public XmppMessage.Body Body
        {
            get { return body; }
            set { body = value; }
        }
    }
}
