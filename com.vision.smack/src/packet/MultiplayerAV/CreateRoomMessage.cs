/*
 * Requests a new room with the body "create". It writes a room item with the ids, mode, chat room
 * type and member limit, followed by a member element with one item per JID in MemberList. Unlike
 * ChangeMemberMessage, the member element is written even when the list is empty. Every attribute
 * of the room item is written on every call, whether or not its property was set.
 */
using System.Collections.Generic;
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室创建消息
    /// </summary>
    public class CreateRoomMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 成员列表
        /// </summary>
        public List<string> MemberList { get; set; }
        /// <summary>
        /// 聊天室对话模式
        /// </summary>
        public string Pattern { get; set; }
        /// <summary>
        /// 聊天室最大成员数
        /// </summary>
        public int MaxMemberCount { get; set; }
        /// <summary>
        /// 聊天室类型
        /// </summary>
        public string ChatRoomType { get; set; }

        public CreateRoomMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("create");
            // MemberList starts empty, so callers add the invited JIDs to it before the XML is
            // written.
            MemberList = new List<string>();
        }

        public override string getChildElementXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            XmlElement roomItem = xmlDoc.CreateElement("item");
            roomItem.SetAttribute("roomJID", RoomID);
            roomItem.SetAttribute("mucJID", ChatRoomJID);
            roomItem.SetAttribute("roomType", Pattern);
            roomItem.SetAttribute("chatroom", ChatRoomType);
            // MaxMemberCount is written as its decimal text with no range check. Example: 8 gives
            // roomMemberLimit="8", and an unset limit gives "0".
            roomItem.SetAttribute("roomMemberLimit", MaxMemberCount.ToString());
            roomElement.AppendChild(roomItem);

            XmlElement memberElement = xmlDoc.CreateElement("member");
            memberElement.SetAttribute("xmlns", "urn:xmpp:member");

            // An empty list still produces a member element, just with no items in it.
            foreach (var m in MemberList)
            {
                roomItem = xmlDoc.CreateElement("item");
                roomItem.SetAttribute("JID", m);
                memberElement.AppendChild(roomItem);
            }
            return roomElement.OuterXml + memberElement.OuterXml;
        }
    }
}
