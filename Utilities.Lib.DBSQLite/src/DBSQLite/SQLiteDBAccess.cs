using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;

namespace Utilities.Lib.DBSQLite.Core
{
    /// <summary>
    /// IDBAccess over System.Data.SQLite. Every call opens its own connection unless one is given;
    /// batches run in one transaction. Parameter names are matched to the statement's placeholders
    /// without regard to case or prefix, so "@id", "id" and "@Id" all fill "@Id". A connection asked
    /// for as DBVisitType.Reader is opened read-only; the calls here open theirs for reading and
    /// writing, since a read-only open fails on a file not yet created.
    /// </summary>
    public class SQLiteDBAccess : IDBAccess
    {
        private static readonly Regex PlaceholderRegex = new Regex(@"[@:$]([A-Za-z_][A-Za-z0-9_]*)", RegexOptions.Compiled);

        private readonly string _connectionString;

        public SQLiteDBAccess(string connectionString)
        {
            _connectionString = connectionString;
        }

        public string ParaSign
        {
            get { return "@"; }
        }

        public IDbConnection GetDbConnection(DBVisitType visitType)
        {
            return OpenConnection(visitType);
        }

        private SQLiteConnection OpenConnection(DBVisitType visitType)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(_connectionString);
            if (visitType == DBVisitType.Reader)
            {
                builder.ReadOnly = true;
            }
            SQLiteConnection con = new SQLiteConnection(builder.ToString());
            con.Open();
            return con;
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection con, string sqlStr, NDbParameterCollection collection)
        {
            SQLiteCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlStr;
            AddParameters(cmd, collection);
            return cmd;
        }

