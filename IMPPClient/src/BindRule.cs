namespace IMPP.Client
{
    /// <summary>
    /// 绑定规则返回
    /// </summary>
    public class BindRule
    {
        /// <summary>
        /// 返回编码 值0 允许绑定,需手机验证
        ///         值101绑定次数受限，需人工联系113029返回失败     接口提示修改：设备绑定次数已达上限
        ///         值150设备已存在，且已被其他账户绑定，需人工解绑 113030返回失败
        ///         值151设备已存在，但未被绑定，需要手机验证 113031 需手机验证
        /// </summary>
        public int RuleCode { set; get; }

        /// <summary>
        /// 绑定用户手机
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string CN { get; set; }
    }
}
