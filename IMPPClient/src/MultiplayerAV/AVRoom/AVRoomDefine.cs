namespace IMPP.Client.MultiplayerAV.AVRoom
{
    /// <summary>
    /// 音视频房间的模式
    /// </summary>
    public enum PatternEnum
    {
        Voice,
        Video
    }

    /// <summary>
    /// 房间对应的聊天室类型：P2P 为单人会话（Single 同义），Reserve 为工作组，Temp 为讨论组
    /// </summary>
    public enum ChatRoomTypeEnum
    {
        P2P,
        Reserve,
        Temp,
        /// <summary>the room's chat room is gone (the room list names it so)</summary>
        Destroy,
        Single = P2P
    }

    /// <summary>
    /// 房间状态
    /// </summary>
    public enum RoomStateEnum
    {
        Building,
        Normal,
        Closing,
        End
    }

    /// <summary>
    /// 成员于房间内的状态；NotSet 表示不改变当前状态
    /// </summary>
    public enum MemberStateEnum
    {
        NotSet,
        WaitJoin,
        Joined
    }

    /// <summary>
    /// 成员变更：增加或删除
    /// </summary>
    public enum ChangeMemberEnum
    {
        Add,
        Remove
    }

    /// <summary>
    /// 延时处理的操作：创建或加入房间
    /// </summary>
    public enum OperationTypeEnum
    {
        Create,
        Join
    }

    /// <summary>
    /// AVRoomManager.OnAVRoomStateChange 通知的房间事件
    /// </summary>
    public enum EventTypeEnum
    {
        CreateRoomSuccessed,
        CreateRoomFailed,
        JoinRoomSuccessed,
        JoinRoomFailed,
        RoomInvite,
        ChangeMember,
        ChangeCompere,
        LeaveRoom,
        CloseRoom,
        ChangePatternSuccessed,
        ChangePatternFailed,
        OpenCameraSuccessed,
        OpenCameraFailed,
        OpenDeskShareSuccessed,
        OpenDeskShareFailed,
        OpenDevice,
        CloseDevice,
        RemoveDevice,
        VideoChange,
        SetBannedSpeak,
        SetBannedVideo
    }

    /// <summary>
    /// 音视频房间
    /// </summary>
    public interface IAVRoom
    {
        string RoomID { get; }
        string ChatRoomJID { get; }
        string CompereJID { get; set; }
        PatternEnum Pattern { get; set; }
        ChatRoomTypeEnum ChatRoomType { get; }
        RoomStateEnum RoomState { get; set; }
    }

    /// <summary>
    /// 房间事件：eventType 事件，roomJID 房间，chatRoomJID 对应的聊天室，body 消息体，parameterArray 事件参数
    /// </summary>
    public delegate void AVRoomHandler(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray);

    /// <summary>
    /// 本人在其他终端加入了房间
    /// </summary>
    public delegate void OtherTerminalsIoinedHandler(string roomID, string chatRoomJID);
}
