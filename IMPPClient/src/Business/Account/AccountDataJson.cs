/*
 * Data contracts for account JSON. AccountInfoJson wraps a code, a message and an AccountDataJson
 * payload; every payload field is a string, balance included, except carSet, which is a string
 * array. AccountInitInfo is a plain holder that pairs a task flag and an AccountType with a count,
 * also kept as a string.
 */
using System;
using System.Runtime.Serialization;
using Utilities.Lib.Base.NLog;
using System.Web.Script.Serialization;

namespace IMPP.Client.Business.Account
{
    [DataContract]
    public class AccountDataJson
    {
        /// <summary>
        /// The property names double as the JSON keys, so renaming one leaves that field unbound
        /// after deserialization.
        /// </summary>
        [DataMember]
        public string accountId { get; set; }
        [DataMember]
        public string accountName { get; set; }
        [DataMember]
        public string accountNo { get; set; }
        [DataMember]
        public string accountType { get; set; }
        [DataMember]
        public string balance { get; set; }
        [DataMember]
        public string[] carSet { get; set; }
        [DataMember]
        public string deptId { get; set; }
        [DataMember]
        public string orgId { get; set; }
    }

    [DataContract]
    public class AccountInfoJson
    {
        [DataMember]
        public string code{get;set;}
        [DataMember]
        public AccountDataJson data { get; set; }
        [DataMember]
        public string message { get; set; }
    }

    public class AccountInitInfo
    {
        public Boolean HasTask { set; get; }
        public AccountType Type { set; get; }
        public string Count { set; get; }
    }
}
