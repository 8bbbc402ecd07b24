/*
 * Builds a "set" IQ that reports the result of sending a message. The constructor stores status,
 * id, send time and version, and getChildElementXML writes all four, escaped, inside a receipt
 * element. Two ids are involved: p_id goes to the IQ base as the packet id, while id is a separate
 * value written into the payload.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.MessageCount
{
    public class SendMsgReceipt : IQ
    {
        private string _status;
        /// <summary>
        /// 发送状态的类型true：发送成功，false：发送失败
        /// </summary>
        public string Status { get { return _status; } set { _status = value;} }

        /// <summary>
        /// Separate from the packet id passed as p_id to the base constructor; only this value
        /// appears inside &lt;receipt&gt;.
        /// </summary>
        private string _id;
        /// <summary>
        /// 包的id
        /// </summary>
        public string Id { get { return _id; } set { _id = value; } }

        private string _sendtime;
        /// <summary>
        /// 消息定位
        /// </summary>
        public string Sendtime { get { return _sendtime; } set { _sendtime = value; } }

        private string _version;
        /// <summary>
        /// 消息版本
        /// </summary>
        public string Version { get { return _version; } set { _version = value; } }

        /// <summary>
        /// 消息发送回执
        /// </summary>
        /// <param name="p_id"></param>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        public SendMsgReceipt(string p_id, string p_from, string p_to, string status, string id, string sendTime, string version)
            : base(p_id, p_from, p_to, "set")
        {
            _status = status;
            _id = id;
            _sendtime = sendTime;
            _version = version;
        }

        /// <summary>
        /// All four children are written in the fixed order status, id, sendtime, version, even
        /// when a value is empty.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<receipt xmlns='ralderia.im.message.receipt'>");
            sb.Append("<status>" + SecurityElement.Escape(_status) + "</status>");
            sb.Append("<id>" + SecurityElement.Escape(_id) + "</id>");
            sb.Append("<sendtime>" + SecurityElement.Escape(_sendtime) + "</sendtime>");
            sb.Append("<version>" + SecurityElement.Escape(_version) + "</version>");
            sb.Append("</receipt>");
            return sb.ToString();
        }
    }
}
