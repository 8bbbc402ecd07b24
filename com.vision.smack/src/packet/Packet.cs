/*
 * Abstract base for stanzas. It holds id, from, to and type strings, settable through the
 * four-value constructor or the properties, and an IsSyncMsg flag that is false unless set. Each
 * subclass supplies its own XML text through toXML.
 */
#region using System;
using System;

#endregion
namespace com.vision.smack.packet
{
    public abstract class Packet
    {
        private string _id;
        public string id
        {
            get { return _id; }
            set { _id = value; }

        }
        public Packet() { }

        public Packet(string p_id, string p_from, string p_to, string p_type)
        {
            _id = p_id;
            _from = p_from;
            _to = p_to;
            _type = p_type;
        }

        private string _from;

        public string from
        {
            set { _from = value; }
            get { return _from; }
        }

        private string _to;

        public string to
        {
            set { _to = value; }
            get { return _to; }
        }

        private string _type;

        public string type
        {
            set { _type = value; }
            get { return _type; }
        }
        private bool _isSyncMsg;
        /// <summary>
        /// 是否为同步消息
        /// </summary>
        public bool IsSyncMsg
        {
            set { _isSyncMsg = value; }
            get { return _isSyncMsg; }

        }
        /// <summary>
        /// IQ and Presence override this with stanza text built from strings.
        /// </summary>
        public abstract String toXML();
    }
}
