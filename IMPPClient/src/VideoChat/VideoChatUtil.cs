using System;
using System.Collections.Generic;

using IMPP.Client.Business.ChatManager.SingleChat;
using com.vision.smack;
using IMPP.Client.Framework.Utils;

using System.Windows.Forms;
using System.Threading;


using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.UI.SkinControl;
using IMPP.Client.MultiplayerAV.Define;
using IMPP.Client.Business.MultiAVManage.Classes;
using Utilities.Lib.Base.NLog;
using IMPP.Client.AudioChat;

namespace IMPP.Client.VideoChat
{
    /// <summary>
    /// Static helpers shared by the video call session and the dispatchers for rooms, devices and
    /// the media server.
    /// </summary>
    public class VideoChatUtil
    {
        public static  void LoadDeviceListCmb(SkinComboBox cmb)
        {
            MediaWorker.Instance.RefreshCamList();
            List<CameraDeviceSetting> settingList = Define.Instance.CameraSettingList;
            if (settingList != null && settingList.Count > 0)
            {
                foreach (CameraDeviceSetting device in settingList)
                {
                    cmb.Items.Add(device.DeviceName);
                }
                // The disable entry is added after the cameras, so combo indexes 0..n-1 match
                // CameraSettingList and index n means disabled.
                cmb.Items.Add("禁用");
            }
            else
            {
                // With no camera the combo holds only this text, so index 0 must not be read as a
                // device.
                cmb.Items.Add("没有安装摄像头");
            }
        }



        public static string SendP2PRoomCreationMessage(string otherJID, PatternEnum type)
        {
            string serverDomain = IMPPManager.Instance.Connection.Jid.Domain;
            // A new GUID per call gives a unique room id, e.g. "<guid>@" followed by the
            // connection's domain.
            string roomID = Guid.NewGuid().ToString() + "@" + serverDomain;
            // Chat room id is "self,other" in that order, so each side builds a different string
            // for the same pair.
            string chatRoomJID = IMPPManager.Instance.UserInfo.Jid + "," + otherJID;
            List<string> memberList = new List<string>();
            memberList.Add(IMPPManager.Instance.UserInfo.Jid);
            memberList.Add(otherJID);

            AVRoomManager.Instance.CreateRoomRequest(roomID, chatRoomJID, memberList, type, ChatRoomTypeEnum.P2P);

            return roomID;
        }

        public static void SendRoomCloseMessage(string roomJID)
        {
            List<string> jidList = new List<string>();
            jidList.Add(IMPPManager.Instance.UserInfo.Jid);
            // Throws KeyNotFoundException if the room is not in the local dictionary; callers rely
            // on their own catch.
            MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[roomJID];
            // Only the local user is removed; the room is left rather than destroyed.
            AVRoomManager.Instance.ChangeMemberRequest(roomJID, room.ChatRoomJID, jidList, ChangeMemberEnum.Remove);
        }

        public static void CloseMediaStream(string roomJID)
        {
            try
            {
                // 获取多人视频会话室的对象
                MultiplayerAVRoom room = AVRoomManager.Instance.RoomDictionary[roomJID];
                // 关闭摄像头和麦克风的使用
                MultiplayerAVRoomUpdater.CloseLocalDevice();
                // 告诉服务器客户端不再订阅通道中的语音和视频数据
                MultiplayerAVRoomUpdater.RefuseChannel(room);
                // 断开与媒体服务器的连接
                MediaWorker.Instance.Disconnect();

            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }  
        }

        public static frmP2PChat GetFrmChat(string jid)
        {
            P2PChat chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, jid, null, null);
            if (UtilsForm.ContainsFrm(chat))
            {
                frmP2PChat frmChat = (frmP2PChat)UtilsForm.GetChatOpenForm(chat);
                frmChat.WindowState = FormWindowState.Normal;
                frmChat.StartPosition = FormStartPosition.CenterScreen;
                frmChat.Show();
                frmChat.Activate();
                return frmChat;
            }
            return null;            
        }


