/*
 * Builds and holds an XMPP roster IQ, turning a list of Item entries into a jabber:iq:roster query
 * element when the base IQ asks for its child XML. Items are added through addItems or straight
 * into the public list. getItems reads them back as a copy, and each Item only holds a jid, name,
 * ask, subscription and group names.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.ext
{
    public class Roster : IQ
    {
        /// <summary>
        /// Public and mutable, so callers may add to it directly as well as through addItems.
        /// getChildElementXML walks it in index order.
        /// </summary>
        public IList<Item> Items = new List<Item>();

        /// <summary>
        /// Passes null as the sender, so the base IQ gets no from value.
        /// </summary>
        public Roster(string p_id, string p_to, string p_type) :
			base(p_id,null,p_to,p_type)
		{
		}

		public Roster(string p_id, string pFrom, string p_to, string p_type) :
			base(p_id,pFrom,p_to,p_type)
		{
		}

        public void addItems(Item _item)
        {
            Items.Add(_item);
        }

        /// <summary>
        /// Returns a new list, so adding to or removing from the result leaves Items unchanged,
        /// though the Item objects themselves are shared.
        /// </summary>
        public List<Item> getItems()
        {
            return new List<Item>(Items);
        }

        /// <summary>
        /// Each entry becomes an item element with an always-written jid and optional attributes,
        /// followed by one group child per group name. For example, jid a@b, an empty name and
        /// groups [Friends] give &lt;item
        /// jid='a@b'&gt;&lt;group&gt;Friends&lt;/group&gt;&lt;/item&gt; with no name attribute.
        /// </summary>
        public override string getChildElementXML()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("<query ");
            sb.Append(" xmlns='jabber:iq:roster'");
            sb.Append(">");
            for (int i = 0; i < Items.Count; i++)
            {
                String jid = Items[i].jid;
                String name = Items[i].name;
                String ask = Items[i].ask;
                String subscription = Items[i].subscription;
                IList<String> groups = Items[i].groups;
                sb.Append("<item ");
                sb.Append(" jid='" + SecurityElement.Escape(jid) + "'");
                // ask, name and subscription are left out when null or empty, so an empty string
                // never becomes an empty attribute.
                if (ask != null && "" != ask)
                {
                    sb.Append(" ask='" + SecurityElement.Escape(ask) + "'");
                }
                if (name != null && "" != name)
                {
                    sb.Append(" name='" + SecurityElement.Escape(name) + "'");
                }

                if (subscription != null && "" != subscription)
                {
                    sb.Append(" subscription='" + SecurityElement.Escape(subscription) + "'");
                }
                sb.Append(">");

                // groups must not be null, since its Count is read here. An empty list gives an
                // item with no group children.
                for (int j = 0; j < groups.Count; j++)
                {
                    sb.Append("<group>");
                    sb.Append(SecurityElement.Escape(groups[j]));
                    sb.Append("</group>");
                }
                sb.Append("</item> ");
            }
            sb.Append("</query> ");

            return sb.ToString();
        }

        public override string toXML()
        {
            return base.toXML();
        }

        public class Item
        {
            private string _jid;

            private string _name;

            private string _ask;

            private string _subscription;

            private IList<string> _groups = new List<string>();

            /// <summary>
            /// Stores the given group list itself, replacing the default empty list, so later
            /// changes to that list show in the item.
            /// </summary>
            public Item(string p_jid, string p_name, string p_ask,
                    string p_subscription, IList<string> p_groups)
            {
                _jid = p_jid;
                _name = p_name;
                _ask = p_ask;
                _subscription = p_subscription;
                _groups = p_groups;
            }

            public string jid
            {
                get { return _jid; }
                set { _jid = value; }
            }

            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string ask
            {
                get
                {
                    return _ask;
                }
                set { _ask = value; }
            }

            public string subscription
            {
                get
                {
                    return _subscription;
                }
                set
                {
                    _subscription = value;
                }
            }

            public IList<String> groups
            {
                get
                {
                    return _groups;
                }
                set { _groups = value; }
            }

        }
    }
}
