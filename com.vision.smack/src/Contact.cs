/*
 * Builds a roster "set" request for one contact: Contact is an IQ whose toXML writes an iq stanza
 * with a jabber:iq:roster query holding a single item with the contact's jid, name and group. Each
 * instance gets a fresh GUID as its stanza id when constructed. The other fields are plain mutable
 * properties read at serialization time, so changes made before toXML are reflected in the output.
 */
namespace com.vision.smack
{
    using com.vision.smack.packet;
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Text;

    public class Contact : IQ
    {
        /// <summary>
        /// Values for the roster subscription state; the subscription field can hold them, but
        /// toXML does not write it.
        /// </summary>
        public const string SUBSCRIPTION_FROM = "from";
        public const string SUBSCRIPTION_NONE = "none";
        public const string SUBSCRIPTION_TO = "to";
        private string _group;
        private string _id;
        private string _jid;
        private string _name;
        private string _subscription;
        /// <summary>
        /// A new GUID per instance gives each stanza its own id; the subscription stays null with
        /// this overload.
        /// </summary>
        public Contact(string p_jid, string p_name, string p_group)
        {
            this._id = Guid.NewGuid().ToString();
            this._jid = p_jid;
            this._name = p_name;
            this._group = p_group;
        }

        public Contact(string p_jid, string p_name, string p_group, string p_subscription)
        {
            this._id = Guid.NewGuid().ToString();
            this._jid = p_jid;
            this._name = p_name;
            this._group = p_group;
            this._subscription = p_subscription;
        }

        public string group
        {
            get
            {
                return this._group;
            }
            set
            {
                this._group = value;
            }
        }

        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string jid
        {
            get
            {
                return this._jid;
            }
            set
            {
                this._jid = value;
            }
        }

        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string subscription
        {
            get
            {
                return this._subscription;
            }
            set
            {
                this._subscription = value;
            }
        }

        /// <summary>
        /// Text is concatenated in a fixed order, iq then query then item then group, and each
        /// closing tag is followed by a space.
        /// </summary>
        public override string toXML()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<iq ");
            // GUID text holds only hex digits and hyphens, so the generated id is written without
            // escaping.
            builder.Append(" id='" + this._id + "'");
            builder.Append(" type='set'");
            builder.Append(">");
            builder.Append("<query ");
            builder.Append(" xmlns='jabber:iq:roster'");
            builder.Append(">");
            builder.Append("<item ");
            // Escape turns <, >, &, quotes and apostrophes into entities, so a value such as "a'b"
            // cannot end the single-quoted attribute early.
            builder.Append(" jid='" + SecurityElement.Escape(this._jid) + "'");
            builder.Append(" name='" + SecurityElement.Escape(this._name) + "'");
            builder.Append(">");
            builder.Append("<group>");
            builder.Append(SecurityElement.Escape(this._group));
            builder.Append("</group>");
            builder.Append("</item> ");
            builder.Append("</query> ");
            builder.Append("</iq> ");
            return builder.ToString();
        }
    }
}
