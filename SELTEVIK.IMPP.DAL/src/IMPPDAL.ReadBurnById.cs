/*
 * Loads one burn-after-reading message by Id and returns null when no row has that Id.
 */
using System.Linq;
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
        /// 获取单条阅后即焚信息
        /// </summary>
        /// <param name="msgID"></param>
        /// <returns></returns>
        public MsgReadBurn GetOneReadBurnList(string msgID)
        {
            var oparameter = new NDbParameterCollection();
            oparameter.Add("@Id", msgID);
            string strSql = "select * from TD_MsgReadBurn where Id=@Id";
            // FirstOrDefault means that if several rows share the Id, only the first one the query
            // returns is used.
            return Query<MsgReadBurn>(strSql, oparameter).FirstOrDefault();
        }
    }
}
