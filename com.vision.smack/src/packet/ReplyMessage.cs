/*
 * Turns a reply message's raw XML into a ReplyMessageEntity tree. The constructor passes the msg
 * string to GetReplyMessageEntity, which reads the body text, the ralderia element's attributes
 * and its origin child. The constructor then rebuilds the packet's body from the extracted
 * MessageBody. ReplyMessageEntity, ReplyMessageRalderia and ReplyMessageOrigin are plain property
 * holders filled only by that parser. Parse failures are logged rather than thrown, so a
 * ReplyMessage can carry a null Entity.
 */
using IMPP.Common.Json;
using System;
using System.Linq;
using System.Xml;
using Utilities.Lib.Base.NLog;
namespace com.vision.smack.packet
{
    /// <summary>
    /// 回复消息结构
    /// </summary>
    public class ReplyMessage : XmppMessage
    {
        /// <summary>
        /// 回复消息实体
        /// </summary>
        public ReplyMessageEntity Entity { set; get; }

        /// <summary>
        /// 纯文本消息体
        /// </summary>
        public string MessageBody { set; get; }

        public XMPPConnection Connection{set;get;}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        /// <param name="p_type"></param>
        public ReplyMessage(String p_id, String p_from, String p_to, String p_type, string msg, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            Connection = connection;

            // This must run before the body is built below, because the parser sets MessageBody as
            // a side effect and the next line reads it.
            Entity = GetReplyMessageEntity(msg);

            // Replaces the Body the parser assigned with one built from MessageBody, which is
            // still null when msg is empty or has no body element.
            body = new Body(MessageBody);
        }

        /// <summary>
        /// 获取回复消息实体
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private ReplyMessageEntity GetReplyMessageEntity(string msg)
        {
            try
            {
                // With a null or empty msg nothing is parsed, and both Entity and MessageBody keep
                // their defaults of null.
                if (!string.IsNullOrEmpty(msg))
                {
                    XmlDocument xmlDoc = new XmlDocument();

                    // Malformed XML throws here, and the catch at the end logs it and returns the
                    // current Entity.
                    xmlDoc.LoadXml(msg);

                    XmlElement element = xmlDoc.DocumentElement;

                    if (element == null)
                    {
                        return null;
                    }

                    // Only direct children of the root are examined, so a body or ralderia element
                    // nested deeper is not found.
                    foreach (XmlElement xmle in element.ChildNodes)
                    {
                        if ("body".Equals(xmle.Name))
                        {
                            // body is the element's text, its XML escapes read back.
                            // MessageBody holds that Body's text.
                            body = new Body(xmle.InnerText);

                            MessageBody = body.text;
                        }
                        else if ("ralderia".Equals(xmle.Name))
                        {
                            // Each ralderia element replaces Entity and copies the MessageBody seen
                            // so far. The copy at the end of the loop covers a body that appears
                            // after ralderia.
                            Entity = new ReplyMessageEntity();

                            Entity.body = MessageBody;

                            Entity.ralderia = new ReplyMessageRalderia();

                            // XmlElement.GetAttribute returns an empty string for an absent
                            // attribute. For example, a ralderia element with only type="x" gets
                            // version "" and sessionid "".
                            Entity.ralderia.xmlns = xmle.GetAttribute("xmlns");
                            Entity.ralderia.sendtime = xmle.GetAttribute("sendtime");
                            Entity.ralderia.version = xmle.GetAttribute("version");
                            Entity.ralderia.type = xmle.GetAttribute("type");
                            Entity.ralderia.btype = xmle.GetAttribute("btype");
                            Entity.ralderia.sessionid = xmle.GetAttribute("sessionid");


                            // If there are several origin children, the last one wins. Missing
                            // attributes read as empty strings.
                            foreach (XmlElement chdile in xmle.ChildNodes)
                            {
                                if ("origin" == chdile.Name)
                                {
                                    Entity.ralderia.origin = new ReplyMessageOrigin();

                                    Entity.ralderia.origin.from = chdile.GetAttribute("from");
                                    Entity.ralderia.origin.nick = chdile.GetAttribute("nick");
                                    Entity.ralderia.origin.sendtime = chdile.GetAttribute("sendtime");
                                    Entity.ralderia.origin.id = chdile.GetAttribute("id");
                                    Entity.ralderia.origin.type = chdile.GetAttribute("type");
                                    // InnerText joins all descendant text of origin. For example,
                                    // an origin of <b>hi</b> there yields "hi there".
                                    Entity.ralderia.origin.originbody = chdile.InnerText;
                                }
                            }
                        }
                    }

                    Entity.body = MessageBody;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the method goes on to return whatever Entity
                // holds, which is null if no ralderia element was read.
                Loger.Error(ex);
            }

            return Entity;
        }
    }
    /// <summary>
    /// 回复消息实体
    /// </summary>
    public class ReplyMessageEntity
    {
        /// <summary>
        /// This is a copy of MessageBody taken when parsing ends, not a separate value read from
        /// the XML.
        /// </summary>
        public string body { set; get; }

        public ReplyMessageRalderia ralderia { set; get; }

        public override string ToString()
        {
            // The whole entity, including the nested ralderia and origin objects, is rendered
            // through Json.ParseToString.
            return Json.ParseToString(this);
        }
    }

    public class ReplyMessageRalderia
    {
        public string xmlns { set; get; }

        public string sendtime { set; get; }

        public string version { set; get; }

        public string type { set; get; }

        public string btype { set; get; }

        public string sessionid { set; get; }

        public ReplyMessageOrigin origin { set; get; }
    }

    public class ReplyMessageOrigin
    {
        public string from { set; get; }

        public string nick { set; get; }

        public string sendtime { set; get; }

        public string id { set; get; }

        public string type { set; get; }

        public string originbody { set; get; }

        /// <summary>
        /// parsedbody is never filled by this parser.
        /// </summary>
        public string parsedbody { set; get; }
    }
}
