/*
 * Lists burn-after-reading conversations, one row per DialogPersonId, sorted newest first.
 */
using System.Collections.Generic;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 获取阅后即焚信息列表
        /// </summary>
        /// <returns></returns>
        public List<MsgReadBurn> GetReadBurnList()
        {
            // With select * and group by, SQLite takes the columns from one row of each group,
            // which need not be that conversation's newest message.
            string strSql = "select * from TD_MsgReadBurn group by DialogPersonId order by ActionTime desc";
            return Query<MsgReadBurn>(strSql);
        }
    }
}
