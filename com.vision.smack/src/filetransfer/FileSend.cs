/*
 * Holds what one outgoing file transfer needs: the connection, the chat, the file path and a
 * session id. It also declares the events through which progress, acceptance, rejection,
 * cancellation and errors reach listeners.
 */
using System;
using com.vision.smack.socks5;
using com.vision.smack.util;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.filetransfer
{
    public class FileSend
    {
        private XMPPConnection _connection;

        private P2PChat _chat;

        private string _filePath;

        private string _sid;

        private bool _isAccepted;

        public event FileTransferSendProgressHandler FileTransferSendProgress;

        public event FileTransferSendRejectHandler FileTransferSendReject;

        public event FileTransferRecvCancelHandler FileTransferRecvCancel;

        public event FileTransferSendAccepttHandler FileTransferSendAccept;

        public event FileTransferSendErrorHandler FileTransferSendError;

        public FileSend(XMPPConnection p_conn, P2PChat p_chat, string p_filePath)
        {
            _connection = p_conn;

            _chat = p_chat;

            _filePath = p_filePath;

            // Each instance gets a fresh Guid string as its session id.
            _sid = Guid.NewGuid().ToString();
        }


        private bool _isSend = true;
    }
}
