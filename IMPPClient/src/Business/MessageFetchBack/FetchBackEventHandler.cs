/*
 * Event-handler delegate in the standard sender-plus-args shape, taking FetchBackEventArgs.
 */
namespace IMPP.Client.Business.MessageFetchBack
{
    public delegate void FetchBackEventHandler(object sender, FetchBackEventArgs e);
}
