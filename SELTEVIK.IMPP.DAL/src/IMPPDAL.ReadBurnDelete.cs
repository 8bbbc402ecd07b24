/*
 * Removes one burn-after-reading message by Id by queueing a Delete-typed statement through
 * AsynDBExcute.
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
        /// 删除阅后即焚记录
        /// </summary>
        /// <param name="msgId"></param>
        public void DelMsgReadBurn(string msgId)
        {
            #region Sql语句
            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("@Id", msgId);
            // An Id that is not stored matches no rows, and the statement still succeeds.
            string strSql = @"delete from TD_MsgReadBurn where Id=@Id";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Delete, strSql, p);
            AsynDBExcute(para);
            #endregion
        }
    }
}
