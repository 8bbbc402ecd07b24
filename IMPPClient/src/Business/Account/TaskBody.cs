/*
 * Response envelope with a code, a message and a data payload. Both the payload's show flag and
 * its balance are strings, following the same code/data/message layout as AccountInfoJson.
 */
using System.Runtime.Serialization;

namespace IMPP.Client.Business.Account
{
    [DataContract]
    public class TaskDataJson
    {
        [DataMember]
        public string show { get; set; }
        [DataMember]
        public string balance { get; set; }
    }

    [DataContract]
    public class TaskInfoJson
    {
        [DataMember]
        public string code { get; set; }
        [DataMember]
        public TaskDataJson data { get; set; }
        [DataMember]
        public string message { get; set; }
    }
}
