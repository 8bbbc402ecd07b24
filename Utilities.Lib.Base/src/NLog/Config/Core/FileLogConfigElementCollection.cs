using System.Collections.ObjectModel;

namespace Utilities.Lib.Base.NLog.Config.Core
{
    /// <summary>
    /// 文件日志配置集合
    /// </summary>
    public class FileLogConfigElementCollection : Collection<FileLogConfigElement>
    {
    }
}
