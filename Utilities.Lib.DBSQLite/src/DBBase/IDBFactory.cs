using Utilities.Lib.DBModel.Config;

namespace Utilities.Lib.DBBase.Interface
{
    /// <summary>
    /// 数据库访问对象工厂；DBConfigElement.DBFactory 以 "类型全名,程序集名" 指明实现
    /// </summary>
    public interface IDBFactory
    {
        IDBAccess CreateDBAccess(DBConfigElement config);
    }
}
