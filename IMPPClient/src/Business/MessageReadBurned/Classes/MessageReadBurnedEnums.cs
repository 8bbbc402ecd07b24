/*
 * Enums for burn-after-reading messages, their open state and RTF item kinds.
 */
namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// This is a separate type from the MessageAlert MessageType, so code importing both namespaces
    /// must qualify the name.
    /// </summary>
    public enum MessageType
    {
        RTFMessage,
        FileTrans,
        Voice,
        /// <summary>文字消息（同 RTFMessage）</summary>
        Text = RTFMessage
    }

    public enum MsgBurnOpenState
    {
        NotOpen,
        Open,
        Burned
    }

    public enum RTFItemType
    {
        String,
        Animate,
        Face,
        NewLine,
        Image,
        File,
        Voice
    }
}
