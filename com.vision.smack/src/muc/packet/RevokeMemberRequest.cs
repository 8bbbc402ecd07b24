using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    /// <summary>
    /// 撤销群成员：muc#admin 中把成员的 affiliation 设为 none。
    /// </summary>
    public class RevokeMemberRequest : IQ
    {
        private readonly IList<Item> _itemList = new List<Item>();

        public RevokeMemberRequest(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, "set")
        {
        }

        public void addItem(Item p_item)
        {
            _itemList.Add(p_item);
        }

        public override String getChildElementXML()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<query xmlns='http://jabber.org/protocol/muc#admin'>");
            foreach (Item item in _itemList)
            {
                buf.Append("<item affiliation='none' jid='" + SecurityElement.Escape(item.jid) + "'/>");
            }
            buf.Append("</query>");
            return buf.ToString();
        }

        public class Item
        {
            public Item(String p_jid)
            {
                jid = p_jid;
            }

            public String jid { get; set; }
        }
    }
}
