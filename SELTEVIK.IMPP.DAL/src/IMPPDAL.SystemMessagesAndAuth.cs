/*
 * Saves system messages and work-group request records, and pages through those requests by
 * joining the two tables on MsgGuid = SessionID. Both save methods fill in a new Guid when none is
 * set. Each builds its column list and value list from identical conditions and queues the
 * statement through AsynDBExcute. AddWorkGroupAuth first checks whether its SessionID is already
 * stored and passes existing requests to UpdateSysMsg instead of inserting them.
 */
using System;
using System.Collections.Generic;
using Utilities.Lib.DBModel.Model;
using System.Text;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 保存系统消息
        /// </summary>
        /// <param name="fDateTime"></param>
        /// <param name="message"></param>
        public void AddSyetemMessageTime(DateTime fDateTime, SystemMessageRecord message)
        {
            // The generated Guid is written back onto the caller's message, so the caller can see
            // which key was stored.
            if (string.IsNullOrEmpty(message.MsgGuid))
            {
                message.MsgGuid = Guid.NewGuid().ToString();
            }
            // For senders whose Jid starts with tmp, a trailing 工作组 is replaced by 讨论组. Because
            // the text ends with it, LastIndexOf finds exactly that suffix, and everything before
            // it is kept. MsgText must not be null on this path.
            if (!string.IsNullOrEmpty(message.SendPersonJid) && message.SendPersonJid.StartsWith("tmp") 
                && message.MsgText.EndsWith("工作组"))
            {
                int lastIndex = message.MsgText.LastIndexOf("工作组");
                message.MsgText = message.MsgText.Substring(0, lastIndex) + "讨论组";
            }
            var insertsql = new StringBuilder();
            // If MsgGuid is a key, insert or replace lets a repeated MsgGuid overwrite the earlier
            // row instead of failing.
            insertsql.Append("insert or replace into TD_SystemMessageRecord (MsgGuid,MsgType,MsgText,MsgTime");

            var cols = new NDbParameterCollection();
            cols.Add("@MsgGuid", message.MsgGuid);
            cols.Add("@MsgType", message.MsgType);
            cols.Add("@MsgText", message.MsgText);
            cols.Add("@MsgTime", fDateTime);
            // Optional columns are appended here and their placeholders below under the same tests
            // and in the same order. Changing one list without the other would make the column and
            // value counts differ.
            if (!string.IsNullOrEmpty(message.SendPersonJid))
            {
                insertsql.Append(",SendPersonJid");
                cols.Add("@SendPersonJid", message.SendPersonJid);
            }
            
            if (!string.IsNullOrEmpty(message.SendPersonName))
            {
                insertsql.Append(",SendPersonName");
                cols.Add("@SendPersonName", message.SendPersonName);
            }
            insertsql.Append(") values ");
            insertsql.Append("(@MsgGuid,@MsgType,@MsgText,@MsgTime");
            // This is the same test as for the column list, so the placeholder lines up with
            // SendPersonJid.
            if (!string.IsNullOrEmpty(message.SendPersonJid))
            {
                insertsql.Append(",@SendPersonJid");
            }

            if (!string.IsNullOrEmpty(message.SendPersonName))
            {
                insertsql.Append(",@SendPersonName");
            }

            insertsql.Append(")");

            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Insert, insertsql.ToString(), cols);
            AsynDBExcute(para);
        }

        /// <summary>
        /// 保存工作组创建或加入请求的信息
        /// </summary>
        /// <param name="fDateTime"></param>
        /// <param name="message"></param>
        public void AddWorkGroupAuth(DateTime fDateTime, WorkGroupAuth message)
        {
            // As in AddSyetemMessageTime, a blank SessionID gets a new Guid that is written back
            // onto the message.
            if (string.IsNullOrEmpty(message.SessionID))
            {
                message.SessionID = Guid.NewGuid().ToString();
            }
            var selectstr = "select * from TD_WorkGroupAuth where SessionID = @SessionID";
            var selectParam = new NDbParameterCollection();
            selectParam.Add("@SessionID", message.SessionID);
            // A SessionID this query finds is updated through UpdateSysMsg and nothing is
            // inserted.
            var list = Query<WorkGroupAuth>(selectstr, selectParam);
            if (list != null && list.Count > 0)
            {
                UpdateSysMsg(message);
                return;
            }
            var insertsql = new StringBuilder();
            
            insertsql.Append("insert or replace into TD_WorkGroupAuth");
            insertsql.Append("(");
            insertsql.Append("SessionID,SessionStatus");
            if (!string.IsNullOrEmpty(message.ApplyInfo))
            {
                insertsql.Append(",ApplyInfo");
            }
            if (!string.IsNullOrEmpty(message.SessionType))
            {
                insertsql.Append(",SessionType");
            }
            if (!string.IsNullOrEmpty(message.GroupJID))
            {
                insertsql.Append(",GroupJID");
            }
            if (!string.IsNullOrEmpty(message.GroupName))
            {
                insertsql.Append(",GroupName");
            }
            // SendPersonSex is included on every insert, whatever its value.
            insertsql.Append(",SendPersonSex");
            // ApplyDateTime is left out when its ToString text equals this literal, which is how
            // the default DateTime prints under a year/month/day culture. Because the test
            // compares text, the outcome depends on the current culture.
            if (message.ApplyDateTime.ToString() != "0001/1/1 0:00:00")
            {
                insertsql.Append(",ApplyDateTime");
            }
            if (!string.IsNullOrEmpty(message.ChildGroupJid))
            {
                insertsql.Append(",ChildGroupJid");
            }
            insertsql.Append(")");
            insertsql.Append("values");
            insertsql.Append("(");
            insertsql.Append("@SessionID,@SessionStatus");
            // The value list mirrors the column list condition for condition, and each optional
            // placeholder is added together with its parameter.
            var cols = new NDbParameterCollection();
            cols.Add("@SessionID", message.SessionID);
            cols.Add("@SessionStatus", message.SessionStatus);
            if (!string.IsNullOrEmpty(message.ApplyInfo))
            {
                insertsql.Append(",@ApplyInfo");
                cols.Add("@ApplyInfo", message.ApplyInfo);
            }
            if (!string.IsNullOrEmpty(message.SessionType))
            {
                insertsql.Append(",@SessionType");
                cols.Add("@SessionType", message.SessionType);
            }
            if (!string.IsNullOrEmpty(message.GroupJID))
            {
                insertsql.Append(",@GroupJID");
                cols.Add("@GroupJID", message.GroupJID);
            }
            if (!string.IsNullOrEmpty(message.GroupName))
            {
                insertsql.Append(",@GroupName");
                cols.Add("@GroupName", message.GroupName);
            }
            insertsql.Append(",@SendPersonSex");
            cols.Add("@SendPersonSex", message.SendPersonSex);
            // This repeats the culture-dependent text test from the column list, so both lists
            // agree within one call.
            if (message.ApplyDateTime.ToString() != "0001/1/1 0:00:00")
            {
                insertsql.Append(",@ApplyDateTime");
                cols.Add("@ApplyDateTime", message.ApplyDateTime);
            }
            if (!string.IsNullOrEmpty(message.ChildGroupJid))
            {
                insertsql.Append(",@ChildGroupJid");
                cols.Add("@ChildGroupJid", message.ChildGroupJid);
            }
            insertsql.Append(")");

            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Insert, insertsql.ToString(), cols);
            AsynDBExcute(para);
        }


        /// <summary>
        /// 分页查询工作组请求的系统消息
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="pageLimit"></param>
        /// <param name="pageIndex"></param>
        /// <param name="list">需排除的SessionID列表。</param>
        /// <returns></returns>
        public List<WorkGroupAuth> SearchSysMsg(string msgType, int pageLimit, int pageIndex, List<string> list = null)
        {
            var param = new NDbParameterCollection();
            // Only requests whose SessionStatus is neither AskforSend nor InviteSend are returned,
            // each joined to its system message by MsgGuid = SessionID.
            var builder = new StringBuilder(string.Format("select * from TD_SystemMessageRecord tds join TD_WorkGroupAuth tdw on tds.MsgGuid=tdw.SessionID" +
                                                          " where SessionStatus !='AskforSend' and SessionStatus!='InviteSend'", msgType));
            if (list != null && list.Count > 0)
            {
                builder.Append("and tdw.SessionID not in (");
                // Each excluded id gets its own numbered parameter. With three ids, the clause
                // becomes not in (@SessionID0,@SessionID1,@SessionID2), with no comma after the
                // last.
                for (int i = 0; i < list.Count; i++)
                {
                    if (i + 1 != list.Count)
                    {
                        builder.Append(string.Format("@SessionID{0},", i));
                    }
                    else
                    {
                        builder.Append(string.Format("@SessionID{0}", i));
                    }
                    param.Add("@SessionID" + i, list[i]);
                }
                builder.Append(")");
                // For five or more exclusions, the page index drops by one for every five ids and
                // never goes below 0. With 12 ids, pageIndex 4 becomes 4 - 2 = 2.
                if (list.Count >= 5)
                {
                    var pageStep = list.Count / 5;
                    pageIndex = pageIndex - pageStep >= 0 ? pageIndex - pageStep : 0;
                }
            }
            // Any non-null list, even an empty one, reduces the offset by its length. With
            // pageLimit 10, an adjusted pageIndex of 2 and 12 ids, OFFSET is 20 - 12 = 8. With
            // pageIndex 0 and 3 ids it is -3, which SQLite treats as 0.
            if (list != null)
            {
                builder.Append(string.Format(" ORDER BY MsgTime DESC LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex - list.Count));
            }
            else
            {
                // Without a list, the offset is simply pageLimit times pageIndex.
                builder.Append(string.Format(" ORDER BY MsgTime DESC LIMIT {0} OFFSET {1}", pageLimit, pageLimit * pageIndex));
            }
            List<WorkGroupAuth> sysMessageList = Query<WorkGroupAuth>(builder.ToString(), param);
            return sysMessageList;
        }

    }
}
