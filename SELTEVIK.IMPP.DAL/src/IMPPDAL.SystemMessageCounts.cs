/*
 * Counts system messages per MsgType, optionally limited to a time window and to one type. The
 * where clause is built only from the filters that are present, and each filter value is bound as
 * a parameter rather than placed in the SQL text.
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
       /// <summary>
       /// 按消息类型统计系统消息条数。
       /// </summary>
       /// <param name="startTime"></param>
       /// <param name="endTime"></param>
       /// <param name="msgType"></param>
       /// <returns></returns>
       public List<SystemMessageRecord> SearchSysList(DateTime? startTime, DateTime? endTime, string msgType = "WORK")
       {
           var param = new NDbParameterCollection();
           var builder = new StringBuilder();
           builder.Append("select MsgType,COUNT(MsgType) AS MsgCount from TD_SystemMessageRecord");
           var sqlStr = "";
           // The window applies only when both bounds are given; if either is missing, the time
           // filter is dropped entirely.
           if (startTime.HasValue && endTime.HasValue)
           {
               sqlStr = "MsgTime BETWEEN @StartTime AND @EndTime";
               param.Add("@StartTime", startTime);
               param.Add("@EndTime", endTime);
           }
           // msgType defaults to WORK. Passing null or an empty string counts every type instead.
           if (!string.IsNullOrEmpty(msgType))
           {
               // AND is added only when a time condition comes before it. With both times and
               // WORK, the clause reads where MsgTime BETWEEN @StartTime AND @EndTime AND
               // MsgType=@MsgType; with no filters, no where is added.
               if (!string.IsNullOrEmpty(sqlStr))
               {
                   sqlStr += " AND MsgType=@MsgType";
               }
               else
               {
                   sqlStr += "MsgType=@MsgType";
               }
               param.Add("@MsgType", msgType);
           }
           if (!string.IsNullOrEmpty(sqlStr))
           {
               builder.Append(" where ");
               builder.Append(sqlStr);
           }
           // MsgTime is not grouped, so the ordering uses the value SQLite takes from one row of
           // each group.
           builder.Append(" group by MsgType order by MsgTime desc");
           List<SystemMessageRecord> sysMessageList = Query<SystemMessageRecord>(builder.ToString(), param);
           return sysMessageList;
       }

    }
}
