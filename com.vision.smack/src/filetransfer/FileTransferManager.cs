/*
 * Turns incoming file offers into FileArrived events, dropping offers whose type is error.
 */
using System;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.filetransfer
{
    public class FileTransferManager : Manager
    {

        public event FileTansferRequestHandler FileArrived;

        public FileTransferManager(XMPPConnection p_conn)
            : base(p_conn)
        {

        }

        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                if (p_packet is FileTransferRequest)
                {
                    if (!"error".Equals(p_packet.type))
                    {
                        // If no handler is attached, invoking FileArrived throws
                        // NullReferenceException, which the catch below logs with the packet's to
                        // value.
                        FileArrived((FileTransferRequest)p_packet);
                    }
                }

            }
            catch (Exception ex)
            {
                Loger.Error(p_packet.to, ex);
            }
        }
    }
}
