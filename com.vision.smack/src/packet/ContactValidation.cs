using System;
using System.Security;
using System.Text;
using System.Xml;

namespace com.vision.smack.packet
{
    /// <summary>加群/加好友验证的事件</summary>
    public enum ContactValidationEvent
    {
        Request,
        REQUEST,
        Trying,
        PROCESSING,
        Agree,
        AGREE,
        Agreed,
        Refuse,
        REFUSE,
        Rejected
    }

    /// <summary>
    /// 验证消息：&lt;validation&gt;&lt;event/&gt;&lt;information/&gt;&lt;sendtime/&gt;&lt;sessionid/&gt;&lt;/validation&gt;。
    /// </summary>
    public class ContactValidation : XmppMessage
    {
        public ContactValidation(String p_id, String p_from, String p_to, String p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        public ContactValidationEvent ValidationEvent { get; set; }

        /// <summary>附言</summary>
        public string Information { get; set; }

        public string SendTime { get; set; }

        public string Sessionid { get; set; }

        public string SenderName { get; set; }

        /// <summary>"0"、"1"</summary>
        public string SenderSex { get; set; }

        public string GroupName { get; set; }

        /// <summary>头像</summary>
        public string Portrait { get; set; }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder("<validation>");
            sb.Append("<event>" + ValidationEvent + "</event>");
            Append(sb, "information", Information);
            Append(sb, "sendtime", SendTime);
            Append(sb, "sessionid", Sessionid);
            Append(sb, "sendername", SenderName);
            Append(sb, "sendersex", SenderSex);
            Append(sb, "groupname", GroupName);
            Append(sb, "portrait", Portrait);
            sb.Append("</validation>");
            return sb.ToString();
        }

        private static void Append(StringBuilder sb, string name, string value)
        {
            if (value != null)
            {
                sb.Append("<" + name + ">" + SecurityElement.Escape(value) + "</" + name + ">");
            }
        }

        /// <summary>读出 validation 元素的子元素（名称不区分大小写）。</summary>
        public void ParseMessage(XmlElement p_validation)
        {
            foreach (XmlNode node in p_validation.ChildNodes)
            {
                switch (node.Name.ToLowerInvariant())
                {
                    case "event":
                        // names differing only in case are different events (Agree, AGREE): the exact name first
                        string name = node.InnerText.Trim();
                        ValidationEvent = (ContactValidationEvent)Enum.Parse(typeof(ContactValidationEvent), name, !Enum.IsDefined(typeof(ContactValidationEvent), name));
                        break;
                    case "information":
                        Information = node.InnerText;
                        break;
                    case "sendtime":
                        SendTime = node.InnerText;
                        break;
                    case "sessionid":
                        Sessionid = node.InnerText;
                        break;
                    case "sendername":
                        SenderName = node.InnerText;
                        break;
                    case "sendersex":
                        SenderSex = node.InnerText;
                        break;
                    case "groupname":
                        GroupName = node.InnerText;
                        break;
                    case "portrait":
                        Portrait = node.InnerText;
                        break;
                }
            }
        }
    }
}
