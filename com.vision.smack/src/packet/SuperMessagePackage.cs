/*
 * Holds a default SuperMessageEntity plus a string-keyed map of further SuperMessageEntity values,
 * with no behaviour of its own.
 */
#region using System;
using System.Collections.Generic;
using IMPP.Common.Json;
using IMPP.Model;
using System.Runtime.Serialization;
#endregion

namespace com.vision.smack.packet
{
    /// <summary>
    /// Json实际对象
    /// </summary>
    public class SuperMessagePackage
    {
        /// <summary>
        /// 发送给所有人的消息内容
        /// </summary>
        [DataMemberAttribute(Name = "all")]
        public SuperMessageEntity all
        {
            get;
            set;
        }

        /// <summary>
        /// 发送给不同个人的消息内容
        /// </summary>
        [DataMemberAttribute(Name = "other")]
        public Dictionary<string, SuperMessageEntity> other
        {
            // other has no initializer, so it stays null until assigned; check it before
            // enumerating or looking up keys.
            get;
            set;
        }
    }

    
}
