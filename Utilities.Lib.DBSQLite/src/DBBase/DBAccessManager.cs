using System;
using System.Collections.Generic;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Config;

namespace Utilities.Lib.DBBase.Core
{
    /// <summary>
    /// 按配置编号取数据库访问对象。同一配置项只建一次；同一编号重新登记了配置后，再取时按新配置新建。
    /// </summary>
    public static class DBAccessManager
    {
        private static readonly Dictionary<int, KeyValuePair<DBConfigElement, IDBAccess>> _instances = new Dictionary<int, KeyValuePair<DBConfigElement, IDBAccess>>();
        private static readonly object _lock = new object();

        public static IDBAccess GetDBAccessInstance(int dbid)
        {
            DBConfigElement config = ConfigManager.GetConfigItem(dbid);
            if (config == null)
            {
                throw new ArgumentException("未登记的数据库配置：" + dbid);
            }
            lock (_lock)
            {
                KeyValuePair<DBConfigElement, IDBAccess> item;
                if (_instances.TryGetValue(dbid, out item) && ReferenceEquals(item.Key, config))
                {
                    return item.Value;
                }
                Type factoryType = Type.GetType(config.DBFactory, true);
                IDBFactory factory = (IDBFactory)Activator.CreateInstance(factoryType);
                IDBAccess dbAccess = factory.CreateDBAccess(config);
                _instances[dbid] = new KeyValuePair<DBConfigElement, IDBAccess>(config, dbAccess);
                return dbAccess;
            }
        }
    }
}
