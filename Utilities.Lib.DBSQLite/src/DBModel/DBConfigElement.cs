namespace Utilities.Lib.DBModel.Config
{
    /// <summary>
    /// 一个数据库的配置项：由 ConfigManager 按 DBID 登记，DBAccessManager 按 DBID 取出，
    /// 交给 DBFactory（"类型全名,程序集名"）创建访问对象。
    /// </summary>
    public class DBConfigElement
    {
        /// <summary>
        /// 配置编号
        /// </summary>
        public int DBID { get; set; }

        /// <summary>
        /// 连接信息类型（1 = DatabaseName 是数据库文件路径）
        /// </summary>
        public int DBConInfoType { get; set; }

        /// <summary>
        /// 数据库名（数据库文件路径）
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// 数据库密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 连接名
        /// </summary>
        public string ConName { get; set; }

        /// <summary>
        /// 创建数据库访问对象的工厂类型，"类型全名,程序集名"
        /// </summary>
        public string DBFactory { get; set; }
    }
}
