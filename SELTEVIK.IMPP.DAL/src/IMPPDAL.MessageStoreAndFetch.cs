/*
 * Reads and writes the client's local message store through the Query, ExecuteScalar and
 * AsynDBExcute helpers of the partial IMPPDAL class. It covers work-group authorization requests
 * joined with their system message records, user status entries, receipts and read states of
 * person and group messages, a per-domain copy of user info, and paged history queries. Reads
 * return mapped model lists or scalars directly. Every write except the user-info refresh is built
 * as parameterized SQL and handed to AsynDBExcute as an AsynDBExcutePara. TD_WorkGroupAuth rows
 * are linked to TD_SystemMessageRecord by SessionID equal to MsgGuid, so the methods that change a
 * request's SessionID or time update both tables. Paging pairs GetTimeByMessageID, which yields a
 * cursor time, with GetP2PMessageList or GetGroupMessageList, which return rows older than that
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Utilities.Lib.DBModel.Model;
using Utilities.Lib.DBBase.Interface;

using Utilities.Lib.DBModel;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
using System.Linq.Expressions;
using com.vision.smack.packet;
using com.vision.smack.filter;
using IMPP.Model.ChatRecord;
using com.vision.smack;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Security.Cryptography;
namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 消息存储和提取类
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 读取工作组权限申请信息记录
        /// </summary>
        /// <returns></returns>
        public List<WorkGroupAuth> FindWorkGroupAuthMsg(string sessionID)
        {
            NDbParameterCollection list = new NDbParameterCollection();//有效sql参数集合
            list.Add("@SessionID", sessionID);
            // Returns the joined rows for one session whose status is neither AskforSend nor
            // InviteSend. Because this is an inner join, an auth row with no system message record
            // whose MsgGuid equals its SessionID is not returned.
            var sql = "select * from TD_SystemMessageRecord tds join TD_WorkGroupAuth tdw on tds." +
                        "MsgGuid=tdw.SessionID where SessionStatus !='AskforSend' and SessionStatus!='InviteSend' and SessionID=@SessionID";
            // Query maps each joined row onto WorkGroupAuth, with columns from both tables
            // selected by *.
            return Query<WorkGroupAuth>(sql, list);
        }
        /// <summary>
        ///判断是否已经处理
        /// </summary>
        /// <returns></returns>
        public bool HandleSysMsg(string SessionID, out string result)
        {
            result = string.Empty;
            string sql = "select SessionStatus from TD_WorkGroupAuth where SessionID=@SessionID";
            NDbParameterCollection list = new NDbParameterCollection();//有效sql参数集合
            list.Add("@SessionID", SessionID);
            var isExit = Query<WorkGroupAuth>(sql, list);
            // Walks every auth row for the session and stops at the first one whose status is
            // AskforAgree or AskforRefuse, returning true with that status in result. If no row
            // has either status, result stays empty and false is returned, which lets a caller
            // tell an answered request from a pending one.
            for (int i = 0; i < isExit.Count; i++)
            {
                if ("AskforAgree".Equals(isExit[i].SessionStatus) || "AskforRefuse".Equals(isExit[i].SessionStatus))
                {
                    result = isExit[i].SessionStatus;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 跟新返回结果
        /// </summary>
        /// <param name="message"></param>
        public void UpdateSysMsg(WorkGroupAuth message)
        {
            // Set when any existing row for the session has a non-empty ChildGroupJid and status
            // AskforAlreadyAddIng. Such a row blocks the status update below entirely, so its
            // status is kept.
            bool isUpDate = false;
            string sql = "select * from TD_WorkGroupAuth where SessionID=@SessionID";
            NDbParameterCollection list = new NDbParameterCollection();//有效sql参数集合
            list.Add("@SessionID", message.SessionID);
            var isExit = Query<WorkGroupAuth>(sql, list);
            if (isExit != null && isExit.Count > 0)
            {
                foreach (var item in isExit)
                {
                    if (!string.IsNullOrEmpty(item.ChildGroupJid) && (item.SessionStatus == "AskforAlreadyAddIng"))
                    {
                        isUpDate = true;
                    }
                }
            }
            if (!isUpDate)
            {
                NDbParameterCollection nlist = new NDbParameterCollection();//有效sql参数集合
                nlist.Add("@SessionID", message.SessionID);
                nlist.Add("@SessionStatus", message.SessionStatus);
                string nsql = "update TD_WorkGroupAuth set SessionStatus=@SessionStatus where SessionID=@SessionID";
                // Writes the new status to every row with this SessionID. When the query found no
                // rows, the update still runs and simply matches nothing.
                AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, nsql, nlist));
            }
        }

        /// <summary>
        /// 读取所有状态信息
        /// </summary>
        /// <returns></returns>
        public List<UserStatusModel> ReadUserStatusInformation()
        {
            List<UserStatusModel> status = null;
            // Sorted by Status first, then by StatusName within each status.
            var sql = "select * from TD_UserStatus order by Status ,StatusName ";
            try
            {
                status = Query<UserStatusModel>(sql);
        }
            catch (Exception ex)
        {
                // When the query fails, the error is logged together with the SQL and the method
                // returns null rather than an empty list, so callers must check for null.
                Loger.Error(sql, ex);
            }
            return status;
        }

        /// <summary>
        /// 保存上报的状态信息
        /// </summary>
        /// <param name="status"></param>
        public void SaveStatusInfo(UserStatusModel status)
        {
            // A null status is ignored and the table is not touched.
            if (status == null)
            {
                return;
            }
            string sql = "insert into TD_UserStatus(Id,Status,Information,StatusName,StatusAnswer)" +
                    "values(@Id,@Status,@Information,@StatusName,@StatusAnswer)";
            NDbParameterCollection list = new NDbParameterCollection();

            list.Add("@Id", status.Id);
            list.Add("@Status", status.Status);
            list.Add("@Information", status.Information);
            list.Add("@StatusName", status.StatusName);
            list.Add("@StatusAnswer", status.StatusAnswer);

            // Id is taken from the model as given; no Id is generated here.
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, list));
        }

        /// <summary>
        /// 删除状态信息
        /// </summary>
        /// <param name="Id"></param>
        public void DeleteStatus(string Id)
        {
            string sql = "delete from TD_UserStatus where Id=@Id";
            NDbParameterCollection list = new NDbParameterCollection();
            
            list.Add("@Id", Id);

            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Delete, sql, list));
        }

        /// <summary>
        /// 更改回复状态
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="StatusAnswer"></param>
        public void UpdateStatusAnswer(string Id, int StatusAnswer)
        {
            string sql = "update TD_UserStatus set StatusAnswer = @StatusAnswer where Id = @Id";
            NDbParameterCollection list = new NDbParameterCollection();

            list.Add("@Id", Id);
            list.Add("@StatusAnswer", StatusAnswer);
            // Only StatusAnswer changes; the other columns of the row keep their values.
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, list));
        }

        /// <summary>
        /// 更改状态信息
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Information"></param>
        public void UpdateStatusInformation(string Id, string Information)
        {
            string sql = "update TD_UserStatus set Information = @Information where Id = @Id";
            NDbParameterCollection list = new NDbParameterCollection();
            list.Add("@Id", Id);
            list.Add("@Information", Information);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, list));
        }

        #region   讨论组聊天记录
        /// <summary>
        /// Builds a comma-separated, de-duplicated list of member ids for a discussion group from
        /// the SessionPersonId column, which itself holds a comma-separated id list on each stored
        /// message row.
        /// </summary>
        public string GetDiscussMemberNames(string groupJid)
        {
            // DISTINCT collapses messages that carry the same member list, leaving one row per
            // distinct SessionPersonId value.
            string sqlRelation = "select DISTINCT SessionPersonId from tblMsgGroupPersonMsg where MsgGroupId = @MsgGroupId";
            NDbParameterCollection list = new NDbParameterCollection();//有效sql参数集合
            list.Add("@MsgGroupId", groupJid);
            List<tblMsgGroupPersonMsg> vTableRelation = Query<tblMsgGroupPersonMsg>(sqlRelation, list);

            if (vTableRelation == null | vTableRelation.Count == 0)
            {
                // A group with no stored messages yields an empty string.
                return string.Empty;
            }
            //按长度降序
            string idResult = string.Empty;
            try
            {
                // Only the row with the longest SessionPersonId string is split, so ids that
                // appear only in shorter rows are not added. Example: rows "a,b" and "a,b,c" give
                // "a,b,c".
                List<tblMsgGroupPersonMsg> temp = vTableRelation.OrderByDescending(c => c.SessionPersonId.Length).ToList();
                // Split keeps the empty entries produced by doubled or trailing commas; the
                // IsNullOrEmpty check below skips them.
                string[] ids = temp[0].SessionPersonId.Split(',');
                foreach (string id in ids)
                {
                    // Each id is compared whole against the ids already kept, so an id that is part
                    // of another id is still kept. Example: "12" is kept after "123" is added.
                    if (!string.IsNullOrEmpty(id) && !("," + idResult + ",").Contains("," + id + ","))
                    {
                        if (string.IsNullOrEmpty(idResult))
                        {
                            idResult = id;
                        }
                        else
                        {
                            idResult = idResult + "," + id;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // If the first pass throws, every row's list is walked instead and ids are
                // appended in query order.
                foreach (tblMsgGroupPersonMsg tbl in vTableRelation)
                {
                    string[] ids = tbl.SessionPersonId.Split(',');
                    foreach (string id in ids)
                    {
                        if (!string.IsNullOrEmpty(id) && !idResult.Contains(id))
                        {
                            if (string.IsNullOrEmpty(idResult))
                            {
                                idResult = id;
                            }
                            else
                            {
                                idResult = idResult + "," + id;
                            }
                        }
                    }
                }
            }
            return idResult;
        }
        /// <summary>
        /// 消息回执
        /// </summary>
        public void UpdatePersonMsg(string msgID, string receiptTime)
        {
            NDbParameterCollection parms = new NDbParameterCollection();

            StringBuilder builder = new StringBuilder();
            builder.Append("update tblPersonMsg set MsgReceiptState=@MsgReceiptState");
            parms.Add("MsgReceiptState", true);
            // Marks a person message as receipted. ReceiptTime is written only when receiptTime is
            // non-blank, so a blank value leaves any stored time unchanged.
            if (!string.IsNullOrWhiteSpace(receiptTime))
            {
                builder.Append(",ReceiptTime=@ReceiptTime");
                parms.Add("ReceiptTime", receiptTime);
            }
            builder.Append(" where Id=@Id");
            parms.Add("Id", msgID);

            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, builder.ToString(), parms));
        }

        /// <summary>
        /// 更新讨论组消息表的消息为收到回执
        /// </summary>
        /// <param name="msgID"></param>
        public void UpdateGroupReceiptState(string msgID)
        {
            // Unlike UpdatePersonMsg, no receipt time is recorded for group messages; only the
            // flag is set.
            string sql = "update tblMsgGroupPersonMsg set MsgReceiptState=@MsgReceiptState where Id=@Id";
            NDbParameterCollection parms = new NDbParameterCollection();
            parms.Add("MsgReceiptState", true);
            parms.Add("Id", msgID);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, parms));
        }

        /// <summary>
        /// 默认加载最近联系人数量
        /// </summary>
        /// <param name="number">默认加载的数量</param>
        /// <returns></returns>
        public List<tblRecent> GetRecentMsg(string number)
        {
            int limit;
            // A value that does not parse leaves limit at 0. For example, "abc" gives "limit 0"
            // and an empty list. Only the parsed integer reaches the SQL text.
            int.TryParse(number, out limit);
            var sql = "select * from tblRecent order by ActionTime Desc limit " + limit;
            return Query<tblRecent>(sql);
        }
        /// <summary>
        /// 获取指定单聊人IM对话列表的最新的文本消息
        /// </summary>
        public tblPersonMsg GetPersonLastMsg(string objPersonId, string oldObjPersonId)
        {
            // Matches messages stored under either objPersonId or oldObjPersonId. IMG rows are
            // skipped, and only the newest remaining row by ActionTime is returned, or null when
            // there is none.
            var sql = @" select MsgText,MsgType,BurnAfterRead from tblPersonMsg  where MsgType<>'IMG' " +
                    "AND (ObjPersonId = @ObjPersonId or ObjPersonId = @OldObjPersonId) "
                     + " ORDER BY ActionTime DESC limit 1";
            NDbParameterCollection list = new NDbParameterCollection();
            list.Add("@ObjPersonId", objPersonId);
            list.Add("@OldObjPersonId", oldObjPersonId);
            return Query<tblPersonMsg>(sql, list).FirstOrDefault();
        }

        /// <summary>
        /// 获取指定单聊人IM对话列表的最后一条离线文件消息
        /// </summary>
        public tblPersonMsg GetPersonLastFileMsg(string objPersonId, string oldObjPersonId)
        {
            // Same lookup as GetPersonLastMsg, but restricted to FILE_INFO rows and returning
            // every column.
            var sql = @" select * from tblPersonMsg  where MsgType='FILE_INFO' " +
                       "AND (ObjPersonId = @ObjPersonId or ObjPersonId = @OldObjPersonId) "
                       + " ORDER BY ActionTime DESC limit 1 ";
            NDbParameterCollection list = new NDbParameterCollection();
            list.Add("@ObjPersonId", objPersonId);
            list.Add("@OldObjPersonId", oldObjPersonId);
            return Query<tblPersonMsg>(sql, list).FirstOrDefault();
        }


        #endregion

        #region 本地用户信息
        /// <summary>
        /// 更新本地用户信息
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="domain"></param>
        public void UpdateLocalUserInfo(List<UserInfo> lst, string domain)
        {
            // A null or empty list returns before the delete, so an empty input never clears the
            // stored users.
            if (lst == null || lst.Count == 0)
            {
                return;
            }
            //1 先将整张用户表删除
            _dbAccess.Delete("delete from TD_UserInfo", null, null);
            //2 插入用户
            string sql = @"insert into TD_UserInfo(JId, Domain, Name, Sex, IDCard, DeptID, CompanyID, DeptName, Duty, Tel, Tel_Add1, Fax, Mobile, Mobile_Add1, Email, Email_Add1, Email_Add2, Enable)
                                   values(@JId, @Domain, @Name, @Sex, @IDCard, @DeptID, @CompanyID,@DeptName, @Duty, @Tel, @Tel_Add1, @Fax, @Mobile, @Mobile_Add1, @Email, @Email_Add1, @Email_Add2, @Enable)";

            // The delete above removes rows of every domain, not only this one, so after the call
            // TD_UserInfo holds just the users in lst. Each user gets its own parameter set, and
            // all sets go to BatchInsert in one call.
            List<NDbParameterCollection> list = new List<NDbParameterCollection>();
            foreach (UserInfo userinfo in lst)
            {
                NDbParameterCollection para = new NDbParameterCollection();
                para.Add("JId", userinfo.Jid.ToString());
                para.Add("Domain", domain);
                para.Add("Name", userinfo.Name);
                para.Add("Sex", userinfo.Sex);
                para.Add("IDCard", userinfo.IDCard);
                para.Add("DeptID", userinfo.DeptID);
                para.Add("CompanyID", userinfo.CompanyID);
                para.Add("DeptName", userinfo.DeptName);
                para.Add("Duty", userinfo.Duty);
                para.Add("Tel", userinfo.Tel);
                para.Add("Tel_Add1", userinfo.Tel_Add1);
                para.Add("Fax", userinfo.Fax);
                para.Add("Mobile", userinfo.Mobile);
                para.Add("Mobile_Add1", userinfo.Mobile_Add1);
                para.Add("Email", userinfo.Email);
                para.Add("Email_Add1", userinfo.Email_Add1);
                para.Add("Email_Add2", userinfo.Email_Add2);
                para.Add("Enable", userinfo.Enable);
                list.Add(para);
            }
            // Unlike the other writes here, the delete and the insert run directly through
            // _dbAccess rather than AsynDBExcute.
            _dbAccess.BatchInsert(sql, list, null);
        }

        /// <summary>
        /// 查询本地用户信息
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetLocalUserInfo(string domain)
        {
            // Returns only rows stored under the given domain; Domain itself is not among the
            // selected columns.
            string sql = "select JId, Name, Sex, IDCard, DeptID, CompanyID, DeptName, Duty, Tel, Tel_Add1, Fax, Mobile, Mobile_Add1, Email, Email_Add1, Email_Add2, Enable from TD_UserInfo where Domain=@Domain";
            NDbParameterCollection para = new NDbParameterCollection();
            para.Add("Domain", domain);
            return Query<UserInfo>(sql, para);
        }

        #endregion

        #region 从openfire恢复聊天记录时的操作与判断
        /// <summary>
        /// 判断申请单是否重复
        /// </summary>
        /// <param name="SessionStatus">SessionStatus</param>
        /// <param name="GroupId">GroupJid</param>
        /// <param name="SendPersonJid">SendPersonJid</param>
        /// <param name="RepeatSessionID">相同的SessionID</param>
        /// <param name="childGroupJid">childGroupJid</param>
        /// <returns></returns>
        public bool IsRepeat(string SessionStatus, string GroupId, string SendPersonJid, out string RepeatSessionID, string childGroupJid)
        {
            StringBuilder sbSql = new StringBuilder();
            NDbParameterCollection list = new NDbParameterCollection();
            List<WorkGroupAuth> listWorkGroupAuth = new List<WorkGroupAuth>();
            // Looks for an existing request with the same status, sender, group and child group. A
            // null SessionStatus or SendPersonJid is compared as an empty string.
            sbSql.Append("select * from TD_SystemMessageRecord tds join TD_WorkGroupAuth tdw on tds.MsgGuid=tdw.SessionID where SessionStatus=@SessionStatus");
            list.Add("@SessionStatus", SessionStatus ?? string.Empty);
            // A null GroupId drops the group filter entirely, while an empty string still filters
            // on GroupJID=''.
            if (GroupId == null)
            {
                sbSql.Append(" and SendPersonJid=@SendPersonJid");
                list.Add("@SendPersonJid", SendPersonJid ?? string.Empty);
            }
            else
            {
                sbSql.Append(" and SendPersonJid=@SendPersonJid and GroupJID=@GroupJID");
                list.Add("@SendPersonJid", SendPersonJid ?? string.Empty);
                list.Add("@GroupJID", GroupId);
            }
            // A null or empty childGroupJid matches only rows whose ChildGroupJid is the empty
            // string, because in SQL a NULL column never equals ''.
            if (!string.IsNullOrEmpty(childGroupJid))
            {
                sbSql.Append(" and ChildGroupJid=@ChildGroupJid");
                list.Add("@ChildGroupJid", childGroupJid);
            }
            else
            {
                sbSql.Append(" and ChildGroupJid=''");
            }
            listWorkGroupAuth = Instance.Query<WorkGroupAuth>(sbSql.ToString(), list);
            // When several requests match, the SessionID of the first returned row is reported;
            // the SQL imposes no order on the rows.
            if (listWorkGroupAuth.Count > 0)
            {
                RepeatSessionID = listWorkGroupAuth[0].SessionID;
                return true;
            }
            RepeatSessionID = string.Empty;
            return false;
        }

        public bool IsRepeat(string sessionID)
        {
            StringBuilder sbSql = new StringBuilder();
            NDbParameterCollection list = new NDbParameterCollection();
            List<WorkGroupAuth> listWorkGroupAuth = new List<WorkGroupAuth>();
            // True only when the session exists in both tables, so an auth row without its system
            // message record counts as absent. A null sessionID is compared as an empty string.
            sbSql.Append("select * from TD_SystemMessageRecord tds join TD_WorkGroupAuth tdw on tds.MsgGuid=tdw.SessionID where tdw.SessionID=@SessionID");
            list.Add("@SessionID", sessionID ?? string.Empty);
            return Instance.Query<WorkGroupAuth>(sbSql.ToString(), list).Count > 0;
        }


        /// <summary>
        /// 更新单重复的申请单
        /// </summary>
        /// <param name="Sessionid">sessionid</param>
        /// <param name="applyInfo">申请信息</param>
        /// <param name="applyDateTime">申请时间</param>
        /// <param name="RepeatSessionID">相同的SessionID</param>
        /// <param name="SessionStatus">SessionStatus</param>
        public void UpDateAuth(string Sessionid, string applyInfo, DateTime applyDateTime, string RepeatSessionID, string SessionStatus = null)
        {
            NDbParameterCollection list = new NDbParameterCollection();
            StringBuilder sb = new StringBuilder();
            // Refreshes the request identified by RepeatSessionID with the new apply text and
            // time, and also with the new status when SessionStatus is non-null.
            sb.Append("Update TD_WorkGroupAuth set ApplyInfo=@applyInfo,ApplyDateTime=@ApplyDateTime ");
            list.Add("applyInfo", applyInfo);
            list.Add("ApplyDateTime", applyDateTime);
            if (SessionStatus != null)
            {
                sb.Append(string.Format(",SessionStatus=@SessionStatus", SessionStatus));
                list.Add("SessionStatus", SessionStatus);
            }
            sb.Append(string.Format(" where SessionID=@SessionID", RepeatSessionID));
            list.Add("SessionID", RepeatSessionID);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sb.ToString(), list));

            // The linked system message record is given the same time, so the MsgTime shown for
            // the request matches its ApplyDateTime.
            string sql = "Update TD_SystemMessageRecord set MsgTime=@ApplyDateTime where MsgGuid=@RepeatSessionID";
            NDbParameterCollection parms = new NDbParameterCollection();
            parms.Add("ApplyDateTime", applyDateTime);
            parms.Add("SessionStatus", SessionStatus);
            parms.Add("RepeatSessionID", RepeatSessionID);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, parms));
        }

        /// <summary>
        /// 同步更新单据id
        /// </summary>
        /// <param name="Sessionid"></param>
        /// <param name="RepeatSessionID"></param>
        /// <param name="SessionStatus"></param>

        public void SyncUpDateAuth(string Sessionid, string RepeatSessionID, string SessionStatus = null)
        {

            NDbParameterCollection list = new NDbParameterCollection();
            StringBuilder sb = new StringBuilder();
            // Renames the request from RepeatSessionID to Sessionid, then renames MsgGuid in the
            // system message record the same way. Both tables must change together because they
            // are joined on MsgGuid equal to SessionID. Renaming only one would make the row
            // disappear from joined queries such as FindWorkGroupAuthMsg and IsRepeat.
            sb.Append("Update TD_WorkGroupAuth set SessionID=@NewSessionID");
            list.Add("NewSessionID", Sessionid ?? string.Empty);
            // A non-null SessionStatus is written in the same statement as the rename.
            if (SessionStatus != null)
            {
                sb.Append(string.Format(",SessionStatus=@SessionStatus", SessionStatus));
                list.Add("SessionStatus", SessionStatus);
            }
            sb.Append(string.Format(" where SessionID=@SessionID", RepeatSessionID));
            list.Add("SessionID", RepeatSessionID);
            Instance.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sb.ToString(), list));
            string sql = "Update TD_SystemMessageRecord set MsgGuid=@Sessionid where MsgGuid=@RepeatSessionID";
            NDbParameterCollection parms = new NDbParameterCollection();
            parms.Add("Sessionid", Sessionid);
            parms.Add("RepeatSessionID", RepeatSessionID);
            Instance.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, parms));
        }
        #endregion

        #region 从openfire中恢复历史记录
        /// <summary>
        /// 更新指定文件消息的文本和留存状态
        /// </summary>
        public void FetchBackFileMessage(string msgGUID, string newText, MsgType type)
        {
            NDbParameterCollection parms = new NDbParameterCollection();
            StringBuilder builder = new StringBuilder();
            // Sets MsgRecaptionState to true on the person or group row chosen by type.
            if (type == MsgType.Person)
            {
                builder.Append("update tblPersonMsg set MsgRecaptionState=@MsgRecaptionState");
                parms.Add("MsgRecaptionState", true);
            }
            else if (type == MsgType.Group)
            {
                builder.Append("update tblMsgGroupPersonMsg set MsgRecaptionState=@MsgRecaptionState");
                parms.Add("MsgRecaptionState", true);
            }
            // MsgText is replaced only when newText is non-blank, so a blank value keeps the
            // stored text.
            if (!string.IsNullOrWhiteSpace(newText))
            {
                builder.Append(",MsgText=@MsgText");
                parms.Add("MsgText", newText);
            }
            builder.Append(" where Id=@Id");
            parms.Add("Id", msgGUID);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, builder.ToString(), parms));
        }

        /// <summary>
        /// 删除已提取的文件消息
        /// </summary>
        /// <param name="msgGUID"></param>
        public void DeleteFetchedFileMessage(string msgGUID, MsgType type)
        {
            NDbParameterCollection parms = new NDbParameterCollection();
            StringBuilder builder = new StringBuilder();
            // type picks the table, and the row is removed by Id.
            if (type == MsgType.Person)
            {
                builder.Append("delete from tblPersonMsg where Id=@Id");
                parms.Add("Id", msgGUID);
            }
            else if (type == MsgType.Group)
            {
                builder.Append("delete from tblMsgGroupPersonMsg where Id=@Id");
                parms.Add("Id", msgGUID);
            }
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Delete, builder.ToString(), parms));
        }

        #endregion

        #region 服务器离线文件
        /// <summary>
        /// 保存讨论组离线文件新消息
        /// </summary>
        public void AddGroupFileMessage(XmppMessage message, string jid, String nameCN, DateTime time, string msgObjId
           , string groupName, string msgType, StringBuilder sbIDs, StringBuilder sbNames, string msgVersion)
        {
            // "insert or ignore" skips a row that would break a unique or primary key constraint
            // instead of raising an error, so storing the same message again leaves the earlier
            // row as it is.
            string sql = @"insert or ignore into tblMsgGroupPersonMsg(Id,SndPerson,SndPersonId,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName
                        ,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgContent,MsgVersion,MsgReadStatus)
                        values(@Id,@SndPerson,@SndPersonId,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,
                        @MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgContent,@MsgVersion,@MsgReadStatus)";
            NDbParameterCollection parms = new NDbParameterCollection();
            parms.Add("@Id", message.id);
            parms.Add("@SndPerson", nameCN);
            parms.Add("@SndPersonId", jid);
            // MsgType is always OFFLINE_FILE here, whatever msgType holds; the msgType argument is
            // stored as GroupType instead.
            parms.Add("@MsgType", "OFFLINE_FILE");
            parms.Add("@MsgText", message.body.text);
            parms.Add("@MsgFont", string.Empty);
            parms.Add("@MsgTime", time);
            parms.Add("@MsgGroupId", msgObjId);
            parms.Add("@MsgGroupName", groupName);
            parms.Add("@SessionTitle", string.Empty);
            // The member id and name lists arrive already built in the StringBuilders and are
            // stored as their current text.
            parms.Add("@SessionPersonId", sbIDs.ToString());
            parms.Add("@SessionPersonName", sbNames.ToString());
            parms.Add("@GroupType", msgType);
            // MsgContent is produced by GetMsgContent from the body text, using the same
            // OFFLINE_FILE type.
            parms.Add("@MsgContent", GetMsgContent(message.body.text, "OFFLINE_FILE"));
            parms.Add("@MsgVersion", msgVersion);
            parms.Add("@MsgReadStatus", "");
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, parms));
        }

        #endregion

        #region 已读未读消息

        /// <summary>
        /// 更改单个消息的已读未读状态
        /// </summary>
        /// <param name="msgGuid">消息id</param>
        /// <param name="readState">false未读，true已读</param>
        /// <param name="type">消息类型</param>
        public void UpdateMessageReadState(string msgGuid, bool readState, MsgType type)
        {
            // A null or empty id is ignored, and no statement is issued.
            if (string.IsNullOrEmpty(msgGuid))
            {
                return;
            }
            NDbParameterCollection parms = new NDbParameterCollection();
            StringBuilder builder = new StringBuilder();
            if (type == MsgType.Person)
            {
                builder.Append("update tblPersonMsg set MsgReadState=@MsgReadState where Id in ");
                parms.Add("@MsgReadState", readState);
            }
            else if (type == MsgType.Group)
            {
                builder.Append("update tblMsgGroupPersonMsg set MsgReadState=@MsgReadState where Id in ");
                parms.Add("@MsgReadState", readState);
            }
            // msgGuid may be one id or a parenthesized list. Each id becomes its own parameter
            // @Id0, @Id1 and so on; for two ids the SQL ends with "Id in (@Id0,@Id1)".
            List<string> ids = ParseIdList(msgGuid);
            builder.Append("(");
            for (int i = 0; i < ids.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(",");
                }
                string name = "@Id" + i;
                builder.Append(name);
                parms.Add(name, ids[i]);
            }
            builder.Append(")");
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, builder.ToString(), parms));
        }

        /// <summary>
        /// Accepts either a single id or a parenthesized list whose items are bare tokens or
        /// single-quoted strings, with '' standing for a quote. Example: ('a', 'b''c', d) yields a,
        /// b'c and d. Anything that does not fit the whole-list pattern, such as abc or "(a", is
        /// returned unchanged as one id.
        /// </summary>
        private static List<string> ParseIdList(string ids)
        {
            const string item = @"'(?:[^']|'')*'|[^',()\s]+";
            List<string> result = new List<string>();
            // The pattern must match the entire string, with spaces allowed around items and
            // parentheses, before any item is split out. A comma inside a quoted item does not
            // split it.
            if (Regex.IsMatch(ids, @"^\s*\(\s*(?:" + item + @")(?:\s*,\s*(?:" + item + @"))*\s*\)\s*$"))
            {
                foreach (Match m in Regex.Matches(ids, @"'((?:[^']|'')*)'|([^',()\s]+)"))
                {
                    // Group 1 holds a quoted item without its quotes and with '' turned back into
                    // a single quote. Group 2 holds a bare item, which cannot contain quotes,
                    // commas, parentheses or whitespace.
                    result.Add(m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Groups[2].Value);
                }
            }
            else
            {
                result.Add(ids);
            }
            return result;
        }

     
        /// <summary>
        /// 将未读消息全部设为已读
        /// </summary>
        /// <param name="p2pIds"></param>
        /// <param name="groupIds"></param>
        public void SetAllUnreadState(List<string> p2pIds, List<string> groupIds)
        {
            // Each of the two updates gets its own parameter collection, since each statement is
            // handed over separately.
            NDbParameterCollection paramsOfP2PUpdate = new NDbParameterCollection();
            paramsOfP2PUpdate.Add("@MsgReadState", true);

            NDbParameterCollection paramsOfGroupUpdate = new NDbParameterCollection();
            paramsOfGroupUpdate.Add("@MsgReadState", true);

            // Ids are written into the SQL as quoted literals with every ' doubled, and a null id
            // becomes ''. Example: ids a and o'k give ('a','o''k').
            StringBuilder builder = new StringBuilder();
            StringBuilder sbUpdate = new StringBuilder();
            builder.Append("(");
            foreach (string id in p2pIds)
            {
                builder.Append("'");
                builder.Append((id ?? string.Empty).Replace("'", "''"));
                builder.Append("',");
            }

            // The trailing comma is removed and the update is issued only for a non-empty list, so
            // an empty list sends no statement at all.
            if (p2pIds.Count > 0)
            {
                builder.Remove(builder.Length - 1, 1);
                builder.Append(")");
                sbUpdate.Append("update tblPersonMsg set MsgReadState=@MsgReadState where Id in ");
                sbUpdate.Append(builder);
                AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sbUpdate.ToString(), paramsOfP2PUpdate));
            }

            // Both builders are cleared so that the group list starts again from a fresh "(".
            builder.Clear();
            sbUpdate.Clear();

            builder.Append("(");
            foreach (string id in groupIds)
            {
                builder.Append("'");
                builder.Append((id ?? string.Empty).Replace("'", "''"));
                builder.Append("',");
            }

            if (groupIds.Count > 0)
            {
                builder.Remove(builder.Length - 1, 1);
                builder.Append(")");
                sbUpdate.Append("update tblMsgGroupPersonMsg set MsgReadState=@MsgReadState where Id in ");
                sbUpdate.Append(builder);
                AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sbUpdate.ToString(), paramsOfGroupUpdate));
            }
        }
        #endregion

        #region 可分页历史消息记录查询

        /// <summary>
        /// Returns one page of a person conversation, newest first. With an empty msgTime it
        /// returns the newest count rows; otherwise it returns only rows whose ActionTime is
        /// strictly earlier than msgTime, such as a time from GetTimeByMessageID.
        /// </summary>
        public List<tblPersonMsg> GetP2PMessageList(string objectJid, int count, string msgTime, DateTime openfireDate)
        {
            NDbParameterCollection parms = new NDbParameterCollection();
            StringBuilder builder = new StringBuilder();
            // rowid is selected alongside * so it can serve as the tie-breaker that keeps rows
            // with equal times in a stable order.
            builder.Append(" select *,rowid from tblPersonMsg where ObjPersonId=@ObjPersonId ");
            parms.Add("@ObjPersonId", objectJid);
            parms.Add("@MsgType", "OFFLINE_FILE");
            parms.Add("@MsgType2", "OffLine_Folder");
            if (!string.IsNullOrEmpty(msgTime))
            {
                // Convert.ToDateTime parses msgTime using the current culture and throws on text
                // it cannot read.
                DateTime tstart = string.IsNullOrEmpty(msgTime) ? openfireDate : Convert.ToDateTime(msgTime);
                builder.Append(" and ActionTime<@MsgTime");
                parms.Add("@MsgTime", tstart);
            }
            builder.Append(" order by ActionTime DESC,rowid DESC limit ");
            // count is appended as an integer literal after "limit".
            builder.Append(count);
            return Query<tblPersonMsg>(builder.ToString(), parms);
        }

        /// <summary>
        /// Uses the same paging as GetP2PMessageList, but for a group: it is keyed on MsgGroupId
        /// and ordered by MsgTime.
        /// </summary>
        public List<tblMsgGroupPersonMsg> GetGroupMessageList(string objectJid, int count, string msgTime, DateTime openfireDate)
        {
            NDbParameterCollection parms = new NDbParameterCollection();
            StringBuilder builder = new StringBuilder();

            builder.Append(" select *,rowid from tblMsgGroupPersonMsg where MsgGroupId=@MsgGroupId");
            parms.Add("@MsgGroupId", objectJid);

            if (!string.IsNullOrEmpty(msgTime))
            {
                DateTime tstart = string.IsNullOrEmpty(msgTime) ? openfireDate : Convert.ToDateTime(msgTime);
                builder.Append(" and MsgTime<@MsgTime");
                parms.Add("@MsgTime", tstart);
            }
            builder.Append(" order by MsgTime DESC,rowid DESC limit ");
            builder.Append(count);
            return Query<tblMsgGroupPersonMsg>(builder.ToString(), parms);
        }

        /// <summary>
        /// Returns the message time, formatted with milliseconds (for example
        /// 2020-01-02 03:04:05.678), for use as msgTime in the paged queries. It returns empty when
        /// the message is not found or reading fails.
        /// </summary>
        public string GetTimeByMessageID(string msgId, MsgType type)
        {
            try
            {
                NDbParameterCollection parms = new NDbParameterCollection();
                StringBuilder builder = new StringBuilder();
                if (type == MsgType.Person)
                {
                    builder.Append(" select ActionTime from tblPersonMsg where Id=@Id");
                    parms.Add("@Id", msgId);

                }
                else
                {
                    builder.Append(" select MsgTime from tblMsgGroupPersonMsg where Id=@Id");
                    parms.Add("@Id", msgId);
                }
                object time = ExecuteScalar(builder.ToString(), parms);
                if (time == null)
                {
                    return string.Empty;
                }
                // The fff part keeps milliseconds, so a cursor built from this value is not
                // rounded down to the whole second.
                return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", Convert.ToDateTime(time));
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Counts all stored messages with a contact for Person, or with a group for any other
        /// type; any failure yields 0.
        /// </summary>
        public int GetHistoryMessageCount(string objectJid, MsgType type)
        {
            try
            {
                NDbParameterCollection parms = new NDbParameterCollection();
                StringBuilder builder = new StringBuilder();
                if (type == MsgType.Person)
                {
                    builder.Append(" select count(*) from tblPersonMsg where ObjPersonId=@ObjPersonId");
                    parms.Add("@ObjPersonId", objectJid);
                }
                else
                {
                    builder.Append(" select count(*) from tblMsgGroupPersonMsg where MsgGroupId=@ObjPersonId");
                    parms.Add("@ObjPersonId", objectJid);
                }

                // A null scalar converts to 0 through Convert.ToInt32.
                return Convert.ToInt32(ExecuteScalar(builder.ToString(), parms));
            }
            catch
            {
                return 0;
            }

        }
        #endregion

        /// <summary>
        /// 判断已回执的本地消息是否存在
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        public bool IsExist(string messageID)
        {
            try
            {
                // Counts only rows already marked as receipted, so a message that is stored but
                // not receipted returns false.
                string sql = @"select count(0) from tblPersonMsg where id=@id and MsgReceiptState=@MsgReceiptState";
                NDbParameterCollection parms = new NDbParameterCollection();
                parms.Add("@id", messageID);
                parms.Add("@MsgReceiptState", true);
                object obj = ExecuteScalar(sql, parms);
                if (obj == null)
                {
                    return false;
                }
                // Any positive count means the message was found; Convert.ToInt64 accepts the
                // count whatever integer type it comes back as.
                return Convert.ToInt64(obj) > 0;
            }
            catch (Exception ex)
            {
                // Errors are logged and treated as not found.
                Loger.Error(ex);
                return false;
            }
        }

   

        /// <summary>
        /// 更新漫游状态
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="msgId"></param>
        /// <param name="bodyText"></param>
        public void UpdateRoamState(MsgType msgType, string msgId, string bodyText)
        {
            // Replaces the stored text of one message. For a person message, FStatus is also set
            // to the fixed value in the SQL; for a group message, SessionTitle is cleared.
            NDbParameterCollection parms = new NDbParameterCollection();
            parms.Add("@id", msgId);
            parms.Add("@MsgText", bodyText);
            string sql;
            switch (msgType)
            {
                case MsgType.Person:
                    sql = "update tblPersonMsg set FStatus='在线',MsgText=@MsgText where Id=@id ";
                    break;
                case MsgType.Group:
                    sql = "update tblMsgGroupPersonMsg set SessionTitle='',MsgText=@MsgText where Id=@id ";
                    break;
                // Any other type throws before a statement is issued.
                default:
                    throw new ArgumentOutOfRangeException("msgType", msgType.ToString());
            }
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, parms));
        }

    }
}
