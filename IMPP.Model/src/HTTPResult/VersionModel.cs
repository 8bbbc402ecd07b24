namespace IMPP.Model.HTTPResult
{
    /// <summary>
    /// 通用接口返回类
    /// </summary>
    public class VersionModel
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
        public int data { get; set; }
    }
}
