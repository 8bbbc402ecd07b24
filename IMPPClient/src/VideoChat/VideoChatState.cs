namespace IMPP.Client.VideoChat
{
    /// <summary>
    /// 单人音视频会话的状态：空闲、邀请对方中、被对方邀请、通话中
    /// </summary>
    public enum videoChatState
    {
        idle,
        inviting,
        invited,
        inChat
    }
}
