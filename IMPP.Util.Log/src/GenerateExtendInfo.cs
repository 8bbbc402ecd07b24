/*
 * Hands the logger a new LogExtendInfo on each call, capturing the process working set at that
 * moment.
 */
using Utilities.Lib.Base.NLog.LogRecorderInterface;

namespace IMPP.Util.Log
{
    /// <summary>
    /// 生成扩展信息
    /// </summary>
    class GenerateExtendInfo : IGenerateExtendInfo
    {
        /// <summary>
        /// 获取扩展信息
        /// </summary>
        public object GetExtendInfo()
        {
            return new LogExtendInfo();
        }
    }
}
