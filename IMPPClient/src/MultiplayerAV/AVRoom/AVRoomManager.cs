using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using com.vision.smack.packet.MultiplayerAV;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.MultiplayerAV.AVRoomMessage;
using IMPP.Client.MultiplayerAV.Media;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.MultiplayerAV.AVRoom
{
    /// <summary>
    /// 多人音视频房间管理：本端已知的房间（RoomDictionary）、本人加入的房间（JoinRoomID），
    /// 发往音视频房间服务（AudioVideo@域）的请求，以及房间事件的通知（OnAVRoomStateChange）。
    /// 服务端的答复由 AVRoomMessageCenter 处理，再经 TriggerEventInform 通知界面。
    /// </summary>
    public class AVRoomManager
    {
        /// <summary>
        /// 成员设备（MemberInfo.Camera / Mic）的取值
        /// </summary>
        public enum MemberDevice
        {
            Remove = -1,
            Off = 0,
            On = 1
        }

        private static AVRoomManager _instance;

        /// <summary>
        /// 多人音视频房间管理实例
        /// </summary>
        public static AVRoomManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AVRoomManager();
                }
                return _instance;
            }
        }

        private string _joinRoomID = string.Empty;

        /// <summary>
        /// 本端已知的房间，以房间ID为键
        /// </summary>
        public Dictionary<string, MultiplayerAVRoom> RoomDictionary { get; private set; }

        /// <summary>
        /// 本人当前加入的房间ID；未加入时为空串
        /// </summary>
        public string JoinRoomID
        {
            get { return _joinRoomID; }
            set { _joinRoomID = value ?? string.Empty; }
        }

        /// <summary>
        /// 房间状态变化
        /// </summary>
        public event AVRoomHandler OnAVRoomStateChange;

        /// <summary>
        /// 本人在其他终端加入了房间
        /// </summary>
        public event OtherTerminalsIoinedHandler OnOtherTerminalsIoined;

        private AVRoomManager()
        {
            RoomDictionary = new Dictionary<string, MultiplayerAVRoom>();
        }

        #region 事件通知

        public void TriggerEventInform(EventTypeEnum eventType, string roomID, string chatRoomJID, string body, params object[] parameterArray)
        {
            AVRoomHandler handler = OnAVRoomStateChange;
            if (handler != null)
            {
                handler(eventType, roomID, chatRoomJID, body, parameterArray);
            }
        }

        public void TriggerOtherTerminalsIoined(string roomID, string chatRoomJID)
        {
            OtherTerminalsIoinedHandler handler = OnOtherTerminalsIoined;
            if (handler != null)
            {
                handler(roomID, chatRoomJID);
            }
        }

        #endregion

        #region 本端房间

        /// <summary>
        /// 关闭本端的房间：释放成员的通道并移除房间
        /// </summary>
        public void CloseRoom(string roomID)
        {
            MultiplayerAVRoom room;
            if (string.IsNullOrEmpty(roomID) || !RoomDictionary.TryGetValue(roomID, out room))
            {
                return;
            }
            foreach (MemberInfo member in room.MemberDictionary.Values)
            {
                member.Init();
            }
            room.RoomState = RoomStateEnum.End;
            RoomDictionary.Remove(roomID);
        }

        /// <summary>
        /// 创建房间失败：移除创建时登记的房间
        /// </summary>
        public void CreateRoomFailed(string roomID)
        {
            RoomDictionary.Remove(roomID);
        }

        #endregion

        #region 请求

        /// <summary>
        /// 创建房间：先登记在本端（本人为主持人），服务端答复后由 AVRoomMessageCenter 处理
        /// </summary>
        public void CreateRoomRequest(string roomID, string chatRoomJID, List<string> memberList, PatternEnum pattern, ChatRoomTypeEnum chatRoomType)
        {
            MultiplayerAVRoom room = new MultiplayerAVRoom(roomID, chatRoomJID, chatRoomType);
            room.CompereJID = IMPPManager.Instance.UserInfo.Jid;
            room.Pattern = pattern;
            room.RoomState = RoomStateEnum.Building;
            RoomDictionary[roomID] = room;

            CreateRoomMessage message = NewMessage((id, from, to) => new CreateRoomMessage(id, from, to, "chat"), roomID, chatRoomJID);
            message.Pattern = PatternText(pattern);
            message.ChatRoomType = ChatRoomTypeText(chatRoomType);
            message.MaxMemberCount = AVRoomConsts.MAX_JOINED_MEMBER_COUNT;
            message.MemberList.AddRange(memberList);
            AVRoomMessageCenter.Instance.Send(message);
        }

        public void JoinRoomRequest(string roomID, string chatRoomJID, string memberJID)
        {
            JoinRoomMessage message = NewMessage((id, from, to) => new JoinRoomMessage(id, from, to, "chat"), roomID, chatRoomJID);
            message.MemberJID = memberJID;
            AVRoomMessageCenter.Instance.Send(message);
        }

        public void LeaveRoomRequest(string roomID, string chatRoomJID, string memberJID)
        {
            LeaveRoomMessage message = NewMessage((id, from, to) => new LeaveRoomMessage(id, from, to, "chat"), roomID, chatRoomJID);
            message.MemberJID = memberJID;
            MultiplayerAVRoom room;
            message.ChatRoomType = RoomDictionary.TryGetValue(roomID, out room) ? ChatRoomTypeText(room.ChatRoomType) : string.Empty;
            AVRoomMessageCenter.Instance.Send(message);
        }

        /// <summary>
        /// 增加（insertMember）或删除（deleteMember）房间成员；删除自己即退出并结束单人会话
        /// </summary>
        public void ChangeMemberRequest(string roomID, string chatRoomJID, List<string> memberList, ChangeMemberEnum changeMember)
        {
            SendChangeMember(roomID, chatRoomJID, memberList, changeMember == ChangeMemberEnum.Add ? "insertMember" : "deleteMember");
        }

        /// <summary>
        /// 邀请成员加入房间
        /// </summary>
        public void InviteMemberRequest(string roomID, string chatRoomJID, List<string> memberList)
        {
            SendChangeMember(roomID, chatRoomJID, memberList, "inviteMember");
        }

        /// <summary>
        /// 忽略房间邀请：本端不再提示，并告知服务端
        /// </summary>
        public void IgnoreInviteMessageRequest(string roomID, string chatRoomJID)
        {
            MultiplayerAVRoom room;
            if (RoomDictionary.TryGetValue(roomID, out room))
            {
                room.IgnoreInviteMessage = true;
            }
            AVRoomMessageCenter.Instance.Send(NewMessage((id, from, to) => new IgnoreInviteMessage(id, from, to, "chat"), roomID, chatRoomJID));
        }

        /// <summary>
        /// 通告成员的设备和通道；body 为操作：memberInfo、passagewayInfo、audioStart、videoStart、deskStart。
        /// 成员没有的设备（-1）不列出：接收端对每个列出的设备各触发一次事件，一对一通话把对方的每个 memberInfo 事件当作接听
        /// </summary>
        public void SetDeviceAndChannelRequest(string roomID, string chatRoomJID, MemberInfo member, string body)
        {
            DeviceAndChannelMessage message = NewDeviceMessage(roomID, chatRoomJID, body);
            if (member.Mic > -1)
            {
                message.MemberList.Add(new MessageMemberInfo
                {
                    JID = member.JID,
                    DeviceType = "audio",
                    Device = DeviceState(member.Mic),
                    Channel = member.VoiceChannel,
                    Rate = string.Empty
                });
            }
            if (member.Camera > -1)
            {
                bool desk = member.Camera == 2;
                message.MemberList.Add(new MessageMemberInfo
                {
                    JID = member.JID,
                    DeviceType = desk ? "desk" : "video",
                    Device = DeviceState(member.Camera),
                    Channel = desk && member.DeskChannel > 0 ? member.DeskChannel : member.VideoChannel,
                    Rate = member.Rate ?? string.Empty
                });
            }
            AVRoomMessageCenter.Instance.Send(message);
        }

        /// <summary>
        /// 在摄像头（isCamera）与共享桌面之间切换视频
        /// </summary>
        public void SendVideoChangeRequest(string roomID, string chatRoomJID, MemberInfo member, string body, bool isCamera)
        {
            DeviceAndChannelMessage message = NewDeviceMessage(roomID, chatRoomJID, body);
            message.MemberList.Add(new MessageMemberInfo
            {
                JID = member.JID,
                DeviceType = isCamera ? "video" : "desk",
                Device = DeviceState(member.Camera),
                Channel = member.VideoChannel,
                Rate = member.Rate ?? string.Empty
            });
            AVRoomMessageCenter.Instance.Send(message);
        }

        public void OpenCameraRequest(string roomID, string chatRoomJID)
        {
            AVRoomMessageCenter.Instance.Send(NewMessage((id, from, to) => new OpenCameraMessage(id, from, to, "chat"), roomID, chatRoomJID));
        }

        public void OpenDeskShareRequest(string roomID, string chatRoomJID)
        {
            AVRoomMessageCenter.Instance.Send(NewMessage((id, from, to) => new OpenDeskShareMessage(id, from, to, "chat"), roomID, chatRoomJID));
        }

        public void SetBannedSpeakRequest(string roomID, string chatRoomJID, string memberJID, bool bannedSpeak)
        {
            BannedSpeakMessage message = NewMessage((id, from, to) => new BannedSpeakMessage(id, from, to, "chat"), roomID, chatRoomJID);
            message.MemberJID = memberJID;
            message.BannedSpeak = bannedSpeak;
            AVRoomMessageCenter.Instance.Send(message);
        }

        public void SetBannedVideoRequest(string roomID, string chatRoomJID, string memberJID, bool bannedVideo)
        {
            BannedVideoMessage message = NewMessage((id, from, to) => new BannedVideoMessage(id, from, to, "chat"), roomID, chatRoomJID);
            message.MemberJID = memberJID;
            message.BannedVideo = bannedVideo;
            AVRoomMessageCenter.Instance.Send(message);
        }

        /// <summary>
        /// 切换房间模式（语音与视频互换），成功后由服务端通知全部成员
        /// </summary>
        public void ChangePatternRequest(string roomID, string chatRoomJID)
        {
            ChangePatternMessage message = NewMessage((id, from, to) => new ChangePatternMessage(id, from, to, "chat"), roomID, chatRoomJID);
            MultiplayerAVRoom room;
            PatternEnum current = RoomDictionary.TryGetValue(roomID, out room) ? room.Pattern : PatternEnum.Voice;
            message.Pattern = PatternText(current == PatternEnum.Voice ? PatternEnum.Video : PatternEnum.Voice);
            AVRoomMessageCenter.Instance.Send(message);
        }

        #endregion

        #region 状态服务器查询

        /// <summary>
        /// 从状态服务器取房间的成员信息，填入本端房间（本端没有该房间时先登记）
        /// </summary>
        public void GetAVRoomInfo(string ip, string port, string roomID)
        {
            try
            {
                Dictionary<string, object> answer = Query(ip, port, "roominfo&roomjid=" + Uri.EscapeDataString(roomID));
                if (answer == null || !answer.ContainsKey("room"))
                {
                    return;
                }
                ReadRoom(answer["room"] as Dictionary<string, object>);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 从状态服务器取本人所在（已加入或被邀请）的房间，登记在本端并返回；本人忽略了邀请的房间带 IgnoreInviteMessage
        /// </summary>
        public List<MultiplayerAVRoom> GetAVRoomList(string ip, string port, string jid)
        {
            List<MultiplayerAVRoom> rooms = new List<MultiplayerAVRoom>();
            try
            {
                Dictionary<string, object> answer = Query(ip, port, "roomlist&jid=" + Uri.EscapeDataString(jid));
                if (answer != null && answer.ContainsKey("rooms"))
                {
                    foreach (object item in (ArrayList)answer["rooms"])
                    {
                        MultiplayerAVRoom room = ReadRoom(item as Dictionary<string, object>);
                        if (room != null)
                        {
                            rooms.Add(room);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return rooms;
        }

        private static Dictionary<string, object> Query(string ip, string port, string query)
        {
            string url = string.Format("http://{0}:{1}/plugins/av/av?type={2}", ip, port, query);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Dictionary<string, object> answer = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                if (answer == null || !answer.ContainsKey("success") || !true.Equals(answer["success"]))
                {
                    return null;
                }
                return answer;
            }
        }

        /// <summary>
        /// 按状态服务器的房间信息更新（或登记）本端房间及其成员
        /// </summary>
        private MultiplayerAVRoom ReadRoom(Dictionary<string, object> data)
        {
            if (data == null)
            {
                return null;
            }
            string roomID = Text(data, "roomJID");
            if (string.IsNullOrEmpty(roomID))
            {
                return null;
            }
            MultiplayerAVRoom room;
            if (!RoomDictionary.TryGetValue(roomID, out room))
            {
                ChatRoomTypeEnum chatRoomType = ChatRoomTypeEnum.P2P;
                switch (Text(data, "chatroom"))
                {
                    case "group":
                        chatRoomType = ChatRoomTypeEnum.Reserve;
                        break;
                    case "dis":
                        chatRoomType = ChatRoomTypeEnum.Temp;
                        break;
                }
                room = new MultiplayerAVRoom(roomID, Text(data, "mucJID"), chatRoomType);
                room.RoomState = RoomStateEnum.Normal;
                RoomDictionary.Add(roomID, room);
            }
            room.CompereJID = Text(data, "host");
            room.Pattern = Text(data, "roomType") == "video" ? PatternEnum.Video : PatternEnum.Voice;
            if (data.ContainsKey("ignoreInvite"))
            {
                room.IgnoreInviteMessage = true.Equals(data["ignoreInvite"]);
            }

            ArrayList members = data.ContainsKey("members") ? data["members"] as ArrayList : null;
            if (members == null)
            {
                return room;
            }
            foreach (Dictionary<string, object> item in members.OfType<Dictionary<string, object>>())
            {
                string jid = Text(item, "JID");
                if (string.IsNullOrEmpty(jid))
                {
                    continue;
                }
                MemberInfo member;
                if (!room.MemberDictionary.TryGetValue(jid, out member))
                {
                    member = new MemberInfo(jid);
                    room.MemberDictionary.Add(jid, member);
                }
                ArrayList devices = item.ContainsKey("devices") ? item["devices"] as ArrayList : null;
                if (devices != null)
                {
                    foreach (Dictionary<string, object> device in devices.OfType<Dictionary<string, object>>())
                    {
                        uint channel;
                        uint.TryParse(Text(device, "passagewayInfo"), out channel);
                        DeviceTypeEnum deviceType = DeviceTypeEnum.Camera;
                        switch (Text(device, "type"))
                        {
                            case "audio":
                                deviceType = DeviceTypeEnum.Mic;
                                break;
                            case "desk":
                                deviceType = DeviceTypeEnum.Desk;
                                break;
                        }
                        string status = Text(device, "Status");
                        int state = status == "true" ? (deviceType == DeviceTypeEnum.Desk ? 2 : 1) : (status == "false" ? 0 : -1);
                        member.SetDeviceAndChannel(deviceType, state, channel, Text(device, "resolution"));
                    }
                }
                member.MemberState = Text(item, "state") == "joined" ? MemberStateEnum.Joined : MemberStateEnum.WaitJoin;
                member.BannedSpeak = Text(item, "speakingAuthority") == "off";
                member.BannedVideo = Text(item, "videoAuthority") == "off";
                member.IsSignIn = true.Equals(item.ContainsKey("signIn") ? item["signIn"] : null);
                member.Resource = Text(item, "resource");
                int order;
                if (int.TryParse(Text(item, "order"), out order))
                {
                    member.Order = order;
                }
            }
            return room;
        }

        private static string Text(Dictionary<string, object> data, string key)
        {
            object value;
            return data.TryGetValue(key, out value) && value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
        }

        #endregion

        #region 消息构造

        private T NewMessage<T>(Func<string, string, string, T> create, string roomID, string chatRoomJID) where T : AVRoomMessageBase
        {
            com.vision.smack.Jid me = IMPPManager.Instance.Connection.Jid;
            T message = create(Guid.NewGuid().ToString(), me.ToString(), "AudioVideo@" + me.Domain);
            message.RoomID = roomID;
            message.ChatRoomJID = chatRoomJID;
            return message;
        }

        private DeviceAndChannelMessage NewDeviceMessage(string roomID, string chatRoomJID, string body)
        {
            DeviceAndChannelMessage message = NewMessage((id, from, to) => new DeviceAndChannelMessage(id, from, to, "chat", body), roomID, chatRoomJID);
            MultiplayerAVRoom room;
            if (RoomDictionary.TryGetValue(roomID, out room))
            {
                message.Pattern = PatternText(room.Pattern);
                message.ChatRoomType = ChatRoomTypeText(room.ChatRoomType);
            }
            return message;
        }

        private void SendChangeMember(string roomID, string chatRoomJID, List<string> memberList, string body)
        {
            ChangeMemberMessage message = NewMessage((id, from, to) => new ChangeMemberMessage(id, from, to, "chat", body), roomID, chatRoomJID);
            message.MemberList.AddRange(memberList);
            MultiplayerAVRoom room;
            if (!string.IsNullOrEmpty(roomID) && RoomDictionary.TryGetValue(roomID, out room))
            {
                message.CompereJID = room.CompereJID;
                message.Pattern = PatternText(room.Pattern);
                message.ChatRoomType = ChatRoomTypeText(room.ChatRoomType);
            }
            AVRoomMessageCenter.Instance.Send(message);
        }

        /// <summary>
        /// 设备取值在消息中的状态：大于0为打开，0为关闭，小于0（无设备）为空
        /// </summary>
        private static bool? DeviceState(int device)
        {
            if (device > 0)
            {
                return true;
            }
            if (device == 0)
            {
                return false;
            }
            return null;
        }

        /// <summary>
        /// 消息中的房间模式，AVRoomMessageCenter 按 "video" 还原
        /// </summary>
        private static string PatternText(PatternEnum pattern)
        {
            return pattern == PatternEnum.Video ? "video" : "voice";
        }

        /// <summary>
        /// 消息中的聊天室类型，AVRoomMessageCenter 按 "group"、"dis" 还原，其余为单人会话
        /// </summary>
        private static string ChatRoomTypeText(ChatRoomTypeEnum chatRoomType)
        {
            switch (chatRoomType)
            {
                case ChatRoomTypeEnum.Reserve:
                    return "group";
                case ChatRoomTypeEnum.Temp:
                    return "dis";
                default:
                    return "single";
            }
        }

        #endregion
    }
}
