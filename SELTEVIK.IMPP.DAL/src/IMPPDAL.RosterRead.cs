/*
 * Rebuilds the friend list for offline use from the TD_Roster rows of one domain, which
 * UpdateLocalRoster stores. Each row becomes a MyRoster with exactly one group, taken from
 * GroupName.
 */
using System.Collections.Generic;
using System.Data;
using com.vision.smack;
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
        /// 离线模式，获得本地好友列表。
        /// </summary>
        /// <param name="jidDomain"></param>
        /// <returns></returns>
        public List<MyRoster> GetLocalRoster(string jidDomain)
        {
            string qSql = @"select JId, Nick, Ask, Subscription, Show, Status, GroupName from TD_Roster where Domain=@Domain";
            NDbParameterCollection qCol = new NDbParameterCollection();
            qCol.Add("@Domain", jidDomain);

            DataTable dt = _dbAccess.QueryData(qSql, qCol);
            // No table or no rows returns null rather than an empty list, so callers have to check
            // for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            var list = new List<MyRoster>();
            foreach (DataRow row in dt.Rows)
            {
                // DataRow values that are DB NULL become empty strings through ToString. An empty
                // GroupName still yields a one-item group list holding an empty string.
                var roster = new MyRoster(new Jid(row["JId"].ToString()), row["Nick"].ToString(), row["Ask"].ToString(),
                    row["Subscription"].ToString(), row["Show"].ToString(),row["Status"].ToString(), 
                    new List<string>()
			        {
                        row["GroupName"].ToString()
			        });
                list.Add(roster);
            }
            return list;
        }
    }
}
