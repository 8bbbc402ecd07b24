using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using IMPP.Common;
using IMPP.Model.ChatRecord;
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 获取消息内容：去掉字体标记 #font#...#/font#，取其前的文本
        /// </summary>
        /// <param name="p_message"></param>
        /// <returns></returns>
        private static String getMessageContent(String p_message)
        {
            Regex r = new Regex(@"#font#([^#]*)#/font#");
            String[] strArray = r.Split(p_message);
            if (strArray.Length == 0)
            {
                return string.Empty;
            }
            return strArray[0];
        }

        /// <summary>
        /// 按条件删除群聊消息
        /// </summary>
        private void DeleteGroupMsg(string sql, NDbParameterCollection npc)
        {
            _dbAccess.Delete(sql, null, npc);
        }

        #region 点对点记录查询(分页)

        /// <summary>
        /// 点对点记录查询(分页)：每个交谈对象一行，MsgCount 为其符合条件的消息数
        /// </summary>
        /// <param name="linkManName">交谈对象名称关键字</param>
        /// <param name="captionText">查询文本内容关键字</param>
        /// <param name="startTime">查询时间范围</param>
        /// <param name="endTime">查询时间范围</param>
        /// <param name="pageLimit">每页条数</param>
        /// <param name="pageIndex">页码(从0开始)</param>
        /// <returns></returns>
        public List<tblPersonMsg> SearchP2PListByPage(string linkManName, string captionText, DateTime? startTime, DateTime? endTime, int pageLimit, int pageIndex)
        {
            NDbParameterCollection paras = new NDbParameterCollection();

            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("select ObjPersonId,ObjPerson,SndPersonId,RecvPersonId,RecvPersonSex,COUNT(ObjPersonId) AS MsgCount from tblPersonMsg where ObjPersonId!=''");

            String condition = String.Empty;
            if (linkManName != null && linkManName.Length > 0)
            {
                condition += " AND ObjPerson LIKE @ObjPerson escape '/'";
                paras.Add("@ObjPerson", String.Format("%{0}%", UtilsText.SqliteEscape(linkManName)));
            }

            if (captionText != null && captionText.Length > 0)
            {
                condition += " AND MsgContent LIKE @MsgContent escape '/'";
                paras.Add("@MsgContent", String.Format("%{0}%", UtilsText.SqliteEscape(captionText)));
            }

            if (startTime.HasValue && endTime.HasValue)
            {
                condition += " AND ActionTime BETWEEN @StartTime AND @EndTime";
                paras.Add("@StartTime", startTime);
                paras.Add("@EndTime", endTime);
            }

            sbQuery.Append(condition);
            sbQuery.Append(" group by ObjPersonId order by ActionTime desc LIMIT @PageLimit OFFSET @Offset");
            paras.Add("@PageLimit", pageLimit);
            paras.Add("@Offset", pageLimit * pageIndex);

            return Query<tblPersonMsg>(sbQuery.ToString(), paras);
        }

        /// <summary>
        /// 与一个交谈对象的消息记录查询(分页)，条件同 SearchP2PListByPage
        /// </summary>
        public List<tblPersonMsg> SearchP2PMsg(string objPersonJid, string captionText, DateTime? startTime, DateTime? endTime, int pageLimit, int pageIndex)
        {
            NDbParameterCollection paras = new NDbParameterCollection();
            string sql = "select * from tblPersonMsg where ObjPersonId=@ObjPersonId" + P2PMsgCondition(paras, objPersonJid, captionText, startTime, endTime)
                + " order by ActionTime desc LIMIT @PageLimit OFFSET @Offset";
            paras.Add("@PageLimit", pageLimit);
            paras.Add("@Offset", pageLimit * pageIndex);
            return Query<tblPersonMsg>(sql, paras);
        }

        /// <summary>
        /// 删除与一个交谈对象符合条件的消息记录
        /// </summary>
        public void DeleteP2PMsg(string objPersonJid, string captionText, DateTime? startTime, DateTime? endTime)
        {
            NDbParameterCollection paras = new NDbParameterCollection();
            string sql = "delete from tblPersonMsg where ObjPersonId=@ObjPersonId" + P2PMsgCondition(paras, objPersonJid, captionText, startTime, endTime);
            _dbAccess.Delete(sql, null, paras);
        }

        private static string P2PMsgCondition(NDbParameterCollection paras, string objPersonJid, string captionText, DateTime? startTime, DateTime? endTime)
        {
            paras.Add("@ObjPersonId", objPersonJid);
            String condition = String.Empty;
            if (captionText != null && captionText.Length > 0)
            {
                condition += " AND MsgContent LIKE @MsgContent escape '/'";
                paras.Add("@MsgContent", String.Format("%{0}%", UtilsText.SqliteEscape(captionText)));
            }
            if (startTime.HasValue && endTime.HasValue)
            {
                condition += " AND ActionTime BETWEEN @StartTime AND @EndTime";
                paras.Add("@StartTime", startTime);
                paras.Add("@EndTime", endTime);
            }
            return condition;
        }

        #endregion

        #region 消息已读状态

        /// <summary>
        /// 对方已读：把当前用户发给该交谈对象的未读消息标为已读(MsgReadStatus 记阅读的客户端类型)
        /// </summary>
        /// <param name="otherJid">交谈对象Jid（bare，接收者）</param>
        /// <param name="clientType">阅读的客户端类型</param>
        /// <param name="stamp">消息戳；为空时标记全部未读消息</param>
        public void UpdateP2PUnreadMsgStatus(string otherJid, string clientType, string stamp)
        {
            UpdateUnreadMsgStatus("update tblPersonMsg set MsgReadStatus=@MsgReadStatus where RecvPersonId=@ObjId", otherJid, clientType, stamp);
        }

        /// <summary>
        /// 群内已读：把该群的未读消息标为已读(MsgReadStatus 记阅读的客户端类型)
        /// </summary>
        /// <param name="groupJid">群Jid（bare）</param>
        /// <param name="clientType">阅读的客户端类型</param>
        /// <param name="stamp">消息戳；为空时标记全部未读消息</param>
        public void UpdateGroupUnreadMsgStatus(string groupJid, string clientType, string stamp)
        {
            UpdateUnreadMsgStatus("update tblMsgGroupPersonMsg set MsgReadStatus=@MsgReadStatus where MsgGroupId=@ObjId", groupJid, clientType, stamp);
        }

        private void UpdateUnreadMsgStatus(string updateSql, string objId, string clientType, string stamp)
        {
            NDbParameterCollection parms = new NDbParameterCollection();
            StringBuilder builder = new StringBuilder(updateSql);
            builder.Append(" and (MsgReadStatus is null or MsgReadStatus='')");
            parms.Add("@MsgReadStatus", clientType);
            parms.Add("@ObjId", objId);
            if (!string.IsNullOrEmpty(stamp))
            {
                builder.Append(" and MsgVersion=@MsgVersion");
                parms.Add("@MsgVersion", stamp);
            }
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, builder.ToString(), parms));
        }

        /// <summary>
        /// 发送回执：记下服务器给已发消息的消息戳
        /// </summary>
        /// <param name="msgId">消息id</param>
        /// <param name="stamp">消息戳</param>
        /// <param name="isFteach">true 为点对点消息，false 为群消息</param>
        public void UpdateSendMsgStamp(string msgId, string stamp, bool isFteach)
        {
            string sql = isFteach
                ? "update tblPersonMsg set MsgVersion=@MsgVersion where Id=@Id"
                : "update tblMsgGroupPersonMsg set MsgVersion=@MsgVersion where Id=@Id";
            NDbParameterCollection parms = new NDbParameterCollection();
            parms.Add("@MsgVersion", stamp);
            parms.Add("@Id", msgId);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, parms));
        }

        #endregion

        #region 插件更新消息

        /// <summary>
        /// 保存一条插件更新消息
        /// </summary>
        public void SavePluginUpdateMsg(string id, string pluginId, string pluginName, string actionTime, string pluginType, string isShowRedPoint, string isShowBluePoint)
        {
            string sql = "insert or replace into tblPluginUpdate(Id,PluginId,PluginName,ActionTime,PluginType,IsShowRedPoint,IsShowBluePoint)" +
                         "values(@Id,@PluginId,@PluginName,@ActionTime,@PluginType,@IsShowRedPoint,@IsShowBluePoint)";
            NDbParameterCollection npc = new NDbParameterCollection();
            npc.Add("@Id", id);
            npc.Add("@PluginId", pluginId);
            npc.Add("@PluginName", pluginName);
            npc.Add("@ActionTime", actionTime);
            npc.Add("@PluginType", pluginType);
            npc.Add("@IsShowRedPoint", isShowRedPoint);
            npc.Add("@IsShowBluePoint", isShowBluePoint);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, sql, npc));
        }

        /// <summary>
        /// 获取未阅读(显示小红点)的插件更新消息
        /// </summary>
        public List<tblPluginUpdate> SearchPluginUpdateMsgList()
        {
            return Query<tblPluginUpdate>("select * from tblPluginUpdate where IsShowRedPoint='true' order by ActionTime desc");
        }

        /// <summary>
        /// 插件更新消息已阅读：不再显示小红点
        /// </summary>
        public void UpdatePluginUpdateMsgStatus(string pluginId)
        {
            string sql = "update tblPluginUpdate set IsShowRedPoint='false' where PluginId=@PluginId";
            NDbParameterCollection npc = new NDbParameterCollection();
            npc.Add("@PluginId", pluginId);
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Update, sql, npc));
        }

        #endregion
    }
}
