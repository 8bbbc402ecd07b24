/*
 * Message that sets or lifts a member's speaking ban in an audio/video room. It writes the room
 * ids followed by one member item whose Speakingauthority is "off" when BannedSpeak is true and
 * "on" otherwise. This is the same attribute name and casing that GetBannedSpeakMessage reads back
 * when parsing.
 */
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室禁言消息
    /// </summary>
    public class BannedSpeakMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 管理员或主持人JID
        /// </summary>
        public string MemberJID { get; set; }
        /// <summary>
        /// 是否禁言
        /// </summary>
        public bool BannedSpeak { get; set; }

        public BannedSpeakMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            // The factory matches the lower-cased form, "speakingauthority", to route incoming
            // messages here.
            this.body = new Body("SpeakingAuthority");
        }

        public override string getChildElementXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            XmlElement roomItem = xmlDoc.CreateElement("item");
            roomItem.SetAttribute("roomJID", RoomID);
            roomItem.SetAttribute("mucJID", ChatRoomJID);
            roomElement.AppendChild(roomItem);

            XmlElement memberElement = xmlDoc.CreateElement("member");
            memberElement.SetAttribute("xmlns", "urn:xmpp:member");
            XmlElement memberItem = xmlDoc.CreateElement("item");
            memberItem.SetAttribute("JID", MemberJID);
            memberItem.SetAttribute("Speakingauthority", BannedSpeak ? "off" : "on");
            memberElement.AppendChild(memberItem);

            // The room element comes first and the member element follows as a sibling, with no
            // wrapper around them.
            return roomElement.OuterXml + memberElement.OuterXml;
        }
    }
}