        private static void AddParameters(SQLiteCommand cmd, NDbParameterCollection collection)
        {
            cmd.Parameters.Clear();
            if (collection == null)
            {
                return;
            }
            Dictionary<string, string> placeholders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in PlaceholderRegex.Matches(cmd.CommandText ?? string.Empty))
            {
                if (!placeholders.ContainsKey(m.Groups[1].Value))
                {
                    placeholders.Add(m.Groups[1].Value, m.Value);
                }
            }
            foreach (KeyValuePair<string, object> item in collection)
            {
                string name = (item.Key ?? string.Empty).TrimStart('@', ':', '$');
                string placeholder;
                if (!placeholders.TryGetValue(name, out placeholder))
                {
                    placeholder = "@" + name;
                }
                cmd.Parameters.Add(new SQLiteParameter(placeholder, item.Value ?? DBNull.Value));
            }
        }

        private static DataTable Fill(SQLiteCommand cmd)
        {
            DataTable dt = new DataTable();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                adapter.Fill(dt);
            }
            return dt;
        }

        public DataTable QueryData(string sqlStr)
        {
            return QueryData(sqlStr, null);
        }

        public DataTable QueryData(string sqlStr, NDbParameterCollection collection)
        {
            using (SQLiteConnection con = OpenConnection(DBVisitType.ReadWrite))
            using (SQLiteCommand cmd = CreateCommand(con, sqlStr, collection))
            {
                return Fill(cmd);
            }
        }

        public int ExecuteNonQuery(string sqlStr)
        {
            return ExecuteNonQuery(sqlStr, DBVisitType.ReadWrite);
        }

        public int ExecuteNonQuery(string sqlStr, DBVisitType visitType)
        {
            return (int)Execute(null, sqlStr, null, visitType);
        }

        public object ExecuteScalar(string sqlStr)
        {
            using (SQLiteConnection con = OpenConnection(DBVisitType.ReadWrite))
            using (SQLiteCommand cmd = CreateCommand(con, sqlStr, null))
            {
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public bool IsExistTable(string tableName)
        {
            return ExistsInSchema("table", tableName);
        }

        public bool IsExistIndex(string indexName)
        {
            return ExistsInSchema("index", indexName);
        }

        private bool ExistsInSchema(string type, string name)
        {
            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("type", type);
            p.Add("name", name);
            DataTable dt = QueryData("select count(*) from sqlite_master where type=@type and name=@name collate nocase", p);
            return Convert.ToInt64(dt.Rows[0][0]) > 0;
        }

        public bool IsExistField(string tableName, string fieldName)
        {
            DataTable dt = QueryData("pragma table_info([" + tableName.Replace("]", "]]") + "])");
            foreach (DataRow row in dt.Rows)
            {
                if (string.Equals(Convert.ToString(row["name"]), fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        public long Insert(string sqlStr)
        {
            return Execute(null, sqlStr, null, DBVisitType.ReadWrite);
        }

        public long Insert(string sqlStr, NDbParameterCollection collection)
        {
            return Execute(null, sqlStr, collection, DBVisitType.ReadWrite);
        }

        public long BatchInsert(string sqlStr, IEnumerable<NDbParameterCollection> collections)
        {
            return BatchInsert(sqlStr, collections, null);
        }

        public long BatchInsert(string sqlStr, IEnumerable<NDbParameterCollection> collections, IDbConnection con)
        {
            return ExecuteBatch(con, sqlStr, collections);
        }

        public long Update(string sqlStr)
        {
            return Execute(null, sqlStr, null, DBVisitType.ReadWrite);
        }

        public long Update(string sqlStr, NDbParameterCollection collection)
        {
            return Execute(null, sqlStr, collection, DBVisitType.ReadWrite);
        }

        public long BatchUpdate(string sqlStr, IEnumerable<NDbParameterCollection> collections)
        {
            return ExecuteBatch(null, sqlStr, collections);
        }

        public long BatchUpdate(IEnumerable<string> sqlStrs)
        {
            return ExecuteBatch(sqlStrs);
        }

        public long Delete(string sqlStr)
        {
            return Execute(null, sqlStr, null, DBVisitType.ReadWrite);
        }

        public long Delete(string sqlStr, IDbConnection con, NDbParameterCollection collection)
        {
            return Execute(con, sqlStr, collection, DBVisitType.ReadWrite);
        }

        public long BatchDelete(string sqlStr, IEnumerable<NDbParameterCollection> collections)
        {
            return ExecuteBatch(null, sqlStr, collections);
        }

        public long BatchDelete(IEnumerable<string> sqlStrs)
        {
            return ExecuteBatch(sqlStrs);
        }

        public DBPageInfo QueryPageInfo(int pageSize, string countSql)
        {
            long count = Convert.ToInt64(ExecuteScalar(countSql) ?? 0L);
            return new DBPageInfo { PageCount = (int)((count + pageSize - 1) / pageSize) };
        }

        public DataTable QueryPagingData(IDbConnection con, string sqlStr, string orderColumn, int pageSize, int pageIndex, bool isDesc)
        {
            string pageSql = string.Format("select * from ({0}) order by {1}{2} limit @PageSize offset @Offset",
                sqlStr, orderColumn, isDesc ? " desc" : string.Empty);
            NDbParameterCollection paras = new NDbParameterCollection();
            paras.Add("@PageSize", pageSize);
            paras.Add("@Offset", (long)pageSize * (pageIndex - 1));
            if (con == null)
            {
                return QueryData(pageSql, paras);
            }
            using (SQLiteCommand cmd = CreateCommand((SQLiteConnection)con, pageSql, paras))
            {
                return Fill(cmd);
            }
        }

        private long Execute(IDbConnection con, string sqlStr, NDbParameterCollection collection, DBVisitType visitType)
        {
            SQLiteConnection own = con == null ? OpenConnection(visitType) : null;
            try
            {
                using (SQLiteCommand cmd = CreateCommand(own ?? (SQLiteConnection)con, sqlStr, collection))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (own != null)
                {
                    own.Dispose();
                }
            }
        }

        private long ExecuteBatch(IDbConnection con, string sqlStr, IEnumerable<NDbParameterCollection> collections)
        {
            SQLiteConnection own = con == null ? OpenConnection(DBVisitType.ReadWrite) : null;
            try
            {
                SQLiteConnection connection = own ?? (SQLiteConnection)con;
                long count = 0;
                using (SQLiteTransaction tran = connection.BeginTransaction())
                using (SQLiteCommand cmd = connection.CreateCommand())
                {
                    cmd.Transaction = tran;
                    cmd.CommandText = sqlStr;
                    foreach (NDbParameterCollection collection in collections)
                    {
                        AddParameters(cmd, collection);
                        count += cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                return count;
            }
            finally
            {
                if (own != null)
                {
                    own.Dispose();
                }
            }
        }

        private long ExecuteBatch(IEnumerable<string> sqlStrs)
        {
            using (SQLiteConnection connection = OpenConnection(DBVisitType.ReadWrite))
            using (SQLiteTransaction tran = connection.BeginTransaction())
            {
                long count = 0;
                foreach (string sqlStr in sqlStrs)
                {
                    using (SQLiteCommand cmd = CreateCommand(connection, sqlStr, null))
                    {
                        cmd.Transaction = tran;
                        count += cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
                return count;
            }
        }
    }
}
