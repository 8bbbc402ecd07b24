namespace IMPP.Client.Business.ChatManager.WorkGroup.Classes
{
    /// <summary>A group message that mentions the user: its id (to find it in the chat) and its text.</summary>
    public class AtMyMessage
    {
        public string MessageID { get; set; }

        public string MessageText { get; set; }
    }
}
