/*
 * Invitation to a room. GetInviteMessage fills it from an incoming "ServerInvitedMember" message.
 * getChildElementXML writes a member item holding CompereJID, then a room item with the ids,
 * Pattern and ChatRoomType. HasMyJid is set only by the parser and is never written to XML.
 */
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室邀请好友视频聊天消息
    /// </summary>
    public class InviteMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 聊天室类型
        /// </summary>
        public string Pattern { get; set; }
        /// <summary>
        /// 主持人账号
        /// </summary>
        public string CompereJID { get; set; }
        /// <summary>
        /// 房间类型
        /// </summary>
        public string ChatRoomType { get; set; }
        /// <summary>
        /// 当前用户是否被邀请
        /// </summary>
        public bool HasMyJid { get; set; }

        public InviteMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            // The factory matches the lower-cased form of this body, "serverinvitedmember", to
            // route incoming messages here.
            this.body = new Body("ServerInvitedMember");
        }

        public override string getChildElementXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement memberElement = xmlDoc.CreateElement("member");
            memberElement.SetAttribute("xmlns", "urn:xmpp:member");
            XmlElement memberItem = xmlDoc.CreateElement("item");
            memberItem.SetAttribute("JID", CompereJID);
            memberElement.AppendChild(memberItem);
            XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            XmlElement roomItem = xmlDoc.CreateElement("item");
            roomItem.SetAttribute("roomJID", RoomID);
            roomItem.SetAttribute("mucJID", ChatRoomJID);
            roomItem.SetAttribute("roomType", Pattern);
            roomItem.SetAttribute("chatroom", ChatRoomType);
            roomElement.AppendChild(roomItem);

            // Here member comes before room, the reverse of most other room messages. The parser
            // finds children by name, so the order does not matter when the message is read back.
            return memberElement.OuterXml + roomElement.OuterXml;
        }
    }
}
