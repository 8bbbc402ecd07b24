/*
 * Returns every burn-after-reading message of one conversation partner, ordered by ActionTime from
 * oldest to newest.
 */
using System.Collections.Generic;
using Utilities.Lib.DBModel.Model;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 获取单个人的阅后即焚信息列表
        /// </summary>
        /// <param name="dialogPersonId"></param>
        /// <returns></returns>
        public List<MsgReadBurn> GetPersonReadBurnList(string dialogPersonId)
        {
            var oparameter = new NDbParameterCollection();
            oparameter.Add("@DialogPersonId", dialogPersonId);
            // Ascending order puts the earliest message first. Rows with equal ActionTime come
            // back in no guaranteed order.
            string strSql = "select * from TD_MsgReadBurn where DialogPersonId=@DialogPersonId order by ActionTime";
            return Query<MsgReadBurn>(strSql, oparameter);
        }
    }
}
