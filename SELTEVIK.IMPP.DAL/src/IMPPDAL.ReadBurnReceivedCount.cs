/*
 * Counts the burn-after-reading messages one user received within one conversation, filtering on
 * both RecvPersonId and DialogPersonId. It returns 0 when nothing matches or the result cannot be
 * converted.
 */
using Utilities.Lib.Base.NLog;
using System;
using System.Data.SQLite;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;


namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 未阅后即焚的消息条数
        /// </summary>
        /// <param name="myJid"></param>
        /// <param name="otherJid"></param>
        /// <returns></returns>
        public int GetUnBurnedMessageRecordCount(string myJid, string otherJid)
        {
            // Both conditions must match, so messages this user sent to the partner are excluded.
            // GetMessageRecordCount counts the whole conversation instead.
            string strSql = "select count(*) from TD_MsgReadBurn where RecvPersonId =@RecvPersonId and DialogPersonId=@DialogPersonId";
            var oparameter = new NDbParameterCollection();
            oparameter.Add("RecvPersonId", myJid);
            oparameter.Add("DialogPersonId", otherJid);
            var obj = ExecuteScalar(strSql, oparameter);
            var count = 0;
            try
            {
                // Null converts to 0. Any value Convert.ToInt32 rejects is logged and likewise
                // gives 0.
                count = Convert.ToInt32(obj);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                count = 0;
            }
            return count;
        }
    }
}
