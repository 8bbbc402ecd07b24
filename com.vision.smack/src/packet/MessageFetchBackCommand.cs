/*
 * Carries a file-transfer cancel as an ordinary message: the id, from, to and type go to the base
 * message, and the child XML is always the same fixed subject element.
 */
#region using System;
#endregion

namespace com.vision.smack.packet
{
    //撤销文件发送命令消息
    //当接收方正在接收文件时，发送方进行撤销操作时发送该命令，接收方接暂停接收文件，并删除已接收的残留文件
    //当接收方正在等待接收文件或在中继服务器等待时，发起方进行撤销时发送该命令，接收方挂起停止接收文件
    //当接收方正在接收文件时，发送方成功中继到达接收方客户端时发送该命令
    public class MessageFetchBackCommand : XmppMessage
    {
        public MessageFetchBackCommand(string p_id, string p_from, string p_to, string p_type) : base(p_id, p_from, p_to, p_type)
        {
        }

        public override string getChildElementXML()
        {
            return "<subject>FILE_TRANSFER_CANCEL</subject>";
        }
    }
}
