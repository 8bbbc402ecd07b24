/*
 * Shape of the ACCOUNT_BALANCE payload that AccountProcessor deserializes. SigninInfoJson holds a
 * Body whose args carry balance and show as strings. AccountProcessor acts only when both are
 * non-empty, and it parses show as a boolean.
 */
using System.Runtime.Serialization;

namespace IMPP.Client.Business.Account
{
    [DataContract]
    public class SigninArgsJson
    {
        [DataMember]
        public string balance { get; set; }
        [DataMember]
        public string show { get; set; }
    }

    [DataContract]
    public class SigninBodyJson
    {
        [DataMember]
        public string command { get; set; }
        [DataMember]
        public SigninArgsJson args { get; set; }
        [DataMember]
        public string commandSender { get; set; }

    }

    [DataContract]
    public class SigninInfoJson
    {
        [DataMember]
        public string AppId { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public SigninBodyJson Body { get; set; }
        [DataMember]
        public string IsPlugin { get; set; }
        [DataMember]
        public string nodify { get; set; }

    }
}
