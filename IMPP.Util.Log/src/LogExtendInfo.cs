using System;
using System.Diagnostics;

namespace IMPP.Util.Log
{
    /// <summary>
    /// 日志扩展信息（日志后面带的日志）
    /// </summary>
    public class LogExtendInfo
    {
        /// <summary>
        /// 内存字节数
        /// </summary>
        public long Memory { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        internal LogExtendInfo()
        {
            // Working set of this process in bytes, captured once when the instance is built.
            Memory = Process.GetCurrentProcess().WorkingSet64;
        }

        /// <summary>
        /// 重载ToString
        /// </summary>
        public override string ToString()
        {
            // Integer division truncates; 52,428,800 bytes prints as 51200KB.
            return "内存："+(Memory/1024)+"KB";
        }
    }
}
