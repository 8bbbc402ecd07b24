/*
 * Holds the client-side model of one multi-user audio/video room: its ID, its linked chat room JID
 * and type, the compere, the voice/video pattern and state, and a dictionary of MemberInfo keyed
 * by member JID. Members enter the dictionary through JoinRoom or ChangeMember. LeaveRoom resets a
 * member but keeps the entry, while ChangeMember resets it and then removes it. The pattern starts
 * as Voice, and ChangePattern switches between Voice and Video.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IMPP.Client.MultiplayerAV.AVRoom
{
    public class MultiplayerAVRoom : IAVRoom
    {
        public string RoomID
        {
            get
            {
                return _roomID;
            }
        }

        public string CompereJID
        {
            get 
            { 
                return _compereJID; 
            }
            set
            { 
                _compereJID = value;
            }
        }
        public PatternEnum Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
        public RoomStateEnum RoomState
        {
            get{ return _roomState;}
            set { _roomState = value; }
        }

        public ChatRoomTypeEnum ChatRoomType
        {
            get{ return _chatRoomType;}
        }
        public string ChatRoomJID
        {
            get
            {
                return _chatRoomJID;
            }
        }

        public bool IgnoreInviteMessage
        {
            get { return _ignoreInviteMessage; }
            set { _ignoreInviteMessage = value; }
        }

        private string _roomID = string.Empty;
        private string _compereJID = string.Empty;
        private PatternEnum _pattern = PatternEnum.Voice;
        private RoomStateEnum _roomState = RoomStateEnum.Normal;
        private bool _ignoreInviteMessage = false;
        private ChatRoomTypeEnum _chatRoomType = ChatRoomTypeEnum.Reserve;
        private string _chatRoomJID = string.Empty;// 房间对应的聊天室ID

        /// <summary>
        /// 成员Dictionary
        /// </summary>
        public Dictionary<string, MemberInfo> MemberDictionary { get; set; }

        /// <summary>
        /// 多人房间类的构造函数
        /// </summary>
        /// <param name="roomID">房间ID</param>
        public MultiplayerAVRoom(string roomID, string chatRoomJID, ChatRoomTypeEnum chatRoomType)
        {
            _roomID = roomID;
            _chatRoomJID = chatRoomJID;
            _chatRoomType = chatRoomType;
            MemberDictionary = new Dictionary<string, MemberInfo>();
        }

        /// <summary>
        /// 成员加入音视频
        /// </summary>
        public void JoinRoom(string memberJID, bool CameraJurisdiction)
        {
            // A new MemberInfo starts in WaitJoin and is set to Joined below. An existing entry is
            // updated in place rather than replaced, so its channels and flags survive a repeated
            // join.
            if (!MemberDictionary.Keys.Contains(memberJID))
            {
                MemberInfo memberInfo = new MemberInfo(memberJID);
                MemberDictionary.Add(memberJID, memberInfo);
            }
            MemberInfo member = MemberDictionary[memberJID];
            member.MemberState = MemberStateEnum.Joined;
            member.CameraJurisdiction = CameraJurisdiction;
        }

        /// <summary>
        /// 加入新成员或者离开旧成员
        /// </summary>
        public void ChangeMember(string memberJID)
        {
            // Toggles membership: a known JID is reset and removed, and an unknown one is added in
            // WaitJoin state without being marked Joined.
            if (MemberDictionary.Keys.Contains(memberJID))
            {
                // 更改为离开房间
                MemberDictionary[memberJID].Init();
                // Init runs first, so the member's nonzero channels go through
                // MediaWorker.AVRefuseVoice before the entry is dropped.
                MemberDictionary.Remove(memberJID);
            }
            else
            {
                MemberInfo memberInfo = new MemberInfo(memberJID);
                MemberDictionary.Add(memberJID,memberInfo);
            }
        }

        /// <summary>
        /// 改变房间的模式
        /// </summary>
        public void ChangePattern()
        {
            // Any pattern other than Voice becomes Voice, and Voice becomes Video.
            if (Pattern == PatternEnum.Voice)
            {
                 Pattern=PatternEnum.Video;
            }
            else
            {
                Pattern=  PatternEnum.Voice;
            }
        }

        /// <summary>
        /// 改变主持人
        /// </summary>
        public void ChangeCompere(string compereJID)
        {
            // compereJID must already be a key in MemberDictionary, or the indexer below throws
            // KeyNotFoundException after CompereJID has already changed.
            CompereJID = compereJID;
            // Both bans are cleared for the new compere.
            MemberDictionary[compereJID].BannedSpeak = false;
            MemberDictionary[compereJID].BannedVideo = false;
        }

        /// <summary>
        /// 离开音视频房间
        /// </summary>
        public void LeaveRoom(string memberJID)
        {
            // Unknown JIDs are ignored. A known member stays in the dictionary in WaitJoin state,
            // unlike with ChangeMember, which removes the entry.
            if (MemberDictionary.Keys.Contains(memberJID))
            {
                MemberDictionary[memberJID].Init();
            }
        }
    }
}
