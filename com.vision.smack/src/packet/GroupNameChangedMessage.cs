/*
 * Parses a raw XML message string about a group name change. It reads the jabber:client body,
 * deserializes that body as JSON and copies info.name into GroupName. It then stores the
 * connection and wraps any ralderia child found in the ralderia.im namespace. Any failure is
 * swallowed, leaving the properties that come later unset.
 */
using IMPP.Common.Json;
using System;
using System.Xml.Linq;
namespace com.vision.smack.packet
{
    /// <summary>
    /// 群名称更改推送信息
    /// </summary>
    public class GroupNameChangedMessage : XmppMessage
    {
        public RalderiaNode Ralderia { get; set; }

        public string MessageBody { get; set; }

        public string GroupName { get; set; }

        public XMPPConnection Connection { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        /// <param name="p_type"></param>
        public GroupNameChangedMessage(String p_id, String p_from, String p_to, String p_type, string msg, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            try
            {
                // For a null or empty string nothing is set, including Connection.
                if (!string.IsNullOrEmpty(msg))
                {
                    XDocument xml = XDocument.Parse(msg);

                    // The lookup is namespace-qualified, so a body element without the
                    // jabber:client namespace is not found.
                    XElement bodyElement = xml.Root.Element(XName.Get("body", "jabber:client"));

                    if (bodyElement != null)
                    {
                        MessageBody = bodyElement.Value;
                        body = new Body(MessageBody);

                        // The body is expected to be JSON shaped like {"info":{"name":...}}. If
                        // parsing throws, control jumps to the catch, and Connection and Ralderia
                        // stay unset because they are assigned after this step.
                        GroupNameBody bodyEntity = Json.WebScriptDeserializeObject<GroupNameBody>(MessageBody);

                        if (bodyEntity != null && bodyEntity.info != null)
                        {
                            GroupName = bodyEntity.info.name;
                        }
                    }

                    // Reached only when the string parsed and the body step did not throw.
                    Connection = connection;//赋值连接

                    // The ralderia element is read only in the ralderia.im namespace.
                    XElement ralderia = xml.Root.Element(XName.Get("ralderia", "ralderia.im"));

                    if (ralderia != null)
                    {
                        Ralderia = new RalderiaNode(ralderia);
                    }
                }
            }
            catch
            {
                
            }
        }
    }


    /// <summary>
    /// 群名称更改消息实体
    /// </summary>
    public class GroupNameBody
    {
        /// <summary>
        /// Property names are lower-case so that they match the JSON keys info and name.
        /// </summary>
        public GroupNameInfo info { set; get; }
    }

    public class GroupNameInfo
    {
        public string name { set; get; }
    }
}
