namespace Utilities.Lib.Base.NLog.LogRecorderInterface
{
    /// <summary>
    /// 生成扩展信息（每条日志后面带的信息）
    /// </summary>
    public interface IGenerateExtendInfo
    {
        /// <summary>
        /// 获取扩展信息
        /// </summary>
        object GetExtendInfo();
    }
}
