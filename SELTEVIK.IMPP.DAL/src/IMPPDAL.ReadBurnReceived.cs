/*
 * Loads every burn-after-reading row addressed to one user through Query, across all conversations
 * and in no set order.
 */
using Utilities.Lib.Base.NLog;
using System.Collections.Generic;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;
using System.Data.SQLite;
using System.Linq;
using IMPP.Model.ChatRecord;


namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// Returns the burn-after-reading messages that userJid received.
        /// </summary>
        public List<MsgReadBurn> GetUnBurnedList(string userJid)
        {
            // There is no order by clause, so the row order depends on SQLite and cannot be relied
            // on.
            string strSql = "select * from TD_MsgReadBurn where RecvPersonId =@RecvPersonId";
            var oparameter = new NDbParameterCollection();
            // Bound without the @ prefix that the SQL placeholder uses.
            oparameter.Add("RecvPersonId", userJid);
            return Query<MsgReadBurn>(strSql, oparameter);
        }
    }
}
