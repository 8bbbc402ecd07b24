/*
 * Models an XMPP iq stanza on top of Packet: type strings for set, get, result and error, an
 * optional raw child-element string, and a nested Query pair of xmlns and sid. toXML builds the
 * stanza by string concatenation and places whatever getChildElementXML returns between the tags.
 * Subclasses that override getChildElementXML, such as Session, supply their payload that way
 * instead of through childElementXML.
 */
#region using System;
using System.Text;

#endregion

namespace com.vision.smack.packet
{
    public class IQ : Packet
    {
        private string _childElementXML;

        private IQ.Query _query = null;

        public const string TYPE_SET = "set";

        public const string TYPE_GET = "get";

        public const string TYPE_RESULT = "result";

        public const string TYPE_ERROR = "error";

        public string childElementXML
        {
            get
            {
                return _childElementXML;
            }
            set
            {
                _childElementXML = value;
            }
        }

        public IQ() : base()
        {
        }

        public IQ(string p_id, string p_from, string p_to, string p_type) : base(p_id, p_from, p_to, p_type)
        {
        }

        /// <summary>
        /// Virtual hook read by toXML. The base version returns the string set through
        /// childElementXML, which may be null.
        /// </summary>
        public virtual string getChildElementXML()
        {
            return _childElementXML;
        }

        public IQ.Query query
        {
            get
            {
                return _query;
            }
            set
            {
                _query = value;
            }
        }

        /// <summary>
        /// The id and type attributes are always written, so a null value gives id='' or type=''.
        /// The from and to attributes are left out when null, and a null child gives an empty iq
        /// element. Values are inserted without escaping, so they must already be valid XML.
        /// </summary>
        public override string toXML()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<iq ");
            builder.Append(" id='" + id + "'");
            if (from != null)
            {
                builder.Append(" from='" + from + "'");
            }
            if (to != null)
            {
                builder.Append(" to='" + to + "'");
            }
            builder.Append(" type='" + type + "'");
            builder.Append(">");
            builder.Append(getChildElementXML());
            builder.Append("</iq>");
            return builder.ToString();
        }

        public class Query
        {
            private string _xmlns;

            private string _sid;

            public Query(string p_xmlns, string p_sid)
            {
                _xmlns = p_xmlns;
                _sid = p_sid;
            }

            public string xmlns
            {
                get
                {
                    return _xmlns;
                }
                set
                {
                    _xmlns = value;
                }
            }

            public string sid
            {
                get
                {
                    return _sid;
                }
                set
                {
                    _sid = value;
                }
            }
        }
    }
}
