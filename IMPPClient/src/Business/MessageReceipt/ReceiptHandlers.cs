/*
 * Delegates for checking a message's receipt detail and for sending a receipt through a
 * UCReceiptControl.
 */
namespace IMPP.Client.Business.MessageReceipt
{
    public delegate void CheckDetailHandler(string messgeID, string groupJid);

    public delegate void SendReceiptHandler(string messageID, string otherJid, string type, string groupJid, UCReceiptControl control);
}
