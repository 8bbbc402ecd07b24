using System;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 工作组申请表
    /// </summary>
    public class WorkGroupAuth
    {
        /// <summary>
        /// Leaves every field unset: SendPersonSex is 0 and ApplyDateTime is DateTime.MinValue.
        /// </summary>
        public WorkGroupAuth()
        {
            
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="id">会话ID</param>
        /// <param name="status">会话状态</param>
        /// <param name="type">会话类型</param>
        /// <param name="info">申请备注</param>
        /// <param name="groupjid">申请人</param>
        /// <param name="groupname">申请人名称</param>
        /// <param name="Sex">申请人性别</param>
        /// <param name="Time">申请时间</param>
        public WorkGroupAuth(string id, string status,string type,string info,string groupjid,string groupname,int Sex,DateTime Time)
        {
            // The group Jid and group name arguments fill GroupJID and GroupName. SendPersonJid,
            // SendPersonName and ChildGroupJid are not set here.
            this.SessionID = id;
            this.SessionStatus = status;
            this.SessionType = type;
            this.ApplyInfo = info;
            this.GroupJID = groupjid;
            this.GroupName = groupname;
            this.SendPersonSex = Sex;
            this.ApplyDateTime = Time;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="id">会话ID</param>
        /// <param name="status">会话状态</param>
        public WorkGroupAuth(string id, string status)
        {
            // Sets only the session and its status, which is enough when just the state of a
            // request changes.
            this.SessionID = id;
            this.SessionStatus = status;
        }
        /// <summary>
        /// 申请会话ID
        /// </summary>
        public string SessionID
        {
            // Session identifier of the request, which the status update constructor also uses as
            // the key.
            set;
            get;
        }
        /// <summary>
        /// 会话状态
        /// </summary>
        public string SessionStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 会话类型
        /// </summary>
        public string SessionType
        {
            set;
            get;
        }

        /// <summary>
        /// 申请备注
        /// </summary>
        public string ApplyInfo
        {
            set;
            get;
        }
        /// <summary>
        /// 申请人
        /// </summary>
        public string GroupJID
        {
            set;
            get;
        }
        /// <summary>
        /// 申请人名称
        /// </summary>
        public string GroupName
        {
            set;
            get;
        }
        /// <summary>
        /// 申请人性别
        /// </summary>
        public int SendPersonSex
        {
            set;
            get;
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime ApplyDateTime
        {
            set;
            get;
        }
        /// <summary>
        /// 申请组人JID
        /// </summary>
        public string SendPersonJid
        {
            get;
            set;
        }

        /// <summary>
        /// 申请组人名称
        /// </summary>
        public string SendPersonName
        {
            get;
            set;
        }

        /// <summary>
        /// 申请工作组的子组
        /// </summary>
        public string ChildGroupJid
        {
            get;
            set;
        }
    }
}
