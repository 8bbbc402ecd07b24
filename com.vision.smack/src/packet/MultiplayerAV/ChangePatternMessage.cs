/*
 * Requests a switch of a room's dialogue mode. The body is "ConvertRoomType", and the child XML is
 * a single room item with the room ids and roomType set from Pattern. A result message with this
 * body is read by GetResultMessage as a ChangePattern result, with the member JID taken from the
 * first member item.
 */
using System.Linq;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室切换对话模式消息
    /// </summary>
    public class ChangePatternMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 聊天室模式
        /// </summary>
        public string Pattern { get; set; }

        public ChangePatternMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("ConvertRoomType");
        }

        public override string getChildElementXML()
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement roomElement = xmlDoc.CreateElement("room");
            roomElement.SetAttribute("xmlns", "urn:xmpp:room");
            System.Xml.XmlElement roomItem = xmlDoc.CreateElement("item");
            roomItem.SetAttribute("roomJID", RoomID);
            roomItem.SetAttribute("mucJID", ChatRoomJID);
            roomItem.SetAttribute("roomType", Pattern);
            roomElement.AppendChild(roomItem);

            return roomElement.OuterXml;
        }
    }
}
