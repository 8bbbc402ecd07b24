namespace IMPP.Client.MultiplayerAV.AVRoom
{
    /// <summary>
    /// A change of an audio/video room (member joined, left, device changed, ...): the room, the
    /// chat room it belongs to, the event's body and its further values.
    /// </summary>
    public delegate void AVRoomHandler(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray);
}
