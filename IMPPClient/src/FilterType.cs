namespace IMPP.Client
{
    /// <summary>
    /// 输入校验的过滤类型（StringExtensions.GetRegular）
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// 查询条件：不得含有特殊字符
        /// </summary>
        FormatString
    }
}
