using System;
using System.Linq;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 表MsgPersonMsg数据
    /// </summary>
    public class tblPersonMsg
    {
        /// <summary>
        /// Id发送的文字内容的消息主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// SndPerson发送人
        /// </summary>
        public string SndPerson { get; set; }

        /// <summary>
        /// SndPersonId发送人Jid
        /// </summary>
        public string SndPersonId { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public string MsgType { get; set; }

        /// <summary>
        /// MsgText消息文本
        /// </summary>
        public string MsgText { get; set; }

        /// <summary>
        /// MsgFont消息字体
        /// </summary>
        public string MsgFont { get; set; }

        /// <summary>
        /// FStatus消息状态
        /// </summary>
        public string FStatus { get; set; }

        /// <summary>
        /// 消息发送时间ActionTime
        /// </summary>
        public DateTime ActionTime { get; set; }

        /// <summary>
        /// 接收人
        /// </summary>
        public string RecvPerson { get; set; }

        /// <summary>
        ///RecvPersonId接收人的Jid
        /// </summary>
        public string RecvPersonId { get; set; }

        /// <summary>
        /// ObjPerson会话用户名
        /// </summary>
        public string ObjPerson { get; set; }

        /// <summary>
        /// ObjPersonId会话用户J标识
        /// </summary>
        public string ObjPersonId { get; set; }

        /// <summary>
        /// SndPersonSex发送人人性别
        /// </summary>
        public long SndPersonSex { get; set; }

        /// <summary>
        /// Defaults to 1 and not 0, so a record created without a receiver sex already has 1.
        /// </summary>
        public long _recvPersonSex = 1;
        /// <summary>
        /// RecvPersonSex接收人性别
        /// </summary>
        public long RecvPersonSex
        {
            // Stored in a public field, so it can also be written directly, bypassing this
            // property.
            get { return _recvPersonSex; }
            set { _recvPersonSex = value; }
        }

        /// <summary>
        /// MsgReadState该消息是否已经进阅读过
        /// </summary>
        public bool MsgReadState { get; set; }

        /// <summary>
        /// MsgRecaptionState消息是否撤回
        /// </summary>
        public bool MsgRecaptionState { get; set; }

        /// <summary>
        /// IsReceipt对方是否接受回执
        /// </summary>
        public bool IsReceipt { get; set; }

        /// <summary>
        /// MsgReceiptState该消息是否对方已读(false未阅读,true已阅读)
        /// </summary>
        public bool MsgReceiptState { get; set; }

        /// <summary>
        /// ReceiptTime回执时间
        /// </summary>
        public DateTime ReceiptTime { get; set; }        /// <summary>
        /// MsgCount消息的数量
        /// </summary>
        public int MsgCount { get; set; }
        
        /// <summary>
        /// BurnAfterRead获取或设置消息是否已阅后焚
        /// </summary>
        public bool BurnAfterRead { get; set; }

        /// <summary>
        /// IsBurned获取或设置消息是否已焚毁
        /// </summary>
        public bool IsBurned { get; set; }

        /// <summary>
        /// 消息在数据库中的行号
        /// </summary>
        public int RowID { get; set; }

        /// <summary>
        /// 消息的具体文本消息
        /// </summary>
        public string MessageBody { get; set; }

        /// <summary>
        /// 外部门户系统ID
        /// </summary>
        public string InterOut
        {
            // Identifier from an outside portal system; it is kept only for storage and is not
            // used in ToXml.
            get;
            set;
        }

        /// <summary>
        /// 对方发送过来的ID
        /// </summary>
        public string MsgContent
        {
            get;
            set;
        }
        /// <summary>
        /// 消息读取状态（0：未读；1：已读；3：待监护；4：已撤回；5：已被监护者删 ；6已被监护人删）
        /// </summary>
        public string MsgReadStatus { get; set;}
        /// <summary>
        /// 消息唯一性的版本号
        /// </summary>
        public string MsgVersion { get; set; }

        /// <summary>
        /// 把发送的消息转换成消息格式
        /// </summary>
        /// <param name="resource">当前登录用户的资源ID</param>
        /// <returns></returns>
        public string ToXml(string resource = "")
        {
            // If formatting fails, the empty string is returned instead of throwing.
            string strXml = string.Empty;
            try
            {
                // Builds a one-to-one chat stanza addressed to RecvPersonId. The FirstOfChat flag
                // is always added. MsgVersion fills both sendtime and version. The sender is
                // Jid/resource; for example, "u1" with "pc" gives "u1/pc". With the default
                // resource the sender ends in "/".
                strXml = string.Format("<message id=\"{0}\" from=\"{1}\" to=\"{2}\" type=\"chat\"><body>{3}</body><flags xmlns=\"urn:xmpp:flags\"><item flagType=\"FirstOfChat\"/></flags><ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"{4}\" version=\"{4}\"/></message>", Id, SndPersonId + "/" + resource, RecvPersonId, System.Security.SecurityElement.Escape(MessageBody), MsgVersion);
            }
            catch
            {
            }
            // Callers get either the whole stanza or the empty string, never a partial one.
            return strXml;
        }
    }
}
