/*
 * Turns incoming audio/video chat-room XML into typed message objects and raises them to
 * subscribers. It also writes the child XML for some outgoing room messages.
 * AVRoomMessageFactory.GetMessageEntity parses the raw message once and collects the result info,
 * the room item, the video camera flag and the member element. It then picks one Get…Message
 * builder, by the presence of result info or else by the lower-cased body text, and each builder
 * copies RoomID and ChatRoomJID from the shared room item. AVRoomMessageManager.ProccessPacket
 * forwards any AVRoomMessageBase packet to OnAVRoomMessageArrived. The message classes set their
 * body text in the constructor and write a room element, sometimes with a member element, in
 * getChildElementXML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室消息管理器
    /// </summary>
    public class AVRoomMessageManager : Manager
    {
        /// <summary>
        /// Subscribers receive the packet typed as the base class and must test its runtime type,
        /// such as BannedVideoMessage, to reach the specific fields.
        /// </summary>
        public delegate void AVRoomMessageHandler(AVRoomMessageBase message);
        /// <summary>
        /// 视音频聊天室消息到达事件
        /// </summary>
        public event AVRoomMessageHandler OnAVRoomMessageArrived;

        /// <summary>
        /// No state of its own; the connection is handed to Manager.
        /// </summary>
        public AVRoomMessageManager(XMPPConnection xmppConnection)
            : base(xmppConnection)
        {
        }

        /// <summary>
        /// 处理消息包
        /// </summary>
        /// <param name="packet"></param>
        public override void ProccessPacket(Packet packet)
        {
            // Packets outside the AVRoomMessageBase family are dropped here without notice. So is
            // every packet while no handler is subscribed.
            if (packet is AVRoomMessageBase && OnAVRoomMessageArrived != null)
            {
                // Handlers run synchronously inside ProccessPacket, so an exception thrown by a
                // handler propagates out of this method to its caller.
                OnAVRoomMessageArrived(packet as AVRoomMessageBase);
            }
        }
    }
}

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室禁用视频消息
    /// </summary>
    public class BannedVideoMessage : AVRoomMessageBase
    {
        /// <summary>
        /// 被禁用视频的账号
        /// </summary>
        public string MemberJID { get; set; }
        /// <summary>
        /// 是否被禁言视频
        /// </summary>
        public bool BannedVideo { get; set; }

        /// <summary>
        /// The factory matches the lower-cased form of this body text, "videoauthority", to route
        /// an incoming message to GetBannedVideoMessage.
        /// </summary>
        public BannedVideoMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            this.body = new Body("videoAuthority");
        }

        /// <summary>
        /// Writes a room element holding the room ids and a member element whose single item holds
        /// the member JID and the flag. The two elements are concatenated as siblings, not nested.
        /// Example: BannedVideo true gives videoAuthority="off" and false gives "on", the same
        /// convention GetBannedVideoMessage reads back.
        /// </summary>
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
            memberItem.SetAttribute("videoAuthority", BannedVideo ? "off" : "on");
            memberElement.AppendChild(memberItem);

            return roomElement.OuterXml + memberElement.OuterXml;
        }
    }

    /// <summary>
    /// 视音频聊天室远程桌面共享消息
    /// </summary>
    public class OpenDeskShareMessage : AVRoomMessageBase
    {
        public OpenDeskShareMessage(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
            // A result message with this body, lower-cased to "deskrequest", is mapped by
            // GetResultMessage to the OpenDeskShare result type.
            this.body = new Body("deskRequest");
        }

        /// <summary>
        /// Only the room element is written; this request carries no member data.
        /// </summary>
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

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天房间消息基类
    /// </summary>
    public class AVRoomMessageBase : XmppMessage
    {
        /// <summary>
        /// 服务端视音频聊天室ID
        /// </summary>
        public string RoomID { get; set; }
        /// <summary>
        /// 对应视音频聊天室的聊天室JID
        /// </summary>
        public string ChatRoomJID { get; set; }

        /// <summary>
        /// 视音频聊天室消息构造函数
        /// </summary>
        /// <param name="id">消息ID</param>
        /// <param name="to">发送对象</param>
        /// <param name="from">发送者账号</param>
        /// <param name="type">消息类型</param>
        public AVRoomMessageBase(string id, string from, string to, string type)
            : base(id, from, to, type)
        {
        }

        /// <summary>
        ///消息类的构建消息内容的XML格式(视音频消息不走到这个方法里)
        /// </summary>
        /// <returns>视音频消息的XML格式</returns>
        public override string getChildElementXML()
        {
            // Returns empty child XML. Each concrete room message overrides this with its own room
            // and member elements.
            return string.Empty;
        }
    }
}

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>
    /// 视音频聊天室消息工厂类
    /// </summary>
    public class AVRoomMessageFactory
    {
        /// <summary>
        /// 获得视音频聊天室消息实体
        /// </summary>
        /// <param name="xmppMessage">整个xml消息</param>
        /// <param name="id">消息ID</param>
        /// <param name="to">发送对象</param>
        /// <param name="from">发送者账号</param>
        /// <param name="type">消息类型</param>
        /// <param name="body">消息内容</param>
        /// <returns>视音频聊天室消息实体</returns>
        public static AVRoomMessageBase GetMessageEntity(string xmppMessage, string id, string from, string to, string type, string body)
        {
#region
            // The whole parse sits in one try block. Malformed XML, or an exception thrown inside
            // any builder, is logged together with the raw message and ends in the null return at
            // the bottom.
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // xmppMessage must hold the complete message XML. Only the direct children of its
                // root element are examined below.
                xmlDocument.LoadXml(xmppMessage);

                // These stay empty strings when the message lacks the matching element or
                // attribute, and the builders receive them in that state.
                string roomJID = string.Empty, chatRoomJID = string.Empty, roomType = string.Empty;
                string chatroom = string.Empty, info = string.Empty, camera = string.Empty;
                string host = string.Empty;
                XmlNode memberNode = null;
                // Children are scanned in document order and later matches overwrite earlier
                // values. So if two room elements are present, the attributes of the last one that
                // carries them win.
                foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
                {
                    if (node.Name == "result")
                    {
                        // A non-empty info attribute on result is what later marks the whole
                        // message as a reply to a request.
                        if (node.Attributes["info"] != null)
                        {
                            info = node.Attributes["info"].Value;
                        }
                    }
                    else if (node.Name == "room")
                    {
                        // Only the first child of room is read, and only when that child is named
                        // item; any further items are ignored.
                        if (node.ChildNodes.Count > 0 && node.FirstChild.Name == "item")
                        {
                            if (node.FirstChild.Attributes["roomJID"] != null)
                            {
                                roomJID = node.FirstChild.Attributes["roomJID"].Value;
                            }
                            if (node.FirstChild.Attributes["mucJID"] != null)
                            {
                                chatRoomJID = node.FirstChild.Attributes["mucJID"].Value;
                            }
                            if (node.FirstChild.Attributes["roomType"] != null)
                            {
                                roomType = node.FirstChild.Attributes["roomType"].Value;
                            }
                            if (node.FirstChild.Attributes["chatroom"] != null)
                            {
                                chatroom = node.FirstChild.Attributes["chatroom"].Value;
                            }
                            if (node.FirstChild.Attributes["host"] != null)
                            {
                                host = node.FirstChild.Attributes["host"].Value;
                            }
                        }
                    }
                    else if (node.Name == "video")
                    {
                        // The camera flag is taken only from the cam attribute of a video element.
                        // It matters only for join-room results.
                        if (node.Attributes["cam"] != null)
                        {
                            camera = node.Attributes["cam"].Value;
                        }
                    }
                    else if (node.Name == "member")
                    {
                        // The member element is kept whole, and only when it has at least one
                        // child, so builders that read memberNode.FirstChild can rely on it. A
                        // later member element with children replaces an earlier one.
                        if (node.ChildNodes.Count > 0)
                        {
                            memberNode = node;
                        }
                    }
                }

#region 请求结果消息
                // The result check comes before every body check. Any message whose result element
                // has a non-empty info is treated as a reply, whatever its body says. Example:
                // body "ClientJoinRoom" together with result info="ok" becomes a JoinRoom
                // ResultMessage, not an invite or device message.
                if (!string.IsNullOrEmpty(info))
                {
                    return GetResultMessage(roomJID, chatRoomJID, info, camera, memberNode, id, from, to, type, body);
                }
#endregion
#region 聊天室邀请消息
                else if (body.ToLower() == "serverinvitedmember")
                {
                    return GetInviteMessage(roomJID, chatRoomJID, roomType, chatroom, memberNode, id, from, to, type);
                }
#endregion
#region 设备和信道消息
                else if (body.ToLower() == "passagewayinfo" || body.ToLower() == "memberinfo" || body.ToLower() == "videostart" || body.ToLower() == "deskstart" || body.ToLower() == "videochange" || body.ToLower() == "audiostart")
                {
                    // Without a member element these bodies produce no message and fall through to
                    // the null return.
                    if (memberNode != null)
                    {
                        return GetDeviceAndChannelMessage(roomJID, chatRoomJID, chatroom, memberNode, id, from, to, type, body);
                    }
                }
#endregion
#region 禁言消息
                else if (body.ToLower() == "speakingauthority" && memberNode != null)
                {
                    return GetBannedSpeakMessage(roomJID, chatRoomJID, memberNode, id, from, to, type);
                }
#endregion
#region 禁用视频消息
                else if (body.ToLower() == "videoauthority" && memberNode != null)
                {
                    return GetBannedVideoMessage(roomJID, chatRoomJID, memberNode, id, from, to, type);
                }
#endregion
#region 成员离开聊天室消息
                else if (body.ToLower() == "memberexit" && memberNode != null)
                {
                    return GetLeaveRoomMessage(roomJID, chatRoomJID, chatroom, memberNode, id, from, to, type);
                }
#endregion
#region 聊天室解散消息
                else if (body.ToLower() == "exit")
                {
                    // Only the room ids are needed to build a close message.
                    return GetCloseRoomMessage(roomJID, chatRoomJID, id, from, to, type);
                }
#endregion
#region 聊天室成员变更消息
                else if (body.ToLower() == "insertmember" || body.ToLower() == "deletemember" || body.ToLower() == "invitemember")
                {
                    // Member-change bodies are routed even without a member element;
                    // GetChangeMemberMessage decides what each body requires.
                    return GetChangeMemberMessage(roomJID, chatRoomJID, roomType, chatroom, host, memberNode, id, from, to, type, body);
                }
#endregion
            }
            catch (Exception ex)
            {
                Loger.Error(xmppMessage, ex);
            }
#endregion
            // Reached for unknown bodies, for missing required member data, and after a caught
            // exception. Callers get null in all of these cases.
            return null;
        }

        /// <summary>
        /// Builds the reply to one of the client's own requests. The info text decides success or
        /// error, and the body names which request is being answered.
        /// </summary>
        private static ResultMessage GetResultMessage(string roomJID, string chatRoomJID, string info, string video, XmlNode memberNode, string id, string from, string to, string type, string body)
        {
            ResultMessage resultMessage = new ResultMessage(id, from, to, type, body);
            resultMessage.RoomID = roomJID;
            resultMessage.ChatRoomJID = chatRoomJID;

            // Any info starting with "error", in any casing, counts as an error and is kept in
            // Message; all other text counts as success. Example: info="Error:full" gives Error
            // with Message "Error:full", while info="ok" gives Success and leaves Message unset.
            if (info.ToLower().StartsWith("error"))
            {
                resultMessage.Result = ResultEnum.Error;
                resultMessage.Message = info;
            }
            else
            {
                resultMessage.Result = ResultEnum.Success;
            }

            switch (body.ToLower())
            {
                // The body "room" marks the reply to a create-room request.
                case "room": resultMessage.ResultMessageType = MessageTypeEnum.CreateRoom; break;
                case "clientjoinroom":
                    resultMessage.ResultMessageType = MessageTypeEnum.JoinRoom;
                    if (resultMessage.Result == ResultEnum.Success)
                    {
                        bool cameraJurisdiction = false;
                        // video holds the cam attribute of the video element. TryParse accepts
                        // only "true" or "false", so empty or other text leaves CameraJurisdiction
                        // false. Example: cam="True" gives true, and no video element gives false.
                        // The flag is read only on a successful join.
                        bool.TryParse(video.ToLower(), out cameraJurisdiction);
                        resultMessage.CameraJurisdiction = cameraJurisdiction;
                    }
                    break;
                case "convertroomtype":
                    resultMessage.ResultMessageType = MessageTypeEnum.ChangePattern;
                    // Replies with this body need the member element; the first item's JID is
                    // copied to MemberJID. A missing JID is logged and the whole reply is
                    // discarded.
                    XmlNode itemNode = memberNode.FirstChild;
                    if (itemNode.Attributes["JID"] == null)
                    {
                        Loger.Error(memberNode.InnerXml, new ApplicationException(string.Format("消息编号为{0}的请求结果消息内容缺失", id)));
                        return null;
                    }
                    resultMessage.MemberJID = itemNode.Attributes["JID"].Value;
                    break;
                case "deskrequest": resultMessage.ResultMessageType = MessageTypeEnum.OpenDeskShare; break;
                // Any other body, including unknown ones, is reported as an OpenCamera result.
                default: resultMessage.ResultMessageType = MessageTypeEnum.OpenCamera; break;
            }

            return resultMessage;
        }
        /// <summary>
        /// The first member item's JID becomes CompereJID. HasMyJid tells whether the current
        /// account's bare JID appears among the member items.
        /// </summary>
        private static InviteMessage GetInviteMessage(string roomJID, string chatRoomJID, string roomType, string chatroom, XmlNode memberNode, string id, string from, string to, string type)
        {
            // The factory can pass a null memberNode for this body, so the null check comes first.
            // Without a JID on the first item, the invitation is logged and dropped.
            if (memberNode == null||memberNode.FirstChild.Attributes["JID"] == null)
            {
                Loger.Error(new ApplicationException(string.Format("消息编号为{0}的聊天室邀请消息内容缺失", id)));
                return null;
            }
            bool hasMyJid = false;
            // Any exception while reading the current bare JID or an item is swallowed here. For
            // example, an item without a JID attribute throws, and HasMyJid then stays false. A
            // match found earlier ends the loop before later items are read.
            try
            {
                string myBareJid = SmarkManager.SmarkManagerInstance.Connection.Jid.getBareJid();
                foreach (XmlNode node in memberNode.ChildNodes)
                {
                    // The comparison is exact and case-sensitive, so an item holding a full JID
                    // with a resource does not match the bare JID.
                    if (node.Attributes["JID"].Value == myBareJid)
                    {
                        hasMyJid = true;
                        break;
                    }
                }
            }
            catch { }
            InviteMessage inviteMessage = new InviteMessage(id, from, to, type);
            inviteMessage.RoomID = roomJID;
            inviteMessage.ChatRoomJID = chatRoomJID;
            inviteMessage.Pattern = roomType;
            inviteMessage.ChatRoomType = chatroom;
            inviteMessage.CompereJID = memberNode.FirstChild.Attributes["JID"].Value;
            inviteMessage.HasMyJid = hasMyJid;
            return inviteMessage;
        }
        /// <summary>
        /// Builds one MessageMemberInfo per member item. Every item must carry JID, type,
        /// resolution and Status, or the whole message is logged and discarded, even if earlier
        /// items were valid.
        /// </summary>
        private static DeviceAndChannelMessage GetDeviceAndChannelMessage(string roomJID, string chatRoomJID, string chatroom, XmlNode memberNode, string id, string from, string to, string type, string body)
        {
            DeviceAndChannelMessage deviceAndChannelMessage = new DeviceAndChannelMessage(id, from, to, type, body);
            deviceAndChannelMessage.RoomID = roomJID;
            deviceAndChannelMessage.ChatRoomJID = chatRoomJID;
            deviceAndChannelMessage.MemberList = new List<MessageMemberInfo>();
            // ChatRoomType stays unset when the room item had no chatroom attribute.
            if (!string.IsNullOrEmpty(chatroom))
            {
                deviceAndChannelMessage.ChatRoomType = chatroom;
            }

            foreach (XmlNode node in memberNode.ChildNodes)
            {
                if (node.Attributes["JID"] == null || node.Attributes["type"] == null || node.Attributes["resolution"] == null || node.Attributes["Status"] == null)
                {
                    Loger.Error(memberNode.InnerXml, new ApplicationException(string.Format("消息编号为{0}的设备和信道消息内容缺失", id)));
                    return null;
                }
                MessageMemberInfo memberInfo = new MessageMemberInfo();
                memberInfo.JID = node.Attributes["JID"].Value;
                memberInfo.DeviceType = node.Attributes["type"].Value;
                memberInfo.Rate = node.Attributes["resolution"].Value;
                string status = node.Attributes["Status"].Value.ToLower();
                // Status maps to three Device states: an empty value gives null, "true" in any
                // casing gives true, and any other text gives false. Example: Status="" gives
                // null, Status="FALSE" gives false.
                if (string.IsNullOrEmpty(status))
                {
                    memberInfo.Device = null;
                }
                else
                {
                    bool deviceStatus = false;
                    bool.TryParse(status, out deviceStatus);
                    memberInfo.Device = deviceStatus;
                }
                // Text that does not parse as an unsigned integer leaves Channel at 0. Example:
                // "3" gives 3, while "-1" or "abc" gives 0.
                uint passagewayInfo = 0;
                uint.TryParse(node.Attributes["passagewayInfo"].Value, out passagewayInfo);
                memberInfo.Channel = passagewayInfo;
                deviceAndChannelMessage.MemberList.Add(memberInfo);
            }
            return deviceAndChannelMessage;
        }
        /// <summary>
        /// Only the first member item is read. BannedSpeak is set only when Speakingauthority is
        /// "off" in any casing; any other value leaves it false.
        /// </summary>
        private static BannedSpeakMessage GetBannedSpeakMessage(string roomJID, string chatRoomJID, XmlNode memberNode, string id, string from, string to, string type)
        {
            BannedSpeakMessage bannedSpeakMessage = new BannedSpeakMessage(id, from, to, type);
            bannedSpeakMessage.RoomID = roomJID;
            bannedSpeakMessage.ChatRoomJID = chatRoomJID;
            XmlNode itemNode = memberNode.FirstChild;
            // Attribute names are matched case-sensitively, so an item spelled speakingAuthority
            // counts as missing and the message is dropped.
            if (itemNode.Attributes["JID"] == null || itemNode.Attributes["Speakingauthority"] == null)
            {
                Loger.Error(memberNode.InnerXml, new ApplicationException(string.Format("消息编号为{0}的禁言消息内容缺失", id)));
                return null;
            }
            if (itemNode.Attributes["Speakingauthority"].Value.ToLower() == "off")
            {
                bannedSpeakMessage.BannedSpeak = true;
            }
            bannedSpeakMessage.MemberJID = itemNode.Attributes["JID"].Value;
            return bannedSpeakMessage;
        }
        /// <summary>
        /// Follows the same rules as the speaking ban: only the first item is read, and "off" in
        /// any casing means banned.
        /// </summary>
        private static BannedVideoMessage GetBannedVideoMessage(string roomJID, string chatRoomJID, XmlNode memberNode, string id, string from, string to, string type)
        {
            BannedVideoMessage bannedVideoMessage = new BannedVideoMessage(id, from, to, type);
            bannedVideoMessage.RoomID = roomJID;
            bannedVideoMessage.ChatRoomJID = chatRoomJID;
            XmlNode itemNode = memberNode.FirstChild;
            if (itemNode.Attributes["JID"] == null || itemNode.Attributes["videoAuthority"] == null)
            {
                Loger.Error(memberNode.InnerXml, new ApplicationException(string.Format("消息编号为{0}的禁用视频消息内容缺失", id)));
                return null;
            }
            if (itemNode.Attributes["videoAuthority"].Value.ToLower() == "off")
            {
                bannedVideoMessage.BannedVideo = true;
            }
            bannedVideoMessage.MemberJID = itemNode.Attributes["JID"].Value;
            return bannedVideoMessage;
        }
        /// <summary>
        /// Expects the first member item to hold the leaving member's JID and the next sibling to
        /// hold host. If either is missing, the message is logged and dropped. CompereJID is taken
        /// from that second item.
        /// </summary>
        private static LeaveRoomMessage GetLeaveRoomMessage(string roomJID, string chatRoomJID, string chatroom, XmlNode memberNode, string id, string from, string to, string type)
        {
            if (memberNode.FirstChild.Attributes["JID"] == null || memberNode.FirstChild.NextSibling == null || memberNode.FirstChild.NextSibling.Attributes["host"] == null)
            {
                Loger.Error(memberNode.InnerXml, new ApplicationException(string.Format("消息编号为{0}的离开聊天室消息内容缺失", id)));
                return null;
            }
            LeaveRoomMessage leaveRoomMessage = new LeaveRoomMessage(id, from, to, type);
            leaveRoomMessage.RoomID = roomJID;
            leaveRoomMessage.ChatRoomJID = chatRoomJID;
            leaveRoomMessage.ChatRoomType = chatroom;
            leaveRoomMessage.MemberJID = memberNode.FirstChild.Attributes["JID"].Value;
            leaveRoomMessage.CompereJID = memberNode.FirstChild.NextSibling.Attributes["host"].Value;
            return leaveRoomMessage;
        }
        private static CloseRoomMessage GetCloseRoomMessage(string roomJID, string chatRoomJID, string id, string from, string to, string type)
        {
            CloseRoomMessage closeRoomMessage = new CloseRoomMessage(id, from, to, type);
            closeRoomMessage.RoomID = roomJID;
            closeRoomMessage.ChatRoomJID = chatRoomJID;
            return closeRoomMessage;
        }
        /// <summary>
        /// Only deleteMember requires the member element with a JID item followed by a host item.
        /// Insert and invite messages may lack a member element and then carry an empty MemberList.
        /// </summary>
        private static ChangeMemberMessage GetChangeMemberMessage(string roomJID, string chatRoomJID, string roomType, string chatroom, string host, XmlNode memberNode, string id, string from, string to, string type, string body)
        {
            if (body.ToLower() == "deletemember")
            {
                if (memberNode == null ||memberNode.FirstChild.Attributes["JID"] == null || memberNode.FirstChild.NextSibling == null || memberNode.FirstChild.NextSibling.Attributes["host"] == null)
                {
                    Loger.Error(memberNode == null ? string.Empty : memberNode.InnerXml, new ApplicationException(string.Format("消息编号为{0}的成员变更消息内容缺失", id)));
                    return null;
                }
            }
            ChangeMemberMessage changeMemberMessage = new ChangeMemberMessage(id, from, to, type, body);
            changeMemberMessage.RoomID = roomJID;
            changeMemberMessage.ChatRoomJID = chatRoomJID;
            changeMemberMessage.Pattern = roomType;
            changeMemberMessage.ChatRoomType = chatroom;
            // CompereJID starts from the room item's host and is overwritten by every member item
            // that carries host, so the last one wins. Example: room host="a" with member items
            // JID="x" and host="b" gives CompereJID "b" and MemberList ["x"].
            changeMemberMessage.CompereJID = host;

            if (memberNode != null)
            {
                foreach (XmlNode node in memberNode.ChildNodes)
                {
                    // Items without a JID, such as host-only items, are not added to MemberList.
                    if (node.Attributes["JID"] != null)
                    {
                        changeMemberMessage.MemberList.Add(node.Attributes["JID"].Value);
                    }
                    if (node.Attributes["host"] != null)
                    {
                        changeMemberMessage.CompereJID = node.Attributes["host"].Value;
                    }
                }
            }
            return changeMemberMessage;
        }
    }
}
