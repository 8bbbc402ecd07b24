/*
 * Builds the AV-room camera request with the fixed body "videoRequest".
 */
using System.Linq;
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    public class OpenCameraMessage : AVRoomMessageBase
    {
        public OpenCameraMessage(string id, string from,
                                    string to, string type)
            : base(id, from, to, type)
        {
            this.body = new XmppMessage.Body("videoRequest");         
        }

        /// <summary>
        /// The child XML is a single room element with one item naming the room and chat-room JIDs.
        /// </summary>
        public override string getChildElementXML()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement roomChildElement = doc.CreateElement("room");
            roomChildElement.SetAttribute("xmlns", "urn:xmpp:room");

            XmlElement itemChildElement = doc.CreateElement("item");
            itemChildElement.SetAttribute("roomJID", RoomID);
            itemChildElement.SetAttribute("mucJID", ChatRoomJID);

            roomChildElement.AppendChild(itemChildElement);
            return roomChildElement.OuterXml;
        }
    }

    
}
