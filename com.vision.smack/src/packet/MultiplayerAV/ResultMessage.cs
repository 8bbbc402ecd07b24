/*
 * Builds the reply message for an AV-room action. The child XML is a result element, then the room
 * element, then at most one more element: a video element when CameraJurisdiction is set,
 * otherwise a member element when MemberJID is non-empty. The pieces are joined as sibling
 * elements in one string.
 */
using System.Linq;
using System.Xml;

namespace com.vision.smack.packet.MultiplayerAV
{
    public class ResultMessage : AVRoomMessageBase
    {
        private bool? _cameraJurisdiction;

        public ResultEnum Result { get; set; }
        public MessageTypeEnum ResultMessageType { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// The setter ignores null. Once set to true or false, the value cannot be cleared back to
        /// null through this property.
        /// </summary>
        public bool? CameraJurisdiction
        {
            get { return _cameraJurisdiction; }
            set
            {
                if (value != null)
                {
                    _cameraJurisdiction = value;
                }
            }
        }

        public string MemberJID { get; set; }

        public ResultMessage(string id, string from,
                                    string to, string type, string body)
            : base(id, from, to, type)
        {
            this.body = new XmppMessage.Body(body);
        }

        public override string getChildElementXML()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement resultBodyElement = doc.CreateElement("result");
            // Result is read as an int. 0 gives "success", and any other value gives the inherited
            // TYPE_ERROR text.
            resultBodyElement.SetAttribute("info", (int)Result == 0 ? "success" : TYPE_ERROR);

            XmlElement roomChildElement = doc.CreateElement("room");
            roomChildElement.SetAttribute("xmlns", "urn:xmpp:room");

            XmlElement itemChildElement = doc.CreateElement("item");
            itemChildElement.SetAttribute("roomJID", RoomID);
            itemChildElement.SetAttribute("mucJID", ChatRoomJID);

            roomChildElement.AppendChild(itemChildElement);

            // The camera element takes precedence. If both CameraJurisdiction and MemberJID are
            // set, the member element is left out.
            if (_cameraJurisdiction != null)
            {                                
                XmlElement cameraElement = doc.CreateElement("video");

                // For example, true is written as cam="true" and false as cam="false".
                if (_cameraJurisdiction.Value)
                {
                    cameraElement.SetAttribute("cam", "true");
                }
                else
                {
                    cameraElement.SetAttribute("cam", "false");
                }

                return resultBodyElement.OuterXml + roomChildElement.OuterXml + cameraElement.OuterXml;
            }
            else if (!string.IsNullOrEmpty(MemberJID))
            {
                XmlElement memberElement = doc.CreateElement("member");
                memberElement.SetAttribute("xmlns", "urn:xmpp:member");

                XmlElement memnerItem = doc.CreateElement("item");
                memnerItem.SetAttribute("JID", MemberJID);

                memberElement.AppendChild(memnerItem);

                return resultBodyElement.OuterXml + roomChildElement.OuterXml + memberElement.OuterXml;
            }
            // With neither extra set, only the result and room elements are sent.
            return resultBodyElement.OuterXml + roomChildElement.OuterXml;
        }
    }
}
