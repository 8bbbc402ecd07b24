/*
 * Models an XMPP presence stanza on top of Packet, with optional show, status and priority
 * strings, an optional raw child-element string, and type constants for subscription and
 * unavailable. toXML writes each attribute and child only when it is non-null, in the order child
 * XML, show, status, priority. Two static helpers build Hashtables between the Chinese status
 * labels and the show codes chat, dnd, xa and away, one table for each direction.
 */
#region using System;
using System.Collections;
using System.Text;

#endregion

namespace com.vision.smack.packet
{
    public class Presence : Packet
    {
        private string _show;
        private string _status;
        private string _priority;

        public const string TYPE_SUBSCRIBE = "subscribe";
        public const string TYPE_SUBSCRIBED = "subscribed";
        public const string TYPE_UNSUBSCRIBE = "unsubscribe";
        public const string TYPE_UNSUBSCRIBED = "unsubscribed";
        public const string TYPE_UNAVAILABLE = "unavailable";

        public Presence(string p_id, string p_from, string p_to, string p_type) : base(p_id, p_from, p_to, p_type)
        {
        }

        public Presence(string p_id, string p_from, string p_to, string p_type, string p_show, string p_status, string p_priority) : base(p_id, p_from, p_to, p_type)
        {
            _show = p_show;
            _status = p_status;
            _priority = p_priority;
        }

        public string show
        {
            get { return _show; }
            set { _show = value; }
        }

        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        private string _childElementXML;

        public string childElementXML
        {
            get { return _childElementXML; }
            set { _childElementXML = value; }
        }

        /// <summary>
        /// Virtual hook read by toXML; it returns childElementXML unless a subclass overrides it.
        /// </summary>
        public virtual string getChildElementXML()
        {
            return _childElementXML;
        }

        /// <summary>
        /// Values are concatenated without escaping, so they must already be valid inside an
        /// attribute or element. Example: type 'unavailable' and status 'bye', with nothing else
        /// set, gives &lt;presence
        /// type='unavailable'&gt;&lt;status&gt;bye&lt;/status&gt;&lt;/presence&gt;.
        /// </summary>
        public override string toXML()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("<presence ");
            if (id != null)
            {
                buf.Append(" id='" + id + "'");
            }
            if (from != null)
            {
                buf.Append(" from='" + from + "'");
            }
            if (to != null)
            {
                buf.Append(" to='" + to + "'");
            }
            if (type != null)
            {
                buf.Append(" type='" + type + "'");
            }
            buf.Append(">");
            // getChildElementXML is called twice, so an override must return the same text on both
            // calls.
            if (getChildElementXML() != null)
            {
                buf.Append(getChildElementXML());
            }
            if (_show != null)
            {
                buf.Append("<show>" + _show + "</show>");
            }
            if (_status != null)
            {
                buf.Append("<status>" + _status + "</status>");
            }
            if (_priority != null)
            {
                buf.Append("<priority>" + _priority + "</priority>");
            }
            buf.Append("</presence>");
            return buf.ToString();
        }

        /// <summary>
        /// Each call builds a new table keyed by label, so changes to one table do not affect later
        /// calls. GetShowTable gives the same pairs in the other direction.
        /// </summary>
        public static Hashtable getStatusTable()
        {
            return new Hashtable()
                    {
                        {"在线", "chat"},
                        {"请勿打扰", "dnd"},
                        {"离开", "xa"},
                        {"离线", "away"},
                    };
        }

        public static Hashtable GetShowTable()
        {
            return new Hashtable()
                    {
                        {"chat", "在线"},
                        {"dnd", "请勿打扰"},
                        {"xa", "离开"},
                        {"away", "离线"},
                    };
        }

    }
}
