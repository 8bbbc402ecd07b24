/*
 * Declines an invitation with the body "refuse" and one room item whose roomJID and mucJID come
 * from RoomID and ChatRoomJID. The caller must set both ids, because this type has no fields of
 * its own.
 */
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室无视邀请好友视频聊天消息
    /// </summary>
    public class IgnoreInviteMessage : AVRoomMessageBase
    {
        public IgnoreInviteMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("refuse");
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

            return roomElement.OuterXml;
        }
    }
}
