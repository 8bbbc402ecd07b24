using System.Collections.Generic;
using System.Data;
using Utilities.Lib.DBModel.Model;

namespace Utilities.Lib.DBBase.Interface
{
    /// <summary>
    /// 数据库访问接口。每次调用自开连接（给出连接的重载除外），批量操作在一个事务里执行。
    /// 写操作返回受影响的行数。
    /// </summary>
    public interface IDBAccess
    {
        /// <summary>
        /// 参数前缀
        /// </summary>
        string ParaSign { get; }

        DataTable QueryData(string sqlStr);

        DataTable QueryData(string sqlStr, NDbParameterCollection collection);

        int ExecuteNonQuery(string sqlStr);

        int ExecuteNonQuery(string sqlStr, DBVisitType visitType);

        /// <summary>
        /// 第一行第一列的值；无行时为 null
        /// </summary>
        object ExecuteScalar(string sqlStr);

        bool IsExistTable(string tableName);

        bool IsExistField(string tableName, string fieldName);

        bool IsExistIndex(string indexName);

        long Insert(string sqlStr);

        long Insert(string sqlStr, NDbParameterCollection collection);

        long BatchInsert(string sqlStr, IEnumerable<NDbParameterCollection> collections);

        /// <summary>
        /// con 为 null 时自开连接
        /// </summary>
        long BatchInsert(string sqlStr, IEnumerable<NDbParameterCollection> collections, IDbConnection con);

        long Update(string sqlStr);

        long Update(string sqlStr, NDbParameterCollection collection);

        long BatchUpdate(string sqlStr, IEnumerable<NDbParameterCollection> collections);

        long BatchUpdate(IEnumerable<string> sqlStrs);

        long Delete(string sqlStr);

        /// <summary>
        /// con 为 null 时自开连接；collection 可为 null
        /// </summary>
        long Delete(string sqlStr, IDbConnection con, NDbParameterCollection collection);

        long BatchDelete(string sqlStr, IEnumerable<NDbParameterCollection> collections);

        long BatchDelete(IEnumerable<string> sqlStrs);

        /// <summary>
        /// 按 countSql 查得的总行数算出页数
        /// </summary>
        DBPageInfo QueryPageInfo(int pageSize, string countSql);

        /// <summary>
        /// 取 sqlStr 结果按 orderColumn 排序后的第 pageIndex 页（从1开始）；con 为 null 时自开连接
        /// </summary>
        DataTable QueryPagingData(IDbConnection con, string sqlStr, string orderColumn, int pageSize, int pageIndex, bool isDesc);

        /// <summary>
        /// 一个已打开的连接，由调用者关闭
        /// </summary>
        IDbConnection GetDbConnection(DBVisitType visitType);
    }
}
