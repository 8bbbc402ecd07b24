using System.Collections.Generic;
using com.vision.smack.packet;

namespace com.vision.smack
{
    public delegate void RosterAddedHandler(MyRoster p_roster);
    public delegate void RosterAddErrorHandler(Packet p_packet, string p_errorInfo);
    public delegate void RosterRemovedHandler(MyRoster p_roster);
    public delegate void SubscribeRequestHandler(Presence p_presence);
    public delegate void RosterGroupChangedHandler(MyRoster p_roster, string p_newGroup, string p_oldGroup);
}

namespace com.vision.smack.muc
{
    public delegate void BookMarkAddedHander(BookMarkConfenerce p_bookMark);
    public delegate void BookMarkRemovedHander(BookMarkConfenerce p_bookMark);
    public delegate void BookMarkChangedHander(IList<BookMarkConfenerce> p_bookMarks);
}

namespace com.vision.smack.videoChat
{
    public delegate void VideoInviteHandler(VideoInvite p_invite);
    public delegate void VideoInviteAcceptHandler(VideoInviteAccept p_accept);
    public delegate void VideoInviteRefuseHandler(VideoInviteRefuse p_refuse);
    public delegate void VideoInviteCancelHandler(VideoInviteCancel p_cancel);
    public delegate void VideoHangUpHandler(VideoHangUp p_hangUp);
    public delegate void SDPMessageHandler(SDPMessage p_sdp);
    public delegate void CandidateMessageHandler(CandidateMessage p_candidate);
}

namespace com.vision.smack.vnc
{
    public delegate void InviteRequestHandler(InviteRequest p_request);
    public delegate void InviteAcceptHandler(InviteAccept p_accept);
    public delegate void InviteRefuseHandler(InviteRefuse p_refuse);
    public delegate void InviteCancelHandler(InviteCancel p_cancel);
    public delegate void InviteReadyHandler(InviteReady p_ready);
    public delegate void RequestControlHandler(RequestControl p_request);
    public delegate void RequestAgreeHandler(RequestAgree p_agree);
    public delegate void RequestRefuseHandler(RequestRefuse p_refuse);
    public delegate void RequestCancelHandler(RequestCancel p_cancel);
    public delegate void ViewerConnectedHandler(ViewerConnected p_connected);
    public delegate void ControledDisconnectHandler(ControledDisconnect p_disconnect);
    public delegate void ControllingDisconnectHandler(ControllingDisconnect p_disconnect);
}

namespace com.vision.smack.filetransfer
{
    public delegate void FileTansferRequestHandler(FileTransferRequest p_request);
    public delegate void FileTransferProgressHandler(FileTransferRequest p_request, string p_fileSavePath, long p_count);
    public delegate void FileTransferProgressSendCancelHandler(FileTransferRequest p_request);
    public delegate void FileTransferSendProgressHandler(FileSend p_send, long p_count);
    public delegate void FileTransferSendRejectHandler(FileSend p_send);
    public delegate void FileTransferRecvCancelHandler(FileSend p_send);
    public delegate void FileTransferSendAccepttHandler(FileSend p_send);
    public delegate void FileTransferSendErrorHandler(FileSend p_send, string p_error);
}

namespace com.vision.smack.pluginMessage
{
    public delegate void PluginMessageHandler(PluginMessage p_message);
}
