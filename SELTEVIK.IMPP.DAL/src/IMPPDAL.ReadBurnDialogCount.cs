/*
 * Counts all burn-after-reading messages stored for one conversation partner by DialogPersonId and
 * returns the count as an int.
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
        /// 信息总条数
        /// </summary>
        /// <param name="otherJid"></param>
        /// <returns></returns>
        public int GetMessageRecordCount(string otherJid)
        {
            string strSql = "select count(*) from TD_MsgReadBurn where DialogPersonId=@DialogPersonId";
            var oparameter = new NDbParameterCollection();
            // Added without the @ prefix; the parameter collection is relied on to bind it to
            // @DialogPersonId.
            oparameter.Add("DialogPersonId", otherJid);
            var obj = ExecuteScalar(strSql, oparameter);
            var count = 0;
            try
            {
                // Convert.ToInt32 turns null into 0. A value it cannot convert is logged and also
                // reported as 0, so a failure reads as an empty conversation.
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
