/*
 * Data contract for a JSON payload with type, id, unread count and stamp, all held as strings.
 * ToString passes the object to the project's Json helper, so callers get the serialized text
 * instead of the type name.
 */
using System;
using com.vision.smack.packet;
using System.Runtime.Serialization;

namespace com.vision.smack.MessageCount
{
    [DataContract]
    public class PluginMsgSyncJson
    {
        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string unReadCount { get; set; }

        [DataMember]
        public string stamp { get; set; }

        public override String ToString()
        {
            return IMPP.Common.Json.Json.ParseToString(this);
        }
    }
}
