/*
 * Removes the sent-file record with the given SendMsgGuid by queueing a delete through
 * AsynDBExcute. The chat entry that AddSendFileMessage_tblPerson wrote to tblPersonMsg stays in
 * place.
 */
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        ///删除发送文件记录。
        /// </summary>
        /// <param name="sendMsgGuid">发送消息Guid。</param>
        public void DeleteSendMessage(string sendMsgGuid)
        {
            #region Sql语句
            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("@SendMsgGuid", sendMsgGuid);

            // Every row with that SendMsgGuid is removed.
            string sqlString = @"delete from TD_SendFileRecord where SendMsgGuid=@SendMsgGuid";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Delete, sqlString, p);
            AsynDBExcute(para);
            #endregion
        }
    }
}
