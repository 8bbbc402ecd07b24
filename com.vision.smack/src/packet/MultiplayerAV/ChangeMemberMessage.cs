/*
 * Carries a change to a room's membership, with the body text, such as insertMember, deleteMember
 * or inviteMember, chosen by the caller. getChildElementXML writes a room item with the ids and,
 * only when set, roomType, chatroom and host. A member element with one item per JID is added only
 * when MemberList is non-empty. GetChangeMemberMessage fills the same fields when parsing.
 */
using System.Collections.Generic;
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室成员变更消息
    /// </summary>
    public class ChangeMemberMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 成员列表
        /// </summary>
        public List<string> MemberList { get; set; }
        /// <summary>
        /// 主持人JID
        /// </summary>
        public string CompereJID { get; set; }
        /// <summary>
        /// 聊天室类型
        /// </summary>
        public string ChatRoomType { get; set; }
        /// <summary>
        /// 对话模式
        /// </summary>
        public string Pattern { get; set; }

        public ChangeMemberMessage(string id, string from, string to, string type, string body)
            : base(id, from, to, type)
        {
            // The body is kept with the casing the caller gives. That casing decides the exact
            // "deleteMember" test when the XML is written.
            this.body = new Body(body);
            MemberList = new List<string>();
        }

        public override string getChildElementXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            XmlElement item = xmlDoc.CreateElement("item");
            item.SetAttribute("roomJID", RoomID);
            item.SetAttribute("mucJID", ChatRoomJID);
            if (!string.IsNullOrEmpty(Pattern))
            {
                item.SetAttribute("roomType", Pattern);
            }
            if (!string.IsNullOrEmpty(ChatRoomType))
            {
                item.SetAttribute("chatroom", ChatRoomType);
            }
            if (!string.IsNullOrEmpty(CompereJID))
            {
                item.SetAttribute("host", CompereJID);
            }

            roomElement.AppendChild(item);

            // With an empty MemberList, only the room element is returned.
            if (MemberList.Count > 0)
            {
                XmlElement memberElement = xmlDoc.CreateElement("member");
                memberElement.SetAttribute("xmlns", "urn:xmpp:member");

                foreach (var m in MemberList)
                {
                    item = xmlDoc.CreateElement("item");
                    item.SetAttribute("JID", m);
                    memberElement.AppendChild(item);

                    // A host item follows every member item, but only when the body text is
                    // exactly "deleteMember" and a compere is set. Example: members a and b with
                    // host h give the items JID=a, host=h, JID=b, host=h. The parser's
                    // deleteMember check wants a host item as the second child, which this order
                    // provides.
                    if (!string.IsNullOrEmpty(CompereJID) && body.text == "deleteMember")
                    {
                        item = xmlDoc.CreateElement("item");
                        item.SetAttribute("host", CompereJID);
                        memberElement.AppendChild(item);
                    }
                }
                return roomElement.OuterXml + memberElement.OuterXml;
            }

            return roomElement.OuterXml;
        }
    }
}
