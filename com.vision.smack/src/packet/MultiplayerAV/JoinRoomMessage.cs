/*
 * Asks to join a room with the body "ClientJoinRoom", writing a member item holding MemberJID
 * followed by a room item with the ids. A reply with result info and the body "clientjoinroom" is
 * turned by GetResultMessage into a JoinRoom result. On success, that result carries the camera
 * permission read from the video element's cam attribute.
 */
using System.Linq;
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室加入消息
    /// </summary>
    public class JoinRoomMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 成员JID
        /// </summary>
        public string MemberJID { get; set; }

        public JoinRoomMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("ClientJoinRoom");
        }

        public override string getChildElementXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement memberElement = xmlDoc.CreateElement("member");
            memberElement.SetAttribute("xmlns", "urn:xmpp:member");
            XmlElement memberItem = xmlDoc.CreateElement("item");
            memberItem.SetAttribute("JID",MemberJID);
            memberElement.AppendChild(memberItem);
            XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            XmlElement roomItem = xmlDoc.CreateElement("item");
            roomItem.SetAttribute("roomJID", RoomID);
            roomItem.SetAttribute("mucJID", ChatRoomJID);
            roomElement.AppendChild(roomItem);

            return memberElement.OuterXml + roomElement.OuterXml;
        }
    }
}
