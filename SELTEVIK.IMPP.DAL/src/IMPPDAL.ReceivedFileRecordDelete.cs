/*
 * Removes the received-file record with the given ReceiveMsgGuid by queueing a delete through
 * AsynDBExcute. It undoes AddReceiveFileMessage.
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
        ///根据发送消息Guid删除接收文件记录。
        /// </summary>
        /// <param name="receiveMsgGuid">发送消息Guid。</param>
        public void DeleteReceiveMessage(string receiveMsgGuid)
        {
            #region Sql语句
            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("@ReceiveMsgGuid", receiveMsgGuid);

            // Every row carrying that ReceiveMsgGuid is removed, not only the first.
            string sqlString = @"delete from TD_ReceiveFileRecord where ReceiveMsgGuid=@ReceiveMsgGuid";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Delete, sqlString, p);
            AsynDBExcute(para);
            #endregion
        }
    }
}
