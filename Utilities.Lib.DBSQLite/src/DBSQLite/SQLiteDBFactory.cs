using System.Data.SQLite;
using System.IO;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Config;

namespace Utilities.Lib.DBSQLite.Core
{
    /// <summary>
    /// SQLite 数据库访问对象工厂
    /// </summary>
    public class SQLiteDBFactory : IDBFactory
    {
        public IDBAccess CreateDBAccess(DBConfigElement config)
        {
            // config.Password is not put into the connection string: the SQLite this runs on
            // (Debian's libsqlite3) has no encryption (no sqlite3_key), so a password could not be
            // applied and opening would fail. The file is stored unencrypted.
            // The callers build Windows paths ("...\\Account\\id\\MsgLib.db"); the native SQLite
            // opens the name as given, so elsewhere the separators are turned into the system's.
            string dataSource = config.DatabaseName;
            if (Path.DirectorySeparatorChar != '\\' && dataSource != null)
            {
                dataSource = dataSource.Replace('\\', Path.DirectorySeparatorChar);
            }
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.Version = 3;
            return new SQLiteDBAccess(builder.ToString());
        }
    }
}
