/*
 * Builds a muc#admin "set" IQ that changes affiliations for several users at once. Callers add
 * nested Item entries, and getChildElementXML writes one item element per entry with only its
 * non-empty affiliation, jid and nick attributes. getItems returns the live list, so changes made
 * through that reference appear in the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class GrantMemberRequest : IQ
    {
        public GrantMemberRequest(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, "set")
        {
        }
         private IList<Item> _itemList = new List<Item>();
         public void addItem(Item p_item)
         {
             // No duplicate check is made; adding the same item twice writes it twice.
             _itemList.Add(p_item);
         }

         public IList<Item> getItems()
         {
             return _itemList;
         }

        public override String getChildElementXML()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<query xmlns='http://jabber.org/protocol/muc#admin'>");
            foreach (Item item in _itemList)
            {
                buf.Append("<item ");

                // Each attribute is skipped when it is null or empty, so an item with none of them
                // becomes <item />.
                if (item.affiliation!=null&&"" != item.affiliation)
                {
                    buf.Append("affiliation='" + SecurityElement.Escape(item.affiliation) + "' ");
                }
                if (item.jid != null && "" != item.jid)
                {
                    buf.Append("jid='" + SecurityElement.Escape(item.jid) + "' ");
                }
                if (item.nick != null && "" != item.nick)
                {
                    // No trailing space follows this attribute, because it is the last one before
                    // '/>'.
                    buf.Append("nick='" + SecurityElement.Escape(item.nick) + "'");
                }
                buf.Append("/>");
            }
            buf.Append("</query>");
            return buf.ToString();
        }


        /// <summary>
        /// Nested type, separate from muc.packet.Item; inside this class the name Item refers to
        /// this one.
        /// </summary>
        public class Item
        {
            private String _affiliation;
            private String _jid;
            private String _nick;
            public Item(String p_affiliation,String p_jid ,String p_nick)
            {
                _affiliation=p_affiliation;
                _jid = p_jid;
                _nick = p_nick;
            }

            /// <summary>
            /// The two-argument form sets the affiliation to member, so an item built this way
            /// grants membership.
            /// </summary>
            public Item(String p_jid, String p_nick)
            {
                _affiliation = MucAffiliationQueryRequest.AFFILIATION_MEMBER;
                _jid = p_jid;
                _nick = p_nick;
            }

            public String affiliation
            {
                get { return _affiliation; }
                set { _affiliation = value; }
            }

            public String jid
            {
                get { return _jid; }
                set { _jid = value; }
            }

            public String nick
            {
                get { return _nick; }
                set { _nick = value; }
            }
        }
    }
}
