using System.Collections.Generic;

namespace Utilities.Lib.DBModel.Config
{
    /// <summary>
    /// 数据库配置管理：按 DBID 登记配置项，同一 DBID 再次登记时替换前一个
    /// </summary>
    public static class ConfigManager
    {
        private static readonly Dictionary<int, DBConfigElement> _configItems = new Dictionary<int, DBConfigElement>();
        private static readonly object _lock = new object();

        public static void AddConfigItem(DBConfigElement item)
        {
            lock (_lock)
            {
                _configItems[item.DBID] = item;
            }
        }

        /// <summary>
        /// 取已登记的配置项，未登记时为 null
        /// </summary>
        public static DBConfigElement GetConfigItem(int dbid)
        {
            lock (_lock)
            {
                DBConfigElement item;
                _configItems.TryGetValue(dbid, out item);
                return item;
            }
        }
    }
}
