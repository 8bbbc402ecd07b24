using System;
using IMPP.Common;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 最近会话对象的数据结构
    /// </summary>
    public class tblRecent
    {
        /// <summary>
        /// Sex defaults to 1 when the source gives none, the same default as the receiver sex in
        /// tblPersonMsg.
        /// </summary>
        public int nSex = 1;

        /// <summary>
        /// 对应主体属性的实体
        /// </summary>
        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// 消息ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 人员jid  群组JID
        /// </summary>
        public string PersonId { get; set; }

        /// <summary>
        /// 显示人员的姓名
        /// </summary>
        public string PersonName { get; set; }

        /// <summary>
        ///  时间
        /// </summary>
        public DateTime? ActionTime { get; set; }

        /// <summary>
        /// 消息类型（个人、工作组、讨论组）
        /// </summary>
        public string FType { get; set; }

        /// <summary>
        /// 最后一条消息
        /// </summary>
        public string LastMsg { get; set; }  

        /// <summary>
        /// 判断是否授权信息为了加载用户的头像
        /// </summary>
        public bool _IsAuthInfo = false;

        /// <summary>
        /// 判断是否已阅后焚信息
        /// </summary>
        public bool _IsReadBurnedInfo = false;

        /// <summary>
        /// Not nullable, unlike ActionTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime MessageTime{get;set;}

        /// <summary>
        /// Public field with a default of false.
        /// </summary>
        public bool isSuperMessage= false;
    }
}
