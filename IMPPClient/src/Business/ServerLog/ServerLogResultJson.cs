/*
 * Shape of the JSON reply to a log upload; InsertLogWorker_DoWork reads only code and compares it
 * with "success".
 */
namespace IMPP.Client.Business.ServerLog
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ServerLogResultJson
    {
        [DataMember]
        public string code { get; set; }

        [DataMember]
        public string data { get; set; }

        [DataMember]
        public string msg { get; set; }
    }
}
