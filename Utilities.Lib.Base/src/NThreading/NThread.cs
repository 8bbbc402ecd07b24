using System;
using System.Threading;
using Utilities.Lib.Base.NLog;

namespace Utilities.Lib.Base.NThreading
{
    /// <summary>
    /// 线程辅助
    /// </summary>
    public static class NThread
    {
        /// <summary>
        /// 在新的后台线程中执行方法（方法中的异常记入日志）
        /// </summary>
        /// <param name="action">方法，参数为取消标记</param>
        /// <returns>已启动的线程</returns>
        public static Thread Start(Action<CancellationToken> action)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    action(CancellationToken.None);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }
    }
}
