/*
 * Builds an AV-room message whose body text comes from the caller. Its child XML lists each
 * member's device type, status, channel and resolution, followed by a room element that names the
 * room and chat-room JIDs inherited from AVRoomMessageBase. The optional chatroom and roomType
 * attributes appear only when ChatRoomType or Pattern is set. MessageMemberInfo is the per-member
 * row that feeds each item element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace com.vision.smack.packet.MultiplayerAV
{
    public class DeviceAndChannelMessage :  AVRoomMessageBase
    {
        public string Pattern { get; set; }

        public string ChatRoomType { get; set; }

        public List<MessageMemberInfo> MemberList { get; set; }

        public DeviceAndChannelMessage(string id, string from,
                                    string to, string type, string body)
            : base(id, from,to,type)
        {
            this.body = new XmppMessage.Body(body);
            // With no members added, the output still holds an empty member element with no item
            // children.
            MemberList = new List<MessageMemberInfo>();
        }

        public override string getChildElementXML()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement memberBodyElement = doc.CreateElement("member");
            // Setting xmlns as a plain attribute makes OuterXml write it into the element text.
            memberBodyElement.SetAttribute("xmlns", "urn:xmpp:member");

            XmlElement itemMemberBodyElement;

            foreach (MessageMemberInfo member in MemberList)
            {
                itemMemberBodyElement = doc.CreateElement("item");
                itemMemberBodyElement.SetAttribute("JID", member.JID);
                itemMemberBodyElement.SetAttribute("type", member.DeviceType);
                // Device is a nullable bool. True and false become "true" and "false", and a null
                // value becomes an empty string.
                itemMemberBodyElement.SetAttribute("Status", member.Device.ToString().ToLower());
                // Channel is written as decimal text, so 3 becomes "3".
                itemMemberBodyElement.SetAttribute("passagewayInfo", member.Channel.ToString());
                itemMemberBodyElement.SetAttribute("resolution", member.Rate);

                memberBodyElement.AppendChild(itemMemberBodyElement);
            }

            XmlElement roomChildElement = doc.CreateElement("room");
            roomChildElement.SetAttribute("xmlns", "urn:xmpp:room");            

            XmlElement itemChildElement = doc.CreateElement("item");
            itemChildElement.SetAttribute("roomJID", RoomID);
            itemChildElement.SetAttribute("mucJID", ChatRoomJID);

            // Empty or null settings are left out entirely instead of being written as empty
            // attributes.
            if (!string.IsNullOrEmpty(ChatRoomType))
            {
                itemChildElement.SetAttribute("chatroom", ChatRoomType);
            }

            if (!string.IsNullOrEmpty(Pattern))
            {
                itemChildElement.SetAttribute("roomType", Pattern);
            }

            roomChildElement.AppendChild(itemChildElement);
                      
            // Returns two sibling elements joined as one string. Neither element is appended to
            // doc, which is used only as an element factory.
            return memberBodyElement.OuterXml + roomChildElement.OuterXml;
        }
    }

    public class MessageMemberInfo
    {
        public string JID { get; set; }

        public string DeviceType { get; set; }

        public bool? Device { get; set; }

        public uint Channel { get; set; }

        public string Rate { get; set; }

    }
}
