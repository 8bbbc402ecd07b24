/*
 * Returns one page of system messages of a given type, newest first, optionally limited to a time
 * window. Type and times are bound as parameters, while page size and offset are formatted into
 * the SQL as integers.
 */
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;
using IMPP.Model.ChatRecord;


namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        public List<SystemMessageRecord> SearchSysMsg(string msgType, DateTime? startTime, DateTime? endTime, int pageLimit, int pageIndex)
        {
            var param = new NDbParameterCollection();
            var builder = new StringBuilder("select * from TD_SystemMessageRecord where MsgType=@MsgType");
            param.Add("@MsgType", msgType);
            var strSql = "";
            // Both bounds must be given for the time filter to apply.
            if (startTime.HasValue && endTime.HasValue)
            {
                strSql = " AND MsgTime BETWEEN @StartTime AND @EndTime";
                param.Add("@StartTime", startTime);
                param.Add("@EndTime", endTime);
            }
            if (!string.IsNullOrEmpty(strSql))
            {
                builder.Append(strSql);
            }
            // The offset is pageLimit times a zero-based pageIndex. With pageLimit 20, pageIndex 0
            // returns rows 1 to 20, and pageIndex 2 skips 40 rows.
            builder.Append(string.Format(" ORDER BY MsgTime DESC LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));

            List<SystemMessageRecord> sysMessageList = Query<SystemMessageRecord>(builder.ToString(), param);
            return sysMessageList;
        }

    }
}
