/*
 * Reads and writes the locally stored chat history in tblMsgGroupPersonMsg, plus two side tables:
 * TD_ChatCompany maps a chat JID to a company id, and TD_Groups records known groups. The search
 * methods build SQL step by step in a StringBuilder. They add LIKE and time-range filters only for
 * the inputs that are given, then pass the text and a parameter collection to Query. The save
 * methods each fill the same named parameters, derive the searchable MsgContent column through
 * GetMsgContent, and hand an insert-or-ignore to AsynDBExcute, so none of them reports whether a
 * row was written. The update methods rewrite a single row found by its Id, and two lookups read
 * TD_Groups and TD_ChatCompany directly through Instance.QueryData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utilities.Lib.DBModel.Model;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using com.vision.smack;
using IMPP.Common;

namespace SELTEVIK.IMPP.DAL
{
    public partial class IMPPDAL
    {
        #region 聊天记录查询

        #region 工作群组记录查询

        /// <summary>
        /// 工作群组记录查询
        /// </summary>
        /// <param name="captionText">查询文本内容关键字</param>
        /// <param name="startTime">查询时间范围</param>
        /// <param name="endTime">查询时间范围</param>
        /// <returns></returns>
        public List<tblMsgGroupPersonMsg> SearchWorkGroupList(string captionText, DateTime? startTime, DateTime? endTime)
        {
            // User-supplied values go into named parameters, so keywords and times never enter the
            // SQL text itself; only fixed filter fragments are concatenated.
            NDbParameterCollection paras = new NDbParameterCollection();

            StringBuilder sbQuery = new StringBuilder();
            // Yields one row per work group, with MsgCount counting that group's matching
            // messages; the GROUP BY that makes this an aggregate is appended last, after the
            // filters.
            sbQuery.Append("select MsgGroupId,MsgGroupName,COUNT(MsgGroupId) AS MsgCount from tblMsgGroupPersonMsg where GroupType='WORK'");

            String condition = String.Empty;
            // A null or empty keyword adds no text filter, so every work-group message is counted.
            if (captionText != null && captionText.Length > 0)
            {
                // Matching runs against MsgContent, the column the save methods fill from
                // GetMsgContent, not against the raw MsgText.
                condition += " AND MsgContent LIKE @MsgContent";
                // LIKE treats _ and % as wildcards, so when the keyword holds either, each gets a
                // backslash prefix and an ESCAPE clause names the backslash, making them match
                // literally. Example: keyword 50% becomes the pattern %50\%% and matches only text
                // that contains 50%.
                if (captionText.Contains("_") || captionText.Contains("%"))
                {
                    captionText = captionText.Replace("_", @"\_").Replace("%", @"\%");
                    paras.Add("MsgContent", String.Format("%{0}%", captionText));
                    condition += " escape @escape";
                    paras.Add("@escape", @"\");
                }
                else
                {
                    // Without wildcard characters the keyword is only wrapped in %, so it matches
                    // anywhere inside MsgContent.
                    paras.Add("MsgContent", String.Format("%{0}%", captionText));
                }

            }

            // The time filter applies only when both ends are given; if either is null, no time
            // filter is added at all. BETWEEN includes both ends.
            if (startTime.HasValue && endTime.HasValue)
            {
                condition += " AND MsgTime BETWEEN @StartTime AND @EndTime";
                paras.Add("@StartTime", startTime);
                paras.Add("@EndTime", endTime);
            }

            // condition is empty only when neither filter was added, and then the base WHERE on
            // GroupType stands alone.
            if (!String.IsNullOrWhiteSpace(condition))
            {
                sbQuery.Append(condition);
            }

            // The whole grouped result is returned in one list, with no LIMIT or OFFSET.
            sbQuery.Append(" group by MsgGroupId order by MsgTime desc");


            return Query<tblMsgGroupPersonMsg>(sbQuery.ToString(), paras);
        }

        /// <summary>
        /// 工作群组记录查询(分页)
        /// </summary>
        /// <param name="captionText"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pageLimit"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public List<tblMsgGroupPersonMsg> SearchWorkGroupListByPage(string captionText, DateTime? startTime, DateTime? endTime, int pageLimit, int pageIndex)
        {

            List<tblMsgGroupPersonMsg> rtn = new List<tblMsgGroupPersonMsg>();
            NDbParameterCollection paras = new NDbParameterCollection();

            StringBuilder sbQuery = new StringBuilder();
            // Unlike SearchWorkGroupList, this also drops rows whose MsgGroupName is empty, so
            // groups without a stored name never appear in the list.
            sbQuery.Append("select MsgGroupId,MsgGroupName,COUNT(MsgGroupId) AS MsgCount from tblMsgGroupPersonMsg where GroupType='WORK' and MsgGroupName!=''");

            String condition = String.Empty;
            if (captionText != null && captionText.Length > 0)
            {
                // The keyword is passed through UtilsText.SqliteEscape, and the LIKE clause names
                // '/' as its escape character, not the backslash used in SearchWorkGroupList and
                // SearchGroupMsg. Whatever escaping that helper applies is read under the '/'
                // rule, so the two must change together.
                captionText = UtilsText.SqliteEscape(captionText);
                condition += " AND MsgContent LIKE @MsgContent escape '/'";
                paras.Add("@MsgContent", String.Format("%{0}%", captionText));
            }

            if (startTime.HasValue && endTime.HasValue)
            {
                condition += " AND MsgTime BETWEEN @StartTime AND @EndTime";
                paras.Add("@StartTime", startTime);
                paras.Add("@EndTime", endTime);
            }

            if (!String.IsNullOrWhiteSpace(condition))
            {
                sbQuery.Append(condition);
            }

            // Paging is formatted into the SQL as integers, and pageIndex counts from zero.
            // Example: pageLimit 20 with pageIndex 2 gives LIMIT 20 OFFSET 40, the third page of
            // groups.
            sbQuery.Append(String.Format(" group by MsgGroupId order by MsgTime desc LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));

            return Query<tblMsgGroupPersonMsg>(sbQuery.ToString(), paras);
        }

        /// <summary>
        /// 工作群组记录查询
        /// </summary>
        /// <param name="captionText">查询文本内容关键字</param>
        /// <param name="startTime">查询时间范围</param>
        /// <param name="endTime">查询时间范围</param>
        /// <param name="groupType">群组类型</param>
        /// <param name="pageLimit">页码</param>
        /// <param name="pageIndex">当前页</param>
        /// <returns></returns>
        public List<tblMsgGroupPersonMsg> SearchGroupMsg(string groupJID, string captionText, DateTime? startTime, DateTime? endTime, GroupType groupType, int pageLimit, int pageIndex)
        {


            //查询工作群消息也基于SQLiteSQL语句
            NDbParameterCollection paras = new NDbParameterCollection();

            // Returns whole message rows for one group rather than per-group counts.
            StringBuilder sbQuery = new StringBuilder();
            //查询出群组信息，同groupType参数
            sbQuery.Append(String.Format("select * from tblMsgGroupPersonMsg where GroupType='{0}'", groupType.ToString()));

            String condition = String.Empty;

            if (groupJID.IndexOf("@") > 0)
            {
                condition = " AND (MsgGroupId = @MsgGroupId OR MsgGroupId = @oldMsgGroupId)";
                paras.Add("@MsgGroupId", groupJID);
                paras.Add("@oldMsgGroupId", groupJID.Substring(0, groupJID.IndexOf("@")));
            }
            else
            {
                condition = " AND MsgGroupId = @MsgGroupId";
                paras.Add("@MsgGroupId", groupJID);
            }


            //如果输入文本查询
            if (captionText != null && captionText.Length > 0)
            {
                // Keyword handling matches SearchWorkGroupList: _ and % get a backslash, and the
                // ESCAPE clause is added only when the keyword contains one of them.
                condition += " AND MsgContent LIKE @MsgContent";

                if (captionText.Contains("_") || captionText.Contains("%"))
                {
                    captionText = captionText.Replace("_", @"\_").Replace("%", @"\%");
                    paras.Add("@MsgContent", String.Format("%{0}%", captionText));
                    condition += " escape @escape";
                    paras.Add("@escape", @"\");
                }
                else
                {
                    paras.Add("@MsgContent", String.Format("%{0}%", captionText));
                }

            }
            //判断起始时间，是否查询时间范围内的聊天记录
            if (startTime.HasValue && endTime.HasValue)
            {
                condition += " AND MsgTime BETWEEN @StartTime AND @EndTime";
                paras.Add("@StartTime", startTime);
                paras.Add("@EndTime", endTime);
            }

            // condition always holds at least the MsgGroupId filter here, so it is appended
            // without an emptiness check.
            sbQuery.Append(condition);
            //查询后按照MsgTime进行排序，DESC表示倒序
            sbQuery.Append(String.Format(" ORDER BY MsgTime DESC LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));
            // Rows come back newest first, one page at a time; pageIndex counts from zero as in
            // the other paged searches.
            return Query<tblMsgGroupPersonMsg>(sbQuery.ToString(), paras);
        }

        /// <summary>
        /// 临时组群查询
        /// </summary>
        /// <param name="captionText">查询文本内容关键字</param>
        /// <param name="startTime">查询时间范围</param>
        /// <param name="endTime">查询时间范围</param>
        /// <returns></returns>
        public List<tblMsgGroupPersonMsg> SearchDiscussGroupList(string captionText, DateTime? startTime, DateTime? endTime, int pageLimit, int pageIndex)
        {
            List<tblMsgGroupPersonMsg> rtn = new List<tblMsgGroupPersonMsg>();
            NDbParameterCollection paras = new NDbParameterCollection();

            StringBuilder sbQuery = new StringBuilder();
            // Same shape as SearchWorkGroupListByPage but for DISCUSS groups: one row per named
            // group, with its matching-message count.
            sbQuery.Append("select MsgGroupId,MsgGroupName,COUNT(MsgGroupId) AS MsgCount from tblMsgGroupPersonMsg where GroupType='DISCUSS' and MsgGroupName!=''");

            String condition = String.Empty;
            if (captionText != null && captionText.Length > 0)
            {
                // Escaped with UtilsText.SqliteEscape and matched with '/' as the LIKE escape
                // character, as in the paged work-group search.
                captionText = UtilsText.SqliteEscape(captionText);
                condition += " AND MsgContent LIKE @MsgContent escape '/'";
                paras.Add("@MsgContent", String.Format("%{0}%", captionText));
            }

            if (startTime.HasValue && endTime.HasValue)
            {
                condition += " AND MsgTime BETWEEN @StartTime AND @EndTime";
                paras.Add("@StartTime", startTime);
                paras.Add("@EndTime", endTime);
            }

            if (!String.IsNullOrWhiteSpace(condition))
            {
                sbQuery.Append(condition);
            }
            // Example: pageLimit 10 with pageIndex 0 gives LIMIT 10 OFFSET 0, the first page.
            sbQuery.Append(String.Format(" group by MsgGroupId order by MsgTime desc LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));


            return Query<tblMsgGroupPersonMsg>(sbQuery.ToString(), paras);
        }

        #endregion

        #region 发送文本消息
        /// 保存发送文件分享消息
        public void SaveFileShareMsgData(Jid senderJid, string senderName, string msgType, string msgText, DateTime msgTime,
            string msgGroupId, string msgGroupName, string sessionPersonId, string sessionPersonName,
            string groupType, bool msgReadState, string msgId, bool msgIsReceipt, string msgBody, string msgVersion,
            string msgReadStatus)
        {
            // Fills all 21 columns of the insert. MsgFont and SessionTitle are always empty, and
            // MsgRecaptionState and MsgReceiptState always start at 0.
            NDbParameterCollection paras = new NDbParameterCollection();
            // Only the bare JID of the sender is stored, so any resource part of senderJid is
            // dropped.
            paras.Add("@SndPersonId", senderJid.getBareJid());
            paras.Add("@SndPerson", senderName);
            paras.Add("@MsgType", msgType);
            paras.Add("@MsgText", msgText);
            paras.Add("@MsgFont", string.Empty);
            paras.Add("@MsgTime", msgTime);
            paras.Add("@MsgGroupId", msgGroupId);
            paras.Add("@MsgGroupName", msgGroupName);
            paras.Add("@SessionTitle", string.Empty);
            paras.Add("@SessionPersonId", sessionPersonId);
            paras.Add("@SessionPersonName", sessionPersonName);
            paras.Add("@GroupType", groupType);
            paras.Add("@MsgReadState", msgReadState);
            paras.Add("@Id", msgId);
            paras.Add("@IsReceipt", msgIsReceipt);
            paras.Add("@MessageBody", msgBody);
            paras.Add("@MsgRecaptionState", 0);
            paras.Add("@MsgReceiptState", 0);
            // MsgContent is derived from text and type by GetMsgContent, and it is the column the
            // searches run LIKE against. A message whose derived content is empty never matches a
            // keyword search.
            paras.Add("@MsgContent", GetMsgContent(msgText, msgType));
            paras.Add("@MsgVersion", msgVersion);
            // Apart from SaveBasicMsgData, this is the only save that stores the caller's
            // msgReadStatus; the other save methods write an empty string.
            paras.Add("@MsgReadStatus", msgReadStatus);

            string sql =
                "insert or ignore into tblMsgGroupPersonMsg(SndPersonId,SndPerson,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgReadState,Id,IsReceipt,MessageBody,MsgRecaptionState,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus)" +
                "values(@SndPersonId,@SndPerson,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgReadState,@Id,@IsReceipt,@MessageBody,@MsgRecaptionState,@MsgReceiptState,@MsgContent,@MsgVersion,@MsgReadStatus)";
            // INSERT OR IGNORE makes SQLite skip a row that would break a table constraint instead
            // of raising an error. Saving the same message twice therefore keeps the first copy
            // wherever the table enforces uniqueness. The statement is handed to AsynDBExcute and
            // nothing is returned.
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }
        /// <summary>
        /// 保存文本消息数据
        /// </summary>
        /// <param name="senderJid"></param>
        /// <param name="senderName"></param>
        /// <param name="msgType"></param>
        /// <param name="msgText"></param>
        /// <param name="msgTime"></param>
        /// <param name="msgGroupId"></param>
        /// <param name="msgGroupName"></param>
        /// <param name="sessionPersonId"></param>
        /// <param name="sessionPersonName"></param>
        /// <param name="groupType"></param>
        public void SaveOrdinaryMsgData(Jid senderJid, String senderName, String msgType, String msgText, DateTime msgTime,
            String msgGroupId, String msgGroupName, String sessionPersonId, String sessionPersonName,
            String groupType, string msgId, bool msgIsReceipt, string msgBody, bool msgReadState = false,
            string msgVersion = "")
        {
            // Uses the same column set and defaults as SaveFileShareMsgData. msgReadState defaults
            // to false and msgVersion to an empty string.
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@SndPersonId", senderJid.getBareJid());
            paras.Add("@SndPerson", senderName);
            paras.Add("@MsgType", msgType);
            paras.Add("@MsgText", msgText);
            paras.Add("@MsgFont", string.Empty);
            paras.Add("@MsgTime", msgTime);
            paras.Add("@MsgGroupId", msgGroupId);
            paras.Add("@MsgGroupName", msgGroupName);
            paras.Add("@SessionTitle", string.Empty);
            paras.Add("@SessionPersonId", sessionPersonId);
            paras.Add("@SessionPersonName", sessionPersonName);
            paras.Add("@GroupType", groupType);
            paras.Add("@MsgReadState", msgReadState);
            paras.Add("@Id", msgId);
            paras.Add("@IsReceipt", msgIsReceipt);
            paras.Add("@MessageBody", msgBody);
            paras.Add("@MsgRecaptionState", 0);
            paras.Add("@MsgReceiptState", 0);
            paras.Add("@MsgContent", GetMsgContent(msgText, msgType));
            paras.Add("@MsgVersion", msgVersion);
            // MsgReadStatus is always stored as an empty string by this method.
            paras.Add("@MsgReadStatus", "");

            string sql =
                "insert or ignore into tblMsgGroupPersonMsg(SndPersonId,SndPerson,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgReadState,Id,IsReceipt,MessageBody,MsgRecaptionState,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus)" +
                "values(@SndPersonId,@SndPerson,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgReadState,@Id,@IsReceipt,@MessageBody,@MsgRecaptionState,@MsgReceiptState,@MsgContent,@MsgVersion,@MsgReadStatus)";
            // A row that conflicts with a table constraint is dropped silently by
            // insert-or-ignore, with no error reaching the caller.
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }


        /// <summary>
        /// 保存取消发送文件消息数据
        /// </summary>
        /// <param name="senderJid"></param>
        /// <param name="senderName"></param>
        /// <param name="msgType"></param>
        /// <param name="msgText"></param>
        /// <param name="msgTime"></param>
        /// <param name="msgGroupId"></param>
        /// <param name="msgGroupName"></param>
        /// <param name="sessionPersonId"></param>
        /// <param name="sessionPersonName"></param>
        /// <param name="groupType"></param>
        public void SaveFileCancelMsgData(Jid senderJid, String senderName, String msgType, String msgText, DateTime msgTime,
            String msgGroupId, String msgGroupName, String sessionPersonId, String sessionPersonName,
            String groupType, string msgId, bool msgIsReceipt, string msgBody, bool msgReadState = false,
            string msgVersion = "")
        {
            // A null, empty or whitespace msgId is replaced by a fresh GUID with its dashes
            // removed, 32 hex characters, so the record still gets an Id. This is the only save
            // method here that generates one.
            if (string.IsNullOrWhiteSpace(msgId))
            {
                msgId = Guid.NewGuid().ToString();
                msgId = msgId.Replace("-", string.Empty);
            }
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@SndPersonId", senderJid.getBareJid());
            paras.Add("@SndPerson", senderName);
            paras.Add("@MsgType", msgType);
            paras.Add("@MsgText", msgText);
            paras.Add("@MsgFont", string.Empty);
            paras.Add("@MsgTime", msgTime);
            paras.Add("@MsgGroupId", msgGroupId);
            paras.Add("@MsgGroupName", msgGroupName);
            paras.Add("@SessionTitle", string.Empty);
            paras.Add("@SessionPersonId", sessionPersonId);
            paras.Add("@SessionPersonName", sessionPersonName);
            paras.Add("@GroupType", groupType);
            paras.Add("@MsgReadState", msgReadState);
            paras.Add("@Id", msgId);
            paras.Add("@IsReceipt", msgIsReceipt);
            paras.Add("@MessageBody", msgBody);
            paras.Add("@MsgRecaptionState", 0);
            paras.Add("@MsgReceiptState", 0);
            paras.Add("@MsgContent", GetMsgContent(msgText, msgType));
            paras.Add("@MsgVersion", msgVersion);
            paras.Add("@MsgReadStatus", "");

            string sql =
                "insert or ignore into tblMsgGroupPersonMsg(SndPersonId,SndPerson,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgReadState,Id,IsReceipt,MessageBody,MsgRecaptionState,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus)" +
                "values(@SndPersonId,@SndPerson,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgReadState,@Id,@IsReceipt,@MessageBody,@MsgRecaptionState,@MsgReceiptState,@MsgContent,@MsgVersion,@MsgReadStatus)";
            // Queued the same way as the other saves, with the generated or given Id.
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }

        /// <summary>
        /// 保存发送文件消息数据
        /// </summary>
        /// <param name="senderJid"></param>
        /// <param name="senderName"></param>
        /// <param name="msgType"></param>
        /// <param name="msgText"></param>
        /// <param name="msgTime"></param>
        /// <param name="msgGroupId"></param>
        /// <param name="msgGroupName"></param>
        /// <param name="sessionPersonId"></param>
        /// <param name="sessionPersonName"></param>
        /// <param name="groupType"></param>
        public void SaveSendFileMsgData(Jid senderJid, String senderName, String msgType, String msgText, DateTime msgTime,
            String msgGroupId, String msgGroupName, String sessionPersonId, String sessionPersonName,
            String groupType, string msgId, bool msgIsReceipt, string msgBody, bool msgReadState = false,
            string msgVersion = "")
        {
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@SndPersonId", senderJid.getBareJid());
            paras.Add("@SndPerson", senderName);
            paras.Add("@MsgType", msgType);
            paras.Add("@MsgText", msgText);
            paras.Add("@MsgFont", string.Empty);
            paras.Add("@MsgTime", msgTime);
            paras.Add("@MsgGroupId", msgGroupId);
            paras.Add("@MsgGroupName", msgGroupName);
            paras.Add("@SessionTitle", string.Empty);
            paras.Add("@SessionPersonId", sessionPersonId);
            paras.Add("@SessionPersonName", sessionPersonName);
            paras.Add("@GroupType", groupType);
            paras.Add("@MsgReadState", msgReadState);
            paras.Add("@Id", msgId);
            paras.Add("@IsReceipt", msgIsReceipt);
            // For FILE_SEND_OK the body is stored as NULL, leaving only text, type and derived
            // content; any other type keeps msgBody.
            paras.Add("@MessageBody", (msgType == "FILE_SEND_OK") ? null : msgBody);
            paras.Add("@MsgRecaptionState", 0);
            paras.Add("@MsgReceiptState", 0);
            paras.Add("@MsgContent", GetMsgContent(msgText, msgType));
            paras.Add("@MsgVersion", msgVersion);
            paras.Add("@MsgReadStatus", "");

            string sql =
                "insert or ignore into tblMsgGroupPersonMsg(SndPersonId,SndPerson,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgReadState,Id,IsReceipt,MessageBody,MsgRecaptionState,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus)" +
                "values(@SndPersonId,@SndPerson,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgReadState,@Id,@IsReceipt,@MessageBody,@MsgRecaptionState,@MsgReceiptState,@MsgContent,@MsgVersion,@MsgReadStatus)";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }

        /// <summary>
        /// 保存发送文件转发消息数据
        /// </summary>
        /// <param name="senderJid"></param>
        /// <param name="senderName"></param>
        /// <param name="msgType"></param>
        /// <param name="msgText"></param>
        /// <param name="msgTime"></param>
        /// <param name="msgGroupId"></param>
        /// <param name="msgGroupName"></param>
        /// <param name="sessionPersonId"></param>
        /// <param name="sessionPersonName"></param>
        /// <param name="groupType"></param>
        public void SaveFileForwardMsgData(Jid senderJid, String senderName, String msgType, String msgText, DateTime msgTime,
            String msgGroupId, String msgGroupName, String sessionPersonId, String sessionPersonName,
            String groupType, string msgId, bool msgIsReceipt, string msgBody, bool msgReadState = false,
            string msgVersion = "")
        {
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@SndPersonId", senderJid.getBareJid());
            paras.Add("@SndPerson", senderName);
            paras.Add("@MsgType", msgType);
            paras.Add("@MsgText", msgText);
            paras.Add("@MsgFont", string.Empty);
            paras.Add("@MsgTime", msgTime);
            paras.Add("@MsgGroupId", msgGroupId);
            paras.Add("@MsgGroupName", msgGroupName);
            paras.Add("@SessionTitle", string.Empty);
            paras.Add("@SessionPersonId", sessionPersonId);
            paras.Add("@SessionPersonName", sessionPersonName);
            paras.Add("@GroupType", groupType);
            paras.Add("@MsgReadState", msgReadState);
            paras.Add("@Id", msgId);
            paras.Add("@IsReceipt", msgIsReceipt);
            // Same FILE_SEND_OK rule as SaveSendFileMsgData: the message body is left NULL for
            // that type.
            paras.Add("@MessageBody", (msgType == "FILE_SEND_OK") ? null : msgBody);
            paras.Add("@MsgRecaptionState", 0);
            paras.Add("@MsgReceiptState", 0);
            paras.Add("@MsgContent", GetMsgContent(msgText, msgType));
            paras.Add("@MsgVersion", msgVersion);
            paras.Add("@MsgReadStatus", "");

            string sql =
                "insert or ignore into tblMsgGroupPersonMsg(SndPersonId,SndPerson,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgReadState,Id,IsReceipt,MessageBody,MsgRecaptionState,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus)" +
                "values(@SndPersonId,@SndPerson,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgReadState,@Id,@IsReceipt,@MessageBody,@MsgRecaptionState,@MsgReceiptState,@MsgContent,@MsgVersion,@MsgReadStatus)";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }


        /// <summary>
        /// Overwrites type, text and body of the group-message row with this Id; an unknown Id
        /// changes nothing. MsgContent is not recomputed, so keyword searches still see the content
        /// derived at insert time.
        /// </summary>
        public void UpdateGroupMessage(string msgType, string msgText, string rowId, string messageBody)
        {
            NDbParameterCollection paramsData = new NDbParameterCollection();
            paramsData.Add("@MsgType", msgType);
            paramsData.Add("@MsgText", msgText);
            paramsData.Add("@MessageBody", messageBody);
            paramsData.Add("@Id", rowId);

            string sql = " UPDATE tblMsgGroupPersonMsg SET " +
                " MsgType = @MsgType " +
                ",MsgText = @MsgText " +
                ",MessageBody =@MessageBody " +
                " WHERE Id = @Id";

            // Issues the same update as UpdateGroupMsg.
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, paramsData));
        }

        /// <summary>
        /// Targets tblPersonMsg rather than tblMsgGroupPersonMsg, and changes only MsgType and
        /// MsgText; the message body is left as it was.
        /// </summary>
        public void UpdatePersonMessage(string msgType, string msgText, string rowId)
        {
            NDbParameterCollection paramsData = new NDbParameterCollection();
            paramsData.Add("@MsgType", msgType);
            paramsData.Add("@MsgText", msgText);
            paramsData.Add("@Id", rowId);

            string sql = " UPDATE tblPersonMsg SET " +
                " MsgType = @MsgType " +
                ",MsgText = @MsgText " +
                " WHERE Id = @Id ";

            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, paramsData));
        }

        /// <summary>
        /// 保存通用消息数据
        /// </summary>
        /// <param name="senderJid"></param>
        /// <param name="senderName"></param>
        /// <param name="msgType"></param>
        /// <param name="msgText"></param>
        /// <param name="msgTime"></param>
        /// <param name="msgGroupId"></param>
        /// <param name="msgGroupName"></param>
        /// <param name="sessionPersonId"></param>
        /// <param name="sessionPersonName"></param>
        /// <param name="groupType"></param>
        public void SaveBasicMsgData(Jid senderJid, String senderName, String msgType, String msgText, DateTime msgTime,
            String msgGroupId, String msgGroupName, String sessionPersonId, String sessionPersonName,
            String groupType, string msgId, bool msgIsReceipt, string msgBody, string companyID, string interOut, bool msgReadState = false,
            string groupCardBody = "", string msgVersion = "", string msgReadStatus = "")
        {
            // Writes the same columns as the other saves plus InterOut, which only this method
            // stores.
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@SndPersonId", senderJid.getBareJid());
            paras.Add("@SndPerson", senderName);
            paras.Add("@MsgType", msgType);
            paras.Add("@MsgText", msgText);
            paras.Add("@MsgFont", string.Empty);
            paras.Add("@MsgTime", msgTime);
            paras.Add("@MsgGroupId", msgGroupId);
            paras.Add("@MsgGroupName", msgGroupName);
            paras.Add("@SessionTitle", string.Empty);
            paras.Add("@SessionPersonId", sessionPersonId);
            paras.Add("@SessionPersonName", sessionPersonName);
            paras.Add("@GroupType", groupType);
            paras.Add("@MsgReadState", msgReadState);
            paras.Add("@Id", msgId);
            paras.Add("@IsReceipt", msgIsReceipt);
            // A non-empty groupCardBody takes the place of msgBody in MessageBody; if it is null
            // or empty, msgBody is kept.
            if (string.IsNullOrEmpty(groupCardBody))
            {
                paras.Add("@MessageBody", msgBody);
            }
            else
            {
                paras.Add("@MessageBody", groupCardBody);
            }

            paras.Add("@InterOut", interOut);
            paras.Add("@MsgRecaptionState", 0);
            paras.Add("@MsgReceiptState", 0);
            paras.Add("@MsgContent", GetMsgContent(msgText, msgType));
            paras.Add("@MsgVersion", msgVersion);
            paras.Add("@MsgReadStatus", msgReadStatus);

            string sql =
                "insert or ignore into tblMsgGroupPersonMsg(SndPersonId,SndPerson,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,MsgReadState,Id,IsReceipt,MessageBody,InterOut,MsgRecaptionState,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus)" +
                "values(@SndPersonId,@SndPerson,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@MsgReadState,@Id,@IsReceipt,@MessageBody,@InterOut,@MsgRecaptionState,@MsgReceiptState,@MsgContent,@MsgVersion,@MsgReadStatus)";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
            // Once the message insert is queued, the group id is wrapped as a Jid and its company
            // is recorded. That call does nothing when companyID is blank, so callers may pass an
            // empty value.
            SaveChatCompanyInfomation(new Jid(msgGroupId), companyID);
        }
        /// <summary>
        /// 更新群组消息体
        /// </summary>
        /// <param name="id"></param>
        /// <param name="body"></param>
        public void UpdateGroupMessageBody(string id, string body)
        {
            // Changes only MessageBody of the row with this Id; every other column, including
            // MsgContent, keeps its value.
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@MessageBody", body);
            paras.Add("@Id", id);
            string sql = "UPDATE tblMsgGroupPersonMsg SET MessageBody =@MessageBody  WHERE Id = @Id";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, paras));
        }

        /// <summary>
        /// 保存聊天所属公司信息
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="companyID"></param>
        public void SaveChatCompanyInfomation(Jid jid, string companyID)
        {
            // A null, empty or whitespace companyID writes nothing.
            if (string.IsNullOrWhiteSpace(companyID))
            {
                return;
            }
            NDbParameterCollection paras = new NDbParameterCollection();
            // Keyed by bare JID, the same form GetChatCompanyInfomation looks up, so a full JID
            // with a resource maps to the same entry.
            paras.Add("@Jid", jid.getBareJid());
            paras.Add("@CompanyId", companyID);
            // With insert or ignore, a constraint conflict on this row leaves any stored company
            // unchanged.
            string sql = "insert or ignore into TD_ChatCompany(Jid,CompanyId)values(@Jid,@CompanyId)";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }


        /// <summary>
        /// 保存群聊信息
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="groupType"></param>
        /// <param name="isDeleted"></param>
        public void SaveGroupInfomation(Jid jid, string groupType, bool isDeleted = false)
        {
            // A null jid is skipped without error or write.
            if (jid == null)
            {
                return;
            }

            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@Jid", jid.getBareJid());
            paras.Add("@GroupType", groupType);
            // isDeleted is stored as the integer 1 or 0.
            paras.Add("@IsDeleted", isDeleted ? 1 : 0);
            string sql = "insert or ignore into TD_Groups(Jid,GroupType,IsDeleted)values(@Jid,@GroupType,@IsDeleted)";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, paras));
        }
        /// <summary>
        /// Queries TD_Groups directly through Instance.QueryData for the bare JID. A false result
        /// means either that no row matched or that the query threw: every exception, including one
        /// from a null jid, is caught and returned as false.
        /// </summary>
        public bool IsExistGroupInfomation(Jid jid)
        {
            try
            {
                NDbParameterCollection paras = new NDbParameterCollection();
                paras.Add("@Jid", jid.getBareJid());
                string sql = "select Jid from TD_Groups where Jid = @Jid";
                var curResult = Instance.QueryData(sql, paras);
                return curResult != null && curResult.Rows.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取聊天公司信息
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public string GetChatCompanyInfomation(Jid jid)
        {
            // Stays empty, and is returned as such, when no TD_ChatCompany row exists for the bare
            // JID.
            string company = string.Empty;
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@Jid", jid.getBareJid());
            string sql = "select CompanyId from TD_ChatCompany where Jid = @Jid";
            var curResult = Instance.QueryData(sql, paras);
            if (curResult != null && curResult.Rows.Count > 0)
            {
                // Only the first column of the first row is read; a database NULL turns into an
                // empty string through ToString.
                company = curResult.Rows[0][0].ToString();
                // A blank stored company counts as no company: a delete of this Jid's rows is
                // queued, and the blank value is still returned to the caller.
                if (string.IsNullOrWhiteSpace(company))
                {
                    NDbParameterCollection deleteParas = new NDbParameterCollection();
                    deleteParas.Add("@Jid", jid.getBareJid());
                    sql = "delete from TD_ChatCompany where Jid = @Jid";
                    AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Delete, sql, deleteParas));
                }
            }
            return company;
        }

        /// <summary>
        /// Same statement and parameters as UpdateGroupMessage, differing only in the leading space
        /// of the SQL text; MsgContent is likewise not recomputed.
        /// </summary>
        public void UpdateGroupMsg(string msgType, string msgText, string rowId, string messageBody)
        {
            NDbParameterCollection paramsData = new NDbParameterCollection();
            paramsData.Add("@MsgType", msgType);
            paramsData.Add("@MsgText", msgText);
            paramsData.Add("@MessageBody", messageBody);
            paramsData.Add("@Id", rowId);

            string sql = "UPDATE tblMsgGroupPersonMsg SET " +
                " MsgType = @MsgType " +
                ",MsgText = @MsgText " +
                ",MessageBody =@MessageBody " +
                " WHERE Id = @Id";

            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, paramsData));
        }

        #endregion

        #endregion
    }
}
