/*
 * Creates and upgrades the client's local SQLite schema, and offers thin query and delete helpers
 * over the shared _dbAccess object. UpdateTable first reads a stored schema version and stops if
 * it is current. Otherwise it renames, creates or widens tables and indexes step by step, and
 * seeds default user statuses through CreateUserStatus when that table is new or rebuilt. The
 * query helpers pass SQL straight to _dbAccess, and for typed results they map rows with
 * ORMManager. The two delete helpers build an IN list from a list of ids and add the statement to
 * _asynDBExcuteParas instead of running it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using IMPP.Model.ChatRecord;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.DBBase.Core;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;
using System.Linq;
using System.Text;

namespace SELTEVIK.IMPP.DAL
{
    public partial class IMPPDAL
    {
        #region 数据操作接口

        /// <summary>
        /// Brings the schema up to date. The early return needs both the IMPPDBVersion table and a
        /// row in it; a missing table or an empty result (v is null) falls through to the full
        /// upgrade. For example, a stored version of 3 with IMPPDBVERSION at 3 returns at once,
        /// while a stored 2 runs every step. The method does not write the new version itself.
        /// Create and rename steps are not wrapped in try, so a failure there ends the method; most
        /// column additions and both indexes have their own catch blocks.
        /// </summary>
        private void UpdateTable()
        {
            if (_dbAccess.IsExistTable("IMPPDBVersion"))
            {
                var v = _dbAccess.ExecuteScalar("select version from IMPPDBVersion");
                if (v != null)
                {
                    // Convert.ToInt32 accepts the scalar whether it comes back as a boxed integer
                    // or as numeric text.
                    var vv = Convert.ToInt32(v);
                    if (vv >= IMPPDBVERSION)
                    {
                        return;
                    }
                }
            }
            // Every step below checks for the table, column or index first, so running the method
            // again on an upgraded file only repeats reads.
            //改数据库名字 TD_UserHeadImage  改成TD_CustomEffigy
            if (_dbAccess.IsExistTable("TD_UserHeadImage"))
            {
                // Renaming before the existence check below keeps the old rows: once renamed,
                // TD_CustomEffigy exists and the create step is skipped. On a fresh file neither
                // table exists, so the empty table is created instead.
                _dbAccess.ExecuteNonQuery(" alter table TD_UserHeadImage rename to TD_CustomEffigy ");
            }

            if (!_dbAccess.IsExistTable("TD_CustomEffigy"))
            {
                StringBuilder sb2 = new StringBuilder();
                sb2.Append(" create table TD_CustomEffigy (");
                // PersonJid is the primary key, so the table holds at most one row per person.
                sb2.Append(" PersonJid           varchar(100)    primary key not null,");
                sb2.Append(" PersonName          varchar(100)    null,");
                sb2.Append(" PersonSex           varchar(100)    null,");
                sb2.Append(" HeadImageSize       varchar(100)    null,");
                sb2.Append(" LocalPath           varchar(500)    null,");
                sb2.Append(" ServerUpdateTime    datetime        null");
                sb2.Append(" );");
                _dbAccess.ExecuteNonQuery(sb2.ToString());
            }

            if (!_dbAccess.IsExistTable("TD_WorkGroupAuth"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" CREATE TABLE [TD_WorkGroupAuth] (");
                sb.Append(" [SessionID] varchar(100) NOT NULL, ");
                sb.Append(" [SessionStatus] varchar(100) NOT NULL, ");
                sb.Append(" [SessionType] varchar(50), ");
                sb.Append(" [ApplyInfo] varchar(200), ");
                sb.Append(" [GroupJID] varchar(100), ");
                sb.Append(" [GroupName] varchar(100), ");
                sb.Append(" [SendPersonSex] INT, ");
                sb.Append(" [ApplyDateTime] datetime(8), ");
                // SessionID is the primary key, so each session id appears at most once; SQLite
                // accepts the length in datetime(8) and does not enforce it.
                sb.Append(" CONSTRAINT [sqlite_autoindex_TD_WorkGroupAuth_1] PRIMARY KEY ([SessionID])");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }
            else
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // The ALTER is appended only when the column is missing; the catch logs any
                    // failure and lets the upgrade go on to the next table.
                    if (!_dbAccess.IsExistField("TD_WorkGroupAuth", "ChildGroupJid"))
                    {
                        sb.Append(" alter table TD_WorkGroupAuth add  ChildGroupJid varchar(100);");
                    }
                    _dbAccess.ExecuteNonQuery(sb.ToString());
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);

                }
            }

            if (!_dbAccess.IsExistTable("TD_MsgRoam"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" CREATE TABLE [TD_MsgRoam] (");
                // Jid is the key, so there is one roaming row per jid.
                sb.Append(" [Jid] varchar(100) PRIMARY KEY not null, ");
                sb.Append(" [StartTime] varchar(100), ");
                sb.Append(" [EndTime] varchar(100), ");
                sb.Append(" [RoamMsgCount] INT, ");
                sb.Append(" [RoamState] INT, ");
                sb.Append(" [RoadSetting] INT, ");
                sb.Append(" [TempOne] varchar(100), ");
                sb.Append(" [TempTwo] varchar(100) ");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }

            if (!_dbAccess.IsExistTable("TD_MsgReadBurn"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" create table TD_MsgReadBurn (");
                sb.Append(" Id                   varchar(100)   primary key not null,");
                sb.Append(" SendPerson            varchar(200)   not null,");
                sb.Append(" SendPersonId          varchar(100)   not null,");
                sb.Append(" MsgType              varchar(100)   not null,");
                sb.Append(" MsgText              text           null,");
                // When an insert leaves ActionTime out, it takes the local clock time at insert.
                sb.Append(" ActionTime           datetime(8)    DEFAULT(datetime('now','localtime')),");
                sb.Append(" RecvPerson           varchar(200)   null,");
                sb.Append(" RecvPersonId         varchar(100)   null,");
                sb.Append(" DialogPerson         varchar(200)   null,");
                sb.Append(" DialogPersonId         varchar(100)   null,");
                sb.Append(" TempOne         varchar(100)   null,");
                sb.Append(" TempTwo         varchar(100)   null");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }
            else
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // Same pattern as TD_WorkGroupAuth: the column is added only when it is
                    // absent, and a failure is logged without stopping the upgrade.
                    if (!_dbAccess.IsExistField("TD_MsgReadBurn", "InterOut"))
                    {
                        sb.Append(" alter table TD_MsgReadBurn  add InterOut VARCHAR(100);");
                    }
                    _dbAccess.ExecuteNonQuery(sb.ToString());
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);

                }
            }
            if (!_dbAccess.IsExistTable("TD_ChatCompany"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" create table TD_ChatCompany (");
                sb.Append(" Jid                   varchar(100)   primary key not null,");
                sb.Append(" CompanyId            varchar(200)   not null,");
                sb.Append(" TempOne         varchar(100)   null,");
                sb.Append(" TempTwo         varchar(100)   null");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }
            if (!_dbAccess.IsExistTable("TD_Groups"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" create table TD_Groups (");
                sb.Append(" Jid                   varchar(100)   primary key not null,");
                sb.Append(" GroupType         varchar(100)   null,");
                // Rows inserted without IsDeleted get 0.
                sb.Append(" IsDeleted         integer   default(0),");
                sb.Append(" TempOne         varchar(100)   null,");
                sb.Append(" TempTwo         varchar(100)   null");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }

            #region TD_UserStatus

            // A fresh table is seeded at once with the three default statuses. Status and
            // StatusAnswer are NOT NULL here, and Id carries no key constraint.
            if (!_dbAccess.IsExistTable("TD_UserStatus"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" CREATE TABLE [TD_UserStatus] (");
                sb.Append(" [Id] VARCHAR(100),");
                sb.Append(" [Status] INT(4) NOT NULL,");
                sb.Append(" [Information] VARCHAR(100),");
                sb.Append(" [StatusName] VARCHAR(100),");
                sb.Append(" [StatusAnswer] INT(4) NOT NULL");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
                CreateUserStatus();
            }
            else
            {
                try
                {
                    // Adding StatusName keeps the existing rows; they get a null name until
                    // rewritten.
                    if (!_dbAccess.IsExistField("TD_UserStatus", "StatusName"))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(" ALTER TABLE TD_UserStatus  ADD  StatusName  VARCHAR(100);");
                        _dbAccess.ExecuteNonQuery(sb.ToString());
                    }
                    // When StatusAnswer is missing, the table is emptied, the column is added and
                    // the defaults are reinserted, so afterwards every row carries StatusAnswer =
                    // 1. The added column is nullable, unlike the one in a fresh create.
                    if (!_dbAccess.IsExistField("TD_UserStatus", "StatusAnswer"))
                    {
                        //先删除状态信息，再添加一个列，然后重新生成状态信息
                        _dbAccess.Delete("delete from TD_UserStatus");
                        _dbAccess.ExecuteNonQuery("ALTER TABLE TD_UserStatus  ADD  StatusAnswer INT(4);");


                        //最新的版本删除个别数据 请跟产品沟通      产品要求只能改这三个。。最好不要删,这里是涉及到已上线产品的东西;
                        StringBuilder sb = new StringBuilder();
                        sb.Append("delete from TD_UserStatus where Status=0 and StatusName='忙碌';");
                        sb.Append("delete from TD_UserStatus where Status=1 and StatusName='开会';");
                        sb.Append("delete from TD_UserStatus where Status=1 and StatusName='离开';");
                        _dbAccess.Delete(sb.ToString());

                        CreateUserStatus();
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }

            #endregion

            #region tblPersonMsg

            // The table is only altered here, never created. Missing columns are gathered into one
            // batch so that a single ExecuteNonQuery adds them all; for example, a table lacking
            // only MsgVersion and MsgReadStatus gets a two-statement batch.
            if (_dbAccess.IsExistTable("tblPersonMsg"))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    if (!_dbAccess.IsExistField("tblPersonMsg", "BurnAfterRead"))
                    {
                        sb.Append(" alter table tblPersonMsg  add  BurnAfterRead boolean;");
                    }
                    if (!_dbAccess.IsExistField("tblPersonMsg", "IsBurned"))
                    {
                        sb.Append(" alter table tblPersonMsg  add  IsBurned boolean; ");
                    }
                    if (!_dbAccess.IsExistField("tblPersonMsg", "MessageBody"))
                    {
                        sb.Append(" alter table tblPersonMsg  add MessageBody text;");
                    }
                    if (!_dbAccess.IsExistField("tblPersonMsg", "InterOut"))
                    {
                        sb.Append(" alter table tblPersonMsg  add InterOut VARCHAR(100);");
                    }
                    if (!_dbAccess.IsExistField("tblPersonMsg", "MsgContent"))
                    {
                        sb.Append(" alter table tblPersonMsg  add  MsgContent text;");
                    }
                    if (!_dbAccess.IsExistField("tblPersonMsg", "MsgVersion"))
                    {
                        sb.Append(" alter table tblPersonMsg  add  MsgVersion text;");
                    }
                    if (!_dbAccess.IsExistField("tblPersonMsg", "MsgReadStatus"))
                    {
                        sb.Append(" alter table tblPersonMsg  add  MsgReadStatus text;");
                    }
                    // An empty builder means every column already exists, so nothing is sent.
                    if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        _dbAccess.ExecuteNonQuery(sb.ToString());
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);

                }
            }

            try
            {
                // The index is attempted whether or not tblPersonMsg exists. Any failure, such as
                // a missing table, is swallowed without a log so the upgrade continues. The column
                // order suits lookups by ObjPersonId alone or by ObjPersonId with MsgType.
                if (!_dbAccess.IsExistIndex("idx_tblPersonMsg"))
                {
                    var nsb = new StringBuilder();
                    nsb.Append(" create index idx_tblPersonMsg on tblPersonMsg (ObjPersonId,MsgType) ");
                    if (!string.IsNullOrWhiteSpace(nsb.ToString()))
                    {
                        _dbAccess.ExecuteNonQuery(nsb.ToString());
                    }
                }
            }
            catch { }
            #endregion

            #region tblMsgGroupPersonMsg

            // The columns added here are the same as for tblPersonMsg, minus the two burn flags,
            // and they are batched the same way.
            if (_dbAccess.IsExistTable("tblMsgGroupPersonMsg"))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    if (!_dbAccess.IsExistField("tblMsgGroupPersonMsg", "MessageBody"))
                    {
                        sb.Append(" alter table tblMsgGroupPersonMsg add  MessageBody text;");
                    }
                    if (!_dbAccess.IsExistField("tblMsgGroupPersonMsg", "InterOut"))
                    {
                        sb.Append(" alter table tblMsgGroupPersonMsg  add InterOut VARCHAR(100);");
                    }
                    if (!_dbAccess.IsExistField("tblMsgGroupPersonMsg", "MsgContent"))
                    {
                        sb.Append(" alter table tblMsgGroupPersonMsg  add  MsgContent text;");
                    }
                    if (!_dbAccess.IsExistField("tblMsgGroupPersonMsg", "MsgVersion"))
                    {
                        sb.Append(" alter table tblMsgGroupPersonMsg  add  MsgVersion text;");
                    }
                    if (!_dbAccess.IsExistField("tblMsgGroupPersonMsg", "MsgReadStatus"))
                    {
                        sb.Append(" alter table tblMsgGroupPersonMsg  add  MsgReadStatus text;");
                    }
                    _dbAccess.ExecuteNonQuery(sb.ToString());
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }


            try
            {
                // This is a composite index on MsgGroupId and then GroupType; as with the index
                // above, errors are swallowed silently.
                if (!_dbAccess.IsExistIndex("idx_tblMsgGroupPersonMsg"))
                {
                    var nsb = new StringBuilder();
                    nsb.Append(" create index idx_tblMsgGroupPersonMsg on tblMsgGroupPersonMsg (MsgGroupId,GroupType) ");
                    _dbAccess.ExecuteNonQuery(nsb.ToString());
                }
            }
            catch { }
            #endregion

            #region TD_SystemProperty

            // PropertyName is the key, so each property has one row; GetGroupLastTime reads the
            // DateTypeValue of the LastOfflineMessageTime row.
            if (!_dbAccess.IsExistTable("TD_SystemProperty"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" CREATE TABLE [TD_SystemProperty] (");
                sb.Append(" [PropertyName] VARCHAR(100) PRIMARY KEY NOT NULL, ");
                sb.Append(" [PropertyValue] VARCHAR(100), ");
                sb.Append(" [DateTypeValue] DATETIME(8)");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }

            #endregion

            #region tblPluginMsg

            if (!_dbAccess.IsExistTable("tblPluginMsg"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" create table tblPluginMsg (");
                // Each plugin message is keyed by Id, and PluginId and RecvPersonId must be
                // present.
                sb.Append(" Id                  varchar(100)   primary key not null,");
                sb.Append(" PluginId            varchar(200)   not null,");
                sb.Append(" RecvPersonId        varchar(100)   not null,");
                sb.Append(" MessageBody         text           null,");
                sb.Append(" MessageXml          text           null,");
                sb.Append(" MsgVersion          text           null,");
                sb.Append(" MsgReadStatus       text           null");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }

            if (!_dbAccess.IsExistTable("tblPluginUpdate"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" create table tblPluginUpdate (");
                // ActionTime and both point flags are stored as text, not as datetime or integer.
                sb.Append(" Id                  varchar(100)    primary key not null,");
                sb.Append(" PluginId            varchar(100)    null,");
                sb.Append(" PluginName          varchar(200)    null,");
                sb.Append(" ActionTime          varchar(200)     null,");
                sb.Append(" PluginType          varchar(100)    null,");
                sb.Append(" IsShowRedPoint      varchar(100)    null,");
                sb.Append(" IsShowBluePoint     varchar(100)    null");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }
            #endregion

            #region 服务器新架构适配

            // TD_Roster and TD_UserInfo are both keyed by JId, with one row per contact or user.
            if (!_dbAccess.IsExistTable("TD_Roster"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" CREATE TABLE [TD_Roster] (");
                sb.Append(" [JId] VARCHAR(100) PRIMARY KEY NOT NULL, ");
                sb.Append(" [Domain] VARCHAR(100), ");
                sb.Append(" [Nick] VARCHAR(100), ");
                sb.Append(" [Ask] VARCHAR(100), ");
                sb.Append(" [Subscription] VARCHAR(100), ");
                sb.Append(" [Show] VARCHAR(100), ");
                sb.Append(" [Status] VARCHAR(100), ");
                sb.Append(" [GroupName] VARCHAR(100)");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }
            if (!_dbAccess.IsExistTable("TD_UserInfo"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" CREATE TABLE [TD_UserInfo] (");
                sb.Append(" [JId] VARCHAR(100) PRIMARY KEY NOT NULL, ");
                sb.Append(" [Domain] VARCHAR(100), ");
                sb.Append(" [Name] VARCHAR(100), ");
                sb.Append(" [Sex] VARCHAR(100), ");
                sb.Append(" [IDCard] VARCHAR(100), ");
                sb.Append(" [DeptID] VARCHAR(100), ");
                sb.Append(" [CompanyID] VARCHAR(100), ");
                sb.Append(" [DeptName] VARCHAR(100), ");
                sb.Append(" [Duty] VARCHAR(100), ");
                sb.Append(" [Tel] VARCHAR(100), ");
                sb.Append(" [Tel_Add1] VARCHAR(100), ");
                sb.Append(" [Fax] VARCHAR(100), ");
                sb.Append(" [Mobile] VARCHAR(100), ");
                sb.Append(" [Mobile_Add1] VARCHAR(100), ");
                sb.Append(" [Email] VARCHAR(100), ");
                sb.Append(" [Email_Add1] VARCHAR(100), ");
                sb.Append(" [Email_Add2] VARCHAR(100), ");
                sb.Append(" [Enable] VARCHAR(1)");
                sb.Append(" );");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }

            // These checks run even right after creation, when Domain already exists; they add
            // Domain only to tables that were created without it. Unlike the blocks above they
            // have no catch, so a failed ALTER ends the method.
            if (!_dbAccess.IsExistField("TD_Roster", "Domain"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" ALTER TABLE [TD_Roster] add [Domain] VARCHAR(100)");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }
            if (!_dbAccess.IsExistField("TD_UserInfo", "Domain"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" ALTER TABLE [TD_UserInfo] add [Domain] VARCHAR(100)");
                _dbAccess.ExecuteNonQuery(sb.ToString());
            }

            #endregion
        }

        /// <summary>
        /// Seeds the three default statuses in one BatchInsert, with one parameter set per row. Two
        /// ids are fresh GUIDs on each call and the third is fixed. Id has no key constraint in the
        /// created table, so a second call adds three more rows rather than failing; the upgrade
        /// path clears the table before calling it.
        /// </summary>
        private void CreateUserStatus()
        {
            var sql = "insert into TD_UserStatus" +
                      "(Id, Status, Information, StatusName, StatusAnswer)" +
                      "values(@Id, @Status, @Information, @StatusName, @StatusAnswer)";
            var paras = new List<NDbParameterCollection>
                            {
                                CreateUserStatusParameters(Guid.NewGuid().ToString(), 0, "工作中，请勿打扰。", "忙碌", 1),
                                CreateUserStatusParameters(Guid.NewGuid().ToString(), 1, "会议中，稍后给您回复。", "开会", 1),
                                CreateUserStatusParameters("leave", 1, "您好，我现在有事不在，一会儿再和您联系。", "离开", 1)
                            };

            _dbAccess.BatchInsert(sql, paras);
        }

        private NDbParameterCollection CreateUserStatusParameters(string id, int status, string information, string statusName, int statusAnswer)
        {
            var paras = new NDbParameterCollection();
            // These parameter names carry the @ prefix so they match the placeholders in
            // CreateUserStatus's insert text; every shown call passes 1 for statusAnswer.
            paras.Add("@Id", id);
            paras.Add("@Status", status);
            paras.Add("@Information", information);
            //添加状态名称
            paras.Add("@StatusName", statusName);
            paras.Add("@StatusAnswer", statusAnswer);
            return paras;
        }


        #endregion

        #region IMPPDB操作

        #region Table
        public bool ExistTable(string tableName)
        {
            // Passes the check straight to _dbAccess, with no caching, so each call queries the
            // schema again.
            return _dbAccess.IsExistTable(tableName);
        }
        #endregion

        #region Delete

        /// <summary>
        /// The placeholder prefix comes from _dbAccess.ParaSign, so the SQL uses whatever marker
        /// the provider expects, while the parameter itself is named without the prefix. The method
        /// returns what _dbAccess.Delete reports; an Id with no match deletes nothing.
        /// </summary>
        public long DeleteRecent(string Id)
        {
            var str = string.Format("delete from tblRecent where Id={0}Id", _dbAccess.ParaSign);
            var paras = new NDbParameterCollection();
            paras.Add("Id", Id);
            return _dbAccess.Delete(str, null, paras);
        }

        /// <summary>
        /// Returns SessionIDs of requests in the three pending statuses, apart from one kept per
        /// group. The subquery joins each pending request to its TD_SystemMessageRecord row of type
        /// group_auth or p2p_auth, and groups by GroupJID, sender name and status. SQLite takes the
        /// bare SessionID from one row of each group, and that id is the one kept. The outer query
        /// returns every other pending SessionID, including any that have no matching system
        /// record.
        /// </summary>
        public  List<string> QueryRepeatSessionid()
        {
            var delete1Sql =  "select SessionID from" +
                     " TD_WorkGroupAuth where SessionStatus" +
                                    " in ('AskforUntreated','P2PInvite','InviteUntreated') and SessionID not in (select SessionID from" +
                                      " TD_SystemMessageRecord tds join TD_WorkGroupAuth tdw on tds.MsgGuid=tdw.SessionID where tds.MsgType in" +
                                                                     " ('group_auth','p2p_auth')and SessionStatus" +
                                         " in ('AskforUntreated','P2PInvite','InviteUntreated')" +
                                         "group by GroupJID,SendPersonName,tdw.[SessionStatus]" +
                                             "ORDER BY MsgTime )";
            var  dt = _dbAccess.QueryData(delete1Sql);
            List<string> ids = new List<string>();
            foreach (var dr in dt.Rows)
            {
                // A DBNull cell is not null, so it passes this check and is added as an empty
                // string.
                var id = ((DataRow)dr)[0];
                if (id != null)
                {
                    ids.Add(id.ToString());
                }
            }

            return ids;
        }
        /// <summary>
        /// 删除重复数据
        /// </summary>
        /// <param name="listSessionId">需删除数据 SessionId集合</param>
        public void AsynDeleteTD_WorkGroupAuthRepeatRecord(List<string> listSessionId)
        {
            if (listSessionId == null || listSessionId.Count == 0)
            {
                return;
            }
            var deleteSql = new StringBuilder();
            deleteSql.Append("delete from TD_WorkGroupAuth where SessionID in (");
            for (int i = 0; i < listSessionId.Count; i++)
            {
                deleteSql.Append("'" + (listSessionId[i] ?? string.Empty).Replace("'", "''") + "'");
                // A comma goes only between entries, so the list never ends with one.
                if (i + 1 != listSessionId.Count)
                {
                    deleteSql.Append(",");
                }
            }
            deleteSql.Append(")");
            _asynDBExcuteParas.Add(new AsynDBExcutePara(IMPPDBExcuteType.Delete, deleteSql.ToString()));
        }

        /// <summary>
        /// 删除重复数据
        /// </summary>
        /// <param name="listSessionId">需删除数据 SessionId集合</param>
        public void AsynDeleteTD_SystemMessageRecordRepeatRecord(List<string> listSessionId)
        {
            if (listSessionId == null || listSessionId.Count == 0)
            {
                return;
            }
            var deleteSql = new StringBuilder();
            deleteSql.Append("delete from TD_SystemMessageRecord where MsgGuid in (");
            for (int i = 0; i < listSessionId.Count; i++)
            {
                deleteSql.Append("'" + (listSessionId[i] ?? string.Empty).Replace("'", "''") + "'");
                if (i + 1 != listSessionId.Count)
                {
                    deleteSql.Append(",");
                }
            }
            deleteSql.Append(")");
            _asynDBExcuteParas.Add(new AsynDBExcutePara(IMPPDBExcuteType.Delete, deleteSql.ToString()));
        }
        #endregion

        #region Query
        /// <summary>
        /// These overloads are pass-throughs: the one with a collection binds parameters, and this
        /// one runs the text as given.
        /// </summary>
        public DataTable QueryData(string sqlStr)
        {
            return _dbAccess.QueryData(sqlStr);
        }

        public DataTable QueryData(string sqlStr, NDbParameterCollection paraCollection)
        {
            return _dbAccess.QueryData(sqlStr, paraCollection);
        }

        public List<T> Query<T>(string sqlStr) where T : class, new()
        {
            // ORMManager.ConvertData turns the returned table into a List<T>; the new() constraint
            // lets it create each T.
            return ORMManager.ConvertData<T>(_dbAccess.QueryData(sqlStr));
        }

        public List<T> Query<T>(string sqlStr, NDbParameterCollection paraCollection) where T : class, new()
        {
            return ORMManager.ConvertData<T>(_dbAccess.QueryData(sqlStr, paraCollection));
        }

        public object ExecuteScalar(string sqlStr)
        {
            return ExecuteScalar(sqlStr, null);
        }

        /// <summary>
        /// Unlike the _dbAccess.ExecuteScalar used in UpdateTable, this runs a full query through
        /// Instance. It returns the first cell of the first row, or null when the result has no
        /// rows or no columns. A stored NULL comes back as DBNull.Value, not as null.
        /// </summary>
        public object ExecuteScalar(string sqlStr, NDbParameterCollection paraCollection)
        {
            DataTable dt = Instance.QueryData(sqlStr, paraCollection);
            if (dt.Rows.Count == 0 || dt.Columns.Count == 0)
            {
                return null;
            }
            return dt.Rows[0][0];
        }

        /// <summary>
        /// Returns null when no row has that Id; otherwise only the first row is mapped, with null
        /// passed as ConvertData's second argument.
        /// </summary>
        public tblMsgGroupPersonMsg GetGroupMessaeByID(string msgID)
        {
            var sql = "SELECT * FROM tblMsgGroupPersonMsg where Id=@MsgGuid";
            NDbParameterCollection ndpc = new NDbParameterCollection();
            ndpc.Add("MsgGuid", msgID);
            DataTable dt = _dbAccess.QueryData(sql, ndpc);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return ORMManager.ConvertData<tblMsgGroupPersonMsg>(dt.Rows[0], null);
        }

        /// <summary>
        /// Works the same way as GetGroupMessaeByID, but against tblPersonMsg.
        /// </summary>
        public tblPersonMsg GetPersonMessaeByID(string msgID)
        {
            var sql = "SELECT * FROM tblPersonMsg where Id=@MsgGuid";
            NDbParameterCollection ndpc = new NDbParameterCollection();
            ndpc.Add("MsgGuid", msgID);
            DataTable dt = _dbAccess.QueryData(sql, ndpc);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return ORMManager.ConvertData<tblPersonMsg>(dt.Rows[0], null);
        }
        /// <summary>
        /// Finds the newest time across group messages, system messages and the stored
        /// LastOfflineMessageTime property. UNION merges the three sources under the name MsgTime
        /// and drops repeats, and ORDER BY MsgTime DESC limit 1 keeps the largest. For example, a
        /// group message at 10:05, a system record at 10:07 and an offline time of 09:50 give
        /// 10:07. Values compare by SQLite's type rules, so text times order as strings.
        /// </summary>
        public string GetGroupLastTime()
        {
            string sql = @"SELECT 
                            MsgTime as MsgTime 
                            FROM tblMsgGroupPersonMsg 
                            UNION SELECT MsgTime  as MsgTime 
                            FROM TD_SystemMessageRecord 
                            UNION SELECT DateTypeValue  as MsgTime 
                            FROM TD_SystemProperty where PropertyName='LastOfflineMessageTime' 
                            ORDER BY MsgTime DESC limit 1";
            DataTable dt = _dbAccess.QueryData(sql);
            // When all three sources are empty there is no row, and the result is the empty
            // string.
            if (dt.Rows.Count == 0)
            {
                return string.Empty;
            }
            object obj = dt.Rows[0][0];
            if (obj == null)
            {
                return string.Empty;
            }
            // A NULL cell arrives as DBNull.Value, which passes the null check but turns into an
            // empty string here.
            return obj.ToString();
        }

        #endregion
        #endregion
    }
}
