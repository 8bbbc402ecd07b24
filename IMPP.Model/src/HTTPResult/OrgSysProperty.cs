namespace IMPP.Model.HTTPResult
{
    /// <summary>
    /// 组织系统属性项
    /// </summary>
    public class OrgSysProperty
    {
        /// <summary>
        /// 属性名
        /// </summary>
        public string propertyName { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string propertyValue { get; set; }
    }
}