        /// <summary>
        /// 连接多人视频服务器
        /// </summary>
        public static bool ConnectMediaServer()
        {
            try
            {
                // An existing connection is always dropped, so each call starts a fresh media
                // session.
                if (MediaWorker.Instance.IsConnect)
                {
                   MediaWorker.Instance.Disconnect();
                }
                // Gives the disconnect time to complete before reconnecting; this blocks the
                // calling thread, often the UI thread, for half a second.
                Thread.Sleep(500);
                // Port is parsed from the configuration text; a format error is caught and
                // reported as false.
                MediaWorker.Instance.Connect(Config.ServerInfo.MultiAVServer.IP, uint.Parse(Config.ServerInfo.MultiAVServer.Port));
                return true;
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
                return false;
            }   
        }

        public static void ProcessAbnormalRooms(List<MultiplayerAVRoom> rooms)
        {
            // Null input is ignored; an empty list does nothing.
            if (rooms == null) return;
            foreach (MultiplayerAVRoom room in rooms)
            {
                if (room.ChatRoomType == ChatRoomTypeEnum.P2P)
                {
                    AVRoomManager.Instance.GetAVRoomInfo(Config.ServerInfo.StatusServer.IP, Config.ServerInfo.StatusServer.Port, room.RoomID);
                    // Throws if the local user is not a member; the exception is not caught here
                    // and stops processing the remaining rooms.
                    MemberInfo member = room.MemberDictionary[IMPPManager.Instance.UserInfo.Jid];
                    // Only rooms this same client resource joined are closed; rooms joined from
                    // other terminals stay open.
                    if (member.MemberState == MemberStateEnum.Joined && member.Resource == CommMethod.GetVersion())
                    {
                        VideoChatUtil.SendRoomCloseMessage(room.RoomID);
                    }
                }
            }
        }

        /// <summary>
        /// 根据会话室挂断P2P通话
        /// </summary>
        /// <param name="roomJID">会话室地址</param>
        /// <param name="type">类型</param>
        public static void HangedUpP2PChatByRoom(string roomJID, PatternEnum type)
        {
            try
            {
                SingleAVSession avSession = null;
                if (type == PatternEnum.Voice)
                {
                    AudioChatDispatcher dispatcher = AudioChatDispatcher.GetInstance();
                    avSession = dispatcher.GetAVChatSession(dispatcher.GetOtherJIDByRoom(roomJID));
                }
                else if (type == PatternEnum.Video)
                {
                    VideoChatDispatcher dispatcher = VideoChatDispatcher.GetInstance();
                    avSession = dispatcher.GetAVChatSession(dispatcher.GetOtherJIDByRoom(roomJID));
                }
                // avSession stays null for any other pattern, or if no session is found, and then
                // the call throws into the catch below, which skips the delayed room.
                avSession.CloseAVSession();

                // A room request deferred while the call was active is replayed now that the call
                // is closed, and then cleared so it runs only once.
                DelayedTimeAVRoom delayTimeRoom = DelayedTimeProcessing.Instance.DelayedTimeAVRoom;
                if (delayTimeRoom != null)
                {
                    if (delayTimeRoom.OperationType == OperationTypeEnum.Create)
                    {
                        AVRoomManager.Instance.CreateRoomRequest(delayTimeRoom.RoomJID
                                                                , delayTimeRoom.ChatRoomJID
                                                                , delayTimeRoom.MemberList
                                                                , delayTimeRoom.Pattern
                                                                , delayTimeRoom.ChatRoomType);
                    }
                    else
                    {
                        // A join needs a media connection; a create request does not.
                        if (!MediaWorker.Instance.IsConnect)
                        {
                            MediaWorker.Instance.Connect(Config.ServerInfo.MultiAVServer.IP, uint.Parse(Config.ServerInfo.MultiAVServer.Port));
                        }
                        AVRoomManager.Instance.JoinRoomRequest(delayTimeRoom.RoomJID, delayTimeRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                    }

                    DelayedTimeProcessing.Instance.DelayedTimeAVRoom = null;
                }                
            }
            catch (Exception exp)
            {
                Loger.Error(exp);
            }    
        }


    }
}
