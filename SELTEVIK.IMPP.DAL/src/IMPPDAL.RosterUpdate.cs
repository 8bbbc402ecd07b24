/*
 * Replaces the whole stored roster with the given list. It deletes every TD_Roster row and then
 * batch-inserts one row per contact, tagged with jidDomain. Both steps run directly on _dbAccess
 * in that order, and GetLocalRoster reads back only the rows of the matching domain.
 */
using System.Collections.Generic;
using com.vision.smack;
using Utilities.Lib.DBModel.Model;
using Utilities.Lib.DBBase.Interface;


namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 离线模式，更新本地好友列表。
        /// </summary>
        /// <param name="jidDomain">域名。</param>
        /// <param name="lst">用户列表。</param>
        public void UpdateLocalRoster(List<MyRoster> lst, string jidDomain)
        {
            // A null or empty list leaves the stored roster untouched rather than clearing it.
            if (lst == null || lst.Count == 0)
            {
                return;
            }
            // The delete has no Domain filter, so rows stored under any other domain are removed
            // as well.
            string delSql = @"delete from TD_Roster";
            _dbAccess.Delete(delSql, null, null);
                
            string insertSql = @"insert into TD_Roster(JId, Domain, Nick, Ask, Subscription, Show, Status, GroupName) values (@JId, @Domain, @Nick, @Ask, @Subscription, @Show, @Status, @GroupName)";
            var cols = new List<NDbParameterCollection>();
            foreach (MyRoster roster in lst)
            {
                NDbParameterCollection col = new NDbParameterCollection();
                col.Add("JId", roster.Jid.ToString());
                col.Add("Domain", jidDomain);
                col.Add("Nick", roster.Nick);
                col.Add("Ask", roster.Ask);
                col.Add("Subscription", roster.Subscription);
                col.Add("Show", roster.Show);
                col.Add("Status", roster.Status);
                // Only the first group is kept. A contact with no groups is stored with an empty
                // GroupName, which GetLocalRoster reads back as a single empty group name.
                col.Add("GroupName", roster.Groups != null && roster.Groups.Count> 0 ? roster.Groups[0] : string.Empty);
                cols.Add(col);
            }

            _dbAccess.BatchInsert(insertSql, cols);
        }
    }
}
