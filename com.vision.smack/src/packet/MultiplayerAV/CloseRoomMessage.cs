/*
 * Dissolves a room using the body "exit" and a single room item holding roomJID and mucJID. An
 * incoming message with the body "exit" is turned back into this type by GetCloseRoomMessage,
 * which needs no member data.
 */
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室解散消息
    /// </summary>
    public class CloseRoomMessage : AVRoomMessageBase
    {
        public CloseRoomMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("exit");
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
