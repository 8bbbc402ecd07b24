/*
 * Wraps a notification as a message, keeping its notify type and body. For type 5001 the body text
 * is JSON holding a default text (all) and a map (other) from JID strings to texts, and the
 * constructor replaces the body text with the text that matches the connection's JID. NotifyEntity
 * is the shape that JSON is read into.
 */
#region using System;
using System.Collections.Generic;
using System.Linq;
using IMPP.Common.Json;
using System.Runtime.Serialization;

#endregion

namespace com.vision.smack.packet
{
    public class NotifyMessage : XmppMessage
    {
        public string NotifyType = "";// notifyType 通知类型，1000为系统通知类型，5000为订单状态更新通知类型

        /// <summary>
        /// The given body is kept; for type 5001 its text becomes the text meant for this user.
        /// </summary>
        public NotifyMessage(string p_id, string p_from, string p_to, string p_type, XmppMessage.Body messageBody,string notifyType, XMPPConnection connection) : base(p_id, p_from, p_to, p_type)
        {
            this.NotifyType = notifyType;
            this.body = messageBody;
            //当通知类型为5001时显示当前jid对应的显示文本
            if (notifyType== "5001")
            {
                // For type 5001 both messageBody and connection must be non-null, since their text
                // and Jid are read here.
                this.body.text = GetNotifyMessageContent(messageBody.text, connection.Jid);
            }      
        }

        /// <summary>
        /// 获取当前jid对应的通知消息显示文本
        /// </summary>
        /// <returns></returns>
        public string GetNotifyMessageContent(string messagebody, Jid jid)
        {
            // Returns the raw text when deserialization gives null. Each key in other is parsed as
            // a Jid, and only its Name and Domain are compared with the given jid. Example: other
            // {"k": "hi"} where k matches gives "hi". With no match, or a match whose value is
            // null, it returns all, which may itself be null. Without an other map it returns all,
            // or an empty string when all is null.
            var notify = Json.WebScriptDeserializeObject<NotifyEntity>(messagebody);
            if (notify == null)
            {
                return messagebody;
            }
            if (notify.other != null && notify.other.Count > 0)
            {
                //判断通知是否面对物业发的
                var content = notify.other.FirstOrDefault(n => { Jid njid = new Jid(n.Key.ToString()); return njid.Name == jid.Name && njid.Domain == jid.Domain; }).Value;
                if (content == null)
                {
                    return notify.all;
                }
                else
                {
                    notify.all = content;
                }
            }
            if (notify.all != null )
            {
                return notify.all;
            }
            else
            {
                return string.Empty;
            }
        }      
    }

    /// <summary>
    /// 通知类型实体
    /// </summary>
    public class NotifyEntity
    {

        /// <summary>
        /// 通知的默认显示文本
        /// </summary>
        [DataMember(Name = "all")]
        public string all
        {
            get;
            set;
        }


        /// <summary>
        /// 通知的显示文本
        /// </summary>
        [DataMember(Name = "other")]
        public Dictionary<string, string> other
        {
            get;
            set;
        }
    }

}
