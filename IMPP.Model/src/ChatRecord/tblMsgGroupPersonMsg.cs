using System;
using System.Linq;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 群组聊天数据结构
    /// </summary>
    public class tblMsgGroupPersonMsg
    {
        /// <summary>
        /// Id消息主键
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
        /// MsgType消息类型
        /// </summary>
        public string MsgType { get; set; }

        /// <summary>
        /// 消息文本
        /// </summary>
        public string MsgText { get; set; }

        /// <summary>
        ///消息字体
        /// </summary>
        public string MsgFont { get; set; }

        /// <summary>
        /// 消息发送的时间
        /// </summary>
        public DateTime MsgTime { get; set; }

        /// <summary>
        /// 消息群组
        /// </summary>
        public string MsgGroupId { get; set; }

        /// <summary>
        /// 群组名称
        /// </summary>
        public string MsgGroupName { get; set; }

        /// <summary>
        /// Title
        /// </summary>
        public string SessionTitle { get; set; }

        /// <summary>
        ///会话对象的Id
        /// </summary>
        public string SessionPersonId { get; set; }

        /// <summary>
        ///  会话对象的名称
        /// </summary>
        public string SessionPersonName { get; set; }

        /// <summary>
        /// 群组类型
        /// </summary>
        public string GroupType { get; set; }

        /// <summary>
        /// 发送人的性别在消息在数据库的索引
        /// </summary>
        public long SndPersonSex { get; set; }

        /// <summary>
        /// 该消息是否已经进阅读过
        /// </summary>
        public bool MsgReadState { get; set; }

        /// <summary>
        /// 消息是否撤回
        /// </summary>
        public bool MsgRecaptionState { get; set; }

        /// <summary>
        /// 是否需要回执
        /// </summary>
        public bool IsReceipt { get; set; }

        /// <summary>
        /// 消息是否回执
        /// </summary>
        public bool MsgReceiptState { get; set; }

        /// <summary>
        /// MsgCount消息的数量
        /// </summary>
        public int MsgCount { get; set; }

        /// <summary>
        /// 消息的具体文本消息
        /// </summary>
        public string MessageBody { get; set; }

        /// <summary>
        /// 外部门户系统ID
        /// </summary>
        public string InterOut { get; set; }

        /// <summary>
        /// 对方发送过来的ID
        /// </summary>
        public string MsgContent { get; set; }

        /// <summary>
        /// 消息读取状态（0：未读；1：已读；3：待监护；4：已撤回；5：已被监护者删 ；6已被监护人删）
        /// </summary>
        public string MsgReadStatus { get; set; }

        /// <summary>
        /// 消息唯一性的版本号
        /// </summary>
        public string MsgVersion { get; set; }

        /// <summary>
        /// 把发送的消息转换成消息格式
        /// </summary>
        /// <param name="resource">当前登录用户的资源ID</param>
        /// <returns></returns>
        public string ToXml(string resource="")
        {
            // If formatting fails, the empty string is returned instead of throwing.
            string strXml = string.Empty;
            try
            {
                // Builds a groupchat stanza addressed to the group Jid. MsgVersion fills both
                // sendtime and version. MessageBody is inserted as XML-escaped text. The sender becomes
                // Jid/resource; for example, a person Jid "u1" with resource "pc" gives "u1/pc".
                // With the default empty resource the sender still ends in "/".
                strXml = string.Format("<message id=\"{0}\" from=\"{1}\" to=\"{2}\" type=\"groupchat\"><body>{3}</body><ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"{4}\" version=\"{4}\"/></message>", Id, SndPersonId + "/" + resource, MsgGroupId, System.Security.SecurityElement.Escape(MessageBody), MsgVersion);
            }
            catch
            {
            }
            // Callers get either the whole stanza or the empty string, never a partial one.
            return strXml;
        }
    }
}
