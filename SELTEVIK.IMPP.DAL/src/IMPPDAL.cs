/*
 * Keeps one SQLite chat database per signed-in user behind a single shared IMPPDAL object. Init
 * records whether the file already exists, builds the object, then calls UpdateTable on an
 * existing file or CreateTabel on a new one. The constructor registers a connection configuration,
 * obtains the IDBAccess that every method shares, probes an existing file for damage and starts a
 * background worker. That worker drains a queue of AsynDBExcutePara operations one at a time.
 * CreateTabel adds each missing table and stamps a version row, and ImportOldDataBase copies data
 * from an older per-user file.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.DBBase.Core;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Config;
using Utilities.Lib.DBModel.Model;
using System.Reflection;
using System.Collections.Generic;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// IMPP操作数据库
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// Assigned only by Init and read through Instance, so Instance is null until Init runs;
        /// another Init call replaces it with a new object that has its own queue and its own
        /// worker.
        /// </summary>
        private static IMPPDAL _instance;
        /// <summary>
        /// Written into IMPPDBVersion by CreateTabel when a database is built from scratch.
        /// </summary>
        private const int IMPPDBVERSION = 18;
        /// <summary>
        /// One access object shared by synchronous callers and the background worker; it is created
        /// in the constructor from the config id registered there.
        /// </summary>
        private readonly IDBAccess _dbAccess;
        /// <summary>
        /// Pending background operations: AsynDBExcute(para) adds and the worker loop removes. A
        /// BlockingCollection built without a backing collection uses a ConcurrentQueue, so
        /// operations run in the order they were added. It has no bound, so adding never blocks.
        /// </summary>
        private readonly BlockingCollection<AsynDBExcutePara> _asynDBExcuteParas = new BlockingCollection<AsynDBExcutePara>();

        //数据库密码
        private const string PASSWORD = "DB_PASSWORD_PLACEHOLDER";
        private readonly string _userInfoDomain;

        /// <summary>
        /// Order matters here. The config must be registered before GetDBAccessInstance looks it up
        /// by the same id, and _dbAccess must exist before the damage probe queries through it. The
        /// worker starts last, so it never sees a null _dbAccess.
        /// </summary>
        private IMPPDAL(string dbPath, string userInfoDomain)
        {
            _userInfoDomain = userInfoDomain;
            // Registration and lookup both use this id, so the two must stay equal;
            // ImportOldDataBase uses a different id so the old file gets its own configuration
            // beside this one.
            var configId = 6666;
            // DBFactory is an assembly-qualified type name in the form "type, assembly", which the
            // configuration layer uses to pick the SQLite provider for this connection.
            ConfigManager.AddConfigItem(new DBConfigElement
                                        {
                                            DBID = configId,
                                            DBConInfoType = 1,
                                            DatabaseName = dbPath,
                                            Password = PASSWORD,
                                            ConName = Path.GetFileName(dbPath),
                                            DBFactory = "Utilities.Lib.DBSQLite.Core.SQLiteDBFactory,Utilities.Lib.DBSQLite"
                                        });
            // A missing or empty path skips the probe. On a file that does not exist yet no tables
            // exist, so every probe query would raise and the database would be reported as
            // damaged.
            bool checkDBFile = true;
            if (string.IsNullOrEmpty(dbPath) || (!string.IsNullOrEmpty(dbPath) && !File.Exists(dbPath)))
            {
                checkDBFile = false;
            }
            _dbAccess = DBAccessManager.GetDBAccessInstance(configId);

            // IsDBDamaged is static and only written here, so when the file is absent it keeps
            // whatever value an earlier instance left.
            if (checkDBFile)
            {
                //判断数据库文件是否损坏
                IsDBDamaged = IsDBDamage(dbPath);
            }

            // LongRunning asks the default scheduler for a dedicated thread, since AsynDBExcute
            // never returns and would otherwise hold a pool thread for the life of the process.
            // The Task is not kept, so nothing waits on it or observes it.
            Task.Factory.StartNew(AsynDBExcute, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// 数据库是否损坏
        /// </summary>
        public static bool IsDBDamaged { get; set; }

        /// <summary>
        /// Treats the file as damaged when any of eleven fixed probe queries raises
        /// SQLiteException, which covers unreadable data as well as a missing table or column.
        /// Probing stops at the first failure, which is logged together with its SQL. Only
        /// SQLiteException is caught, so any other exception leaves this method and the
        /// constructor.
        /// </summary>
        private bool IsDBDamage(string dbPath)
        {
            bool isDBDamage = false;

            // Holds the statement currently running so the catch block can log which probe failed.
            string executeSql = string.Empty;
            try
            {
                // Each probe counts rows matching a fixed filter and the count is discarded; only
                // whether SQLite can run the statement against that table and column matters.
                List<string> checkTableList = new List<string>() { 
                    "Select COUNT(*) from tblMsgGroupPersonMsg where MsgGroupId=''",
                    "Select COUNT(*) from tblPersonMsg where SndPersonId=''",
                    "Select COUNT(*) from tblRecent where PersonId=''",
                    "Select COUNT(*) from TD_WorkGroupAuth where SessionID=''",
                    "Select COUNT(*) from TD_UserStatus where Status=''",
                    "Select COUNT(*) from TD_SystemProperty where PropertyName=''",
                    "Select COUNT(*) from TD_SystemMessageRecord where MsgGuid=''",
                    "Select COUNT(*) from TD_SendFileRecord where SendMsgGuid=''",
                    "Select COUNT(*) from TD_ReceiveFileRecord where ReceiveMsgGuid=''",
                    "Select COUNT(*) from TD_GroupReceiptMessage where MsgGuid=''",
                    "Select COUNT(*) from TD_CustomEffigy where PersonJid=''",
                    };
                foreach (var checkTableSql in checkTableList)
                {
                    executeSql = checkTableSql;
                    // Null means no parameters, and the returned data is ignored.
                    _dbAccess.QueryData(checkTableSql, null);
                }
            }
            catch (SQLiteException ex)
            {
                isDBDamage = true;
                Loger.Error("DBDamage：" + executeSql + Environment.NewLine + "exc:" + ex);
            }

            return isDBDamage;
        }

        /// <summary>
        /// 本对象实例
        /// </summary>
        public static IMPPDAL Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 初始表格
        /// </summary>
        public static void Init(string dbPath, string userID, string userInfoDomain)
        {
            // Existence is read before construction and reused for the branch, so the choice
            // reflects the file as it was on entry. An empty path also counts as missing, because
            // File.Exists returns false for it, and leads to CreateTabel.
            var file = File.Exists(dbPath);

            _instance = new IMPPDAL(dbPath, userInfoDomain);
            if (file)
            {
                _instance.UpdateTable();
            }
            else
            {
                // CreateTabel adds only the tables that are absent, so it is harmless on a file
                // that already has some of them.
                _instance.CreateTabel();
            }
        }

        /// <summary>
        /// Worker body: blocks until an operation is queued, runs it against the shared _dbAccess
        /// and loops forever. An exception from one operation is logged and the loop continues, so
        /// one failure does not stop later operations. Callers get no other report of that failure.
        /// </summary>
        private void AsynDBExcute()
        {
            while (true)
            {
                try
                {
                    AsynDBExcutePara para;
                    // A timeout of -1 waits indefinitely. TryTake returns false only once the
                    // collection is marked complete and empty, which this class never does.
                    if (_asynDBExcuteParas.TryTake(out para, -1))
                    {
                        para.Excute(_dbAccess);
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Queues an operation for the background worker and returns at once without waiting for it
        /// to run. Null is rejected here so the worker never has to handle it. Operations execute
        /// one at a time in the order they were queued.
        /// </summary>
        public void AsynDBExcute(AsynDBExcutePara para)
        {
            if (para == null)
            {
                throw new ArgumentNullException("para");
            }
            _asynDBExcuteParas.Add(para);
        }

        /// <summary>
        /// 创建表格
        /// </summary>
        private void CreateTabel()
        {
            // Each block below runs only when its table is missing, so the method fills in absent
            // tables and leaves existing tables and their data untouched.
            if (!_dbAccess.IsExistTable("tblPersonMsg"))
            {
                //新建tblPersonMsgSql表(用户与用户之间的聊天记录)
                //Id是唯一主键
                //SndPerson是消息发起者(User)
                //SndPersonId是消息发起者Id，以下类同
                //MsgType是消息类型[Text/PubChat/File/Img/Audio/Record/Card]
                //MsgText是消息的内容(InnerXml)
                //MsgFont是消息字体
                //FStatus是消息状态[Send/Receive/Get]
                //ActionTime是操作时间
                //RecvPerson是消息的接收者
                //RecvPersonId是消息的接收者Id，以下类同
                //ObjPerson是当前操作人的交谈对象(即是发送可发起方、又是是接受方)
                //ObjPersonId是当前操作人的交谈对象的Id，以下类同
                //SndPersonSex是消息发起方的性别0：保密 1：男 2：女
                //RecvPersonSex是消息接受方的性别0：保密 1：男 2：女
                //以下针对特定字段暂时有以下备用设计：
                //MsgReadState
                //MsgRecaptionState
                //IsReceipt               是否是已读回执信息
                //MsgReceiptState
                //ReceiptTime
                //BurnAfterRead           阅后即焚
                //IsBurned

                StringBuilder sql = new StringBuilder();
                // The table, its trigger and its index go to SQLite as one multi-statement string
                // in a single ExecuteNonQuery call.
                sql.Append(" create table tblPersonMsg (");
                sql.Append(" Id                   varchar(100)   primary key not null,");
                sql.Append(" SndPerson            varchar(200)   not null,");
                sql.Append(" SndPersonId          varchar(100)   not null,");
                sql.Append(" MsgType              varchar(100)   not null,");
                sql.Append(" MsgText              text           null,");
                sql.Append(" MsgFont              varchar(200)   null,");
                sql.Append(" FStatus              varchar(100)   not null,");
                sql.Append(" ActionTime           datetime(8)    DEFAULT(datetime('now','localtime')),");
                sql.Append(" RecvPerson           varchar(200)   null,");
                sql.Append(" RecvPersonId         varchar(100)   null,");
                sql.Append(" ObjPerson            varchar(200)   null,");
                sql.Append(" ObjPersonId          varchar(100)   null,");
                sql.Append(" SndPersonSex         INT            null,");
                sql.Append(" RecvPersonSex        INT            null,");
                sql.Append(" MsgReadState         BOOLEAN        null,");
                sql.Append(" MsgRecaptionState    BOOLEAN        null,");
                sql.Append(" IsReceipt            BOOLEAN        null,");
                sql.Append(" MsgReceiptState      BOOLEAN        null,");
                sql.Append(" ReceiptTime          datetime(8)    null,");
                sql.Append(" BurnAfterRead        BOOLEAN        null,");
                sql.Append(" IsBurned             BOOLEAN        null,");
                sql.Append(" MessageBody          text           null,");
                sql.Append(" InterOut             varchar(100)   null,");
                sql.Append(" MsgContent           text           null,");
                sql.Append(" MsgVersion           text           null,");
                sql.Append(" MsgReadStatus        text           null");
                sql.Append(" );");
                // Before each insert into tblPersonMsg, the trigger removes the tblRecent row for
                // the same conversation partner (ObjPersonId) and writes a new one keyed by the
                // message Id. Example: inserting message m2 for partner u1 after m1 deletes the u1
                // row that m1 created and adds row m2 with m2's ActionTime, so the recent list
                // follows the newest message per partner.
                sql.Append(" create trigger [tr_tblPersonMsg] before insert on [tblPersonMsg] for each row ");
                sql.Append(" begin delete from [tblRecent] where [PersonId] = [new].[ObjPersonId]; ");
                sql.Append("     insert or replace into [tblRecent]([Id],[PersonId],[PersonName],[FType],[ActionTime]) ");
                sql.Append("     values ([new].[Id], [new].[ObjPersonId], [new].[ObjPerson], \"PERSON\", [new].[ActionTime]); ");
                sql.Append(" end; ");
                // Index on ObjPersonId then MsgType, for looking up one partner's messages,
                // optionally narrowed by type.
                sql.Append(" create index idx_tblPersonMsg on tblPersonMsg (ObjPersonId,MsgType) ");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            //新建表tblMsgGroupPersonMsg（存储会话消息）
            //Id唯一键
            //SndPerson是消息发起者
            //SndPersonId是消息发起者Id，以下类同
            //MsgType是消息类型[Text/PubChat/File/Img/Audio/Record/Card]
            //MsgText是消息的内容
            //MsgFont是消息字体
            //MsgTime是消息发送时间
            //以下针对特定字段暂时有以下备用设计：
            //GroupType        讨论组类型[None/Admin/Marital/Creator]
            //SndPersonSex        信息原发方性别(0:保密 1:男 2:女)，issuse:1062
            //MsgReadState
            //MsgRecaptionState
            //IsReceipt               是否是已读回执信息
            //MsgReceiptState
            if (!_dbAccess.IsExistTable("tblMsgGroupPersonMsg"))
            {
                // Unlike tblPersonMsg, every column except Id is nullable and MsgTime has no
                // default, so a row inserted without MsgTime gives its tblRecent entry a null
                // ActionTime through the trigger below.
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table tblMsgGroupPersonMsg (");
                sql.Append(" Id                   varchar(100)   primary key not null,");
                sql.Append(" SndPerson            varchar(200)   null,");
                sql.Append(" SndPersonId          varchar(100)   null,");
                sql.Append(" MsgType              varchar(100)   null,");
                sql.Append(" MsgText              text           null,");
                sql.Append(" MsgFont              varchar(200)   null,");
                sql.Append(" MsgTime              datetime(8)    null,");
                sql.Append(" MsgGroupId           varchar(100)   null,");
                sql.Append(" MsgGroupName         varchar(200)   null,");
                sql.Append(" SessionTitle         varchar(500)   null,");
                sql.Append(" SessionPersonId      text           null,");
                sql.Append(" SessionPersonName    text           null,");
                sql.Append(" GroupType            varchar(100)   null,");
                sql.Append(" SndPersonSex         bigint         null,");
                sql.Append(" MsgReadState         bit            null,");
                sql.Append(" MsgRecaptionState    bit            null,");
                sql.Append(" IsReceipt            BOOLEAN        null,");
                sql.Append(" MsgReceiptState      BOOLEAN        null,");
                sql.Append(" MessageBody          text           null,");
                sql.Append(" InterOut             varchar(100)   null,");
                sql.Append(" MsgContent           text           null,");
                sql.Append(" MsgVersion           text           null,");
                sql.Append(" MsgReadStatus        text           null");
                sql.Append(" );");
                // Mirrors the personal trigger but keyed by MsgGroupId: the group's tblRecent row
                // is replaced by one carrying the new message Id, the group name, GroupType as
                // FType and MsgTime as ActionTime.
                sql.Append(" create trigger tr_tblMsgGroupPersonMsg before insert on tblMsgGroupPersonMsg ");
                sql.Append(" begin delete from tblRecent where PersonId = new.MsgGroupId; ");
                sql.Append("     insert or replace  into tblRecent (Id,PersonId,PersonName,FType,ActionTime) ");
                sql.Append("     values (new.Id,new.MsgGroupId,new.MsgGroupName,new.GroupType,new.MsgTime); ");
                sql.Append(" end;");
                sql.Append(" create index idx_tblMsgGroupPersonMsg on tblMsgGroupPersonMsg (MsgGroupId,GroupType) ");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            //新建tblRecent（最近聊天记录）
            //Id是该表的唯一Id
            //PersonId当前和本人聊天的对象Id
            //PersonName当前和本人聊天的对象
            //ActionTime是操作时间
            //FType是类型(讨论组名称，Person)
            if (!_dbAccess.IsExistTable("tblRecent"))
            {
                // Both message triggers write into tblRecent, so it has to exist before the first
                // message insert fires them; it does once this method finishes.
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table tblRecent (");
                sql.Append(" Id          varchar(100)    primary key not null,");
                sql.Append(" PersonId    varchar(100)    null,");
                sql.Append(" PersonName  varchar(200)    null,");
                sql.Append(" ActionTime  datetime(8)     null,");
                sql.Append(" FType       varchar(100)    null");
                sql.Append(" );");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            //发送文件记录
            if (!_dbAccess.IsExistTable("TD_SendFileRecord"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_SendFileRecord (");
                // Keyed by the file message id, so recording the same send twice conflicts on
                // insert.
                sql.Append(" SendMsgGuid         varchar(100)   primary key not null,");//文件消息的唯一ID
                sql.Append(" FileName            varchar(300)   not null,");    //文件名
                sql.Append(" FileSize            decimal(18,2)  not null,");    //文件大小
                sql.Append(" FilePath            varchar(500)   not null,");    //文件路径
                sql.Append(" SourceID            varchar(100)   null,");
                sql.Append(" SourceName          varchar(100)   null,");
                sql.Append(" FileType            varchar(100)   null,");    //文件类型
                sql.Append(" ReceivePersonJid    varchar(100)   null,");    //文件接收人Jid
                sql.Append(" ReceivePersonName   varchar(50)    null,");    //文件接收人
                sql.Append(" ReceiveTime         datetime       null");     //最后发送时间
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            // Received-file records. Every column except the key is nullable, unlike
            // TD_SendFileRecord, and Import_tblRecvFile fills this table from the old database.
            if (!_dbAccess.IsExistTable("TD_ReceiveFileRecord"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_ReceiveFileRecord (");
                sql.Append(" ReceiveMsgGuid  varchar(100)   primary key not null,");//文件消息的唯一ID
                sql.Append(" FileName        varchar(300)   null,");    //文件名
                sql.Append(" FileSize        decimal(18,2)  null,");    //文件大小
                sql.Append(" FilePath        varchar(500)   null,");    //文件路径
                sql.Append(" SourceID        varchar(100)   null,");
                sql.Append(" SourceName      varchar(100)   null,");
                sql.Append(" FileType        varchar(100)   null,");    //文件类型
                sql.Append(" SendPersonJid   varchar(100)   null,");    //文件发送人Jid
                sql.Append(" SendPersonName  varchar(50)    null,");    //文件发送人
                sql.Append(" SendTime        datetime       null");     //最后发送时间
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            //用户个性形象
            if (!_dbAccess.IsExistTable("TD_CustomEffigy"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_CustomEffigy (");
                sql.Append(" PersonJid           varchar(100)    primary key not null,");
                sql.Append(" PersonName          varchar(100)    null,");
                sql.Append(" PersonSex           varchar(100)    null,");
                sql.Append(" HeadImageSize       varchar(100)    null,");
                sql.Append(" LocalPath           varchar(500)    null,");
                sql.Append(" ServerUpdateTime    datetime        null");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("TD_SystemMessageRecord"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_SystemMessageRecord (");
                sql.Append(" MsgGuid           varchar(100)    primary key not null,");//消息的唯一ID
                sql.Append(" MsgType              varchar(100)         null,");//消息类型
                sql.Append(" MsgTitle             varchar(100)         null,");//消息标题
                sql.Append(" MsgText              varchar(500)         null,");//消息内容
                sql.Append(" SendPersonJid        varchar(100)         null,");//发送人
                sql.Append(" SendPersonName       varchar(200)         null,");//发送人名称
                sql.Append(" MsgTime              datetime             null,");//消息发送时间
                sql.Append(" MsgReadState         bit                  null");//消息已读状态
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("TD_GroupReceiptMessage"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_GroupReceiptMessage (");
                sql.Append(" MsgGuid              varchar(100)         not null,");//会话中发送的回执消息ID
                sql.Append(" PersonID             varchar(100)         not null,");//会话中阅读已读回执消息的用户
                sql.Append(" ReceiptTime          datetime             null,");//消息阅读时间
                // Composite key: one row per message and reader, so the same person's receipt for
                // the same message can be stored only once.
                sql.Append(" constraint pk_id primary key (MsgGuid,PersonID)");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("TD_WorkGroupAuth"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" CREATE TABLE [TD_WorkGroupAuth] (");
                sql.Append(" [SessionID] varchar(100) NOT NULL, ");
                sql.Append(" [SessionStatus] varchar(100) NOT NULL, ");
                sql.Append(" [SessionType] varchar(50), ");
                sql.Append(" [ApplyInfo] varchar(200), ");
                sql.Append(" [GroupJID] varchar(100), ");
                sql.Append(" [GroupName] varchar(100), ");
                sql.Append(" [SendPersonSex] INT, ");
                sql.Append(" [ApplyDateTime] datetime(8), ");
                sql.Append(" [ChildGroupJid] varchar(100), ");
                // SessionID is the only key column, so each session has at most one row here.
                sql.Append(" CONSTRAINT [sqlite_autoindex_TD_WorkGroupAuth_1] PRIMARY KEY ([SessionID])");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("TD_MsgRoam"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" CREATE TABLE [TD_MsgRoam] (");
                // Jid is the key, so each contact or group has at most one roaming row.
                sql.Append(" [Jid] varchar(100) PRIMARY KEY not null, ");
                sql.Append(" [StartTime] varchar(100), ");
                sql.Append(" [EndTime] varchar(100), ");
                sql.Append(" [RoamMsgCount] INT, ");
                sql.Append(" [RoamState] INT, ");
                sql.Append(" [RoadSetting] INT, ");
                sql.Append(" [TempOne] varchar(100), ");
                sql.Append(" [TempTwo] varchar(100) ");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }
            // TD_UserStatus has no key column, so nothing in the schema stops duplicate rows.
            if (!_dbAccess.IsExistTable("TD_UserStatus"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" CREATE TABLE [TD_UserStatus] (");
                sql.Append(" [Id] VARCHAR(100),");
                sql.Append(" [Status] INT(4) NOT NULL,");
                sql.Append(" [Information] VARCHAR(100),");
                sql.Append(" [StatusName] VARCHAR(100),");
                sql.Append(" [StatusAnswer] INT(4) NOT NULL");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);

                // Called only in this branch, so the status rows are seeded just when the table is
                // first created and not again on later runs against the same file.
                CreateUserStatus();
            }
            if (!_dbAccess.IsExistTable("TD_SystemProperty"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" CREATE TABLE [TD_SystemProperty] (");
                sql.Append(" [PropertyName] VARCHAR(100) PRIMARY KEY NOT NULL, ");
                sql.Append(" [PropertyValue] VARCHAR(100), ");
                sql.Append(" [DateTypeValue] DATETIME(8)");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }
            if (!_dbAccess.IsExistTable("TD_Roster"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" CREATE TABLE [TD_Roster] (");
                // JId is the key, so each roster contact is stored once.
                sql.Append(" [JId] VARCHAR(100) PRIMARY KEY NOT NULL, ");
                sql.Append(" [Domain] VARCHAR(100), ");
                sql.Append(" [Nick] VARCHAR(100), ");
                sql.Append(" [Ask] VARCHAR(100), ");
                sql.Append(" [Subscription] VARCHAR(100), ");
                sql.Append(" [Show] VARCHAR(100), ");
                sql.Append(" [Status] VARCHAR(100), ");
                sql.Append(" [GroupName] VARCHAR(100)");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }
            if (!_dbAccess.IsExistTable("TD_UserInfo"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" CREATE TABLE [TD_UserInfo] (");
                // JId is the key, so each user's details are stored once.
                sql.Append(" [JId] VARCHAR(100) PRIMARY KEY NOT NULL, ");
                sql.Append(" [Domain] VARCHAR(100), ");
                sql.Append(" [Name] VARCHAR(100), ");
                sql.Append(" [Sex] VARCHAR(100), ");
                sql.Append(" [IDCard] VARCHAR(100), ");
                sql.Append(" [DeptID] VARCHAR(100), ");
                sql.Append(" [CompanyID] VARCHAR(100), ");
                sql.Append(" [DeptName] VARCHAR(100), ");
                sql.Append(" [Duty] VARCHAR(100), ");
                sql.Append(" [Tel] VARCHAR(100), ");
                sql.Append(" [Tel_Add1] VARCHAR(100), ");
                sql.Append(" [Fax] VARCHAR(100), ");
                sql.Append(" [Mobile] VARCHAR(100), ");
                sql.Append(" [Mobile_Add1] VARCHAR(100), ");
                sql.Append(" [Email] VARCHAR(100), ");
                sql.Append(" [Email_Add1] VARCHAR(100), ");
                sql.Append(" [Email_Add2] VARCHAR(100), ");
                sql.Append(" [Enable] VARCHAR(1)");
                sql.Append(" );");

                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }
            if (!_dbAccess.IsExistTable("TD_MsgReadBurn"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_MsgReadBurn (");
                sql.Append(" Id                   varchar(100)   primary key not null,");
                sql.Append(" SendPerson           varchar(200)   not null,");
                sql.Append(" SendPersonId         varchar(100)   not null,");
                sql.Append(" MsgType              varchar(100)   not null,");
                sql.Append(" MsgText              text           null,");
                sql.Append(" ActionTime           datetime(8)    DEFAULT(datetime('now','localtime')),");
                sql.Append(" RecvPerson           varchar(200)   null,");
                sql.Append(" RecvPersonId         varchar(100)   null,");
                sql.Append(" DialogPerson         varchar(200)   null,");
                sql.Append(" DialogPersonId       varchar(100)   null,");
                sql.Append(" InterOut             varchar(100)   null,");
                sql.Append(" TempOne              varchar(100)   null,");
                sql.Append(" TempTwo              varchar(100)   null");
                sql.Append(" );");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }
            if (!_dbAccess.IsExistTable("TD_ChatCompany"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_ChatCompany (");
                sql.Append(" Jid                   varchar(100)   primary key not null,");
                sql.Append(" CompanyId            varchar(200)   not null,");
                sql.Append(" TempOne         varchar(100)   null,");
                sql.Append(" TempTwo         varchar(100)   null");
                sql.Append(" );");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("TD_Groups"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table TD_Groups (");
                sql.Append(" Jid                   varchar(100)   primary key not null,");
                sql.Append(" GroupType         varchar(100)   null,");
                // IsDeleted defaults to 0 for rows inserted without it.
                sql.Append(" IsDeleted         integer   default(0),");
                sql.Append(" TempOne         varchar(100)   null,");
                sql.Append(" TempTwo         varchar(100)   null");
                sql.Append(" );");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("tblPluginMsg"))
            {
                // 新增插件消息存储功能
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table tblPluginMsg (");
                // Id is the only key; PluginId and RecvPersonId must be given on every insert.
                sql.Append(" Id                  varchar(100)   primary key not null,");
                sql.Append(" PluginId            varchar(200)   not null,");
                sql.Append(" RecvPersonId        varchar(100)   not null,");
                sql.Append(" MessageBody         text           null,");
                sql.Append(" MessageXml          text           null,");
                sql.Append(" MsgVersion          text           null,");
                sql.Append(" MsgReadStatus       text           null");
                sql.Append(" );");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            if (!_dbAccess.IsExistTable("tblPluginUpdate"))
            {
                // 新增插件消息表，记录插件原始消息
                StringBuilder sql = new StringBuilder();
                sql.Append(" create table tblPluginUpdate (");
                sql.Append(" Id                  varchar(100)    primary key not null,");
                sql.Append(" PluginId            varchar(100)    null,");
                sql.Append(" PluginName          varchar(200)    null,");
                sql.Append(" ActionTime          varchar(200)     null,");
                sql.Append(" PluginType          varchar(100)    null,");
                sql.Append(" IsShowRedPoint      varchar(100)    null,");
                sql.Append(" IsShowBluePoint     varchar(100)    null");
                sql.Append(" );");
                _dbAccess.ExecuteNonQuery(sql.ToString(), DBVisitType.ReadWrite);
            }

            // The version table is created if needed and a new row holding IMPPDBVERSION (18) is
            // appended on every CreateTabel call. The id auto-increments, so each call adds
            // another row rather than replacing one.
            _dbAccess.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS IMPPDBVersion (id integer primary key AutoIncrement,version integer)", DBVisitType.ReadWrite);
            var param = new NDbParameterCollection();
            param.Add("version", IMPPDBVERSION);
            // The parameter is added without a prefix and ParaSign supplies the provider's marker
            // only in the SQL text. For example, with "@" the text reads values (@version).
            _dbAccess.Insert(string.Format("insert into IMPPDBVersion (version) values ({0}version)", _dbAccess.ParaSign), param);
        }
        /// <summary>
        /// Looks for an older database at &lt;assembly folder&gt;\Account\&lt;userID&gt;\MsgLib and
        /// returns quietly when it is absent. The old file is registered under its own config id
        /// with no password. Then four table imports run in a fixed order, each reading through the
        /// old access and writing through _dbAccess.
        /// </summary>
        private void ImportOldDataBase(string userID)
        {
            string oldDBFilePath = Path.Combine(Path.GetDirectoryName(typeof(IMPPDAL).Assembly.Location), "Account", userID, "MsgLib");
            if (!File.Exists(oldDBFilePath))
            {
                return;
            }
            var configId = 5555;
            ConfigManager.AddConfigItem(new DBConfigElement
            {
                DBID = configId,
                DBConInfoType = 1,
                DatabaseName = oldDBFilePath,
                DBFactory = "Utilities.Lib.DBSQLite.Core.SQLiteDBFactory,Utilities.Lib.DBSQLite"
            });
            IDBAccess oldDBAccess = DBAccessManager.GetDBAccessInstance(configId);
            Import_tblMsgGroupPersonMsg(oldDBAccess, _dbAccess);
            Import_tblPersonMsg(oldDBAccess, _dbAccess);
            Import_tblRecent(oldDBAccess, _dbAccess);
            Import_tblRecvFile(oldDBAccess, _dbAccess);
        }

        /// <summary>
        /// Copies received-file rows from the old tblRecvFile into TD_ReceiveFileRecord. Old rows
        /// are read newest first, and the new table's ids and file names are loaded once. A row is
        /// skipped when its send time does not parse or when its id or its file name already
        /// appears in the new table. All accepted rows go in one BatchInsert.
        /// </summary>
        private void Import_tblRecvFile(IDBAccess oldDBAccess, IDBAccess newDBAccess)
        {
            // ConvertData maps each result row to a tblRecvFile object; an empty list ends the
            // import before the destination table is read.
            var srcs = ORMManager.ConvertData<tblRecvFile>(oldDBAccess.QueryData("select * from tblRecvFile order by SndTime desc", null));
            if (srcs.Count == 0)
            {
                return;
            }
            // Only the two columns used for the duplicate test are selected. The list is not
            // refreshed during the loop, so the test compares against rows present before this
            // import started.
            var destsIds = ORMManager.ConvertData<ReceiveFileRecord>(newDBAccess.QueryData("select ReceiveMsgGuid,FileName from TD_ReceiveFileRecord order by SendTime desc", null));
            // Parameters here are written with "@" directly rather than through ParaSign, and
            // SourceID and SourceName are left null for imported rows.
            var sql = @"insert into TD_ReceiveFileRecord(ReceiveMsgGuid,FileName,FileSize,FilePath,FileType,SendPersonJid,SendPersonName,SendTime) 
                                    values (@ReceiveMsgGuid,@FileName,@FileSize,@FilePath,@FileType,@SendPersonJid,@SendPersonName,@SendTime)";
            var nDbParameterCollections = new List<NDbParameterCollection>();
            foreach (var item in srcs)
            {
                DateTime time;
                // SndTime is turned into text and parsed back using the current culture, and a row
                // whose time fails to parse is skipped. Example: an old row whose Id matches an
                // existing ReceiveMsgGuid is skipped even if its file name differs. So is a row
                // with a new Id that shares a file name with an existing record.
                if (DateTime.TryParse(item.SndTime.ToString(), out time) && !destsIds.Exists(p => p.ReceiveMsgGuid == item.Id || p.FileName == item.FileName))
                {
                    var param = new NDbParameterCollection();
                    param.Add("@ReceiveMsgGuid", item.Id);
                    param.Add("@FileName", item.FileName);
                    param.Add("@FileSize", item.FileSize);
                    param.Add("@FilePath", item.FilePath);
                    // FileType is the extension including its dot, so "report.pdf" gives ".pdf". A
                    // blank name gives an empty string directly, and GetExtension also returns an
                    // empty string for a name with no dot.
                    if (string.IsNullOrWhiteSpace(item.FileName))
                        param.Add("@FileType", string.Empty);
                    else
                        param.Add("@FileType", Path.GetExtension(item.FileName));
                    // The sender id goes through ConvertJid before it is stored.
                    param.Add("@SendPersonJid", ConvertJid(item.SndPersonId));
                    param.Add("@SendPersonName", item.SndPerson);
                    // The parsed DateTime is stored rather than the original SndTime value.
                    param.Add("@SendTime", time);
                    nDbParameterCollections.Add(param);
                }
            }
            // Skips the database call when no row qualified. Otherwise one BatchInsert sends every
            // collected parameter set with the same statement.
            if (nDbParameterCollections.Count > 0)
            {
                newDBAccess.BatchInsert(sql, nDbParameterCollections);
            }
        }
    }
}
