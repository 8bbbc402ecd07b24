/*
 * Part of the IMPPDAL data-access class: it keeps chat, group and plugin message rows in step with
 * what the client has downloaded or received. Each writer builds parameterized SQL against
 * tblPersonMsg, tblMsgGroupPersonMsg or tblPluginMsg, wraps it in an AsynDBExcutePara tagged with
 * an IMPPDBExcuteType, and passes it to AsynDBExcute. Group-history deletion assembles its filter
 * here and hands the finished statement to a DeleteGroupMsg overload. GetGroupName reads back
 * through Query, and the private GetMsgContent turns stored message text into a display string
 * chosen by message type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Utilities.Lib.Base;
using Utilities.Lib.DBModel.Model;

using IMPP.Model.ChatRecord;
using IMPP.Common;

using com.vision.smack.packet;
using IMPP.Common.Json;
using ChatRecord = IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    public partial class IMPPDAL
    {
        #region 公有方法

        /// <summary>
        /// 语音漫游与文件下载成功后更改状态和消息已下载的消息体
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="msgId"></param>
        /// <param name="bodyText"></param>
        public void UpdateVoiceRoamState(ChatRecord.MsgType msgType, string msgId, string bodyText)
        {
            // Person and group messages live in different tables and mark a roamed message as
            // restored in different ways: person rows set FStatus, while group rows clear
            // SessionTitle. Both rows also get the downloaded body and the VOICE type.
            NDbParameterCollection npc = new NDbParameterCollection();
            npc.Add("@id", msgId);
            npc.Add("@MsgText", bodyText);
            string sql = "";
            switch (msgType)
            {
                case ChatRecord.MsgType.Person:
                    sql = "update tblPersonMsg set FStatus='在线',MsgText=@MsgText,MsgType='VOICE' where Id=@id ";
                    break;
                case ChatRecord.MsgType.Group:
                    sql = "update tblMsgGroupPersonMsg set SessionTitle='',MsgText=@MsgText,MsgType='VOICE' where Id=@id ";
                    break;
                // Any other MsgType throws before anything is queued, so no partial update
                // happens.
                default:
                    throw new NotImplementedException(msgType.ToString());
            }
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, npc));
        }


        /// <summary>
        /// 文件漫游下线与文件成功后更改离线状态为在线和消息已下载的路径
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="msgId"></param>
        public void UpdateFileRoamState(ChatRecord.MsgType msgType, string msgId)
        {
            // Same table choice as the voice case, but only the status marker changes; MsgText is
            // left as stored.
            NDbParameterCollection npc = new NDbParameterCollection();
            npc.Add("@id", msgId);
            string sql = "";
            switch (msgType)
            {
                case ChatRecord.MsgType.Person:
                    sql = "update tblPersonMsg set FStatus='在线' where Id=@id ";
                    break;
                case ChatRecord.MsgType.Group:
                    sql = "update tblMsgGroupPersonMsg set SessionTitle='' where Id=@id ";
                    break;
                default:
                    throw new NotImplementedException(msgType.ToString());
            }
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, npc));
        }

        /// <summary>
        /// 删除群聊历史记录
        /// </summary>
        /// <param name="groupJID"></param>
        /// <param name="captionText"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public void DeleteGroupMsg(string groupJID, string captionText, DateTime? startTime, DateTime? endTime, ChatRecord.GroupType groupType)
        {
            NDbParameterCollection npc = new NDbParameterCollection();
            StringBuilder sql = new StringBuilder();
            // The group type is written into the SQL as its enum name, while every other filter
            // value below is bound as a parameter.
            sql.Append(string.Format("delete from tblMsgGroupPersonMsg where GroupType='{0}'", groupType.ToString()));

            string sqlWhere = string.Empty;
            if (groupJID.IndexOf("@") > 0)
            {
                sqlWhere += " AND (MsgGroupId = @MsgGroupId OR MsgGroupId = @oldMsgGroupId)";

                npc.Add("@MsgGroupId", groupJID);
                npc.Add("@oldMsgGroupId", groupJID.Substring(0, groupJID.IndexOf("@")));
            }
            else
            {
                sqlWhere += " AND MsgGroupId = @MsgGroupId";

                npc.Add("@MsgGroupId", groupJID);
            }


            // A null or empty caption adds no text filter, so every message of the group within
            // the other filters is deleted.
            if (captionText != null
                && captionText.Length > 0)
            {
                sqlWhere += " AND MsgText LIKE @MsgText";
                // LIKE treats '_' and '%' as wildcards, so they are prefixed with a backslash and
                // an ESCAPE clause is added to make them match literally. For example, "50%"
                // becomes the pattern "%50\%%".
                if (captionText.Contains("_") || captionText.Contains("%"))
                {
                    captionText = captionText.Replace("_", "\\_").Replace("%", "\\%");
                    npc.Add("@MsgText", string.Format("%{0}%", captionText));
                    sqlWhere += " escape @escape";
                    npc.Add("@escape", "\\");
                }
                else
                {
                    npc.Add("@MsgText", string.Format("%{0}%", captionText));
                }
            }

            // The time range is applied only when both bounds are given; a single bound is
            // ignored. BETWEEN includes both end times.
            if (startTime != null && endTime != null)
            {
                sqlWhere += " AND MsgTime BETWEEN @StartTime AND @EndTime";

                npc.Add("@StartTime", startTime);
                npc.Add("@EndTime", endTime);
            }

            sql.Append(sqlWhere);
            DeleteGroupMsg(sql.ToString(), npc);
        }

        /// <summary>
        /// 获取群名称
        /// </summary>
        /// <param name="msgGroupId"></param>
        /// <returns></returns>
        public string GetGroupName(string msgGroupId, string groupType, int limitNum)
        {
            // Discussion groups take their name from SessionPersonName and all other group types
            // from MsgGroupName. The choice depends on matching the enum name as a string.
            string fieldName;
            if (groupType == GroupType.DISCUSS.ToString())
            {
                fieldName = @" SessionPersonName  ";
            }
            else
            {
                fieldName = @" MsgGroupName  ";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" select " + fieldName + "  from tblMsgGroupPersonMsg ");
            sb.Append(" where MsgGroupId = @MsgGroupId AND GroupType = @GroupType ");
            sb.Append(" GROUP BY " + fieldName + "  ORDER BY MsgTime DESC ");
            // LIMIT 1 caps the result at one row, so the loop yields at most one name and its
            // comma-joining branch is not reached.
            sb.Append(" LIMIT 1");
            NDbParameterCollection nd = new NDbParameterCollection();
            nd.Add("@MsgGroupId", msgGroupId);
            nd.Add("@GroupType", groupType);
            List<tblMsgGroupPersonMsg> groupname = IMPPDAL.Instance.Query<tblMsgGroupPersonMsg>(sb.ToString(), nd);
            string groupnames = string.Empty;
            foreach (var item in groupname)
            {
                if (string.IsNullOrEmpty(groupnames))
                {
                    groupnames = groupType == GroupType.DISCUSS.ToString() ? item.SessionPersonName : item.MsgGroupName;
                }
                else
                {
                    groupnames += "," + (groupType == "DISCUSS" ? item.SessionPersonName : item.MsgGroupName);
                }
            }
            // Only discussion names are shortened to limitNum through UtilsText.CutDistucssName.
            // An empty string is returned when no row matches.
            if (groupType == GroupType.DISCUSS.ToString())
            {
                groupnames = UtilsText.CutDistucssName(groupnames, limitNum);
            }
            return groupnames;
        }


        #endregion


        #region 超级消息按钮状态
        /// <summary>
        /// Replaces the stored body so that button state held in the message text persists. Only
        /// person messages are touched.
        /// </summary>
        public void UpdateSuperMsgBtnStatus(string msgId, string msgBody)
        {
            NDbParameterCollection npc = new NDbParameterCollection();
            npc.Add("@id", msgId);
            npc.Add("@msgtext", msgBody);
            string sql = "update tblPersonMsg set MsgText=@msgtext where Id=@id ";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, npc));
        }

        #endregion


        #region 插件消息

        /// <summary>
        /// 插入一条插件消息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pluginId"></param>
        /// <param name="recvPersonId"></param>
        /// <param name="body"></param>
        /// <param name="msgXml"></param>
        /// <param name="stamp"></param>
        /// <param name="readStatus"></param>
        public void InsertPluginMsg(string id, string pluginId, string recvPersonId, string body
            , string msgXml, string stamp, string readStatus)
        {
            // Any exception raised while building or queuing the insert is caught and discarded,
            // so the caller gets no signal of failure.
            try
            {
                string sql = "insert into tblPluginMsg(Id,PluginId,RecvPersonId,MessageBody,MessageXml" +
                             ",MsgVersion,MsgReadStatus)values(@Id,@PluginId,@RecvPersonId,@MessageBody,@MessageXml" +
                             ",@MsgVersion,@MsgReadStatus)";
                NDbParameterCollection npc = new NDbParameterCollection();
                npc.Add("@Id", id);
                npc.Add("@PluginId", pluginId);
                npc.Add("@RecvPersonId", recvPersonId);
                npc.Add("@MessageBody", body);
                npc.Add("@MessageXml", msgXml);
                // The stamp argument is stored in the MsgVersion column.
                npc.Add("@MsgVersion", stamp);
                npc.Add("@MsgReadStatus", readStatus);

                AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, npc));


            }
            catch (Exception)
            {
            }
        }

        #endregion



        #region 消息内容获取
        /// <summary>
        /// 获取消息内容
        /// </summary>
        /// <returns></returns>
        private string GetMsgContent(string msgText, string msgType)
        {
            try
            {
                string result = string.Empty;
                if (msgType == "OFFLINE_FILE")//离线文件
                {
                    // Offline-file text with more than three semicolon-separated fields yields its
                    // third field. For example, "a;b;report.doc;d" gives "report.doc"; shorter
                    // text falls back to getMessageContent.
                    if (msgText.Contains(';') && msgText.Split(';').Length > 3)
                    {
                        result = msgText.Split(';')[2];
                    }
                    else
                    {
                        result = getMessageContent(msgText);
                    }

                }
                else if (msgType == "FILE_SEND_OK")//图片文件预览
                {
                    // A sent image or file is shown by the file-name part of its stored path, so
                    // "C:\tmp\pic.png" gives "pic.png".
                    result = Path.GetFileName(msgText);
                }
                else if (msgType == "SUPERMESSAGE")//超级消息按钮
                {
                    // Super-message text is JSON; the display string is the value of its title.
                    result = Json.WebScriptDeserializeObject<SuperMessageEntity>(msgText).title.value;
                }
                else
                {
                    result = getMessageContent(msgText);
                }

                return result;
            }
            catch (Exception e)
            {
                // A failure in any branch, such as null text or JSON without a title, is logged,
                // and the raw msgText is returned unchanged.
                Utilities.Lib.Base.NLog.Loger.Error("GetMsgContent", e);
                return msgText;
            }

        }

        #endregion
    }

    /// <summary>
    /// Tags the kind of statement an AsynDBExcutePara carries for AsynDBExcute.
    /// </summary>
    public enum IMPPDBExcuteType
    {
        Insert,
        Update,
        Delete
    }

}
