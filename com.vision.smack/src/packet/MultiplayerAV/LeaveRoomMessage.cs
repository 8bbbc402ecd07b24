/*
 * Announces that a member left a room, using the body "MemberExit". getChildElementXML writes a
 * room item with the ids and chatroom, then a member element. The member element's first item
 * holds MemberJID, and a second item holds host when CompereJID is set. GetLeaveRoomMessage reads
 * these same positions when parsing.
 */
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室离开消息
    /// </summary>
    public class LeaveRoomMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 离开房间的成员的JID
        /// </summary>
        public string MemberJID { get; set; }
        /// <summary>
        /// 主持人JID
        /// </summary>
        public string CompereJID { get; set; }
        /// <summary>
        /// 聊天室类型
        /// </summary>
        public string ChatRoomType { get; set; }

        public LeaveRoomMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("MemberExit");
        }

        public override string getChildElementXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            XmlElement roomItem = xmlDoc.CreateElement("item");
            roomItem.SetAttribute("roomJID", RoomID);
            roomItem.SetAttribute("mucJID", ChatRoomJID);
            roomItem.SetAttribute("chatroom", ChatRoomType);
            roomElement.AppendChild(roomItem);

            XmlElement memberElement = xmlDoc.CreateElement("member");
            memberElement.SetAttribute("xmlns", "urn:xmpp:member");
            XmlElement memberItem = xmlDoc.CreateElement("item");
            memberItem.SetAttribute("JID", MemberJID);
            memberElement.AppendChild(memberItem);
            // The host item goes second because GetLeaveRoomMessage takes the compere from the
            // next sibling of the first item. Without it, a parsed leave message is discarded.
            if (!string.IsNullOrEmpty(CompereJID))
            {
                memberItem = xmlDoc.CreateElement("item");
                memberItem.SetAttribute("host", CompereJID);
                memberElement.AppendChild(memberItem);
            }
            return roomElement.OuterXml + memberElement.OuterXml;
        }
    }
}
