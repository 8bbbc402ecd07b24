/*
 * Stores and queries the local SQLite chat history: one-to-one messages in tblPersonMsg, group
 * messages in tblMsgGroupPersonMsg, group read receipts, the recent-conversation list tblRecent,
 * and sent and received file records. The inserts, updates and deletes written out in these
 * methods are passed, with an IMPPDBExcuteType, to AsynDBExcute as an AsynDBExcutePara. The reads
 * run directly through Query<T>, QueryData or ExecuteScalar. Count methods and page methods come
 * in pairs over the same filters, so a caller takes the total from one and fetches LIMIT/OFFSET
 * slices with the other. Saving a personal message records the current user's conversation partner
 * in ObjPersonId, the column that the per-person queries, counts and deletes select on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

using IMPP.Model.ChatRecord;
using Utilities.Lib.DBBase;
using com.vision.smack;
using IMPP.Common;
using Utilities.Lib.DBModel.Model;
using System.Text;
using Utilities.Lib.Base;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 数据读取实体类[单例模式实现]
    /// </summary>
    public partial class IMPPDAL
    {
        #region 内部消息记录

        #region 保存个人聊天记录

        /// <summary>
        /// 保存聊天记录(发送或接收)
        /// </summary>
        /// <param name="senderJid">发送者Jid</param>
        /// <param name="senderName">发送者</param>
        /// <param name="recipientJid">接收者Jid</param>
        /// <param name="recipientName">接收者</param>
        /// <param name="msgType">消息类型</param>
        /// <param name="msgText">消息</param>
        /// <param name="msgTime">时间</param>
        /// <param name="olineStatus">在线状态</param>
        /// <param name="currentUserJid">当前登录人编码</param>
        /// <param name="readState">阅读状态</param>
        /// <param name="companyID">所属公司ID</param>
        /// <param name="interOut">内外部</param>
        /// <param name="msgId">消息ID</param>
        /// <param name="msgIsReceipt">消息是否是回执</param>
        /// <param name="recvPersonSex">对方性别</param>
        /// <param name="burnAfterRead">是否阅后即焚</param>
        /// <param name="groupCardBody">群名片消息body</param>
        /// <param name="msgVersion">消息版本号</param>
        public void SaveBasicMsgChat(Jid senderJid, string senderName, string recipientJid, string recipientName, string msgType, string msgText, DateTime msgTime, string olineStatus, string currentUserJid, bool readState, string companyID, string interOut, string msgId = "", bool msgIsReceipt = false, int recvPersonSex = 1, bool burnAfterRead = false, string groupCardBody = "", string msgVersion = "", string msgReadStatus = "")
        {
            // Partner of the current user in this conversation. When currentUserJid matches
            // neither the sender's bare JID nor recipientJid, both stay null and the row is stored
            // with null ObjPerson and ObjPersonId. The ObjPersonId lookups in GetPersonMsg,
            // GetPersonRecordNum and CmdDeleteP2PMessage then never reach that row, because a NULL
            // column neither equals nor LIKE-matches a value.
            String objPerson = null;
            String objPersonId = null;

            // The sender is compared through getBareJid(), the recipient as the string passed in.
            // Example: if getBareJid() gives "me@host" and the current user is "me@host", the
            // message is outgoing and the partner is the recipient. If the current user is the
            // recipient, the partner id is the sender's bare JID.
            if (currentUserJid == senderJid.getBareJid())
            {
                objPerson = recipientName;
                objPersonId = recipientJid;
            }
            else if (currentUserJid == recipientJid)
            {
                objPerson = senderName;
                objPersonId = senderJid.getBareJid();
            }

            NDbParameterCollection insertPara = new NDbParameterCollection();
            insertPara.Add("@SndPersonId", senderJid.getBareJid());
            insertPara.Add("@SndPerson", senderName);
            insertPara.Add("@RecvPersonId", recipientJid);
            insertPara.Add("@RecvPerson", recipientName);
            insertPara.Add("@MsgType", msgType);
            insertPara.Add("@MsgText", msgText);
            insertPara.Add("@ActionTime", msgTime);
            insertPara.Add("@FStatus", olineStatus);
            insertPara.Add("@ObjPerson", objPerson);
            insertPara.Add("@ObjPersonId", objPersonId);
            insertPara.Add("@MsgReadState", readState);
            // REPLACE INTO removes any existing row that clashes on a unique or primary key
            // constraint before inserting. If Id carries such a constraint, saving a message again
            // with the same msgId overwrites the stored row instead of adding a second one.
            insertPara.Add("@Id", msgId);
            insertPara.Add("@IsReceipt", msgIsReceipt);
            insertPara.Add("@RecvPersonSex", recvPersonSex);
            insertPara.Add("@BurnAfterRead", burnAfterRead);
            // MessageBody takes the group-card body when one is supplied and otherwise repeats
            // msgText, so MsgText always keeps the plain text while MessageBody holds whichever
            // content is richer.
            if (String.IsNullOrEmpty(groupCardBody))
            {
                insertPara.Add("@MessageBody", msgText);
            }
            else
            {
                insertPara.Add("@MessageBody", groupCardBody);
            }
            insertPara.Add("@InterOut", interOut);
            // Font, recall, receipt and burned states always start empty or None here, whatever
            // msgIsReceipt and burnAfterRead say; those two flags go into their own IsReceipt and
            // BurnAfterRead columns.
            insertPara.Add("@MsgFont", string.Empty);
            insertPara.Add("@MsgRecaptionState", (int)MsgRecaptionState.None);
            insertPara.Add("@MsgReceiptState", (int)MsgReceiptState.None);
            insertPara.Add("@IsBurned", (int)MsgIsBurnedState.None);
            insertPara.Add("@MsgContent", GetMsgContent(msgText, msgType));
            insertPara.Add("@MsgVersion", msgVersion);
            insertPara.Add("@MsgReadStatus", msgReadStatus);
            string insertSql = "replace into tblPersonMsg(SndPersonId,SndPerson,RecvPersonId,RecvPerson,MsgType,MsgText,ActionTime,FStatus,ObjPerson,ObjPersonId,MsgReadState,Id,IsReceipt,RecvPersonSex,BurnAfterRead,MessageBody,InterOut,MsgFont,MsgRecaptionState,MsgReceiptState,IsBurned,MsgContent,MsgVersion,MsgReadStatus)values(@SndPersonId,@SndPerson,@RecvPersonId,@RecvPerson,@MsgType,@MsgText,@ActionTime,@FStatus,@ObjPerson,@ObjPersonId,@MsgReadState,@Id,@IsReceipt,@RecvPersonSex,@BurnAfterRead,@MessageBody,@InterOut,@MsgFont,@MsgRecaptionState,@MsgReceiptState,@IsBurned,@MsgContent,@MsgVersion,@MsgReadStatus)";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, insertSql, insertPara));

            //更新关系数据
            SaveChatCompanyInfomation(senderJid, companyID);
            // Both participants are linked to the same companyID. recipientJid arrives as a string
            // and is wrapped in a new Jid because SaveChatCompanyInfomation is called here with
            // Jid values.
            SaveChatCompanyInfomation(new Jid(recipientJid), companyID);
        }



        /// <summary>
        /// 获取消息表内所保存的最后一条消息的时间
        /// </summary>
        /// <returns>时间</returns>
        public DateTime? GetLastChatDateTime()
        {
            // An offset of count-1 with limit 1 picks the final row in the table's scan order;
            // with no ORDER BY this is not a sort by ActionTime. Example: 5 rows gives LIMIT 4,1,
            // the fifth row. On an empty table the offset is -1, which SQLite treats as 0, so no
            // row comes back and the value below is null.
            string sql = string.Format("select ActionTime from tblPersonMsg limit (select count(1) from tblPersonMsg)-1,1");
            DataTable table = Instance.QueryData(sql);

            // The as cast yields null both when no row exists and when the cell is not a DateTime,
            // for example DBNull, so the caller cannot tell these two cases apart.
            DateTime? dtPerson = (table != null && table.Rows.Count > 0) ? table.Rows[0][0] as DateTime? : null;

            // Same last-row lookup on the group table, which keeps its timestamp in MsgTime rather
            // than ActionTime.
            string sql2 = string.Format("select MsgTime from tblMsgGroupPersonMsg limit (select count(1) from tblMsgGroupPersonMsg)-1,1");
            table = Instance.QueryData(sql2);
            DateTime? dtGroup = (table != null && table.Rows.Count > 0) ? table.Rows[0][0] as DateTime? : null;

            // Returns the later of the two times and ignores a missing one. Example: person 10:00
            // and group 10:05 returns 10:05, and both null returns null. Equal times fall through
            // to dtGroup, which holds the same value.
            if (dtPerson == null)
            {
                return dtGroup;
            }
            else if (dtGroup == null)
            {
                return dtPerson;
            }
            else if (dtPerson > dtGroup)
            {
                return dtPerson;
            }

            return dtGroup;
        }

        /// <summary>
        /// 判断消息是否存在
        /// </summary>
        /// <param name="messageID">消息ID</param>
        /// <returns>是否存在</returns>
        public bool IsExistMessage(string messageID)
        {
            // Only the personal message table is searched, so an Id that exists solely in
            // tblMsgGroupPersonMsg reports false.
            string sql = "select id from tblPersonMsg where id = @Id";
            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@Id", messageID);
            DataTable dt = Instance.QueryData(sql, dbParam);

            // A null DataTable from QueryData counts as not found, the same as zero rows.
            return !(dt == null || dt.Rows.Count == 0);
        }

        /// <summary>
        /// 更新撤回消息样式
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="msgText">消息</param>
        /// <param name="rowId">消息id</param>
        public void UpdateSingleMsg(string msgType, string msgText, string rowId)
        {
            // Only MsgType and MsgText change. MessageBody, MsgContent and the state columns keep
            // the values SaveBasicMsgChat wrote, and an Id with no row simply updates nothing.
            NDbParameterCollection updatePara = new NDbParameterCollection();
            updatePara.Add("@MsgType", msgType);
            updatePara.Add("@MsgText", msgText);
            updatePara.Add("@Id", rowId);
            string updateSql = @"UPDATE tblPersonMsg SET  MsgType = @MsgType ,MsgText = @MsgText  WHERE Id = @Id ";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, updateSql, updatePara));
        }

        /// <summary>
        /// Deletes every one-to-one message whose partner id ends with dns. The early return on a
        /// null or empty dns matters because the pattern would otherwise be just "%", which matches
        /// every non-null ObjPersonId.
        /// </summary>
        public void CmdDeleteP2PMessage(string dns)
        {
            if (String.IsNullOrEmpty(dns))
            {
                return;
            }

            NDbParameterCollection deletePara = new NDbParameterCollection();
            deletePara.Add("@Dns", "%" + dns);
            string deletePersonMsg = "delete from tblPersonMsg where ObjPersonId like @Dns";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Delete, deletePersonMsg, deletePara));
        }

        /// <summary>
        /// Same guard as CmdDeleteP2PMessage: an empty dns would make the pattern "%" and match
        /// every group message.
        /// </summary>
        public void CmdDeleteGroupMsg(string dns)
        {
            if (String.IsNullOrEmpty(dns))
            {
                return;
            }

            NDbParameterCollection deletePara = new NDbParameterCollection();
            deletePara.Add("@Dns", "%" + dns);
            // One parameter serves both LIKE tests, so a row is deleted when either its group id
            // or its sender id ends with dns.
            string deleteGroupMsg = "delete from tblMsgGroupPersonMsg where MsgGroupId like @Dns or SndPersonId like @Dns";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Delete, deleteGroupMsg, deletePara));
        }

        #region 群组聊天记录

        /// <summary>
        /// 获取最新的一条群消息
        /// </summary>
        /// <param name="msgGroupId">群组Jid</param>
        /// <returns>消息记录</returns>
        public tblMsgGroupPersonMsg GetGroupLastMsg(string msgGroupId, string groupType)
        {
            // Only four columns are selected, so the returned object's other properties are not
            // filled from the row. The newest row by MsgTime for this group id and GroupType is
            // taken, and FirstOrDefault gives null when the group has no messages.
            string sql = @" select MsgType,MessageBody,MsgText,SndPerson from tblMsgGroupPersonMsg " +
                         @" where MsgGroupId = @MsgGroupId AND GroupType = @GroupType " +
                         @" ORDER BY MsgTime DESC limit 1 ";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGroupId", msgGroupId);
            dbParam.Add("@GroupType", groupType);

            return this.Query<tblMsgGroupPersonMsg>(sql, dbParam).FirstOrDefault();
        }


        /// <summary>
        /// 获得指定置顶聊天组的最近一个页面的聊天记录
        /// </summary>
        /// <param name="msgGroupId">聊天组Id</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="pageSize">每页可以显示的最大数量</param>
        /// <returns>聊天记录列表</returns>
        public List<tblMsgGroupPersonMsg> GetGroupRecentMsg(string msgGroupId, int recordCount, int pageSize)
        {
            // recordCount is a row offset, not a total: rows are sorted oldest first by MsgTime
            // and LIMIT recordCount, pageSize skips that many. Example: recordCount 25 and
            // pageSize 20 return rows 26 to 45. Unlike GetGroupLastMsg, GroupType is not filtered
            // here.
            StringBuilder sql = new StringBuilder();
            sql.Append(" select * from tblMsgGroupPersonMsg where MsgGroupId = @MsgGroupId ");
            sql.Append(String.Format("ORDER BY MsgTime LIMIT {0} , {1}", recordCount, pageSize));

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGroupId", msgGroupId);

            return this.Query<tblMsgGroupPersonMsg>(sql.ToString(), dbParam);
        }

        /// <summary>
        /// 获取群组超时消息
        /// </summary>
        public List<tblMsgGroupPersonMsg> GetGroupRecentSuperMsg(string msgGroupId, int recordCount, int pageSize)
        {
            StringBuilder sql = new StringBuilder();
            // Restricts the page to SUPERMESSAGE rows. The appended ORDER BY has no leading space;
            // the statement still parses because the closing quote of 'SUPERMESSAGE' ends that
            // token, but any filter added after it needs its own spacing.
            sql.Append(" select * from tblMsgGroupPersonMsg where MsgGroupId = @MsgGroupId and MsgType = 'SUPERMESSAGE'");
            sql.Append(String.Format("ORDER BY MsgTime LIMIT {0} , {1}", recordCount, pageSize));

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGroupId", msgGroupId);

            return this.Query<tblMsgGroupPersonMsg>(sql.ToString(), dbParam);
        }
        #endregion

        #region 个人聊天记录

        /// <summary>
        /// 获取NM账号记录总数
        /// </summary>
        /// <param name="personID">NM账号</param>
        /// <returns>账号记录总数</returns>
        public long GetPersonRecordNum(string personID)
        {
            // Counts exact ObjPersonId matches only. GetPersonMsg also matches the part of a full
            // JID before '@', so for "user@host" its pages can include rows stored as "user" that
            // this total does not count.
            string sql = "select COUNT(*) from tblPersonMsg where ObjPersonId=@ObjPersonId";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@ObjPersonId", personID);
            object obj = this.ExecuteScalar(sql, dbParam);
            // A null scalar is reported as 0; any other value goes through Convert.ToInt64.
            if (obj == null)
            {
                return 0;
            }

            return Convert.ToInt64(obj);
        }

        /// <summary>
        /// 获取超时消息记录数
        /// </summary>
        public long GetPersonSuperMessageRecordNum(string personID)
        {
            // Same count limited to SUPERMESSAGE rows, again on the exact ObjPersonId only,
            // without the short-id match that GetPersonSuperMsg adds.
            string sql = "select COUNT(*) from tblPersonMsg where ObjPersonId=@ObjPersonId and MsgType = 'SUPERMESSAGE'";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@ObjPersonId", personID);
            object obj = this.ExecuteScalar(sql, dbParam);
            if (obj == null)
            {
                return 0;
            }

            return Convert.ToInt64(obj);
        }


        /// <summary>
        /// 获取群记录记录总数
        /// </summary>
        /// <param name="msgGroupId">群JID</param>
        /// <returns>账号记录总数</returns>
        public long GetGroupRecordNum(string msgGroupId)
        {
            // Counts every row of the group regardless of GroupType, which matches
            // GetGroupRecentMsg, whose page query also ignores GroupType.
            string sql = "select COUNT(*) from tblMsgGroupPersonMsg where MsgGroupId = @MsgGroupId";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGroupId", msgGroupId);

            object obj = this.ExecuteScalar(sql, dbParam);
            if (obj == null)
            {
                return 0;
            }

            return Convert.ToInt64(obj);
        }



        /// <summary>
        /// 获取群超时消息记录数
        /// </summary>
        /// <param name="msgGroupId">群JID</param>
        public long GetGroupSuperMessageRecordNum(string msgGroupId)
        {
            // Uses the same group and SUPERMESSAGE filter as GetGroupRecentSuperMsg, so offsets
            // taken from this total line up with that query's pages.
            string sql = "select COUNT(*) from tblMsgGroupPersonMsg where MsgGroupId = @MsgGroupId and MsgType = 'SUPERMESSAGE'";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGroupId", msgGroupId);

            object obj = this.ExecuteScalar(sql, dbParam);
            if (obj == null)
            {
                return 0;
            }

            return Convert.ToInt64(obj);
        }

        /// <summary>
        /// 获取聊天记录，根据起始条数和每页数量
        /// </summary>
        /// <param name="personID">聊天人员ID</param>
        /// <param name="recordCount">起始记录数</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns>历史聊天记录</returns>
        public List<tblPersonMsg> GetPersonMsg(string personID, int recordCount, int pageSize)
        {
            NDbParameterCollection dbParam = new NDbParameterCollection();

            StringBuilder sql = new StringBuilder();
            sql.Append(" select * from tblPersonMsg where ObjPersonId = @ObjPersonId");
            dbParam.Add("@ObjPersonId", personID);

            // When personID contains '@' after its first character, rows stored under the part
            // before '@' are also returned. Example: "user@host" adds ObjPersonId = "user". A
            // leading '@' at index 0, or no '@' at all, skips this, and a null personID throws at
            // IndexOf.
            if (personID.IndexOf("@") > 0)
            {
                sql.Append(" OR ObjPersonId = @ObjOldPersonId");
                string bareJid = personID.Substring(0, personID.IndexOf("@"));
                dbParam.Add("@ObjOldPersonId", bareJid);
            }
            // Sorted oldest first; recordCount is the number of rows to skip and pageSize the
            // number to return. Both ints are formatted into the SQL text instead of being bound
            // as parameters.
            sql.Append(String.Format(" ORDER BY ActionTime LIMIT {0},{1}", recordCount, pageSize));

            return this.Query<tblPersonMsg>(sql.ToString(), dbParam);
        }

        /// <summary>
        /// 获取超时聊天记录
        /// </summary>
        public List<tblPersonMsg> GetPersonSuperMsg(string personID, int recordCount, int pageSize)
        {
            NDbParameterCollection dbParam = new NDbParameterCollection();

            StringBuilder sql = new StringBuilder();
            // The parenthesis opened after AND is closed below, so the optional OR stays inside
            // it. Without the parentheses AND would bind tighter, and rows under the short id
            // would be returned whatever their MsgType.
            sql.Append(" select * from tblPersonMsg where MsgType = 'SUPERMESSAGE' and (ObjPersonId = @ObjPersonId");
            dbParam.Add("@ObjPersonId", personID);

            if (personID.IndexOf("@") > 0)
            {
                sql.Append(" OR ObjPersonId = @ObjOldPersonId");
                string bareJid = personID.Substring(0, personID.IndexOf("@"));
                dbParam.Add("@ObjOldPersonId", bareJid);
            }
            // Closes the group opened in the first fragment; it must come after the optional OR
            // and before ORDER BY.
            sql.Append(")");
            sql.Append(String.Format(" ORDER BY ActionTime LIMIT {0},{1}", recordCount, pageSize));

            return this.Query<tblPersonMsg>(sql.ToString(), dbParam);
        }
        #endregion

        #region 更新群聊聊天管理聊天名称

        /// <summary>
        ///  更新聊天记录里面群聊聊天名称
        /// </summary>
        /// <param name="msgGroupId">群ID</param>
        /// <param name="groupName">群名称</param>
        public void UpdateGroupName(string msgGroupId, string groupName)
        {
            NDbParameterCollection updatePara = new NDbParameterCollection();
            updatePara.Add("@MsgGroupId", msgGroupId);
            updatePara.Add("@MsgGroupName", groupName);
            // The group name is stored on every message row of the group, so this single statement
            // rewrites all of them.
            string updateSql = "update tblMsgGroupPersonMsg set MsgGroupName=@MsgGroupName where MsgGroupId=@MsgGroupId";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, updateSql, updatePara));
        }
        #endregion

        #region 更新置顶聊天表里聊天名称
        /// <summary>
        /// 更新置顶聊天表里群聊聊天名称
        /// </summary>
        /// <param name="PersonId">聊天ID</param>
        /// <param name="PersonName">聊天名称</param>
        public void UpdateGroupNameRecent(string PersonId, string PersonName)
        {
            NDbParameterCollection updatePara = new NDbParameterCollection();
            updatePara.Add("@PersonId", PersonId);
            updatePara.Add("@PersonName", PersonName);
            // Renames only the tblRecent entry for this id. Rows in tblMsgGroupPersonMsg are
            // untouched by this method and are renamed through UpdateGroupName.
            string updateSql = "update tblRecent set PersonName=@PersonName where PersonId=@PersonId";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, updateSql, updatePara));
        }
        #endregion

        #region 根据群ID、置顶聊天ID获取聊天组名称
        /// <summary>
        ///  根据群ID获取聊天组名称
        /// </summary>
        /// <param name="MsgGroupId"></param>
        public object SelectMsgGroupName(string MsgGroupId)
        {
            NDbParameterCollection updatePara = new NDbParameterCollection();
            updatePara.Add("@MsgGroupId", MsgGroupId);
            // DISTINCT collapses the name repeated on every row of the group. ExecuteScalar yields
            // one value, so if the rows carry different names only one of them comes back.
            string updateSql = "select distinct MsgGroupName from tblMsgGroupPersonMsg where MsgGroupId=@MsgGroupId";
            return this.ExecuteScalar(updateSql, updatePara);
        }

        /// <summary>
        ///  根据PersonId 从置顶聊天表里获取聊天名称
        /// </summary>
        /// <param name="PersonId"></param>
        public object SelectRecentGroupName(string PersonId)
        {
            NDbParameterCollection updatePara = new NDbParameterCollection();
            updatePara.Add("@PersonId", PersonId);
            // Reads the display name from tblRecent, the same column UpdateGroupNameRecent writes.
            string updateSql = "select distinct PersonName from tblRecent where PersonId=@PersonId";
            return this.ExecuteScalar(updateSql, updatePara);
        }

        #endregion
        #endregion


        #endregion

        #region 发送回执消息
        /// <summary>
        /// 插入回执消息
        /// </summary>
        public void AddGroupReceiptMessage(string msgGuid, string personJid, string receiptTime)
        {
            // INSERT OR REPLACE: when a row with the same key already exists under a unique
            // constraint, the new receipt replaces it instead of failing.
            string sql = @"insert or replace into TD_GroupReceiptMessage(MsgGuid,PersonID,ReceiptTime)values(@MsgGuid,@PersonID,@ReceiptTime)";
            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGuid", msgGuid);
            dbParam.Add("@PersonID", personJid);
            // DateTime.Parse uses the current culture and throws on a null or unparsable
            // receiptTime, before anything is passed to AsynDBExcute.
            dbParam.Add("@ReceiptTime", DateTime.Parse(receiptTime));
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, dbParam));
        }

        /// <summary>
        /// 获取消息回执列表
        /// </summary>
        public List<GroupReceiptMessage> GetGroupReceiptList(string msgID)
        {
            // Receipts for one message, newest ReceiptTime first.
            string sql = @"select * from TD_GroupReceiptMessage where MsgGuid=@MsgGuid order by ReceiptTime desc";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGuid", msgID);

            return this.Query<GroupReceiptMessage>(sql, dbParam);
        }

        /// <summary>
        /// 根据消息ID和用户ID查出回执用户列表
        /// </summary>
        public GroupReceiptMessage Get_GroupReceipteByID(string msgID, string personID)
        {
            string sql = @"SELECT * FROM TD_GroupReceiptMessage where MsgGuid=@MsgGuid and PersonID=@PersonID";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@MsgGuid", msgID);
            dbParam.Add("@PersonID", personID);

            // Null when that person has no receipt stored for the message.
            return this.Query<GroupReceiptMessage>(sql, dbParam).FirstOrDefault();
        }

        #endregion

        #region 最近置顶聊天

        /// <summary>
        /// 获取置顶聊天
        /// </summary>
        /// <param name="getCount">取前几天置顶聊天</param>
        /// <returns>置顶聊天列表</returns>
        public List<tblRecent> GetRecent(int getCount)
        {
            // LIMIT takes the bound parameter @GetCount, which SQLite accepts as an expression.
            // Only PERSON entries are listed, newest ActionTime first. A negative getCount means
            // no upper bound in SQLite, so every matching row is returned.
            string sql = @"select * from tblRecent " +
                    @" where FType='PERSON' " +
                    @" order by ActionTime Desc " +
                    @" limit 0, @GetCount";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@GetCount", getCount);

            return this.Query<tblRecent>(sql, dbParam);
        }

        /// <summary>
        /// 删除默认聊天
        /// </summary>
        /// <param name="dns">域名</param>
        public void CmdDeleteRecent(string dns)
        {
            // An empty dns would make the pattern "%" and delete every tblRecent row with a
            // non-null PersonId, so the method returns first.
            if (String.IsNullOrEmpty(dns))
            {
                return;
            }

            NDbParameterCollection deletePara = new NDbParameterCollection();
            deletePara.Add("@Dns", "%" + dns);
            // Suffix match on PersonId, the same pattern rule as CmdDeleteP2PMessage.
            string deleteRecent = "delete from tblRecent where PersonId like @Dns";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, deleteRecent, deletePara));
        }
        #endregion

        #region 内外部传输的文件接收记录

        #region 发送文件记录

        /// <summary>
        /// 搜索发送的文件数据
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="receivePersonName">接收方姓名</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>文件数量</returns>
        public int SearchSendFileCount(string fileName, string receivePersonName, DateTime? startTime, DateTime? endTime)
        {
            NDbParameterCollection dbParam = new NDbParameterCollection();

            StringBuilder sql = new StringBuilder();
            // The WHERE clause is assembled from whichever filters are present and joined with
            // AND. SearchSendFileMessageList repeats this logic so that the count and the pages
            // describe the same rows.
            sql.Append(@"select COUNT(*) AS FileCount from TD_SendFileRecord");

            string whereStr = "";
            bool readyEscape = false;
            // The file-name filter is skipped for null or empty input; the length test behaves
            // like String.IsNullOrEmpty.
            if (fileName != null && fileName.Length > 0)
            {
                whereStr = @"FileName LIKE @FileName";
                // LIKE treats '_' and '%' as wildcards, so they are escaped with a backslash and
                // an ESCAPE clause is added. Example: "a_b" becomes the pattern "%a\_b%", which
                // matches the literal underscore instead of any single character.
                if (fileName.Contains("_") || fileName.Contains("%"))
                {
                    fileName = fileName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                    whereStr = whereStr + " escape @escape";
                    dbParam.Add("@escape", @"\");
                    // readyEscape records that @escape has been added, so a second escaped filter
                    // reuses it instead of adding the same parameter name twice.
                    readyEscape = true;
                }
                else
                {
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                }
            }

            if (!String.IsNullOrEmpty(receivePersonName))
            {
                if (!String.IsNullOrEmpty(whereStr))
                {
                    whereStr = whereStr + " AND ReceivePersonName LIKE @ReceivePersonName";
                }
                else
                {
                    whereStr = whereStr + @"ReceivePersonName LIKE @ReceivePersonName";
                }

                // Same escaping as the file name. Each LIKE gets its own "escape @escape" clause,
                // but the parameter itself is added only if the file-name branch has not added it.
                if (receivePersonName.Contains("_") || receivePersonName.Contains("%"))
                {
                    receivePersonName = receivePersonName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@ReceivePersonName", String.Format("%{0}%", receivePersonName));
                    whereStr = whereStr + " escape @escape";
                    if (!readyEscape)
                    {
                        dbParam.Add("@escape", @"\");
                    }
                }
                else
                {
                    dbParam.Add("@ReceivePersonName", String.Format("%{0}%", receivePersonName));
                }
            }

            // The time filter applies only when both bounds are given, and a single bound is
            // ignored. BETWEEN includes both ends.
            if (startTime != null && endTime != null)
            {
                if (!String.IsNullOrEmpty(whereStr))
                {
                    whereStr = whereStr + @" AND ReceiveTime BETWEEN @StartTime AND @EndTime";
                }
                else
                {
                    whereStr = whereStr + @"ReceiveTime BETWEEN @StartTime AND @EndTime";
                }
                dbParam.Add("@StartTime", startTime);
                dbParam.Add("@EndTime", endTime);
            }

            // With no filters at all, the statement counts the whole table.
            if (!String.IsNullOrEmpty(whereStr))
            {
                sql.Append(" where ");
                sql.Append(whereStr);
            }

            // Convert.ToInt32 turns a null scalar into 0 and narrows the COUNT result to int.
            return Convert.ToInt32(ExecuteScalar(sql.ToString(), dbParam));
        }

        /// <summary>
        /// 搜索发送的文件列表数据
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="receivePersonName">接收方姓名</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>文件列表</returns>
        public List<SendFileRecord> SearchSendFileMessageList(string fileName, string receivePersonName, DateTime? startTime, DateTime? endTime, string fileType, int pageLimit, int pageIndex)
        {
            NDbParameterCollection dbParam = new NDbParameterCollection();

            StringBuilder sql = new StringBuilder("select * from TD_SendFileRecord");

            // Builds the same WHERE clause as SearchSendFileCount in a StringBuilder, so the total
            // and the pages agree.
            StringBuilder whereStr = new StringBuilder();
            bool readyEscape = false;
            if (fileName != null && fileName.Length > 0)
            {
                whereStr.Append(@"FileName LIKE @FileName");
                if (fileName.Contains("_") || fileName.Contains("%"))
                {
                    fileName = fileName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                    whereStr.Append(" escape @escape");
                    dbParam.Add("@escape", @"\");
                    readyEscape = true;
                }
                else
                {
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                }
            }

            if (!String.IsNullOrEmpty(receivePersonName))
            {
                if (!String.IsNullOrEmpty(whereStr.ToString()))
                {
                    whereStr.Append(" AND ReceivePersonName LIKE @ReceivePersonName");
                }
                else
                {
                    whereStr.Append(@"ReceivePersonName LIKE @ReceivePersonName");
                }

                if (receivePersonName.Contains("_") || receivePersonName.Contains("%"))
                {
                    receivePersonName = receivePersonName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@ReceivePersonName", String.Format("%{0}%", receivePersonName));
                    whereStr.Append(" escape @escape");
                    if (!readyEscape)
                    {
                        dbParam.Add("@escape", @"\");
                    }
                }
                else
                {
                    dbParam.Add("@ReceivePersonName", String.Format("%{0}%", receivePersonName));
                }
            }

            if (startTime != null && endTime != null)
            {
                if (!String.IsNullOrEmpty(whereStr.ToString()))
                {
                    whereStr.Append(@" AND ReceiveTime BETWEEN @StartTime AND @EndTime");
                }
                else
                {
                    whereStr.Append(@"ReceiveTime BETWEEN @StartTime AND @EndTime");
                }
                dbParam.Add("@StartTime", startTime);
                dbParam.Add("@EndTime", endTime);
            }

            if (!String.IsNullOrEmpty(whereStr.ToString()))
            {
                sql.Append(" where ");
                sql.Append(whereStr.ToString());
            }

            // pageIndex is zero-based. Example: pageLimit 20 and pageIndex 2 give LIMIT 20 OFFSET
            // 40, which returns rows 41 to 60 with the newest ReceiveTime first.
            sql.Append(String.Format(" ORDER BY ReceiveTime DESC LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));

            return this.Query<SendFileRecord>(sql.ToString(), dbParam);
        }
        #endregion

        #region 收到文件记录

        /// <summary>
        /// 搜索接收的文件数据
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="sendPersonName">发送方姓名</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>个数</returns>
        public int SearchReceiveFileCount(string fileName, string sendPersonName, DateTime? startTime, DateTime? endTime)
        {
            NDbParameterCollection dbParam = new NDbParameterCollection();

            StringBuilder sql = new StringBuilder();
            // Mirrors SearchSendFileCount for TD_ReceiveFileRecord, filtering on the sender's name
            // and SendTime instead of the receiver's name and ReceiveTime.
            sql.Append(@"select COUNT(*) AS FileCount from TD_ReceiveFileRecord");

            string whereStr = "";
            bool readyEscape = false;
            if (fileName != null && fileName.Length > 0)
            {
                whereStr = @"FileName LIKE @FileName";
                if (fileName.Contains("_") || fileName.Contains("%"))
                {
                    fileName = fileName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                    whereStr = whereStr + " escape @escape";
                    dbParam.Add("@escape", @"\");
                    readyEscape = true;
                }
                else
                {
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                }
            }

            if (!String.IsNullOrEmpty(sendPersonName))
            {
                if (!String.IsNullOrEmpty(whereStr))
                {
                    whereStr = whereStr + " AND SendPersonName LIKE @SendPersonName";
                }
                else
                {
                    whereStr = whereStr + @"SendPersonName LIKE @SendPersonName";
                }

                if (sendPersonName.Contains("_") || sendPersonName.Contains("%"))
                {
                    sendPersonName = sendPersonName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@SendPersonName", String.Format("%{0}%", sendPersonName));
                    whereStr = whereStr + " escape @escape";
                    if (!readyEscape)
                    {
                        dbParam.Add("@escape", @"\");
                    }
                }
                else
                {
                    dbParam.Add("@SendPersonName", String.Format("%{0}%", sendPersonName));
                }
            }

            // As in the send search, both bounds are needed, and the range is inclusive on
            // SendTime.
            if (startTime != null && endTime != null)
            {
                if (!String.IsNullOrEmpty(whereStr))
                {
                    whereStr = whereStr + @" AND SendTime BETWEEN @StartTime AND @EndTime";
                }
                else
                {
                    whereStr = whereStr + @"SendTime BETWEEN @StartTime AND @EndTime";
                }
                dbParam.Add("@StartTime", startTime);
                dbParam.Add("@EndTime", endTime);
            }

            if (!String.IsNullOrEmpty(whereStr))
            {
                sql.Append(" where ");
                sql.Append(whereStr);
            }

            return Convert.ToInt32(ExecuteScalar(sql.ToString(), dbParam));
        }

        /// <summary>
        /// 搜索接收的文件列表数据
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="sendPersonName">发送方姓名</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>文件列表</returns>
        public List<ReceiveFileRecord> SearchReceiveFileMessageList(string fileName, string sendPersonName, DateTime? startTime, DateTime? endTime,string fileType, int pageLimit, int pageIndex)
        {
            NDbParameterCollection dbParam = new NDbParameterCollection();

            StringBuilder sql = new StringBuilder("select * from TD_ReceiveFileRecord");

            // Uses the same filter as SearchReceiveFileCount, so that method's total matches the
            // rows paged here.
            StringBuilder whereStr = new StringBuilder();
            bool readyEscape = false;
            if (fileName != null && fileName.Length > 0)
            {
                whereStr.Append(@"FileName LIKE @FileName");
                if (fileName.Contains("_") || fileName.Contains("%"))
                {
                    fileName = fileName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                    whereStr.Append(" escape @escape");
                    dbParam.Add("@escape", @"\");
                    readyEscape = true;
                }
                else
                {
                    dbParam.Add("@FileName", String.Format("%{0}%", fileName));
                }
            }

            if (!String.IsNullOrEmpty(sendPersonName))
            {
                if (!String.IsNullOrEmpty(whereStr.ToString()))
                {
                    whereStr.Append(" AND SendPersonName LIKE @SendPersonName");
                }
                else
                {
                    whereStr.Append(@"SendPersonName LIKE @SendPersonName");
                }

                if (sendPersonName.Contains("_") || sendPersonName.Contains("%"))
                {
                    sendPersonName = sendPersonName.Replace("_", @"\_").Replace("%", @"\%");
                    dbParam.Add("@SendPersonName", String.Format("%{0}%", sendPersonName));
                    whereStr.Append(" escape @escape");
                    if (!readyEscape)
                    {
                        dbParam.Add("@escape", @"\");
                    }
                }
                else
                {
                    dbParam.Add("@SendPersonName", String.Format("%{0}%", sendPersonName));
                }
            }

            if (startTime != null && endTime != null)
            {
                if (!String.IsNullOrEmpty(whereStr.ToString()))
                {
                    whereStr.Append(@" AND SendTime BETWEEN @StartTime AND @EndTime");
                }
                else
                {
                    whereStr.Append(@"SendTime BETWEEN @StartTime AND @EndTime");
                }
                dbParam.Add("@StartTime", startTime);
                dbParam.Add("@EndTime", endTime);
            }

            if (!String.IsNullOrEmpty(whereStr.ToString()))
            {
                sql.Append(" where ");
                sql.Append(whereStr.ToString());
            }

            // Example: pageLimit 10 and pageIndex 0 give LIMIT 10 OFFSET 0, the ten rows with the
            // newest SendTime.
            sql.Append(String.Format(" ORDER BY SendTime DESC LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));

            return this.Query<ReceiveFileRecord>(sql.ToString(), dbParam);
        }

        #endregion

        #region 获取文件


        /// <summary>
        /// 获取接收的文件
        /// </summary>
        /// <param name="receiveMsgGuid">消息ID</param>
        /// <returns>接收的文件</returns>
        public ReceiveFileRecord SearchReceiveFile(string receiveMsgGuid)
        {
            // Null when no row has this ReceiveMsgGuid.
            string sql = @"select * from TD_ReceiveFileRecord where ReceiveMsgGuid=@ReceiveMsgGuid";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@ReceiveMsgGuid", receiveMsgGuid);

            return this.Query<ReceiveFileRecord>(sql, dbParam).FirstOrDefault();
        }


        /// <summary>
        /// 获取发送的文件
        /// </summary>
        /// <param name="sendMsgGuid">消息ID</param>
        /// <returns>发送的文件</returns>
        public SendFileRecord SearchSendFile(string sendMsgGuid)
        {
            // Null when no row has this SendMsgGuid.
            string sql = @"select * from TD_SendFileRecord where SendMsgGuid=@SendMsgGuid";

            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@SendMsgGuid", sendMsgGuid);

            return this.Query<SendFileRecord>(sql, dbParam).FirstOrDefault();
        }
        #endregion

        #region 添加收到文件消息

        /// <summary>
        /// 添加收到文件消息
        /// </summary>
        /// <param name="msgGuid">消息ID</param>
        /// <param name="sourceID">来源ID</param>
        /// <param name="sourceName">来源名称</param>
        /// <param name="fileName">文件名</param>
        /// <param name="fileDir">文件路径</param>
        /// <param name="fileSize">文件大小</param>
        /// <param name="receivePersonId">接收人ID</param>
        /// <param name="receivePersonName">接收人姓名</param>
        /// <param name="receiveTime">接收时间</param>
        public void AddSendFileMessage(string msgGuid, string sourceID, string sourceName, string fileName,string fileDir, string fileSize, string receivePersonId, string receivePersonName, string receiveTime)
        {
            // Despite the summary, the row goes into TD_SendFileRecord. All parsing happens while
            // the parameters are built, so a bad fileSize or receiveTime throws before anything is
            // passed to AsynDBExcute.
            NDbParameterCollection dbParam = new NDbParameterCollection();
            dbParam.Add("@SendMsgGuid", msgGuid);
            dbParam.Add("@FileName", fileName);
            // decimal.Parse uses the current culture and throws on null, empty or non-numeric text
            // such as "12 KB".
            dbParam.Add("@FileSize", decimal.Parse(fileSize));
            dbParam.Add("@FilePath",fileDir);
            dbParam.Add("@SourceID", sourceID);
            dbParam.Add("@SourceName", sourceName);
            // FileType gets the extension with its dot, for example "report.pdf" gives ".pdf", and
            // an empty string when the name has none.
            dbParam.Add("@FileType", System.IO.Path.GetExtension(fileName)); 
            dbParam.Add("@ReceivePersonJid", receivePersonId);
            dbParam.Add("@ReceivePersonName", receivePersonName);
            dbParam.Add("@ReceiveTime", DateTime.Parse(receiveTime));
            // A plain INSERT, unlike the REPLACE used for messages and receipts, so a SendMsgGuid
            // that clashes with a unique constraint is not overwritten.
            string sql = @"insert into TD_SendFileRecord(SendMsgGuid,FileName,FileSize,FilePath,SourceID,SourceName,FileType,ReceivePersonJid,ReceivePersonName,ReceiveTime)values(@SendMsgGuid,@FileName,@FileSize,@FilePath,@SourceID,@SourceName,@FileType,@ReceivePersonJid,@ReceivePersonName,@ReceiveTime)";
            this.AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, dbParam));
        }

        #endregion

        #endregion
    }
}
