using System;

namespace Utilities.Lib.Base.NLog
{
    /// <summary>
    /// 日志扩展方法
    /// </summary>
    public static class LogerExtend
    {
        /// <summary>
        /// 把异常记为错误日志
        /// </summary>
        /// <param name="ex">异常</param>
        public static void Error(this Exception ex)
        {
            Loger.Error(ex);
        }
    }
}
