namespace IMPP.Model.HTTPResult
{
    /// <summary>
    /// 组织系统属性
    /// </summary>
    public class OrgSysPropertyModel
    {
        /// <summary>
        /// 错误码 0为正常
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        public OrgSysProperty[] data { get; set; }
    }
}
