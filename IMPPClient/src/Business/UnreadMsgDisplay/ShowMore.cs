/*
 * A click delegate and four ShowMore modes; ShowMoreUnread is 0, the default.
 */
namespace IMPP.Client.Business.UnreadMsgDisplay
{
    public delegate void ShowMoreClickedHandler();

    public enum ShowMoreType
    {
        ShowMoreUnread,
        ShowMore,
        NotShow,
        None
    }
}
