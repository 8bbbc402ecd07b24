using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.Config.Interface
{
    /// <summary>
    /// 日志记录器配置
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// 布局（%d 时间，%l 级别，%n 记录器名称，%c 内容，%m 扩展信息），为空用默认布局
        /// </summary>
        string Layout { get; }

        /// <summary>
        /// 是否记录异常堆栈信息
        /// </summary>
        bool IsRecordExceptionStackInfo { get; }

        /// <summary>
        /// 安全策略类型名（实现ILogSecurityPolicy），为空不加密
        /// </summary>
        string SecurityPolicy { get; }

        /// <summary>
        /// 过滤起始级别（为空不限）
        /// </summary>
        LogLevel? FilterFrom { get; }

        /// <summary>
        /// 过滤结束级别（为空不限）
        /// </summary>
        LogLevel? FilterTo { get; }
    }
}
