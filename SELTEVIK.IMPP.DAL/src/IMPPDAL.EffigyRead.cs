/*
 * Reads the locally saved avatar records kept in TD_CustomEffigy, the table that
 * SaveLocalEffigyInfo fills. One method loads every row as a CustomEffigyModel. The other looks up
 * the LocalPath stored for one PersonJid. Both run synchronously and return at once.
 */
using System.Collections.Generic;
using Utilities.Lib.Base.NLog;
using Utilities.Lib.DBBase.Interface;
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
        /// 读取本地缩略图信息。
        /// </summary>
        /// <returns></returns>
        public List<CustomEffigyModel> ReadLocalEffigyInfo()
        {
            try
            {
                string strSql = @"select * from TD_CustomEffigy";
                return Query<CustomEffigyModel>(strSql);
            }
            catch (System.Exception e)
            {
                // A failed query is logged and turned into an empty list, so a read error and an
                // empty table look the same to the caller.
                Loger.Error(e);
                return new List<CustomEffigyModel>();
            }
        }

        /// <summary>
        /// 获取本地的头像文件名。
        /// </summary>
        /// <param name="personJid">用户JId。</param>
        /// <returns>成功返回头像文件名，失败返回空字符串。</returns>
        public string GetUserFaceLocalFileName(string personJid)
        {
            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("@PersonJid", personJid);
            var strSql = @"select LocalPath from TD_CustomEffigy where PersonJid=@PersonJid";
            var o = Instance.ExecuteScalar(strSql, p);
            // No matching row yields null, which is mapped to an empty string rather than returned
            // as null.
            if (o == null)
            {
                return string.Empty;
            }
            return o.ToString();
        }
    }
}
