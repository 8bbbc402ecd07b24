/*
 * Finds the newest burn-after-reading message received by one user. It returns that message's time
 * as a short time string, or an empty string when no row exists or the value cannot be converted.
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
        /// 最后一条信息时间
        /// </summary>
        /// <param name="myJid"></param>
        /// <returns></returns>
        public string GetLastMessageTime(string myJid)
        {
            // Descending ActionTime with limit 1 returns only the latest row's time.
            string strSql = "select ActionTime from TD_MsgReadBurn where RecvPersonId =@RecvPersonId ORDER BY ActionTime DESC limit 1";
            var oparameter = new NDbParameterCollection();
            oparameter.Add("RecvPersonId", myJid);
            var obj = ExecuteScalar(strSql, oparameter);
            var time = string.Empty;
            try
            {
                if (obj == null)
                {
                    return time;
                }
                DateTime temptime = Convert.ToDateTime(obj);
                // ToShortTimeString keeps only the clock time in the current culture's format, so
                // a message from an earlier day shows no date.
                time = temptime.ToShortTimeString();
            }
            catch (Exception ex)
            {
                // For example, a DBNull or an unparsable text makes Convert.ToDateTime throw. The
                // error is logged and the same empty string as for no message is returned.
                Loger.Error(ex);
                time = string.Empty;
            }
            return time;
        }
    }
}
