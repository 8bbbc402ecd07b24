/*
 * Callback type reporting one upload's MessageInfo and success flag, and passing along an
 * AutoResetEvent.
 */
using System.Threading;

namespace IMPP.Client.Business.ChatManager.ImagesUpload
{
    public delegate void AsynUploadCallBack(MessageInfo info, bool success, AutoResetEvent resetEvent);
}
