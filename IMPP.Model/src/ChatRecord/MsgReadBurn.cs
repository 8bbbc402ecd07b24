using System;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 已阅后焚数据结构
    /// </summary>
    public class MsgReadBurn
    {
        /// <summary>
        /// 构造
        /// </summary>
        public MsgReadBurn()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="sendPerson">发送人</param>
        /// <param name="sendPersonId">发送J标识</param>
        /// <param name="msgType">消息类型</param>
        /// <param name="msgText">消息文本</param>
        /// <param name="actionTime">时间</param>
        /// <param name="recvPerson">接收人</param>
        /// <param name="recvPersonId">J标识</param>
        /// <param name="dialogPerson">会话名称</param>
        /// <param name="dialogPersonId">会话J标识</param>
        public MsgReadBurn(string id, string sendPerson, string sendPersonId, string msgType, string msgText, DateTime actionTime, string recvPerson, string recvPersonId, string dialogPerson, string dialogPersonId)
        {
            // Sets the fields in parameter order; InterOut, TempOne and TempTwo are left null and
            // must be set afterwards.
            Id = id;
            SendPerson = sendPerson;
            SendPersonId = sendPersonId;
            MsgType = msgType;
            MsgText = msgText;
            // The action time is stored as given, with no conversion between local and universal
            // time.
            ActionTime = actionTime;
            RecvPerson = recvPerson;
            // The receiver and dialog identifiers are separate, so the conversation partner is
            // kept even when it differs from the receiver.
            RecvPersonId = recvPersonId;
            DialogPerson = dialogPerson;
            DialogPersonId = dialogPersonId;
        }

        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 发送人
        /// </summary>
        public string SendPerson { get; set; }

        /// <summary>
        /// 发送人ID
        /// </summary>
        public string SendPersonId { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public string MsgType { get; set; }

        /// <summary>
        /// 消息文本
        /// </summary>
        public string MsgText { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime ActionTime { get; set; }

        /// <summary>
        /// 接收人
        /// </summary>
        public string RecvPerson { get; set; }

        /// <summary>
        /// 接收人ID
        /// </summary>
        public string RecvPersonId { get; set; }

        /// <summary>
        /// 会话名称
        /// </summary>
        public string DialogPerson { get; set; }

        /// <summary>
        /// 会话人ID
        /// </summary>
        public string DialogPersonId { get; set; }

        /// <summary>
        /// 外部ID
        /// </summary>
        public string InterOut { get; set; }

        /// <summary>
        /// 临时字段1
        /// </summary>
        public string TempOne { get; set; }

        /// <summary>
        /// 临时字段2
        /// </summary>
        public string TempTwo { get; set; }
    }
}
