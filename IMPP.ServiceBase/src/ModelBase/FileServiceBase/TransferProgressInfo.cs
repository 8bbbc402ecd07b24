using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件传输进度信息
    /// </summary>
    [Serializable]
    public class TransferProgressInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="totalLength">文件总长度</param>
        /// <param name="processLength">已传输的文件长度</param>
        /// <param name="percent">文件传输完成的百分比</param>
        public TransferProgressInfo(long totalLength, long processLength, float percent)
        {
            // Nothing is checked, so the processed length may exceed the total and Percent may
            // fall outside its stated 0 to 1 range.
            this.TotalLength = totalLength;
            this.ProcessLength = processLength;
            this.Percent = percent;
        }

        /// <summary>
        /// 文件总长度,单位:字节
        /// </summary>
        public long TotalLength { get; private set; }

        /// <summary>
        /// 已传输的文件长度,单位:字节
        /// </summary>
        public long ProcessLength { get; private set; }

        /// <summary>
        /// 文件传输百分比
        /// 取值范围[0-1]
        /// </summary>
        public float Percent { get; private set; }
    }
}
