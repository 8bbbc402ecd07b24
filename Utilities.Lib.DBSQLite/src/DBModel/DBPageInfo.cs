namespace Utilities.Lib.DBModel.Model
{
    /// <summary>
    /// 分页信息
    /// </summary>
    public class DBPageInfo
    {
        /// <summary>
        /// 页数（页码从1开始，最后一页也计在内）
        /// </summary>
        public int PageCount { get; set; }
    }
}
